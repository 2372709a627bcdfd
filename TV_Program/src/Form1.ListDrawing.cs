/*
 * Partial code of the main form that draws and sizes the owner-drawn rows of listBox1, runs the
 * schedule and channel-tree searches, opens the logo-library update dialog, swaps text between
 * Latin and Cyrillic keyboard layouts, and starts newspaper-style display and printing. A listBox1
 * row's kind depends on its third character: ':' marks a programme row that starts with a
 * six-character time, '.' at both index 2 and index 5 marks a date header, any other character
 * marks a channel title, and an empty string is a thin spacer. listBox1_DrawItem and
 * listBox1_MeasureItem classify rows the same way, so a change to one must be matched in the other
 * or rows will be drawn in boxes of the wrong height. FindNode walks the top-level channel nodes
 * and wraps around, using Search as a case-insensitive substring test. The print handlers run a
 * hidden Newspaper form to lay out pages, then open the print preview.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Resources;
using System.IO;
using System.Windows.Forms;
using Preview;
using SkinLibrary;

namespace TV_Program
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region Основной код программы. listBox1. Перерисовка и изменение размеров всех строчек основной программы 
        /// <summary>
        /// Owner-draw handler for one listBox1 row. Programme rows get the time in the first font
        /// and colour and the description in the second, with optional shading for times already
        /// past; date headers are rewritten with a month name; channel titles get a logo and purple
        /// text. A row may match more than one of the tests below, so their order sets what ends up
        /// painted.
        /// </summary>
        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the list has no item to draw, and the item lookup below would fail
            // on it.
            if (e.Index == -1) return;
            e.DrawBackground();

            SolidBrush xBrush1 = new SolidBrush(fontDialog1.Color);
            SolidBrush xBrush2 = new SolidBrush(fontDialog2.Color);
            Font xFont1 = fontDialog1.Font;
            Font xFont2 = fontDialog2.Font;
            // The displayed row text; the classification below uses only its characters at index 2
            // and index 5.
            string myItem = listBox1.Items[e.Index].ToString();
            if (myItem.Length > 2)
            {
                // Programme row: the first six characters (time plus separator) are drawn apart
                // from the rest, so the row is assumed to be at least six characters long.
                if (myItem[2] == ':')
                {
                    string st1, st2;
                    st1 = myItem.Remove(6, myItem.Length - 6);
                    st2 = myItem.Remove(0, 6);

                    // Settings are reloaded from FEServerConfig each time a row is painted, so
                    // changes to the highlight options show on the next repaint.
                    Options op = new Options();
                    FEServerConfig.LoadSettings(ref op);
                    // last becomes true only when a checked day button shows today's date. For
                    // each button the first character of its text is dropped, the next two
                    // characters are parsed as the day, and everything from the fourth remaining
                    // character onward is parsed as the month.
                    bool last = false;
                    if (toolStripButton1.Checked == true && Convert.ToInt16(toolStripButton1.Text.Remove(0, 1).Remove(2)) == DateTime.Now.Day &&
                        Convert.ToInt16(toolStripButton1.Text.Remove(0, 1).Remove(0, 3)) == DateTime.Now.Month)
                        last = true;
                    if (toolStripButton2.Checked == true && Convert.ToInt16(toolStripButton2.Text.Remove(0, 1).Remove(2)) == DateTime.Now.Day &&
                        Convert.ToInt16(toolStripButton2.Text.Remove(0, 1).Remove(0, 3)) == DateTime.Now.Month)
                        last = true;
                    if (toolStripButton3.Checked == true && Convert.ToInt16(toolStripButton3.Text.Remove(0, 1).Remove(2)) == DateTime.Now.Day &&
                        Convert.ToInt16(toolStripButton3.Text.Remove(0, 1).Remove(0, 3)) == DateTime.Now.Month)
                        last = true;
                    if (toolStripButton4.Checked == true && Convert.ToInt16(toolStripButton4.Text.Remove(0, 1).Remove(2)) == DateTime.Now.Day &&
                        Convert.ToInt16(toolStripButton4.Text.Remove(0, 1).Remove(0, 3)) == DateTime.Now.Month)
                        last = true;
                    if (toolStripButton5.Checked == true && Convert.ToInt16(toolStripButton5.Text.Remove(0, 1).Remove(2)) == DateTime.Now.Day &&
                        Convert.ToInt16(toolStripButton5.Text.Remove(0, 1).Remove(0, 3)) == DateTime.Now.Month)
                        last = true;
                    if (toolStripButton6.Checked == true && Convert.ToInt16(toolStripButton6.Text.Remove(0, 1).Remove(2)) == DateTime.Now.Day &&
                        Convert.ToInt16(toolStripButton6.Text.Remove(0, 1).Remove(0, 3)) == DateTime.Now.Month)
                        last = true;
                    if (toolStripButton7.Checked == true && Convert.ToInt16(toolStripButton7.Text.Remove(0, 1).Remove(2)) == DateTime.Now.Day &&
                        Convert.ToInt16(toolStripButton7.Text.Remove(0, 1).Remove(0, 3)) == DateTime.Now.Month)
                        last = true;

                    // Shading applies only when the option is on and today's day is selected; on
                    // other days no row counts as past.
                    if (op.Подсвечивать_прош_события && last == true)
                    {
                        // Both times are placed on the same fixed calendar date so that only hour
                        // and minute are compared. For "20:30 ", Remove(2) gives "20" and
                        // Remove(0,3) gives "30 "; Convert.ToInt32 accepts the trailing space.
                        DateTime dt1 = new DateTime(2011, 1, 1, Convert.ToInt32(st1.Remove(2)), Convert.ToInt32(st1.Remove(0, 3)), 0);
                        DateTime dt2 = new DateTime(2011, 1, 1, DateTime.Now.Hour, DateTime.Now.Minute, 0);
                        if (dt1 < dt2)
                        {
                            // Even rows always use the main past-event colour. Odd rows use the
                            // second colour only when alternating shading is on, otherwise the
                            // main one. The fill is inset by one pixel on every side.
                            if (e.Index % 2 == 0)
                            {
                                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(op.Подсвечивать_прош_события_ЦВЕТ)),
                                new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1,
                                e.Bounds.Width - 2, e.Bounds.Height - 2));
                            }
                            else
                            {
                                if (op.Подсвечивать_прош_события_Черезстрочно)
                                {
                                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(op.Подсвечивать_прош_события_Черезстрочно_ЦВЕТ)),
                                    new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1,
                                    e.Bounds.Width - 2, e.Bounds.Height - 2));
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(op.Подсвечивать_прош_события_ЦВЕТ)),
                                    new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1,
                                    e.Bounds.Width - 2, e.Bounds.Height - 2));
                                }
                            }
                        }
                    }

                    // The width of the time text decides where the description starts; MeasureItem
                    // repeats this measurement so the wrapped height fits the width that is drawn
                    // here.
                    double q = e.Graphics.MeasureString(st1, xFont1).Width;


                    e.Graphics.DrawString(st1, xFont1,
                                          xBrush1,
                                          new RectangleF(e.Bounds.X, e.Bounds.Y,
                                                         Convert.ToInt16(q + 1), e.Bounds.Height));
                    // The description is drawn from x = q+1 with a 10-pixel right margin and wraps
                    // inside the row height that MeasureItem returned.
                    e.Graphics.DrawString(st2, xFont2,
                                          xBrush2,
                                          new RectangleF(Convert.ToInt16(q + 1), e.Bounds.Y,
                                                         e.Bounds.Width - Convert.ToInt16(q + 1) - 10, e.Bounds.Height));
                }
                // Date header. Trace for "25.09.2008": dropping both dots gives "25092008", the
                // month slice is "09", removing it leaves "252008", and inserting " сентября "
                // gives "25 сентября 2008". A month outside 01–12 keeps its dots.
                if (myItem.Length > 5)
                    if ((myItem[2] == '.') && (myItem[5] == '.'))
                    {
                        StringFormat sf = new StringFormat();
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
                        /* четверг 25.09.2008 */
                        string temp = myItem;
                        myItem = myItem.Remove(2, 1).Remove(4, 1);
                        string myItem2 = myItem.Remove(0, 2).Remove(2, 4);
                        myItem = myItem.Remove(2, 2);

                        #region myItem2
                        switch (myItem2)
                        {
                            case "01": myItem2 = " января "; break;
                            case "02": myItem2 = " февраля "; break;
                            case "03": myItem2 = " марта "; break;
                            case "04": myItem2 = " апреля "; break;
                            case "05": myItem2 = " мая "; break;
                            case "06": myItem2 = " июня "; break;
                            case "07": myItem2 = " июля "; break;
                            case "08": myItem2 = " августа "; break;
                            case "09": myItem2 = " сентября "; break;
                            case "10": myItem2 = " октября "; break;
                            case "11": myItem2 = " ноября "; break;
                            case "12": myItem2 = " декабря "; break;

                            default: myItem2 = "." + myItem2 + "."; break;
                        }
                        #endregion
                        myItem = myItem.Insert(2, myItem2);

                        e.Graphics.DrawString(myItem,
                                          new Font("Microsoft Sans Serif", 12, FontStyle.Underline, GraphicsUnit.Point, ((Byte)(204))), new SolidBrush(Color.OrangeRed),
                                          new RectangleF(e.Bounds.X, e.Bounds.Y,
                                                         e.Bounds.Width, e.Bounds.Height), sf);
                        // myItem gets its unconverted text back so the channel-row check below
                        // sees the '.' at index 2 and skips this row.
                        myItem = temp;
                    }
            }
            else
            {
                // Rows of two characters or fewer: an empty string is the spacer row, drawn with
                // the second font and brush.
                if (myItem == "")
                    e.Graphics.DrawString(myItem, xFont2, xBrush2, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 10, e.Bounds.Height));
            }
            // Any row of three or more characters whose third character is neither ':' nor '.' is
            // treated as a channel title.
            if (myItem.Length > 2)
            {
                if ((myItem[2] != ':') && (myItem[2] != '.'))
                {
                    Переименование_каналов переименование_каналов = new Переименование_каналов();
                    // The channel name is mapped to a logo number, which is passed to Preview as a
                    // string key for the image.
                    int номер_изображения = переименование_каналов.Канал__номер_изображения(myItem);
                    Preview.Preview u = new Preview.Preview();
                    // The 81×55 pixel source area of the logo is scaled into a 36×25 box at x=5,
                    // and the name starts at x+48 so it does not overlap the logo.
                    e.Graphics.DrawImage(u.Image(Convert.ToString(номер_изображения)), new RectangleF(5, e.Bounds.Top, 36, 25), new RectangleF(0, 0, 81, 55), GraphicsUnit.Pixel);                    
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(myItem,
                                      new Font("Microsoft Sans Serif", 11, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))), new SolidBrush(Color.Purple),
                                      new RectangleF(e.Bounds.X + 48, e.Bounds.Y,
                                                     e.Bounds.Width, e.Bounds.Height), sf);
                }
            }
            else
            {
                // Non-empty rows of one or two characters are also drawn as channel titles with a
                // logo.
                if (myItem != "")
                {
                    Переименование_каналов переименование_каналов = new Переименование_каналов();
                    int номер_изображения = переименование_каналов.Канал__номер_изображения(myItem);
                    Preview.Preview u = new Preview.Preview();
                    e.Graphics.DrawImage(u.Image(Convert.ToString(номер_изображения)), new RectangleF(5, e.Bounds.Top, 36, 25), new RectangleF(0, 0, 81, 55), GraphicsUnit.Pixel);
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(myItem,
                                      new Font("Microsoft Sans Serif", 11, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))), new SolidBrush(Color.Purple),
                                      new RectangleF(e.Bounds.X + 48, e.Bounds.Y,
                                                     e.Bounds.Width, e.Bounds.Height), sf);
                }
            }
            // The focus rectangle is drawn last so it stays on top of the shading and text.
            e.DrawFocusRectangle();
        }
        #region Изменение размеров каждого ".ypos"
        /// <summary>
        /// Sets the height of each row before drawing. It starts from the default ItemHeight,
        /// measures wrapped text for long rows, then lets fixed heights override: 25 for channel
        /// titles and short rows, 18 for date headers, 8 for empty spacers. Later checks win, so
        /// the empty-string rule overrides the 25 set for short rows.
        /// </summary>
        private void listBox1_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e.Index == -1) return;
            Font xFont1 = fontDialog1.Font;
            Font xFont2 = fontDialog2.Font;

            string myItem = listBox1.Items[e.Index].ToString();
            double k = e.ItemHeight;
            if (myItem.Length > 2)
            {
                // Programme rows: the description's wrapped height is measured in the width left
                // after the time column, with a 15-pixel allowance, so long descriptions get
                // taller rows.
                if (myItem[2] == ':')
                {
                    string st1, st2;
                    st1 = myItem.Remove(6, myItem.Length - 6);
                    st2 = myItem.Remove(0, 6);

                    double q = e.Graphics.MeasureString(st1, xFont1).Width;
                    // MeasureString with a width limit wraps the text and returns the total height
                    // of all lines.
                    k = e.Graphics.MeasureString(st2, xFont2, listBox1.Width - Convert.ToInt16(q + 1) - 15).Height;
                }
                else k = e.Graphics.MeasureString(myItem, xFont2, listBox1.Width - 10).Height;
            }

            if (myItem.Length > 2)
            {
                if ((myItem[2] != ':') && (myItem[2] != '.'))
                {
                    k = 25;
                }
            }
            else
            {
                k = 25;
            }

            if (myItem.Length > 5)
                if ((myItem[2] == '.') && (myItem[5] == '.'))
                {
                    k = 18;
                }
            if (myItem == "")
                k = 8;

            // A ListBox row cannot be taller than 255 pixels, so the measured height is capped
            // there before it is assigned.
            if (k > 255) k = 255;
            e.ItemHeight = (Int32)Convert.ToInt16(k);
        }
        #endregion
        #endregion
        #region Поиск
        /// <summary>
        /// Search button for listBox1. It resets poisk_control, turns toolStripButton8 off (running
        /// its click handler so that handler sees the unchecked state), then runs Поиск for a
        /// non-empty query.
        /// </summary>
        private void toolStripButton18_Click(object sender, EventArgs e)
        {
            poisk_control = false;
            if (toolStripButton8.Checked)
            {
                toolStripButton8.Checked = false;
                toolStripButton8_Click(sender, e);
            }
            if (toolStripTextBox1.Text != "") Поиск();
            else
            {
                // An empty query does not search; the list shows only a notice row. That row's
                // third character is neither ':' nor '.', so it is drawn like a channel title.
                listBox1.Items.Clear();
                listBox1.Items.Add("== Задан пустой запрос ==");
                return;
            }
            // When Поиск leaves the list empty, a single not-found notice row is added so the list
            // is never blank.
            if (listBox1.Items.Count == 0) listBox1.Items.Add("== По Вашему запросу ничего не найдено ==");
        }
        #endregion

        #region Библиотека логотипов
        #region Обновление библиотеки
        /// <summary>
        /// Обновление библиотеки логотипо
        /// </summary>
        private void обновлениеБиблиотекиЛоготиповToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the logo-library dialog in compact form: 175 pixels tall, label2 and groupBox1
            // hidden, and button2 relabelled so that the user starts the list download. The dialog
            // is modal.
            DownloadLogotypeBase dow = new DownloadLogotypeBase(this);
            SkinLibrary.Form_Image f = new SkinLibrary.Form_Image();
            // The form's skin background is applied only when one is configured.
            if (BackGround_ != "") dow.BackgroundImage = f.Image(BackGround_);
            dow.pictureBox1.Image = f.Image("update_base.gif");
            dow.Height = 175;
            dow.label2.Visible = false;
            dow.groupBox1.Visible = false;
            dow.button2.Text = "Получить список";
            dow.ShowDialog();
        }
        #endregion

        #region Автоматическое Обновление библиотеки после перехода на новую версию

        /// <summary>
        /// After the form is first shown, an update.txt file in the program folder starts the
        /// logo-library update without asking the user. The dialog is shown non-modally so that
        /// Обновить_список can be called on it at once; the manual menu item uses ShowDialog
        /// instead.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            if (File.Exists(Application.StartupPath + "\\update.txt"))
            {
                DownloadLogotypeBase dow = new DownloadLogotypeBase(this);
                SkinLibrary.Form_Image f = new SkinLibrary.Form_Image();
                if (BackGround_ != "") dow.BackgroundImage = f.Image(BackGround_);
                dow.pictureBox1.BackgroundImage = f.Image("update_base.gif");
                dow.Height = 175;
                dow.label2.Visible = false;
                dow.groupBox1.Visible = false;
                dow.button2.Text = "Получить список";
                dow.Show();
                dow.Обновить_список();
            }
        }

        #endregion
        #endregion

        #region Мелкие функции для textBox1-поиск
        /// <summary>
        /// Textbox1-поиск. Вход в обработчик.
        /// Если текст пустой, то появляется: -=  ПОИСК ПО КАНАЛАМ =-
        /// </summary>
        private void textBox1_Enter(object sender, EventArgs e)
        {
            // Placeholder handling: an empty box gets the grey hint text. Any other real text is
            // switched back to normal colour. textBox1_2_Enter clears the hint, and both handlers
            // must use the same literal string.
            if (textBox1.Text == "")
            {
                textBox1.Text = "-=  ПОИСК ПО КАНАЛАМ =-";
                textBox1.ForeColor = System.Drawing.SystemColors.GrayText;
            }
            else if (textBox1.Text != "-=  ПОИСК ПО КАНАЛАМ =-") textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
        }
        /// <summary>
        /// Removes the hint text so the user starts typing in an empty box in normal colour; real
        /// text is left as it is.
        /// </summary>
        private void textBox1_2_Enter(object sender, EventArgs e)
        {
            if (textBox1.Text == "-=  ПОИСК ПО КАНАЛАМ =-")
            {
                textBox1.Text = "";
                textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }
        #region Поиск по Древу (получения элемента nod у tree)
        /// <summary>
        /// Процедура поиска в дереве treeView1
        /// nod - Параметр, каким элементом(ссылкой) у дерева овладеть(ключевое слово)
        /// tree - Какое дерево цепляется
        /// 
        /// Поиск останавливается тогда, когда находим первое вхождение.
        /// </summary>
        private TreeNode FindNode(object subject, TreeNodeCollection tree, int Position, bool Поиск_Далее)
        {
            // Forward search. Position is decremented once per node, so the first node tested is
            // the one whose index equals the starting Position. With Position 2, nodes 0 and 1
            // bring it to 1 and 0, and node 2 is the first tested. Only top-level nodes are
            // searched.
            if (Поиск_Далее)
            {
                #region Поиск СЛЕДУЮЩЕГО, начиная с ТекИндекса+1до конца, если найдется
                foreach (TreeNode f in tree)
                {
                    Position--;
                    if (Position < 0)
                        if (Search(f.Text, subject.ToString())) return f;
                }

                #region Поиск в случае, если до ТекИндекс++ ничего не найдено-т.е. смотрим с начала
                // Wrap-around: when nothing matches from Position onward, the search restarts from
                // the first node, so a single match is found wherever the selection is.
                foreach (TreeNode f in tree)
                {
                    if (Search(f.Text, subject.ToString())) return f;
                }
                #endregion
                #endregion
            }

            // Backward search. It reads treeView1.Nodes directly and not the tree argument,
            // starting at Position-1 and going down to 0.
            if (!Поиск_Далее)
            {
                #region Поиск предыдущего, начиная с 0-го уровня и идя до ТекИндекса-1
                for (int j = Position - 1; j > -1; j--)
                {
                    if (Search(treeView1.Nodes[j].Text, subject.ToString())) return treeView1.Nodes[j];
                }
                #endregion

                #region Поиск в случае, если до ТекИндекс-- ничего не найдено-т.е. смотрим с конца
                // Wrap-around backward: the search restarts from the last node. null is returned
                // only when no top-level node contains the text.
                for (int k = treeView1.Nodes.Count - 1; k > -1; k--)
                {
                    if (Search(treeView1.Nodes[k].Text, subject.ToString())) return treeView1.Nodes[k];
                }
                #endregion
            }

            return null;
        }
        #region Поиск строки в строке
        /// <summary>
        /// Search  Строки в Строке-возвращает True или False.
        /// При этом если не найдется вхождение, то даже весь сценарий обрабатывается быстро. Быстро ищет. Можно в любую точку строки - не только первое вхождение искать.
        /// Изучается каждое их возможных вхождений(от 0 до Длина - Длина вырезаемой строки и сравнение происходит с помощью Remove к строке+SubLine.Lenght)
        /// Входит в "Поиск по Древу (получения элемента nod у tree)"
        /// </summary>
        public bool Search(String line, String subline)
        {
            // The comparison ignores case. Empty strings, and a pattern longer than the line,
            // count as no match.
            line = line.ToLower(); subline = subline.ToLower();
            if ((line == "") || (subline == "") || (subline.Length > line.Length)) return false;
            else
            {
                int i = 0;
                // Each start index i from 0 to Length−subLength is tried. The two Remove calls cut
                // out the subLength characters that start at i. On a match the loop breaks early,
                // so i stays below the limit. For "Первый канал" and "канал" the limit is 8 and
                // the match is found at i=7, giving true.
                for (i = 0; i < line.Length - subline.Length + 1; i++)
                    if (line.Remove(0, i).Remove(subline.Length, line.Remove(0, i).Length - subline.Length) == subline)
                    {
                        break;
                    }
                if (i == line.Length - subline.Length + 1) return false;
                else return true;
            }
        }
        #endregion
        #endregion
        #endregion

        #region Комбинации КНОПОК Enter+Ctrl
        /// <summary>
        /// Формат поиска ввода позиции БУКВЫ-РУССКАЯ На БУКВЫ-АНГЛИЙСКУЮ 
        /// </summary>
        public string Translit(string str)
        {
            // Retypes text as if the keyboard layout had been wrong: each Latin letter becomes the
            // Cyrillic letter on the same key, and each Cyrillic letter becomes that key's Latin
            // letter or punctuation. For example "ghbdtn" becomes "привет". Input is lowercased
            // first.
            string st = "";
            str = str.ToLower();
            for (int i = 0; i < str.Length; i++)
            {
                // prov is set only when the Latin table did not match. The Cyrillic table's
                // default then copies the character unchanged only in that case, so a Latin letter
                // is not appended twice, and characters in neither table, such as digits, spaces
                // or 'ё', are kept as they are.
                bool prov = false;
                switch (str[i])
                {
                    case 'a': st = st + 'ф'; break;
                    case 'b': st = st + 'и'; break;
                    case 'c': st = st + 'с'; break;
                    case 'd': st = st + 'в'; break;
                    case 'e': st = st + 'у'; break;
                    case 'f': st = st + 'а'; break;
                    case 'g': st = st + 'п'; break;
                    case 'h': st = st + 'р'; break;
                    case 'i': st = st + 'ш'; break;
                    case 'j': st = st + 'о'; break;
                    case 'k': st = st + 'л'; break;
                    case 'l': st = st + 'д'; break;
                    case 'm': st = st + 'ь'; break;
                    case 'n': st = st + 'т'; break;
                    case 'o': st = st + 'щ'; break;
                    case 'p': st = st + 'з'; break;
                    case 'q': st = st + 'й'; break;
                    case 'r': st = st + 'к'; break;
                    case 's': st = st + 'ы'; break;
                    case 't': st = st + 'е'; break;
                    case 'u': st = st + 'г'; break;
                    case 'v': st = st + 'м'; break;
                    case 'w': st = st + 'ц'; break;
                    case 'x': st = st + 'ч'; break;
                    case 'y': st = st + 'н'; break;
                    case 'z': st = st + 'я'; break;
                    default: prov = true; break;
                }
                switch (str[i])
                {
                    case 'а': st = st + 'f'; break;
                    case 'б': st = st + ','; break;
                    case 'в': st = st + 'd'; break;
                    case 'г': st = st + 'u'; break;
                    case 'д': st = st + 'l'; break;
                    case 'е': st = st + 't'; break;
                    case 'ж': st = st + ';'; break;
                    case 'з': st = st + 'p'; break;
                    case 'и': st = st + 'b'; break;
                    case 'й': st = st + 'q'; break;
                    case 'к': st = st + 'r'; break;
                    case 'л': st = st + 'k'; break;
                    case 'м': st = st + 'v'; break;
                    case 'н': st = st + 'y'; break;
                    case 'о': st = st + 'j'; break;
                    case 'п': st = st + 'g'; break;
                    case 'р': st = st + 'h'; break;
                    case 'с': st = st + 'c'; break;
                    case 'т': st = st + 'n'; break;
                    case 'у': st = st + 'e'; break;
                    case 'ф': st = st + 'a'; break;
                    case 'х': st = st + '['; break;
                    case 'ц': st = st + 'w'; break;
                    case 'ч': st = st + 'x'; break;
                    case 'ш': st = st + 'i'; break;
                    case 'щ': st = st + 'o'; break;
                    case 'ъ': st = st + ']'; break;
                    case 'ы': st = st + 's'; break;
                    case 'ь': st = st + 'm'; break;
                    case 'э': st = st + '\''; break;
                    case 'ю': st = st + '.'; break;
                    case 'я': st = st + 'z'; break;
                    default: if (prov) st = st + str[i]; break;
                }
            }
            return (st);
        }
        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter converts the box text to the other layout. The search below still runs
            // because shift stays false, and it looks for the converted text from the first node.
            if ((e.KeyCode == Keys.Return) && (e.Modifiers == Keys.Control))
                textBox1.Text = Translit(textBox1.Text);

            bool shift = false;
            // Plain Enter moves to the next match after the selected node, wrapping around. With
            // no selection it starts at the first node.
            if ((e.KeyCode == Keys.Return) && (e.Modifiers != Keys.Control))
            {
                if (treeView1.SelectedNode == null)
                    treeView1.SelectedNode = FindNode(textBox1.Text, treeView1.Nodes, 0, true);
                else
                    treeView1.SelectedNode = FindNode(textBox1.Text, treeView1.Nodes, treeView1.SelectedNode.Index + 1, true);

                shift = true;
            }
            // Any other key release, including typing, searches again from the first node, so the
            // selection follows the text as it is typed.
            if (!shift)
                treeView1.SelectedNode = FindNode(textBox1.Text, treeView1.Nodes, 0, true);
        }
        /// <summary>
        /// "Find next" button: same step as plain Enter in the search box.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                treeView1.SelectedNode = FindNode(textBox1.Text, treeView1.Nodes, 0, true);
            else
                treeView1.SelectedNode = FindNode(textBox1.Text, treeView1.Nodes, treeView1.SelectedNode.Index + 1, true);
        }
        /// <summary>
        /// "Find previous" button. With no selection, Position equals the node count, so the
        /// backward scan starts at the last node; otherwise it starts just above the selected node.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                treeView1.SelectedNode = FindNode(textBox1.Text, treeView1.Nodes, treeView1.Nodes.Count, false);
            else
                treeView1.SelectedNode = FindNode(textBox1.Text, treeView1.Nodes, treeView1.SelectedNode.Index, false);
        }
        #endregion
        #region Печать
        #region Режим: Газета
        /// <summary>
        /// Opens the newspaper view on screen. It needs a loaded channel tree, a chosen week in
        /// toolStripComboBox1 and at least one checked day button; otherwise a message names what
        /// is missing.
        /// </summary>
        private void режимГазетаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((treeView1.Nodes.Count != 0)
                && (toolStripComboBox1.Text != ""))
            {
                if ((toolStripButton1.Checked == true) || (toolStripButton2.Checked == true) || (toolStripButton3.Checked == true)
                    || (toolStripButton4.Checked == true) || (toolStripButton5.Checked == true) || (toolStripButton6.Checked == true)
                    || (toolStripButton7.Checked == true))
                {
                    SkinLibrary.Form_Image Lars = new SkinLibrary.Form_Image();
                    Newspaper form_Newspaper = new Newspaper(this, false, false);
                    Options op = new Options();
                    FEServerConfig.LoadSettings(ref op);
                    // The configured background number is capped at the number of covers in the
                    // skin library: with a setting of 7 and 5 covers, "Newspaper.5.gif" is used.
                    // The same image is set on the form, pictureBox1 and panel1.
                    if (op.Задний_фон_газеты > Lars.Кол_обложек_для_Газеты)
                    {
                        form_Newspaper.BackgroundImage = Lars.Image("Newspaper." + Lars.Кол_обложек_для_Газеты + ".gif");
                        form_Newspaper.pictureBox1.BackgroundImage = Lars.Image("Newspaper." + Lars.Кол_обложек_для_Газеты + ".gif");
                        form_Newspaper.panel1.BackgroundImage = Lars.Image("Newspaper." + Lars.Кол_обложек_для_Газеты + ".gif");
                    }
                    else
                    {
                        form_Newspaper.BackgroundImage = Lars.Image("Newspaper." + op.Задний_фон_газеты + ".gif");
                        form_Newspaper.pictureBox1.BackgroundImage = Lars.Image("Newspaper." + op.Задний_фон_газеты + ".gif");
                        form_Newspaper.panel1.BackgroundImage = Lars.Image("Newspaper." + op.Задний_фон_газеты + ".gif");
                    }
                    form_Newspaper.ShowDialog();
                    // The Newspaper form is disposed once its modal run ends, since a new one is
                    // created on every call.
                    form_Newspaper.Dispose();
                }
                else MessageBox.Show("Выберите день недели для отображения!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else MessageBox.Show("Выберите неделю для отображения!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        #region Печать текущего канала
        /// <summary>
        /// Prints the selected channel. A channel must be selected before the week and day checks
        /// are made.
        /// </summary>
        private void печатьТекущегоКаналаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                MessageBox.Show("Выберите канал для отображения!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                if ((treeView1.Nodes.Count != 0)
                    && (toolStripComboBox1.Text != ""))
                {
                    if ((toolStripButton1.Checked == true) || (toolStripButton2.Checked == true) || (toolStripButton3.Checked == true)
                        || (toolStripButton4.Checked == true) || (toolStripButton5.Checked == true) || (toolStripButton6.Checked == true)
                        || (toolStripButton7.Checked == true))
                    {
                        // button1's click handler runs before the page layout is built.
                        button1_Click(null, null);
                        SkinLibrary.Form_Image Lars = new SkinLibrary.Form_Image();
                        // This call and the all-channels one differ only in the third constructor
                        // argument: true here, false there.
                        Newspaper form_Newspaper = new Newspaper(this, true, true);
                        Options op = new Options();
                        FEServerConfig.LoadSettings(ref op);
                        if (op.Задний_фон_газеты > Lars.Кол_обложек_для_Газеты)
                        {
                            form_Newspaper.BackgroundImage = Lars.Image("Newspaper." + Lars.Кол_обложек_для_Газеты + ".gif");
                            form_Newspaper.pictureBox1.BackgroundImage = Lars.Image("Newspaper." + Lars.Кол_обложек_для_Газеты + ".gif");
                            form_Newspaper.panel1.BackgroundImage = Lars.Image("Newspaper." + Lars.Кол_обложек_для_Газеты + ".gif");
                        }
                        else
                        {
                            form_Newspaper.BackgroundImage = Lars.Image("Newspaper." + op.Задний_фон_газеты + ".gif");
                            form_Newspaper.pictureBox1.BackgroundImage = Lars.Image("Newspaper." + op.Задний_фон_газеты + ".gif");
                            form_Newspaper.panel1.BackgroundImage = Lars.Image("Newspaper." + op.Задний_фон_газеты + ".gif");
                        }
                        // The newspaper form runs invisibly. Its modal run is used only to lay out
                        // pages and fill Колво_страниц, which the print job reads at its first page.
                        form_Newspaper.Opacity = 0;
                        form_Newspaper.ShowDialog();
                        form_Newspaper.Dispose();
                        // Print_Count is cleared and all of printDocument1's default margins are
                        // set to zero before the preview opens, so page drawing starts from a zero
                        // count and can use the whole sheet.
                        Print_Count = 0;
                        printDocument1.Dispose();
                        printDocument1.DefaultPageSettings.Margins.Bottom = 0;
                        printDocument1.DefaultPageSettings.Margins.Left = 0;
                        printDocument1.DefaultPageSettings.Margins.Right = 0;
                        printDocument1.DefaultPageSettings.Margins.Top = 0;
                        printPreviewDialog1.ShowDialog();
                    }
                    else MessageBox.Show("Выберите день недели для отображения!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else MessageBox.Show("Выберите неделю для отображения!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        #region Печать всех каналов
        /// <summary>
        /// Prints all channels, with the same checks and steps as single-channel printing but a
        /// false third argument to Newspaper.
        /// </summary>
        private void печатьВсехКаналовToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((treeView1.Nodes.Count != 0)
                && (toolStripComboBox1.Text != ""))
            {
                if ((toolStripButton1.Checked == true) || (toolStripButton2.Checked == true) || (toolStripButton3.Checked == true)
                    || (toolStripButton4.Checked == true) || (toolStripButton5.Checked == true) || (toolStripButton6.Checked == true)
                    || (toolStripButton7.Checked == true))
                {
                    button1_Click(null, null);
                    SkinLibrary.Form_Image Lars = new SkinLibrary.Form_Image();
                    Newspaper form_Newspaper = new Newspaper(this, true, false);
                    Options op = new Options();
                    FEServerConfig.LoadSettings(ref op);
                    if (op.Задний_фон_газеты > Lars.Кол_обложек_для_Газеты)
                    {
                        form_Newspaper.BackgroundImage = Lars.Image("Newspaper." + Lars.Кол_обложек_для_Газеты + ".gif");
                        form_Newspaper.pictureBox1.BackgroundImage = Lars.Image("Newspaper." + Lars.Кол_обложек_для_Газеты + ".gif");
                        form_Newspaper.panel1.BackgroundImage = Lars.Image("Newspaper." + Lars.Кол_обложек_для_Газеты + ".gif");
                    }
                    else
                    {
                        form_Newspaper.BackgroundImage = Lars.Image("Newspaper." + op.Задний_фон_газеты + ".gif");
                        form_Newspaper.pictureBox1.BackgroundImage = Lars.Image("Newspaper." + op.Задний_фон_газеты + ".gif");
                        form_Newspaper.panel1.BackgroundImage = Lars.Image("Newspaper." + op.Задний_фон_газеты + ".gif");
                    }
                    // As for single-channel printing, the Newspaper form is run invisibly only to
                    // prepare the page layout before the preview.
                    form_Newspaper.Opacity = 0;
                    form_Newspaper.ShowDialog();
                    form_Newspaper.Dispose();
                    // The counter and zero margins are reset here as well, so each preview starts
                    // on a clean page count.
                    Print_Count = 0;
                    printDocument1.Dispose();
                    printDocument1.DefaultPageSettings.Margins.Bottom = 0;
                    printDocument1.DefaultPageSettings.Margins.Left = 0;
                    printDocument1.DefaultPageSettings.Margins.Right = 0;
                    printDocument1.DefaultPageSettings.Margins.Top = 0;
                    printPreviewDialog1.ShowDialog();
                }
                else MessageBox.Show("Выберите день недели для отображения!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else MessageBox.Show("Выберите неделю для отображения!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        #endregion
    }
}
