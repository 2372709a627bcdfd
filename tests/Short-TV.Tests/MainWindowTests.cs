/*
 * Exercises the main window's browsing, search, film hint, tray, colour schemes, keypad and exit
 * on a database that each test writes before Run.Main opens the form. Most steps call one of the
 * form's event handlers by name through Run.Call and then read listBox1, treeView1 or another
 * control. Helpers build a standard Wednesday week and change options in config.xml between steps.
 * The week-based tests share the channel list and the rename file, so TV-6 in the blocks shows as
 * ТВ-6, and each channel's hour shift moves its times.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TV_Program;
using Xunit;

namespace ShortTV.Tests
{
    /// <summary>
    /// The jobs of Short-TV's main window, each through Form1 as Program.Main opens it, on a week
    /// written as the importers write it.
    /// </summary>
    public class MainWindowTests : ProgramTest
    {
        // Wednesday of the current week: its day button is toolStripButton3.
        static readonly DateTime Wed = Run.Monday.AddDays(2);
        /// <summary>
        /// Each line holds a visibility sign, a four-digit logo index and a signed hour shift
        /// before the name. Первый канал has logo 1 and no shift, TV-6 has logo 3 and +02, and
        /// Спорт is hidden.
        /// </summary>
        const string Channels = "+0001+001Первый канал\r\n+0003+022TV-6\r\n-0000+00*Спорт\r\n";

        static void Week(params string[] blocks)
        {
            Run.OneWeek(Channels, blocks);
            // Renames TV-6 to ТВ-6 for display; the blocks still say TV-6, while the tests look
            // the channel up as ТВ-6.
            Run.Write("DataBase\\Channel Rename.txt", "TV-6->ТВ-6\r\n");
        }

        static void Standard()
        {
            // Культура has shows but is missing from Channels, and Спорт is hidden by its '-'. A
            // bracketed line is the detail note of the show above it.
            Week(Run.Block(Wed, "Первый канал", "06:00 Новости", "08:00 Фильм \"Зимний вечер\"", "[Мелодрама, Россия, 2008 год]", "12:00 Время"),
                Run.Block(Wed, "TV-6", "09:00 Мультфильмы", "13:00 Шоу", "[Развлекательная программа]"),
                Run.Block(Wed, "Спорт", "10:00 Футбол"),
                Run.Block(Wed, "Культура", "10:00 Концерт"));
        }

        // Options in config.xml (Form1_Load has written the defaults).
        static void Config(Func<Options, Options> change)
        {
            var o = new Options();
            FEServerConfig.LoadSettings(ref o);
            // Tests call this after the form is open, and the handler calls that follow already
            // act on the new values.
            FEServerConfig.CreateSettings(change(o));
        }

        static string[] Items(Form1 form)
        {
            // Rows as strings; a show row with a note ends in "   [Подробно...]".
            return form.listBox1.Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        static string[] Nodes(Form1 form)
        {
            return form.treeView1.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        // Whole-day listing of Wednesday for a channel.
        static void Day(Form1 form, string channel)
        {
            // toolStripButton3 is Wednesday and button1 switches to the whole-day view; the
            // channel is chosen last so that the list refills for it.
            Run.Click(form.toolStripButton3);
            Run.Call(form, "button1_Click", form.button1, EventArgs.Empty);
            Select(form, channel);
        }

        static void Select(Form1 form, string channel)
        {
            form.treeView1.SelectedNode = form.treeView1.Nodes.Cast<TreeNode>().First(n => n.Text == channel);
            Run.Pump();
        }

        static void Pick(Form1 form, string row)
        {
            // A row that is not in the list makes IndexOf return -1, which clears the selection
            // before listBox1_Click runs.
            form.listBox1.SelectedIndex = Array.IndexOf(Items(form), row);
            Run.Call(form, "listBox1_Click", form.listBox1, EventArgs.Empty);
        }

        [Fact]
        public void BrowsingBuildsWeeksDaysTreeLabelLogoAndDrawsTheList()
        {
            if (Elsewhere()) return;
            Standard();
            // Data List also names a 2001 week that has no file, and that week must not reach the
            // week combo box.
            Run.Write("DataBase\\Data List.txt", Run.Week(-1) + "\r\n01.01.2001 - 07.01.2001\r\n" + Run.Week(0));
            Run.Write("DataBase\\" + Run.Week(-1) + ".txt", Run.Block(Wed.AddDays(-7), "Культура", "10:00 Опера"));
            var form = Run.Main();

            Assert.Equal(new object[] { Run.Week(-1), Run.Week(0) }, form.toolStripComboBox1.Items.Cast<object>().ToArray());
            Assert.Equal(Run.Week(0), form.toolStripComboBox1.Text);
            // The image list holds one image more than Preview has; Культура, which the list does
            // not name, gets image index 0.
            Assert.Equal(new Preview.Preview().Count + 1, form.imageList1.Images.Count);
            // '+' channels in list order with their logos, then those the list does not name; '-' ones hidden.
            Assert.Equal(new[] { "Все каналы", "Первый канал", "ТВ-6", "Культура" }, Nodes(form));
            Assert.Equal(new[] { 1, 3, 0 }, form.treeView1.Nodes.Cast<TreeNode>().Skip(1).Select(n => n.ImageIndex).ToArray());

            Day(form, "ТВ-6");
            // Worked: Wednesday plus 4 is Sunday, shown on toolStripButton7. ТВ-6 is shifted +2,
            // so 09:00 becomes 11:00 and 13:00 becomes 15:00.
            Assert.Equal(" " + Wed.AddDays(4).ToString("dd.MM"), form.toolStripButton7.Text);
            Assert.Equal(new[] { "11:00 Мультфильмы", "15:00 Шоу   [Подробно...]" }, Items(form));
            Assert.Equal("ТВ-6", Run.Get<Label>(form, "label1").Text);
            Assert.NotNull(Run.Get<PictureBox>(form, "pictureBox1").BackgroundImage);

            // Rows as the search draws them: a date, a channel with its logo, a show, a spacer.
            form.listBox1.Items.Clear();
            // Row 1 is a channel name and row 3 the empty spacer. Each row is measured from a
            // starting height of 13 and then drawn on a 500 by 30 bitmap, so that drawing runs for
            // every kind of row.
            form.listBox1.Items.AddRange(new object[] { Wed.ToString("dd.MM.yyyy"), "ТВ-6", "11:00 Мультфильмы", "" });
            var heights = Enumerable.Range(0, 4).Select(i =>
            {
                using (Graphics g = form.listBox1.CreateGraphics())
                {
                    var e = new MeasureItemEventArgs(g, i, 13);
                    Run.Call(form, "listBox1_MeasureItem", form.listBox1, e);
                    using (var bmp = new Bitmap(500, 30))
                    using (Graphics b = Graphics.FromImage(bmp))
                        Run.Call(form, "listBox1_DrawItem", form.listBox1, new DrawItemEventArgs(b, form.listBox1.Font, new Rectangle(0, 0, 500, e.ItemHeight), i, DrawItemState.None));
                    return e.ItemHeight;
                }
            }).ToArray();
            // The date, channel and spacer rows have exact heights, while the show row is only
            // checked to fall between 10 and 30.
            Assert.Equal(new[] { 18, 25, 8 }, new[] { heights[0], heights[1], heights[3] });
            Assert.InRange(heights[2], 10, 30);

            // Another week keeps the chosen channel where it has one.
            Select(form, "Культура");
            // Index 0 is last week, whose Monday is Wednesday minus 9 days, shown on
            // toolStripButton1. Культура is the only channel with shows there, so it stays chosen.
            form.toolStripComboBox1.SelectedIndex = 0;
            Run.Pump();
            Assert.Equal(" " + Wed.AddDays(-9).ToString("dd.MM"), form.toolStripButton1.Text);
            Assert.Equal(new[] { "Культура" }, Nodes(form));
            Assert.Equal(new[] { "10:00 Опера" }, Items(form));

            // Now on air, all channels stay chosen on another week.
            Run.Call(form, "button2_Click", form, EventArgs.Empty);
            Select(form, "Все каналы");
            // Index 1 brings back this week; in the all-channels now view the first row is a
            // channel name.
            form.toolStripComboBox1.SelectedIndex = 1;
            Run.Pump();
            Assert.Equal("Все каналы", form.treeView1.SelectedNode.Text);
            Assert.Equal("Первый канал", Items(form)[0]);
            // A refill that lists no week leaves none chosen: a day then shows no shows.
            Run.Write("DataBase\\Data List.txt", "");
            Run.Call(form, "Обновить_списки_недель", true);
            Assert.Equal("", form.toolStripComboBox1.Text);
            // toolStripButton2 is Tuesday: each channel still gives its name and a blank row, with
            // nothing between them.
            Run.Click(form.toolStripButton2);
            Assert.Equal(new[] { "Первый канал", "", "ТВ-6", "", "Культура", "" }, Items(form));
        }

        [Fact]
        public void DayShowsTheWholeDayAndNowShowsCurrentAndNextOfOneOrEveryChannel()
        {
            if (Elsewhere()) return;
            // Shows are written for today, with one starting this very minute, so the now view has
            // a known current show.
            string now = DateTime.Now.ToString("HH:mm");
            Week(Run.Block(DateTime.Today, "Первый канал", "00:00 Ночь", now + " Сейчас", "[О передаче]", "23:59 Поздно"),
                Run.Block(DateTime.Today, "TV-6", "00:00 Мультфильмы"));
            var form = Run.Main();
            Select(form, "Первый канал");
            Run.Call(form, "button1_Click", form.button1, EventArgs.Empty);
            // The day view lists all three rows with the note joined to its show, and the tree has
            // no Все каналы node in this view.
            Assert.Equal(new[] { "00:00 Ночь", now + " Сейчас   [Подробно...]", "23:59 Поздно" }, Items(form));
            Assert.DoesNotContain("Все каналы", Nodes(form));

            Run.Call(form, "button2_Click", form, EventArgs.Empty);
            // The now view lists only the current show and the next one.
            Assert.Equal(new[] { now + " Сейчас   [Подробно...]", "23:59 Поздно" }, Items(form));
            // The minute refresh runs the day handler; many of them keep the film notes in bounds.
            for (int i = 0; i < 160; i++)
                Run.Call(form, "toolStripButton1_Click", form, EventArgs.Empty);
            Pick(form, now + " Сейчас   [Подробно...]");
            // After all the refreshes, the note still belongs to the right row.
            Assert.Equal("О передаче", form.HINT.label1.Text);

            Select(form, "Все каналы");
            // For all channels, the now view gives each channel's name, its current and next
            // shows, then a blank row. ТВ-6's 00:00 show appears at 02:00 with no next show.
            Assert.Equal(new[] { "Первый канал", now + " Сейчас   [Подробно...]", "23:59 Поздно", "", "ТВ-6", "02:00 Мультфильмы", "" }, Items(form));
        }

        [Fact]
        public void FilmRowShowsItsDetailInTheHintWithoutTakingFocusAndClosingOnlyHidesIt()
        {
            if (Elsewhere()) return;
            Standard();
            var form = Run.Main();
            Day(form, "Первый канал");
            Hint hint = form.HINT;
            // The hint is a borderless window that stays out of the taskbar.
            Assert.Equal(FormBorderStyle.None, hint.FormBorderStyle);
            Assert.False(hint.ShowInTaskbar);
            form.listBox1.Focus();
            Run.Pump();

            Pick(form, "08:00 Фильм \"Зимний вечер\"   [Подробно...]");
            Assert.True(hint.Visible);
            Assert.Equal("Мелодрама, Россия, 2008 год", hint.label1.Text);
            // Opening the hint leaves focus on the list, and moving the mouse over the list keeps
            // the hint shown.
            Assert.True(form.listBox1.Focused);
            Run.Call(form, "listBox1_MouseMove", form.listBox1, new MouseEventArgs(MouseButtons.None, 0, 40, 30, 0));
            Assert.True(hint.Visible);

            // OnClick is protected, so it is invoked by reflection to click the hint's picture,
            // and that click hides the hint.
            typeof(PictureBox).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(hint.pictureBox1, new object[] { EventArgs.Empty });
            Assert.False(hint.Visible);
            Pick(form, "08:00 Фильм \"Зимний вечер\"   [Подробно...]");
            hint.Close();
            Run.Pump();
            Assert.False(hint.Visible);
            // Close only hides the hint, so the same Hint object serves later rows.
            Assert.False(hint.IsDisposed);
            // The row's context menu hides it, and the mouse the menu opens under does not bring it back.
            Pick(form, "08:00 Фильм \"Зимний вечер\"   [Подробно...]");
            Run.Call(form, "contextMenuStrip1_Opening", form, new System.ComponentModel.CancelEventArgs());
            Run.Call(form, "listBox1_MouseMove", form.listBox1, new MouseEventArgs(MouseButtons.None, 0, 40, 30, 0));
            Assert.False(hint.Visible);

            // 12:00 Время has no note, so moving the mouse over the list shows no hint.
            Pick(form, "12:00 Время");
            Run.Call(form, "listBox1_MouseMove", form.listBox1, new MouseEventArgs(MouseButtons.None, 0, 40, 60, 0));
            Assert.False(hint.Visible);
            // In the all-channels view the row's channel is the renamed one above it.
            Run.Call(form, "button2_Click", form, EventArgs.Empty);
            Select(form, "Все каналы");
            // Rows added by hand: the name ТВ-6, then a show whose note comes from the TV-6 block.
            form.listBox1.Items.AddRange(new object[] { "ТВ-6", "15:00 Шоу   [Подробно...]" });
            Pick(form, "15:00 Шоу   [Подробно...]");
            Assert.True(hint.Visible);
            Assert.Equal("Развлекательная программа", hint.label1.Text);
            // A channel row has no note: the mouse moving over the list does not bring the last one back.
            Pick(form, "ТВ-6");
            Run.Call(form, "listBox1_MouseMove", form.listBox1, new MouseEventArgs(MouseButtons.None, 0, 40, 60, 0));
            Assert.False(hint.Visible);
        }

        [Fact]
        public void TimeZoneAndChannelShiftMoveTheListTheHintKeyAndTheSearch()
        {
            if (Elsewhere()) return;
            Week(Run.Block(Wed, "TV-6", "09:00 Мультфильмы", "[Для детей]", "23:30 Кино"));
            // This channel list gives TV-6 a shift of -01 in place of the +02 that Week wrote.
            Run.Write("DataBase\\Channel List.txt", "+0003-01*TV-6\r\n");
            var form = Run.Main();
            Config(o => { o.Часовой_пояс = 16; o.Показывать_доп_инф_о_фильмах = false; return o; });
            Run.Click(form.toolStripButton3);
            Run.Call(form, "button1_Click", form.button1, EventArgs.Empty);
            Select(form, "ТВ-6");
            // 16 - 13 - 1 = +2 hours, wrapping within the day. Without film details no hint opens.
            Assert.Equal(new[] { "11:00 Мультфильмы", "01:30 Кино" }, Items(form));
            Pick(form, "11:00 Мультфильмы");
            Assert.False(form.HINT.Visible);
            Config(o => { o.Показывать_доп_инф_о_фильмах = true; return o; });
            // Turning details back on takes a fresh click on the day button before the row carries
            // the note mark.
            Run.Click(form.toolStripButton3);
            Pick(form, "11:00 Мультфильмы   [Подробно...]");
            Assert.True(form.HINT.Visible);
            Assert.Equal("Для детей", form.HINT.label1.Text);

            Run.Click(Run.Get<ToolStripMenuItem>(form, "строкаПоискаToolStripMenuItem1"));
            Run.Get<ToolStripTextBox>(form, "toolStripTextBox1").Text = "ино";
            Run.Call(form, "toolStripButton18_Click", form, EventArgs.Empty);
            // Search rows give the date, a blank row, the channel, and then the match at its
            // shifted time 01:30.
            Assert.Equal(new[] { Wed.ToString("dd.MM.yyyy"), "", "ТВ-6", "01:30 Кино" }, Items(form));
        }

        [Fact]
        public void ChannelSearchBoxFindsChannelsForwardBackwardAndInTheOtherLayout()
        {
            if (Elsewhere()) return;
            Standard();
            // The first start writes the default config that Config then edits, and the second
            // start shows the channel search box.
            Run.Main().Dispose();
            Config(o => { o.Отображать_Поиск_по_каналам = true; return o; });
            var form = Run.Main();
            var box = Run.Get<TextBox>(form, "textBox1");
            Assert.True(box.Visible && Run.Get<Button>(form, "button4").Visible && Run.Get<Button>(form, "button5").Visible);
            // With the search controls shown, the tree is 343 pixels high.
            Assert.Equal(343, form.treeView1.Height);

            // Entering the box clears its prompt text.
            Run.Call(form, "textBox1_2_Enter", box, EventArgs.Empty);
            Assert.Equal("", box.Text);
            box.Text = "а";
            // Keys other than Return leave the selection where it is.
            Run.Call(form, "textBox1_KeyUp", box, new KeyEventArgs(Keys.F));
            Assert.Equal("Все каналы", form.treeView1.SelectedNode.Text);
            // Each Return selects the next node whose text contains the query: first Первый канал,
            // then Культура, skipping ТВ-6.
            Run.Call(form, "textBox1_KeyUp", box, new KeyEventArgs(Keys.Return));
            Assert.Equal("Первый канал", form.treeView1.SelectedNode.Text);
            Run.Call(form, "textBox1_KeyUp", box, new KeyEventArgs(Keys.Return));
            Assert.Equal("Культура", form.treeView1.SelectedNode.Text);
            // button5 moves back, here to Все каналы, and button4 moves forward again to Культура.
            Run.Call(form, "button5_Click", form, EventArgs.Empty);
            Assert.Equal("Все каналы", form.treeView1.SelectedNode.Text);
            Run.Call(form, "button4_Click", form, EventArgs.Empty);
            Assert.Equal("Культура", form.treeView1.SelectedNode.Text);

            // Ctrl+Enter retypes text typed in the other keyboard layout.
            box.Text = "ne";
            Run.Call(form, "textBox1_KeyUp", box, new KeyEventArgs(Keys.Return | Keys.Control));
            // Worked: the keys n and e typed in the Latin layout stand for т and у in the Russian
            // one. Культура contains "ту", so the selection stays on it.
            Assert.Equal("ту", box.Text);
            Assert.Equal("Культура", form.treeView1.SelectedNode.Text);
            box.Text = "";
            Run.Call(form, "textBox1_Enter", box, EventArgs.Empty);
            // textBox1_Enter on an empty box puts the prompt back.
            Assert.Equal("-=  ПОИСК ПО КАНАЛАМ =-", box.Text);
        }

        [Fact]
        public void SearchStripFindsShowsThroughTheFilterPanel()
        {
            if (Elsewhere()) return;
            Standard();
            var form = Run.Main();
            var strip = Run.Get<ToolStrip>(form, "toolStrip2");
            int top = form.listBox1.Top;
            Run.Click(Run.Get<ToolStripMenuItem>(form, "строкаПоискаToolStripMenuItem1"));
            Assert.True(strip.Visible);
            // Showing the strip moves the list down 25 pixels, and hiding it at the end moves the
            // list back. A lower child index puts the strip nearer the front than the split
            // container.
            Assert.Equal(top + 25, form.listBox1.Top);
            // The strip shows in front of the split container, and its query box has room.
            Assert.True(form.Controls.GetChildIndex(strip) < form.Controls.GetChildIndex(Run.Get<SplitContainer>(form, "splitContainer1")));
            var query = Run.Get<ToolStripTextBox>(form, "toolStripTextBox1");
            Assert.True(query.Width >= 300);

            query.Text = "РЕМ";
            // Return in the query box runs the search, and "РЕМ" finds Время regardless of case.
            Run.Call(form, "toolStripTextBox1_KeyDown", query, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { Wed.ToString("dd.MM.yyyy"), "", "Первый канал", "12:00 Время" }, Items(form));
            Assert.False(form.poisk_control);

            Run.Click(Run.Get<ToolStripButton>(form, "toolStripButton8"));
            var panel = Run.Get<Panel>(form, "panel1");
            Assert.True(panel.Visible);
            // The filter panel opens on Wednesday, the day shown on toolStripButton13.
            Assert.Equal(" " + Wed.ToString("dd.MM"), Run.Get<ToolStripButton>(form, "toolStripButton13").Text);
            var channel = Run.Get<ComboBox>(form, "comboBox3");
            // The channel choices are <Все> and the visible listed channels: Спорт is hidden and
            // Культура is not in the channel list.
            Assert.Equal(new object[] { "<Все>", "Первый канал", "ТВ-6" }, channel.Items.Cast<object>().ToArray());
            // Index 2 is ТВ-6. "у" matches both of its shows, which are listed without the note
            // mark, and running the search closes the panel.
            channel.SelectedIndex = 2;
            query.Text = "у";
            Run.Click(Run.Get<ToolStripButton>(form, "toolStripButton18"));
            Assert.False(panel.Visible);
            Assert.Equal(new[] { Wed.ToString("dd.MM.yyyy"), "", "ТВ-6", "11:00 Мультфильмы", "15:00 Шоу" }, Items(form));

            Run.Click(Run.Get<ToolStripMenuItem>(form, "строкаПоискаToolStripMenuItem1"));
            Assert.False(strip.Visible);
            Assert.Equal(top, form.listBox1.Top);
        }

        [Fact]
        public void SearchFiltersWeekDayTimeAndCase()
        {
            if (Elsewhere()) return;
            Standard();
            Run.Write("DataBase\\Data List.txt", Run.Week(-1) + "\r\n" + Run.Week(0));
            Run.Write("DataBase\\" + Run.Week(-1) + ".txt", Run.Block(Wed.AddDays(-7), "Первый канал", "12:00 Время прошлое"));
            var form = Run.Main();
            Run.Click(Run.Get<ToolStripMenuItem>(form, "строкаПоискаToolStripMenuItem1"));
            var query = Run.Get<ToolStripTextBox>(form, "toolStripTextBox1");
            Func<string, string[]> find = text =>
            {
                query.Text = text;
                Run.Call(form, "toolStripButton18_Click", form, EventArgs.Empty);
                // Keeps only show rows, which have ':' at index 2, and drops date, channel, blank
                // and message rows.
                return Items(form).Where(r => r.Length > 2 && r[2] == ':').ToArray();
            };
            // By default only this week is searched.
            Assert.Equal(new[] { "12:00 Время" }, find("рем"));
            // comboBox2 index 0 widens the search to every listed week, and last week's show comes
            // first.
            Run.Get<ComboBox>(form, "comboBox2").SelectedIndex = 0;
            Assert.Equal(new[] { "12:00 Время прошлое", "12:00 Время" }, find("рем"));
            // Case matters only with checkBox1, for a title as long as the query too.
            Assert.Equal(new[] { "12:00 Время прошлое", "12:00 Время" }, find("время"));

            Run.Get<CheckBox>(form, "checkBox1").Checked = true;
            // With checkBox1 checked, lower-case "время" misses the capitalised titles, while
            // "Вре" finds both.
            Assert.Empty(find("время"));
            Assert.Equal(2, find("Вре").Length);
            find("нет такого");
            Assert.Equal(new[] { "== По Вашему запросу ничего не найдено ==" }, Items(form));

            // comboBox2 index 2 with a day button limits the search to one day. Tuesday on
            // toolStripButton12 finds nothing, and Wednesday on toolStripButton13 finds one of the
            // two Время rows.
            Run.Get<ComboBox>(form, "comboBox2").SelectedIndex = 2;
            Run.Click(Run.Get<ToolStripButton>(form, "toolStripButton12"));
            Assert.Empty(find("Вре"));
            Run.Click(Run.Get<ToolStripButton>(form, "toolStripButton13"));
            Assert.Single(find("Вре"));

            // The bounds apply to the shown time: TV-6's 09:00 show appears at 11:00, inside 08:00
            // to 12:00, while 12:00 Время sits on the upper bound.
            Run.Get<MaskedTextBox>(form, "maskedTextBox1").Text = "0800";
            Run.Get<MaskedTextBox>(form, "maskedTextBox2").Text = "1200";
            // Both bounds are left out.
            Assert.Empty(find("Вре"));
            Assert.Equal(new[] { "11:00 Мультфильмы" }, find("ульт"));
            // An empty query gives a message row in place of results.
            query.Text = "";
            Run.Call(form, "toolStripButton18_Click", form, EventArgs.Empty);
            Assert.Equal(new[] { "== Задан пустой запрос ==" }, Items(form));
        }

        [Fact]
        public void ColourSchemeMenuSkinsTheWindowAndIsSaved()
        {
            if (Elsewhere()) return;
            var form = Run.Main();
            var menu = Run.Get<ToolStripMenuItem>(form, "цветоваяСхемаToolStripMenuItem");
            // The menu has one entry for each colour scheme plus the entry that turns schemes off.
            Assert.Equal(new SkinLibrary.Form_Image().Кол_цветовых_схем + 1, menu.DropDownItems.Count);
            Assert.Null(form.BackgroundImage);
            Run.Click(menu.DropDownItems["tSMI_ColScheme2"]);
            Assert.NotNull(form.BackgroundImage);
            Assert.NotNull(Run.Get<Panel>(form, "panel1").BackgroundImage);
            // The choice is saved to config.xml at once.
            Assert.Contains("<Загрузка_цветовой_схемы>2<", File.ReadAllText(Run.PathOf("config.xml")));

            form.Dispose();
            form = Run.Main();
            // A new start loads the saved scheme's background file.
            Assert.Equal("ColorScheme.2.gif", form.BackGround_);
            Assert.NotNull(form.BackgroundImage);
            menu = Run.Get<ToolStripMenuItem>(form, "цветоваяСхемаToolStripMenuItem");
            Run.Click(menu.DropDownItems["отклЦвСхемуToolStripMenuItem"]);
            Assert.Null(form.BackgroundImage);
            Assert.Contains("<Загрузка_цветовой_схемы>0<", File.ReadAllText(Run.PathOf("config.xml")));
        }

        [Fact]
        public void MinimisingGoesToTheTrayWhichTellsOfShowsStartingNowAndRestores()
        {
            if (Elsewhere()) return;
            // Taken once, so that the expected balloon times match the shows written.
            DateTime now = DateTime.Now;
            // Stored one hour early: TV-6 runs an hour late.
            Week(Run.Block(DateTime.Today, "TV-6", now.AddHours(-1).ToString("HH:mm") + " Шоу", "[Программа]"),
                Run.Block(DateTime.Today, "Первый канал", now.ToString("HH:mm") + " Новости"),
                Run.Block(DateTime.Today, "Культура", now.ToString("HH:mm") + " Концерт"));
            // Here TV-6 gets +01, and Культура is left out of the channel list.
            Run.Write("DataBase\\Channel List.txt", "+0001+00*Первый канал\r\n+0003+01*TV-6\r\n");
            var form = Run.Main();
            // No window manager runs under Xvfb to iconify the window and raise it again: the test
            // plays its part in Mono's record of the window's state.
            var hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            object window = hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { form.Handle });
            // Sets the Hwnd object's non-public cached_window_state field. The int parameter lets
            // the lambda also take -1, which is not a named FormWindowState.
            Action<int> wm = state => hwnd.GetField("cached_window_state", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(window, (FormWindowState)state);
            wm((int)FormWindowState.Minimized);
            // OnResize with the minimised state hides the form, shows the tray icon and swaps
            // timer1 for timer2.
            Run.Call(form, "OnResize", EventArgs.Empty);
            var tray = Run.Get<NotifyIcon>(form, "notifyIcon1");
            Assert.True(tray.Visible);
            Assert.False(form.Visible);
            Assert.False(Run.Get<Timer>(form, "timer1").Enabled);
            Assert.True(Run.Get<Timer>(form, "timer2").Enabled);

            // The balloon names ТВ-6, through its +1 shift, and Первый канал, whose shows start
            // this minute. Культура, which is not in the channel list, does not appear.
            Run.Call(form, "timer2_Tick", form, EventArgs.Empty);
            string t = now.ToString("HH:mm");
            if (DateTime.Now.Minute == now.Minute) // else the shows no longer start now
                Assert.Equal("              ТВ-6\r\n" + t + " Шоу\r\n              Первый канал\r\n" + t + " Новости\r\n", tray.BalloonTipText);

            // Still minimised as the form shows again: the window manager raises it after that.
            Run.Call(form, "notifyIcon1_DoubleClick", tray, EventArgs.Empty);
            wm(-1);
            Assert.True(form.Visible);
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Assert.False(tray.Visible);
            Assert.True(Run.Get<Timer>(form, "timer1").Enabled);
            Assert.False(Run.Get<Timer>(form, "timer2").Enabled);
            // The menu and the day buttons are there again and switch the day.
            Assert.True(Run.Get<ToolStripMenuItem>(form, "печатьToolStripMenuItem").Visible && form.toolStripButton1.Visible);
            // The restored day buttons still work: toolStripButton1, Monday, becomes checked.
            Run.Click(form.toolStripButton1);
            Assert.True(form.toolStripButton1.Checked);
        }

        [Fact]
        public void ClockTicksAndNumPadJumpsToTheChannelWithThatKey()
        {
            if (Elsewhere()) return;
            Standard();
            var form = Run.Main();
            Run.Call(form, "timer1_Tick", form, EventArgs.Empty);
            // label2 shows the current time, while label3 is only checked against its pattern of
            // two digits, a colon and three digits.
            Assert.Equal(DateTime.Now.ToString("HH:mm"), Run.Get<Label>(form, "label2").Text);
            Assert.Matches("^\\d\\d:\\d\\d\\d$", Run.Get<Label>(form, "label3").Text);

            // NumPad2 selects ТВ-6, the second channel node after Все каналы, and NumPad1 selects
            // the first.
            Run.Call(form, "treeView1_KeyUp", form.treeView1, new KeyEventArgs(Keys.NumPad2));
            Assert.Equal("ТВ-6", form.treeView1.SelectedNode.Text);
            Run.Call(form, "treeView1_KeyUp", form.treeView1, new KeyEventArgs(Keys.NumPad1));
            Assert.Equal("Первый канал", form.treeView1.SelectedNode.Text);
            // With this option off, the key is ignored and the selection stays on Первый канал.
            Config(o => { o.Пульт_управлен_вкл_выкл = false; return o; });
            Run.Call(form, "treeView1_KeyUp", form.treeView1, new KeyEventArgs(Keys.NumPad2));
            Assert.Equal("Первый канал", form.treeView1.SelectedNode.Text);
        }

        [Fact]
        public void ExitSavesTheWindowAndStartsReminders()
        {
            if (Elsewhere()) return;
            // The reminder list holds one entry, for tomorrow.
            Run.Write("Reminders\\Reminders List.txt", DateTime.Today.AddDays(1).ToString("dd.MM.yyyy") + " Первый канал 0\r\n12:00 Время\r\n[]\r\n");
            var form = Run.Main();
            form.SetBounds(30, 40, 700, 500);
            Run.Pump();
            // Finds running processes whose /proc command line contains the Reminders.exe path. A
            // process that ends during the scan throws IOException and is skipped.
            Func<int[]> reminders = () => Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(d => d.All(char.IsDigit))
                .Where(d => { try { return File.ReadAllText("/proc/" + d + "/cmdline").Contains(Run.PathOf("Reminders.exe")); } catch (IOException) { return false; } })
                .Select(int.Parse).ToArray();
            try
            {
                form.Close();
                Run.Pump();
                var o = new Options();
                FEServerConfig.LoadSettings(ref o);
                Assert.Equal(new[] { 30, 40, 700, 500 }, new[] { o.Left_главного_окна, o.Top_главного_окна, o.Width_главного_окна, o.Height_главного_окна });
                // Gives the started process time to appear before the count.
                System.Threading.Thread.Sleep(2000);
                Assert.Single(reminders());
            }
            finally
            {
                // Kills every Reminders process found, even when an assertion has failed, so none
                // outlives the test.
                foreach (int id in reminders())
                    using (Process p = Process.GetProcessById(id)) { p.Kill(); p.WaitForExit(); }
            }
        }
    }
}
