/*
 * Renders a preview of a printed TV listing into the settings window's picture box, using a
 * built-in sample channel and sample events. Отобразить_газету_в_эмуляторе reads the checkboxes,
 * track bars, font dialogs and style combo box on Set. It derives the header height, date text and
 * top offset into fields, draws the optional date strip on panel3, and then calls one of five
 * layout methods. Every layout follows the same flow: a horizontal cursor (Left_side) and a local
 * vertical position move down a column, jump one column right when the next header or event would
 * pass the bottom edge, and finish by putting a new bitmap into pictureBox3. The layouts depend on
 * fields that the entry method fills, so they must run only after it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SkinLibrary;

namespace TV_Program
{
    public class Эмулятор_газеты
    {
        /// <summary>
        /// Settings form whose controls supply every option; nothing is read from it until the
        /// display method runs, so each preview reflects control state at call time.
        /// </summary>
        Settings Set;

        /// <summary>
        /// Only stores the form reference; the layout fields keep their defaults until the first
        /// display call.
        /// </summary>
        public Эмулятор_газеты(Settings set)
        {
            Set = set;
        }

        /// <summary>
        /// Content width of every column, recomputed on each display call from the picture box
        /// width minus the left margin and the column gap.
        /// </summary>
        int ColumnWidth;
        /// <summary>
        /// Gap added between columns each time a layout breaks to the next column.
        /// </summary>
        int Расст_Между_Колонками = 12;
        /// <summary>
        /// Horizontal cursor shared by the layouts: each resets it to 10, moves it right by
        /// ColumnWidth plus the gap on every column break, and leaves it advanced after drawing.
        /// </summary>
        int Left_side = 10;
        bool Отображать_логотип;
        bool Отображать_дату;
        bool Подсвечивать_время;
        /// <summary>
        /// Y position where every column starts: 30 when the date strip is shown and 10 when it is
        /// not, so the strip never covers content.
        /// </summary>
        int Верхнее_смещение_для_даты;
        /// <summary>
        /// Height of each channel header row; it sizes the logo and the name box and feeds every
        /// column-break test on headers.
        /// </summary>
        int Высота_логотипа;
        /// <summary>
        /// Assigned only when time highlighting is on; otherwise it keeps its last value, which is
        /// then not used.
        /// </summary>
        LinearGradientMode Градиент_под_временем;
        /// <summary>
        /// Rebuilt from the current date on every display call and read by Нарисовать_дату.
        /// </summary>
        string Дата = "";
        string[] Каналы = new string[] { "ОНТ" };
        /// <summary>
        /// Each entry must begin with a five-character time and a space, as in "06:00 ". The
        /// layouts split at index 6 into the time column and the text, and cut at index 5 for the
        /// highlight width, so a shorter entry would make Remove throw.
        /// </summary>
        string[] События = new string[] { 
            "06:00 Наши новости.",
            "06:05 \"Наше утро\".", 
            "06:30 Наши новости.", 
            "09:05 Контуры.", 
            "10:10 \"Дыхание планеты\".", 
            "11:05 Новости спорта.", 
            "12:00 \"Малахов+\"."};//массив событий
        /// <summary>
        /// Events per channel, taken in order from События. Channel 0 takes entries 0 to 3, so with
        /// these values only the first four sample events are drawn.
        /// </summary>
        int[] Количество_событий = new int[] { 4 };//Кол_во событий в 1 подмассиве
        /// <summary>
        /// Number of channels the layouts iterate; it must not exceed the lengths of Каналы and
        /// Количество_событий.
        /// </summary>
        int Каналы_count = 1;//Кол-во каналов.                             
        /// <summary>
        /// Indexed by a counter that advances once per non-empty channel and wraps to 0, so
        /// consecutive channel blocks alternate between these two colors.
        /// </summary>
        Color[] Mas_color = new Color[] { Color.Honeydew, Color.LavenderBlush };//чередующиеся цвета для выделения временного отрезка.       

        ///<summary>
        ///Отобразить программу в эмуляторе
        ///</summary>
        public void Отобразить_газету_в_эмуляторе()
        {
            
            //___________________Параметры:________________________________________

            Отображать_логотип = Set.checkBox7.Checked;//Отображать логотип.
            Подсвечивать_время = Set.checkBox9.Checked;//Подсвечивать время.
            // The nested if has no braces around it, but both assignments belong to this
            // condition, so with highlighting off the gradient direction is left untouched.
            if (Подсвечивать_время)//Если отображать, то направление градиента зависит от переключателя.
                if (Set.radioButton1.Checked)
                    Градиент_под_временем = LinearGradientMode.Horizontal;
                else
                    Градиент_под_временем = LinearGradientMode.Vertical;



            //----------
            if (Отображать_логотип)
                Высота_логотипа = 55 * Set.trackBar1.Value / 100;
            else
            {
                // With a logo, the header height is 55 scaled by trackBar1 as a percentage in
                // integer math, so a value of 80 gives 55*80/100 = 44. Without one, the height is
                // the measured height of the first channel name in the channel font plus 3 px. The
                // 15×15 bitmap exists only to obtain a Graphics for measuring and is released
                // right after.
                Bitmap bm = new Bitmap(15, 15);
                Graphics g = Graphics.FromImage(bm);
                Высота_логотипа = Convert.ToInt32(g.MeasureString(Каналы[0], Set.fontDialog3.Font).Height) + 3;//Высота названия канала.
                g.Dispose();
                bm.Dispose();
            }   

            ///Вставляем дату_______________
            DateTime DT = DateTime.Now;
            #region Дата

            // DayOfWeek.ToString() returns the English enum name whatever the current culture, so
            // matching these literal names works on any locale. Each case sets the Russian weekday
            // followed by a comma and two spaces.
            switch (DT.DayOfWeek.ToString())
            {
                case "Sunday":
                    Дата = "Воскресенье,  ";
                    break;
                case "Monday":
                    Дата = "Понедельник,  ";
                    break;
                case "Tuesday":
                    Дата = "Вторник,  ";
                    break;
                case "Wednesday":
                    Дата = "Среда,  ";
                    break;
                case "Thursday":
                    Дата = "Четверг,  ";
                    break;
                case "Friday":
                    Дата = "Пятница,  ";
                    break;
                case "Saturday":
                    Дата = "Суббота,  ";
                    break;
            }
            // The day number is appended as an integer, so day 5 adds "5 " with no leading zero.
            Дата += DT.Day + " ";

            // Month names are in the genitive form because they follow the day number.
            switch (DT.Month)
            {
                case 1: Дата += "января"; break;
                case 2: Дата += "февраля"; break;
                case 3: Дата += "марта"; break;
                case 4: Дата += "апреля"; break;
                case 5: Дата += "мая"; break;
                case 6: Дата += "июня"; break;
                case 7: Дата += "июля"; break;
                case 8: Дата += "августа"; break;
                case 9: Дата += "сентября"; break;
                case 10: Дата += "октября"; break;
                case 11: Дата += "ноября"; break;
                case 12: Дата += "декабря"; break;
            }

            // Uppercases the whole text and prefixes two spaces; the string is later drawn at x =
            // 0, so these spaces act as its left padding inside the strip.
            Дата = "  " + Дата.ToUpper();

            #endregion

            //______________----------------
            Отображать_дату = Set.checkBox8.Checked;//Отображать дату.
            // Дата must already be built at this point because Нарисовать_дату reads that field.
            if (Отображать_дату)
            {
                Верхнее_смещение_для_даты = 30;//Когда отображается дата, верхнее смещение увеличивается.
                Нарисовать_дату();
                // panel3 carries the strip as its own background and is shown or hidden here; the
                // layouts only reserve room for it through the top offset.
                Set.panel3.Visible = true;
            }
            else
            {
                Верхнее_смещение_для_даты = 10;
                // Hidden strip: the columns start 10 px from the top instead of 30.
                Set.panel3.Visible = false;
            }


            // Column width comes from the left margin of 10. An earlier draw left the Left_side field
            // past its last column, so it is reset first.
            Left_side = 10;
            // For example, a 400 px wide picture box gives 400 - 12 - 10 = 378 px per column.
            ColumnWidth = Set.pictureBox3.Width - Расст_Между_Колонками - Left_side;//Задает ширину колонок.
            SkinLibrary.Form_Image FI = new SkinLibrary.Form_Image();

            // The paper image is chosen by trackBar2's value, so a value of 3 loads
            // "Newspaper.3.gif". It is the background, and new bitmaps start fully transparent, so
            // the paper shows through wherever the layout does not paint.
            Set.pictureBox3.BackgroundImage = FI.Image("Newspaper." + Set.trackBar2.Value + ".gif");//Цвет бумаги

            // Each layout puts a new bitmap into pictureBox3; the one it replaces is released after.
            Image previous = Set.pictureBox3.Image;
            // Any index outside 0 to 4, including -1 when nothing is selected, falls through to
            // the default layout.
            switch (Set.comboBox2.SelectedIndex )//Стиль газеты.
            {
                case 0: НарисоватьГазету_По_умолчанию(); break;//Рисует газету по умолчанию.
                case 1: НарисоватьГазету_Стиль_Газета_Антенна(); break;
                case 2: НарисоватьГазету_Стиль_Журнал_Медведь(); break;
                case 3: НарисоватьГазету_Стиль_Газета_НашКрай(); break;
                case 4: НарисоватьГазету_Стиль_Газета_Час_пик(); break;
                
                default: НарисоватьГазету_По_умолчанию(); break;//Рисует газету по умолчанию.
            }
            // The old image is released only after the layout has assigned its replacement, so the
            // picture box never holds a disposed image. On the first call there is no previous
            // image.
            if (previous != null) previous.Dispose();
            
        }


        /// <summary>
        /// Нарисовать_дату
        /// </summary>
        void Нарисовать_дату()
        {
            // Drawn at full picture box width and 30 px high; only a panel-sized top-left part is
            // copied out below.
            Bitmap bt = new Bitmap(Set.pictureBox3.Width, 30);
            Graphics ds = Graphics.FromImage(bt);
            ds.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//Сглаживание.    

            //Подложка под дату. Если строка достаточно длинная узнать ширину преобретаемой картинки.
            SkinLibrary.Form_Image FI = new SkinLibrary.Form_Image();
            // The strip is at least 250 px wide and grows to the measured date width plus 15 px
            // when the text is longer.
            int Width = 250;//стандартная ширина.
            int Дата_шир = Convert.ToInt32(ds.MeasureString(Дата, new Font("Microsoft Sans Serif", 9, FontStyle.Bold, GraphicsUnit.Point, 204, false)).Width) + 15;//Узнать реальную ширину.
            if (Дата_шир > Width) Width = Дата_шир;
            // The gradient brush spans 50 px beyond the filled width, so the bar shades from black
            // toward blue without reaching full blue at its right end. It fills rows 1 to 18.
            ds.FillRectangle(new LinearGradientBrush(new RectangleF(0, 1, Width + 50, 18), Color.Black, Color.Blue, LinearGradientMode.Horizontal), new Rectangle(0, 1, Width, 18));
            
            //Установка даты.
            StringFormat string_format_for_date = new StringFormat();
            string_format_for_date.Alignment = StringAlignment.Near;
            string_format_for_date.LineAlignment = StringAlignment.Center;
            // With centred line alignment and the anchor at y = 10, the text's vertical centre
            // sits at row 10, inside the 18 px bar.
            ds.DrawString(Дата, new Font("Microsoft Sans Serif", 9, FontStyle.Bold, GraphicsUnit.Point, 204, false), new SolidBrush(Color.White), new PointF(0, 10), string_format_for_date);

            // panel3 covers the picture box's top-left corner, one pixel down. It is 2 px wider
            // than the strip and 22 px high, which fits inside the 30 px top offset that the
            // layouts leave when the date shows.
            Set.panel3.Location = new Point(Set.pictureBox3.Left, Set.pictureBox3.Top+1);
            Set.panel3.Size = new Size(Width + 2, 22);

            Bitmap bp = new Bitmap(Set.panel3.Width, Set.panel3.Height);
            Graphics gf = Graphics.FromImage(bp);
            // Copies only the panel-sized top-left area, cropping the 30 px bitmap to 22 rows.
            gf.DrawImage(bt, new RectangleF(0, 0, Set.panel3.Width, Set.panel3.Height), new RectangleF(0, 0, Set.panel3.Width, Set.panel3.Height), GraphicsUnit.Pixel);

            // Releases the previous strip bitmap before replacing it, so each redraw leaves a
            // single strip bitmap on the panel.
            if (Set.panel3.BackgroundImage != null) Set.panel3.BackgroundImage.Dispose();
            Set.panel3.BackgroundImage = bp;//Задает фон с датой.
            // bp stays alive as panel3's background; only the drawing surfaces and the 30 px
            // source bitmap are released here.
            gf.Dispose();
            ds.Dispose();
            bt.Dispose();
        }
        
        /// <summary>
        /// Нарисовать_Газету_По_умолчанию
        /// </summary>
        void НарисоватьГазету_По_умолчанию()
        {
            // Each layout draws onto a fresh bitmap the size of the picture box. It becomes
            // pictureBox3.Image at the end, and the display method releases it on the next redraw.
            Bitmap bt = new Bitmap(Set.pictureBox3.Width, Set.pictureBox3.Height);            
            Graphics gr = Graphics.FromImage(bt);
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//Сглаживание.

            //-------------
            Переименование_каналов PAPK = new Переименование_каналов();

            //Узнаем номер канала в Preview.
            Preview.Preview Im = new Preview.Preview();
            // Vertical cursor for the current column; it starts below the date strip area and
            // returns there on every column break.
            int label_rise = Верхнее_смещение_для_даты;//Как далеко сверху находится название канала
            Left_side = 10;//Сдвиг
            // Gap added after each channel's event block.
            int collumn_rise = 20;//Расст между текстами по вертикали в колонке.

            // Logo width keeps the aspect ratio of the "default" preview image at the current
            // header height. A 100×50 image at height 44 gives 100*44/50 = 88 px, with any
            // fraction truncated by integer division.
            int Ширина_логотипа = Im.Image("default").Width * Высота_логотипа / Im.Image("default").Height;//Задает пропорциональную ширину для логотипа.
            
            // k is the index in События of the current channel's first event; Var selects the
            // highlight color for the current channel.
            int k = 0; int Var = 0;
            for (int j = 0; j < Каналы_count; j++)//Цикл для отображения подряд нескольких каналов.
            {
                // A channel with no events is skipped entirely: adding zero leaves k unchanged, no
                // header is drawn and Var does not advance.
                if (Количество_событий[j] == 0) { k += Количество_событий[j]; continue; }

                    // The header breaks to a new column unless it ends strictly above the bottom
                    // edge. With height 300, y 260 and header 44, 304 is not below 300, so it
                    // moves right and back to the top offset.
                    if (!(label_rise + Высота_логотипа < Set.pictureBox3.Height)) { Left_side += ColumnWidth + Расст_Между_Колонками; label_rise = Верхнее_смещение_для_даты; }
                    int сдвиг_по_горизонтали_картинки = 0;
                    if (Отображать_логотип)//включить функцию.
                    {
                        // Looks up an image number for the channel name, then loads that image
                        // from Preview using the number as a string.
                        int Номер_логотипа = PAPK.Канал__номер_изображения(Каналы[j]);                        
                        // The source rectangle is always the top-left 81×55 pixels of the logo
                        // image, scaled into Ширина_логотипа × Высота_логотипа.
                        gr.DrawImage(Im.Image(Convert.ToString(Номер_логотипа)), new RectangleF(Left_side, label_rise, Ширина_логотипа, Высота_логотипа), new RectangleF(0, 0, 81, 55), GraphicsUnit.Pixel);//рисует лого.                        
                        // The name box starts 5 px after the logo, so the name does not overlap
                        // it.
                        сдвиг_по_горизонтали_картинки = Ширина_логотипа + 5;
                    }

                    StringFormat string_format_for_channel_name = new StringFormat();
                    // With a logo, the name sits beside it, left-aligned; without one it is
                    // centred across the whole column.
                    if (Отображать_логотип) string_format_for_channel_name.Alignment = StringAlignment.Near;
                    else
                        string_format_for_channel_name.Alignment = StringAlignment.Center;
                    string_format_for_channel_name.LineAlignment = StringAlignment.Center;
                    gr.DrawString(Каналы[j], Set.fontDialog3.Font, new SolidBrush(Set.fontDialog3.Color), new RectangleF(Left_side + сдвиг_по_горизонтали_картинки, label_rise, ColumnWidth - сдвиг_по_горизонтали_картинки, Высота_логотипа), string_format_for_channel_name);//Название канала.
                    // Leaves a 3 px gap between the header row and the first event.
                    label_rise += Высота_логотипа + 3;            //Следующая строчка продолжается под лого.                
                    
                    // Reuses the same StringFormat with top-left alignment for the event rows.
                    string_format_for_channel_name.Alignment = StringAlignment.Near;
                    string_format_for_channel_name.LineAlignment = StringAlignment.Near;
                    // Events run from k to k plus the count, so the channels consume consecutive
                    // slices of События in order.
                    for (int i = k; i < k + Количество_событий[j]; i++)//Циклы для создания колонки событий.
                    {
                        // Text past the 6-character prefix that is longer than 255 characters is
                        // cut. Remove(258) keeps the prefix plus 252 text characters, and "..."
                        // brings the text to exactly 255. The array entry changes in place, so the
                        // cut persists into later draws.
                        if (События[i].Remove(0, 6).Length > 255)//-----|Обрезаем слишком длинное событие.-----
                        {
                            События[i] = События[i].Remove(258) + "...";
                        }

                        //Переносы слов в колонке телепрограммы.
                        int time = Convert.ToInt32(gr.MeasureString(События[i].Remove(6, События[i].Length - 6), Set.fontDialog4.Font).Width)+3;//Узнать ширину времени. 
                        // time is the width of the "HH:MM " prefix plus 3 px. shirina is the
                        // height of the text wrapped to the remaining ColumnWidth - time, so a
                        // long event gets several lines.
                        int shirina = Convert.ToInt32(gr.MeasureString(События[i].Remove(0, 6), Set.fontDialog4.Font, ColumnWidth - time).Height);//Узнать высоту текста события после времени.
                        // The test uses the full wrapped height, so a long event moves whole to
                        // the next column instead of being split across the bottom.
                        if (!(label_rise + shirina < Set.pictureBox3.Height)) { Left_side += ColumnWidth + Расст_Между_Колонками; label_rise = Верхнее_смещение_для_даты; }//Если событие не вмещается по вертикали на картинке, то оно будет рисоваться в новой колонке.

                        // The highlight covers only the five-character "HH:MM" part, from 1 px
                        // above the row to 1 px below it. It shades from the channel's alternating
                        // color to transparent in the chosen direction.
                        if (Подсвечивать_время)
                            gr.FillRectangle(new LinearGradientBrush(
                            new Rectangle(Left_side, label_rise - 1, Convert.ToInt32(gr.MeasureString(События[i].Remove(5, События[i].Length - 5), Set.fontDialog4.Font).Width), shirina + 2),
                            Mas_color[Var], Color.Transparent, Градиент_под_временем),
                            new Rectangle(Left_side, label_rise - 1, Convert.ToInt32(gr.MeasureString(События[i].Remove(5, События[i].Length - 5), Set.fontDialog4.Font).Width), shirina + 2));
                        
                        // Time and text are drawn in separate rectangles side by side, so wrapped
                        // lines of the text keep a hanging indent past the time.
                        gr.DrawString(События[i].Remove(6, События[i].Length - 6), Set.fontDialog4.Font, new SolidBrush(Set.fontDialog4.Color), new RectangleF(Left_side, label_rise, time, shirina), string_format_for_channel_name);//Время
                        gr.DrawString(События[i].Remove(0, 6), Set.fontDialog4.Font, new SolidBrush(Set.fontDialog4.Color), new RectangleF(Left_side + time, label_rise, ColumnWidth - time, shirina), string_format_for_channel_name);//Текст события
                        // Each event advances the cursor by its wrapped height plus 1 px.
                        label_rise += shirina + 1; //интервал между строками
                    }

                    k += Количество_событий[j];//Перебирает события. 
                    // A 20 px gap separates one channel's block from the next, and the next header
                    // test includes it.
                    label_rise += collumn_rise;//Смещение вниз для нового блока событий, для их разделения.
                    
                    // Var advances once per drawn channel and wraps to 0 after the last color in
                    // Mas_color.
                    Var++;
                    if (Var > Mas_color.Length - 1) Var = 0;
            }
            // This advances the Left_side field past the last column.
            Left_side += ColumnWidth + 10;
            // The picture box now holds the bitmap, so only the Graphics is released here.
            Set.pictureBox3.Image = bt; //сделать отображение
            gr.Dispose();

        }

        /// <summary>
        /// Нарисовать_Газету_Стиль_Газета_НашКрай
        /// </summary>
        void НарисоватьГазету_Стиль_Газета_НашКрай()
        {
            // Follows the same column flow as the default layout but draws no logo. It uses fixed
            // fonts and black text for both headers and events.
            Bitmap bt = new Bitmap(Set.pictureBox3.Width, Set.pictureBox3.Height);//Холст по размеру...
            Graphics gr = Graphics.FromImage(bt);
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//Сглаживание.
            //-------------
            //Узнаем номер канала в Preview.
            Preview.Preview Im = new Preview.Preview();
            int label_rise = Верхнее_смещение_для_даты;//Как далеко сверху находится название канала
            Left_side = 10;
            int collumn_rise = 20;//Расст между текстами по вертикали в колонке.
            int Ширина_логотипа = Im.Image("default").Width * Высота_логотипа / Im.Image("default").Height;//Задает пропорциональную ширину для логотипа.
            int k = 0; int Var = 0;
            for (int j = 0; j < Каналы_count; j++)//Цикл для отображения подряд нескольких каналов.
            {
                // Unlike the other layouts, this break test includes the 3 px header gap and uses
                // >, so a header ending exactly on the bottom edge stays in the column.
                if (Количество_событий[j] == 0) { k += Количество_событий[j]; continue; }
                else 
                    if (label_rise + Высота_логотипа + 3 > Set.pictureBox3.Height)//Если label держащий название канала, выйдет за рамки, то новый label будет на следующий, новый столбик.
                    {
                        Left_side += ColumnWidth + Расст_Между_Колонками; label_rise = Верхнее_смещение_для_даты;
                    }
            
                                        
                //______________________Название канала________________________________

                StringFormat string_format_for_channel_name = new StringFormat();
                string_format_for_channel_name.Alignment = StringAlignment.Near;
                string_format_for_channel_name.LineAlignment = StringAlignment.Center;
                // The name is uppercased and drawn in 14 pt bold Times New Roman, ignoring the
                // channel font dialog, and is centred vertically in the header row.
                gr.DrawString(Каналы[j].ToUpper(), new Font("Times New Roman", 14, FontStyle.Bold, GraphicsUnit.Point, 204, false), new SolidBrush(Color.Black), new RectangleF(Left_side, label_rise, ColumnWidth, Высота_логотипа), string_format_for_channel_name);//Название канала;
                label_rise += Высота_логотипа;
                // Draws a 3 px black rule across the column width directly under the header.
                gr.DrawLine(new Pen(new SolidBrush(Color.Black), 3), new Point(Left_side, label_rise), new Point(ColumnWidth + Left_side, label_rise));
                // Leaves 5 px below the rule before the first event.
                label_rise += 5;
                
                string_format_for_channel_name.Alignment = StringAlignment.Near;
                string_format_for_channel_name.LineAlignment = StringAlignment.Near;
                for (int i = k; i < k + Количество_событий[j]; i++)//Циклы для создания колонки событий.
                {
                    if (События[i].Remove(0, 6).Length > 255)//-----|Обрезаем слишком длинное событие.-----
                    {
                        События[i] = События[i].Remove(258) + "...";
                    }
                    //Переносы слов в колонке телепрограммы.
                    int time = Convert.ToInt32(gr.MeasureString(События[i].Remove(6, События[i].Length - 6), new Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, 204, false)).Width)+3;//Узнать ширину времени. 
                    // Measures events in the same fixed 9 pt Microsoft Sans Serif that is used to
                    // draw them, so the wrap height matches the drawn text.
                    int shirina = Convert.ToInt32(gr.MeasureString(События[i].Remove(0, 6), new Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, 204, false), ColumnWidth - time).Height);//Узнать высоту текста события после времени.
                    // Uses > rather than "not <", so an event ending exactly on the bottom edge
                    // stays here. With height 300, y 280 and event height 20, 300 > 300 is false.
                    if (label_rise + shirina > Set.pictureBox3.Height) { Left_side += ColumnWidth + Расст_Между_Колонками; label_rise = Верхнее_смещение_для_даты; }//Если событие не вмещается по вертикали на картинке, то оно будет рисоваться в новой колонке.

                    if (Подсвечивать_время)
                        gr.FillRectangle(new LinearGradientBrush(
                        new Rectangle(Left_side, label_rise - 1, Convert.ToInt32(gr.MeasureString(События[i].Remove(5, События[i].Length - 5), new Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, 204, false)).Width), shirina + 2),
                        Mas_color[Var], Color.Transparent, Градиент_под_временем),
                        new Rectangle(Left_side, label_rise - 1, Convert.ToInt32(gr.MeasureString(События[i].Remove(5, События[i].Length - 5), new Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, 204, false)).Width), shirina + 2));

                    // Time and text are black whatever fontDialog4's color is.
                    gr.DrawString(События[i].Remove(6, События[i].Length - 6), new Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, 204, false), new SolidBrush(Color.Black), new RectangleF(Left_side, label_rise, time, shirina), string_format_for_channel_name);//Время
                    gr.DrawString(События[i].Remove(0, 6), new Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, 204, false), new SolidBrush(Color.Black), new RectangleF(Left_side + time, label_rise, ColumnWidth - time, shirina), string_format_for_channel_name);//Текст события
                    label_rise += shirina + 1; //интервал между строками

                }

                // Advances k past this channel's slice of events.
                k += Количество_событий[j];//Перебирает события. 
                label_rise += collumn_rise;//Смещение вниз для нового блока событий, для их разделения.

                Var++;
                if (Var > Mas_color.Length - 1) Var = 0;
            }
            // Leaves Left_side one column width plus 10 px past the start of the last column
            // drawn.
            Left_side += ColumnWidth + 10;
            Set.pictureBox3.Image = bt; //сделать отображение
            gr.Dispose();
        }

        /// <summary>
        /// Нарисовать_Газету_Стиль_Газета_Час_пик
        /// </summary>
        void НарисоватьГазету_Стиль_Газета_Час_пик()
        {
            // Follows the same column flow. The header is a black bar with the channel name in
            // white uppercase, centred, and there is no logo. Events use fontDialog4's font and
            // color.
            Bitmap bt = new Bitmap(Set.pictureBox3.Width, Set.pictureBox3.Height);//Холст по размеру...
            Graphics gr = Graphics.FromImage(bt);
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//Сглаживание.
            //-------------
            //Узнаем номер канала в Preview.
            Preview.Preview Im = new Preview.Preview();
            int label_rise = Верхнее_смещение_для_даты;//Как далеко сверху находится название канала
            Left_side = 10;
            int collumn_rise = 20;//Расст между текстами по вертикали в колонке.
            int Ширина_логотипа = Im.Image("default").Width * Высота_логотипа / Im.Image("default").Height;//Задает пропорциональную ширину для логотипа.
            int k = 0; int Var = 0;
            for (int j = 0; j < Каналы_count; j++)//Цикл для отображения подряд нескольких каналов.
            {
                // The else block encloses all drawing for a non-empty channel.
                if (Количество_событий[j] == 0) { k += Количество_событий[j]; continue; }
                else
                {
                    // Header column break, with the same strict below-the-edge test as the default
                    // layout.
                    if (!(label_rise + Высота_логотипа < Set.pictureBox3.Height)) { Left_side += ColumnWidth + Расст_Между_Колонками; label_rise = Верхнее_смещение_для_даты; }
                    //Название канала   
                    gr.FillRectangle(new SolidBrush(Color.Black), new Rectangle(Left_side, label_rise, ColumnWidth, Высота_логотипа - 2));
                    StringFormat string_format_for_channel_name = new StringFormat();
                    // The name is centred both ways in a box 2 px taller than the black bar
                    // painted just above. Events start 5 px below the bar's bottom edge.
                    string_format_for_channel_name.Alignment = StringAlignment.Center;
                    string_format_for_channel_name.LineAlignment = StringAlignment.Center;

                    // White text on the black bar; the name is uppercased and uses a fixed 14 pt
                    // bold Times New Roman.
                    gr.DrawString(Каналы[j].ToUpper(), new Font("Times New Roman", 14, FontStyle.Bold, GraphicsUnit.Point, 204, false), new SolidBrush(Color.White), new RectangleF(Left_side, label_rise, ColumnWidth, Высота_логотипа), string_format_for_channel_name);//Название канала;
                    label_rise += Высота_логотипа + 3;

                    string_format_for_channel_name.Alignment = StringAlignment.Near;
                    string_format_for_channel_name.LineAlignment = StringAlignment.Near;
                    for (int i = k; i < k + Количество_событий[j]; i++)//Циклы для создания колонки событий.
                    {
                        if (События[i].Remove(0, 6).Length > 255)//-----|Обрезаем слишком длинное событие.-----
                        {
                            События[i] = События[i].Remove(258) + "...";
                        }
                        //Переносы слов в колонке телепрограммы.
                        int time = Convert.ToInt32(gr.MeasureString(События[i].Remove(6, События[i].Length - 6), Set.fontDialog4.Font).Width)+3;//Узнать ширину времени. 
                        // Measures the time prefix and the wrapped text exactly as in the default
                        // layout.
                        int shirina = Convert.ToInt32(gr.MeasureString(События[i].Remove(0, 6), Set.fontDialog4.Font, ColumnWidth - time).Height);//Узнать высоту текста события после времени.
                        // An event that would not end above the bottom edge moves whole to a new
                        // column.
                        if (!(label_rise + shirina < Set.pictureBox3.Height)) { Left_side += ColumnWidth + Расст_Между_Колонками; label_rise = Верхнее_смещение_для_даты; }//Если событие не вмещается по вертикали на картинке, то оно будет рисоваться в новой колонке.

                        // Highlights the "HH:MM" part with the channel's alternating color.
                        if (Подсвечивать_время)
                            gr.FillRectangle(new LinearGradientBrush(
                            new Rectangle(Left_side, label_rise - 1, Convert.ToInt32(gr.MeasureString(События[i].Remove(5, События[i].Length - 5), Set.fontDialog4.Font).Width), shirina + 2),
                            Mas_color[Var], Color.Transparent, Градиент_под_временем),
                            new Rectangle(Left_side, label_rise - 1, Convert.ToInt32(gr.MeasureString(События[i].Remove(5, События[i].Length - 5), Set.fontDialog4.Font).Width), shirina + 2));

                        // Events use fontDialog4's font and color, unlike the fixed fonts of the
                        // НашКрай layout.
                        gr.DrawString(События[i].Remove(6, События[i].Length - 6), Set.fontDialog4.Font, new SolidBrush(Set.fontDialog4.Color), new RectangleF(Left_side, label_rise, time, shirina), string_format_for_channel_name);//Время
                        gr.DrawString(События[i].Remove(0, 6), Set.fontDialog4.Font, new SolidBrush(Set.fontDialog4.Color), new RectangleF(Left_side + time, label_rise, ColumnWidth - time, shirina), string_format_for_channel_name);//Текст события
                        label_rise += shirina + 1; //интервал между строками

                    }

                    // Moves k past this channel's events and adds the 20 px block gap.
                    k += Количество_событий[j];//Перебирает события. 
                    label_rise += collumn_rise;//Смещение вниз для нового блока событий, для их разделения.

                    Var++;
                    if (Var > Mas_color.Length - 1) Var = 0;
                }
            }
            // Leaves Left_side past the last column, as in the other layouts.
            Left_side += ColumnWidth + 10;
            Set.pictureBox3.Image = bt; //сделать отображение
            gr.Dispose();
        }

        /// <summary>
        /// Нарисовать_Газету_Стиль_Газета_Антенна
        /// </summary>
        void НарисоватьГазету_Стиль_Газета_Антенна()
        {
            // Draws every column as a white panel with a 1 px black frame and puts a centred,
            // framed logo above each channel's events. The logo is drawn whether or not the logo
            // checkbox is ticked.
            Bitmap bt = new Bitmap(Set.pictureBox3.Width, Set.pictureBox3.Height);//Холст по размеру...
            Graphics gr = Graphics.FromImage(bt);
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//Сглаживание.   
            //-------------
            
            
            //Способ переименования канала.
            Переименование_каналов PAPK = new Переименование_каналов();            
            //Узнаем номер канала в Preview.
            Preview.Preview Im = new Preview.Preview();
         
            
            int label_rise = Верхнее_смещение_для_даты;//Как далеко сверху находится название канала
            Left_side = 10;
            int collumn_rise = 20;//Расст между текстами по вертикали в колонке.
            // Logo width keeps the "default" image's aspect ratio at the current header height.
            int Ширина_логотипа = Im.Image("default").Width * Высота_логотипа / Im.Image("default").Height;//Задает пропорциональную ширину для логотипа.
            int k = 0; int Var = 0;

            // The first panel reaches from 2 px left of the content to 2 px beyond the column
            // width. It starts 6 px above the top offset and ends 2 px above the bitmap's bottom.
            // With offset 30, it spans y 24 to Height - 2.
            gr.FillRectangle(new SolidBrush(Color.White), new RectangleF(Left_side - 2, label_rise - 6, ColumnWidth + 4, Set.pictureBox3.Height - label_rise + 4));
            gr.DrawRectangle(new Pen(new SolidBrush(Color.Black), 1), new Rectangle(Left_side - 2, label_rise - 6, ColumnWidth + 4, Set.pictureBox3.Height - label_rise + 4));

            for (int j = 0; j < Каналы_count; j++)//Цикл для отображения подряд нескольких каналов.
            {
                // Empty channels are skipped without drawing and without advancing Var.
                if (Количество_событий[j] == 0) { k += Количество_событий[j]; continue; }
                else
                    if (!(label_rise + Высота_логотипа < Set.pictureBox3.Height))
                    {
                        // A header-triggered break paints a fresh panel at the new column before
                        // anything else is drawn there.
                        Left_side += ColumnWidth + Расст_Между_Колонками; label_rise = Верхнее_смещение_для_даты;
                        //вставка
                        gr.FillRectangle(new SolidBrush(Color.White), new RectangleF(Left_side - 2, label_rise - 6, ColumnWidth + 4, Set.pictureBox3.Height - label_rise + 4));
                        gr.DrawRectangle(new Pen(new SolidBrush(Color.Black), 1), new Rectangle(Left_side - 2, label_rise - 6, ColumnWidth + 4, Set.pictureBox3.Height - label_rise + 4));
                    }

                    
                    // Looks up the channel's image number, which selects the logo from Preview.
                    int Номер_логотипа = PAPK.Канал__номер_изображения(Каналы[j]);

                    // Frames the logo with a 3 px margin, centred in the column. With ColumnWidth
                    // 378 and a logo width of 88, the logo starts 189 - 44 = 145 px from the
                    // column's left edge, and the frame starts at 142 with a width of 94.
                    gr.DrawRectangle(new Pen(new SolidBrush(Color.Black), 1), new Rectangle(Left_side + (ColumnWidth / 2 - Ширина_логотипа / 2 - 3), label_rise - 3, Ширина_логотипа + 6, Высота_логотипа + 6));
                    gr.DrawImage(Im.Image(Convert.ToString(Номер_логотипа)), new RectangleF(Left_side + (ColumnWidth / 2 - Ширина_логотипа / 2), label_rise, Ширина_логотипа, Высота_логотипа), new RectangleF(0, 0, 81, 55), GraphicsUnit.Pixel);//рисует лого.                                            
                    // The events continue 3 px below the header row.
                    label_rise += Высота_логотипа + 3;

                    StringFormat string_format_for_channel_name = new StringFormat();
                    string_format_for_channel_name.Alignment = StringAlignment.Near;
                    string_format_for_channel_name.LineAlignment = StringAlignment.Near;
                    for (int i = k; i < k + Количество_событий[j]; i++)//Циклы для создания колонки событий.
                    {
                        if (События[i].Remove(0, 6).Length > 255)//-----|Обрезаем слишком длинное событие.-----
                        {
                            События[i] = События[i].Remove(258) + "...";
                        }
                        //Переносы слов в колонке телепрограммы.
                        int time = Convert.ToInt32(gr.MeasureString(События[i].Remove(6, События[i].Length - 6), Set.fontDialog4.Font).Width)+ 3;//Узнать ширину времени. 
                        int shirina = Convert.ToInt32(gr.MeasureString(События[i].Remove(0, 6), Set.fontDialog4.Font, ColumnWidth - time).Height);//Узнать высоту текста события после времени.
                        // An event-triggered break also paints a fresh panel, with the same
                        // geometry as the header-triggered break, so both kinds of new column look
                        // alike.
                        if (!(label_rise + shirina < Set.pictureBox3.Height)) { Left_side += ColumnWidth + Расст_Между_Колонками; label_rise = Верхнее_смещение_для_даты; 
                        //вставка
                            
                            gr.FillRectangle(new SolidBrush(Color.White), new RectangleF(Left_side - 2, label_rise - 6, ColumnWidth + 4, Set.pictureBox3.Height - label_rise + 4));
                            gr.DrawRectangle(new Pen(new SolidBrush(Color.Black), 1), new Rectangle(Left_side - 2, label_rise - 6, ColumnWidth + 4, Set.pictureBox3.Height - label_rise + 4));
                        
                        }

                        // Highlights the "HH:MM" part, drawn on top of the white panel.
                        if (Подсвечивать_время)
                            gr.FillRectangle(new LinearGradientBrush(
                            new Rectangle(Left_side, label_rise - 1, Convert.ToInt32(gr.MeasureString(События[i].Remove(5, События[i].Length - 5), Set.fontDialog4.Font).Width), shirina + 2),
                            Mas_color[Var], Color.Transparent, Градиент_под_временем),
                            new Rectangle(Left_side, label_rise - 1, Convert.ToInt32(gr.MeasureString(События[i].Remove(5, События[i].Length - 5), Set.fontDialog4.Font).Width), shirina + 2));

                        // The time and the wrapped text are drawn in fontDialog4's font and color.
                        gr.DrawString(События[i].Remove(6, События[i].Length - 6), Set.fontDialog4.Font, new SolidBrush(Set.fontDialog4.Color), new RectangleF(Left_side, label_rise, time, shirina), string_format_for_channel_name);//Время
                        gr.DrawString(События[i].Remove(0, 6), Set.fontDialog4.Font, new SolidBrush(Set.fontDialog4.Color), new RectangleF(Left_side + time, label_rise, ColumnWidth - time, shirina), string_format_for_channel_name);//Текст события
                        label_rise += shirina + 1; //интервал между строками

                        
                    }

                    // Moves k past this channel's events and adds the 20 px gap before the next
                    // block.
                    k += Количество_событий[j];//Перебирает события. 
                    label_rise += collumn_rise;//Смещение вниз для нового блока событий, для их разделения.

                    Var++;
                    if (Var > Mas_color.Length - 1) Var = 0;
            }
            // Leaves Left_side past the last column.
            Left_side += ColumnWidth + 10;
            Set.pictureBox3.Image = bt; //сделать отображение
            gr.Dispose();
        }

        /// <summary>
        /// Нарисовать_Газету_Стиль_Журнал_Медведь
        /// </summary>
        void НарисоватьГазету_Стиль_Журнал_Медведь()
        {
            
            
            // The header is a slanted gradient band, with the channel name on the left and an
            // optional logo on the right. Events follow the default layout's rules.
            Bitmap bt = new Bitmap(Set.pictureBox3.Width, Set.pictureBox3.Height);//Холст по размеру...
            Graphics gr = Graphics.FromImage(bt);
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//Сглаживание.   
            //-------------



            //Способ переименования канала.
            Переименование_каналов PAPK = new Переименование_каналов();
            //Узнаем номер канала в Preview.
            Preview.Preview Im = new Preview.Preview();


            int label_rise = Верхнее_смещение_для_даты;//Как далеко сверху находится название канала
            Left_side = 10;
            int collumn_rise = 20;//Расст между текстами по вертикали в колонке.

            int Ширина_логотипа = Im.Image("default").Width * Высота_логотипа / Im.Image("default").Height;//Задает пропорциональную ширину для логотипа.
            int k = 0; int Var = 0;
            for (int j = 0; j < Каналы_count; j++)//Цикл для отображения подряд нескольких каналов.
            {
                // Only the column-break test is under else; because empty channels have already
                // continued, the rest of the body runs once for each non-empty channel.
                if (Количество_событий[j] == 0) { k += Количество_событий[j]; continue; }
                else
                   if (!(label_rise + Высота_логотипа < Set.pictureBox3.Height)) { Left_side += ColumnWidth + Расст_Между_Колонками; label_rise = Верхнее_смещение_для_даты; }

                // The band is inset 6 px from the top and bottom of the header row and reaches 2
                // px past each column side. It shades from transparent to Thistle along a 12
                // degree angle. A 44 px header gives a 32 px band starting 6 px below the row's
                // top.
                gr.FillRectangle(new LinearGradientBrush(new Rectangle(Left_side - 2, label_rise + 6, ColumnWidth + 4, Высота_логотипа - 12), Color.Transparent, Color.Thistle, 12), new Rectangle(Left_side - 2, label_rise + 6, ColumnWidth + 4, Высота_логотипа - 12));
                int сдвиг_по_горизонтали_картинки = 0;
                if (Отображать_логотип)//включить функцию.
                {
                    int Номер_логотипа = PAPK.Канал__номер_изображения(Каналы[j]);
                    // Right-aligns the logo, 3 px in from the column's right edge.
                    gr.DrawImage(Im.Image(Convert.ToString(Номер_логотипа)), new RectangleF(Left_side + ColumnWidth - Ширина_логотипа - 3, label_rise, Ширина_логотипа, Высота_логотипа), new RectangleF(0, 0, 81, 55), GraphicsUnit.Pixel);//рисует лого.                        
                    // Narrows the name box by the logo width plus 5 px, so a long name wraps or
                    // clips before reaching the logo.
                    сдвиг_по_горизонтали_картинки = Ширина_логотипа + 5;
                }

                StringFormat string_format_for_channel_name = new StringFormat();
                string_format_for_channel_name.Alignment = StringAlignment.Near;
                string_format_for_channel_name.LineAlignment = StringAlignment.Center;
                gr.DrawString(Каналы[j], Set.fontDialog3.Font, new SolidBrush(Set.fontDialog3.Color), new RectangleF(Left_side, label_rise, ColumnWidth - сдвиг_по_горизонтали_картинки, Высота_логотипа), string_format_for_channel_name);//Название канала.
                // The events continue 3 px below the header row.
                label_rise += Высота_логотипа + 3;            //Следующая строчка продолжается под лого.                                                
                string_format_for_channel_name.Alignment = StringAlignment.Near;
                string_format_for_channel_name.LineAlignment = StringAlignment.Near;
                for (int i = k; i < k + Количество_событий[j]; i++)//Циклы для создания колонки событий.
                {
                    if (События[i].Remove(0, 6).Length > 255)//-----|Обрезаем слишком длинное событие.-----
                    {
                        События[i] = События[i].Remove(258) + "...";
                    }
                    //Переносы слов в колонке телепрограммы.
                    int time = Convert.ToInt32(gr.MeasureString(События[i].Remove(6, События[i].Length - 6), Set.fontDialog4.Font).Width)+3;//Узнать ширину времени. 
                    // Wrap height for the text beside the time column, used by the break test on
                    // the next line.
                    int shirina = Convert.ToInt32(gr.MeasureString(События[i].Remove(0, 6), Set.fontDialog4.Font, ColumnWidth - time).Height);//Узнать высоту текста события после времени.
                    if (!(label_rise + shirina < Set.pictureBox3.Height)) { Left_side += ColumnWidth + Расст_Между_Колонками; label_rise = Верхнее_смещение_для_даты; }//Если событие не вмещается по вертикали на картинке, то оно будет рисоваться в новой колонке.

                    if (Подсвечивать_время)
                        gr.FillRectangle(new LinearGradientBrush(
                        new Rectangle(Left_side, label_rise - 1, Convert.ToInt32(gr.MeasureString(События[i].Remove(5, События[i].Length - 5), Set.fontDialog4.Font).Width), shirina + 2),
                        Mas_color[Var], Color.Transparent, Градиент_под_временем),
                        new Rectangle(Left_side, label_rise - 1, Convert.ToInt32(gr.MeasureString(События[i].Remove(5, События[i].Length - 5), Set.fontDialog4.Font).Width), shirina + 2));

                    gr.DrawString(События[i].Remove(6, События[i].Length - 6), Set.fontDialog4.Font, new SolidBrush(Set.fontDialog4.Color), new RectangleF(Left_side, label_rise, time, shirina), string_format_for_channel_name);//Время
                    // Text is drawn to the right of the time, in the remaining column width.
                    gr.DrawString(События[i].Remove(0, 6), Set.fontDialog4.Font, new SolidBrush(Set.fontDialog4.Color), new RectangleF(Left_side + time, label_rise, ColumnWidth - time, shirina), string_format_for_channel_name);//Текст события
                    label_rise += shirina + 1; //интервал между строками
                }

                // Moves k past this channel's slice of События.
                k += Количество_событий[j];//Перебирает события. 
                label_rise += collumn_rise;//Смещение вниз для нового блока событий, для их разделения.

                Var++;
                if (Var > Mas_color.Length - 1) Var = 0;
            }
            // Leaves Left_side past the last column; the display method resets it before the next
            // draw.
            Left_side += ColumnWidth + 10;
            Set.pictureBox3.Image = bt; //сделать отображение
            gr.Dispose();
        }
    }
}
