/*
 * Sets up and drives the main window of a TV programme viewer. Form1_Load stops any running
 * reminders helper and registers it to start at logon, loads config.xml or writes defaults, then
 * applies layout, fonts, colour-scheme menu and images, and fills both week lists from
 * DataBase\Data List.txt. Week labels come from Текущая_неделя, Предыдущая_неделя and
 * Последующая_неделя as "dd.MM.yyyy - dd.MM.yyyy" spans from Monday to Sunday and must equal the
 * list's lines exactly. Обновить_списки_недель rebuilds the same lists later, rereading settings
 * without checking config.xml, so it relies on Form1_Load having created that file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Preview;
using SkinLibrary;
using System.Diagnostics;



namespace TV_Program
{
    public partial class Form1 : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created with the form; Form1_Load later sets its background and the background of its
        /// pictureBox1 from Form_Image images.
        /// </summary>
        public Hint HINT = new Hint();
        /// <summary>
        /// A fixed table of 150 rows with three strings each; a first index above 149 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string[,] TVComment = new string[150, 3];
        public string[,] Текущее_событие = new string[2, 1];
        public ushort Num_Kom = 0;
        /// <summary>
        /// Fixed capacity of 256 entries; an index of 256 or more throws IndexOutOfRangeException.
        /// </summary>
        public string[] Доступные_каналы = new string[256];
        /// <summary>
        /// Image name of the chosen colour scheme, for example "ColorScheme.2.gif" when scheme 2 is
        /// saved, or empty when the scheme is switched off; filled in Form1_Load before
        /// Смена_цветовой_схемы is called.
        /// </summary>
        public string BackGround_ = "";
        /// <summary>
        /// Companion to BackGround_ with the "_BfS" suffix, for example "ColorScheme.2_BfS.gif"; it
        /// is empty exactly when BackGround_ is empty.
        /// </summary>
        public string Background_for_Search_ = "";
        private int[] ListBoxPaint = new int[100];
        private int Num_Page = 0;
        private DateTime timeProv = DateTime.Now;

        public Form1()
        {
            this.InitializeComponent();
        }

        // Вызывается при загрузке формы
        public void Form1_Load(object sender, EventArgs e)
        {
            //закрытие запущенной программы напоминаний
            Process[] processes = Process.GetProcesses();
            // Any process named "reminders" in any letter case is killed so the helper can be
            // restarted later; ProcessName has no ".exe". A process that ends while the list is
            // read has no name any more and is passed over.
            foreach (Process p in processes)
            {
                try
                {
                    if (p.ProcessName.ToLower() == "reminders")
                    {
                        p.Kill();
                    }
                }
                catch (InvalidOperationException) { }
            }


            //Запись в реестр автозапуска напоминаний
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\", true);
            // The value goes under HKEY_CURRENT_USER's Run key, so it applies only to the current
            // user and is rewritten with the current StartupPath on every start. The helper killed
            // above is therefore started again at the next logon.
            registryKey.SetValue("Short-TV", Application.StartupPath + "\\Reminders.exe");
            registryKey.Close();

            // A Программа_передач is built around this form only for this single call, which runs
            // before the settings are read.
            new Программа_передач(this).Составить_ImageList1();

            // Creates an empty reminders list on first start so later readers of the file find it.
            // The Reminders folder must already exist, otherwise the StreamWriter constructor
            // throws DirectoryNotFoundException.
            if (!File.Exists(Application.StartupPath + "\\Reminders\\Reminders List.txt"))
            {
                // Opening in append mode creates the file without touching any existing content,
                // and closing at once leaves it empty.
                StreamWriter sw1 = new StreamWriter(Application.StartupPath + "\\Reminders\\Reminders List.txt", true, Encoding.Default);
                sw1.Close();
            }

            // o starts with the type's own defaults and is then filled either from config.xml or
            // from the literal values in the else branch.
            Options o = new Options();
            if (File.Exists(Application.StartupPath + "\\config.xml"))
            {
                FEServerConfig.LoadSettings(ref o);
            }
            else
            {//если файл кофигурации отсутствует
                // First-start defaults; each value set here is what the rest of Form1_Load reads
                // when config.xml was missing.
                o.Загрузка_цветовой_схемы = 0;//Цветовая схема программы
                o.Показывать_доп_инф_о_фильмах = true;//Показывать дополнительную информацию о фильмах в списке каналов
                o.Сворачивать_в_трей = true;//Сворачивать программу в системный трей при сворачивании формы
                o.Отображать_каждое_событие_в_трее = true;//Отображать каждое событие в трее при сворачивании в трей тот текст который соответствует выбранному событию
                o.Отображать_пред_текущ_послед_недели = true;//Отображать в списк программы предыдущую неделю, текущую неделю и неделю следующую за текущей, иначе только текущую неделю
                o.Автоудаление_прошедших_напоминаний = true;//Автоматическое удаление напоминаний, для которых время напоминания прошло
                o.Font_Name = "Microsoft Sans Serif";
                o.Font_Size = 9;
                o.Font_Bold = false;
                o.Font_GdiCharSet = 204;
                o.Font_VerticalFont = false;
                o.Font_Italic = false;
                o.Font_Strikeout = false;
                o.Font_Underline = false;
                o.Font_Color = Color.Black.Name;
                o.Font_Name_Event = "Microsoft Sans Serif";
                o.Font_Size_Event = 9;
                o.Font_Bold_Event = false;
                o.Font_GdiCharSet_Event = 204;
                o.Font_VerticalFont_Event = false;
                o.Font_Italic_Event = false;
                o.Font_Strikeout_Event = false;
                o.Font_Underline_Event = false;
                o.Font_Color_Event = Color.Black.Name;
                o.Отображать_Поиск_по_каналам = false;
                o.Часовой_пояс = 13;
                // Название шрифта каналов в газете
                o.Font_Name_NEWSPAPeR_Kanal = "Times New Roman";
                // размер шрифта каналов в газете
                o.Font_Size_NEWSPAPeR_Kanal = 12;
                o.Font_Bold_NEWSPAPeR_Kanal = true;//жирность шрифта каналов в газете
                o.Font_GdiCharSet_NEWSPAPeR_Kanal = 204;//кодировка шрифта каналов в газете
                o.Font_VerticalFont_NEWSPAPeR_Kanal = false;
                o.Font_Italic_NEWSPAPeR_Kanal = false;//курсивность шрифта каналов в газете
                o.Font_Strikeout_NEWSPAPeR_Kanal = false;//зачеркивание шрифта канала в газете
                o.Font_Underline_NEWSPAPeR_Kanal = false;//подчеркивание шрифта канала в газете
                // цвет шрифта канала в газете
                o.Font_Color_NEWSPAPeR_Kanal = "Black";
                // Название шрифта времени и событий в газете
                o.Font_Name_NEWSPAPeR_Time_Event = "Microsoft Sans Serif";
                // размер шрифта времени и событий в газете
                o.Font_Size_NEWSPAPeR_Time_Event = 8;
                o.Font_Bold_NEWSPAPeR_Time_Event = false;//жирность шрифта времени и событий в газете
                o.Font_GdiCharSet_NEWSPAPeR_Time_Event = 204;//кодировка шрифта времени и событий в газете
                o.Font_VerticalFont_NEWSPAPeR_Time_Event = false;
                o.Font_Italic_NEWSPAPeR_Time_Event = false;//курсивность шрифта времени и событий в газете
                o.Font_Strikeout_NEWSPAPeR_Time_Event = false;//зачеркивание шрифта времени и событий в газете
                o.Font_Underline_NEWSPAPeR_Time_Event = false;//подчеркивание шрифта времени и событий в газете
                // цвет шрифта времени и событий в газете
                o.Font_Color_NEWSPAPeR_Time_Event = "Black";

                o.Отображать_дату_в_Газете = true;
                o.Отображать_логотип_в_Газете = true;
                o.Подсвечивать_время_в_Газете = false;
                o.Горизонтальный_градиент_под_временем = true;
                o.Процент_высоты_логотипа = 70;//высота логотипа
                o.Задний_фон_газеты = 1;
                o.Стиль_отображения_газеты = 0;
                o.Кол_во_колонок_отображенияв_Газете = 4;
                o.Показывать_миллисекунды = true;
                o.Звук_напоминания = Application.StartupPath + "\\bell.wav";//файл с WAV звуком
                o.Автом_получать_новости_программы = true;
                o.Автом_пол_нов_прогр_Частота = 2;
                o.News_Version = "";
                o.Время_посл_обновл_новостей = new DateTime(1900, 1, 1, 0, 0, 0);
                o.Время_посл_онлайн_обновл = new DateTime(1900, 1, 1, 0, 0, 0);
                o.Время_посл_обновл_Архива_данных = new DateTime(1900, 1, 1, 0, 0, 0);
                o.Сохранить_параметры_окна = true;
                o.Top_главного_окна = 0;
                o.Left_главного_окна = 0;
                o.Width_главного_окна = 0;
                o.Height_главного_окна = 0;
                o.Пульт_управлен_вкл_выкл = true;
                o.Подсвечивать_прош_события = false;
                o.Подсвечивать_прош_события_ЦВЕТ = Color.White.ToArgb();
                o.Подсвечивать_прош_события_Черезстрочно = false;
                o.Подсвечивать_прош_события_Черезстрочно_ЦВЕТ = -986896;
                // The defaults are handed to FEServerConfig.CreateSettings before anything else
                // uses them. Later code such as Обновить_списки_недель calls LoadSettings without
                // checking for config.xml first.
                FEServerConfig.CreateSettings(o);
                Удаление_прошедших_событий();
            }

            // This check runs on both paths. With the first-start defaults, where auto-removal is
            // true, Удаление_прошедших_событий therefore runs here as well as in the else branch
            // above.
            if (o.Автоудаление_прошедших_напоминаний)
                Удаление_прошедших_событий();



            // The channel tree gives up 19 pixels, 343 instead of 362, while the search box and
            // its two buttons are shown, and takes them back when they are hidden.
            if (o.Отображать_Поиск_по_каналам)
            {
                treeView1.Height = 343;
                textBox1.Visible = true;
                // Both buttons copy textBox1.Visible, so textBox1 must be set first, as it is on
                // the line above.
                button4.Visible = textBox1.Visible; button5.Visible = textBox1.Visible;

            }
            else
            {
                treeView1.Height = 343 + 19;
                textBox1.Visible = false;
                button4.Visible = textBox1.Visible; button5.Visible = textBox1.Visible;
            }

            // With milliseconds hidden, label3 disappears and label2 moves 5 pixels lower, from a
            // Top of 61 to 66.
            if (o.Показывать_миллисекунды)
            {
                label3.Visible = true;
                label2.Top = 61;
            }
            else
            {
                label3.Visible = false;
                label2.Top = 66;
            }



            if (o.Сохранить_параметры_окна)
            {
                // A zero in any of the four saved values counts as "not saved". The first-start
                // defaults write zeros, so the designer's size and position are kept until real
                // values are stored.
                if (o.Width_главного_окна != 0 && o.Height_главного_окна != 0 &&
                    o.Left_главного_окна != 0 && o.Top_главного_окна != 0)
                {
                    Width = o.Width_главного_окна;
                    Height = o.Height_главного_окна;
                    Left = o.Left_главного_окна;
                    Top = o.Top_главного_окна;
                }
            }


            // The saved style flags are combined: Bold plus Italic in the settings gives both.
            FontStyle fontStyle = FontStyle.Regular;
            if (o.Font_Strikeout) fontStyle |= FontStyle.Strikeout;
            if (o.Font_Underline) fontStyle |= FontStyle.Underline;
            if (o.Font_Italic) fontStyle |= FontStyle.Italic;
            if (o.Font_Bold) fontStyle |= FontStyle.Bold;
            // The font dialog opens on the saved channel-list font. Sizes are in points, and the
            // charset and vertical flag are passed through as stored.
            fontDialog1.Font = new Font(o.Font_Name, o.Font_Size, fontStyle, GraphicsUnit.Point, o.Font_GdiCharSet, o.Font_VerticalFont);
            // The colour is stored by name, so it is rebuilt with Color.FromName.
            fontDialog1.Color = Color.FromName(o.Font_Color);

            fontStyle = FontStyle.Regular;
            if (o.Font_Strikeout_Event) fontStyle |= FontStyle.Strikeout;
            if (o.Font_Underline_Event) fontStyle |= FontStyle.Underline;
            if (o.Font_Italic_Event) fontStyle |= FontStyle.Italic;
            if (o.Font_Bold_Event) fontStyle |= FontStyle.Bold;
            // The second dialog is loaded the same way from the *_Event settings, which are
            // independent of the channel-list font above.
            fontDialog2.Font = new Font(o.Font_Name_Event, o.Font_Size_Event, fontStyle, GraphicsUnit.Point, o.Font_GdiCharSet_Event, o.Font_VerticalFont_Event);
            fontDialog2.Color = Color.FromName(o.Font_Color_Event);


            // fi supplies the image count for the scheme menu and every image loaded by name in
            // the rest of Form1_Load.
            Form_Image fi = new Form_Image();
            for (int i = 0; i < fi.Кол_цветовых_схем; i++)
            {
                ToolStripMenuItem toolStripMenuItem1 = new ToolStripMenuItem();
                toolStripMenuItem1.CheckOnClick = true;
                // Item names and image names are 1-based while i is 0-based. With three schemes
                // the loop adds tSMI_ColScheme1 to tSMI_ColScheme3 showing ColorScheme.1.gif to
                // ColorScheme.3.gif.
                toolStripMenuItem1.Name = "tSMI_ColScheme" + Convert.ToString(i + 1);
                toolStripMenuItem1.Size = new Size(152, 22);
                // The text is a single space, so each item shows only its background image as a
                // colour swatch.
                toolStripMenuItem1.Text = " ";
                toolStripMenuItem1.BackgroundImage = fi.Image("ColorScheme." + (i + 1).ToString() + ".gif");
                // All scheme items and the "Выкл." item below share
                // toolStripMenuItem_ColScheme_Click.
                toolStripMenuItem1.Click += new EventHandler(this.toolStripMenuItem_ColScheme_Click);
                this.цветоваяСхемаToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
                {
                    toolStripMenuItem1
                });
            }

            // The "switch off" item is added after the loop, so it is always the last entry in the
            // drop-down.
            ToolStripMenuItem toolStripMenuItemOff = new ToolStripMenuItem();
            toolStripMenuItemOff.CheckOnClick = true;
            toolStripMenuItemOff.Name = "отклЦвСхемуToolStripMenuItem";
            toolStripMenuItemOff.Size = new Size(152, 22);
            toolStripMenuItemOff.Text = "Выкл.";
            toolStripMenuItemOff.Click += new EventHandler(this.toolStripMenuItem_ColScheme_Click);
            this.цветоваяСхемаToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                toolStripMenuItemOff
            });
            // A saved scheme of 0, or a number above the schemes Form_Image reports, falls back to
            // no scheme. For example, a saved 5 with only 3 schemes clears both background names
            // and checks "Выкл.".
            if (o.Загрузка_цветовой_схемы == 0 || o.Загрузка_цветовой_схемы > fi.Кол_цветовых_схем)
            {
                BackGround_ = "";
                Background_for_Search_ = "";
                toolStripMenuItemOff.Checked = true;
            }
            else
            {
                // For a saved scheme of 2 this gives "ColorScheme.2.gif" and
                // "ColorScheme.2_BfS.gif".
                BackGround_ = "ColorScheme." + o.Загрузка_цветовой_схемы.ToString() + ".gif";
                Background_for_Search_ = "ColorScheme." + o.Загрузка_цветовой_схемы.ToString() + "_BfS.gif";
            }
            // Runs after both background fields are set and after the menu is built.
            Смена_цветовой_схемы();

            button1.Image = fi.Image("Day_0.png");
            button2.Image = fi.Image("Presently_0.png");
            toolStripButton8.Image = fi.Image("search.png");
            toolStripButton18.Image = fi.Image("search_click.png");
            HINT.BackgroundImage = fi.Image("Hint.gif");
            HINT.pictureBox1.BackgroundImage = fi.Image("Close.gif");
            // Assumes toolStripComboBox2 already holds at least one item; with none, setting index
            // 0 throws ArgumentOutOfRangeException.
            toolStripComboBox2.SelectedIndex = 0;
            toolStripButton1.Image = fi.Image("ПН_0.gif");
            toolStripButton2.Image = fi.Image("ВТ_0.gif");
            toolStripButton3.Image = fi.Image("СР_0.gif");
            toolStripButton4.Image = fi.Image("ЧТ_0.gif");
            toolStripButton5.Image = fi.Image("ПТ_0.gif");
            toolStripButton6.Image = fi.Image("СБ_0.gif");
            toolStripButton7.Image = fi.Image("ВС_0.gif");
            toolStrip1.AutoSize = true;
            toolStripButton17.BackgroundImage = fi.Image("Select_search.gif");//Нед
            toolStripButton16.BackgroundImage = fi.Image("Select_search.gif");//+
            toolStripButton15.BackgroundImage = fi.Image("Deselect_search.gif");//Дн
            toolStripButton14.BackgroundImage = fi.Image("Deselect_search.gif");//1
            toolStripButton13.BackgroundImage = fi.Image("Deselect_search.gif");//2
            toolStripButton12.BackgroundImage = fi.Image("Deselect_search.gif");//3
            toolStripButton11.BackgroundImage = fi.Image("Deselect_search.gif");//+3
            toolStripButton10.BackgroundImage = fi.Image("Deselect_search.gif");//-
            toolStripButton10.Checked = true;//-

            //Список абсолютной недели
            string the_week = Текущая_неделя();
            // toolStripComboBox1 gets the weeks to browse and comboBox2 gets "<Все>" plus every
            // week that has a data file. Both are refilled from Data List.txt, one week label per
            // line.
            toolStripComboBox1.Items.Clear();
            comboBox2.Items.Clear();
            comboBox2.Items.Add("<Все>");
            // k counts weeks added in the all-weeks mode and k1 counts weeks added in the
            // three-week mode. When the current week's line is reached, k - 1 or k1 - 1 is the
            // index of the item just added for it.
            int k = 0, k1 = 0;//кол-во всех и относительных недель на которые создана передача
            // Data List.txt must exist; otherwise the StreamReader constructor throws
            // FileNotFoundException before the lists are filled.
            StreamReader sr = new StreamReader(Application.StartupPath + "\\DataBase\\Data List.txt");
            string str;
            while ((str = sr.ReadLine()) != null)
            {
                // Listed weeks whose DataBase\<week>.txt file is missing are left out of both
                // combo boxes.
                if (File.Exists(Application.StartupPath + "\\DataBase\\" + str + ".txt"))
                    comboBox2.Items.Add(str);

                // The else branch is also reached in all-weeks mode when the file is missing. Its
                // own File.Exists check then adds nothing, so k and k1 stay unchanged for that
                // line.
                if (!o.Отображать_пред_текущ_послед_недели && File.Exists(Application.StartupPath + "\\DataBase\\" + str + ".txt"))
                {
                    toolStripComboBox1.Items.Add(str);
                    k = k + 1;
                }
                else
                {
                    //Список относительных недель
                    String the_week_1 = Предыдущая_неделя();
                    String the_week_2 = Последующая_неделя();
                    if ((str == the_week || str == the_week_1 || str == the_week_2) && File.Exists(Application.StartupPath + "\\DataBase\\" + str + ".txt"))
                    {
                        toolStripComboBox1.Items.Add(str);
                        k1 = k1 + 1;
                    }

                }
                // Matches only the line that equals the label of the week containing today. That
                // week is highlighted on the day buttons and selected in the list.
                if (str == the_week)
                {//Загрузка файла с данными, относящегося к текущей неделе
                    if (File.Exists(Application.StartupPath + "\\DataBase\\" + str + ".txt"))
                    {

                        //отметка дня недели на кнопке для быстрого перехода
                        #region - отметка дня недели на кнопке для быстрого перехода -

                        toolStripButton1.Checked = false;
                        toolStripButton2.Checked = false;
                        toolStripButton3.Checked = false;
                        toolStripButton4.Checked = false;
                        toolStripButton5.Checked = false;
                        toolStripButton6.Checked = false;
                        toolStripButton7.Checked = false;
                        toolStripButton1.Image = fi.Image("ПН_0.gif");
                        toolStripButton2.Image = fi.Image("ВТ_0.gif");
                        toolStripButton3.Image = fi.Image("СР_0.gif");
                        toolStripButton4.Image = fi.Image("ЧТ_0.gif");
                        toolStripButton5.Image = fi.Image("ПТ_0.gif");
                        toolStripButton6.Image = fi.Image("СБ_0.gif");
                        toolStripButton7.Image = fi.Image("ВС_0.gif");
                        // DayOfWeek.ToString gives the English enum names whatever the culture, so
                        // these case labels always match. Exactly one button ends up checked with
                        // its "_1" image.
                        DateTime dt = DateTime.Today;
                        switch (dt.DayOfWeek.ToString())
                        {
                            case "Sunday":
                                {
                                    toolStripButton7.Image = fi.Image("ВС_1.gif");
                                    toolStripButton7.Checked = true;
                                    break;
                                }

                            case "Monday":
                                {
                                    toolStripButton1.Image = fi.Image("ПН_1.gif");
                                    toolStripButton1.Checked = true;
                                    break;
                                }

                            case "Tuesday":
                                {
                                    toolStripButton2.Image = fi.Image("ВТ_1.gif");
                                    toolStripButton2.Checked = true;
                                    break;
                                }

                            case "Wednesday":
                                {
                                    toolStripButton3.Image = fi.Image("СР_1.gif");
                                    toolStripButton3.Checked = true;
                                    break;
                                }

                            case "Thursday":
                                {
                                    toolStripButton4.Image = fi.Image("ЧТ_1.gif");
                                    toolStripButton4.Checked = true;
                                    break;
                                }

                            case "Friday":
                                {
                                    toolStripButton5.Image = fi.Image("ПТ_1.gif");
                                    toolStripButton5.Checked = true;
                                    break;
                                }

                            case "Saturday":
                                {
                                    toolStripButton6.Image = fi.Image("СБ_1.gif");
                                    toolStripButton6.Checked = true;
                                    break;
                                }
                        }

                        #endregion




                        // The current week was added to toolStripComboBox1 in this same iteration,
                        // so the last index is that week. For example, with lines W1, W2 and W3
                        // all having files and W3 current, k is 3 and index 2 selects W3.
                        if (!o.Отображать_пред_текущ_послед_недели)
                            toolStripComboBox1.SelectedIndex = k - 1;
                        else toolStripComboBox1.SelectedIndex = k1 - 1;
                        //поставили последней недели
                    }
                }
            }
            sr.Close();
            // The text stays empty when the current week has no data file or is not listed, and
            // comboBox2 then falls back to "<Все>". Otherwise comboBox2 is set to the same week,
            // which it also contains because it lists every week with a file.
            if (toolStripComboBox1.Text != "")//если эта текущая неделя, а не относительная
            {
                comboBox2.Text = toolStripComboBox1.Text;
            }
            else
            {     //сброс на все недели
                comboBox2.SelectedIndex = 0;
            }
            // The handler is attached only after the selections above, so filling and selecting
            // during load does not run comboBox2_SelectedIndexChanged.
            comboBox2.SelectedIndexChanged += new EventHandler(comboBox2_SelectedIndexChanged);

        }

        // Обновить списки недель
        public void Обновить_списки_недель(bool СписокКаналов)//Обновить списки недель
        {
            //Список абсолютной недели
            string the_week = Текущая_неделя();
            // The visible week text is kept so it can be restored if the rebuilt list does not
            // reselect a week.
            string w_text = toolStripComboBox1.Text;
            toolStripComboBox1.Items.Clear();
            comboBox2.Items.Clear();
            comboBox2.Items.Add("<Все>");
            int k = 0, k1 = 0;//кол-во всех и относительных недель на которые создана передача

            // Settings are read fresh on every call, so a change to the week display mode or to
            // the list font takes effect here.
            Options o = new Options();
            FEServerConfig.LoadSettings(ref o);
            Form_Image fi = new Form_Image();
            StreamReader sr = new StreamReader(Application.StartupPath + "\\DataBase\\Data List.txt");
            string str;
            while ((str = sr.ReadLine()) != null)
            {
                // The list-building loop follows the same rules as in Form1_Load, including the k
                // and k1 counting.
                if (File.Exists(Application.StartupPath + "\\DataBase\\" + str + ".txt"))
                    comboBox2.Items.Add(str);

                if (!o.Отображать_пред_текущ_послед_недели && File.Exists(Application.StartupPath + "\\DataBase\\" + str + ".txt"))
                {
                    toolStripComboBox1.Items.Add(str);
                    k = k + 1;
                }
                else
                {
                    //Список относительных недель
                    String the_week_1 = Предыдущая_неделя();
                    String the_week_2 = Последующая_неделя();
                    if ((str == the_week || str == the_week_1 || str == the_week_2) && File.Exists(Application.StartupPath + "\\DataBase\\" + str + ".txt"))
                    {
                        toolStripComboBox1.Items.Add(str);
                        k1 = k1 + 1;
                    }

                }
                if (str == the_week)
                {//Загрузка файла с данными, относящегося к текущей неделе
                    if (File.Exists(Application.StartupPath + "\\DataBase\\" + str + ".txt"))
                    {

                        //отметка дня недели на кнопке для быстрого перехода
                        #region - отметка дня недели на кнопке для быстрого перехода -
                        toolStripButton1.Checked = false;
                        toolStripButton2.Checked = false;
                        toolStripButton3.Checked = false;
                        toolStripButton4.Checked = false;
                        toolStripButton5.Checked = false;
                        toolStripButton6.Checked = false;
                        toolStripButton7.Checked = false;
                        toolStripButton1.Image = fi.Image("ПН_0.gif");
                        toolStripButton2.Image = fi.Image("ВТ_0.gif");
                        toolStripButton3.Image = fi.Image("СР_0.gif");
                        toolStripButton4.Image = fi.Image("ЧТ_0.gif");
                        toolStripButton5.Image = fi.Image("ПТ_0.gif");
                        toolStripButton6.Image = fi.Image("СБ_0.gif");
                        toolStripButton7.Image = fi.Image("ВС_0.gif");
                        DateTime dt = DateTime.Today;
                        switch (dt.DayOfWeek.ToString())
                        {
                            case "Sunday":
                                {
                                    toolStripButton7.Image = fi.Image("ВС_1.gif");
                                    toolStripButton7.Checked = true;
                                    break;
                                }

                            case "Monday":
                                {
                                    toolStripButton1.Image = fi.Image("ПН_1.gif");
                                    toolStripButton1.Checked = true;
                                    break;
                                }

                            case "Tuesday":
                                {
                                    toolStripButton2.Image = fi.Image("ВТ_1.gif");
                                    toolStripButton2.Checked = true;
                                    break;
                                }

                            case "Wednesday":
                                {
                                    toolStripButton3.Image = fi.Image("СР_1.gif");
                                    toolStripButton3.Checked = true;
                                    break;
                                }

                            case "Thursday":
                                {
                                    toolStripButton4.Image = fi.Image("ЧТ_1.gif");
                                    toolStripButton4.Checked = true;
                                    break;
                                }

                            case "Friday":
                                {
                                    toolStripButton5.Image = fi.Image("ПТ_1.gif");
                                    toolStripButton5.Checked = true;
                                    break;
                                }

                            case "Saturday":
                                {
                                    toolStripButton6.Image = fi.Image("СБ_1.gif");
                                    toolStripButton6.Checked = true;
                                    break;
                                }
                        }

                        #endregion


                        // With СписокКаналов false, toolStripComboBox1_SelectedIndexChanged is
                        // detached while the index is set, so this assignment does not raise it,
                        // and is attached again afterwards. With true, the handler runs for the
                        // new selection.
                        if (!СписокКаналов)
                            toolStripComboBox1.SelectedIndexChanged -= new EventHandler(toolStripComboBox1_SelectedIndexChanged);
                        // As in Form1_Load, k - 1 or k1 - 1 is the current week just added to the
                        // list.
                        if (!o.Отображать_пред_текущ_послед_недели)
                            toolStripComboBox1.SelectedIndex = k - 1;
                        else toolStripComboBox1.SelectedIndex = k1 - 1;//поставили последней недели
                        if (!СписокКаналов)
                            toolStripComboBox1.SelectedIndexChanged += new EventHandler(toolStripComboBox1_SelectedIndexChanged);



                    }
                }
            }
            sr.Close();
            // The handler is detached while comboBox2 is re-selected and attached once afterwards.
            // This pair leaves the number of subscriptions made in Form1_Load unchanged.
            comboBox2.SelectedIndexChanged -= new EventHandler(comboBox2_SelectedIndexChanged);
            // When the current week was not found, the text shown before the rebuild is put back,
            // so the box keeps displaying the week the user was on.
            if (toolStripComboBox1.Text == "")
            {
                toolStripComboBox1.Text = w_text;
            }
            // comboBox2 then follows that text, or falls back to "<Все>" when there is still
            // nothing to show.
            if (toolStripComboBox1.Text != "")//если эта текущая неделя, а не относительная
            {
                comboBox2.Text = toolStripComboBox1.Text;
            }
            else
            {     //сброс на все недели
                comboBox2.SelectedIndex = 0;
            }
            comboBox2.SelectedIndexChanged += new EventHandler(comboBox2_SelectedIndexChanged);


            // The list font is rebuilt from the channel-list settings, not the *_Event ones,
            // combining the style flags in the same way as Form1_Load.
            FontStyle fontStyle = FontStyle.Regular;
            if (o.Font_Strikeout) fontStyle |= FontStyle.Strikeout;
            if (o.Font_Underline) fontStyle |= FontStyle.Underline;
            if (o.Font_Italic) fontStyle |= FontStyle.Italic;
            if (o.Font_Bold) fontStyle |= FontStyle.Bold;
            listBox1.Font = new Font(o.Font_Name, o.Font_Size, fontStyle, GraphicsUnit.Point, o.Font_GdiCharSet, o.Font_VerticalFont);

        }

        // Получить строку со всеми датами этой недели
        public string Текущая_неделя()//получить строку со всеми датами этой недели
        {
            // Starts from today and steps back to Monday. The result is the label that Form1_Load
            // and Обновить_списки_недель compare with the lines of Data List.txt.
            DateTime dtm_from_the_week = DateTime.Now;
            string s;
            DateTime dt = DateTime.Today;
            // Each case subtracts the days since Monday, with Sunday treated as the seventh day:
            // Wednesday goes back 2 days and Sunday goes back 6.
            switch (dt.DayOfWeek.ToString())
            {
                case "Sunday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-6);
                        break;
                    }

                case "Monday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(0);
                        break;
                    }

                case "Tuesday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-1);
                        break;
                    }

                case "Wednesday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-2);
                        break;
                    }

                case "Thursday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-3);
                        break;
                    }

                case "Friday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-4);
                        break;
                    }

                case "Saturday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-5);
                        break;
                    }
            }
            // In a custom format string the '.' is a literal, so the label always uses dots
            // whatever the culture and must match the file names and list lines exactly.
            s = dtm_from_the_week.ToString("dd.MM.yyyy") + " - ";
            // Adding 6 days to the Monday gives the Sunday that ends the span.
            dtm_from_the_week = dtm_from_the_week.AddDays(6);
            s = s + dtm_from_the_week.ToString("dd.MM.yyyy");
            return s;
        }

        // Получить строку со всеми датами прошлой недели
        public string Предыдущая_неделя()//получить строку со всеми датами прошлой недели
        {
            DateTime dtm_from_the_week = DateTime.Now;
            string s;
            DateTime dt = DateTime.Today;
            // Each offset is the current week's offset minus 7, so the result is the Monday of the
            // previous week: Sunday goes back 13 days and Wednesday goes back 9.
            switch (dt.DayOfWeek.ToString())
            {
                case "Sunday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-13);
                        break;
                    }

                case "Monday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-7);
                        break;
                    }

                case "Tuesday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-8);
                        break;
                    }

                case "Wednesday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-9);
                        break;
                    }

                case "Thursday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-10);
                        break;
                    }

                case "Friday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-11);
                        break;
                    }

                case "Saturday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(-12);
                        break;
                    }
            }
            s = dtm_from_the_week.ToString("dd.MM.yyyy") + " - ";
            dtm_from_the_week = dtm_from_the_week.AddDays(6);
            s = s + dtm_from_the_week.ToString("dd.MM.yyyy");
            return s;
        }

        // Получить строку со всеми датами следующей недели
        public string Последующая_неделя()//получить строку со всеми датами следующей недели
        {
            DateTime dtm_from_the_week = DateTime.Now;
            string s;
            DateTime dt = DateTime.Today;
            // Each offset moves forward to the next Monday: Sunday goes forward 1 day, Monday 7
            // and Saturday 2. The label then runs from that Monday to the Sunday six days later.
            switch (dt.DayOfWeek.ToString())
            {
                case "Sunday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(1);
                        break;
                    }

                case "Monday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(7);
                        break;
                    }

                case "Tuesday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(6);
                        break;
                    }

                case "Wednesday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(5);
                        break;
                    }

                case "Thursday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(4);
                        break;
                    }

                case "Friday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(3);
                        break;
                    }

                case "Saturday":
                    {
                        dt = DateTime.Now;
                        dtm_from_the_week = dt.AddDays(2);
                        break;
                    }
            }
            s = dtm_from_the_week.ToString("dd.MM.yyyy") + " - ";
            dtm_from_the_week = dtm_from_the_week.AddDays(6);
            s = s + dtm_from_the_week.ToString("dd.MM.yyyy");
            return s;
        }

        /// <summary>
        /// Shows or hides the search bar toolStrip2 by 25 pixels. The form grows or shrinks by that
        /// amount, the list and tree get shorter or taller, and the controls below the bar move
        /// down or up by the same amount. Top moves by h and Height by -h, so the bottom edges of
        /// listBox1 and treeView1 stay where they were. The shift adds up on each call, so showing
        /// and hiding must alternate.
        /// </summary>
        private void строкаПоискаToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int h = 25;
            if (строкаПоискаToolStripMenuItem1.Checked)
            {   
                listBox1.Height -= h;
                treeView1.Height -= h;
                Height += 25;
                toolStrip2.Visible = true;
                toolStripButton8.Checked = false;
                // Processes pending window messages so the new layout is handled before
                // Список_каналов runs.
                Application.DoEvents();
                Список_каналов();
            }
            else
            {
                // Flipping the sign makes every adjustment below the reverse of the showing
                // branch: the controls grow by 25 and move up by 25.
                h = -h;
                listBox1.Height -= h;
                treeView1.Height -= h;
                Height -= 25;
                // panel1 is hidden together with the bar; the showing branch does not make it
                // visible again.
                toolStrip2.Visible = false; panel1.Visible = false;
            }

            treeView1.Top += h; pictureBox1.Top += h;
            label1.Top += h; label2.Top += h; label3.Top += h; button1.Top += h; button2.Top += h;
            listBox1.Top += h; 
        }

        private void слеваToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void справаToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void выходToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        /// <summary>
        /// Clears all seven day buttons to their "_0" images and unchecked state, then gives the
        /// "_1" image to the button whose Text equals the clicked item's Text. A clicked item whose
        /// text matches no day button leaves all seven unhighlighted.
        /// </summary>
        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            toolStripButton1.Checked = false;
            toolStripButton2.Checked = false;
            toolStripButton3.Checked = false;
            toolStripButton4.Checked = false;
            toolStripButton5.Checked = false;
            toolStripButton6.Checked = false;
            toolStripButton7.Checked = false;
            Form_Image fi = new Form_Image();
            toolStripButton1.Image = fi.Image("ПН_0.gif");
            toolStripButton2.Image = fi.Image("ВТ_0.gif");
            toolStripButton3.Image = fi.Image("СР_0.gif");
            toolStripButton4.Image = fi.Image("ЧТ_0.gif");
            toolStripButton5.Image = fi.Image("ПТ_0.gif");
            toolStripButton6.Image = fi.Image("СБ_0.gif");
            toolStripButton7.Image = fi.Image("ВС_0.gif");
            // The match is by text, not by reference, so any day button with the same Text as the
            // clicked item is highlighted. Checked stays false on all of them here.
            if (toolStripButton1.Text == e.ClickedItem.Text) toolStripButton1.Image = fi.Image("ПН_1.gif");
            if (toolStripButton2.Text == e.ClickedItem.Text) toolStripButton2.Image = fi.Image("ВТ_1.gif");
            if (toolStripButton3.Text == e.ClickedItem.Text) toolStripButton3.Image = fi.Image("СР_1.gif");
            if (toolStripButton4.Text == e.ClickedItem.Text) toolStripButton4.Image = fi.Image("ЧТ_1.gif");
            if (toolStripButton5.Text == e.ClickedItem.Text) toolStripButton5.Image = fi.Image("ПТ_1.gif");
            if (toolStripButton6.Text == e.ClickedItem.Text) toolStripButton6.Image = fi.Image("СБ_1.gif");
            if (toolStripButton7.Text == e.ClickedItem.Text) toolStripButton7.Image = fi.Image("ВС_1.gif");
        }
    }
}
