/*
 * Runs the main window's search, reminder, tray-menu and colour-scheme handlers, working over the
 * text files in the DataBase and Reminders folders beside the program. Поиск reads one or all week
 * files and fills listBox1 with date headers, channel headers and time-shifted programme lines
 * that pass the day, channel, time-range and text filters. oKToolStripMenuItem_Click reads that
 * listing back to build a three-line reminder entry and appends it unless the same header and
 * title already exist. Список_каналов fills comboBox3 from the chosen week and relabels the day
 * buttons. Settings pass through Options and FEServerConfig, and the shared BackGround_ and
 * Background_for_Search_ fields choose the skin images.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using Preview;
using SkinLibrary;

namespace TV_Program
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds a reminder from the selected tree node and list line. The entry has three lines:
        /// a header, the programme line, and a bracketed comment. The header is the day button text
        /// without its first character, then ".", then characters 6 to 10 of toolStripComboBox1,
        /// then the channel, a space and the week index. For example, " 15.03" and "20:30" give
        /// "15.03.20:30Первый 0".
        /// </summary>
        private void oKToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // Appending with a new StreamWriter creates the file. The StreamReader further
                // down can then open it on first use instead of failing on a missing file.
                if (!System.IO.File.Exists(Application.StartupPath + "\\Reminders\\Reminders List.txt"))
                {
                    StreamWriter data = new StreamWriter(Application.StartupPath + "\\Reminders\\Reminders List.txt", true, System.Text.Encoding.Default);
                    data.Close();
                }

                string Time = "";
                string Comment;
                // Stays "[]" when no TVComment row matches, so every entry always has its third
                // line.
                string Closing = "[]"; // закрывающие скобки "[" и "]" которые отделяют текст от заголовка напоминания

                // выделяем в Comment день и время:
                if (toolStripButton1.Checked) Time = toolStripButton1.Text.Remove(0, 1);
                // Only the last checked button of the seven counts, because each later test
                // overwrites Time.
                if (toolStripButton2.Checked) Time = toolStripButton2.Text.Remove(0, 1);
                if (toolStripButton3.Checked) Time = toolStripButton3.Text.Remove(0, 1);
                if (toolStripButton4.Checked) Time = toolStripButton4.Text.Remove(0, 1);
                if (toolStripButton5.Checked) Time = toolStripButton5.Text.Remove(0, 1);
                if (toolStripButton6.Checked) Time = toolStripButton6.Text.Remove(0, 1);
                if (toolStripButton7.Checked) Time = toolStripButton7.Text.Remove(0, 1);
                // Keeps five characters starting at index 6 of the combo text. After this step the
                // header always begins with eleven characters, "dd.MM.hh:mm", which the TVComment
                // lookup below relies on.
                Time = Time + "." + toolStripComboBox1.Text.Remove(0, 6).Remove(5, toolStripComboBox1.Text.Remove(0, 6).Length - 5);

                // выделяем в Comment передаваемый текст:
                Comment = listBox1.SelectedItem.ToString();
                // The trailing marker is exactly 16 characters, so "20:30 Новости   [Подробно...]"
                // becomes "20:30 Новости". Lines of 17 characters or fewer are never trimmed.
                if (Comment.Length > 17) if (Comment.Remove(0, Comment.Length - 16) == "   [Подробно...]") Comment = Comment.Remove(Comment.Length - 16, 16);

                // выделяем в Comment название телепередачи:
                if (treeView1.SelectedNode.Text != "Все каналы") // то есть, если производим поиск конкретной телепередачи по конкретному телеканалу или выводим на экран постоянно отображаемый список телеканалов
                {
                    Time += treeView1.SelectedNode.Text; // записали название телеканала полностью
                }
                else
                {
                    // In the all-channels listing, the channel has to be found by reading listBox1
                    // upward from the selected line.
                    string Channel = "";

                    // Looks at no more than three lines: the selected one and two above it.
                    // Programme lines have ':' as their third character ("hh:mm"), and headers do
                    // not. The check at the top of each pass stops right after a header has been
                    // read. For example, with a programme at index 5 and its header at 4, pass i=5
                    // reads the programme and i=4 reads the header. Pass i=3 then breaks, leaving
                    // the header in Channel. If no header turns up, Channel keeps the last line
                    // read.
                    for (int i = listBox1.SelectedIndex; i > listBox1.SelectedIndex - 3; i--) // ищем первую строку с заглавными буквами содержащую "ТЕЛЕКАНАЛ" (поднимаясь по списку вверх увеличиваем i)
                    {
                        // Stops at the top of the list so Items is never indexed below zero.
                        if (i < 0) break;
                        if (Channel != null && Channel.Length > 2 && Channel[2] != ':') break; // то есть, если закончился первый блок программы телеканала, тогда выходим из цикла
                        Channel = listBox1.Items[i].ToString();
                        // A blank separator line leaves Channel empty, and that passes the length
                        // test on the next pass, so the search goes on upward.
                        if (Channel == "") continue;
                        if (Channel[0] == ' ') // если первая буква в строке стоит пробел, то удаляем все пробелы в строке
                        {
                            // Indented header lines lose all their spaces, so "  ПЕРВЫЙ" becomes
                            // "ПЕРВЫЙ".
                            Channel = Channel.Replace(" ", "");
                        }
                    }

                    Time += Channel; // записали название телеканала полностью
                }
                Time = Time + " " + toolStripComboBox2.SelectedIndex.ToString(); // для того чтобы когда время одинаковое телеканалы не тасовались и не мешали при записи комментариев, а именно для связи с массивом TVComment 

                // TVComment is read as a 50-row table: column 0 is the channel, column 1 is the
                // "hh:mm" start time and column 2 is the comment text.
                for (int i = 0; i < 50; i++)
                {
                    // The channel is recovered by dropping the 11-character date/time prefix and
                    // the last two characters, the space and a one-digit index. For example,
                    // "15.03.20:30Первый 0" gives "Первый". The time is the first five characters
                    // of Comment, so Comment must be at least five characters long.
                    if (TVComment[i, 0] == Time.Remove(0, 11).Remove(Time.Remove(0, 11).Length - 2, 2) && TVComment[i, 1] == Comment.Remove(5, Comment.Length - 5))
                    {
                        // The break means the first matching row supplies the comment.
                        Closing = "[" + TVComment[i, 2] + "]"; // закрывающие скобки "[" и "]" которые отделяют текст от заголовка напоминания
                        break;
                    }
                }

                string item; // переменная в которую считываем строку текста из файла
                bool isDuplicate = false;
                bool titleMatched = false;
                bool headerMatched = false;
                // The file is read as a run of three-line entries: header, programme line, then
                // the bracketed comment.
                StreamReader all = new StreamReader(Application.StartupPath + "\\Reminders\\Reminders List.txt", System.Text.Encoding.Default);
                // A duplicate is an entry whose header line is followed by the same title line:
                // headerMatched holds only for the line right after a matching header.
                while ((item = all.ReadLine()) != null)
                {
                    if (item == Comment && headerMatched == true) titleMatched = true; // если сразу после даты/времени совпадает название передачи, то titleMatched = true;
                    headerMatched = item == Time; // если совпадает дата/время передачи, то headerMatched = true;
                    // Only the header and title are compared. An entry with the same two lines but
                    // a different comment still counts as a duplicate, and reading stops at the
                    // first one found.
                    if (titleMatched == true) { isDuplicate = true; break; } // если совпадение и в дате/времени и в названии, то isDuplicate = true;
                }
                all.Close();

                if (isDuplicate == true)
                {
                    // Closes the context menu first, so it does not stay open behind the modal
                    // message box.
                    contextMenuStrip1.Hide();
                    MessageBox.Show("Данная запись уже была добавлена в список напоминаний", "Напоминание уже существует", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The new entry is always appended at the end of the file, then
                    // Сортировка_Reminders_List is called on the updated file.
                    StreamWriter data = new StreamWriter(Application.StartupPath + "\\Reminders\\Reminders List.txt", true, System.Text.Encoding.Default);
                    data.WriteLine(Time);
                    data.WriteLine(Comment);
                    data.WriteLine(Closing);
                    data.Close();
                    Сортировка_Reminders_List();

                    // если в параметрах программы указана автоматическая чистка базы данных
                    Options NewConfig = new Options();
                    // Removal of past reminders runs only when config.xml exists and its
                    // Автоудаление_прошедших_напоминаний flag is set.
                    if (System.IO.File.Exists(Application.StartupPath + "\\config.xml"))
                    {
                        FEServerConfig.LoadSettings(ref NewConfig);
                        if (NewConfig.Автоудаление_прошедших_напоминаний) Удаление_прошедших_событий();
                    }
                }
            }
        }


        /// <summary>
        /// Any pointer movement over the channel tree hides the HINT control.
        /// </summary>
        private void treeView1_MouseMove(object sender, MouseEventArgs e)
        {
            HINT.Visible = false;
        }

        /// <summary>
        /// Restores the window from the tray. The form is shown at normal size and brought to the
        /// front, the tray icon is hidden, timer1 is enabled and timer2 is disabled. The other menu
        /// handlers and notifyIcon1_DoubleClick repeat the same five steps.
        /// </summary>
        private void развернутьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show(); // делаем форму видимой
            WindowState = FormWindowState.Normal; // распахиваем форму
            Activate();
            notifyIcon1.Visible = false;
            timer1.Enabled = true;
            timer2.Enabled = false;
        }

        private void выходToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Restores the window before exiting. Form1_FormClosing, which runs during
            // Application.Exit, then reads the normal window's size and position instead of
            // minimised ones.
            развернутьToolStripMenuItem_Click(sender, e);
            Application.Exit();
        }

        private void настройкиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show(); // делаем форму видимой
            WindowState = FormWindowState.Normal; // распахиваем форму
            Activate(); // делаем форму активной
            notifyIcon1.Visible = false;
            timer1.Enabled = true;
            timer2.Enabled = false;

            // The settings dialog receives this form, so it can reach the main window while it is
            // open.
            Settings settings = new Settings(this);

            Form_Image Image_ = new Form_Image(); // класс предназначен для создания скинов
            // The skin image goes on the dialog, its context-menu items and all five tabs, but
            // only when a colour scheme is set.
            if (BackGround_ != "")
            {
                settings.BackgroundImage = Image_.Image(BackGround_);
                settings.редактироватьToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                settings.удалитьКаналИзСпискаToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                settings.сменитьЛоготипToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                settings.установитьСдвигПоВремениToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                settings.очиститьЧасПоясаДляВсехКаналовToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                settings.tabPage1.BackgroundImage = Image_.Image(BackGround_);
                settings.tabPage2.BackgroundImage = Image_.Image(BackGround_);
                settings.tabPage3.BackgroundImage = Image_.Image(BackGround_);
                settings.tabPage4.BackgroundImage = Image_.Image(BackGround_);
                settings.tabPage5.BackgroundImage = Image_.Image(BackGround_);
            }
            // The update picture is set whether or not a skin is active.
            settings.pictureBox1.Image = Image_.Image("update_base.gif");
            // Modal, so this handler returns only after the settings dialog closes.
            settings.ShowDialog();
        }

        private void напоминанияToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show(); // делаем форму видимой
            WindowState = FormWindowState.Normal; // распахиваем форму
            Activate(); // делаем форму активной
            notifyIcon1.Visible = false;
            timer1.Enabled = true;
            timer2.Enabled = false;

            Reminders reminders = new Reminders(this);

            Form_Image Image_ = new Form_Image(); // класс предназначен для создания скинов
            if (BackGround_ != "")
            {
                reminders.BackgroundImage = Image_.Image(BackGround_);
            }
            // The list view always gets Reminders.gif, whatever the colour scheme.
            reminders.listView1.BackgroundImage = Image_.Image("Reminders.gif");

            reminders.ShowDialog();
        }

        private void загрузкаПрограммыТелепередачToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show(); // делаем форму видимой
            WindowState = FormWindowState.Normal; // распахиваем форму
            Activate(); // делаем форму активной
            notifyIcon1.Visible = false;
            timer1.Enabled = true;
            timer2.Enabled = false;

            DownloadBase download = new DownloadBase(this);
            if (BackGround_ != "")
            {
                Form_Image Image_ = new Form_Image();
                download.BackgroundImage = Image_.Image(BackGround_);
            }

            // The button caption is set before the dialog opens, so the download window starts in
            // its update mode.
            download.button2.Text = "Начать обновление";
            download.ShowDialog();
        }

        /// <summary>
        /// Saves the window settings and then launches the separate reminders program. Bounds are
        /// stored only when the Сохранить_параметры_окна option is on. A coordinate of -32000 is
        /// what Windows reports for a minimised window, so such values are not stored.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            Options NewConfig = new Options();
            FEServerConfig.LoadSettings(ref NewConfig); // читаем файл конфигурации

            if (NewConfig.Сохранить_параметры_окна) // сохраняем параметры главного окна
            {
                if (this.Width != -32000) NewConfig.Width_главного_окна = this.Width;
                if (this.Height != -32000) NewConfig.Height_главного_окна = this.Height;
                if (this.Left != -32000) NewConfig.Left_главного_окна = this.Left;
                if (this.Top != -32000) NewConfig.Top_главного_окна = this.Top;
            }

            // Written back even when window saving is off, so the file keeps whatever was just
            // loaded.
            FEServerConfig.CreateSettings(NewConfig); // сохраняем конфигурацию

            // Starts the separate reminders program every time the main window closes. Under Mono
            // a '\' in this path would leave Reminders' StartupPath one folder up, without its files.
            System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "Reminders.exe"));
        }

        /// <summary>
        /// Unchecks all eight day buttons. Button 10 stands for the whole week, and buttons 11 to
        /// 17 for Monday to Sunday, as Поиск maps them.
        /// </summary>
        private void toolStrip3_ItemClicked(object sender, ToolStripItemClickedEventArgs e) // метод срабатывает при выборе дня недели
        {
            toolStripButton10.Checked = false;
            toolStripButton11.Checked = false;
            toolStripButton12.Checked = false;
            toolStripButton13.Checked = false;
            toolStripButton14.Checked = false;
            toolStripButton15.Checked = false;
            toolStripButton16.Checked = false;
            toolStripButton17.Checked = false;
        }

        /// <summary>
        /// Fills comboBox3 with "&lt;Все&gt;" followed by the user's channels that appear in the
        /// selected week, then relabels the day buttons with that week's dates. Both arrays hold
        /// 512 slots, which caps how many channels can be collected.
        /// </summary>
        private void Список_каналов()
        {
            comboBox3.Items.Clear();
            comboBox3.Items.Add("<Все>");
            int masssize = 0;
            int roundssize = 0;
            string item;
            Переименование_каналов Replacement = new TV_Program.Переименование_каналов();
            string[] Мои_каналы = new string[512]; // массив моих каналов
            ComboBoxMas[] comboBoxAlls = new ComboBoxMas[512];// массив каналов для вывода в список

            StreamReader Chanals = new StreamReader(System.Windows.Forms.Application.StartupPath + "\\DataBase\\Channel List.txt", System.Text.Encoding.Default);
            while ((item = Chanals.ReadLine()) != null)
            {
                // In Channel List.txt, a line starting with '+' marks one of the user's channels.
                // Its name starts at character 9, so the lines are expected to be non-empty.
                if (item[0] == '+')
                {
                    Мои_каналы[roundssize] = item.Remove(0, 9);
                    roundssize++;
                }
            }
            Chanals.Close();

            // заполняем массив comboBoxAlls каналами на основе выбранной недели (только те каналы, которые есть в массиве Мои_каналы)

            if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\DataBase\\" + comboBox2.Text + ".txt"))
            {
                StreamReader Input = new StreamReader(System.Windows.Forms.Application.StartupPath + "\\DataBase\\" + comboBox2.Text + ".txt", System.Text.Encoding.Default);

                while ((item = Input.ReadLine()) != null)
                {
                    if (item.Length > 5)
                    {
                        // Date lines have the form "dd.MM.yyyy name", with '.' at positions 2 and
                        // 5 and the channel name from position 11.
                        if (item[2] == '.' && item[5] == '.') // то есть, строка с датой
                        {
                            for (int rounds = 0; rounds < roundssize; rounds++)
                            {
                                // The comparison ignores case. The loop breaks after the first
                                // match, so a channel listed twice in Мои_каналы is handled once
                                // per date line.
                                if (Мои_каналы[rounds].ToLower() == item.Remove(0, 11).ToLower()) // если название канала находится в списке моих каналов
                                {
                                    int i = 0;
                                    // If the loop runs to masssize without breaking, the channel
                                    // is not yet collected. This keeps each channel once across
                                    // all the week's dates, ignoring case.
                                    for (i = 0; i < masssize; i++) if (comboBoxAlls[i].ComboBoxMasStr.ToLower() == item.Remove(0, 11).ToLower()) break;
                                    if (i == masssize)
                                    {
                                        comboBoxAlls[masssize].ComboBoxMasStr = item.Remove(0, 11);
                                        masssize++;
                                    }
                                    if (masssize == 0)
                                    {
                                        comboBoxAlls[masssize].ComboBoxMasStr = item.Remove(0, 11);
                                        masssize++;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                Input.Close();

                // Renaming happens after collection, so the duplicate test above compares the
                // names as stored in the week file.
                for (int i = masssize - 1; i > -1; i--) comboBoxAlls[i].ComboBoxMasStr = Replacement.Найти_соответствие(comboBoxAlls[i].ComboBoxMasStr, true); // функция Найти_соответствие заменяет сконвентированное на правильное в комбобоксе (вместо TV-6 пишет ТВ-6 и тд., это исключительно по эстетическим соображениям, в базе ничего не меняется)
                // Sorts the whole 512-slot array by ComboBoxMas's own ordering. The loop below
                // then adds slots masssize-1 down to 0 after "<Все>".
                Array.Sort(comboBoxAlls);

                for (int i = masssize - 1; i > -1; i--) comboBox3.Items.Add(comboBoxAlls[i].ComboBoxMasStr);
            }
            // Index 0 is "<Все>", so the channel filter in Поиск starts out off after every
            // refill.
            comboBox3.SelectedIndex = 0;
            
                #region Обновление заголовка комбобокса

                // The week text is read as "dd.MM.yyyy": the year comes from positions 6–9, the
                // month from 3–4 and the day from 0–1. The seven day buttons get that date and the
                // six that follow it as " dd.MM". The leading space is part of each label.
                string date1 = comboBox2.Text;
                if (date1 != "" && date1.Length > 9)
                {
                    string datePart = "";
                    datePart += date1[6];
                    datePart += date1[7];
                    datePart += date1[8];
                    datePart += date1[9];
                    int year_ = Convert.ToInt16(datePart);
                    datePart = "";
                    datePart += date1[3];
                    datePart += date1[4];
                    int month_ = Convert.ToInt16(datePart);
                    datePart = "";
                    datePart += date1[0];
                    datePart += date1[1];
                    int day__ = Convert.ToInt16(datePart);
                    DateTime date = new DateTime(year_, month_, day__);


                    toolStripButton11.Text = " " + date.ToString("dd.MM");
                    date = date.AddDays(1);
                    toolStripButton12.Text = " " + date.ToString("dd.MM");
                    date = date.AddDays(1);
                    toolStripButton13.Text = " " + date.ToString("dd.MM");
                    date = date.AddDays(1);
                    toolStripButton14.Text = " " + date.ToString("dd.MM");
                    date = date.AddDays(1);
                    toolStripButton15.Text = " " + date.ToString("dd.MM");
                    date = date.AddDays(1);
                    toolStripButton16.Text = " " + date.ToString("dd.MM");
                    date = date.AddDays(1);
                    toolStripButton17.Text = " " + date.ToString("dd.MM");
                }

                // то есть, если комбобокс выбранной недели очистился или не выбрана ни одна неделя (комбобокс очищается в settings)
                if (date1.Length < 9)
                {
                    toolStripButton11.Text = "ПН";
                    toolStripButton12.Text = "ВТ";
                    toolStripButton13.Text = "СР";
                    toolStripButton14.Text = "ЧТ";
                    toolStripButton15.Text = "ПТ";
                    toolStripButton16.Text = "СБ";
                    toolStripButton17.Text = "ВС";
                }
                #endregion
        }

        /// <summary>
        /// Lower-cases the text and removes spaces, so "Первый Канал" becomes "первыйканал".
        /// </summary>
        public string DelSimbol(string str) // удаляет все пробелы в строках и переводит в нижний регистр для поиска чанела по передачам строке
        {
            str = str.ToLower();  // переводим в нижний регистр
            str = str.Replace(" ", ""); // удаляет все пробелы
            return str;
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each week change rebuilds the channel list and the day-button labels.
            Список_каналов();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Selects today's week and weekday. Nothing changes if Текущая_неделя's text matches
            // no item in comboBox2.
            string Текущая_АктНедели = Текущая_неделя(); // запоминаем Актуальную неделю

            for (int i = 0; i < comboBox2.Items.Count; i++)
            {
                if (comboBox2.Items[i].ToString() == Текущая_АктНедели)
                {
                    toolStripButton17.Checked = false;
                    toolStripButton16.Checked = false;
                    toolStripButton15.Checked = false;
                    toolStripButton14.Checked = false;
                    toolStripButton13.Checked = false;
                    toolStripButton12.Checked = false;
                    toolStripButton11.Checked = false;
                    toolStripButton10.Checked = false;

                    DateTime date = DateTime.Today;
                    // DayOfWeek.ToString gives the enum's English names whatever the culture,
                    // which the case labels depend on.
                    string Текущий_день_недели = date.DayOfWeek.ToString();
                    switch (Текущий_день_недели)
                    {
                        case "Sunday":
                            toolStripButton17.Checked = true;
                            break;
                        case "Monday":
                            toolStripButton11.Checked = true;
                            break;
                        case "Tuesday":
                            toolStripButton12.Checked = true;
                            break;
                        case "Wednesday":
                            toolStripButton13.Checked = true;
                            break;
                        case "Thursday":
                            toolStripButton14.Checked = true;
                            break;
                        case "Friday":
                            toolStripButton15.Checked = true;
                            break;
                        case "Saturday":
                            toolStripButton16.Checked = true;
                            break;
                    }
                    // Set last: the change of index runs comboBox2_SelectedIndexChanged, which
                    // relabels the buttons but leaves the check marks made above.
                    comboBox2.SelectedIndex = i; // программируем комбобокс

                    break;
                }
            }
        }

        /// <summary>
        /// Fills listBox1 with the programmes that pass every filter, grouped under date and
        /// channel headers. Date and channel state carry over from each date line to the programme
        /// lines beneath it, and from one file to the next.
        /// </summary>
        private void Поиск()
        {
            listBox1.Items.Clear();
            Options NewConfig = new Options();
            FEServerConfig.LoadSettings(ref NewConfig); // берем значения поправочки часового пояса и пр.

            int size;
            string day = "";
            bool flag;
            int mk = 0; // количество выведенных дней
            DateTime time; // дата-время телепередачи
            DateTime time_maskedTextBox1; // дата-время введенное в первом поле маскетТоллБокса
            DateTime time_maskedTextBox2; // дата-время введенное во втором поле маскетТоллБокса
            Preview.Preview preview = new Preview.Preview();
            Переименование_каналов Replacement = new Переименование_каналов();
            string item; // переменная в которую считываем строку текста из файла
            string channeltext = "";
            string day1 = "";
            string dayBackup = "";
            string channeltextBackup = "";

            // Index 0 of comboBox2 means all weeks: every later item is read as a file name. Any
            // other selection makes the loop run once over the chosen week file.
            if (comboBox2.SelectedIndex == 0) size = comboBox2.Items.Count; else size = 2;
            for (int i = 1; i < size; i++)
            {
                StreamReader poisk;
                if (comboBox2.SelectedIndex == 0) poisk = new StreamReader(Application.StartupPath + "\\DataBase\\" + comboBox2.Items[i].ToString() + ".txt", System.Text.Encoding.Default);
                else poisk = new StreamReader(Application.StartupPath + "\\DataBase\\" + comboBox2.Text + ".txt", System.Text.Encoding.Default);

                while ((item = poisk.ReadLine()) != null)
                {
                    if (item != "" && item.Length > 5)
                    {
                        if (item[2] == '.' && item[5] == '.') // то есть, если строка содержит название телеканала
                        {
                            dayBackup = ""; // записываем резервную копию дня в переменную
                            if (toolStripButton10.Checked == false) // если стоит чекбокс на всю неделю, то проверку выводимой строки на определённый день пропускаем
                            {
                                // The year, month and day are cut from "dd.MM.yyyy". The 10:10:10
                                // clock part plays no role, since only DayOfWeek is used.
                                time = new DateTime(Convert.ToInt16(item.Remove(0, 6).Remove(4, item.Remove(0, 6).Length - 4)), Convert.ToInt16(item.Remove(0, 3).Remove(2, item.Remove(0, 3).Length - 2)), Convert.ToInt16(item.Remove(2, item.Length - 2)), 10, 10, 10);

                                // If no day button is checked, day keeps its earlier value,
                                // initially "", and no date passes the test.
                                if (toolStripButton11.Checked) day = "Monday";
                                if (toolStripButton12.Checked) day = "Tuesday";
                                if (toolStripButton13.Checked) day = "Wednesday";
                                if (toolStripButton14.Checked) day = "Thursday";
                                if (toolStripButton15.Checked) day = "Friday";
                                if (toolStripButton16.Checked) day = "Saturday";
                                if (toolStripButton17.Checked) day = "Sunday";
                                // On a match, dayBackup keeps the ten-character date, which
                                // becomes the header. An empty value makes the programme lines
                                // under this date skip.
                                if (time.DayOfWeek.ToString() == day) dayBackup = item.Remove(10, item.Length - 10); else dayBackup = ""; // здесь проверяем выводимый день
                            }
                            else dayBackup = item.Remove(10, item.Length - 10);

                            // With a channel chosen, the line's name is compared, ignoring case,
                            // with the combo text passed through Найти_соответствие with false. An
                            // empty channeltextBackup suppresses the programme lines that follow.
                            if (comboBox3.SelectedIndex != 0 && item.Remove(0, 11).ToLower() != Replacement.Найти_соответствие(comboBox3.Text, false).ToLower()) channeltextBackup = ""; 
                            else channeltextBackup = Replacement.Найти_соответствие(item.Remove(0, 11), true); // здесь производим проверку канала
                        }

                        // A programme line ("hh:mm title") is handled only when the latest date
                        // line passed both the day and the channel test.
                        if (item[2] == ':' && channeltextBackup != "" && dayBackup != "")  
                        {
                            flag = false;

                            // переводим время телепередачи с учётом часового пояса
                            string timeText = item.Remove(5, item.Length - 5);

                            // Only the hour and minute matter; the fixed date is a carrier. The
                            // shift is Часовой_пояс − 13 plus the channel's own offset. With
                            // Часовой_пояс 15 and offset 0, "23:10" moves two hours to "01:10". It
                            // wraps past midnight without touching the date header.
                            time = new DateTime(2010, 1, 1, Convert.ToInt16(timeText.Remove(2, timeText.Length - 2)), Convert.ToInt16(timeText.Remove(0, 3)), 0);
                            time = time.AddHours(NewConfig.Часовой_пояс - 13 + ЧасовойПояс_Канал(Replacement.Найти_соответствие(channeltextBackup, false)));

                            // Pads to two digits, so 1:05 is written as "01:05" and stays five
                            // characters long, as the filters below expect.
                            if (time.Hour < 10) timeText = "0" + time.Hour + ":";
                            else timeText = time.Hour + ":";
                            if (time.Minute < 10) timeText = timeText + "0" + time.Minute;
                            else timeText = timeText + time.Minute;

                            item = timeText + item.Remove(0, 5);

                            // здесь производим проверку времени
                            if (maskedTextBox1.Text != "  :" && maskedTextBox2.Text != "  :") // то есть, если пользователь ввел время
                            {
                                time = new DateTime(2000, 1, 1, Convert.ToInt16(item.Remove(2, item.Length - 2)), Convert.ToInt16(item.Remove(0, 3).Remove(2, item.Remove(0, 3).Length - 2)), 0);
                                time_maskedTextBox1 = new DateTime(2000, 1, 1, Convert.ToInt16(maskedTextBox1.Text.Remove(2, 3)), Convert.ToInt16(maskedTextBox1.Text.Remove(0, 3)), 0);
                                time_maskedTextBox2 = new DateTime(2000, 1, 1, Convert.ToInt16(maskedTextBox2.Text.Remove(2, 3)), Convert.ToInt16(maskedTextBox2.Text.Remove(0, 3)), 0);                                
                                // Both bounds are exclusive. From 20:00 to 22:00, 21:15 passes but
                                // 20:00 does not. A range whose end comes before its start, such
                                // as 23:00 to 01:00, matches nothing.
                                if (time > time_maskedTextBox1 && time < time_maskedTextBox2) flag = true;
                            }
                            else flag = true;

                            // на этом операторе, производим проверку строки на поиск введенных букв в поле Toolbar'а (и канала, и времени)
                            if (Поиск_подстроки_в_строке(item.Remove(0, 6)) && flag == true)
                            {

                                // A new date header goes in whenever the date changes. Each header
                                // after the first is preceded by a blank line, since mk counts the
                                // headers already written.
                                if (dayBackup != day1)
                                {
                                    if (mk != 0) listBox1.Items.Add("");
                                    listBox1.Items.Add(dayBackup);
                                    mk++;
                                }

                                // A channel header follows every new date, and also any channel
                                // change within a date. The blank separator is added only when the
                                // channel itself changed.
                                if (day1 != dayBackup || channeltext != channeltextBackup)
                                {
                                    if (channeltext != channeltextBackup) listBox1.Items.Add("");
                                    listBox1.Items.Add(channeltextBackup);
                                }

                                    listBox1.Items.Add(item);
                                // Remembering the last printed date and channel is what stops
                                // repeated headers for consecutive matches.
                                day1 = dayBackup;
                                channeltext = channeltextBackup;
                            }
                        }
                    }
                }
                poisk.Close();
            }
        }

        // функция ищет совпадение введенной строки с какой либо подстрокой в строке "str"
        // если есть совпадение, то выводим true, если нет совпадения, то false
        private bool Поиск_подстроки_в_строке(string Строка)
        {
            // An empty query matches every string: the inner loop never runs, so j equals 0, which
            // is Текст.Length, at i = 0.
            string Текст = toolStripTextBox1.Text;

            // A programme text shorter than the query cannot hold it.
            if (Строка.Length < Текст.Length) // если длина строки в которой проверяем меньше длины нашей строки
            {
                if (Строка == Текст) return true;
                else return false; // если строки вообще не совпадают, то сразу выходим
            }
            else // то есть длина строки больше нашей
            {
                // Tries each start position where the query still fits. "Новости" (7 characters)
                // with "ост" (3) tries positions 0 to 4 and matches at 2.
                for (int i = 0; i < Строка.Length - Текст.Length + 1; i++)
                {
                    int j;
                    for (j = 0; j < Текст.Length; j++)
                    {
                        // The case check is read for every character pair, so checkBox1 decides
                        // whether upper and lower case count as the same.
                        if (checkBox1.Checked) // если нужно производить поиск с учётом регистра, то
                        {
                            if (Текст[j].ToString() != Строка[i + j].ToString()) break;
                        }
                        else
                        {
                            if (Текст[j].ToString().ToLower() != Строка[i + j].ToString().ToLower()) break;
                        }
                    }
                    // j reaches the query length only when no character broke the inner loop.
                    if (j == Текст.Length) return true; // если совпали и строки, то выходим
                }

                return false; // если строка не совпала в принципе, то выходим из функции результала ее отсутствия
            }
        }

        /// <summary>
        /// The same restore-from-tray steps as развернутьToolStripMenuItem_Click.
        /// </summary>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            this.Show(); // делаем форму видимой
            WindowState = FormWindowState.Normal; // распахиваем форму
            Activate();
            notifyIcon1.Visible = false;
            timer1.Enabled = true;
            timer2.Enabled = false;
        }

        private void toolStripTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter; only that key starts a search.
            if (e.KeyValue == 13)
            {
                poisk_control = false;
                // Unpresses the channel-search toggle and then calls its handler, so that handler
                // runs with the button already unchecked.
                if (toolStripButton8.Checked) { toolStripButton8.Checked = false; toolStripButton8_Click(sender, e); } // отжимаем поиск по каналу
                // An empty query shows its own notice and returns early, so the "nothing found"
                // line below is never added in that case.
                if (toolStripTextBox1.Text != "") Поиск(); else
                {
                    // если в строке, отведенной под ввод поиска, ничего не написано, то показываем это в окне поиска в виде надписи
                    listBox1.Items.Clear();
                    listBox1.Items.Add("== Задан пустой запрос ==");
                    return;
                }
                // Поиск clears the list first, so an empty list here means nothing matched.
                if (listBox1.Items.Count == 0) listBox1.Items.Add("== По Вашему запросу ничего не найдено ==");
            }
        }

        /// <summary>
        /// ToolStripItem.ToString returns the item's text, so "Выкл." identifies the off entry. For
        /// the other entries, whatever follows the first 14 characters of the item's Name must
        /// parse as a number. For example, a suffix "03" gives "ColorScheme.3.gif" and
        /// "ColorScheme.3_BfS.gif".
        /// </summary>
        private void toolStripMenuItem_ColScheme_Click(object sender, EventArgs e)
        {
            if (sender.ToString() != "Выкл.")
            {
                (sender as ToolStripMenuItem).Checked = false;
                (цветоваяСхемаToolStripMenuItem.DropDownItems["отклЦвСхемуToolStripMenuItem"] as ToolStripMenuItem).Checked = false;
                BackGround_ = "ColorScheme." + Convert.ToInt32((sender as ToolStripMenuItem).Name.Remove(0, 14)).ToString() + ".gif";
                Background_for_Search_ = "ColorScheme." + Convert.ToInt32((sender as ToolStripMenuItem).Name.Remove(0, 14)).ToString() + "_BfS.gif";
            }
            else
            {
                (sender as ToolStripMenuItem).Checked = true;
                BackGround_ = "";
                Background_for_Search_ = "";
            }

            Options NewConfig = new Options();
            FEServerConfig.LoadSettings(ref NewConfig); // загружаем файл конфигурации
            // The stored value is 0 for off, or the scheme number, which must fit in a byte
            // (0–255).
            if (sender.ToString() == "Выкл.") NewConfig.Загрузка_цветовой_схемы = 0; else NewConfig.Загрузка_цветовой_схемы = Convert.ToByte((sender as ToolStripMenuItem).Name.Remove(0, 14));
            FEServerConfig.CreateSettings(NewConfig); // сохраняем файл конфигурации

            // Applies the new image names straight away, after the configuration file is saved.
            Смена_цветовой_схемы();
        }

        /// <summary>
        /// Applies BackGround_ to the form and its menu items, and Background_for_Search_ to
        /// panel1. When BackGround_ is empty, every one of those images is cleared instead.
        /// </summary>
        public void Смена_цветовой_схемы()
        {
            if (BackGround_ != "")
            {
                Form_Image Image_ = new Form_Image(); // класс предназначен для создания скинов
                this.BackgroundImage = Image_.Image(BackGround_);
                panel1.BackgroundImage = Image_.Image(Background_for_Search_);
                настройкиToolStripMenuItem1.BackgroundImage = Image_.Image(BackGround_);
                напоминанияToolStripMenuItem1.BackgroundImage = Image_.Image(BackGround_);
                загрузкаТелепередачToolStripMenuItem1.BackgroundImage = Image_.Image(BackGround_);
                обновлениеOfflineToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                обновлениеБиблиотекиЛоготиповToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                выходToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                режимГазетаToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                строкаПоискаToolStripMenuItem1.BackgroundImage = Image_.Image(BackGround_);
                панельКаналовToolStripMenuItem1.BackgroundImage = Image_.Image(BackGround_);
                слеваToolStripMenuItem1.BackgroundImage = Image_.Image(BackGround_);
                справаToolStripMenuItem1.BackgroundImage = Image_.Image(BackGround_);
                цветоваяСхемаToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                справкаToolStripMenuItem2.BackgroundImage = Image_.Image(BackGround_);
                оПрограммеToolStripMenuItem1.BackgroundImage = Image_.Image(BackGround_);
                печатьТекущегоКаналаToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                печатьВсехКаналовToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                печатьСейчасПоКаналамToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                настройкаПечатиToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                добавитьВНапоминанияToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                oKToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
                списокНапоминанийToolStripMenuItem.BackgroundImage = Image_.Image(BackGround_);
            }
            else // если была удалена ссылка на картинку, то
            {
                this.BackgroundImage = null;
                panel1.BackgroundImage = null;
                настройкиToolStripMenuItem1.BackgroundImage = null;
                напоминанияToolStripMenuItem1.BackgroundImage = null;
                загрузкаТелепередачToolStripMenuItem1.BackgroundImage = null;
                обновлениеOfflineToolStripMenuItem.BackgroundImage = null;
                обновлениеБиблиотекиЛоготиповToolStripMenuItem.BackgroundImage = null;
                выходToolStripMenuItem.BackgroundImage = null;
                режимГазетаToolStripMenuItem.BackgroundImage = null;
                строкаПоискаToolStripMenuItem1.BackgroundImage = null;
                панельКаналовToolStripMenuItem1.BackgroundImage = null;
                слеваToolStripMenuItem1.BackgroundImage = null;
                справаToolStripMenuItem1.BackgroundImage = null;
                цветоваяСхемаToolStripMenuItem.BackgroundImage = null;
                справкаToolStripMenuItem2.BackgroundImage = null;
                оПрограммеToolStripMenuItem1.BackgroundImage = null;
                печатьТекущегоКаналаToolStripMenuItem.BackgroundImage = null;
                печатьВсехКаналовToolStripMenuItem.BackgroundImage = null;
                печатьСейчасПоКаналамToolStripMenuItem.BackgroundImage = null;
                настройкаПечатиToolStripMenuItem.BackgroundImage = null;
                добавитьВНапоминанияToolStripMenuItem.BackgroundImage = null;
                oKToolStripMenuItem.BackgroundImage = null;
                списокНапоминанийToolStripMenuItem.BackgroundImage = null;
                // Repaints straight away, so the removed images vanish without waiting for the
                // next paint message.
                this.Update();
            }
        }

        private void оПрограммеToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            About about = new About();
            if (BackGround_ != "")
            {
                Form_Image Image_ = new Form_Image(); // класс предназначен для создания скинов
                about.BackgroundImage = Image_.Image(BackGround_);
            }
            // Opened with Show instead of ShowDialog, so the About window does not block the main
            // form.
            about.Show();
        }

        /// <summary>
        /// The num argument is not used: every call returns listBox1's font.
        /// </summary>
        private Font Параметры_шрифта(int num)
        {
            return listBox1.Font; // шрифт списка телепередач
        }
    }
}
