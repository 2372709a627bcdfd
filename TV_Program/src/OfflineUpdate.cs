/*
 * Imports a programme file into the database through one of two importers, chosen by the style
 * radio buttons, and shows their progress. The dialog passes itself to the importer, so its public
 * controls and fields act as the state both sides share: progress bar, state, Close_Download, this
 * week's Monday and Sunday, and the three week strings. After an import,
 * Сортировка_списка_обновления rewrites Data List and makes the main window reload its week lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// Обновление Offline: imports a programme file through TeleGuide_info_Off or www_86342_ru_Off.
	/// </summary>
	public class OfflineUpdate : Form
	{
		public GroupBox groupBox1;
		public RadioButton radioButton2;
		public RadioButton radioButton3;
		public TextBox textBox1;
		public Button button1;
		public Button button2;
		public ProgressBar progressBar1;
		private Button button3;
		private OpenFileDialog openFileDialog1;
		private Form1 form1;
		public DateTime date_Mon, date_Sun;
		public string week, past_week, last_week;
		public string PATH_FILE = Application.StartupPath + "\\DataBase\\Data List.txt";
		public bool state = false;
		public bool Close_Download = false;

		public OfflineUpdate(Form1 form)
		{
			InitializeComponent();
			form1 = form;
			// DayOfWeek counts from Sunday = 0, so (day + 6) % 7 is the number of days since
			// Monday: Wednesday gives 9 % 7 = 2, Sunday gives 6 and Monday gives 0.
			date_Mon = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
			date_Sun = date_Mon.AddDays(6);
			// These strings are read once here, so they stay fixed while the dialog is open.
			week = form1.Текущая_неделя();
			past_week = form1.Предыдущая_неделя();
			last_week = form1.Последующая_неделя();
		}

		/// <summary>
		/// Start: imports textBox1's file in the chosen style. Once done (state) it closes the form.
		/// The importers re-enable button2 when they refuse the file.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			if (state)
			{
				Close();
				return;
			}
			if (textBox1.Text == "" || !File.Exists(textBox1.Text))
			{
				MessageBox.Show(textBox1.Text == "" ? "Выберите файл для обновления." : "Файл не найден:\n" + textBox1.Text, "Обновление Offline", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			button2.Enabled = false;
			// Cleared so that a close request left from an earlier run does not stop the new
			// import at once.
			Close_Download = false;
			progressBar1.Value = 0;
			if (radioButton2.Checked) new TeleGuide_info_Off(this).Обновить();
			else new www_86342_ru_Off(this).Обновить();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void button3_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK) textBox1.Text = openFileDialog1.FileName;
		}

		// Cancel or close asks a running import to stop at its next channel header.
		private void OfflineUpdate_FormClosing(object sender, FormClosingEventArgs e)
		{
			Close_Download = true;
		}

		/// <summary>
		/// Data List gets each week once, ordered by its first date, with no trailing newline, and
		/// the main window's lists are refreshed.
		/// </summary>
		public void Сортировка_списка_обновления()
		{
			List<string> weeks = new List<string>();
			// Lines are compared trimmed, blank ones are dropped, and only the first copy of a
			// repeated week is kept.
			foreach (string line in File.ReadAllLines(PATH_FILE))
				if (line.Trim() != "" && !weeks.Contains(line.Trim()))
					weeks.Add(line.Trim());
			// List.Sort is not stable, so two lines with the same start date may swap places.
			weeks.Sort(delegate(string a, string b) { return Начало_недели(a).CompareTo(Начало_недели(b)); });
			File.WriteAllText(PATH_FILE, string.Join("\r\n", weeks.ToArray()));
			form1.Обновить_списки_недель(true);
		}

		private static DateTime Начало_недели(string week)
		{
			DateTime date;
			// Only the first ten characters are parsed as dd.MM.yyyy; a line that fails to parse
			// yields DateTime.MinValue and so sorts ahead of every dated week.
			DateTime.TryParseExact(week.Length < 10 ? week : week.Remove(10), "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out date);
			return date;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			groupBox1 = new GroupBox();
			radioButton2 = new RadioButton();
			radioButton3 = new RadioButton();
			textBox1 = new TextBox();
			button3 = new Button();
			progressBar1 = new ProgressBar();
			button2 = new Button();
			button1 = new Button();
			openFileDialog1 = new OpenFileDialog();
			groupBox1.SuspendLayout();
			SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = Color.Transparent;
			this.groupBox1.Controls.Add(this.radioButton2);
			this.groupBox1.Controls.Add(this.radioButton3);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(326, 70);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Стиль файла";
			// 
			// radioButton2
			// 
			this.radioButton2.BackColor = Color.Transparent;
			this.radioButton2.Checked = true;
			this.radioButton2.Location = new Point(10, 20);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new Size(300, 20);
			this.radioButton2.TabIndex = 0;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "TeleGuide.info";
			// 
			// radioButton3
			// 
			this.radioButton3.BackColor = Color.Transparent;
			this.radioButton3.Location = new Point(10, 42);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new Size(300, 20);
			this.radioButton3.TabIndex = 1;
			this.radioButton3.Text = "www.86342.ru";
			// 
			// textBox1
			// 
			this.textBox1.Location = new Point(12, 90);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(290, 20);
			this.textBox1.TabIndex = 1;
			// 
			// button3
			// 
			this.button3.Location = new Point(308, 89);
			this.button3.Name = "button3";
			this.button3.Size = new Size(30, 22);
			this.button3.TabIndex = 2;
			this.button3.Text = "...";
			this.button3.Click += new EventHandler(this.button3_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new Point(12, 118);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(326, 12);
			this.progressBar1.TabIndex = 3;
			// 
			// button2
			// 
			this.button2.Location = new Point(60, 140);
			this.button2.Name = "button2";
			this.button2.Size = new Size(110, 23);
			this.button2.TabIndex = 4;
			this.button2.Text = "Начать обновление";
			this.button2.Click += new EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.Location = new Point(180, 140);
			this.button1.Name = "button1";
			this.button1.Size = new Size(110, 23);
			this.button1.TabIndex = 5;
			this.button1.Text = "Отмена";
			this.button1.Click += new EventHandler(this.button1_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "TeleGuide.info, www.86342.ru (*.txt;*.zip)|*.txt;*.zip|Все файлы (*.*)|*.*";
			// 
			// OfflineUpdate
			// 
			this.ClientSize = new Size(350, 175);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OfflineUpdate";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Обновление Offline";
			this.FormClosing += new FormClosingEventHandler(this.OfflineUpdate_FormClosing);
			groupBox1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
