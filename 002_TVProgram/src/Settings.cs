using System;
using System.Drawing;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// Настройки.
	/// </summary>
	public class Settings : Form
	{
		public TabControl tabControl1;
		public TabPage tabPage1, tabPage2, tabPage3, tabPage4, tabPage5;
		public PictureBox pictureBox1, pictureBox3;
		public Panel panel3;
		public CheckBox checkBox7, checkBox8, checkBox9;
		public RadioButton radioButton1, radioButton2;
		public TrackBar trackBar1, trackBar2;
		public ComboBox comboBox2;
		public FontDialog fontDialog3, fontDialog4;
		public ContextMenuStrip contextMenuStrip1;
		public ToolStripMenuItem редактироватьToolStripMenuItem, удалитьКаналИзСпискаToolStripMenuItem, сменитьЛоготипToolStripMenuItem,
			установитьСдвигПоВремениToolStripMenuItem, очиститьЧасПоясаДляВсехКаналовToolStripMenuItem;
		private Form1 form1;

		public Settings(Form1 form)
		{
			InitializeComponent();
			form1 = form;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			tabControl1 = new TabControl();
			tabPage1 = new TabPage(); tabPage2 = new TabPage(); tabPage3 = new TabPage(); tabPage4 = new TabPage(); tabPage5 = new TabPage();
			pictureBox1 = new PictureBox(); pictureBox3 = new PictureBox();
			panel3 = new Panel();
			checkBox7 = new CheckBox(); checkBox8 = new CheckBox(); checkBox9 = new CheckBox();
			radioButton1 = new RadioButton(); radioButton2 = new RadioButton();
			trackBar1 = new TrackBar(); trackBar2 = new TrackBar();
			comboBox2 = new ComboBox();
			fontDialog3 = new FontDialog(); fontDialog4 = new FontDialog();
			contextMenuStrip1 = new ContextMenuStrip();
			редактироватьToolStripMenuItem = new ToolStripMenuItem();
			удалитьКаналИзСпискаToolStripMenuItem = new ToolStripMenuItem();
			сменитьЛоготипToolStripMenuItem = new ToolStripMenuItem();
			установитьСдвигПоВремениToolStripMenuItem = new ToolStripMenuItem();
			очиститьЧасПоясаДляВсехКаналовToolStripMenuItem = new ToolStripMenuItem();
			SuspendLayout();
			this.tabControl1.Controls.AddRange(new Control[] { tabPage1, tabPage2, tabPage3, tabPage4, tabPage5 });
			this.tabControl1.Dock = DockStyle.Fill;
			this.ClientSize = new Size(560, 420);
			this.Controls.Add(this.tabControl1);
			this.Name = "Settings";
			this.Text = "Настройки";
			ResumeLayout(false);
		}
		#endregion
	}
}
