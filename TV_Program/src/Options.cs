/*
 * Holds settings as plain public fields with no logic of its own. The schedule and newspaper code
 * create it with new Options(), so every field starts at false, zero, null or DateTime.MinValue.
 * They then overwrite it through FEServerConfig.LoadSettings(ref o), but only when config.xml
 * exists in the startup folder. Without that file, those defaults are what the code runs on.
 */
using System;

namespace TV_Program
{
    public struct Options
    {
        /// <summary>
        /// Read by the schedule listing: when true, each row followed by a bracketed detail line
        /// gets "   [Подробно...]" appended to it.
        /// </summary>
        public bool Показывать_доп_инф_о_фильмах ;
        public bool Сворачивать_в_трей ;
        public bool Отображать_каждое_событие_в_трее;
        public bool Отображать_пред_текущ_послед_недели ;
        public bool Автоудаление_прошедших_напоминаний ;
        public byte Загрузка_цветовой_схемы;

        public bool Сохранить_параметры_окна;
        public int Left_главного_окна;
        public int Top_главного_окна;
        public int Width_главного_окна;
        public int Height_главного_окна;

        /// <summary>
        /// Four font groups follow with the same nine members each, differing only in their suffix.
        /// Their color is kept as a String, while the highlight colors further down are ints.
        /// </summary>
        public System.String Font_Name;
        public float Font_Size;
        public Boolean Font_Bold;
        public byte Font_GdiCharSet;
        public Boolean Font_VerticalFont;
        public Boolean Font_Italic;
        public Boolean Font_Strikeout;
        public Boolean Font_Underline;
        public String Font_Color;

        public System.String Font_Name_Event;
        public float Font_Size_Event;
        public Boolean Font_Bold_Event;
        public byte Font_GdiCharSet_Event;
        public Boolean Font_VerticalFont_Event;
        public Boolean Font_Italic_Event;
        public Boolean Font_Strikeout_Event;
        public Boolean Font_Underline_Event;
        public String Font_Color_Event;
        
        public System.String Font_Name_NEWSPAPeR_Kanal;
        public float Font_Size_NEWSPAPeR_Kanal;
        public Boolean Font_Bold_NEWSPAPeR_Kanal;
        public byte Font_GdiCharSet_NEWSPAPeR_Kanal;
        public Boolean Font_VerticalFont_NEWSPAPeR_Kanal;
        public Boolean Font_Italic_NEWSPAPeR_Kanal;
        public Boolean Font_Strikeout_NEWSPAPeR_Kanal;
        public Boolean Font_Underline_NEWSPAPeR_Kanal;
        public String Font_Color_NEWSPAPeR_Kanal;
        
        public System.String Font_Name_NEWSPAPeR_Time_Event;
        public float Font_Size_NEWSPAPeR_Time_Event;
        public Boolean Font_Bold_NEWSPAPeR_Time_Event;
        public byte Font_GdiCharSet_NEWSPAPeR_Time_Event;
        public Boolean Font_VerticalFont_NEWSPAPeR_Time_Event;
        public Boolean Font_Italic_NEWSPAPeR_Time_Event;
        public Boolean Font_Strikeout_NEWSPAPeR_Time_Event;
        public Boolean Font_Underline_NEWSPAPeR_Time_Event;
        public String Font_Color_NEWSPAPeR_Time_Event;

        public bool Отображать_дату_в_Газете;
        public bool Отображать_логотип_в_Газете;
        public bool Подсвечивать_время_в_Газете;
        public bool Горизонтальный_градиент_под_временем;
        public int Процент_высоты_логотипа;
        public int Задний_фон_газеты;
        public int Стиль_отображения_газеты;
        public int Кол_во_колонок_отображенияв_Газете;

        public bool Отображать_Поиск_по_каналам;
        /// <summary>
        /// Every listed time is shifted by Часовой_пояс - 13 plus the channel's own zone hours. For
        /// example, 15 with a channel zone of 0 moves 20:00 to 22:00. The default 0 moves times
        /// back 13 hours unless the channel zone makes up the difference.
        /// </summary>
        public byte Часовой_пояс;
        public bool Показывать_миллисекунды ;

        public bool Подсвечивать_прош_события;
        public int Подсвечивать_прош_события_ЦВЕТ;
        public bool Подсвечивать_прош_события_Черезстрочно;
        public int Подсвечивать_прош_события_Черезстрочно_ЦВЕТ;

        public string Звук_напоминания;
        public bool Автом_получать_новости_программы;
        public int Автом_пол_нов_прогр_Частота;
        public string News_Version;
        public DateTime Время_посл_обновл_новостей;
        public DateTime Время_посл_онлайн_обновл;
        public DateTime Время_посл_обновл_Архива_данных;

        public bool Пульт_управлен_вкл_выкл;
    }
}
