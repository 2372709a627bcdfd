using System;
using System.Drawing;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// The list of reminders in Reminders\Reminders List.txt.
	/// </summary>
	public class Reminders : Form
	{
		public ListView listView1;
		private Form1 form1;

		public Reminders(Form1 form)
		{
			InitializeComponent();
			form1 = form;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			listView1 = new ListView();
			SuspendLayout();
			this.listView1.Dock = DockStyle.Fill;
			this.listView1.Name = "listView1";
			this.listView1.View = View.Details;
			this.ClientSize = new Size(560, 300);
			this.Controls.Add(this.listView1);
			this.Name = "Reminders";
			this.Text = "Напоминания";
			ResumeLayout(false);
		}
		#endregion
	}
}
