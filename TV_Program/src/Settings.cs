/*
 * Settings dialog: on Load it copies the stored Options and the channel list into its controls,
 * and on OK it writes them back and refreshes the main window. Options are read and written with
 * FEServerConfig.LoadSettings and CreateSettings. The channel list comes from Channel List.txt,
 * one row per line, and each row keeps its raw line in Tag. Channel edits rewrite fixed-width
 * fields of that Tag in place, while renames are only queued and are applied on OK. Controls that
 * change the newspaper's look redraw its preview through Эмулятор_газеты, which receives this
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// Настройки: параметры из config.xml, шрифты списка, газета (с эмулятором) и список каналов.
	/// OK сохраняет всё и обновляет главное окно, Отмена ничего не сохраняет.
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
		private CheckBox checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox10, checkBox11, checkBox12, checkBox13, checkBox14;
		private Button button1, button2, button3, button4, button5, button6, button7, button8, button9;
		private Label label1, label2, label3, label4, label5, label6, label7;
		private ComboBox comboBox1;
		private NumericUpDown numericUpDown1;
		private ListView listView1;
		private ColumnHeader columnHeader1, columnHeader2;
		private TextBox textBox1;
		private FontDialog fontDialog1, fontDialog2;
		private ColorDialog colorDialog1, colorDialog2;
		private OpenFileDialog openFileDialog1;
		/// <summary>
		/// Owns contextMenuStrip1, which is created with it; Dispose releases it.
		/// </summary>
		private IContainer components = null;
		private Form1 form1;
		// Переименования каналов (исходное имя, новое имя), выполняются по OK.
		private List<string[]> Переименования = new List<string[]>();

		public Settings(Form1 form)
		{
			InitializeComponent();
			form1 = form;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The preview controls are wired to Обновить_эмулятор. radioButton2 needs no handler:
		/// checking it unchecks radioButton1, which raises radioButton1's CheckedChanged.
		/// numericUpDown1 is not wired, so changing the column count does not redraw the preview.
		/// trackBar2's maximum is the cover count reported by SkinLibrary.Form_Image.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			tabControl1 = new TabControl();
			tabPage1 = new TabPage(); tabPage2 = new TabPage(); tabPage3 = new TabPage(); tabPage4 = new TabPage(); tabPage5 = new TabPage();
			pictureBox1 = new PictureBox(); pictureBox3 = new PictureBox();
			panel3 = new Panel();
			checkBox1 = new CheckBox(); checkBox2 = new CheckBox(); checkBox3 = new CheckBox(); checkBox4 = new CheckBox(); checkBox5 = new CheckBox();
			checkBox6 = new CheckBox(); checkBox7 = new CheckBox(); checkBox8 = new CheckBox(); checkBox9 = new CheckBox(); checkBox10 = new CheckBox();
			checkBox11 = new CheckBox(); checkBox12 = new CheckBox(); checkBox13 = new CheckBox(); checkBox14 = new CheckBox();
			radioButton1 = new RadioButton(); radioButton2 = new RadioButton();
			trackBar1 = new TrackBar(); trackBar2 = new TrackBar();
			comboBox1 = new ComboBox(); comboBox2 = new ComboBox();
			numericUpDown1 = new NumericUpDown();
			button1 = new Button(); button2 = new Button(); button3 = new Button(); button4 = new Button(); button5 = new Button();
			button6 = new Button(); button7 = new Button(); button8 = new Button(); button9 = new Button();
			label1 = new Label(); label2 = new Label(); label3 = new Label(); label4 = new Label(); label5 = new Label(); label6 = new Label(); label7 = new Label();
			listView1 = new ListView();
			columnHeader1 = new ColumnHeader(); columnHeader2 = new ColumnHeader();
			textBox1 = new TextBox();
			fontDialog1 = new FontDialog(); fontDialog2 = new FontDialog(); fontDialog3 = new FontDialog(); fontDialog4 = new FontDialog();
			colorDialog1 = new ColorDialog(); colorDialog2 = new ColorDialog();
			openFileDialog1 = new OpenFileDialog();
			contextMenuStrip1 = new ContextMenuStrip(components);
			редактироватьToolStripMenuItem = new ToolStripMenuItem();
			удалитьКаналИзСпискаToolStripMenuItem = new ToolStripMenuItem();
			сменитьЛоготипToolStripMenuItem = new ToolStripMenuItem();
			установитьСдвигПоВремениToolStripMenuItem = new ToolStripMenuItem();
			очиститьЧасПоясаДляВсехКаналовToolStripMenuItem = new ToolStripMenuItem();
			tabControl1.SuspendLayout();
			contextMenuStrip1.SuspendLayout();
			((ISupportInitialize)(pictureBox1)).BeginInit();
			((ISupportInitialize)(pictureBox3)).BeginInit();
			((ISupportInitialize)(trackBar1)).BeginInit();
			((ISupportInitialize)(trackBar2)).BeginInit();
			((ISupportInitialize)(numericUpDown1)).BeginInit();
			SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new Control[] { tabPage1, tabPage2, tabPage3, tabPage4, tabPage5 });
			this.tabControl1.Location = new Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new Size(560, 385);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new Control[] { checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox10, checkBox11, checkBox12, label1 });
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Text = "Общие";
			// 
			// checkBox1 … checkBox12
			// 
			this.checkBox1.Location = new Point(10, 10);
			this.checkBox1.Size = new Size(530, 20);
			this.checkBox1.Text = "Показывать \"[Подробно...]\" у передач с описанием";
			this.checkBox2.Location = new Point(10, 34);
			this.checkBox2.Size = new Size(530, 20);
			this.checkBox2.Text = "Сворачивать в трей";
			this.checkBox3.Location = new Point(10, 58);
			this.checkBox3.Size = new Size(530, 20);
			this.checkBox3.Text = "Показывать в трее выбранное событие";
			this.checkBox4.Location = new Point(10, 82);
			this.checkBox4.Size = new Size(530, 20);
			this.checkBox4.Text = "Только предыдущая, текущая и следующая недели";
			this.checkBox5.Location = new Point(10, 106);
			this.checkBox5.Size = new Size(530, 20);
			this.checkBox5.Text = "Удалять прошедшие напоминания";
			this.checkBox6.Location = new Point(10, 130);
			this.checkBox6.Size = new Size(530, 20);
			this.checkBox6.Text = "Запоминать размер и положение окна";
			this.checkBox10.Location = new Point(10, 154);
			this.checkBox10.Size = new Size(530, 20);
			this.checkBox10.Text = "Поиск по каналам *";
			this.checkBox11.Location = new Point(10, 178);
			this.checkBox11.Size = new Size(530, 20);
			this.checkBox11.Text = "Показывать миллисекунды *";
			this.checkBox12.Location = new Point(10, 202);
			this.checkBox12.Size = new Size(530, 20);
			this.checkBox12.Text = "Выбор канала с цифровой клавиатуры";
			// 
			// label1
			// 
			this.label1.Location = new Point(10, 330);
			this.label1.Size = new Size(530, 20);
			this.label1.Text = "* и шрифты списка вступают в силу при следующем запуске программы";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new Control[] { button1, button2, checkBox13, button3, checkBox14, button4 });
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Text = "Список";
			// 
			// button1, button2
			// 
			this.button1.Location = new Point(10, 10);
			this.button1.Size = new Size(160, 24);
			this.button1.Text = "Шрифт времени...";
			this.button1.Click += new EventHandler(this.button1_Click);
			this.button2.Location = new Point(180, 10);
			this.button2.Size = new Size(160, 24);
			this.button2.Text = "Шрифт передач...";
			this.button2.Click += new EventHandler(this.button2_Click);
			// 
			// checkBox13, button3, checkBox14, button4
			// 
			this.checkBox13.Location = new Point(10, 50);
			this.checkBox13.Size = new Size(330, 20);
			this.checkBox13.Text = "Подсвечивать прошедшие передачи";
			this.button3.Location = new Point(350, 48);
			this.button3.Size = new Size(40, 24);
			this.button3.Click += new EventHandler(this.button3_Click);
			this.checkBox14.Location = new Point(10, 80);
			this.checkBox14.Size = new Size(330, 20);
			this.checkBox14.Text = "Через строку другим цветом";
			this.button4.Location = new Point(350, 78);
			this.button4.Size = new Size(40, 24);
			this.button4.Click += new EventHandler(this.button4_Click);
			// 
			// fontDialog1 … fontDialog4
			// 
			this.fontDialog1.ShowColor = true;
			this.fontDialog2.ShowColor = true;
			this.fontDialog3.ShowColor = true;
			this.fontDialog4.ShowColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.AddRange(new Control[] { panel3, pictureBox3, checkBox7, checkBox8, checkBox9, radioButton1, radioButton2, label2, trackBar1,
				label3, trackBar2, label4, comboBox2, button5, button6, label5, numericUpDown1 });
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Text = "Газета";
			// 
			// panel3 (дата эмулятора, над pictureBox3)
			// 
			this.panel3.Location = new Point(8, 9);
			this.panel3.Name = "panel3";
			this.panel3.Size = new Size(252, 22);
			this.panel3.Visible = false;
			// 
			// pictureBox3 (эмулятор газеты)
			// 
			this.pictureBox3.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBox3.Location = new Point(8, 8);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new Size(262, 340);
			// 
			// checkBox7, checkBox8, checkBox9
			// 
			this.checkBox7.Location = new Point(280, 8);
			this.checkBox7.Size = new Size(260, 20);
			this.checkBox7.Text = "Логотипы каналов";
			this.checkBox7.CheckedChanged += new EventHandler(this.Обновить_эмулятор);
			this.checkBox8.Location = new Point(280, 30);
			this.checkBox8.Size = new Size(260, 20);
			this.checkBox8.Text = "Дата";
			this.checkBox8.CheckedChanged += new EventHandler(this.Обновить_эмулятор);
			this.checkBox9.Location = new Point(280, 52);
			this.checkBox9.Size = new Size(260, 20);
			this.checkBox9.Text = "Подсвечивать время:";
			this.checkBox9.CheckedChanged += new EventHandler(this.Обновить_эмулятор);
			// 
			// radioButton1, radioButton2
			// 
			this.radioButton1.Location = new Point(296, 74);
			this.radioButton1.Size = new Size(120, 20);
			this.radioButton1.Text = "горизонтально";
			this.radioButton1.CheckedChanged += new EventHandler(this.Обновить_эмулятор);
			this.radioButton2.Location = new Point(416, 74);
			this.radioButton2.Size = new Size(120, 20);
			this.radioButton2.Text = "вертикально";
			// 
			// label2, trackBar1 (высота логотипа, %; ниже 24 % стиль "Медведь" не рисуется)
			// 
			this.label2.Location = new Point(280, 102);
			this.label2.Size = new Size(260, 16);
			this.label2.Text = "Высота логотипа, %";
			this.trackBar1.Location = new Point(280, 118);
			this.trackBar1.Maximum = 100;
			this.trackBar1.Minimum = 25;
			this.trackBar1.Size = new Size(260, 45);
			this.trackBar1.TickFrequency = 5;
			this.trackBar1.Value = 70;
			this.trackBar1.ValueChanged += new EventHandler(this.Обновить_эмулятор);
			// 
			// label3, trackBar2 (обложка)
			// 
			this.label3.Location = new Point(280, 162);
			this.label3.Size = new Size(260, 16);
			this.label3.Text = "Обложка";
			this.trackBar2.Location = new Point(280, 178);
			this.trackBar2.Maximum = new SkinLibrary.Form_Image().Кол_обложек_для_Газеты;
			this.trackBar2.Minimum = 1;
			this.trackBar2.Size = new Size(260, 45);
			this.trackBar2.ValueChanged += new EventHandler(this.Обновить_эмулятор);
			// 
			// label4, comboBox2 (стиль)
			// 
			this.label4.Location = new Point(280, 228);
			this.label4.Size = new Size(70, 16);
			this.label4.Text = "Стиль";
			this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox2.Items.AddRange(new object[] { "По умолчанию", "Антенна", "Медведь", "Наш край", "Час пик" });
			this.comboBox2.Location = new Point(350, 225);
			this.comboBox2.Size = new Size(190, 21);
			this.comboBox2.SelectedIndexChanged += new EventHandler(this.Обновить_эмулятор);
			// 
			// button5, button6
			// 
			this.button5.Location = new Point(280, 256);
			this.button5.Size = new Size(128, 24);
			this.button5.Text = "Шрифт каналов...";
			this.button5.Click += new EventHandler(this.button5_Click);
			this.button6.Location = new Point(412, 256);
			this.button6.Size = new Size(128, 24);
			this.button6.Text = "Шрифт событий...";
			this.button6.Click += new EventHandler(this.button6_Click);
			// 
			// label5, numericUpDown1 (колонок в газете)
			// 
			this.label5.Location = new Point(280, 294);
			this.label5.Size = new Size(150, 16);
			this.label5.Text = "Колонок в газете";
			this.numericUpDown1.Location = new Point(440, 291);
			this.numericUpDown1.Maximum = 10;
			this.numericUpDown1.Minimum = 1;
			this.numericUpDown1.Size = new Size(60, 20);
			this.numericUpDown1.Value = 4;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.AddRange(new Control[] { listView1, label6, comboBox1 });
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Text = "Каналы";
			// 
			// listView1 ("+" — показывать канал)
			// 
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2 });
			this.listView1.ContextMenuStrip = this.contextMenuStrip1;
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new Point(8, 8);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new Size(535, 310);
			this.listView1.View = View.Details;
			this.columnHeader1.Text = "Канал";
			this.columnHeader1.Width = 420;
			this.columnHeader2.Text = "Сдвиг, ч";
			this.columnHeader2.Width = 80;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { редактироватьToolStripMenuItem, удалитьКаналИзСпискаToolStripMenuItem,
				сменитьЛоготипToolStripMenuItem, установитьСдвигПоВремениToolStripMenuItem, очиститьЧасПоясаДляВсехКаналовToolStripMenuItem });
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.редактироватьToolStripMenuItem.Text = "Переименовать...";
			this.редактироватьToolStripMenuItem.Click += new EventHandler(this.редактироватьToolStripMenuItem_Click);
			this.удалитьКаналИзСпискаToolStripMenuItem.Text = "Удалить канал из списка";
			this.удалитьКаналИзСпискаToolStripMenuItem.Click += new EventHandler(this.удалитьКаналИзСпискаToolStripMenuItem_Click);
			this.сменитьЛоготипToolStripMenuItem.Text = "Сменить логотип...";
			this.сменитьЛоготипToolStripMenuItem.Click += new EventHandler(this.сменитьЛоготипToolStripMenuItem_Click);
			this.установитьСдвигПоВремениToolStripMenuItem.Text = "Установить сдвиг по времени...";
			this.установитьСдвигПоВремениToolStripMenuItem.Click += new EventHandler(this.установитьСдвигПоВремениToolStripMenuItem_Click);
			this.очиститьЧасПоясаДляВсехКаналовToolStripMenuItem.Text = "Очистить сдвиг для всех каналов";
			this.очиститьЧасПоясаДляВсехКаналовToolStripMenuItem.Click += new EventHandler(this.очиститьЧасПоясаДляВсехКаналовToolStripMenuItem_Click);
			// 
			// label6, comboBox1 (Часовой_пояс: индекс 13 — без сдвига)
			// 
			this.label6.Location = new Point(8, 330);
			this.label6.Size = new Size(220, 16);
			this.label6.Text = "Часовой пояс (сдвиг всех каналов, ч)";
			this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox1.Items.AddRange(new object[] { "-13", "-12", "-11", "-10", "-9", "-8", "-7", "-6", "-5", "-4", "-3", "-2", "-1", "0",
				"+1", "+2", "+3", "+4", "+5", "+6", "+7", "+8", "+9", "+10", "+11", "+12", "+13" });
			this.comboBox1.Location = new Point(230, 327);
			this.comboBox1.Size = new Size(60, 21);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.AddRange(new Control[] { label7, textBox1, button7, pictureBox1 });
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Text = "Напоминания";
			// 
			// label7, textBox1, button7 (Звук_напоминания)
			// 
			this.label7.Location = new Point(10, 10);
			this.label7.Size = new Size(300, 16);
			this.label7.Text = "Звук напоминания (WAV)";
			this.textBox1.Location = new Point(10, 28);
			this.textBox1.Size = new Size(490, 20);
			this.button7.Location = new Point(505, 26);
			this.button7.Size = new Size(35, 23);
			this.button7.Text = "...";
			this.button7.Click += new EventHandler(this.button7_Click);
			this.openFileDialog1.Filter = "Звук (*.wav)|*.wav";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new Point(10, 60);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(530, 285);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			// 
			// button8, button9
			// 
			this.button8.DialogResult = DialogResult.OK;
			this.button8.Location = new Point(390, 392);
			this.button8.Size = new Size(75, 24);
			this.button8.Text = "OK";
			this.button8.Click += new EventHandler(this.button8_Click);
			this.button9.DialogResult = DialogResult.Cancel;
			this.button9.Location = new Point(475, 392);
			this.button9.Size = new Size(75, 24);
			this.button9.Text = "Отмена";
			// 
			// Settings
			// 
			this.AcceptButton = this.button8;
			this.CancelButton = this.button9;
			this.ClientSize = new Size(560, 424);
			this.Controls.AddRange(new Control[] { tabControl1, button8, button9 });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Settings";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Настройки";
			this.Load += new EventHandler(this.Settings_Load);
			tabControl1.ResumeLayout(false);
			contextMenuStrip1.ResumeLayout(false);
			((ISupportInitialize)(pictureBox1)).EndInit();
			((ISupportInitialize)(pictureBox3)).EndInit();
			((ISupportInitialize)(trackBar1)).EndInit();
			((ISupportInitialize)(trackBar2)).EndInit();
			((ISupportInitialize)(numericUpDown1)).EndInit();
			ResumeLayout(false);
		}
		#endregion

		// Заполняет окно из config.xml и списка каналов, затем рисует эмулятор газеты.
		private void Settings_Load(object sender, EventArgs e)
		{
			// LoadSettings fills the fresh Options by reference.
			Options o = new Options();
			FEServerConfig.LoadSettings(ref o);
			checkBox1.Checked = o.Показывать_доп_инф_о_фильмах;
			checkBox2.Checked = o.Сворачивать_в_трей;
			checkBox3.Checked = o.Отображать_каждое_событие_в_трее;
			checkBox4.Checked = o.Отображать_пред_текущ_послед_недели;
			checkBox5.Checked = o.Автоудаление_прошедших_напоминаний;
			checkBox6.Checked = o.Сохранить_параметры_окна;
			checkBox10.Checked = o.Отображать_Поиск_по_каналам;
			checkBox11.Checked = o.Показывать_миллисекунды;
			checkBox12.Checked = o.Пульт_управлен_вкл_выкл;

			fontDialog1.Font = Шрифт(o.Font_Name, o.Font_Size, o.Font_Bold, o.Font_Italic, o.Font_Underline, o.Font_Strikeout, o.Font_GdiCharSet, o.Font_VerticalFont);
			fontDialog1.Color = Color.FromName(o.Font_Color);
			fontDialog2.Font = Шрифт(o.Font_Name_Event, o.Font_Size_Event, o.Font_Bold_Event, o.Font_Italic_Event, o.Font_Underline_Event, o.Font_Strikeout_Event,
				o.Font_GdiCharSet_Event, o.Font_VerticalFont_Event);
			fontDialog2.Color = Color.FromName(o.Font_Color_Event);
			checkBox13.Checked = o.Подсвечивать_прош_события;
			// One ARGB value sets both the colour dialog's starting colour and the button used as
			// its swatch.
			button3.BackColor = colorDialog1.Color = Color.FromArgb(o.Подсвечивать_прош_события_ЦВЕТ);
			checkBox14.Checked = o.Подсвечивать_прош_события_Черезстрочно;
			button4.BackColor = colorDialog2.Color = Color.FromArgb(o.Подсвечивать_прош_события_Черезстрочно_ЦВЕТ);

			fontDialog3.Font = Шрифт(o.Font_Name_NEWSPAPeR_Kanal, o.Font_Size_NEWSPAPeR_Kanal, o.Font_Bold_NEWSPAPeR_Kanal, o.Font_Italic_NEWSPAPeR_Kanal,
				o.Font_Underline_NEWSPAPeR_Kanal, o.Font_Strikeout_NEWSPAPeR_Kanal, o.Font_GdiCharSet_NEWSPAPeR_Kanal, o.Font_VerticalFont_NEWSPAPeR_Kanal);
			fontDialog3.Color = Color.FromName(o.Font_Color_NEWSPAPeR_Kanal);
			fontDialog4.Font = Шрифт(o.Font_Name_NEWSPAPeR_Time_Event, o.Font_Size_NEWSPAPeR_Time_Event, o.Font_Bold_NEWSPAPeR_Time_Event, o.Font_Italic_NEWSPAPeR_Time_Event,
				o.Font_Underline_NEWSPAPeR_Time_Event, o.Font_Strikeout_NEWSPAPeR_Time_Event, o.Font_GdiCharSet_NEWSPAPeR_Time_Event, o.Font_VerticalFont_NEWSPAPeR_Time_Event);
			fontDialog4.Color = Color.FromName(o.Font_Color_NEWSPAPeR_Time_Event);
			checkBox7.Checked = o.Отображать_логотип_в_Газете;
			checkBox8.Checked = o.Отображать_дату_в_Газете;
			checkBox9.Checked = o.Подсвечивать_время_в_Газете;
			radioButton1.Checked = o.Горизонтальный_градиент_под_временем;
			radioButton2.Checked = !o.Горизонтальный_градиент_под_временем;
			// The stored percentage must lie in the trackbar's range of 25 to 100, or the Value
			// setter throws.
			trackBar1.Value = o.Процент_высоты_логотипа;
			// Как и при показе газеты, номер больше числа обложек означает последнюю.
			trackBar2.Value = Math.Min(o.Задний_фон_газеты, trackBar2.Maximum);
			// Style indexes follow comboBox2's item order, 0 to 4.
			comboBox2.SelectedIndex = o.Стиль_отображения_газеты;
			numericUpDown1.Value = o.Кол_во_колонок_отображенияв_Газете;

			// comboBox1 lists -13 to +13, so index i means a shift of i - 13 hours: index 13 is 0
			// and index 16 is +3.
			comboBox1.SelectedIndex = o.Часовой_пояс;
			textBox1.Text = o.Звук_напоминания;

			// Строка списка каналов: [0] '+' показывать, [1..4] номер логотипа, [5..7] сдвиг в часах,
			// [8] клавиша пульта, [9..] исходное имя канала. Строка хранится в Tag.
			listView1.SmallImageList = form1.imageList1;
			Переименование_каналов ПК = new Переименование_каналов();
			foreach (string str in File.ReadAllLines(Application.StartupPath + "\\DataBase\\Channel List.txt", Encoding.Default))
				if (str != "")
				{
					// For the line "+0012+031Name", the row shows the display name mapped from
					// "Name", logo image 12 and shift "+03", and is checked.
					ListViewItem item = listView1.Items.Add(ПК.Найти_соответствие(str.Remove(0, 9), true), Convert.ToInt32(str.Substring(1, 4)));
					item.SubItems.Add(str.Substring(5, 3));
					item.Checked = str[0] == '+';
					// The menu edits change this raw line, and OK writes it back.
					item.Tag = str;
				}
			// The handlers wired in InitializeComponent already fire while the values above are
			// being set, part-way through loading; this last call draws the preview once every
			// control holds its stored value.
			Обновить_эмулятор(sender, e);
		}

		// Флаги стиля объединяются, как при чтении настроек.
		private static Font Шрифт(string Name, float Size, bool Bold, bool Italic, bool Underline, bool Strikeout, byte GdiCharSet, bool VerticalFont)
		{
			FontStyle fontStyle = FontStyle.Regular;
			if (Strikeout) fontStyle |= FontStyle.Strikeout;
			if (Underline) fontStyle |= FontStyle.Underline;
			if (Italic) fontStyle |= FontStyle.Italic;
			if (Bold) fontStyle |= FontStyle.Bold;
			// The size is taken in points.
			return new Font(Name, Size, fontStyle, GraphicsUnit.Point, GdiCharSet, VerticalFont);
		}

		/// <summary>
		/// The parameters run Name, Size, Bold, GdiCharSet, VerticalFont, Italic, Strikeout,
		/// Underline, Color, which is not Шрифт's order, so callers must pass the Options fields in
		/// this order.
		/// </summary>
		private static void Сохранить_шрифт(FontDialog fd, ref string Name, ref float Size, ref bool Bold, ref byte GdiCharSet, ref bool VerticalFont,
			ref bool Italic, ref bool Strikeout, ref bool Underline, ref string Color)
		{
			Name = fd.Font.Name; Size = fd.Font.Size; Bold = fd.Font.Bold; GdiCharSet = fd.Font.GdiCharSet; VerticalFont = fd.Font.GdiVerticalFont;
			Italic = fd.Font.Italic; Strikeout = fd.Font.Strikeout; Underline = fd.Font.Underline; Color = fd.Color.Name;
		}

		private void Обновить_эмулятор(object sender, EventArgs e)
		{
			// Builds a new Эмулятор_газеты over this form on every change and asks it to draw the
			// preview.
			new Эмулятор_газеты(this).Отобразить_газету_в_эмуляторе();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// The result is not checked: a cancelled dialog keeps its font, and the font is read
			// only on OK. The list fonts do not touch the preview.
			fontDialog1.ShowDialog();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			fontDialog2.ShowDialog();
		}

		private void button3_Click(object sender, EventArgs e)
		{
			// The picked colour stays in the dialog, where OK reads it; the button only shows it.
			if (colorDialog1.ShowDialog() == DialogResult.OK) button3.BackColor = colorDialog1.Color;
		}

		private void button4_Click(object sender, EventArgs e)
		{
			if (colorDialog2.ShowDialog() == DialogResult.OK) button4.BackColor = colorDialog2.Color;
		}

		private void button5_Click(object sender, EventArgs e)
		{
			// Only the two newspaper fonts affect the preview, so only they redraw it.
			if (fontDialog3.ShowDialog() == DialogResult.OK) Обновить_эмулятор(sender, e);
		}

		private void button6_Click(object sender, EventArgs e)
		{
			if (fontDialog4.ShowDialog() == DialogResult.OK) Обновить_эмулятор(sender, e);
		}

		private void button7_Click(object sender, EventArgs e)
		{
			// Opens the dialog at the current sound path.
			openFileDialog1.FileName = textBox1.Text;
			if (openFileDialog1.ShowDialog() == DialogResult.OK) textBox1.Text = openFileDialog1.FileName;
		}

		// Маленькое окно ввода строки; null, если ввод отменён.
		private string Запрос(string Заголовок, string Значение)
		{
			// The buttons close the dialog through their DialogResult, and AcceptButton and
			// CancelButton map Enter and Esc to them.
			Form f = new Form(); TextBox t = new TextBox(); Button ok = new Button(), cancel = new Button();
			t.SetBounds(10, 10, 280, 20); t.Text = Значение;
			ok.SetBounds(134, 40, 75, 24); ok.Text = "OK"; ok.DialogResult = DialogResult.OK;
			cancel.SetBounds(215, 40, 75, 24); cancel.Text = "Отмена"; cancel.DialogResult = DialogResult.Cancel;
			f.Controls.AddRange(new Control[] { t, ok, cancel });
			f.AcceptButton = ok; f.CancelButton = cancel; f.Text = Заголовок; f.ClientSize = new Size(300, 74);
			f.FormBorderStyle = FormBorderStyle.FixedDialog; f.StartPosition = FormStartPosition.CenterParent; f.ShowInTaskbar = false;
			// The text is read inside the using block, before the form and its text box are
			// disposed.
			using (f)
				return f.ShowDialog(this) == DialogResult.OK ? t.Text : null;
		}

		// Заменяет часть строки списка каналов (в Tag) с позиции start.
		private static void Поменять(ListViewItem item, int start, string value)
		{
			// Exactly value.Length characters are replaced, so value must be as wide as the field:
			// Поменять(item, 5, "-02") turns "+0012+03…" into "+0012-02…".
			item.Tag = ((string)item.Tag).Remove(start, value.Length).Insert(start, value);
		}

		private void редактироватьToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// MultiSelect is off, so at most one row is selected.
			if (listView1.SelectedItems.Count == 0) return;
			ListViewItem item = listView1.SelectedItems[0];
			string Имя = Запрос("Название канала (пусто — исходное)", item.Text);
			// null means the prompt was cancelled. An empty name means going back to the original
			// name, which the row then shows.
			if (Имя == null) return;
			string Исходное = ((string)item.Tag).Remove(0, 9);
			// Queued under the original name taken from Tag and applied only on OK.
			Переименования.Add(new string[] { Исходное, Имя });
			item.Text = Имя == "" ? Исходное : Имя;
		}

		private void удалитьКаналИзСпискаToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A removed row is left out when OK rewrites Channel List.txt.
			if (listView1.SelectedItems.Count != 0) listView1.Items.Remove(listView1.SelectedItems[0]);
		}

		private void сменитьЛоготипToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (listView1.SelectedItems.Count == 0) return;
			ListViewItem item = listView1.SelectedItems[0];
			int n;
			// A cancelled prompt gives null, which TryParse rejects; numbers outside 0 to
			// Preview.Count are ignored.
			if (!int.TryParse(Запрос("Номер логотипа (0 — без логотипа)", item.ImageIndex.ToString()), out n) || n < 0 || n > new Preview.Preview().Count) return;
			// D4 keeps the field four characters wide: 7 becomes "0007".
			Поменять(item, 1, n.ToString("D4"));
			item.ImageIndex = n;
		}

		private void установитьСдвигПоВремениToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (listView1.SelectedItems.Count == 0) return;
			ListViewItem item = listView1.SelectedItems[0];
			int h;
			// A shift outside -23 to +23 hours, or a cancelled prompt, leaves the row unchanged.
			if (!int.TryParse(Запрос("Сдвиг по времени, ч", item.SubItems[1].Text), out h) || h < -23 || h > 23) return;
			// The format keeps three characters with a sign: 3 gives "+03", -5 gives "-05" and 0
			// gives "+00".
			Поменять(item, 5, h.ToString("+00;-00"));
			item.SubItems[1].Text = h.ToString("+00;-00");
		}

		private void очиститьЧасПоясаДляВсехКаналовToolStripMenuItem_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in listView1.Items)
			{
				// Resets both the stored line and the shown column of every channel.
				Поменять(item, 5, "+00");
				item.SubItems[1].Text = "+00";
			}
		}

		// OK: config.xml читается заново (схему и окно пишет Form1), в него пишутся значения окна;
		// затем переименования и список каналов, и главное окно обновляется.
		private void button8_Click(object sender, EventArgs e)
		{
			Options o = new Options();
			// Fields this dialog does not show keep the values just read.
			FEServerConfig.LoadSettings(ref o);
			o.Показывать_доп_инф_о_фильмах = checkBox1.Checked;
			o.Сворачивать_в_трей = checkBox2.Checked;
			o.Отображать_каждое_событие_в_трее = checkBox3.Checked;
			o.Отображать_пред_текущ_послед_недели = checkBox4.Checked;
			o.Автоудаление_прошедших_напоминаний = checkBox5.Checked;
			o.Сохранить_параметры_окна = checkBox6.Checked;
			o.Отображать_Поиск_по_каналам = checkBox10.Checked;
			o.Показывать_миллисекунды = checkBox11.Checked;
			o.Пульт_управлен_вкл_выкл = checkBox12.Checked;

			Сохранить_шрифт(fontDialog1, ref o.Font_Name, ref o.Font_Size, ref o.Font_Bold, ref o.Font_GdiCharSet, ref o.Font_VerticalFont,
				ref o.Font_Italic, ref o.Font_Strikeout, ref o.Font_Underline, ref o.Font_Color);
			Сохранить_шрифт(fontDialog2, ref o.Font_Name_Event, ref o.Font_Size_Event, ref o.Font_Bold_Event, ref o.Font_GdiCharSet_Event, ref o.Font_VerticalFont_Event,
				ref o.Font_Italic_Event, ref o.Font_Strikeout_Event, ref o.Font_Underline_Event, ref o.Font_Color_Event);
			o.Подсвечивать_прош_события = checkBox13.Checked;
			o.Подсвечивать_прош_события_ЦВЕТ = colorDialog1.Color.ToArgb();
			o.Подсвечивать_прош_события_Черезстрочно = checkBox14.Checked;
			o.Подсвечивать_прош_события_Черезстрочно_ЦВЕТ = colorDialog2.Color.ToArgb();

			Сохранить_шрифт(fontDialog3, ref o.Font_Name_NEWSPAPeR_Kanal, ref o.Font_Size_NEWSPAPeR_Kanal, ref o.Font_Bold_NEWSPAPeR_Kanal,
				ref o.Font_GdiCharSet_NEWSPAPeR_Kanal, ref o.Font_VerticalFont_NEWSPAPeR_Kanal, ref o.Font_Italic_NEWSPAPeR_Kanal,
				ref o.Font_Strikeout_NEWSPAPeR_Kanal, ref o.Font_Underline_NEWSPAPeR_Kanal, ref o.Font_Color_NEWSPAPeR_Kanal);
			Сохранить_шрифт(fontDialog4, ref o.Font_Name_NEWSPAPeR_Time_Event, ref o.Font_Size_NEWSPAPeR_Time_Event, ref o.Font_Bold_NEWSPAPeR_Time_Event,
				ref o.Font_GdiCharSet_NEWSPAPeR_Time_Event, ref o.Font_VerticalFont_NEWSPAPeR_Time_Event, ref o.Font_Italic_NEWSPAPeR_Time_Event,
				ref o.Font_Strikeout_NEWSPAPeR_Time_Event, ref o.Font_Underline_NEWSPAPeR_Time_Event, ref o.Font_Color_NEWSPAPeR_Time_Event);
			o.Отображать_логотип_в_Газете = checkBox7.Checked;
			o.Отображать_дату_в_Газете = checkBox8.Checked;
			o.Подсвечивать_время_в_Газете = checkBox9.Checked;
			// radioButton2 is the opposite choice, so only radioButton1 is stored.
			o.Горизонтальный_градиент_под_временем = radioButton1.Checked;
			o.Процент_высоты_логотипа = trackBar1.Value;
			o.Задний_фон_газеты = trackBar2.Value;
			o.Стиль_отображения_газеты = comboBox2.SelectedIndex;
			o.Кол_во_колонок_отображенияв_Газете = (int)numericUpDown1.Value;

			// The index, 0 to 26, fits in a byte.
			o.Часовой_пояс = (byte)comboBox1.SelectedIndex;
			o.Звук_напоминания = textBox1.Text;
			FEServerConfig.CreateSettings(o);

			Переименование_каналов ПК = new Переименование_каналов();
			// Renames run in the order they were made.
			foreach (string[] p in Переименования)
				ПК.Переименовать_канал(p[0], p[1]);
			List<string> Строки = new List<string>();
			foreach (ListViewItem item in listView1.Items)
				Строки.Add((item.Checked ? "+" : "-") + ((string)item.Tag).Remove(0, 1));
			// WriteAllLines ends the file with a newline, and Load skips empty lines.
			File.WriteAllLines(Application.StartupPath + "\\DataBase\\Channel List.txt", Строки.ToArray(), Encoding.Default);

			// The main window reloads its week lists, and listBox1 is repainted with the new
			// settings.
			form1.Обновить_списки_недель(true);
			form1.listBox1.Refresh();
		}
	}
}
