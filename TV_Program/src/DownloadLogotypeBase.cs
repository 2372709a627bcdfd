/*
 * Downloads the site's channel list when button2 is clicked and merges it into the local channel
 * list, showing each change in listBox1. Lines are matched by their text from index 9 on, ignoring
 * case: a matched line takes characters 1-4 from the site, and an unmatched one is appended. A
 * failed download only shows the error and leaves the file alone. A successful one deletes
 * update.txt and refreshes the main form's week lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// Обновление библиотеки логотипов: the site's Channel List.txt gives each channel its logo
	/// number; the user's own columns stay.
	/// </summary>
	public class DownloadLogotypeBase : Form
	{
		public PictureBox pictureBox1;
		public Label label2;
		public GroupBox groupBox1;
		public Button button2;
		private ListBox listBox1;
		private Form1 form1;

		public DownloadLogotypeBase(Form1 form)
		{
			InitializeComponent();
			form1 = form;
		}

		/// <summary>
		/// Merges the site's list into DataBase\Channel List.txt by the name (from column 9): a
		/// known channel takes the site's logo number (columns 1-4) and keeps its '+'/'-', time
		/// shift and hotkey; an unknown one is added as the site gives it.
		/// </summary>
		public void Обновить_список()
		{
			string site;
			try
			{
				site = DownloadBase.Загрузить("Channel List.txt");
			}
			catch (WebException ex)
			{
				label2.Text = "Сайт не отвечает: " + ex.Message;
				label2.Visible = true;
				ClientSize = new Size(350, 170);
				return;
			}
			string path = Application.StartupPath + "\\DataBase\\Channel List.txt";
			List<string> lines = new List<string>(File.ReadAllLines(path, Encoding.Default));
			int changed = 0, added = 0;
			listBox1.Items.Clear();
			foreach (string s in site.Split('\n'))
			{
				string line = s.TrimEnd('\r');
				// Lines shorter than this have no name at index 9, so they are skipped.
				if (line.Length < 10)
					continue;
				// The first match wins, so a name that appears twice locally only updates its
				// first line.
				int i = lines.FindIndex(delegate(string l) { return l.Length > 9 && l.Substring(9).ToLower() == line.Substring(9).ToLower(); });
				if (i < 0)
				{
					lines.Add(line);
					added++;
					listBox1.Items.Add("+ " + line.Substring(9));
				}
				else if (lines[i].Substring(1, 4) != line.Substring(1, 4))
				{
					// For example, local "+0003abcdNews" and site " 0012wxyzNews" match on "News",
					// and the result is "+0012abcdNews".
					lines[i] = lines[i][0] + line.Substring(1, 4) + lines[i].Substring(5);
					changed++;
					listBox1.Items.Add("* " + line.Substring(9));
				}
			}
			// The whole file is rewritten even when nothing changed, with CRLF between lines and
			// none after the last one.
			File.WriteAllText(path, string.Join("\r\n", lines.ToArray()), Encoding.Default);
			File.Delete(Application.StartupPath + "\\update.txt");
			label2.Text = "Изменено логотипов: " + changed + ", добавлено каналов: " + added;
			label2.Visible = true;
			groupBox1.Visible = true;
			ClientSize = new Size(350, 380);
			form1.Обновить_списки_недель(true);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			Обновить_список();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			pictureBox1 = new PictureBox();
			label2 = new Label();
			groupBox1 = new GroupBox();
			button2 = new Button();
			listBox1 = new ListBox();
			groupBox1.SuspendLayout();
			SuspendLayout();
			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Location = new Point(12, 12);
			this.pictureBox1.Size = new Size(32, 32);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
			this.button2.Location = new Point(100, 80);
			this.button2.Size = new Size(150, 23);
			this.button2.Click += new EventHandler(this.button2_Click);
			this.label2.BackColor = Color.Transparent;
			this.label2.Location = new Point(12, 140);
			this.label2.Size = new Size(326, 23);
			this.listBox1.Dock = DockStyle.Fill;
			this.listBox1.Name = "listBox1";
			this.groupBox1.BackColor = Color.Transparent;
			this.groupBox1.Controls.Add(this.listBox1);
			this.groupBox1.Location = new Point(12, 170);
			this.groupBox1.Size = new Size(326, 200);
			this.groupBox1.Text = "Каналы (* логотип изменён, + добавлен)";
			this.ClientSize = new Size(350, 380);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox1);
			this.Name = "DownloadLogotypeBase";
			this.Text = "Обновление библиотеки логотипов";
			groupBox1.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion
	}
}
