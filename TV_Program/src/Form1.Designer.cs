using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace TV_Program
{
    public partial class Form1 : Form
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem программаToolStripMenuItem;
        private ToolStripMenuItem настройкиToolStripMenuItem1;
        private ToolStripMenuItem напоминанияToolStripMenuItem1;
        private ToolStripMenuItem загрузкаТелепередачToolStripMenuItem1;
        private ToolStripMenuItem обновлениеOfflineToolStripMenuItem;
        private ToolStripMenuItem обновлениеБиблиотекиЛоготиповToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem выходToolStripMenuItem;
        private ToolStripMenuItem видToolStripMenuItem;
        private ToolStripMenuItem строкаПоискаToolStripMenuItem1;
        private ToolStripMenuItem панельКаналовToolStripMenuItem1;
        private ToolStripMenuItem слеваToolStripMenuItem1;
        private ToolStripMenuItem справаToolStripMenuItem1;
        private ToolStripMenuItem цветоваяСхемаToolStripMenuItem;
        private ToolStripMenuItem печатьToolStripMenuItem;
        private ToolStripMenuItem режимГазетаToolStripMenuItem;
        private ToolStripMenuItem печатьТекущегоКаналаToolStripMenuItem;
        private ToolStripMenuItem печатьВсехКаналовToolStripMenuItem;
        private ToolStripMenuItem печатьСейчасПоКаналамToolStripMenuItem;
        private ToolStripMenuItem настройкаПечатиToolStripMenuItem;
        private ToolStripMenuItem помощьToolStripMenuItem;
        private ToolStripMenuItem справкаToolStripMenuItem2;
        private ToolStripMenuItem оПрограммеToolStripMenuItem1;
        private ToolStrip toolStrip1;
        public ToolStripComboBox toolStripComboBox1;
        public ToolStripButton toolStripButton1;
        public ToolStripButton toolStripButton2;
        public ToolStripButton toolStripButton3;
        public ToolStripButton toolStripButton4;
        public ToolStripButton toolStripButton5;
        public ToolStripButton toolStripButton6;
        public ToolStripButton toolStripButton7;
        private ToolStrip toolStrip2;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripButton toolStripButton18;
        private ToolStripButton toolStripButton8;
        private SplitContainer splitContainer1;
        private Label label1;
        private Label label2;
        private Label label3;
        private PictureBox pictureBox1;
        public Button button1;
        private Button button2;
        public TreeView treeView1;
        public ImageList imageList1;
        private TextBox textBox1;
        private Button button4;
        private Button button5;
        public ListBox listBox1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem добавитьВНапоминанияToolStripMenuItem;
        private ToolStripComboBox toolStripComboBox2;
        private ToolStripMenuItem oKToolStripMenuItem;
        private ToolStripMenuItem списокНапоминанийToolStripMenuItem;
        private Panel panel1;
        private Label label4;
        private ComboBox comboBox2;
        private Label label5;
        private ComboBox comboBox3;
        private Button button3;
        private ToolStrip toolStrip3;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton11;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton13;
        private ToolStripButton toolStripButton14;
        private ToolStripButton toolStripButton15;
        private ToolStripButton toolStripButton16;
        private ToolStripButton toolStripButton17;
        private Label label6;
        private MaskedTextBox maskedTextBox1;
        private Label label7;
        private MaskedTextBox maskedTextBox2;
        private CheckBox checkBox1;
        private Timer timer1;
        private Timer timer2;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem развернутьToolStripMenuItem;
        private ToolStripMenuItem настройкиToolStripMenuItem;
        private ToolStripMenuItem напоминанияToolStripMenuItem;
        private ToolStripMenuItem загрузкаПрограммыТелепередачToolStripMenuItem;
        private ToolStripMenuItem отображатьКаждоеСобытиеВТрееToolStripMenuItem;
        private ToolStripMenuItem оПрограммеToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem выходToolStripMenuItem1;
        private FontDialog fontDialog1;
        private FontDialog fontDialog2;
        public PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;
        private PrintDialog printDialog1;

        // Печать "Газеты": the page image, the x offset of each page in it and the page counts.
        private int Print_Count = 0;
        public int Колво_страниц = 0;
        public int[] Mas_Print;
        public Bitmap Picture_Print;
        // true while listBox1 shows a channel's programme, false while it shows search results.
        public bool poisk_control = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // The Print button of Mono's preview (the first of its ToolBar) only writes "do print here",
        // and the preview leaves its own controller on the document: this prints it to the printer
        // as the button of Windows' preview does, then gives the preview's controller back.
        private void printPreviewDialog1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (((ToolBar)sender).Buttons.IndexOf(e.Button) != 0)
                return;
            PrintController preview = printDocument1.PrintController;
            printDocument1.PrintController = new StandardPrintController();
            printDocument1.Print();
            printDocument1.PrintController = preview;
        }

        // Mono's preview draws its pages again while it closes, from the job it showed, and shows
        // them for the next job: they are dropped when it opens.
        private void printPreviewDialog1_Shown(object sender, EventArgs e)
        {
            printPreviewDialog1.PrintPreviewControl.InvalidatePreview();
        }

        #region Код, автоматически созданный конструктором форм Windows

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new MenuStrip();
            this.программаToolStripMenuItem = new ToolStripMenuItem();
            this.настройкиToolStripMenuItem1 = new ToolStripMenuItem();
            this.напоминанияToolStripMenuItem1 = new ToolStripMenuItem();
            this.загрузкаТелепередачToolStripMenuItem1 = new ToolStripMenuItem();
            this.обновлениеOfflineToolStripMenuItem = new ToolStripMenuItem();
            this.обновлениеБиблиотекиЛоготиповToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.выходToolStripMenuItem = new ToolStripMenuItem();
            this.видToolStripMenuItem = new ToolStripMenuItem();
            this.строкаПоискаToolStripMenuItem1 = new ToolStripMenuItem();
            this.панельКаналовToolStripMenuItem1 = new ToolStripMenuItem();
            this.слеваToolStripMenuItem1 = new ToolStripMenuItem();
            this.справаToolStripMenuItem1 = new ToolStripMenuItem();
            this.цветоваяСхемаToolStripMenuItem = new ToolStripMenuItem();
            this.печатьToolStripMenuItem = new ToolStripMenuItem();
            this.режимГазетаToolStripMenuItem = new ToolStripMenuItem();
            this.печатьТекущегоКаналаToolStripMenuItem = new ToolStripMenuItem();
            this.печатьВсехКаналовToolStripMenuItem = new ToolStripMenuItem();
            this.печатьСейчасПоКаналамToolStripMenuItem = new ToolStripMenuItem();
            this.настройкаПечатиToolStripMenuItem = new ToolStripMenuItem();
            this.помощьToolStripMenuItem = new ToolStripMenuItem();
            this.справкаToolStripMenuItem2 = new ToolStripMenuItem();
            this.оПрограммеToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.toolStripComboBox1 = new ToolStripComboBox();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripButton4 = new ToolStripButton();
            this.toolStripButton5 = new ToolStripButton();
            this.toolStripButton6 = new ToolStripButton();
            this.toolStripButton7 = new ToolStripButton();
            this.toolStrip2 = new ToolStrip();
            this.toolStripTextBox1 = new ToolStripTextBox();
            this.toolStripButton18 = new ToolStripButton();
            this.toolStripButton8 = new ToolStripButton();
            this.splitContainer1 = new SplitContainer();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.pictureBox1 = new PictureBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.treeView1 = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.textBox1 = new TextBox();
            this.button4 = new Button();
            this.button5 = new Button();
            this.listBox1 = new ListBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.добавитьВНапоминанияToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripComboBox2 = new ToolStripComboBox();
            this.oKToolStripMenuItem = new ToolStripMenuItem();
            this.списокНапоминанийToolStripMenuItem = new ToolStripMenuItem();
            this.panel1 = new Panel();
            this.label4 = new Label();
            this.comboBox2 = new ComboBox();
            this.label5 = new Label();
            this.comboBox3 = new ComboBox();
            this.button3 = new Button();
            this.toolStrip3 = new ToolStrip();
            this.toolStripButton10 = new ToolStripButton();
            this.toolStripButton11 = new ToolStripButton();
            this.toolStripButton12 = new ToolStripButton();
            this.toolStripButton13 = new ToolStripButton();
            this.toolStripButton14 = new ToolStripButton();
            this.toolStripButton15 = new ToolStripButton();
            this.toolStripButton16 = new ToolStripButton();
            this.toolStripButton17 = new ToolStripButton();
            this.label6 = new Label();
            this.maskedTextBox1 = new MaskedTextBox();
            this.label7 = new Label();
            this.maskedTextBox2 = new MaskedTextBox();
            this.checkBox1 = new CheckBox();
            this.timer1 = new Timer(this.components);
            this.timer2 = new Timer(this.components);
            this.notifyIcon1 = new NotifyIcon(this.components);
            this.contextMenuStrip2 = new ContextMenuStrip(this.components);
            this.развернутьToolStripMenuItem = new ToolStripMenuItem();
            this.настройкиToolStripMenuItem = new ToolStripMenuItem();
            this.напоминанияToolStripMenuItem = new ToolStripMenuItem();
            this.загрузкаПрограммыТелепередачToolStripMenuItem = new ToolStripMenuItem();
            this.отображатьКаждоеСобытиеВТрееToolStripMenuItem = new ToolStripMenuItem();
            this.оПрограммеToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.выходToolStripMenuItem1 = new ToolStripMenuItem();
            this.fontDialog1 = new FontDialog();
            this.fontDialog2 = new FontDialog();
            this.printDocument1 = new PrintDocument();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.printDialog1 = new PrintDialog();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.программаToolStripMenuItem,
            this.видToolStripMenuItem,
            this.печатьToolStripMenuItem,
            this.помощьToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(792, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // программаToolStripMenuItem
            // 
            this.программаToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.настройкиToolStripMenuItem1,
            this.напоминанияToolStripMenuItem1,
            this.загрузкаТелепередачToolStripMenuItem1,
            this.обновлениеOfflineToolStripMenuItem,
            this.обновлениеБиблиотекиЛоготиповToolStripMenuItem,
            this.toolStripSeparator1,
            this.выходToolStripMenuItem});
            this.программаToolStripMenuItem.Name = "программаToolStripMenuItem";
            this.программаToolStripMenuItem.Text = "Программа";
            this.настройкиToolStripMenuItem1.Name = "настройкиToolStripMenuItem1";
            this.настройкиToolStripMenuItem1.Text = "Настройки";
            this.настройкиToolStripMenuItem1.Click += new EventHandler(this.настройкиToolStripMenuItem1_Click);
            this.напоминанияToolStripMenuItem1.Name = "напоминанияToolStripMenuItem1";
            this.напоминанияToolStripMenuItem1.Text = "Напоминания";
            this.напоминанияToolStripMenuItem1.Click += new EventHandler(this.напоминанияToolStripMenuItem1_Click);
            this.загрузкаТелепередачToolStripMenuItem1.Name = "загрузкаТелепередачToolStripMenuItem1";
            this.загрузкаТелепередачToolStripMenuItem1.Text = "Загрузка телепередач";
            this.загрузкаТелепередачToolStripMenuItem1.Click += new EventHandler(this.загрузкаТелепередачToolStripMenuItem1_Click);
            this.обновлениеOfflineToolStripMenuItem.Name = "обновлениеOfflineToolStripMenuItem";
            this.обновлениеOfflineToolStripMenuItem.Text = "Обновление Offline";
            this.обновлениеOfflineToolStripMenuItem.Click += new EventHandler(this.обновлениеOfflineToolStripMenuItem_Click);
            this.обновлениеБиблиотекиЛоготиповToolStripMenuItem.Name = "обновлениеБиблиотекиЛоготиповToolStripMenuItem";
            this.обновлениеБиблиотекиЛоготиповToolStripMenuItem.Text = "Обновление библиотеки логотипов";
            this.обновлениеБиблиотекиЛоготиповToolStripMenuItem.Click += new EventHandler(this.обновлениеБиблиотекиЛоготиповToolStripMenuItem_Click);
            this.выходToolStripMenuItem.Name = "выходToolStripMenuItem";
            this.выходToolStripMenuItem.Text = "Выход";
            this.выходToolStripMenuItem.Click += new EventHandler(this.выходToolStripMenuItem_Click);
            // 
            // видToolStripMenuItem
            // 
            this.видToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.строкаПоискаToolStripMenuItem1,
            this.панельКаналовToolStripMenuItem1,
            this.цветоваяСхемаToolStripMenuItem});
            this.видToolStripMenuItem.Name = "видToolStripMenuItem";
            this.видToolStripMenuItem.Text = "Вид";
            this.строкаПоискаToolStripMenuItem1.CheckOnClick = true;
            this.строкаПоискаToolStripMenuItem1.Name = "строкаПоискаToolStripMenuItem1";
            this.строкаПоискаToolStripMenuItem1.Text = "Строка поиска";
            this.строкаПоискаToolStripMenuItem1.Click += new EventHandler(this.строкаПоискаToolStripMenuItem1_Click);
            this.панельКаналовToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.слеваToolStripMenuItem1,
            this.справаToolStripMenuItem1});
            this.панельКаналовToolStripMenuItem1.Name = "панельКаналовToolStripMenuItem1";
            this.панельКаналовToolStripMenuItem1.Text = "Панель каналов";
            this.слеваToolStripMenuItem1.Name = "слеваToolStripMenuItem1";
            this.слеваToolStripMenuItem1.Text = "слева";
            this.слеваToolStripMenuItem1.Click += new EventHandler(this.слеваToolStripMenuItem1_Click);
            this.справаToolStripMenuItem1.Name = "справаToolStripMenuItem1";
            this.справаToolStripMenuItem1.Text = "справа";
            this.справаToolStripMenuItem1.Click += new EventHandler(this.справаToolStripMenuItem1_Click);
            this.цветоваяСхемаToolStripMenuItem.Name = "цветоваяСхемаToolStripMenuItem";
            this.цветоваяСхемаToolStripMenuItem.Text = "Цветовая схема";
            // 
            // печатьToolStripMenuItem
            // 
            this.печатьToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.режимГазетаToolStripMenuItem,
            this.печатьТекущегоКаналаToolStripMenuItem,
            this.печатьВсехКаналовToolStripMenuItem,
            this.печатьСейчасПоКаналамToolStripMenuItem,
            this.настройкаПечатиToolStripMenuItem});
            this.печатьToolStripMenuItem.Name = "печатьToolStripMenuItem";
            this.печатьToolStripMenuItem.Text = "Печать";
            this.режимГазетаToolStripMenuItem.Name = "режимГазетаToolStripMenuItem";
            this.режимГазетаToolStripMenuItem.Text = "Режим \"Газета\"";
            this.режимГазетаToolStripMenuItem.Click += new EventHandler(this.режимГазетаToolStripMenuItem_Click);
            this.печатьТекущегоКаналаToolStripMenuItem.Name = "печатьТекущегоКаналаToolStripMenuItem";
            this.печатьТекущегоКаналаToolStripMenuItem.Text = "Печать текущего канала";
            this.печатьТекущегоКаналаToolStripMenuItem.Click += new EventHandler(this.печатьТекущегоКаналаToolStripMenuItem_Click);
            this.печатьВсехКаналовToolStripMenuItem.Name = "печатьВсехКаналовToolStripMenuItem";
            this.печатьВсехКаналовToolStripMenuItem.Text = "Печать всех каналов";
            this.печатьВсехКаналовToolStripMenuItem.Click += new EventHandler(this.печатьВсехКаналовToolStripMenuItem_Click);
            this.печатьСейчасПоКаналамToolStripMenuItem.Name = "печатьСейчасПоКаналамToolStripMenuItem";
            this.печатьСейчасПоКаналамToolStripMenuItem.Text = "Печать \"Сейчас по каналам\"";
            this.печатьСейчасПоКаналамToolStripMenuItem.Click += new EventHandler(this.печатьСейчасПоКаналамToolStripMenuItem_Click);
            this.настройкаПечатиToolStripMenuItem.Name = "настройкаПечатиToolStripMenuItem";
            this.настройкаПечатиToolStripMenuItem.Text = "Настройка печати";
            this.настройкаПечатиToolStripMenuItem.Click += new EventHandler(this.настройкаПечатиToolStripMenuItem_Click);
            // 
            // помощьToolStripMenuItem
            // 
            this.помощьToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.справкаToolStripMenuItem2,
            this.оПрограммеToolStripMenuItem1});
            this.помощьToolStripMenuItem.Name = "помощьToolStripMenuItem";
            this.помощьToolStripMenuItem.Text = "Помощь";
            this.справкаToolStripMenuItem2.Name = "справкаToolStripMenuItem2";
            this.справкаToolStripMenuItem2.Text = "Справка";
            this.справкаToolStripMenuItem2.Click += new EventHandler(this.справкаToolStripMenuItem2_Click);
            this.оПрограммеToolStripMenuItem1.Name = "оПрограммеToolStripMenuItem1";
            this.оПрограммеToolStripMenuItem1.Text = "О программе";
            this.оПрограммеToolStripMenuItem1.Click += new EventHandler(this.оПрограммеToolStripMenuItem1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripComboBox1,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripButton7});
            this.toolStrip1.Location = new Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(792, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            this.toolStripComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new Size(200, 25);
            this.toolStripComboBox1.SelectedIndexChanged += new EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            this.toolStripButton1.CheckOnClick = true;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = " ПН";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            this.toolStripButton2.CheckOnClick = true;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = " ВТ";
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton1_Click);
            this.toolStripButton3.CheckOnClick = true;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = " СР";
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton1_Click);
            this.toolStripButton4.CheckOnClick = true;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Text = " ЧТ";
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton1_Click);
            this.toolStripButton5.CheckOnClick = true;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Text = " ПТ";
            this.toolStripButton5.Click += new EventHandler(this.toolStripButton1_Click);
            this.toolStripButton6.CheckOnClick = true;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Text = " СБ";
            this.toolStripButton6.Click += new EventHandler(this.toolStripButton1_Click);
            this.toolStripButton7.CheckOnClick = true;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Text = " ВС";
            this.toolStripButton7.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.toolStripTextBox1,
            this.toolStripButton18,
            this.toolStripButton8});
            this.toolStrip2.Location = new Point(0, 49);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(792, 25);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Visible = false;
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new Size(300, 25);
            // Mono sizes a hosted text box by its text, so an empty query box would get no width.
            this.toolStripTextBox1.Control.MinimumSize = new Size(300, 0);
            this.toolStripTextBox1.KeyDown += new KeyEventHandler(this.toolStripTextBox1_KeyDown);
            this.toolStripButton18.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton18.Name = "toolStripButton18";
            this.toolStripButton18.Text = "Найти";
            this.toolStripButton18.Click += new EventHandler(this.toolStripButton18_Click);
            this.toolStripButton8.CheckOnClick = true;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Text = "Расширенный поиск";
            this.toolStripButton8.Click += new EventHandler(this.toolStripButton8_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.splitContainer1.BackColor = Color.Transparent;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new Size(792, 517);
            this.splitContainer1.SplitterDistance = 186;
            this.splitContainer1.TabIndex = 3;
            this.splitContainer1.TabStop = false;
            this.splitContainer1.SplitterMoved += new SplitterEventHandler(this.splitContainer1_SplitterMoved);
            this.splitContainer1.Panel2.MouseMove += new MouseEventHandler(this.splitContainer1_Panel2_MouseMove);
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(204)));
            this.label2.Location = new Point(8, 61);
            this.label2.Name = "label2";
            this.label2.Size = new Size(86, 30);
            this.label2.Text = "00:00";
            // 
            // label3
            // 
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(96, 72);
            this.label3.Name = "label3";
            this.label3.Size = new Size(60, 16);
            this.label3.Text = "00:000";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Location = new Point(8, 96);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(81, 55);
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(204)));
            this.label1.Location = new Point(93, 96);
            this.label1.Name = "label1";
            this.label1.Size = new Size(92, 55);
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(8, 154);
            this.button1.Name = "button1";
            this.button1.Size = new Size(86, 34);
            this.button1.TabIndex = 4;
            this.button1.Text = "Весь день";
            this.button1.TextAlign = ContentAlignment.MiddleRight;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.ImageAlign = ContentAlignment.MiddleLeft;
            this.button2.Location = new Point(98, 154);
            this.button2.Name = "button2";
            this.button2.Size = new Size(86, 34);
            this.button2.TabIndex = 5;
            this.button2.Text = "Сейчас";
            this.button2.TextAlign = ContentAlignment.MiddleRight;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.treeView1.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.ItemHeight = 20;
            this.treeView1.Location = new Point(8, 191);
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowLines = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Size = new Size(176, 343);
            this.treeView1.TabIndex = 6;
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.DrawNode += new DrawTreeNodeEventHandler(this.treeView1_DrawNode);
            this.treeView1.KeyUp += new KeyEventHandler(this.treeView1_KeyUp);
            this.treeView1.KeyPress += new KeyPressEventHandler(this.treeView1_KeyPress);
            this.treeView1.MouseMove += new MouseEventHandler(this.treeView1_MouseMove);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new Size(16, 16);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.textBox1.ForeColor = SystemColors.GrayText;
            this.textBox1.Location = new Point(8, 537);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(128, 20);
            this.textBox1.TabIndex = 7;
            this.textBox1.Text = "-=  ПОИСК ПО КАНАЛАМ =-";
            this.textBox1.Enter += new EventHandler(this.textBox1_2_Enter);
            this.textBox1.Leave += new EventHandler(this.textBox1_Enter);
            this.textBox1.KeyUp += new KeyEventHandler(this.textBox1_KeyUp);
            // 
            // button4
            // 
            this.button4.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button4.Location = new Point(138, 536);
            this.button4.Name = "button4";
            this.button4.Size = new Size(23, 22);
            this.button4.TabIndex = 8;
            this.button4.Text = "<";
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button5.Location = new Point(161, 536);
            this.button5.Name = "button5";
            this.button5.Size = new Size(23, 22);
            this.button5.TabIndex = 9;
            this.button5.Text = ">";
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.listBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.listBox1.DrawMode = DrawMode.OwnerDrawVariable;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Location = new Point(192, 55);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(594, 505);
            this.listBox1.TabIndex = 10;
            this.listBox1.Click += new EventHandler(this.listBox1_Click);
            this.listBox1.DrawItem += new DrawItemEventHandler(this.listBox1_DrawItem);
            this.listBox1.MeasureItem += new MeasureItemEventHandler(this.listBox1_MeasureItem);
            this.listBox1.MouseMove += new MouseEventHandler(this.listBox1_MouseMove);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.добавитьВНапоминанияToolStripMenuItem,
            this.списокНапоминанийToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.добавитьВНапоминанияToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripComboBox2,
            this.oKToolStripMenuItem});
            this.добавитьВНапоминанияToolStripMenuItem.Name = "добавитьВНапоминанияToolStripMenuItem";
            this.добавитьВНапоминанияToolStripMenuItem.Text = "Добавить в напоминания";
            this.toolStripComboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBox2.Items.AddRange(new object[] {
            "В начале передачи",
            "За 5 минут",
            "За 15 минут",
            "За 30 минут",
            "За 1 час",
            "За 6 часов",
            "За 12 часов",
            "За 24 часа",
            "За 7 дней"});
            this.toolStripComboBox2.Name = "toolStripComboBox2";
            this.toolStripComboBox2.Size = new Size(150, 23);
            this.oKToolStripMenuItem.Name = "oKToolStripMenuItem";
            this.oKToolStripMenuItem.Text = "OK";
            this.oKToolStripMenuItem.Click += new EventHandler(this.oKToolStripMenuItem_Click);
            this.списокНапоминанийToolStripMenuItem.Name = "списокНапоминанийToolStripMenuItem";
            this.списокНапоминанийToolStripMenuItem.Text = "Список напоминаний";
            this.списокНапоминанийToolStripMenuItem.Click += new EventHandler(this.списокНапоминанийToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.comboBox2);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.comboBox3);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.toolStrip3);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.maskedTextBox1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.maskedTextBox2);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Location = new Point(153, 80);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(500, 150);
            this.panel1.TabIndex = 11;
            this.panel1.Visible = false;
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(8, 10);
            this.label4.Text = "Неделя:";
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox2.Location = new Point(70, 6);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(200, 21);
            this.comboBox2.TabIndex = 0;
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(8, 37);
            this.label5.Text = "Канал:";
            this.comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox3.Location = new Point(70, 33);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new Size(200, 21);
            this.comboBox3.TabIndex = 1;
            this.button3.Location = new Point(280, 5);
            this.button3.Name = "button3";
            this.button3.Size = new Size(150, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "Эта неделя, сегодня";
            this.button3.Click += new EventHandler(this.button3_Click);
            this.toolStrip3.Dock = DockStyle.None;
            this.toolStrip3.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton10,
            this.toolStripButton11,
            this.toolStripButton12,
            this.toolStripButton13,
            this.toolStripButton14,
            this.toolStripButton15,
            this.toolStripButton16,
            this.toolStripButton17});
            this.toolStrip3.Location = new Point(6, 62);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new Size(420, 25);
            this.toolStrip3.TabIndex = 3;
            this.toolStrip3.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip3_ItemClicked);
            this.toolStripButton10.BackgroundImageLayout = ImageLayout.Stretch;
            this.toolStripButton10.CheckOnClick = true;
            this.toolStripButton10.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Text = "Неделя";
            this.toolStripButton11.BackgroundImageLayout = ImageLayout.Stretch;
            this.toolStripButton11.CheckOnClick = true;
            this.toolStripButton11.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton11.Name = "toolStripButton11";
            this.toolStripButton11.Text = "ПН";
            this.toolStripButton12.BackgroundImageLayout = ImageLayout.Stretch;
            this.toolStripButton12.CheckOnClick = true;
            this.toolStripButton12.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton12.Name = "toolStripButton12";
            this.toolStripButton12.Text = "ВТ";
            this.toolStripButton13.BackgroundImageLayout = ImageLayout.Stretch;
            this.toolStripButton13.CheckOnClick = true;
            this.toolStripButton13.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton13.Name = "toolStripButton13";
            this.toolStripButton13.Text = "СР";
            this.toolStripButton14.BackgroundImageLayout = ImageLayout.Stretch;
            this.toolStripButton14.CheckOnClick = true;
            this.toolStripButton14.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton14.Name = "toolStripButton14";
            this.toolStripButton14.Text = "ЧТ";
            this.toolStripButton15.BackgroundImageLayout = ImageLayout.Stretch;
            this.toolStripButton15.CheckOnClick = true;
            this.toolStripButton15.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton15.Name = "toolStripButton15";
            this.toolStripButton15.Text = "ПТ";
            this.toolStripButton16.BackgroundImageLayout = ImageLayout.Stretch;
            this.toolStripButton16.CheckOnClick = true;
            this.toolStripButton16.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton16.Name = "toolStripButton16";
            this.toolStripButton16.Text = "СБ";
            this.toolStripButton17.BackgroundImageLayout = ImageLayout.Stretch;
            this.toolStripButton17.CheckOnClick = true;
            this.toolStripButton17.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton17.Name = "toolStripButton17";
            this.toolStripButton17.Text = "ВС";
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Location = new Point(8, 98);
            this.label6.Text = "Время с";
            this.maskedTextBox1.Location = new Point(70, 95);
            this.maskedTextBox1.Mask = "00:00";
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.Size = new Size(45, 20);
            this.maskedTextBox1.TabIndex = 4;
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Location = new Point(122, 98);
            this.label7.Text = "по";
            this.maskedTextBox2.Location = new Point(145, 95);
            this.maskedTextBox2.Mask = "00:00";
            this.maskedTextBox2.Name = "maskedTextBox2";
            this.maskedTextBox2.Size = new Size(45, 20);
            this.maskedTextBox2.TabIndex = 5;
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = Color.Transparent;
            this.checkBox1.Location = new Point(8, 122);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.TabIndex = 6;
            this.checkBox1.Text = "С учётом регистра";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 60000;
            this.timer2.Tick += new EventHandler(this.timer2_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip2;
            this.notifyIcon1.Icon = ((Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Short-TV";
            this.notifyIcon1.BalloonTipClicked += new EventHandler(this.notifyIcon1_BalloonTipClicked);
            this.notifyIcon1.DoubleClick += new EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new ToolStripItem[] {
            this.развернутьToolStripMenuItem,
            this.настройкиToolStripMenuItem,
            this.напоминанияToolStripMenuItem,
            this.загрузкаПрограммыТелепередачToolStripMenuItem,
            this.отображатьКаждоеСобытиеВТрееToolStripMenuItem,
            this.оПрограммеToolStripMenuItem,
            this.toolStripSeparator2,
            this.выходToolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.развернутьToolStripMenuItem.Name = "развернутьToolStripMenuItem";
            this.развернутьToolStripMenuItem.Text = "Развернуть";
            this.развернутьToolStripMenuItem.Click += new EventHandler(this.развернутьToolStripMenuItem_Click);
            this.настройкиToolStripMenuItem.Name = "настройкиToolStripMenuItem";
            this.настройкиToolStripMenuItem.Text = "Настройки";
            this.настройкиToolStripMenuItem.Click += new EventHandler(this.настройкиToolStripMenuItem_Click);
            this.напоминанияToolStripMenuItem.Name = "напоминанияToolStripMenuItem";
            this.напоминанияToolStripMenuItem.Text = "Напоминания";
            this.напоминанияToolStripMenuItem.Click += new EventHandler(this.напоминанияToolStripMenuItem_Click);
            this.загрузкаПрограммыТелепередачToolStripMenuItem.Name = "загрузкаПрограммыТелепередачToolStripMenuItem";
            this.загрузкаПрограммыТелепередачToolStripMenuItem.Text = "Загрузка программы телепередач";
            this.загрузкаПрограммыТелепередачToolStripMenuItem.Click += new EventHandler(this.загрузкаПрограммыТелепередачToolStripMenuItem_Click);
            this.отображатьКаждоеСобытиеВТрееToolStripMenuItem.CheckOnClick = true;
            this.отображатьКаждоеСобытиеВТрееToolStripMenuItem.Name = "отображатьКаждоеСобытиеВТрееToolStripMenuItem";
            this.отображатьКаждоеСобытиеВТрееToolStripMenuItem.Text = "Отображать каждое событие в трее";
            this.оПрограммеToolStripMenuItem.Name = "оПрограммеToolStripMenuItem";
            this.оПрограммеToolStripMenuItem.Text = "О программе";
            this.оПрограммеToolStripMenuItem.Click += new EventHandler(this.оПрограммеToolStripMenuItem_Click);
            this.выходToolStripMenuItem1.Name = "выходToolStripMenuItem1";
            this.выходToolStripMenuItem1.Text = "Выход";
            this.выходToolStripMenuItem1.Click += new EventHandler(this.выходToolStripMenuItem1_Click);
            // 
            // fontDialog1, fontDialog2
            // 
            this.fontDialog1.ShowColor = true;
            this.fontDialog2.ShowColor = true;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.PrintNewspaper);
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            foreach (Control c in this.printPreviewDialog1.Controls)
                if (c is ToolBar)
                    ((ToolBar)c).ButtonClick += new ToolBarButtonClickEventHandler(this.printPreviewDialog1_ButtonClick);
            this.printPreviewDialog1.Shown += new EventHandler(this.printPreviewDialog1_Shown);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            // 
            // Form1
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(792, 566);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new Size(640, 480);
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Short-TV";
            this.Load += new EventHandler(this.Form1_Load);
            this.Shown += new EventHandler(this.Form1_Shown);
            this.Resize += new EventHandler(this.Form1_Resize);
            this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
