using System;
using System.Drawing;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// Обновление библиотеки логотипов.
	/// </summary>
	public class DownloadLogotypeBase : Form
	{
		public PictureBox pictureBox1;
		public Label label2;
		public GroupBox groupBox1;
		public Button button2;
		private Form1 form1;

		public DownloadLogotypeBase(Form1 form)
		{
			InitializeComponent();
			form1 = form;
		}

		public void Обновить_список()
		{
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			pictureBox1 = new PictureBox();
			label2 = new Label();
			groupBox1 = new GroupBox();
			button2 = new Button();
			SuspendLayout();
			this.pictureBox1.Location = new Point(12, 12);
			this.pictureBox1.Size = new Size(32, 32);
			this.button2.Location = new Point(100, 80);
			this.button2.Size = new Size(150, 23);
			this.label2.Location = new Point(12, 140);
			this.groupBox1.Location = new Point(12, 170);
			this.groupBox1.Size = new Size(326, 200);
			this.ClientSize = new Size(350, 380);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox1);
			this.Name = "DownloadLogotypeBase";
			this.Text = "Обновление библиотеки логотипов";
			ResumeLayout(false);
		}
		#endregion
	}
}
