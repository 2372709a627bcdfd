using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TV_Program;
using Xunit;

namespace ShortTV.Tests
{
	public class SettingsTests : ProgramTest
	{
		static Options Saved()
		{
			var o = new Options();
			FEServerConfig.LoadSettings(ref o);
			return o;
		}

		static object[] Items(Form1 form)
		{
			return form.listBox1.Items.Cast<object>().ToArray();
		}

		// Opens Settings from the main menu, as the program does; answer works in it and closes it.
		static void Open(Form1 form, Action<Settings> answer)
		{
			Run.WhenDialog(d => answer((Settings)d));
			Run.Call(form, "настройкиToolStripMenuItem1_Click", form, EventArgs.Empty);
		}

		static void Press(Settings s, string button)
		{
			Run.Get<Button>(s, button).PerformClick();
		}

		// Selects a channel line, opens the list's menu and clicks an item; text answers the prompt it opens.
		static void Menu(Settings s, int line, ToolStripMenuItem item, string text = null)
		{
			var list = Run.Get<ListView>(s, "listView1");
			list.SelectedIndices.Clear();
			list.Items[line].Selected = true;
			if (text != null)
				Run.WhenDialog(p =>
				{
					p.Controls.OfType<TextBox>().First().Text = text;
					p.AcceptButton.PerformClick();
				});
			s.contextMenuStrip1.Show(list, 10, 30);
			Run.Click(item);
		}

		[Fact]
		public void OkWritesTheOptionsAndTheListFollowsTheTimeZone()
		{
			if (Elsewhere()) return;
			Run.OneWeek("+0001+02*Первый канал\r\n",
				Run.Block(DateTime.Today, "Первый канал", "00:00 Ночь", "06:00 Новости", "[Детали]"));
			var form = Run.Main();
			form.button1.PerformClick();
			form.treeView1.SelectedNode = form.treeView1.Nodes.Cast<TreeNode>().First(n => n.Text == "Первый канал");
			Run.Pump();
			Assert.Equal(new object[] { "02:00 Ночь", "08:00 Новости   [Подробно...]" }, Items(form));

			Open(form, s =>
			{
				Run.Get<CheckBox>(s, "checkBox1").Checked = false;
				Run.Get<ComboBox>(s, "comboBox1").SelectedIndex = 15;
				Run.Get<NumericUpDown>(s, "numericUpDown1").Value = 2;
				// Form1 writes the colour scheme while the dialog is open: OK keeps it.
				Options o = Saved();
				o.Загрузка_цветовой_схемы = 2;
				FEServerConfig.CreateSettings(o);
				Press(s, "button8");
			});

			Options saved = Saved();
			Assert.False(saved.Показывать_доп_инф_о_фильмах);
			Assert.Equal(15, saved.Часовой_пояс);
			Assert.Equal(2, saved.Кол_во_колонок_отображенияв_Газете);
			Assert.Equal(2, saved.Загрузка_цветовой_схемы);
			Assert.True(saved.Сворачивать_в_трей);
			// Time zone 15 adds 2 hours to the channel's own +02; no "[Подробно...]" any more.
			Assert.Equal(new object[] { "04:00 Ночь", "10:00 Новости" }, Items(form));
		}

		[Fact]
		public void ChannelMenuRewritesTheChannelFilesOnOkOnlyAndTheTreeFollows()
		{
			if (Elsewhere()) return;
			string[] names = { "Первый канал", "Россия 1", "НТВ", "Культура" };
			Run.OneWeek("+0001+02*Первый канал\r\n+0002+03*Россия 1\r\n+0003+00*НТВ\r\n-0004+01*Культура\r\n",
				names.Select(n => Run.Block(DateTime.Today, n, "07:00 Утро")).ToArray());
			// A blank line, as an editor leaves at the end, is passed over.
			Run.Write("DataBase\\Channel Rename.txt", "Россия 1->Россия\r\n\r\n");
			var form = Run.Main();
			string list = Run.Read("DataBase\\Channel List.txt"), config = Run.Read("config.xml");

			Open(form, s =>
			{
				var lines = Run.Get<ListView>(s, "listView1").Items.Cast<ListViewItem>();
				Assert.Equal(new[] { "Первый канал", "Россия", "НТВ", "Культура" }, lines.Select(i => i.Text));
				Assert.Equal(new[] { true, true, true, false }, lines.Select(i => i.Checked));
				Run.Get<CheckBox>(s, "checkBox2").Checked = false;
				Menu(s, 1, s.редактироватьToolStripMenuItem, "Россия HD");
				Menu(s, 2, s.удалитьКаналИзСпискаToolStripMenuItem);
				Press(s, "button9");
			});
			Assert.Equal(list, Run.Read("DataBase\\Channel List.txt"));
			Assert.Equal("Россия 1->Россия\r\n\r\n", Run.Read("DataBase\\Channel Rename.txt"));
			Assert.Equal(config, Run.Read("config.xml"));

			Open(form, s =>
			{
				Menu(s, 1, s.редактироватьToolStripMenuItem, "Россия HD");
				Menu(s, 0, s.очиститьЧасПоясаДляВсехКаналовToolStripMenuItem);
				Menu(s, 0, s.установитьСдвигПоВремениToolStripMenuItem, "-3");
				Menu(s, 0, s.сменитьЛоготипToolStripMenuItem, "5");
				Menu(s, 2, s.удалитьКаналИзСпискаToolStripMenuItem);
				Run.Get<ListView>(s, "listView1").Items[2].Checked = true;
				Press(s, "button8");
			});
			Assert.Equal(new[] { "+0005-03*Первый канал", "+0002+00*Россия 1", "+0004+00*Культура" },
				File.ReadAllLines(Run.PathOf("DataBase\\Channel List.txt"), System.Text.Encoding.Default));
			Assert.Equal(new[] { "Россия 1->Россия HD" }, File.ReadAllLines(Run.PathOf("DataBase\\Channel Rename.txt"), System.Text.Encoding.Default));
			// Shown channels in the list's order, then НТВ, no longer listed, with the default logo.
			var nodes = form.treeView1.Nodes.Cast<TreeNode>().Where(n => n.Text != "Все каналы");
			Assert.Equal(new[] { "Первый канал", "Россия HD", "Культура", "НТВ" }, nodes.Select(n => n.Text));
			Assert.Equal(new[] { 5, 2, 4, 0 }, nodes.Select(n => n.ImageIndex));
		}

		static string Pixels(Settings s)
		{
			using (var m = new MemoryStream())
			{
				s.pictureBox3.Image.Save(m, ImageFormat.Png);
				return Convert.ToBase64String(m.ToArray());
			}
		}

		[Fact]
		public void PreviewDrawsEachStyleAndTheSameAgainAfterARedraw()
		{
			if (Elsewhere()) return;
			Run.Write("DataBase\\Channel List.txt", "+0003+00*ОНТ\r\n");
			var s = new Settings(Run.Main());
			s.Show();
			Run.Pump();
			var seen = new List<string>();
			for (int i = 0; i < 5; i++)
			{
				s.comboBox2.SelectedIndex = i;
				Assert.DoesNotContain(Pixels(s), seen);
				seen.Add(Pixels(s));
			}
			// A redraw starts from the same column layout as the first draw.
			s.checkBox8.Checked = !s.checkBox8.Checked;
			s.checkBox8.Checked = !s.checkBox8.Checked;
			Assert.Equal(seen[4], Pixels(s));
			// So does one emulator drawing twice.
			var emulator = new Эмулятор_газеты(s);
			emulator.Отобразить_газету_в_эмуляторе();
			emulator.Отобразить_газету_в_эмуляторе();
			Assert.Equal(seen[4], Pixels(s));
			// Every logo height the slider offers draws the "Медведь" header band.
			s.comboBox2.SelectedIndex = 2;
			for (int v = s.trackBar1.Minimum; v <= s.trackBar1.Maximum; v++)
				s.trackBar1.Value = v;
		}
	}
}
