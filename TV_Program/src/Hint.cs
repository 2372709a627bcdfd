using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// The film hint: Form1 keeps one instance, fills label1 and moves it beside the cursor.
	/// </summary>
	public class Hint : Form
	{
		public Label label1;
		public PictureBox pictureBox1;

		public Hint()
		{
			InitializeComponent();
		}

		// Shown beside the list without taking the focus from it.
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		// Mono does not tell the window manager of ShowWithoutActivation, so it activated the hint
		// as a new window, and the list's menu closed as the main window became active again: a
		// tool window (WS_EX_TOOLWINDOW) is not activated when it is shown.
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x80;
				return cp;
			}
		}

		// Mono focuses every form it shows, whatever ShowWithoutActivation says, so the control
		// that had the focus gets it back.
		protected override void SetVisibleCore(bool value)
		{
			Control had = null;
			foreach (Form f in Application.OpenForms)
				if (value && f != this && f.ContainsFocus)
					had = FocusedIn(f);
			base.SetVisibleCore(value);
			if (had != null)
				had.Focus();
		}

		static Control FocusedIn(Control c)
		{
			if (c.Focused)
				return c;
			foreach (Control k in c.Controls)
				if (k.ContainsFocus)
					return FocusedIn(k);
			return null;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			label1 = new Label();
			pictureBox1 = new PictureBox();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = Color.Transparent;
			this.label1.Location = new Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new Size(266, 104);
			this.label1.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Cursor = Cursors.Hand;
			this.pictureBox1.Location = new Point(280, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(16, 16);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
			// 
			// Hint
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.LightYellow;
			this.ClientSize = new Size(300, 120);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "Hint";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			this.FormClosing += new FormClosingEventHandler(this.Hint_FormClosing);
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			ResumeLayout(false);
		}
		#endregion

		private void pictureBox1_Click(object sender, EventArgs e)
		{
			Hide();
		}

		// Form1 reuses the one instance, so closing only hides it.
		private void Hint_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
