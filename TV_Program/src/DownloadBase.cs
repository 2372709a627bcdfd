using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// Загрузка телепередач с сайта: the site is a folder laid out like DataBase\ (Data List.txt,
	/// &lt;week&gt;.txt), its base address is the "Site" setting of the exe's .config.
	/// </summary>
	public class DownloadBase : Form
	{
		public Button button2;
		private Label label1;
		private Form1 form1;

		public DownloadBase(Form1 form)
		{
			InitializeComponent();
			form1 = form;
		}

		/// <summary>
		/// A file of the site, read as the DataBase files are (Encoding.Default).
		/// </summary>
		public static string Загрузить(string file)
		{
			using (WebClient wc = new WebClient())
			{
				wc.Encoding = Encoding.Default;
				return wc.DownloadString(ConfigurationManager.AppSettings["Site"] + Uri.EscapeDataString(file));
			}
		}

		/// <summary>
		/// Every week the site lists is fetched before anything is written, so a site that fails
		/// changes nothing; the weeks then go through OfflineUpdate's sort of Data List.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			label1.Text = "Загрузка...";
			label1.Refresh();
			Dictionary<string, string> weeks = new Dictionary<string, string>();
			try
			{
				foreach (string line in Загрузить("Data List.txt").Split('\n'))
					if (line.Trim() != "" && !weeks.ContainsKey(line.Trim()))
						weeks.Add(line.Trim(), Загрузить(line.Trim() + ".txt"));
			}
			catch (WebException ex)
			{
				label1.Text = "Сайт не отвечает: " + ex.Message;
				return;
			}
			foreach (KeyValuePair<string, string> week in weeks)
				File.WriteAllText(Application.StartupPath + "\\DataBase\\" + week.Key + ".txt", week.Value, Encoding.Default);
			Options o = new Options();
			FEServerConfig.LoadSettings(ref o);
			o.Время_посл_онлайн_обновл = DateTime.Now;
			FEServerConfig.CreateSettings(o);
			using (OfflineUpdate off = new OfflineUpdate(form1))
			{
				File.AppendAllText(off.PATH_FILE, "\r\n" + string.Join("\r\n", new List<string>(weeks.Keys).ToArray()));
				off.Сортировка_списка_обновления();
			}
			label1.Text = "Загружено недель: " + weeks.Count;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			button2 = new Button();
			label1 = new Label();
			SuspendLayout();
			this.label1.BackColor = Color.Transparent;
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(326, 60);
			this.label1.Text = "Программа передач будет загружена с сайта.";
			this.button2.Location = new Point(100, 80);
			this.button2.Name = "button2";
			this.button2.Size = new Size(150, 23);
			this.button2.Click += new EventHandler(this.button2_Click);
			this.ClientSize = new Size(350, 120);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button2);
			this.Name = "DownloadBase";
			this.Text = "Загрузка телепередач";
			ResumeLayout(false);
		}
		#endregion
	}
}
