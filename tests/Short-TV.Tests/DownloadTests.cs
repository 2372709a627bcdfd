/*
 * Drives the download dialogs end to end against a local web server. Each test writes the local
 * database and, where it needs a site, a folder that Site serves over HTTP. It then starts the
 * main window and either clicks a menu item or works a dialog's button2. The dialog steps run in a
 * Run.WhenDialog callback that is set up before the click that opens the dialog, and the callback
 * closes the dialog in a finally block. The checks cover the DataBase files, the week combo box,
 * the channel tree and the options saved in config.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TV_Program;
using Xunit;

namespace ShortTV.Tests
{
	public class DownloadTests : ProgramTest
	{
		[Fact]
		public void DownloadFromTheMenuWritesTheWeeksAndListsEachOnce()
		{
			if (Elsewhere()) return;
			// This week's shows, including a bracketed detail line, and next week's shows, as the
			// site will serve them.
			string now = Run.Block(Run.Monday, "Первый канал", "06:00 Новости", "[Выпуск]");
			string next = Run.Block(Run.Monday.AddDays(7), "Россия 1", "07:00 Утро");
			// Only last week is listed locally, so the download has to add this week and next week
			// after it.
			Run.Write("DataBase\\Data List.txt", Run.Week(-1));
			// The served Data List names next week before this week, yet the local list is
			// expected in week order.
			using (new Site("Data List.txt", Run.Week(1) + "\r\n" + Run.Week(0) + "\r\n", Run.Week(0) + ".txt", now, Run.Week(1) + ".txt", next))
			{
				var form = Run.Main();
				var lists = new string[2];
				Run.WhenDialog(d =>
				{
					try
					{
						var download = (DownloadBase)d;
						// The download runs twice to show that a repeat adds no week again: both
						// snapshots must equal the same three-line list.
						download.button2.PerformClick();
						lists[0] = Run.Read("DataBase\\Data List.txt");
						download.button2.PerformClick();
						lists[1] = Run.Read("DataBase\\Data List.txt");
					}
					finally { d.Close(); }
				});
				Run.Click(Run.Get<ToolStripMenuItem>(form, "загрузкаТелепередачToolStripMenuItem1"));

				Assert.Equal(now, Run.Read("DataBase\\" + Run.Week(0) + ".txt"));
				Assert.Equal(next, Run.Read("DataBase\\" + Run.Week(1) + ".txt"));
				string list = Run.Week(-1) + "\r\n" + Run.Week(0) + "\r\n" + Run.Week(1);
				Assert.Equal(new[] { list, list }, lists);
				// Data List names last week but no file is written for it, and it is left out of
				// the combo box; this week is the one chosen.
				Assert.Equal(new object[] { Run.Week(0), Run.Week(1) }, form.toolStripComboBox1.Items.Cast<object>().ToArray());
				Assert.Equal(Run.Week(0), form.toolStripComboBox1.Text);
				Assert.Contains("Первый канал", form.treeView1.Nodes.Cast<TreeNode>().Select(n => n.Text));
				Options o = new Options();
				FEServerConfig.LoadSettings(ref o);
				// The last-online-update time saved in config must come from this run, so it falls
				// within the last five minutes.
				Assert.InRange(o.Время_посл_онлайн_обновл, DateTime.Now.AddMinutes(-5), DateTime.Now);
			}
		}

		[Fact]
		public void LogoUpdateAtStartKeepsTheUsersColumnsAndAddsNewChannels()
		{
			if (Elsewhere()) return;
			// The user's list has Первый канал hidden with its own columns, Россия 1 with +03, and
			// Спорт already at the site's logo 9.
			Run.OneWeek("-0001-025Первый канал\r\n+0002+03*Россия 1\r\n+0009+00*Спорт\r\n",
				Run.Block(Run.Monday, "Россия 1", "07:00 Утро"), Run.Block(Run.Monday, "НТВ", "08:00 Сегодня"));
			Run.Write("update.txt", "");
			using (new Site("Channel List.txt", "+0007+00*Первый канал\r\n+0008+00*Россия 1\r\n+0009+00*Спорт\r\n+0010+01*НТВ\r\n"))
			{
				var form = Run.Main();
				var dow = Application.OpenForms.OfType<DownloadLogotypeBase>().Single();

				// The expected merge takes each logo number from the site and keeps the user's
				// sign and remaining columns. Спорт is unchanged, the new НТВ is appended, and the
				// written file ends without a line break.
				Assert.Equal("-0007-025Первый канал\r\n+0008+03*Россия 1\r\n+0009+00*Спорт\r\n+0010+01*НТВ", Run.Read("DataBase\\Channel List.txt"));
				Assert.False(File.Exists(Run.PathOf("update.txt")));
				Assert.True(dow.label2.Visible && dow.groupBox1.Visible && dow.Height > 175);
				// Worked: Первый канал goes from logo 1 to 7 and Россия 1 from 2 to 8, so two
				// logos change; НТВ is the one channel added.
				Assert.Equal("Изменено логотипов: 2, добавлено каналов: 1", dow.label2.Text);
				Assert.Equal(new object[] { "* Первый канал", "* Россия 1", "+ НТВ" }, Run.Get<ListBox>(dow, "listBox1").Items.Cast<object>().ToArray());
				// Only channels with shows this week reach the tree, each with its new logo index:
				// Первый канал is hidden and Спорт has no shows.
				Assert.Equal(new[] { "Россия 1:8", "НТВ:10" }, form.treeView1.Nodes.Cast<TreeNode>().Where(n => n.Text != "Все каналы").Select(n => n.Text + ":" + n.ImageIndex).ToArray());
			}
		}

		[Fact]
		public void LogoUpdateFromTheMenuAfterTheListDrewItsChannelsMergesTheList()
		{
			if (Elsewhere()) return;
			Run.OneWeek("-0001-025Первый канал\r\n+0002+03*Россия 1\r\n", Run.Block(Run.Monday, "Россия 1", "07:00 Утро"));
			using (new Site("Channel List.txt", "+0008+00*Россия 1\r\n+0010+01*НТВ\r\n"))
			{
				var form = Run.Main();
				string report = null;
				Run.WhenDialog(d =>
				{
					try
					{
						// The list draws its channel rows, with their logos, just before the update.
						form.listBox1.Refresh();
						((DownloadLogotypeBase)d).button2.PerformClick();
						report = ((DownloadLogotypeBase)d).label2.Text;
					}
					finally { d.Close(); }
				});
				Run.Click(Run.Get<ToolStripMenuItem>(form, "обновлениеБиблиотекиЛоготиповToolStripMenuItem"));

				// Первый канал is missing from the site's list and keeps logo 1; only Россия 1
				// changes, from 2 to 8, and НТВ is added.
				Assert.Equal("Изменено логотипов: 1, добавлено каналов: 1", report);
				Assert.Equal("-0001-025Первый канал\r\n+0008+03*Россия 1\r\n+0010+01*НТВ", Run.Read("DataBase\\Channel List.txt"));
				Assert.Equal(8, form.treeView1.Nodes.Cast<TreeNode>().Single(n => n.Text == "Россия 1").ImageIndex);
			}
		}

		[Fact]
		public void SiteThatIsDownChangesNothing()
		{
			if (Elsewhere()) return;
			string channels = "-0001-025Первый канал\r\n";
			Run.OneWeek(channels, Run.Block(Run.Monday, "Первый канал", "06:00 Новости"));
			Run.Write("update.txt", "");
			// No Site is started here, so nothing answers at the configured address when the
			// window opens.
			var form = Run.Main();
			var dow = Application.OpenForms.OfType<DownloadLogotypeBase>().Single();
			Assert.StartsWith("Сайт не отвечает", dow.label2.Text);
			Assert.True(dow.label2.Visible);
			// The pending update.txt stays, and the channel list is left exactly as it was
			// written.
			Assert.True(File.Exists(Run.PathOf("update.txt")));
			Assert.Equal(channels, Run.Read("DataBase\\Channel List.txt"));

			string report = null;
			Run.WhenDialog(d =>
			{
				try
				{
					((DownloadBase)d).button2.PerformClick();
					report = Run.Get<Label>(d, "label1").Text;
				}
				finally { d.Close(); }
			});
			Run.Click(Run.Get<ToolStripMenuItem>(form, "загрузкаТелепередачToolStripMenuItem1"));
			Assert.StartsWith("Сайт не отвечает", report);
			Assert.Equal(Run.Week(0), Run.Read("DataBase\\Data List.txt"));
			// The database folder must hold exactly the files written before start; sorting by
			// ordinal comparison gives a fixed order to compare.
			Assert.Equal(new[] { Run.Week(0) + ".txt", "Channel List.txt", "Channel Rename.txt", "Data List.txt" }, Directory.GetFiles(Run.PathOf("DataBase")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
			Options o = new Options();
			FEServerConfig.LoadSettings(ref o);
			// With no successful download, the saved time stays at 1 January 1900.
			Assert.Equal(new DateTime(1900, 1, 1), o.Время_посл_онлайн_обновл);
		}

		/// <summary>
		/// The site: a folder the test writes (name, text pairs), served by Python's http.server at
		/// the address of the "Site" setting in the test process's config.
		/// </summary>
		sealed class Site : IDisposable
		{
			readonly Process server;

			/// <summary>
			/// Takes name, text pairs, so an odd count would index past the end of the array. Any
			/// earlier site folder is deleted first so that no file left by another test gets
			/// served.
			/// </summary>
			public Site(params string[] files)
			{
				string dir = Run.PathOf("site");
				if (Directory.Exists(dir))
					Directory.Delete(dir, true);
				Directory.CreateDirectory(dir);
				for (int i = 0; i < files.Length; i += 2)
					File.WriteAllText(Path.Combine(dir, files[i]), files[i + 1], Encoding.Default);
				// Only the port comes from the setting; the server always binds to 127.0.0.1.
				int port = new Uri(ConfigurationManager.AppSettings["Site"]).Port;
				server = Process.Start(new ProcessStartInfo("python3", "-m http.server --bind 127.0.0.1 " + port + " --directory \"" + dir + "\"") { UseShellExecute = false });
				// Polls with a TCP connect until the server accepts. It makes up to 101 tries 100
				// ms apart, about ten seconds, and then rethrows the last SocketException.
				for (int i = 0; ; i++)
					try
					{
						new TcpClient("127.0.0.1", port).Close();
						return;
					}
					catch (SocketException)
					{
						if (i == 100)
							throw;
						Thread.Sleep(100);
					}
			}

			/// <summary>
			/// Kills the server and waits for it to exit, so the port is free when the next test
			/// starts a site.
			/// </summary>
			public void Dispose()
			{
				server.Kill();
				server.WaitForExit();
			}
		}
	}
}
