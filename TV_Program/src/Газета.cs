/*
 * Appends one channel's schedule for the selected day to a shared Newspaper object.
 * Добавить_программу builds a date key from the checked day button and the week combo text, then
 * opens that week's file in DataBase. It finds the block whose header names the channel and starts
 * with the key, time-shifts each "HH:mm" entry and stores it in ns1.События, counting it in
 * ns1.Количество_событий at index ns1.Каналы_count. In now-mode only the entry running now and the
 * next one are kept, buffered in the two-slot События array by Добавление_по_текущему_времени.
 * ns1.Каналы_count is read here but never changed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace TV_Program
{
    class Газета
    {
        Newspaper ns1;
        Form1 f1;
        /// <summary>
        /// Set once per instance: true keeps only the current and next entry of a channel, false
        /// copies its whole day.
        /// </summary>
        bool Сейчас_по_каналам;
        /// <summary>
        /// Two-slot buffer filled by Добавление_по_текущему_времени: slot 0 holds the latest entry
        /// already started and slot 1 the first one after now, with События_count telling how many
        /// are valid.
        /// </summary>
        byte События_count = 0;
        string[] События = new string[2];

        public Газета(Newspaper ns, Form1 form1, bool Сейчас_по_всем_каналам)
        {
            ns1 = ns;
            f1 = form1;
            Сейчас_по_каналам = Сейчас_по_всем_каналам;
        }

        public void Добавить_программу(string Канал)
        {
            // The buffer is reset on each call, so a channel whose first entry lies after now is
            // not paired with the previous channel's leftover slot 0.
            События[0] = "";
            События[1] = "";
            События_count = 0;

            Переименование_каналов ПереименованиеКаналов = new Переименование_каналов();
            // Maps a display name back to the name used in the schedule file (right column to left
            // in Channel Rename.txt); unmapped names pass through unchanged.
            Канал = ПереименованиеКаналов.Найти_соответствие(Канал,false);
            Options o;o = new Options();
            
//-------------------------------------------Настройки-------------------------------
            if (File.Exists(Application.StartupPath + "\\config.xml"))
            {
                FEServerConfig.LoadSettings(ref o);
            } 
//-----------------------------------------------------------------------------------


            string день = "";
            // If several day buttons are checked, the last one in this order wins; the first
            // character of the button text is dropped.
            if (f1.toolStripButton1.Checked == true) день = f1.toolStripButton1.Text.Remove(0, 1);
            if (f1.toolStripButton2.Checked == true) день = f1.toolStripButton2.Text.Remove(0, 1);
            if (f1.toolStripButton3.Checked == true) день = f1.toolStripButton3.Text.Remove(0, 1);
            if (f1.toolStripButton4.Checked == true) день = f1.toolStripButton4.Text.Remove(0, 1);
            if (f1.toolStripButton5.Checked == true) день = f1.toolStripButton5.Text.Remove(0, 1);
            if (f1.toolStripButton6.Checked == true) день = f1.toolStripButton6.Text.Remove(0, 1);
            if (f1.toolStripButton7.Checked == true) день = f1.toolStripButton7.Text.Remove(0, 1);

            string ключ_даты = день + ".";

            // Characters 19 to 22 of the combo text, when it holds a whole week name, become the
            // rest of the date key.
            if (f1.toolStripComboBox1.Text.Length > 22)
            {
                ключ_даты += f1.toolStripComboBox1.Text[19];
                ключ_даты += f1.toolStripComboBox1.Text[20];
                ключ_даты += f1.toolStripComboBox1.Text[21];
                ключ_даты += f1.toolStripComboBox1.Text[22];
            }
            // ns1.Дата is set even when the checks below return early, so the newspaper still gets
            // a date when there are no events.
            ns1.Дата = ключ_даты;

            if (день == "" || f1.toolStripComboBox1.Text == "" || f1.treeView1.Nodes.Count == 0) return;
            string str;
            bool D = false;
            ushort K = 0;

            if (!File.Exists(Application.StartupPath + "\\DataBase\\" + f1.toolStripComboBox1.Text + ".txt")) return;
            StreamReader sr = new StreamReader(Application.StartupPath + "\\DataBase\\" + f1.toolStripComboBox1.Text + ".txt", System.Text.Encoding.Default);
            while ((str = sr.ReadLine()) != null)
            {
                if (K == 2) 
                {
                    break; 
                }
                string Текущий_канал = "";
                // A line with '.' at positions 2 and 5 is a block header. Its text from position
                // 11 on is the channel name, compared ignoring case, and its first 10 characters
                // must equal the date key.
                if (str.Length > 5) if (str[2] == '.' && str[5] == '.') Текущий_канал = str.Remove(0, 11);
                if (Текущий_канал.ToLower() == Канал.ToLower())
                    if (ключ_даты == str.Remove(10, str.Length - 10)) D = true;
                // After the matching header, the first blank line opens the entry list (K becomes
                // 1) and the second closes it (K becomes 2), which stops the loop at the top.
                if (D && str == "")
                    K++;
                // Entries are lines with ':' at position 2, read as "HH:mm" followed by the title.
                if (str != "" && str.Length > 2)
                    if ( str[2] == ':' && K == 1)
                    {
                        string s = str.Remove(5, str.Length - 5);
                        DateTime dt = new DateTime(2010, 1, 1, Convert.ToInt16(s.Remove(2, s.Length - 2)), Convert.ToInt16(s.Remove(0, 3)), 0);
                        // Example: a setting of 15 and a channel zone of 0 add 2 hours, so "23:30"
                        // becomes 01:30. The dummy date absorbs the day change and only hour and
                        // minute are kept.
                        dt = dt.AddHours(o.Часовой_пояс - 13 + f1.ЧасовойПояс_Канал(Канал));

                        // Rebuilds a zero-padded "HH:mm" prefix, e.g. 1:5 becomes "01:05", so
                        // Добавление_по_текущему_времени can read fixed positions.
                        if (dt.Hour < 10) s = "0" + dt.Hour + ":"; else s = dt.Hour + ":";
                        if (dt.Minute < 10) s += "0" + dt.Minute; else  s += dt.Minute;


                        if (Сейчас_по_каналам)
                        {
                            // True on the first entry after now. The buffer then holds the current
                            // and next entry, which are flushed, and the rest of the file is
                            // skipped.
                            if (Добавление_по_текущему_времени(s + str.Remove(0, 5)))
                            {
                                for (int i = 0; i < События_count; i++)
                                {
                                    ns1.События[ns1.События_count] = События[i];
                                    ns1.События_count++;
                                    ns1.Количество_событий[ns1.Каналы_count]++;
                                    
                                }
                                // Clearing the count here keeps the flush after the loop from
                                // adding the same entries twice.
                                События_count = 0;
                                break;
                            }
                        }
                        else
                        {
                            ns1.События[ns1.События_count] = s + str.Remove(0, 5);
                            ns1.События_count++;
                            ns1.Количество_событий[ns1.Каналы_count]++;
                        }
                    }
            }

            // Reached with a non-zero count when no entry starts after now, so the last started
            // entry is added alone. Example: entries 10:00, 12:00 and 14:00 read at 15:00 add only
            // 14:00.
            if (События_count > 0)
            {
                for (int i = 0; i < События_count; i++)
                {
                    ns1.События[ns1.События_count] = События[i];
                    ns1.События_count++;
                    ns1.Количество_событий[ns1.Каналы_count]++;
                }
            }

            sr.Close();
        }
        private bool Добавление_по_текущему_времени(string sob)
        {
            DateTime time0 = DateTime.Now;
            // Both times sit on the same dummy date, so only the time of day is compared; an entry
            // starting exactly now counts as started.
            time0 = new DateTime(2010, 1, 1, time0.Hour, time0.Minute, time0.Second);
            DateTime time = new DateTime(2010, 1, 1, Convert.ToInt16(sob.Remove(2)), Convert.ToInt16(sob.Remove(0, 3).Remove(2)), 0);
            if (time <= time0)//Событие == Сейчас
            {
                События[0] = sob;
                События_count = 1;
                return false;
            }
            else//Событие = следующее за Сейчас
            {
                // Slot 0 is empty only when no earlier entry has started. For example, entries
                // 10:00 and 12:00 read at 09:00 leave just 10:00 in slot 0 with count 1.
                if (События[0] != "")
                {
                    События[1] = sob;
                    События_count = 2;
                }
                else
                {
                    События[0] = sob;
                    События_count = 1;
                }
                return true;
            }
        }
    }
}
