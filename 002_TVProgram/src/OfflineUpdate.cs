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
			date_Mon = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
			date_Sun = date_Mon.AddDays(6);
			week = form1.Текущая_неделя();
			past_week = form1.Предыдущая_неделя();
			last_week = form1.Последующая_неделя();
		}

		/// <summary>
		/// Data List gets each week once, ordered by its first date, with no trailing newline, and
		/// the main window's lists are refreshed.
		/// </summary>
		public void Сортировка_списка_обновления()
		{
			List<string> weeks = new List<string>();
			foreach (string line in File.ReadAllLines(PATH_FILE))
				if (line.Trim() != "" && !weeks.Contains(line.Trim()))
					weeks.Add(line.Trim());
			weeks.Sort(delegate(string a, string b) { return Начало_недели(a).CompareTo(Начало_недели(b)); });
			File.WriteAllText(PATH_FILE, string.Join("\r\n", weeks.ToArray()));
			form1.Обновить_списки_недель(true);
		}

		private static DateTime Начало_недели(string week)
		{
			DateTime date;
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
			button1 = new Button();
			button2 = new Button();
			progressBar1 = new ProgressBar();
			groupBox1.SuspendLayout();
			SuspendLayout();
			this.groupBox1.Controls.Add(this.radioButton2);
			this.groupBox1.Controls.Add(this.radioButton3);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Size = new Size(326, 70);
			this.groupBox1.Text = "Стиль файла";
			this.radioButton2.Checked = true;
			this.radioButton2.Location = new Point(10, 20);
			this.radioButton2.Size = new Size(300, 20);
			this.radioButton2.Text = "TeleGuide.info";
			this.radioButton3.Location = new Point(10, 42);
			this.radioButton3.Size = new Size(300, 20);
			this.radioButton3.Text = "www.86342.ru";
			this.textBox1.Location = new Point(12, 90);
			this.textBox1.Size = new Size(326, 20);
			this.progressBar1.Location = new Point(12, 118);
			this.progressBar1.Size = new Size(326, 12);
			this.button2.Location = new Point(90, 140);
			this.button2.Size = new Size(80, 23);
			this.button2.Text = "Начать";
			this.button1.Location = new Point(180, 140);
			this.button1.Size = new Size(80, 23);
			this.button1.Text = "Отмена";
			this.ClientSize = new Size(350, 175);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Name = "OfflineUpdate";
			this.Text = "Обновление Offline";
			groupBox1.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion
	}
}
