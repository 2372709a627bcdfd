/*
 * Resolves channel names through DataBase\Channel Rename.txt, whose lines pair two names around
 * "->", and looks the resolved name up in DataBase\Channel List.txt to get an image number.
 * Канал__номер_изображения calls Найти_соответствие once for every non-empty list line, so the
 * rename file is reread on each comparison. Both files are read from the startup folder with the
 * system default code page, and a missing file throws when its StreamReader is opened.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

//==================================================================================================
// Класс для доступа к базе данных каналов.
//==================================================================================================

namespace Reminders
{
    class Переименование_каналов
    {
        //выдает соответствующю по телепрограмме запись изображения канала
        //1-й параметр - название исходного канала (например Сезон-До-Юа), 2-й параметр - направление поиска
        public String Найти_соответствие(String Канал, Boolean Слева_направо)
        {
            String Буфер;
            Int32 i = 0;
            Byte j = 0, k = 0;
            // Two columns of 512 slots each, for left and right names; more than 512 non-empty
            // lines throws IndexOutOfRangeException.
            String[][] Переименованные_каналы = { new String[512], new String[512] };
            StreamReader Читать_файл_переходов = new StreamReader(Application.StartupPath + "\\" + "DataBase\\Channel Rename.txt", Encoding.Default);
            while ((Буфер = Читать_файл_переходов.ReadLine()) != null)
            {
                if (Буфер == "")
                    continue;
                // Builds the two names from the characters around the arrow. For "A->B", 'A' goes
                // to column 0, '-' is skipped and '>' switches to column 1. Spaces are kept, so "A
                // -> B" gives "A " and " B".
                for (int h = 0; h < Буфер.Length - 1; h++)
                {
                    if (Буфер[h] != '-' || Буфер[h + 1] != '>')
                    {
                        if (Буфер[h] == '>' && h != 0)
                            if (Буфер[h - 1] == '-')
                            {
                                j++;
                                continue;
                            }
                        Переименованные_каналы[j][i] += Буфер[h];
                    }
                }
                // The loop stops before the last character, which is added here; a one-character
                // line lands whole in the left column.
                Переименованные_каналы[j][i] += Буфер[Буфер.Length - 1];
                i++;
                j = 0;
            }
            Читать_файл_переходов.Close();
            // True matches the left name and returns the right; false matches the right and
            // returns the left.
            if (Слева_направо == true)
            {
                j = 0;
                k = 1;
            }
            else
            {
                j = 1;
                k = 0;
            }
            for (int h = 0; h < i; h++)
            {
                // Case-insensitive; the first matching line wins. A line without "->" has no name
                // on one side and renames nothing.
                if (Переименованные_каналы[j][h] != null && Переименованные_каналы[k][h] != null && Переименованные_каналы[j][h].ToLower() == Канал.ToLower())
                    return Переименованные_каналы[k][h];
            }
            // Without a match the input comes back unchanged.
            return Канал;
        }
        //выдает номер изображения нужного канала
        //параметр - название канала
        public Int32 Канал__номер_изображения(String Канал)
        {
            String Буфер;
            StreamReader Читать_файл_каналов = new StreamReader(Application.StartupPath + "\\" + "DataBase\\Channel List.txt", Encoding.Default);
            while ((Буфер = Читать_файл_каналов.ReadLine()) != null)
            {
                // A list line's name starts at index 9 and is compared, ignoring case, with the
                // left-side name for Канал. A non-empty line shorter than 9 characters throws.
                if (Буфер != "")
                    if (Буфер.Remove(0, 9).ToLower() == Найти_соответствие(Канал, false).ToLower())
                    {
                        Читать_файл_каналов.Close();
                        // Characters 1 to 4 are parsed as the number: if they are "0042", it
                        // returns 42. Non-digits throw FormatException.
                        return Convert.ToInt32(Буфер.Remove(0, 1).Remove(4));
                    }
            }
            Читать_файл_каналов.Close();
            // 0 means no line matched.
            return 0;
        }
    }
}
