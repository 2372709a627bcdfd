/*
 * Imports a TV schedule chosen in the OfflineUpdate form into the weekly files under DataBase.
 * Обновить unpacks a zip or copies the file to DataBase\inter-tv.txt. Обработка_файла then
 * rewrites that file in place: date headers with weekday and month names become dd.mm.yyyy lines,
 * indented continuation lines are joined to the entry above, and every HH:MM time is moved back
 * one hour. The first date line picks the week file to fill. A new week takes the whole file,
 * while an existing one gets only those date blocks whose header Проверка_на_равенство cannot
 * match. Progress, cancellation and the finishing button state all go through the shared OffUp
 * form.
 */
namespace TV_Program
{
    class TeleGuide_info_Off
    {
        /// <summary>
        /// Form that supplies the chosen path, the week bounds and names, the cancel flag and the
        /// controls updated during the import; set once in the constructor.
        /// </summary>
        OfflineUpdate OffUp;

        public TeleGuide_info_Off(OfflineUpdate form)
        {
            OffUp = form;
        }
        /// <summary>
        /// Puts the chosen file where Обработка_файла expects it. A zip is extracted straight into
        /// DataBase, so the archive itself must hold inter-tv.txt for the import to go on. Any
        /// other file is copied over that name, replacing an earlier copy.
        /// </summary>
        public void Обновить()
        {
            // Only the end of the name is checked, in any case.
            if (OffUp.textBox1.Text.ToLower().EndsWith("zip"))
            {
                ICSharpCode.SharpZipLib.Zip.FastZip fz = new ICSharpCode.SharpZipLib.Zip.FastZip();
                fz.ExtractZip(OffUp.textBox1.Text, System.Windows.Forms.Application.StartupPath + @"\DataBase\", "");
            }
            else System.IO.File.Copy(OffUp.textBox1.Text, System.Windows.Forms.Application.StartupPath + @"\DataBase\" + "inter-tv.txt", true);
            Обработка_файла();
        }

        /// <summary>
        /// Runs the whole import in one pass on the UI thread, pumping messages with DoEvents. Each
        /// failure path shows a message, re-enables button2 and returns. The week files stay
        /// untouched on these paths, because they are only written after the style check and the
        /// time parsing have both passed.
        /// </summary>
        void Обработка_файла()
        {
            string dataList;
            string strNow;
            string weekNEW = "";
            // Becomes true at the first recognised date header, so the user confirms the parse
            // only once; still false after the loop means no header was recognised.
            bool STYLE_CK = false;

            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + "inter-tv.txt"))// Если файл существует
            {
                // Read here and written back with the system's ANSI code page, so the Cyrillic
                // weekday and month names match only if the file uses that code page.
                string[] OldFile = System.IO.File.ReadAllLines(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + "inter-tv.txt", System.Text.Encoding.Default);//Считывание
                System.DateTime XTime = System.DateTime.Now;
                for (int i = 0; i < OldFile.Length; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    strNow = OldFile[i];
                    if (strNow != "" && strNow.Length > 2) // Если строка не пустая
                    {
                        // Any line without a time at index 2 is scanned for a date header.
                        // Example: in "Понедельник. 12 Январь. Первый канал", the first dot gives
                        // s = "Понедельник.", a weekday, so date is cleared. The second dot gives
                        // s = "12Январь." (spaces are skipped), so date = "12" and month = "01".
                        // The line then becomes "12.01." + year + " Первый канал".
                        if (strNow[2] != ':')
                        {
                            string s = "";
                            int monthDotIndex = 0;
                            string date = "";
                            string month = "";
                            bool NumberMonthFound = true;
                            for (int cx = 0; cx < strNow.Length; cx++)
                            {
                                if (strNow[cx] != ' ') s = s + strNow[cx];
                                if (strNow[cx] == '.' && s.Length > 2 && NumberMonthFound)
                                {
                                    // date grows by two characters at every qualifying dot-ended
                                    // token until a weekday name clears it or a month is matched,
                                    // so extra dotted words before the day end up in date.
                                    date = date + s.Remove(2);
                                    switch (s.ToLower())
                                    {
                                        case "понедельник.": date = ""; break;
                                        case "вторник.": date = ""; break;
                                        case "среда.": date = ""; break;
                                        case "четверг.": date = ""; break;
                                        case "пятница.": date = ""; break;
                                        case "суббота.": date = ""; break;
                                        case "воскресенье.": date = ""; break;
                                        default: break;
                                    }
                                    if (date != "")
                                    {
                                        // Whatever follows the day digits must be a month name in
                                        // the nominative case. Once a month is found,
                                        // NumberMonthFound stops further matching, and monthDotIndex
                                        // keeps the offset of the dot after the month name.
                                        switch (s.Remove(0, 2).ToLower())
                                        {
                                            case "январь.": monthDotIndex = cx; month = "01"; NumberMonthFound = false; break;
                                            case "февраль.": monthDotIndex = cx; month = "02"; NumberMonthFound = false; break;
                                            case "март.": monthDotIndex = cx; month = "03"; NumberMonthFound = false; break;
                                            case "апрель.": monthDotIndex = cx; month = "04"; NumberMonthFound = false; break;
                                            case "май.": monthDotIndex = cx; month = "05"; NumberMonthFound = false; break;
                                            case "июнь.": monthDotIndex = cx; month = "06"; NumberMonthFound = false; break;
                                            case "июль.": monthDotIndex = cx; month = "07"; NumberMonthFound = false; break;
                                            case "август.": monthDotIndex = cx; month = "08"; NumberMonthFound = false; break;
                                            case "сентябрь.": monthDotIndex = cx; month = "09"; NumberMonthFound = false; break;
                                            case "октябрь.": monthDotIndex = cx; month = "10"; NumberMonthFound = false; break;
                                            case "ноябрь.": monthDotIndex = cx; month = "11"; NumberMonthFound = false; break;
                                            case "декабрь.": monthDotIndex = cx; month = "12"; NumberMonthFound = false; break;
                                            default: break;
                                        }
                                    }
                                    s = "";
                                }
                            }
                            // A line becomes a date line only when both a day and a month were
                            // found. The year comes from the system clock; December read in January
                            // belongs to the year before, January read in December to the next.
                            if (date != "" && month != "")
                            {
                                int year = System.DateTime.Now.Year;
                                if (month == "12" && System.DateTime.Now.Month == 1) year--;
                                if (month == "01" && System.DateTime.Now.Month == 12) year++;
                                // Shows the first parsed date and the rest of the header as the
                                // channel, so the user can reject a wrong file style before
                                // anything is written. If building that text throws, the error box
                                // appears and otvet stays Cancel, so both paths end the import.
                                if (!STYLE_CK)
                                {
                                    STYLE_CK = true;
                                    System.Windows.Forms.DialogResult otvet = System.Windows.Forms.DialogResult.Cancel;
                                    try
                                    {
                                        otvet = System.Windows.Forms.MessageBox.Show("Пример из файла:\n\nДата:  " + date + "." + month + "." + year.ToString() + "\nКанал:  " + strNow.Remove(0, monthDotIndex+1) + "\n\nЕсли информация распознана верно нажмите OK.\nВ противном случае выберите другой стиль файла.", "Проверка на совместимость", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                    }
                                    catch
                                    {
                                        System.Windows.Forms.MessageBox.Show("Файл не соответствует выбранному стилю.\nВыберите другой стиль файла.\nЕсли смена стиля не поможет - выберите другой файл.", "Ошибка обработки данных", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                    }
                                    if (!(otvet == System.Windows.Forms.DialogResult.OK))
                                    {
                                        OffUp.button2.Enabled = true;
                                        return;
                                    }
                                }
                                // Replaces everything up to and including the dot after the month
                                // name with the dd.mm.yyyy prefix, keeping the text after it.
                                strNow = strNow.Remove(0, monthDotIndex + 1);
                                strNow = date + "." + month + "." + year.ToString() + strNow;
                               
                            }
                        }
                        // A line starting with five spaces continues an earlier entry. Its text
                        // from index 6 on is appended to the nearest earlier line that is neither
                        // empty nor a merged "..." line. The line itself becomes the "..." marker,
                        // which the week detection and merge skip. Earlier lines are already
                        // rewritten, so the text lands on their converted form.
                        if (strNow.Length > 5 && strNow[0] == ' ' && strNow[1] == ' ' && strNow[2] == ' ' && strNow[3] == ' ' && strNow[4] == ' ')
                        {
                            for (int f = i - 1; f > -1; f--) if (OldFile[f] != "..." && OldFile[f] != "")
                                {
                                    OldFile[f] = OldFile[f] + strNow.Remove(0, 6);
                                    break;
                                }
                            strNow = "...";
                        }
                    } // Если строка не пустая
                    OldFile[i] = strNow;
                    // Time lines "HH:MM ..." take the hour from indexes 0-1 and the minute from
                    // 3-4. A non-numeric or out-of-range value throws and ends the import as a
                    // style mismatch.
                    if (OldFile[i] != "" && OldFile[i].Length > 2) if (OldFile[i][2] == ':')
                        {
                            try
                            {
                                // Only Hour and Minute of XTime are read afterwards, so the fixed
                                // date parts never reach the output.
                                XTime = new System.DateTime(2009, 1, 1, System.Convert.ToInt16(OldFile[i].Remove(2, OldFile[i].Length - 2)), System.Convert.ToInt16(OldFile[i].Remove(0, 3).Remove(2, OldFile[i].Remove(0, 3).Length - 2)), 0);//Проверка соответсвия выбранному стилю
                            }
                            catch
                            {
                                System.Windows.Forms.MessageBox.Show("Файл не соответствует выбранному стилю.\nВыберите другой стиль файла.\nЕсли смена стиля не поможет - выберите другой файл.", "Ошибка обработки данных", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                OffUp.button2.Enabled = true;
                                return;
                            }
                            // Every time moves one hour back with wrap-around and no change to the
                            // date header, so "00:30 Новости" becomes "23:30 Новости". The first
                            // five characters are replaced by the zero-padded result.
                            XTime = XTime.AddHours(-1);
                            strNow = strNow.Remove(0, 5);
                            string hour = System.Convert.ToString(XTime.Hour);
                            string minute = System.Convert.ToString(XTime.Minute);
                            if (hour.Length == 1) hour = "0" + hour;
                            if (minute.Length == 1) minute = "0" + minute;
                            strNow = hour + ":" + minute + strNow;
                            OldFile[i] = strNow;
                        }
                }
                if (!STYLE_CK)
                {
                    System.Windows.Forms.MessageBox.Show("Файл не соответствует выбранному стилю.\nВыберите другой стиль файла.\nЕсли смена стиля не поможет - выберите другой файл.", "Ошибка обработки данных", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    OffUp.button2.Enabled = true;
                    return;
                }
                // Saves the rewritten lines, "..." markers included, back over inter-tv.txt; this
                // copy is what a new week file is created from.
                System.IO.File.WriteAllLines(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + "inter-tv.txt", OldFile, System.Text.Encoding.Default);
                // Only the first date line decides the week. It is parsed as day from indexes 0-1,
                // month from 3-4 and year from 6-9. Before date_Mon gives past_week, after
                // date_Sun gives last_week, and inside the bounds gives week.
                for (int i = 0; i < OldFile.Length; i++)//Определение недели в файле
                {
                    if (OldFile[i].Length > 5 && OldFile[i] != "...") if (OldFile[i][2] == '.' && OldFile[i][5] == '.')
                        {
                            System.DateTime date = new System.DateTime(System.Convert.ToInt16(OldFile[i].Remove(0, 6).Remove(4, OldFile[i].Remove(0, 6).Length - 4)), System.Convert.ToInt16(OldFile[i].Remove(0, 3).Remove(2, OldFile[i].Remove(0, 3).Length - 2)), System.Convert.ToInt16(OldFile[i].Remove(2, OldFile[i].Length - 2)));
                            if (date < OffUp.date_Mon) weekNEW = OffUp.past_week;
                            if (date > OffUp.date_Sun) weekNEW = OffUp.last_week;
                            if (date <= OffUp.date_Sun && date >= OffUp.date_Mon) weekNEW = OffUp.week;
                            break;
                        }
                }
                // With no file for that week yet, the whole rewritten file becomes it, "..."
                // markers and all; otherwise only new date blocks are appended below the existing
                // text.
                if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + weekNEW + ".txt")) System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + "inter-tv.txt", System.Windows.Forms.Application.StartupPath + @"\DataBase\" + weekNEW + ".txt", true);//Если неделя новая 
                else// Если не новая
                {
                    Preview.Preview preview = new Preview.Preview();
                    string[] OldWeek = System.IO.File.ReadAllLines(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + weekNEW + ".txt", System.Text.Encoding.Default);
                    // Add_data starts as the week file's full text, and each appended line is
                    // preceded by CRLF.
                    string Add_data = System.IO.File.ReadAllText(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + weekNEW + ".txt", System.Text.Encoding.Default);
                    // CK_Data is reset at each date header and then carries over to the lines
                    // after it. A header missing from the week file is appended together with its
                    // programme lines, while a matched header skips its whole block. Lines before
                    // the first header are never appended.
                    bool CK_Data = false;
                    for (int i = 0; i < OldFile.Length; i++)//Добавление
                    {
                        if (OldFile[i].Length > 5 && OldFile[i] != "...") if (OldFile[i][2] == '.' && OldFile[i][5] == '.')
                            {
                                CK_Data = false;
                                bool CK_Line = false;
                                System.Windows.Forms.Application.DoEvents();
                                // Cancelling drops the temporary file and returns before the week
                                // file and the list file are written; button2 and the status text
                                // are left as they are.
                                if (OffUp.Close_Download) { System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + "inter-tv.txt"); return; }
                                // Percent comes from the line index, so it stays below 100 until
                                // the final update after the merge.
                                OffUp.progressBar1.Value = System.Convert.ToInt16(i * 100 / OldFile.Length);
                                OffUp.radioButton2.Text = "TeleGuide.info" + "    (" + System.Convert.ToInt16(i * 100 / OldFile.Length) + "%)";
                                for (int k = 0; k < OldWeek.Length; k++)
                                {
                                    // Only the week file's date headers are compared, so
                                    // duplicates are judged by header alone, never by programme
                                    // lines.
                                    if (OldWeek[k].Length > 5) if (OldWeek[k][2] == '.' && OldWeek[k][5] == '.')
                                            if (Проверка_на_равенство(OldWeek[k], OldFile[i]) == true)
                                            {
                                                CK_Line = true;
                                                break;
                                            }
                                }
                                if (!CK_Line) CK_Data = true;
                            }
                        if (CK_Data) if (OldFile[i] != "...") Add_data = Add_data + "\r\n" + OldFile[i];
                    }
                    System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + weekNEW + ".txt", Add_data, System.Text.Encoding.Default);
                }
                // The temporary copy is deleted, and the week name is added as a new line of the
                // list file at PATH_FILE, with no leading break when that file is empty. The name
                // is added even if it is already listed.
                System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + "inter-tv.txt");
                dataList = System.IO.File.ReadAllText(OffUp.PATH_FILE);
                if (dataList != "") System.IO.File.WriteAllText(OffUp.PATH_FILE, dataList + "\r\n" + weekNEW);
                else System.IO.File.WriteAllText(OffUp.PATH_FILE, dataList + weekNEW);
                OffUp.radioButton2.Text = "TeleGuide.info    (100%)";
                OffUp.progressBar1.Value = 100;
            }
            else // an archive without inter-tv.txt imports nothing
            {
                System.Windows.Forms.MessageBox.Show("Файл не соответствует выбранному стилю.\nВыберите другой стиль файла.\nЕсли смена стиля не поможет - выберите другой файл.", "Ошибка обработки данных", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                OffUp.button2.Enabled = true;
                return;
            }
            // Finishing state shared with the form: button2 becomes the single centred done
            // button, button1 is hidden, state is set, and the form re-sorts its update list.
            OffUp.button2.Text = "-= ГОТОВО =-";
            OffUp.button1.Visible = false;
            OffUp.button2.Left = OffUp.Width / 2 - OffUp.button2.Width / 2;
            OffUp.state = true;
            OffUp.button2.Enabled = true;
            OffUp.Сортировка_списка_обновления();

        }

        /// <summary>
        /// Compares two lines ignoring case and every character that is not a letter or digit. So
        /// "12.01 Первый канал" and "12-01  ПЕРВЫЙ канал" both reduce to "1201первыйканал" and
        /// match. An empty line never matches, but that test runs before stripping, so two lines
        /// made only of punctuation do match.
        /// </summary>
        bool Проверка_на_равенство(string line1, string line2)
        {
            line1 = line1.ToLower();
            line2 = line2.ToLower();
            if (line1 == "" && line2 == "" || line1 == "" && line2 != "" || line1 != "" && line2 == "") return false;//Если строки пустые
            else
            {
                // Each pass removes the first non-letter-or-digit character and restarts the scan,
                // ending when a pass finds none.
                while (true)//Удаление запрещенных строк 
                {
                    bool ck = false;
                    for (int i = 0; i < line1.Length; i++)
                    {
                        if (!char.IsLetterOrDigit(line1[i]))
                        {
                            line1 = line1.Remove(i, 1);
                            ck = true;
                            break;
                        }
                    }
                    if (!ck) break;
                }
                while (true)//Удаление запрещенных строк 
                {
                    bool ck = false;
                    for (int i = 0; i < line2.Length; i++)
                    {
                        if (!char.IsLetterOrDigit(line2[i]))
                        {
                            line2 = line2.Remove(i, 1);
                            ck = true;
                            break;
                        }
                    }
                    if (!ck) break;
                }
                if (line1 == line2) return true;
                else return false;//Если строки не пустые
            }
        }



    }
}
