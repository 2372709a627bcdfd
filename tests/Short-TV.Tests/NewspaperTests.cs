/*
 * Drives Short-TV's main window through the newspaper view, print preview, print setup, the
 * now-on-all-channels page and the About box, checking the Newspaper form's filled arrays and its
 * rendered images. Wednesday seeds one week of two channels and opens the main form on Wednesday.
 * ManyPages adds a hundred shows to one channel so that its printout spans several pages. Modal
 * dialogs are answered by handlers registered before the click that opens them, either through
 * Run.WhenDialog or through When<T>. Each test returns at once when Elsewhere() is true.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TV_Program;
using Xunit;

namespace ShortTV.Tests
{
    public class NewspaperTests : ProgramTest
    {
        /// <summary>
        /// Wednesday of the week that starts at Run.Monday; the tests date their blocks from it.
        /// </summary>
        static readonly DateTime Day = Run.Monday.AddDays(2);

        // Short-TV opened on the current week with Wednesday checked, in week mode.
        static Form1 Wednesday(params string[] blocks)
        {
            // The second signed field of each channel line is that channel's hour offset, so
            // Первый канал's 06:00 later reads 08:00 and Россия 1 keeps its times.
            Run.OneWeek("+0001+02*Первый канал\r\n+0002+00*Россия 1\r\n", blocks);
            var form = Run.Main();
            // The first week is selected before the day button and button1 are pressed, so the
            // menu commands that follow work on that week's Wednesday.
            form.toolStripComboBox1.SelectedIndex = 0;
            Run.Click(form.toolStripButton3);
            form.button1.PerformClick();
            return form;
        }

        /// <summary>
        /// Only the first События_count slots are compared, so anything past the count never enters
        /// an assertion.
        /// </summary>
        static string[] Shows(Newspaper n)
        {
            return n.События.Take(n.События_count).ToArray();
        }

        // Answers the next modal dialog of type T (Run.WhenDialog would take the unseen Newspaper
        // that the print handlers open first).
        static void When<T>(Action<T> answer) where T : Form
        {
            // Polls every 100 ms on the UI thread until a modal T is open.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // A non-modal T that is already open is ignored.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // The timer is disposed before answer runs because answer may block in a nested
                // modal loop, and a live timer would call it again for the same dialog.
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        // Nothing drawn: every pixel has the colour of the corner.
        static bool Blank(Image image)
        {
            var b = new Bitmap(image);
            // Samples every second column and row, a quarter of the pixels; the first sample that
            // differs from pixel (0,0) ends the scan with false.
            for (int x = 0; x < b.Width; x += 2)
                for (int y = 0; y < b.Height; y += 2)
                    if (b.GetPixel(x, y) != b.GetPixel(0, 0))
                        return false;
            return true;
        }

        [Fact]
        public void NewspaperViewHoldsEveryChannelOfTheCheckedDayAndClosesByItsButton()
        {
            if (Elsewhere()) return;
            // The Thursday block checks that only the checked day is taken.
            var form = Wednesday(
                Run.Block(Day, "Первый канал", "06:00 Новости", "[Детали]", "23:00 Поздно"),
                Run.Block(Day.AddDays(1), "Первый канал", "08:00 Завтра"),
                Run.Block(Day, "Россия 1", "07:00 Вести"));
            Newspaper shown = null;
            Run.WhenDialog(f =>
            {
                shown = (Newspaper)f;
                Assert.Equal(new[] { "Первый канал", "Россия 1" }, shown.Каналы.Take(shown.Каналы_count));
                // Times shifted by each channel's offset, the comment line left out.
                Assert.Equal(new[] { "08:00 Новости", "01:00 Поздно", "07:00 Вести" }, Shows(shown));
                // Counts per channel in channel order: Первый канал has two shows, Россия 1 has
                // one, and Thursday's 08:00 is not counted.
                Assert.Equal(new[] { 2, 1 }, shown.Количество_событий.Take(2));
                // The date text holds the upper-case weekday, two spaces and the day number.
                Assert.Contains("СРЕДА,  " + Day.Day + " ", shown.Дата);
                Assert.True(shown.pictureBox1.Image.Width >= SystemInformation.WorkingArea.Width);
                Assert.False(Blank(shown.pictureBox1.Image));
                // pictureBox2 acts as the view's close button; the assertions after the menu click
                // check that the form is hidden.
                Run.Call(f, "pictureBox2_Click", f, EventArgs.Empty);
            });
            // The handler above runs while this click's dialog is open, so shown is set by the
            // time the click returns.
            Run.Click(Run.Get<ToolStripMenuItem>(form, "режимГазетаToolStripMenuItem"));
            Assert.NotNull(shown);
            Assert.False(shown.Visible);

            // Without logos a channel's row is as tall as the user's channel font.
            var o = new Options();
            // Stored settings are loaded first so that only the two changed fields differ when
            // they are written back, before the view is opened again.
            FEServerConfig.LoadSettings(ref o);
            o.Отображать_логотип_в_Газете = false;
            o.Font_Size_NEWSPAPeR_Kanal = 36;
            FEServerConfig.CreateSettings(o);
            int row = 0;
            // Reads the private Высота_логотипа field and closes the dialog at once; with a
            // 36-point font the row must be taller than 40 pixels.
            Run.WhenDialog(f => { row = Run.Get<int>(f, "Высота_логотипа"); f.Close(); });
            Run.Click(Run.Get<ToolStripMenuItem>(form, "режимГазетаToolStripMenuItem"));
            Assert.True(row > 40);
        }

        [Fact]
        public void PrintingTheCurrentChannelSendsEachOfItsPagesThroughPrintNewspaperToThePrinter()
        {
            if (Elsewhere()) return;
            var form = ManyPages();
            // cups-pdf, the default printer of stubs/printer.sh, writes to ~/PDF.
            var pdfs = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"));
            // The time is set one second back so that a PDF written in the same second as the job
            // still counts as new by LastWriteTime.
            DateTime sent = DateTime.Now.AddSeconds(-1);
            PreviewPageInfo[] pages = PrintPreview(form, "печатьТекущегоКаналаToolStripMenuItem", true);

            // The hundred-show channel needs at least two pages.
            Assert.InRange(form.Колво_страниц, 2, 99);
            // Mas_Print[0] must be 10, and Mas_Print[1] must be more than the picture width
            // divided by the page count; for example, a 3000-pixel picture over 3 pages needs a
            // value above 1000.
            Assert.Equal(10, form.Mas_Print[0]);
            Assert.True(form.Mas_Print[1] > form.Picture_Print.Width / form.Колво_страниц);
            Assert.Equal(form.Колво_страниц, pages.Length);
            Assert.DoesNotContain(pages, p => Blank(p.Image));
            string pdf = "";
            // Polls up to 600 times at 100 ms intervals, one minute in all, until a new PDF holds
            // the %%EOF marker; the sleep sits in the loop's increment, so it runs only after a
            // failed try.
            for (int i = 0; i < 600 && !pdf.Contains("%%EOF"); i++, System.Threading.Thread.Sleep(100))
                if (pdfs.Exists)
                    pdf = pdfs.GetFiles("*.pdf").Where(f => f.LastWriteTime > sent).Select(f => File.ReadAllText(f.FullName, Encoding.GetEncoding(28591))).FirstOrDefault() ?? "";
            // The /Count entry of the PDF's page tree must equal the page count that the form laid
            // out.
            Assert.Contains("/Count " + form.Колво_страниц, pdf);
        }

        // Opens the preview by the menu item, checks that it shows the pages a new job draws, each
        // from its own place of the newspaper, and returns them; print: its Print button is pressed.
        static PreviewPageInfo[] PrintPreview(Form1 form, string item, bool print)
        {
            PreviewPageInfo[] pages = null;
            When<PrintPreviewDialog>(d =>
            {
                try
                {
                    // Calling the private GeneratePreview builds page_infos now rather than on the
                    // control's next paint.
                    Run.Call(d.PrintPreviewControl, "GeneratePreview");
                    var shown = (PreviewPageInfo[])typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d.PrintPreviewControl);
                    // The pages of a new job, kept in memory.
                    PrintController own = form.printDocument1.PrintController;
                    var keep = new PreviewPrintController();
                    form.printDocument1.PrintController = keep;
                    form.printDocument1.Print();
                    form.printDocument1.PrintController = own;
                    pages = keep.GetPreviewPageInfo();
                    // Equal page counts plus pixel samples on every third column and row show that
                    // each preview page matches the page a fresh job draws, so no job continues
                    // from where the previous one stopped.
                    Assert.Equal(pages.Length, shown.Length);
                    for (int i = 0; i < pages.Length; i++)
                    {
                        Bitmap a = new Bitmap(pages[i].Image), b = new Bitmap(shown[i].Image);
                        for (int x = 0; x < a.Width; x += 3)
                            for (int y = 0; y < a.Height; y += 3)
                                Assert.Equal(a.GetPixel(x, y), b.GetPixel(x, y));
                    }
                    if (print)
                    {
                        // The preview has a single ToolBar whose first button prints; the
                        // protected OnButtonClick is invoked by reflection to press it.
                        ToolBar bar = d.Controls.OfType<ToolBar>().Single();
                        typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[0]) });
                        // The preview's own controller is back (its redraw while closing may not come).
                        Assert.Same(own, form.printDocument1.PrintController);
                    }
                }
                finally { d.Close(); }
            });
            // When<T> is armed before this click, and pages is only filled inside its handler,
            // which runs while the preview is open.
            Run.Click(Run.Get<ToolStripMenuItem>(form, item));
            return pages;
        }

        // A hundred shows overflow one column, and a printed page of one channel holds one.
        static Form1 ManyPages()
        {
            // Shows are 14 minutes apart from 00:00; show 99 starts at 99 × 14 = 1386 minutes,
            // which is 23:06, so all hundred shows fall within the day in rising order.
            var shows = Enumerable.Range(0, 100).Select(i => new DateTime(2010, 1, 1).AddMinutes(14 * i).ToString("HH:mm") + " Передача " + i).ToArray();
            // A second channel with one show gives the all-channels print more than one channel.
            var form = Wednesday(Run.Block(Day, "Россия 1", shows), Run.Block(Day, "Первый канал", "06:00 Новости"));
            // Selecting Россия 1 in the tree makes the current-channel print take the long
            // channel.
            form.treeView1.SelectedNode = form.treeView1.Nodes.Cast<TreeNode>().First(n => n.Text == "Россия 1");
            return form;
        }

        [Fact]
        public void EveryPreviewInASessionStartsFromItsFirstPage()
        {
            if (Elsewhere()) return;
            var form = ManyPages();
            // Current, then all, then current again; the checks inside PrintPreview fail if any
            // job started where the one before it stopped.
            PrintPreview(form, "печатьТекущегоКаналаToolStripMenuItem", false);
            PrintPreview(form, "печатьВсехКаналовToolStripMenuItem", false);
            PrintPreview(form, "печатьТекущегоКаналаToolStripMenuItem", false);
        }

        [Fact]
        public void PrintSetupBeforeAnyPreviewOrAfterThePreviewsPrintLeavesTheNextPreviewItsOwn()
        {
            if (Elsewhere()) return;
            var form = ManyPages();
            // Print setup is accepted once before any preview and once after a preview that
            // printed; each preview after it must still match a fresh job.
            PrintSetup(form);
            PrintPreview(form, "печатьТекущегоКаналаToolStripMenuItem", true);
            PrintSetup(form);
            PrintPreview(form, "печатьВсехКаналовToolStripMenuItem", false);
        }

        static void PrintSetup(Form1 form)
        {
            // The setup dialog is accepted through its AcceptButton.
            Run.WhenDialog(d => d.AcceptButton.PerformClick());
            Run.Click(Run.Get<ToolStripMenuItem>(form, "настройкаПечатиToolStripMenuItem"));
        }

        [Fact]
        public void NowOnAllChannelsHoldsTheCurrentAndNextShowOfEachChannel()
        {
            if (Elsewhere()) return;
            // A show at the current minute makes Сейчас the current show of Россия 1.
            string now = DateTime.Now.ToString("HH:mm");
            var form = Wednesday(
                Run.Block(Day, "Россия 1", "00:00 Ночь", now + " Сейчас", "23:59 Поздно"),
                Run.Block(Day, "Первый канал", "23:59 Поздно"));
            // As печатьСейчасПоКаналам lays out its page.
            Run.Call(form, "button2_Click", null, null);
            // Zero opacity keeps the modal form invisible on screen while it lays out.
            var n = new Newspaper(form, true, false) { Opacity = 0 };
            n.ShowDialog();

            // The leading "Все каналы" entry owns no shows, hence its 0. Первый канал has only its
            // next show, 23:59 shifted two hours to 01:59. Россия 1 has its current and its next
            // show.
            Assert.Equal(new[] { "Все каналы", "Первый канал", "Россия 1" }, n.Каналы.Take(n.Каналы_count));
            Assert.Equal(new[] { 0, 1, 2 }, n.Количество_событий.Take(3));
            Assert.Equal(new[] { "01:59 Поздно", now + " Сейчас", "23:59 Поздно" }, Shows(n));
        }

        [Fact]
        public void AboutShowsTheProductNameAndVersion()
        {
            if (Elsewhere()) return;
            var form = Run.Main();
            Run.Click(Run.Get<ToolStripMenuItem>(form, "оПрограммеToolStripMenuItem1"));
            // Single fails if the click opened no About form or more than one.
            About about = Application.OpenForms.OfType<About>().Single();
            Assert.True(about.Visible);
            Assert.Equal("Short-TV", about.label1.Text);
            // The version label must contain the main program's assembly version.
            Assert.Contains(typeof(Form1).Assembly.GetName().Version.ToString(), about.label2.Text);
        }
    }
}
