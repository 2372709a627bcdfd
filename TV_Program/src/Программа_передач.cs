/*
 * Fills Form1's schedule controls from the selected week's file in DataBase.
 * Показать_программу_по_каналу builds a date key from the checked day button and the week combo
 * text, then reads the matching channel block. It shifts each "HH:mm" row by the time-zone
 * settings and records bracketed detail links in form1.TVComment. It then shows either all rows or
 * only the current and next row, in listBox1 or, with Все_каналы, in form1.Текущее_событие.
 * Список_каналов rebuilds treeView1 from Channel List.txt and the channel headers in the week's
 * file. Логотип gives each node an index into imageList1, which Составить_ImageList1 fills with
 * the default image followed by the numbered logos.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using TV_Program;

namespace TV_Program
{
    class Программа_передач
    {
        Form1 form1;
        public Программа_передач(Form1 form)
        {
            form1 = form;
        }
        public void Показать_программу_по_каналу(string Канал, bool Время, bool Все_каналы)//Время - если true то выводит программу только на текущее время
        { 
//-----------------------------------------Переименование_каналов------------------------

            Переименование_каналов ПереименованиеКаналов = new Переименование_каналов();
            // The name is mapped back to its file form before anything else, so the zone lookup
            // and the header match below both use the name as it appears in the schedule file.
            Канал = ПереименованиеКаналов.Найти_соответствие(Канал,false);
//---------------------------------------------------------------------------------------
            int Пояс_канала = form1.ЧасовойПояс_Канал(Канал);

            Options o;o = new Options();
//-------------------------------------------Настройки-------------------------------
            if (File.Exists(Application.StartupPath + "\\config.xml"))
            {
                FEServerConfig.LoadSettings(ref o);
            }
//-----------------------------------------------------------------------------------
            if (Все_каналы == false) { form1.listBox1.Items.Clear(); form1.Num_Kom = 0; }
            // With Все_каналы true, listBox1 and Num_Kom are left as they are, so links from
            // repeated calls accumulate in TVComment. The current/next slots are reset on every
            // call, so a channel with no block for the day leaves them empty.
            form1.Текущее_событие[0, 0] = "";
            form1.Текущее_событие[1, 0] = "";

            string день = "";
            if (form1.toolStripButton1.Checked == true) день = form1.toolStripButton1.Text.Remove(0, 1);
            if (form1.toolStripButton2.Checked == true) день = form1.toolStripButton2.Text.Remove(0, 1);
            if (form1.toolStripButton3.Checked == true) день = form1.toolStripButton3.Text.Remove(0, 1);
            if (form1.toolStripButton4.Checked == true) день = form1.toolStripButton4.Text.Remove(0, 1);
            if (form1.toolStripButton5.Checked == true) день = form1.toolStripButton5.Text.Remove(0, 1);
            if (form1.toolStripButton6.Checked == true) день = form1.toolStripButton6.Text.Remove(0, 1);
            if (form1.toolStripButton7.Checked == true) день = form1.toolStripButton7.Text.Remove(0, 1);

            if (день == "") return;

            string s1 = день + ".";

            // Days 25 to 31 take the date part from characters 6 to 9 of the combo text instead of
            // 19 to 22, as the selected range label can span two months. A text shorter than a
            // whole week name gives none.
            if (form1.toolStripComboBox1.Text.Length > 22)
                if (Convert.ToInt32(s1.Remove(2)) == 25 || Convert.ToInt32(s1.Remove(2)) == 26 || Convert.ToInt32(s1.Remove(2)) == 27 || Convert.ToInt32(s1.Remove(2)) == 28 || Convert.ToInt32(s1.Remove(2)) == 29 || Convert.ToInt32(s1.Remove(2)) == 30 || Convert.ToInt32(s1.Remove(2)) == 31)
                {
                    s1 += form1.toolStripComboBox1.Text[6];
                    s1 += form1.toolStripComboBox1.Text[7];
                    s1 += form1.toolStripComboBox1.Text[8];
                    s1 += form1.toolStripComboBox1.Text[9];
                }
                else
                {
                    s1 += form1.toolStripComboBox1.Text[19];
                    s1 += form1.toolStripComboBox1.Text[20];
                    s1 += form1.toolStripComboBox1.Text[21];
                    s1 += form1.toolStripComboBox1.Text[22];
                }

            // Nothing is read when the week text is empty or the tree has no nodes, though
            // listBox1 may already have been cleared above.
            if (день == "" || form1.toolStripComboBox1.Text == "" || form1.treeView1.Nodes.Count == 0)
            {
            }
            else
            {
                string str;
                string Ссылка = "";
                string Время_программы = "";
                bool D = false;
                ushort K = 0;
                // Holds at most 512 rows for the day; rows are built first and shown afterwards,
                // depending on Время.
                string[] MassiveProgramm = new string[512];
                ushort Номер_прог = 0;

                if (File.Exists(Application.StartupPath + "\\DataBase\\" + form1.toolStripComboBox1.Text + ".txt"))
                {
                    StreamReader sr = new StreamReader(Application.StartupPath + "\\DataBase\\" + form1.toolStripComboBox1.Text + ".txt", System.Text.Encoding.Default);
                    while ((str = sr.ReadLine()) != null)
                    {
                        if (K == 2)
                        {
                            break;
                        }

                        string Текущий_канал = "";
                        if (str.Length > 5) if (str[2] == '.' && str[5] == '.') Текущий_канал = str.Remove(0, 11);
                        if (Текущий_канал.ToLower() == Канал.ToLower())
                            if (s1 == str.Remove(10, str.Length - 10)) D = true;
                        if (D && str == "")
                            K++;

                        // Time rows have ':' at position 2 and a first character other than '['.
                        // Lines starting with '[' are detail links and are handled below instead.
                        if (str != "" && str.Length > 2)
                            if (str[2] == ':' && K == 1 && str[0] != '[')
                            {
                                string s = str.Remove(5, str.Length - 5);
                                DateTime dt = new DateTime(2010, 1, 1, Convert.ToInt16(s.Remove(2, s.Length - 2)), Convert.ToInt16(s.Remove(0, 3)), 0);
                                dt = dt.AddHours(o.Часовой_пояс - 13 + Пояс_канала);

                                if (dt.Hour < 10) s = "0" + dt.Hour + ":"; else s = dt.Hour + ":";
                                if (dt.Minute < 10) s += "0" + dt.Minute; else s += dt.Minute;

                                MassiveProgramm[Номер_прог] = s + str.Remove(0, 5);
                                Номер_прог++;
                                // Keeps the raw, unshifted row so that a following link line can
                                // take its time.
                                Время_программы = str;
                            }

                        // A '[' line belongs to the row just before it. TVComment gets the
                        // channel, that row's shifted "HH:mm" and the link with both brackets
                        // removed, e.g. "[abc]" stores "abc".
                        if (str != "")
                            if (str[0] == '[' && K == 1)
                            {
                                form1.TVComment[form1.Num_Kom, 0] = Канал;

                                DateTime dt = new DateTime(2010, 1, 1, Convert.ToInt16(Время_программы.Remove(5, Время_программы.Length - 5).Remove(2)), Convert.ToInt16(Время_программы.Remove(5, Время_программы.Length - 5).Remove(0, 3)), 0);
                                // The detail entry's time is shifted as the listed times are, so
                                // the list row's "HH:mm" finds it.
                                dt = dt.AddHours(o.Часовой_пояс - 13 + Пояс_канала);
                                string s;
                                if (dt.Hour < 10) s = "0" + dt.Hour.ToString() + ":"; else s = dt.Hour.ToString() + ":";
                                if (dt.Minute < 10) s += "0" + dt.Minute.ToString(); else s += dt.Minute.ToString();

                                form1.TVComment[form1.Num_Kom, 1] = s;

                                Ссылка = str.Remove(0, 1);
                                form1.TVComment[form1.Num_Kom, 2] = Ссылка.Remove(Ссылка.Length - 1, 1);

                                form1.Num_Kom++;

                                // The marker is appended to the last row added, which is the row
                                // the link belongs to.
                                if (o.Показывать_доп_инф_о_фильмах)
                                    MassiveProgramm[Номер_прог - 1] += "   [Подробно...]";
                            }
                    }

                    sr.Close();

                    if (Время == false)//Вывод для конкретного листбокса со всеми передачами знаает на когда идет передача
                    {
                        for (int i = 0; i < Номер_прог;i++)
                            form1.listBox1.Items.Add(MassiveProgramm[i]);
                    }
                    else //Вывод только текущего события для без указания времени когда оно идет ИЛИ для всех каналов сразу.
                    {
                        // num_end and range track the row closest to now. range starts far above
                        // any same-day gap of at most 1439 minutes, so it still equals 1000000
                        // afterwards only when there were no rows.
                        int num_end = 0;
                        double range = 1000000;

                        for (int i = 0; i < Номер_прог; i++)
                        {
                            DateTime dt1 = DateTime.Now;
                            s1 = "";s1 += MassiveProgramm[i][0];s1 += MassiveProgramm[i][1];
                            str = "";str += MassiveProgramm[i][3];str += MassiveProgramm[i][4];
                            // Each row's time is placed on today's date, so rows shifted past
                            // midnight compare as the early morning of today.
                            DateTime dt2 = new DateTime(dt1.Year, dt1.Month, dt1.Day, Convert.ToInt16(s1), Convert.ToInt16(str), 0);
                            TimeSpan ts = dt1 - dt2;
                            // Strict < keeps the earlier row on a tie. Example: rows 10:00, 12:00
                            // and 14:00 read at 12:50 give gaps of 170, 50 and 70 minutes, so
                            // 12:00 is chosen.
                            if (Math.Round(Math.Abs(ts.TotalMinutes)) < range)
                            {
                                num_end = i;
                                range = Math.Round(Math.Abs(ts.TotalMinutes));
                            }
                        }

                        if (range != 1000000) 
                        {
                            DateTime Now_can = DateTime.Now;
                            s1 = "";s1 += MassiveProgramm[num_end][0];s1 += MassiveProgramm[num_end][1];
                            str = "";str += MassiveProgramm[num_end][3];str += MassiveProgramm[num_end][4];
                            DateTime New_can = new DateTime(Now_can.Year, Now_can.Month, Now_can.Day, Convert.ToInt16(s1), Convert.ToInt16(str), 0);
                            // If the closest row is still ahead, it is the next one and the row
                            // before it is current; otherwise it is current and the row after it
                            // is next. Example: at 13:10 the gaps are 190, 70 and 50, so 14:00 is
                            // chosen. It lies ahead, so 12:00 and 14:00 are shown, the same as at
                            // 12:50.
                            if (New_can > Now_can) 
                            {
                                // Текущее_событие[0, 0] takes the current row and [1, 0] the next
                                // one; the slot with no neighbour stays empty at the first or last
                                // row.
                                if (Все_каналы == true)
                                {
                                    if (num_end != 0)
                                        form1.Текущее_событие[0, 0] = MassiveProgramm[num_end - 1];
                                    form1.Текущее_событие[1, 0] = MassiveProgramm[num_end];
                                }
                                else
                                {
                                    if (num_end != 0)
                                        form1.listBox1.Items.Add(MassiveProgramm[num_end - 1]);
                                    form1.listBox1.Items.Add(MassiveProgramm[num_end]);
                                }
                            }
                            else
                            {
                                if (Все_каналы == true)
                                {
                                    form1.Текущее_событие[0, 0] = MassiveProgramm[num_end];
                                    if (num_end != Номер_прог - 1) form1.Текущее_событие[1, 0] = MassiveProgramm[num_end + 1];
                                }
                                else
                                {
                                    form1.listBox1.Items.Add(MassiveProgramm[num_end]);
                                    if (num_end != Номер_прог - 1) form1.listBox1.Items.Add(MassiveProgramm[num_end + 1]);
                                }
                            }
                        }
                    }
                    
                }
            }
            // Set on every path except the early return taken when no day button is checked.
            form1.poisk_control = true;
        }

        public void Список_каналов()
        {
            // Lets the form process pending messages before the files are read.
            Application.DoEvents();

            if (File.Exists(Application.StartupPath + "\\DataBase\\" + form1.toolStripComboBox1.Text + ".txt"))
            {
                string str_file, str;
                int g;
                int file_count = 0;
                int except_count = 0;
                int file_clear_count = 0;
                string[] list_channels_in_file = new string[512];
                string[] list_channels_list = new string[512];
                string[] list_channels_list_first = new string[512];
                bool[] only_yes_channels = new bool[512];
                bool D = false;

                // Every Channel List line must be non-empty and at least nine characters long, as
                // its first character and fixed positions are read. Lines starting with '+' are
                // channels that are always shown; the rest name channels to leave out.
                StreamReader sr_channel_list = new StreamReader(Application.StartupPath + "\\DataBase\\Channel List.txt", System.Text.Encoding.Default);
                while ((str = sr_channel_list.ReadLine()) != null)
                {
                    if (str[0] == '+')
                    {
                        // Keeps characters 1 to 4 (the number) joined to the name from position 9,
                        // dropping characters 5 to 8. For example, number "0042" with name "X" is
                        // stored as "0042X"; Remove(0, 4) later gives the name and the first four
                        // characters give the number.
                        list_channels_list_first[file_clear_count] = str.Remove(0, 1).Remove(4, 4);
                        file_clear_count++;
                    }
                    else
                    {
                        list_channels_list[except_count] = str.Remove(0, 1).Remove(4, 4);
                        except_count++;
                    }
                }
                sr_channel_list.Close();


                StreamReader sr = new StreamReader(Application.StartupPath + "\\DataBase\\" + form1.toolStripComboBox1.Text + ".txt", System.Text.Encoding.Default);
                while ((str_file = sr.ReadLine()) != null)
                {
                    // Only block headers, with '.' at positions 2 and 5, are looked at; the
                    // channel name starts at position 11.
                    if (str_file.Length > 5) if (str_file[2] == '.' && str_file[5] == '.')
                        {
                            D = false;
                            // A '+' channel found in the file is only flagged here. It is added to
                            // the tree later, in Channel List order rather than file order.
                            for (int i = 0; i < file_clear_count;i++ )
                                if (list_channels_list_first[i].Remove(0, 4).ToLower() == str_file.Remove(0, 11).ToLower())// Эти каналы в любом случае показываем
                                {
                                    only_yes_channels[i] = true;
                                    D = true;
                                    break;
                                }
                            if (D==false)
                            {
                                
                                // Duplicate check, case-sensitive. The pass includes slot
                                // file_count, which is still null and never matches, so a new name
                                // leaves g at file_count + 1.
                                for (g = 0; g < file_count + 1;g++)
                                    if (list_channels_in_file[g] == str_file.Remove(0, 11)) break;
                                if(g == file_count + 1)
                                {
                                    list_channels_in_file[file_count] = str_file.Remove(0, 11);
                                    file_count++;    
                                }
                            }                    
                        }
                }
                sr.Close();

                //------------------------Удаление всех элементов в таблице и добавление нового списка каналов(+переименование)------

                    form1.treeView1.Nodes.Clear();
                    
                    // The tree was just cleared, and it is rebuilt only when the week's file
                    // exists; otherwise the earlier nodes stay.
                    Переименование_каналов ПереименованиеКаналов = new Переименование_каналов();

                    for (int i = 0; i < file_clear_count; i++)
                        if (only_yes_channels[i] == true)
                        {
                            // Flagged '+' channels come first, renamed left to right for display.
                            // Their image index is taken from their four-digit number, e.g. "0042"
                            // gives image 42.
                            form1.treeView1.Nodes.Add(ПереименованиеКаналов.Найти_соответствие(list_channels_list_first[i].Remove(0, 4),true));
                            Логотип(Convert.ToInt16(list_channels_list_first[i].Remove(4, list_channels_list_first[i].Length - 4)), form1.treeView1.Nodes.Count - 1);
                        }
//-----------------------------------------------------------------------------------------------------------------------------

                for (int i = 0; i < file_count; i++)
                {
                    // Other channels in the file are added under their file names with image 0,
                    // unless a non-'+' Channel List entry names them (ignoring case).
                    for (g = 0; g < except_count; g++)
                        if (list_channels_list[g].Remove(0, 4).ToLower() == list_channels_in_file[i].ToLower()) break;
                    if (g == except_count)
                    {
                        form1.treeView1.Nodes.Add(list_channels_in_file[i]);
                        Логотип(0, form1.treeView1.Nodes.Count - 1);
                    }
                }
            }

            // With fewer than 17 nodes, the tree is set not to scroll.
            if (form1.treeView1.Nodes.Count < 17) form1.treeView1.Scrollable = false; else form1.treeView1.Scrollable = true;
        }

        public void Логотип(int n, int num)
        {
            // Setting SelectedImageIndex as well keeps the logo unchanged when the node is
            // selected.
            form1.treeView1.Nodes[num].ImageIndex = n;
            form1.treeView1.Nodes[num].SelectedImageIndex = form1.treeView1.Nodes[num].ImageIndex; 
        }

        public void Составить_ImageList1()
        {
            // Index 0 is the "default" image and index i is the i-th "(logomini)" image, so
            // channel numbers from Channel List map straight to ImageList positions.
            Preview.Preview pre = new Preview.Preview();
            form1.imageList1.Images.Add(pre.Image("default"));
            for (int i = 1; i < pre.Count + 1; i++)
                form1.imageList1.Images.Add(pre.Image(Convert.ToString(i) + " (logomini)"));
        }
    }
}
