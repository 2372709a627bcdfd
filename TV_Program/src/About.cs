/*
 * Dialog that shows the product name and, from the constructor, the running assembly's version;
 * both Enter and the OK button close it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// О программе: the product name and the version of Short-TV.exe.
	/// </summary>
	public class About : Form
	{
		public Label label1;
		public Label label2;
		private Button button1;

		public About()
		{
			InitializeComponent();
			label2.Text = "Версия " + typeof(About).Assembly.GetName().Version;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			label1 = new Label();
			label2 = new Label();
			button1 = new Button();
			SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = Color.Transparent;
			this.label1.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(204)));
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new Size(266, 30);
			this.label1.TabIndex = 0;
			this.label1.Text = "Short-TV";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor = Color.Transparent;
			this.label2.Location = new Point(12, 50);
			this.label2.Name = "label2";
			this.label2.Size = new Size(266, 20);
			this.label2.TabIndex = 1;
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.OK;
			this.button1.Location = new Point(107, 82);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "OK";
			this.button1.Click += new EventHandler(this.button1_Click);
			// 
			// About
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(290, 117);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "О программе";
			ResumeLayout(false);
		}
		#endregion

		private void button1_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
