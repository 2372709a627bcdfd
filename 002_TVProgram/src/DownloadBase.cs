using System;
using System.Drawing;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// Загрузка телепередач с сайта.
	/// </summary>
	public class DownloadBase : Form
	{
		public Button button2;
		private Form1 form1;

		public DownloadBase(Form1 form)
		{
			InitializeComponent();
			form1 = form;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			button2 = new Button();
			SuspendLayout();
			this.button2.Location = new Point(100, 80);
			this.button2.Name = "button2";
			this.button2.Size = new Size(150, 23);
			this.ClientSize = new Size(350, 120);
			this.Controls.Add(this.button2);
			this.Name = "DownloadBase";
			this.Text = "Загрузка телепередач";
			ResumeLayout(false);
		}
		#endregion
	}
}
