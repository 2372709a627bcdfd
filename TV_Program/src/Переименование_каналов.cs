/*
 * Maps channel names through DataBase\Channel Rename.txt, where each non-blank line holds a left
 * name, "->" and a right name. Every call rereads and parses the file into two parallel columns.
 * Найти_соответствие returns the opposite column's name for a match that ignores case.
 * Переименовать_канал changes or adds one pair and rewrites the whole file.
 * Канал__номер_изображения scans Channel List.txt for the channel's mapped name and returns the
 * number stored with it.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace TV_Program
{
    class Переименование_каналов
    {
        public string Найти_соответствие(string Канал,bool Слева_направо)
        {
            if (Канал == null) return Канал;

            string str;
            int K = 0;
            byte k = 0;
            byte k1 = 0;
            // s[0] and s[1] are the left and right columns, one row per non-blank line; more than
            // 512 such lines would index past them.
            string[][] s = new string[2][];
            s[0] = new string[512];
            s[1] = new string[512];

            StreamReader sr = new StreamReader(Application.StartupPath + "\\DataBase\\Channel Rename.txt", System.Text.Encoding.Default);
            while ((str = sr.ReadLine()) != null)
            {
                if (str != "")
                {
                    // Parse example for "A->B": 'A' goes to s[0] at i = 0, '-' at i = 1 is
                    // skipped, and '>' at i = 2 switches to s[1]. The last character 'B' is added
                    // after the loop, because the loop stops one short. A line without "->" fills
                    // only s[0].
                    for (int i = 0; i < str.Length - 1; i++)
                    {
                        if (str[i] == '-' && str[i + 1] == '>')
                        { }
                        else
                        {
                            if (str[i] == '>' && i != 0)
                                if (str[i - 1] == '-')
                                {
                                    k++;
                                    continue;
                                }

                            s[k][K] += str[i];
                        }
                    }
                    s[k][K] += str[str.Length - 1];
                    K++;
                    k = 0;
                }
            }
            sr.Close();


            // true maps left to right and false right to left; e.g. with "A->B",
            // Найти_соответствие("b", false) returns "A".
            if (Слева_направо == true)
            {
                k = 0;
                k1 = 1;
            }
            else
            {
                k = 1;
                k1 = 0;
            }

            // A line without "->" has no name on one side and renames nothing.
            for (int i = 0; i < K; i++)
                if (s[k][i] != null && s[k1][i] != null && s[k][i].ToLower() == Канал.ToLower())
                    return s[k1][i];
                   
            // With no match, the input is returned unchanged, in its original case.
            return Канал;
        }

        public string Переименовать_канал(string Текущий, string Будущий)
        {
            string str;
            string Исходное_имя = "";
            int K = 0;
            byte k = 0;
            string[][] s = new string[2][];
            s[0] = new string[512];
            s[1] = new string[512];
            StreamReader sr = new StreamReader(Application.StartupPath + "\\DataBase\\Channel Rename.txt", System.Text.Encoding.Default);
            while ((str = sr.ReadLine()) != null)
            {
                // Blank lines are skipped, as in the lookup.
                if (str == "") continue;
                for (int i = 0; i < str.Length - 1; i++)
                {
                    if (str[i] == '-' && str[i + 1] == '>')
                    { }
                    else
                    {
                        if (str[i] == '>' && i != 0)
                            if (str[i - 1] == '-')
                            {
                                k++;
                                continue;
                            }

                        s[k][K] += str[i];
                    }
                }
                s[k][K] += str[str.Length - 1];
                K++;
                k = 0;
            }
            sr.Close();

            bool no_named_in_list = true;

            // The first pair whose left or right name equals Текущий, ignoring case, gets Будущий
            // as its new right name. When Будущий is empty, the left name is kept to be returned,
            // so the caller gets the original name back.
            for (int i = 0; i < K; i++)
                if (s[0][i].ToLower() == Текущий.ToLower() || s[1][i] != null && s[1][i].ToLower() == Текущий.ToLower())
                {
                    if (Будущий == "")
                        Исходное_имя = s[0][i];

                    s[1][i] = Будущий;
                    no_named_in_list = false;
                    break;
                }
                   
            // A name found in neither column is appended as a new pair.
            if (no_named_in_list)
            {
                s[0][K] = Текущий;
                s[1][K] = Будущий;
                K++;
            }

            // The file is deleted first, so the appending writer starts from an empty file.
            File.Delete(Application.StartupPath + "\\DataBase\\Channel Rename.txt");

            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\DataBase\\Channel Rename.txt", true, System.Text.Encoding.Default);
            // Pairs whose sides are equal (case-sensitive) or have an empty side are not written.
            // So an empty Будущий removes the rename, and renaming back to the left name drops the
            // pair.
            for (int i = 0; i < K; i++)
                if (s[0][i] != s[1][i] && s[0][i] != "" && s[1][i] != "")
                    sw.WriteLine(s[0][i] + "->" + s[1][i]);
            sw.Close();


            // Empty unless Будущий was empty and a pair matched.
            return Исходное_имя;
        }
        public int Канал__номер_изображения(String Канал)
        {
            string Строка_списка;

            StreamReader sr = new StreamReader(Application.StartupPath + "\\DataBase\\Channel List.txt", System.Text.Encoding.Default);

            while ((Строка_списка = sr.ReadLine()) != null)
            {
                // The channel name starts at position 9. The input is mapped right to left for
                // each line, which rereads Channel Rename.txt once per list line.
                if (Строка_списка != "")
                    if (Строка_списка.Remove(0, 9).ToLower() == Найти_соответствие(Канал,false).ToLower())
                    {
                        sr.Close();
                        // Characters 1 to 4 hold the number, e.g. "0042" returns 42; 0 is returned
                        // when no line matches.
                        return Convert.ToInt32(Строка_списка.Remove(0, 1).Remove(4, Строка_списка.Remove(0, 1).Length - 4));
                    }
            }
            sr.Close();
            return 0;
        }
    }
}
