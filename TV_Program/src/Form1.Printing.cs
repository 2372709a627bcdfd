/*
 * Prints a newspaper-style schedule that is already drawn into the bitmap Picture_Print, one page
 * at a time, and looks up per-channel data in the fixed-column file DataBase\Channel List.txt. The
 * print menu handler checks that a week and a day are chosen, then shows a Newspaper form
 * invisibly and modally. It then sets Print_Count to zero and opens the preview. PrintNewspaper
 * uses that zero to start a new job, then counts pages down through Print_Count and Num_Page,
 * cutting each page from Picture_Print at the x offset in Mas_Print. The channel list code maps
 * numpad digits to channels and draws key icons beside tree nodes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace TV_Program
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Sort key for combo box text. CompareTo compares the other value's string with this
		/// one's, so sorting gives descending order: "A" against "B" calls Compare("B","A") &gt; 0,
		/// so "A" goes after "B".
		/// </summary>
		private struct ComboBoxMas : IComparable
		{
			public string ComboBoxMasStr;

			int IComparable.CompareTo(object obj)
			{
				return string.Compare(((ComboBoxMas)obj).ComboBoxMasStr, ComboBoxMasStr);
			}
		}

		/// <summary>
		/// Page handler for the newspaper job, driven by the shared counters Print_Count (pages
		/// left) and Num_Page (index into Mas_Print).
		/// </summary>
		private void PrintNewspaper(object sender, PrintPageEventArgs e)
		{
			// A zero count marks the first page of a new job; the print menu handler sets zero
			// before opening the preview.
			if (Print_Count == 0)
			{
				Print_Count = Колво_страниц;
				Num_Page = 0;
				printDocument1.Dispose();
				printDocument1.DefaultPageSettings.Margins.Bottom = 0;
				printDocument1.DefaultPageSettings.Margins.Left = 0;
				printDocument1.DefaultPageSettings.Margins.Right = 0;
				printDocument1.DefaultPageSettings.Margins.Top = 0;
			}
			e.Graphics.Clear(Color.White);
			// The last page draws only what is left of the bitmap right of its offset, not a full
			// page width.
			if (Print_Count == 1)
			{
				try
				{
					// The full pages lose 50 px of width; the last page loses a share of 50 px to
					// match its share of the page width. With bitmap width 3000, offset 2410 and
					// page width 850: source width 600, shrink = 30000/850 = 35 by integer
					// division, so destination width 565.
					int shrink = 50 * (Picture_Print.Width - Mas_Print[Num_Page] + 10) / e.PageSettings.Bounds.Width;
					e.Graphics.DrawImage(Picture_Print, new Rectangle(0, 0, Picture_Print.Width - Mas_Print[Num_Page] + 10 - shrink, e.PageSettings.Bounds.Height - 50), new Rectangle(Mas_Print[Num_Page] - 10, 0, Picture_Print.Width - Mas_Print[Num_Page] + 10, e.PageSettings.Bounds.Height), GraphicsUnit.Pixel);
				}
				catch
				{
					// Any exception from the Mas_Print index or from drawing ends here: cancel the
					// job, free the bitmap and close the preview.
					MessageBox.Show("Невозможно создать отчёт для вывода на печать.\nДля продолжения требуется уменьшить размер шрифта либо логотипа телеканала в параметрах \"Газеты\".", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					printDocument1.Dispose();
					printDocument1.DefaultPageSettings.Margins.Bottom = 0;
					printDocument1.DefaultPageSettings.Margins.Left = 0;
					printDocument1.DefaultPageSettings.Margins.Right = 0;
					printDocument1.DefaultPageSettings.Margins.Top = 0;
					Picture_Print.Dispose();
					e.Cancel = true;
					printPreviewDialog1.Close();
					return;
				}
			}
			else
			{
				try
				{
					// A full page takes a source slice one page wide and high from 10 px left of
					// the page offset, and draws it 50 px smaller in both directions.
					e.Graphics.DrawImage(Picture_Print, new Rectangle(0, 0, e.PageSettings.Bounds.Width - 50, e.PageSettings.Bounds.Height - 50), new Rectangle(Mas_Print[Num_Page] - 10, 0, e.PageSettings.Bounds.Width, e.PageSettings.Bounds.Height), GraphicsUnit.Pixel);
				}
				catch
				{
					MessageBox.Show("Невозможно создать отчёт для вывода на печать.\nДля продолжения требуется уменьшить размер шрифта либо логотипа телеканала в параметрах \"Газеты\".", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					printDocument1.Dispose();
					printDocument1.DefaultPageSettings.Margins.Bottom = 0;
					printDocument1.DefaultPageSettings.Margins.Left = 0;
					printDocument1.DefaultPageSettings.Margins.Right = 0;
					printDocument1.DefaultPageSettings.Margins.Top = 0;
					Picture_Print.Dispose();
					e.Cancel = true;
					printPreviewDialog1.Close();
					return;
				}
			}
			Num_Page++;
			Print_Count--;
			// Pages continue until the count reaches zero; the final page resets the document
			// margins for the next job.
			if (Print_Count > 0)
			{
				e.HasMorePages = true;
			}
			else
			{
				e.HasMorePages = false;
				printDocument1.Dispose();
				printDocument1.DefaultPageSettings.Margins.Bottom = 0;
				printDocument1.DefaultPageSettings.Margins.Left = 0;
				printDocument1.DefaultPageSettings.Margins.Right = 0;
				printDocument1.DefaultPageSettings.Margins.Top = 0;
			}
		}

		/// <summary>
		/// Print handler: needs a loaded channel tree, week text in the combo box and at least one
		/// of the seven day buttons checked, or it shows a prompt instead.
		/// </summary>
		private void печатьСейчасПоКаналамToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (treeView1.Nodes.Count > 0 && toolStripComboBox1.Text != "")
			{
				if (toolStripButton1.Checked || toolStripButton2.Checked || toolStripButton3.Checked || toolStripButton4.Checked || toolStripButton5.Checked || toolStripButton6.Checked || toolStripButton7.Checked)
				{
					// Calls button2's click handler directly with null arguments before the
					// newspaper form is built.
					button2_Click(null, null);
					SkinLibrary.Form_Image form_Image = new SkinLibrary.Form_Image();
					Newspaper newspaper = new Newspaper(this, true, false);
					Options options = default(Options);
					FEServerConfig.LoadSettings(ref options);
					// The background number from the settings is capped at the number of covers
					// available: a setting of 7 with 5 covers loads "Newspaper.5.gif".
					if (options.Задний_фон_газеты > form_Image.Кол_обложек_для_Газеты)
					{
						newspaper.BackgroundImage = form_Image.Image("Newspaper." + form_Image.Кол_обложек_для_Газеты + ".gif");
						newspaper.pictureBox1.BackgroundImage = form_Image.Image("Newspaper." + form_Image.Кол_обложек_для_Газеты + ".gif");
						newspaper.panel1.BackgroundImage = form_Image.Image("Newspaper." + form_Image.Кол_обложек_для_Газеты + ".gif");
					}
					else
					{
						newspaper.BackgroundImage = form_Image.Image("Newspaper." + options.Задний_фон_газеты + ".gif");
						newspaper.pictureBox1.BackgroundImage = form_Image.Image("Newspaper." + options.Задний_фон_газеты + ".gif");
						newspaper.panel1.BackgroundImage = form_Image.Image("Newspaper." + options.Задний_фон_газеты + ".gif");
					}
					// The form is shown fully transparent and modal. It must close before the preview
					// starts the print job, which a Print_Count of zero starts from its first page.
					newspaper.Opacity = 0.0;
					newspaper.ShowDialog();
					newspaper.Dispose();
					// Zero makes the next PrintNewspaper call start again from the first page.
					Print_Count = 0;
					printDocument1.Dispose();
					printDocument1.DefaultPageSettings.Margins.Bottom = 0;
					printDocument1.DefaultPageSettings.Margins.Left = 0;
					printDocument1.DefaultPageSettings.Margins.Right = 0;
					printDocument1.DefaultPageSettings.Margins.Top = 0;
					printPreviewDialog1.ShowDialog();
				}
				else
				{
					MessageBox.Show("Выберите день недели для отображения!", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show("Выберите неделю для отображения!", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
		}

		// Mono's PrintDialog wraps the document's controller, and the next preview would print
		// through it to the printer: the document keeps its own.
		private void настройкаПечатиToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PrintController own = printDocument1.PrintController;
			printDialog1.ShowDialog();
			printDocument1.PrintController = own;
		}

		/// <summary>
		/// Each job begins with all four margins at zero.
		/// </summary>
		private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
		{
			printDocument1.DefaultPageSettings.Margins.Bottom = 0;
			printDocument1.DefaultPageSettings.Margins.Left = 0;
			printDocument1.DefaultPageSettings.Margins.Right = 0;
			printDocument1.DefaultPageSettings.Margins.Top = 0;
		}

		/// <summary>
		/// Opens the help page with the system's default handler for the address.
		/// </summary>
		private void справкаToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			Process.Start("http://tvguide-help.example/help.html");
		}

		/// <summary>
		/// Shows the offline update dialog modally, using the skin image only when BackGround_ is
		/// set.
		/// </summary>
		private void обновлениеOfflineToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OfflineUpdate offlineUpdate = new OfflineUpdate(this);
			if (BackGround_ != "")
			{
				SkinLibrary.Form_Image form_Image = new SkinLibrary.Form_Image();
				offlineUpdate.BackgroundImage = form_Image.Image(BackGround_);
				offlineUpdate.groupBox1.BackgroundImage = form_Image.Image(BackGround_);
			}
			offlineUpdate.ShowDialog();
		}

		/// <summary>
		/// Returns the signed number in characters 5 to 7 of the first line whose text from index 9
		/// equals the channel name, e.g. "-02" gives -2, or 0 if no line matches. Every non-empty
		/// line must be at least 9 characters long.
		/// </summary>
		public int ЧасовойПояс_Канал(string Канал)
		{
			StreamReader streamReader = new StreamReader(Application.StartupPath + "\\DataBase\\Channel List.txt", Encoding.Default);
			string text;
			while ((text = streamReader.ReadLine()) != null)
			{
				if (!(text == ""))
				{
					if (text.Remove(0, 9) == Канал)
					{
						streamReader.Close();
						return Convert.ToInt32(text.Remove(0, 5).Remove(3));
					}
				}
			}
			streamReader.Close();
			return 0;
		}

		public void Онлайн_новости_timer_Tick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Pumps pending window messages and returns no handler.
		/// </summary>
		private UploadProgressChangedEventHandler DownloadProgress()
		{
			Application.DoEvents();
			return null;
		}

		/// <summary>
		/// When the remote control setting is on, a numpad digit selects the channel whose list
		/// line has that digit at index 8.
		/// </summary>
		private void treeView1_KeyUp(object sender, KeyEventArgs e)
		{
			Options options = default(Options);
			FEServerConfig.LoadSettings(ref options);
			if (options.Пульт_управлен_вкл_выкл)
			{
				if (e.KeyCode == Keys.NumPad0 || e.KeyCode == Keys.NumPad1 || e.KeyCode == Keys.NumPad2 || e.KeyCode == Keys.NumPad3 || e.KeyCode == Keys.NumPad4 || e.KeyCode == Keys.NumPad5 || e.KeyCode == Keys.NumPad6 || e.KeyCode == Keys.NumPad7 || e.KeyCode == Keys.NumPad8 || e.KeyCode == Keys.NumPad9)
				{
					Переименование_каналов переименование_каналов = new Переименование_каналов();
					StreamReader streamReader = new StreamReader(Application.StartupPath + "\\DataBase\\Channel List.txt", Encoding.Default);
					string text;
					// The whole file is scanned with no break, so if several lines carry the same
					// digit, the last of them sets the selection.
					while ((text = streamReader.ReadLine()) != null)
					{
						if (!(text == ""))
						{
							if (e.KeyCode == Keys.NumPad0 && text[8] == '0')
							{
								// The name from index 9 goes through Найти_соответствие before
								// FindNode searches the tree for it.
								treeView1.SelectedNode = FindNode(переименование_каналов.Найти_соответствие(text.Remove(0, 9), true), treeView1.Nodes, 0, true);
							}
							if (e.KeyCode == Keys.NumPad1 && text[8] == '1')
							{
								treeView1.SelectedNode = FindNode(переименование_каналов.Найти_соответствие(text.Remove(0, 9), true), treeView1.Nodes, 0, true);
							}
							if (e.KeyCode == Keys.NumPad2 && text[8] == '2')
							{
								treeView1.SelectedNode = FindNode(переименование_каналов.Найти_соответствие(text.Remove(0, 9), true), treeView1.Nodes, 0, true);
							}
							if (e.KeyCode == Keys.NumPad3 && text[8] == '3')
							{
								treeView1.SelectedNode = FindNode(переименование_каналов.Найти_соответствие(text.Remove(0, 9), true), treeView1.Nodes, 0, true);
							}
							if (e.KeyCode == Keys.NumPad4 && text[8] == '4')
							{
								treeView1.SelectedNode = FindNode(переименование_каналов.Найти_соответствие(text.Remove(0, 9), true), treeView1.Nodes, 0, true);
							}
							if (e.KeyCode == Keys.NumPad5 && text[8] == '5')
							{
								treeView1.SelectedNode = FindNode(переименование_каналов.Найти_соответствие(text.Remove(0, 9), true), treeView1.Nodes, 0, true);
							}
							if (e.KeyCode == Keys.NumPad6 && text[8] == '6')
							{
								treeView1.SelectedNode = FindNode(переименование_каналов.Найти_соответствие(text.Remove(0, 9), true), treeView1.Nodes, 0, true);
							}
							if (e.KeyCode == Keys.NumPad7 && text[8] == '7')
							{
								treeView1.SelectedNode = FindNode(переименование_каналов.Найти_соответствие(text.Remove(0, 9), true), treeView1.Nodes, 0, true);
							}
							if (e.KeyCode == Keys.NumPad8 && text[8] == '8')
							{
								treeView1.SelectedNode = FindNode(переименование_каналов.Найти_соответствие(text.Remove(0, 9), true), treeView1.Nodes, 0, true);
							}
							if (e.KeyCode == Keys.NumPad9 && text[8] == '9')
							{
								treeView1.SelectedNode = FindNode(переименование_каналов.Найти_соответствие(text.Remove(0, 9), true), treeView1.Nodes, 0, true);
							}
						}
					}
					streamReader.Close();
				}
			}
		}

		/// <summary>
		/// Owner-draw for tree nodes: the text is drawn with a fixed font, vertically centred in a
		/// 1024-wide box, and each node reads the whole channel list again.
		/// </summary>
		private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			using (Font font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular))
				e.Graphics.DrawString(e.Node.Text, font, Brushes.Black, new RectangleF(e.Bounds.X, e.Bounds.Y, 1024f, e.Bounds.Height), stringFormat);
			Переименование_каналов переименование_каналов = new Переименование_каналов();
			StreamReader streamReader = new StreamReader(Application.StartupPath + "\\DataBase\\Channel List.txt", Encoding.Default);
			string text;
			while ((text = streamReader.ReadLine()) != null)
			{
				if (!(text == ""))
				{
					// A line whose name maps to this node and whose index-8 character is not '*'
					// gets that character's key icon, cut from the image's 24×24 corner and drawn
					// 20×20 at x = 150.
					if (!(переименование_каналов.Найти_соответствие(text.Remove(0, 9), true) != e.Node.Text) && text[8] != '*')
					{
						SkinLibrary.Form_Image form_Image = new SkinLibrary.Form_Image();
						e.Graphics.DrawImage(form_Image.Image("Keyboard." + text[8] + ".gif"), new RectangleF(150f, e.Bounds.Y, 20f, 20f), new RectangleF(0f, 0f, 24f, 24f), GraphicsUnit.Pixel);
					}
				}
				// Runs once for every line read, blank lines included, so window messages are
				// handled during painting.
				Application.DoEvents();
			}
			streamReader.Close();
		}

		private void treeView1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Every typed character is marked handled so the tree gets no KeyPress handling of its
			// own; digit selection is left to KeyUp.
			e.Handled = true;
		}

		/// <summary>
		/// Brings the main window back from the tray: shows it, restores and activates it, hides
		/// the tray icon, turns timer1 on and timer2 off, then opens About without blocking.
		/// </summary>
		private void оПрограммеToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Show();
			WindowState = FormWindowState.Normal;
			Activate();
			notifyIcon1.Visible = false;
			timer1.Enabled = true;
			timer2.Enabled = false;
			About about = new About();
			if (BackGround_ != "")
			{
				SkinLibrary.Form_Image form_Image = new SkinLibrary.Form_Image();
				about.BackgroundImage = form_Image.Image(BackGround_);
			}
			about.Show();
		}
	}
}
