/*
 * Tests the reminder records written to Reminders List.txt and the Reminders popup that reads
 * them. Each record is three lines: date, channel and advance code; time and title; the bracketed
 * comment. The first tests add records through the main window's context menu or edit them in the
 * list window. The later ones build Reminders.Form1 directly, call its private scan, timer and
 * load handlers by reflection, and check the fields those handlers fill. DueNow gives a show time
 * that falls due within the current minute.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ShortTV.Tests
{
    public class RemindersTests : ProgramTest
    {
        const string List = "Reminders\\Reminders List.txt";

        static string[] Lines()
        {
            // Read in the default code page, in which the Cyrillic records are compared.
            return File.ReadAllLines(Run.PathOf(List), System.Text.Encoding.Default);
        }

        // A record Reminders.exe sees as due in the current minute: the show is 15 minutes ahead
        // and its advance is "За 15 минут" (code 2). Waits out the end of a minute first.
        static DateTime DueNow()
        {
            // Waiting while the second is past 50 leaves about ten seconds before the minute
            // turns, so the scan still sees the same minute.
            while (DateTime.Now.Second > 50)
                Thread.Sleep(500);
            DateTime now = DateTime.Now;
            // Truncates to the whole minute and adds 15: at 14:32:07 the show is at 14:47, due at
            // 14:32 with a 15-minute advance.
            return new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0).AddMinutes(15);
        }

        [Fact]
        public void OkOnAListedShowAppendsTheThreeLineRecord()
        {
            if (Elsewhere()) return;
            DateTime sunday = Run.Monday.AddDays(6);
            Run.OneWeek("+0001+00*Первый канал\r\n",
                Run.Block(sunday, "Первый канал", "21:00 Вечер", "23:59 Кино", "[Про кино]"));
            var form = Run.Main();
            // toolStripButton7 checks Sunday, the day of the block, in the way toolStripButton3
            // checks Wednesday in the newspaper tests.
            form.toolStripComboBox1.SelectedIndex = 0;
            Run.Click(form.toolStripButton7);
            form.button1.PerformClick();
            form.treeView1.SelectedNode = form.treeView1.Nodes.Cast<TreeNode>().First(n => n.Text == "Первый канал");
            // Messages are pumped so that the list box is filled for the selected node before an
            // item is picked.
            Run.Pump();
            // A show with a detail line is listed with the "[Подробно...]" suffix.
            form.listBox1.SelectedItem = "23:59 Кино   [Подробно...]";

            Run.Call(form, "contextMenuStrip1_Opening", form, new CancelEventArgs());
            Assert.True(Run.Get<ToolStripMenuItem>(form, "добавитьВНапоминанияToolStripMenuItem").Enabled);
            // Advance index 1 is stored as code 1 at the end of the date and channel line.
            Run.Get<ToolStripComboBox>(form, "toolStripComboBox2").SelectedIndex = 1;
            Run.Call(form, "oKToolStripMenuItem_Click", form, EventArgs.Empty);

            // The date and channel line ends in the advance code; the title has no "[Подробно...]";
            // the show's detail is the comment.
            Assert.Equal(new[] { sunday.ToString("dd.MM.yyyy") + " Первый канал 1", "23:59 Кино", "[Про кино]" }, Lines());
        }

        [Fact]
        public void InTheAllChannelsViewOnlyAShowRowCanBeAdded()
        {
            if (Elsewhere()) return;
            Run.OneWeek("+0001+00*Первый канал\r\n", Run.Block(DateTime.Today, "Первый канал", "00:00 Ночь", "23:59 Поздно"));
            var form = Run.Main();
            // The all-channels view lists channel-name rows among the show rows, and the add item
            // is enabled only on a show row.
            Run.Call(form, "button2_Click", form, EventArgs.Empty);
            form.treeView1.SelectedNode = form.treeView1.Nodes[0];
            Run.Pump();
            var add = Run.Get<ToolStripMenuItem>(form, "добавитьВНапоминанияToolStripMenuItem");

            form.listBox1.SelectedItem = "Первый канал";
            Run.Call(form, "contextMenuStrip1_Opening", form, new CancelEventArgs());
            Assert.False(add.Enabled);
            form.listBox1.SelectedItem = "23:59 Поздно";
            Run.Call(form, "contextMenuStrip1_Opening", form, new CancelEventArgs());
            Assert.True(add.Enabled);
            Run.Call(form, "oKToolStripMenuItem_Click", form, EventArgs.Empty);
            // With the advance left unchanged the code is 0, and a show without a detail line gets
            // an empty "[]" comment.
            Assert.Equal(new[] { DateTime.Today.ToString("dd.MM.yyyy") + " Первый канал 0", "23:59 Поздно", "[]" }, Lines());
        }

        [Fact]
        public void TheListWindowShowsTheRecordsAndWritesBackTheOnesNotDeleted()
        {
            if (Elsewhere()) return;
            // Two records: code 2 with a detail, and code 0 without one.
            Run.Write(List, "01.02.2099 НТВ 2\n20:00 Футбол\n[Финал]\n05.02.2099 Первый канал 0\n09:30 Утро\n[]\n");
            var form = Run.Main();
            string[][] rows = null;
            Run.WhenDialog(f =>
            {
                // Rows are captured before the delete; button1 removes the selected first record.
                var list = ((TV_Program.Reminders)f).listView1;
                rows = list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
                list.Items[0].Selected = true;
                Run.Get<Button>(f, "button1").PerformClick();
                f.Close();
            });
            Run.Click(Run.Get<ToolStripMenuItem>(form, "напоминанияToolStripMenuItem1"));

            // Code 2 shows as "За 15 минут" and code 0 as "В начале передачи"; the comment is
            // shown without its brackets.
            Assert.Equal(new[] { "01.02.2099", "20:00", "НТВ", "Футбол", "За 15 минут", "Финал" }, rows[0]);
            Assert.Equal(new[] { "05.02.2099", "09:30", "Первый канал", "Утро", "В начале передачи", "" }, rows[1]);
            // Only the record that was not deleted is written back.
            Assert.Equal(new[] { "05.02.2099 Первый канал 0", "09:30 Утро", "[]" }, Lines());
        }

        [Fact]
        public void TheMinuteScanTakesTheRecordDueNowLessItsAdvanceAndNotOneDueLater()
        {
            if (Elsewhere()) return;
            DateTime show = DueNow();
            string day = show.ToString("dd.MM.yyyy "), time = show.ToString("HH:mm ");
            // Both records share the show time. НТВ with code 0 falls due 15 minutes from now, and
            // Первый канал with code 2 falls due now, so only it is taken.
            Run.Write(List, day + "НТВ 0\n" + time + "Позже\n[]\n" + day + "Первый канал 2\n" + time + "Кино\n[Смотрите]\n");
            var popup = new Reminders.Form1();

            // The private scan fills arrays indexed from 0 and counts the records it takes in
            // CONTROL.
            Run.Call(popup, "Поиск_напоминаний");

            Assert.Equal(1, Run.Get<int>(popup, "CONTROL"));
            Assert.Equal("Первый канал", Run.Get<string[]>(popup, "Телеканал_")[0]);
            Assert.Equal(show.ToString("HH:mm"), Run.Get<string[]>(popup, "Время_")[0]);
            Assert.Equal("Кино", Run.Get<string[]>(popup, "Событие_")[0]);
            // The comment appears twice in the Комент_ entry, separated by padding spaces.
            Assert.StartsWith("Смотрите               Смотрите", Run.Get<string[]>(popup, "Комент_")[0]);
        }

        [Fact]
        public void APopUpWithoutCommentRingsAsItFadesInAndPlaysItsShowToTheEnd()
        {
            if (Elsewhere()) return;
            DateTime show = DueNow();
            // config.xml names the sound file the popup plays.
            Run.Write("config.xml", "<Options><Звук_напоминания>" + Run.PathOf("bell.wav") + "</Звук_напоминания></Options>");
            Run.Write(List, show.ToString("dd.MM.yyyy ") + "Первый канал 2\n" + show.ToString("HH:mm ") + "Кино\n[]\n");
            // The logo is looked up through a rename file with a line that renames nothing.
            Run.Write("DataBase\\Channel List.txt", "+0001+00*Первый канал\r\n");
            Run.Write("DataBase\\Channel Rename.txt", "Культура\r\n");
            var popup = new Reminders.Form1();
            // The popup is shown and pumped so its window exists before the tick runs.
            popup.Show();
            Run.Pump();

            // The minute scan as Выравнивание_времени calls it at second 0.
            Run.Call(popup, "Контроль_Tick", popup, EventArgs.Empty);
            bool rangWhileFading = false;
            // Runs for at most 30 seconds, pumping every 5 ms until rskomanda_n reaches 7, and
            // notes whether the sound player existed on any pass while the popup was still partly
            // transparent.
            for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end && Run.Get<int>(popup, "rskomanda_n") < 7; Thread.Sleep(5))
            {
                Run.Pump();
                rangWhileFading |= popup.Opacity < 1 && popup.sndplayr != null;
            }

            Assert.True(rangWhileFading);
            Assert.Equal(7, Run.Get<int>(popup, "rskomanda_n"));
            // Positive layout offsets show that the channel and show text were placed.
            Assert.True(Run.Get<int>(popup, "y_tel") > 20 && Run.Get<int>(popup, "x_sob") > 0);
        }

        [Fact]
        public void StartPassesOverProcessesThatEndWhileTheListIsRead()
        {
            if (Elsewhere()) return;
            var popup = new Reminders.Form1();
            bool stop = false;
            // A background thread keeps starting and awaiting a process that exits at once, so
            // processes come and go during each load.
            var spawner = new Thread(() => { while (!stop) using (var p = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false })) p.WaitForExit(); });
            spawner.Start();
            try
            {
                // Thirty loads are run; the test passes if none of them throws while a listed
                // process ends.
                for (int i = 0; i < 30; i++)
                    Run.Call(popup, "Form1_Load", popup, EventArgs.Empty);
            }
            finally
            {
                // stop is set in finally so that the spawner's loop ends and Join returns even
                // when a load throws.
                stop = true;
                spawner.Join();
            }
        }
    }
}
