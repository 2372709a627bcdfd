/*
 * Imports a TV schedule whose date headers read "dd.mm.yyyy (weekday) channel" into the weekly
 * files under DataBase. Обработка_файла reads the file chosen in the OfflineUpdate form and cuts
 * the bracketed part out of each date header. It moves each HH:MM time back one hour and saves the
 * result next to the source with a trailing underscore. The first date line picks the week file. A
 * new week gets the whole converted file, while an existing one gets only date blocks whose header
 * Проверка_на_равенство cannot match.
 */
namespace TV_Program
{
    class www_86342_ru_Off
    {
        /// <summary>
        /// Form giving the source path, week bounds and names, the cancel flag and the controls to
        /// update; set once in the constructor.
        /// </summary>
        OfflineUpdate OffUp;

        public www_86342_ru_Off(OfflineUpdate form)
        {
            OffUp = form;
        }
        /// <summary>
        /// Processes the chosen file directly, with no unpacking step.
        /// </summary>
        public void Обновить()
        {
            Обработка_файла();
        }

        /// <summary>
        /// Runs on the UI thread with DoEvents between lines. A rejected style check, a bad time or
        /// a file with no date header each ends with a message and button2 re-enabled, before any
        /// file is written. When the source path does not exist, nothing is imported and no message
        /// is shown, yet the finishing steps at the end still run.
        /// </summary>
        void Обработка_файла()
        {
            string dataList;
            string strNow;
            string weekNEW = "";
            bool STYLE_CK = false;

            if (System.IO.File.Exists(OffUp.textBox1.Text))// Если файл существует
            {
                // Read and later written with the system's ANSI code page.
                string[] OldFile = System.IO.File.ReadAllLines(OffUp.textBox1.Text, System.Text.Encoding.Default);//Считывание
                System.DateTime XTime = System.DateTime.Now;
                for (int i = 0; i < OldFile.Length; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    strNow = OldFile[i];
                    if (strNow.Length > 5)
                    {
                        // A date line starts "dd.mm.yyyy", so positions 2 and 5 hold dots.
                        if (strNow[2] == '.' && strNow[5] == '.')//Если дата
                        {
                            int bracketLength = 0;
                            int bracketStart = 0;
                            // Finds the first bracketed part, such as the weekday, so it can be
                            // cut out. If there is no ')', bracketLength stays 0 and the Remove calls
                            // below use meaningless offsets.
                            for (int cx = 0; cx < strNow.Length; cx++)
                            {
                                if (strNow[cx] == '(') bracketStart = cx;
                                if (strNow[cx] == ')')
                                {
                                    bracketLength = cx + 1;
                                    bracketLength -= bracketStart;
                                    break;
                                }
                            }
                            // The user is asked once, at the first header. Example: for
                            // "dd.mm.yyyy (Вторник) Первый", '(' is at 11 and ')' at 19, so
                            // bracketLength = 9. The date is the first 10 characters, the weekday
                            // is indexes 12 to 18, and the channel starts at 21, after the space
                            // that follows ')'. A failure while building the text shows the error
                            // box and leaves otvet as Cancel, ending the import.
                            if (!STYLE_CK)
                            {
                                STYLE_CK = true;
                                System.Windows.Forms.DialogResult otvet = System.Windows.Forms.DialogResult.Cancel;
                                try
                                {
                                    otvet = System.Windows.Forms.MessageBox.Show("Пример из файла:\n\nДата:  " + OldFile[i].Remove(10) + "\nДень недели:  " + OldFile[i].Remove(bracketLength + bracketStart - 1).Remove(0, 12) + "\nКанал:  " + OldFile[i].Remove(0, bracketStart + bracketLength + 1) + "\n\nЕсли информация распознана верно нажмите OK.\nВ противном случае выберите другой стиль файла.", "Проверка на совместимость", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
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
                            // Drops the bracket and the one character after it, in the example
                            // "(Вторник) ", giving "dd.mm.yyyy Первый".
                            strNow = strNow.Remove(bracketStart, bracketLength + 1);
                        }
                    }
                    OldFile[i] = strNow;
                    // Time lines take the hour from indexes 0-1 and the minute from 3-4; anything
                    // unparsable ends the import as a style mismatch.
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
                            // Moves the time one hour back with wrap-around and leaves the header
                            // date alone, so "00:15" becomes "23:15".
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
                // The converted lines go to a side file named like the source plus "_". This side
                // file is copied into a new week file, or deleted after merging.
                System.IO.File.WriteAllLines(OffUp.textBox1.Text + "_", OldFile, System.Text.Encoding.Default);
                // The first date header alone selects the week. Indexes 6-9, 3-4 and 0-1 give
                // year, month and day, which are compared with date_Mon and date_Sun to choose
                // past_week, week or last_week.
                for (int i = 0; i < OldFile.Length; i++)//Определение недели в файле
                {
                    if (OldFile[i].Length > 5) if (OldFile[i][2] == '.' && OldFile[i][5] == '.')
                        {
                            System.DateTime date = new System.DateTime(System.Convert.ToInt16(OldFile[i].Remove(0, 6).Remove(4, OldFile[i].Remove(0, 6).Length - 4)), System.Convert.ToInt16(OldFile[i].Remove(0, 3).Remove(2, OldFile[i].Remove(0, 3).Length - 2)), System.Convert.ToInt16(OldFile[i].Remove(2, OldFile[i].Length - 2)));
                            if (date < OffUp.date_Mon) weekNEW = OffUp.past_week;
                            if (date > OffUp.date_Sun) weekNEW = OffUp.last_week;
                            if (date <= OffUp.date_Sun && date >= OffUp.date_Mon) weekNEW = OffUp.week;
                            break;
                        }
                }
                if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + weekNEW + ".txt")) System.IO.File.Copy(OffUp.textBox1.Text + "_", System.Windows.Forms.Application.StartupPath + @"\DataBase\" + weekNEW + ".txt", true);//Если неделя новая 
                else// Если не новая
                {
                    Preview.Preview preview = new Preview.Preview();
                    string[] OldWeek = System.IO.File.ReadAllLines(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + weekNEW + ".txt", System.Text.Encoding.Default);
                    string Add_data = System.IO.File.ReadAllText(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + weekNEW + ".txt", System.Text.Encoding.Default);
                    // CK_Data is reset at each date header and kept for the lines after it. A
                    // block whose header has no match in the week file is appended whole, and a
                    // matched one is skipped whole. Lines before the first header are never
                    // appended.
                    bool CK_Data = false;
                    for (int i = 0; i < OldFile.Length; i++)//Добавление
                    {
                        if (OldFile[i].Length > 5) if (OldFile[i][2] == '.' && OldFile[i][5] == '.')
                            {
                                CK_Data = false;
                                bool CK_Line = false;
                                System.Windows.Forms.Application.DoEvents();
                                // Cancelling deletes the side file and returns before the week
                                // file and list file are written.
                                if (OffUp.Close_Download) { System.IO.File.Delete(OffUp.textBox1.Text + "_"); return; }
                                OffUp.progressBar1.Value = System.Convert.ToInt16(i * 100 / OldFile.Length);
                                OffUp.radioButton3.Text = "www.86342.ru" + "   (" + System.Convert.ToInt16(i * 100 / OldFile.Length) + "%)";
                                for (int k = 0; k < OldWeek.Length; k++)
                                {
                                    // Only the week file's date headers take part in the
                                    // comparison, never its programme lines.
                                    if (OldWeek[k] != "" && OldWeek[k].Length > 5) if (OldWeek[k][2] == '.' && OldWeek[k][5] == '.')
                                            if (Проверка_на_равенство(OldWeek[k], OldFile[i]) == true)
                                            {
                                                CK_Line = true;
                                                break;
                                            }
                                }
                                if (!CK_Line) CK_Data = true;
                            }
                        if (CK_Data) Add_data = Add_data + "\r\n" + OldFile[i];
                    }
                    System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + @"\DataBase\" + weekNEW + ".txt", Add_data, System.Text.Encoding.Default);
                }
                // Removes the side file and adds the week name as a new line of the list file at
                // PATH_FILE, with no leading break when that file is empty; a name already listed
                // is added again.
                System.IO.File.Delete(OffUp.textBox1.Text + "_");
                dataList = System.IO.File.ReadAllText(OffUp.PATH_FILE);
                if (dataList != "") System.IO.File.WriteAllText(OffUp.PATH_FILE, dataList + "\r\n" + weekNEW);
                else System.IO.File.WriteAllText(OffUp.PATH_FILE, dataList + weekNEW);
                OffUp.radioButton3.Text = "www.86342.ru   (100%)";
                OffUp.progressBar1.Value = 100;
            }
            // Marks the form finished: button2 is centred as the done button, button1 hidden,
            // state set and the update list re-sorted.
            OffUp.button2.Text = "-= ГОТОВО =-";
            OffUp.button1.Visible = false;
            OffUp.button2.Left = OffUp.Width / 2 - OffUp.button2.Width / 2;
            OffUp.state = true;
            OffUp.button2.Enabled = true;
            OffUp.Сортировка_списка_обновления();


        }

        /// <summary>
        /// Case-insensitive comparison that ignores every character other than letters and digits,
        /// so "12.01 Первый" and "12-01  первый" both become "1201первый". The empty check comes
        /// before stripping, so lines made only of punctuation compare equal.
        /// </summary>
        bool Проверка_на_равенство(string line1, string line2)
        {
            line1 = line1.ToLower();
            line2 = line2.ToLower();
            if (line1 == "" && line2 == "" || line1 == "" && line2 != "" || line1 != "" && line2 == "") return false;//Если строки пустые
            else
            {
                // Removes one non-letter-or-digit character per pass, restarting the scan until
                // none is left.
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
