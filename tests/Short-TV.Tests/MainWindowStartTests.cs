/*
 * Opens the main window on one week with two channels and checks that picking the week,
 * Wednesday's day button and the day view list a chosen channel's shows, and that the now view
 * puts Все каналы first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ShortTV.Tests
{
    public class MainWindowStartTests : ProgramTest
    {
        [Fact]
        public void WeekDayAndChannelFillTheListAndNowShowsCurrentAndNext()
        {
            if (Elsewhere()) return;
            // Wednesday of this week, so toolStripButton3 is its day button.
            DateTime day = Run.Monday.AddDays(2);
            Run.OneWeek("+0001+02*Первый канал\r\n+0002+00*Россия 1\r\n",
                Run.Block(day, "Первый канал", "00:00 Ночь", "06:00 Новости", "[Детали]", "23:59 Поздно"),
                Run.Block(day, "Россия 1", "07:00 Утро"));
            var form = Run.Main();

            form.toolStripComboBox1.SelectedIndex = 0;
            Assert.Equal(" " + day.ToString("dd.MM"), form.toolStripButton3.Text);
            Run.Click(form.toolStripButton3);
            Assert.True(form.toolStripButton3.Checked);
            // Worked: with +02, 23:59 wraps to 01:59, and the [Детали] line becomes the note mark
            // on the 06:00 row above it.
            form.button1.PerformClick();
            form.treeView1.SelectedNode = form.treeView1.Nodes.Cast<TreeNode>().First(n => n.Text == "Первый канал");
            Run.Pump();

            // Stored times, shifted by the channel's +02 (time zone 13 is no shift).
            Assert.Equal(new object[] { "02:00 Ночь", "08:00 Новости   [Подробно...]", "01:59 Поздно" }, form.listBox1.Items.Cast<object>().ToArray());

            Run.Call(form, "button2_Click", form, EventArgs.Empty);
            Assert.Equal("Все каналы", form.treeView1.Nodes[0].Text);
            Assert.InRange(form.listBox1.Items.Count, 1, 2);
        }
    }
}
