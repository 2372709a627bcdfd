/*
 * Checks the offline import dialog against two source styles: headers with a weekday name, and
 * headers with a dd.MM.yyyy date and a short weekday. Both are built from the same two-channel
 * sample for today. Import opens the dialog from the main menu, fills in the path and style,
 * answers the message box, and closes the dialog with whichever button the finished state leaves.
 * AssertImported then compares the single message and the written week file with Expected. The
 * tests also follow Data List.txt, the week combo box and the channel tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using TV_Program;
using Xunit;

namespace ShortTV.Tests
{
	public class OfflineUpdateTests : ProgramTest
	{
		static readonly DateTime Day = DateTime.Today;
		/// <summary>
		/// Month names in lower case, as the weekday-name style writes them.
		/// </summary>
		static readonly string[] Months = { "январь", "февраль", "март", "апрель", "май", "июнь", "июль", "август", "сентябрь", "октябрь", "ноябрь", "декабрь" };
		static readonly string[] Weekdays = { "Понедельник", "Вторник", "Среда", "Четверг", "Пятница", "Суббота", "Воскресенье" };
		static readonly string[] Short = { "Пн", "Вт", "Ср", "Чт", "Пт", "Сб", "Вс" };

		// A source file as a user saves it: two channels for today, the header in the given style.
		static string Source(Func<string, string> header)
		{
			// Each channel block is its header, a blank line, the shows with an optional bracketed
			// detail, and a closing blank line.
			return header("Первый канал") + "\n\n06:00 Новости\n07:10 Доброе утро\n08:00 Фильм \"Зимний вечер\"\n[Мелодрама, Россия, 2008 год]\n\n"
				+ header("Россия 1") + "\n\n00:30 Вести\n\n";
		}

		static string TeleGuide()
		{
			// DayOfWeek counts from Sunday as 0; adding 6 mod 7 turns Monday into 0 and Sunday
			// into 6, so the Monday-first arrays can be indexed.
			int d = ((int)Day.DayOfWeek + 6) % 7;
			return Source(c => Weekdays[d] + ". " + Day.ToString("dd") + " " + Months[Day.Month - 1] + ". " + c);
		}

		static string Site86342()
		{
			// For a Wednesday the header reads as the dd.MM.yyyy date, then "(Ср)", then the
			// channel.
			return Source(c => Day.ToString("dd.MM.yyyy") + " (" + Short[((int)Day.DayOfWeek + 6) % 7] + ") " + c);
		}

		// What both importers make of it: "dd.MM.yyyy channel" headers, times an hour earlier.
		static string[] Expected()
		{
			string d = Day.ToString("dd.MM.yyyy ");
			// Every time is one hour earlier, so 00:30 Вести becomes 23:30 under the same date;
			// the detail line and the blank separators pass through unchanged.
			return new[] { d + "Первый канал", "", "05:00 Новости", "06:10 Доброе утро", "07:00 Фильм \"Зимний вечер\"", "[Мелодрама, Россия, 2008 год]", "",
				d + "Россия 1", "", "23:30 Вести", "" };
		}

		/// <summary>
		/// Opens "Обновление Offline" from the main window's menu, fills the file and the style, and
		/// presses Start, answering the one message box it shows with OK; when the import is done Start (then
		/// "-= ГОТОВО =-") closes the dialog, otherwise Cancel does. Returns the messages shown.
		/// </summary>
		static List<string> Import(Form1 form, string file, bool teleGuide)
		{
			var messages = new List<string>();
			Run.WhenDialog(d =>
			{
				var up = (OfflineUpdate)d;
				up.textBox1.Text = file;
				(teleGuide ? up.radioButton2 : up.radioButton3).Checked = true;
				// This handler is armed before Start is pressed so that the message box Start
				// opens gets answered; each box is recorded as "caption: text".
				Run.WhenDialog(m =>
				{
					messages.Add(m.Text + ": " + Run.Get<string>(m, "msgbox_text"));
					m.DialogResult = DialogResult.OK;
				});
				up.button2.PerformClick();
				// Start stays enabled whether the import succeeded or was refused.
				Assert.True(up.button2.Enabled);
				// state is true after a successful import; the finished dialog then shows full
				// progress and hides Cancel.
				if (up.state)
				{
					Assert.Equal(new object[] { "-= ГОТОВО =-", 100, false }, new object[] { up.button2.Text, up.progressBar1.Value, up.button1.Visible });
					up.button2.PerformClick();
				}
				else
					up.button1.PerformClick();
			});
			Run.Click(Run.Get<ToolStripMenuItem>(form, "обновлениеOfflineToolStripMenuItem"));
			return messages;
		}

		static string Put(string name, string text)
		{
			// The file is written under its relative name, and its full path is returned for the
			// dialog's path box.
			Run.Write("DataBase\\" + name, text);
			return Run.PathOf("DataBase\\" + name);
		}

		static void AssertImported(List<string> messages, string[] week = null)
		{
			// Exactly one message is allowed: the compatibility sample, whose date line carries
			// today's date.
			Assert.StartsWith("Проверка на совместимость: Пример из файла:\n\nДата:  " + Day.ToString("dd.MM.yyyy"), Assert.Single(messages));
			// The week file is named by Run.Week(0) and read in the default code page.
			Assert.Equal(week ?? Expected(), File.ReadAllLines(Run.PathOf("DataBase\\" + Run.Week(0) + ".txt"), Encoding.Default));
		}

		[Fact]
		public void TeleGuideFileFromTheMenuMakesTheWeekShortTVShowsAndASecondImportListsItOnce()
		{
			if (Elsewhere()) return;
			Run.Write("DataBase\\Channel List.txt", "+0001+00*Первый канал");
			var form = Run.Main();
			// A short line before the first date stays as it is; a continuation line is joined to
			// the line above and leaves its "..." mark, which the second import passes over.
			string file = Put("programma.txt", "ТВ\n" + TeleGuide().Replace("07:10 Доброе утро\n", "07:10 Доброе \n      утро\n"));
			// The expected week keeps the leading ТВ line and puts the "..." mark at index 5,
			// after the joined 06:10 line and before 07:00.
			var week = new[] { "ТВ" }.Concat(Expected()).ToList();
			week.Insert(5, "...");

			AssertImported(Import(form, file, true), week.ToArray());
			// Data List.txt names the imported week, and the temporary inter-tv.txt must be gone.
			Assert.Equal(Run.Week(0), Run.Read("DataBase\\Data List.txt"));
			Assert.False(File.Exists(Run.PathOf("DataBase\\inter-tv.txt")));
			Assert.Equal(Run.Week(0), form.toolStripComboBox1.Text);
			Assert.Contains("Первый канал", form.treeView1.Nodes.Cast<TreeNode>().Select(n => n.Text));

			// Importing the same file again must give the same week file and list the week once,
			// both in Data List.txt and in the combo box.
			AssertImported(Import(form, file, true), week.ToArray());
			Assert.Equal(Run.Week(0), Run.Read("DataBase\\Data List.txt"));
			Assert.Equal(new object[] { Run.Week(0) }, form.toolStripComboBox1.Items.Cast<object>().ToArray());
		}

		[Fact]
		public void TeleGuideZipHoldingInterTvIsImported()
		{
			if (Elsewhere()) return;
			var form = Run.Main();
			string file = Run.PathOf("DataBase\\teleguide.zip");
			// The zip holds a single entry, inter-tv.txt, in the default code page; disposing the
			// stream finishes the archive before the import reads it.
			using (var zip = new ZipOutputStream(File.Create(file)))
			{
				byte[] text = Encoding.Default.GetBytes(TeleGuide());
				zip.PutNextEntry(new ZipEntry("inter-tv.txt"));
				zip.Write(text, 0, text.Length);
			}

			AssertImported(Import(form, file, true));
			Assert.Equal(Run.Week(0), Run.Read("DataBase\\Data List.txt"));
			Assert.False(File.Exists(Run.PathOf("DataBase\\inter-tv.txt")));
		}

		[Fact]
		public void Site86342FileIsImportedAndDataListIsOrderedByDateWithoutBlankLines()
		{
			if (Elsewhere()) return;
			// The list starts out of order and holds a blank line: week 1, blank, week -1.
			Run.Write("DataBase\\Data List.txt", Run.Week(1) + "\r\n\r\n" + Run.Week(-1) + "\r\n");
			var form = Run.Main();
			// A line shorter than a date stays as it is.
			string file = Put("86342.txt", "ТВ\n" + Site86342());

			AssertImported(Import(form, file, false), new[] { "ТВ" }.Concat(Expected()).ToArray());
			// After the import the weeks are in date order with week 0 in the middle, and the
			// blank line is gone.
			Assert.Equal(Run.Week(-1) + "\r\n" + Run.Week(0) + "\r\n" + Run.Week(1), Run.Read("DataBase\\Data List.txt"));
			// No copy of the source with a trailing underscore is left beside it.
			Assert.False(File.Exists(file + "_"));
			Assert.Equal(Run.Week(0), form.toolStripComboBox1.Text);
		}

		[Fact]
		public void WrongStyleMissingFileAndNoFileAreRefusedAndImportNothing()
		{
			if (Elsewhere()) return;
			var form = Run.Main();
			string wrong = "Ошибка обработки данных: Файл не соответствует выбранному стилю.\nВыберите другой стиль файла.\nЕсли смена стиля не поможет - выберите другой файл.";

			// A source read with the other style is refused with the same message, whichever way
			// round the styles are mixed.
			Assert.Equal(new[] { wrong }, Import(form, Put("86342.txt", Site86342()), true));
			Assert.Equal(new[] { wrong }, Import(form, Put("programma.txt", TeleGuide()), false));
			string missing = Run.PathOf("DataBase\\нет такого.txt");
			Assert.Equal(new[] { "Обновление Offline: Файл не найден:\n" + missing }, Import(form, missing, false));
			Assert.Equal(new[] { "Обновление Offline: Выберите файл для обновления." }, Import(form, "", true));

			// None of the four attempts writes a week file or a Data List entry.
			Assert.False(File.Exists(Run.PathOf("DataBase\\" + Run.Week(0) + ".txt")));
			Assert.Equal("", Run.Read("DataBase\\Data List.txt"));
		}
	}
}
