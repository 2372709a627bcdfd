using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Media;
using SkinLibrary;
using Preview;

namespace Reminders
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HTCAPTION = 0x02;

        private System.Windows.Forms.PictureBox pictureBox1;
        private Timer Появление;
        private Timer Телеканал;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private Timer Время;
        private Timer Событие;
        private Timer Бегущая_строка_панель;
        private System.Windows.Forms.Label label4;
        private Timer Контроль;
        private static SkinLibrary.Form_Image skinl = new SkinLibrary.Form_Image();
        private static Preview.Preview image = new Preview.Preview();
        private PictureBox pictureBox7;
        private PictureBox pictureBox8;
        private PictureBox pictureBox9;
        private Timer Логотип;
        private Timer Включить;
        private Timer Анимация_left;
        private Timer Разворачивание;
        private Timer Анимация_right;
        private Timer Зависание;
        private Timer БегущаяСтрока;
        private Timer Отображение;
        private Timer Выравнивание_времени;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        double x = 150, y = 85, w = 166, h = 117;
        int y_tel = -92, x_vr = 445, x_sob = -395, y_bs = 260, x_bs = 460;
        Int32 control = 0;
        String[] Телеканал_ = new String[50], Время_ = new String[50], Событие_ = new String[50], Комент_ = new String[50];
        Int32 CONTROL = 0, Position = 0;
        bool Pos_animation = true, start = false, s1 = false, svr = false, stel = false;
        Int32 komanda_n = 0, rskomanda_n = 0;
        bool Paint_Control = false;
        public System.Media.SoundPlayer sndplayr;
        public Form1()
        {
            InitializeComponent();
            EnableDoubleBuffering();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Появление = new System.Windows.Forms.Timer(this.components);
            this.Телеканал = new System.Windows.Forms.Timer(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.Время = new System.Windows.Forms.Timer(this.components);
            this.Событие = new System.Windows.Forms.Timer(this.components);
            this.Бегущая_строка_панель = new System.Windows.Forms.Timer(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.Контроль = new System.Windows.Forms.Timer(this.components);
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.Логотип = new System.Windows.Forms.Timer(this.components);
            this.Включить = new System.Windows.Forms.Timer(this.components);
            this.Анимация_left = new System.Windows.Forms.Timer(this.components);
            this.Разворачивание = new System.Windows.Forms.Timer(this.components);
            this.Анимация_right = new System.Windows.Forms.Timer(this.components);
            this.Зависание = new System.Windows.Forms.Timer(this.components);
            this.БегущаяСтрока = new System.Windows.Forms.Timer(this.components);
            this.Отображение = new System.Windows.Forms.Timer(this.components);
            this.Выравнивание_времени = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(466, 306);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // Появление
            // 
            this.Появление.Interval = 10;
            this.Появление.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Телеканал
            // 
            this.Телеканал.Interval = 10;
            this.Телеканал.Tick += new System.EventHandler(this.Telekanal_Tick);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(466, 20);
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Location = new System.Drawing.Point(444, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(22, 306);
            this.pictureBox3.TabIndex = 7;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Location = new System.Drawing.Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(22, 306);
            this.pictureBox4.TabIndex = 8;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Location = new System.Drawing.Point(0, 259);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(466, 47);
            this.pictureBox5.TabIndex = 9;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // Время
            // 
            this.Время.Interval = 10;
            this.Время.Tick += new System.EventHandler(this.Время_Tick);
            // 
            // Событие
            // 
            this.Событие.Interval = 10;
            this.Событие.Tick += new System.EventHandler(this.Событие_Tick);
            // 
            // Бегущая_строка_панель
            // 
            this.Бегущая_строка_панель.Interval = 10;
            this.Бегущая_строка_панель.Tick += new System.EventHandler(this.Бегущая_строка_Tick);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.ForeColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(24, 242);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(418, 15);
            this.label4.TabIndex = 10;
            this.label4.Text = "Николас Кейдж, Шон Бин, Джон Войт, Харви Кейтел в приключенческом фильме \"Сокровище" +
    " нации\" (США, 2004.) (*).";
            // 
            // Контроль
            // 
            this.Контроль.Interval = 60000;
            this.Контроль.Tick += new System.EventHandler(this.Контроль_Tick);
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox7.Location = new System.Drawing.Point(423, 1);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(42, 17);
            this.pictureBox7.TabIndex = 12;
            this.pictureBox7.TabStop = false;
            this.pictureBox7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox7_MouseMove);
            this.pictureBox7.Click += new System.EventHandler(this.pictureBox7_Click);
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox8.Location = new System.Drawing.Point(0, 86);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(22, 101);
            this.pictureBox8.TabIndex = 13;
            this.pictureBox8.TabStop = false;
            this.pictureBox8.Click += new System.EventHandler(this.pictureBox8_Click);
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox9.Location = new System.Drawing.Point(443, 86);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(22, 101);
            this.pictureBox9.TabIndex = 14;
            this.pictureBox9.TabStop = false;
            this.pictureBox9.Click += new System.EventHandler(this.pictureBox9_Click);
            // 
            // Логотип
            // 
            this.Логотип.Interval = 10;
            this.Логотип.Tick += new System.EventHandler(this.Logo_Tick);
            // 
            // Включить
            // 
            this.Включить.Tick += new System.EventHandler(this.Включить_Tick);
            // 
            // Анимация_left
            // 
            this.Анимация_left.Tick += new System.EventHandler(this.Сворачивание_Tick);
            // 
            // Разворачивание
            // 
            this.Разворачивание.Tick += new System.EventHandler(this.Разворачивание_Tick);
            // 
            // Анимация_right
            // 
            this.Анимация_right.Tick += new System.EventHandler(this.Анимация_right_Tick);
            // 
            // Зависание
            // 
            this.Зависание.Tick += new System.EventHandler(this.Зависание_Tick);
            // 
            // БегущаяСтрока
            // 
            this.БегущаяСтрока.Interval = 16;
            this.БегущаяСтрока.Tick += new System.EventHandler(this.БегущаяСтрока_Tick);
            // 
            // Отображение
            // 
            this.Отображение.Tick += new System.EventHandler(this.Отображение_Tick);
            // 
            // Выравнивание_времени
            // 
            this.Выравнивание_времени.Tick += new System.EventHandler(this.Выравнивание_времени_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(466, 306);
            this.Controls.Add(this.pictureBox9);
            this.Controls.Add(this.pictureBox8);
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Напоминание Short-TV";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            this.ResumeLayout(false);

        }

        public void EnableDoubleBuffering()
        {
            // Set the value of the double-buffering style bits to true. 
            this.SetStyle(ControlStyles.UserPaint 
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,
                true);
            this.UpdateStyles();
        }

        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Pos_animation == true)
            {
                if (Opacity == 0)
                {
                    Graphics gr = pictureBox1.CreateGraphics();
                    Rectangle recd = new Rectangle((Int32)Convert.ToInt16(x), (Int32)Convert.ToInt16(y), (Int32)Convert.ToInt16(w), (Int32)Convert.ToInt16(h));
                    Переименование_каналов rename = new Переименование_каналов();
                    gr.DrawImage(image.Image(Convert.ToString(rename.Канал__номер_изображения(Телеканал_[Position]))),recd);

                    try
                    {
                        Options RemindersOptions = new Options();
                        FEServerConfig.LoadSettings(ref RemindersOptions);
                        sndplayr = new System.Media.SoundPlayer(RemindersOptions.Звук_напоминания);
                        sndplayr.Play();
                    }
                    catch
                    { }
                }
            }

            if (Pos_animation == true)
            {
                if (Opacity == 1)
                {
                    Появление.Enabled = false;
                    control = 0;
                    s1 = true;
                }
                else Opacity = Opacity + 0.02;
            }
            else
            {
                if (Opacity == 0)
                {
                    Появление.Enabled = false;
                    control = 0;
                    pictureBox1.BackgroundImage = skinl.Image("TV.gif");
                    x = 150;
                    y = 85;
                    w = 166; h = 117;
                    y_tel = -92; x_vr = 445; x_sob = -395;
                    y_bs = 260; x_bs = 460;
                    start = false;
                    CONTROL = 0;

                    if(!Поиск_текущей_даты()) System.Windows.Forms.Application.Exit();
                }
                else Opacity = Opacity - 0.02;
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
        }

        private void Logo_Tick(object sender, EventArgs e)
        {
            control++;
            if (control > 2)
            {
                if (Pos_animation == true)
                {
                    if (x > 348)
                    {
                        control = 0;
                        Логотип.Enabled = false;
                        s1 = true;
                    }

                    Graphics gr = pictureBox1.CreateGraphics();
                    Rectangle recd = new Rectangle((Int32)Convert.ToInt16(x), (Int32)Convert.ToInt16(y), (Int32)Convert.ToInt16(w), (Int32)Convert.ToInt16(h));
                    gr.DrawImage(skinl.Image("TV.gif"), recd, recd, System.Drawing.GraphicsUnit.Pixel);

                    x = x + 10.32; y = y - 3; w = w - 4.11; h = h - 3;

                    Rectangle recd1 = new Rectangle((Int32)Convert.ToInt16(x), (Int32)Convert.ToInt16(y), (Int32)Convert.ToInt16(w), (Int32)Convert.ToInt16(h));
                    Переименование_каналов rename = new Переименование_каналов();
                    gr.DrawImage(image.Image(Convert.ToString(rename.Канал__номер_изображения(Телеканал_[Position]))), recd1);
                }
                else
                {
                    if (x < 165)
                    {
                        control = 0;
                        Логотип.Enabled = false;
                        s1 = true;
                    }

                    Graphics gr = pictureBox1.CreateGraphics();
                    Rectangle recd = new Rectangle((Int32)Convert.ToInt16(x), (Int32)Convert.ToInt16(y), (Int32)Convert.ToInt16(w), (Int32)Convert.ToInt16(h));
                    gr.DrawImage(skinl.Image("TV.gif"), recd, recd, System.Drawing.GraphicsUnit.Pixel);

                    x = x - 10.32; y = y + 3; w = w + 4.11; h = h + 3;

                    Rectangle recd1 = new Rectangle((Int32)Convert.ToInt16(x), (Int32)Convert.ToInt16(y), (Int32)Convert.ToInt16(w), (Int32)Convert.ToInt16(h));
                    Переименование_каналов rename = new Переименование_каналов();
                    gr.DrawImage(image.Image(Convert.ToString(rename.Канал__номер_изображения(Телеканал_[Position]))), recd1);
                }
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Int32 Запущенных_копий = 0;

            // A process that ends while the list is read has no name any more and is passed over.
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    if (p.ProcessName == "Reminders") Запущенных_копий++;
                }
                catch (InvalidOperationException) { }
            }
            if (Запущенных_копий > 1) System.Windows.Forms.Application.Exit();

            pictureBox1.BackgroundImage = skinl.Image("TV.gif");
            pictureBox2.BackgroundImage = skinl.Image("TV.gif");
            pictureBox3.BackgroundImage = skinl.Image("Right.gif");
            pictureBox4.BackgroundImage = skinl.Image("TV.gif");
            pictureBox5.BackgroundImage = skinl.Image("Bottom.gif");
            pictureBox7.BackgroundImage = skinl.Image("NoActive_Close.gif");
            pictureBox8.Image = skinl.Image("Step-Left.gif");
            pictureBox9.Image = skinl.Image("Step-Right.gif");
        }

        public void Удаление_прошедших_событий()
        {
            String[] Дата_ = new String[1000], Время_ = new String[1000], Событие_ = new String[1000];
            DateTime time, now = new DateTime();
            Int32 dispet2 = 0, dispet = 0;
            String line;
            System.IO.StreamReader walker = new System.IO.StreamReader(System.Windows.Forms.Application.StartupPath + "\\Reminders\\Reminders List.txt", Encoding.Default);
            while ((line = walker.ReadLine()) != null)
            {
                if ((dispet2 % 2) == 0) Дата_[dispet] = line;
                else
                {
                    Время_[dispet] = line;
                    line = walker.ReadLine();
                    Событие_[dispet] = line;
                    dispet++;
                }

                dispet2++;
            }

            walker.Close();

            for (int i = 0; i < dispet; i++)
            {
                time = new DateTime((Int32)Convert.ToInt16(Дата_[i].Remove(0, 6).Remove(4, Дата_[i].Remove(0, 6).Length - 4)),
                    (Int32)Convert.ToInt16(Дата_[i].Remove(0, 3).Remove(2, Дата_[i].Remove(0, 3).Length - 2)),
                    (Int32)Convert.ToInt16(Дата_[i].Remove(2, Дата_[i].Length - 2)),
                    (Int32)Convert.ToInt16(Время_[i].Remove(2, Время_[i].Length - 2)),
                    (Int32)Convert.ToInt16(Время_[i].Remove(0, 3).Remove(2, Время_[i].Remove(0, 3).Length - 2)), 0);
                    switch (Convert.ToInt16(Дата_[i].Remove(0, Дата_[i].Length - 1)))
                    {
                        case 1: time = time.AddMinutes(-5); break;
                        case 2: time = time.AddMinutes(-15); break;
                        case 3: time = time.AddMinutes(-30); break;
                        case 4: time = time.AddMinutes(-60); break;
                        case 5: time = time.AddHours(-6); break;
                        case 6: time = time.AddHours(-12); break;
                        case 7: time = time.AddHours(-24); break;
                        case 8: time = time.AddDays(-7); break;
                    }

                    now = System.DateTime.Now;

                if (time < now)
                {
                    Дата_[i] = ""; Время_[i] = ""; Событие_[i] = "";
                }
            }

            System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + "\\Reminders\\Reminders List.txt");

            System.IO.StreamWriter create = new System.IO.StreamWriter(System.Windows.Forms.Application.StartupPath + "\\Reminders\\Reminders List.txt", true, Encoding.Default);

            for (int i = 0; i < dispet; i++)
            {
                if (Дата_[i] != "" && Время_[i] != "")
                {
                    create.WriteLine(Дата_[i]);
                    create.WriteLine(Время_[i]);
                    create.WriteLine(Событие_[i]);
                }
            }
            create.Close();
        }

        public Boolean Поиск_текущей_даты()
        {
            String[] Дата_ = new String[1000], Время_ = new String[1000];
            DateTime time_balance, time, time2;
            time2 = new DateTime();
            Int32 dispet2 = 0, dispet = 0;
            String line;
            System.IO.StreamReader walker = new System.IO.StreamReader(System.Windows.Forms.Application.StartupPath + "\\Reminders\\Reminders List.txt", Encoding.Default);
            while ((line = walker.ReadLine()) != null)
            {
                if ((dispet2 % 2) == 0) Дата_[dispet] = line;
                else
                {
                    Время_[dispet] = line;
                    line = walker.ReadLine();

                        time_balance = new DateTime((Int32)Convert.ToInt16(Дата_[dispet].Remove(0, 6).Remove(4, Дата_[dispet].Remove(0, 6).Length - 4)),
                            (Int32)Convert.ToInt16(Дата_[dispet].Remove(0, 3).Remove(2, Дата_[dispet].Remove(0, 3).Length - 2)),
                            (Int32)Convert.ToInt16(Дата_[dispet].Remove(2, Дата_[dispet].Length - 2)),
                            (Int32)Convert.ToInt16(Время_[dispet].Remove(2, Время_[dispet].Length - 2)),
                            (Int32)Convert.ToInt16(Время_[dispet].Remove(0, 3).Remove(2, Время_[dispet].Remove(0, 3).Length - 2)), 0);
                        switch (Convert.ToInt16(Дата_[dispet].Remove(0, Дата_[dispet].Length - 1)))
                        {
                            case 1: time_balance = time_balance.AddMinutes(-5); break;
                            case 2: time_balance = time_balance.AddMinutes(-15); break;
                            case 3: time_balance = time_balance.AddMinutes(-30); break;
                            case 4: time_balance = time_balance.AddMinutes(-60); break;
                            case 5: time_balance = time_balance.AddHours(-6); break;
                            case 6: time_balance = time_balance.AddHours(-12); break;
                            case 7: time_balance = time_balance.AddHours(-24); break;
                            case 8: time_balance = time_balance.AddDays(-7); break;
                        }

                        time = System.DateTime.Now;

                        time2 = time;
                        time2 = time2.AddHours(24);

                        time = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
                        if (time_balance >= time && ((time_balance.Year == time.Year
                            && time_balance.Month == time.Month && time_balance.Day == time.Day)
                            || (time2.Year == time_balance.Year
                            && time2.Month == time_balance.Month && time2.Day == time_balance.Day)))
                        {
                            walker.Close();
                            return true;
                        }
                        else dispet++;
                }
                dispet2++;
            }
            walker.Close();
            return false;
        }

        public void Поиск_напоминаний()
        {
            String[] Дата_ = new String[1000], Время_строка = new String[1000], Комент_строка = new String[1000];
            DateTime time, now = new DateTime();
            Int32 dispet2 = 0, dispet = 0;
            String line;
            System.IO.StreamReader walker = new System.IO.StreamReader(System.Windows.Forms.Application.StartupPath + "\\Reminders\\Reminders List.txt", Encoding.Default);
            while ((line = walker.ReadLine()) != null)
            {
                if ((dispet2 % 2) == 0) Дата_[dispet] = line;
                else
                {
                    Время_строка[dispet] = line;
                    line = walker.ReadLine();
                    Комент_строка[dispet] = line;
                    dispet++;
                }

                dispet2++;
            }

            walker.Close();

            for (int i = 0; i < dispet; i++)
            {
                time = new DateTime((Int32)Convert.ToInt16(Дата_[i].Remove(0, 6).Remove(4, Дата_[i].Remove(0, 6).Length - 4)),
                    (Int32)Convert.ToInt16(Дата_[i].Remove(0, 3).Remove(2, Дата_[i].Remove(0, 3).Length - 2)),
                    (Int32)Convert.ToInt16(Дата_[i].Remove(2, Дата_[i].Length - 2)),
                    (Int32)Convert.ToInt16(Время_строка[i].Remove(2, Время_строка[i].Length - 2)),
                    (Int32)Convert.ToInt16(Время_строка[i].Remove(0, 3).Remove(2, Время_строка[i].Remove(0, 3).Length - 2)), 0);
                    switch (Convert.ToInt16(Дата_[i].Remove(0, Дата_[i].Length - 1)))
                    {
                        case 1: time = time.AddMinutes(-5); break;
                        case 2: time = time.AddMinutes(-15); break;
                        case 3: time = time.AddMinutes(-30); break;
                        case 4: time = time.AddMinutes(-60); break;
                        case 5: time = time.AddHours(-6); break;
                        case 6: time = time.AddHours(-12); break;
                        case 7: time = time.AddHours(-24); break;
                        case 8: time = time.AddDays(-7); break;
                    }

                    now = System.DateTime.Now;
                    now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);

                if (time == now)
                {
                    Boolean Уже_добавлено = false;
                    for (int Добавленное = 0; Добавленное < CONTROL; Добавленное++)
                    {
                        if (Время_[Добавленное] == Время_строка[i].Remove(5, Время_строка[i].Length - 5) && Телеканал_[Добавленное] == Дата_[i].Remove(0, 11).Remove((Дата_[i].Remove(0, 11).Length - 2), 2)
                            && Событие_[Добавленное] == Время_строка[i].Remove(0, 6)) { Уже_добавлено = true; break; }
                    }

                    if (Уже_добавлено == false)
                    {
                        Телеканал_[CONTROL] = Дата_[i].Remove(0, 11).Remove((Дата_[i].Remove(0, 11).Length - 2), 2);
                        Время_[CONTROL] = Время_строка[i].Remove(5, Время_строка[i].Length - 5);
                        Событие_[CONTROL] = Время_строка[i].Remove(0, 6);
                        Комент_[CONTROL] = Комент_строка[i].Remove(0, 1).Remove((Комент_строка[i].Remove(0, 1).Length - 1), 1);

                        if (Комент_[CONTROL] != "")
                            Комент_[CONTROL] += "               " + Комент_[CONTROL] + "               " + Комент_[CONTROL] + "               " 
                                + Комент_[CONTROL] + "               " + Комент_[CONTROL];
                        CONTROL++;
                    }
                }
            }
            if (CONTROL != 0) Paint_Control = true;
        }

        private void Telekanal_Tick(object sender, EventArgs e)
        {
            if (Pos_animation == true)
            {
                if (y_tel > 20)
                {
                    control = 0;
                    Телеканал.Enabled = false;
                    s1 = true;
                    stel = true;
                }

                StringFormat centerFormat = new StringFormat();
                centerFormat.Alignment = StringAlignment.Center;
                centerFormat.LineAlignment = StringAlignment.Center;

                Graphics gr = pictureBox1.CreateGraphics();
                Rectangle recd = new Rectangle(96, y_tel, 274, 110);
                gr.DrawImage(skinl.Image("TV.gif"), recd, recd, System.Drawing.GraphicsUnit.Pixel);

                Rectangle recd1 = new Rectangle(96, y_tel = y_tel + 8, 274, 110);
                gr.DrawString(Телеканал_[Position], new Font("Times New Roman", 24, FontStyle.Bold), new SolidBrush(Color.White), recd1, centerFormat);
            }
            else
            {
                if (y_tel < -200)
                {
                    control = 0;
                    Телеканал.Enabled = false;
                    s1 = true;
                    stel = true;
                }

                StringFormat centerFormat = new StringFormat();
                centerFormat.Alignment = StringAlignment.Center;
                centerFormat.LineAlignment = StringAlignment.Center;

                Graphics gr = pictureBox1.CreateGraphics();
                Rectangle recd = new Rectangle(96, y_tel, 274, 110);
                gr.DrawImage(skinl.Image("TV.gif"), recd, recd, System.Drawing.GraphicsUnit.Pixel);

                Rectangle recd1 = new Rectangle(96, y_tel = y_tel - 8, 274, 110);
                gr.DrawString(Телеканал_[Position], new Font("Times New Roman", 24, FontStyle.Bold), new SolidBrush(Color.White), recd1, centerFormat);
            }
        }

        private void Время_Tick(object sender, EventArgs e)
        {
            if (Pos_animation == true)
            {
                control++;

                if (control > 8)
                {
                    if (x_vr < 215)
                    {
                        Время.Enabled = false;
                        svr = true;
                        control = 0;
                    }

                    StringFormat centerFormat = new StringFormat();
                    centerFormat.Alignment = StringAlignment.Center;
                    centerFormat.LineAlignment = StringAlignment.Center;

                    Graphics gr = pictureBox1.CreateGraphics();
                    Int32 position = 0;
                    if (Комент_[Position] != "") position = 153; else position = 151;
                    Rectangle recd = new Rectangle(x_vr, position, 92, 36);
                    gr.DrawImage(skinl.Image("TV.gif"), recd, recd, System.Drawing.GraphicsUnit.Pixel);
                    Rectangle recd1 = new Rectangle(x_vr = x_vr - 20, position, 92, 36);
                    gr.DrawString(Время_[Position], new Font("Times New Roman", 24, FontStyle.Bold), new SolidBrush(Color.White), recd1, centerFormat);
                }
            }
            else
            {
                if (x_vr > 445)
                {
                    Время.Enabled = false;
                    svr = true;
                }

                StringFormat centerFormat = new StringFormat();
                centerFormat.Alignment = StringAlignment.Center;
                centerFormat.LineAlignment = StringAlignment.Center;

                Graphics gr = pictureBox1.CreateGraphics();
                Int32 position = 0;
                if (Комент_[Position] != "") position = 153; else position = 151;
                Rectangle recd = new Rectangle(x_vr, position, 92, 36);
                gr.DrawImage(skinl.Image("TV.gif"), recd, recd, System.Drawing.GraphicsUnit.Pixel);
                Rectangle recd1 = new Rectangle(x_vr = x_vr + 20, position, 92, 36);
                gr.DrawString(Время_[Position], new Font("Times New Roman", 24, FontStyle.Bold), new SolidBrush(Color.White), recd1, centerFormat);
            }
        }

        private void Событие_Tick(object sender, EventArgs e)
        {
            if (Pos_animation == true)
            {
                if (x_sob > 0)
                {
                    Событие.Enabled = false;
                    s1 = true;
                }

                StringFormat centerFormat = new StringFormat();
                centerFormat.Alignment = StringAlignment.Center;
                centerFormat.LineAlignment = StringAlignment.Center;

                Graphics gr = pictureBox1.CreateGraphics();
                Int32 position = 0;
                if (Комент_[Position] != "") position = 190; else position = 200;
                Rectangle recd = new Rectangle(x_sob, position, 418, 42);
                gr.DrawImage(skinl.Image("TV.gif"), recd, recd, System.Drawing.GraphicsUnit.Pixel);

                Rectangle recd1 = new Rectangle(x_sob = x_sob + 20, position, 418, 42);
                gr.DrawString(Событие_[Position], new Font("Sylfaen", 11), new SolidBrush(Color.White), recd1, centerFormat);
            }
            else
            {
                if (x_sob < -395)
                {
                    Событие.Enabled = false;
                    s1 = true;
                }

                StringFormat centerFormat = new StringFormat();
                centerFormat.Alignment = StringAlignment.Center;
                centerFormat.LineAlignment = StringAlignment.Center;

                Graphics gr = pictureBox1.CreateGraphics();
                Int32 position = 0;
                if (Комент_[Position] != "") position = 190; else position = 200;
                Rectangle recd = new Rectangle(x_sob, position, 418, 42);
                gr.DrawImage(skinl.Image("TV.gif"), recd, recd, System.Drawing.GraphicsUnit.Pixel);

                Rectangle recd1 = new Rectangle(x_sob = x_sob - 20, position, 418, 42);
                gr.DrawString(Событие_[Position], new Font("Sylfaen", 11), new SolidBrush(Color.White), recd1, centerFormat);
            }
        }

        private void Бегущая_строка_Tick(object sender, EventArgs e)
        {
            control++;

            if (control > 20)
            {
                if (Pos_animation == true)
                {
                    if (y_bs < 245)
                    {
                        Бегущая_строка_панель.Enabled = false;
                        s1 = true;
                    }

                    Graphics gr = pictureBox1.CreateGraphics();
                    Rectangle recd = new Rectangle(12, y_bs, 442, 20);
                    gr.DrawImage(skinl.Image("TV.gif"), recd, recd, System.Drawing.GraphicsUnit.Pixel);

                    Rectangle recd1 = new Rectangle(12, y_bs = y_bs - 2, 442, 20);
                    gr.DrawImage(skinl.Image("Panel.gif"), recd1);
                }
                else
                {
                    if (y_bs > 260)
                    {
                        Бегущая_строка_панель.Enabled = false;
                        s1 = true;
                    }

                    Graphics gr = pictureBox1.CreateGraphics();
                    Rectangle recd = new Rectangle(12, y_bs, 442, 20);
                    gr.DrawImage(skinl.Image("TV.gif"), recd, recd, System.Drawing.GraphicsUnit.Pixel);

                    Rectangle recd1 = new Rectangle(12, y_bs = y_bs + 2, 442, 20);
                    gr.DrawImage(skinl.Image("Panel.gif"), recd1);
                }
            }
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\Reminders\\Reminders List.txt"))
            {
                System.IO.StreamWriter create = new System.IO.StreamWriter(System.Windows.Forms.Application.StartupPath + "\\Reminders\\Reminders List.txt", true, Encoding.Default);
                create.Close();
                System.Windows.Forms.Application.Exit();
            }

            if (!Поиск_текущей_даты()) System.Windows.Forms.Application.Exit();

            Выравнивание_времени.Enabled = true;
        }

        private void Контроль_Tick(object sender, EventArgs e)
        {
            if (!start)
            {
                if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\Reminders\\Reminders List.txt"))
                {
                    System.IO.StreamWriter create = new System.IO.StreamWriter(System.Windows.Forms.Application.StartupPath + "\\Reminders\\Reminders List.txt", true, Encoding.Default);
                    create.Close();
                    System.Windows.Forms.Application.Exit();
                }

                if (!Поиск_текущей_даты()) System.Windows.Forms.Application.Exit();
            }

            Поиск_напоминаний();

            if (CONTROL != 0)
            {
                if (CONTROL > 1)
                {
                    pictureBox8.Visible = true;
                    pictureBox9.Visible = true;
                }
                else 
                {
                    pictureBox8.Visible = false;
                    pictureBox9.Visible = false;
                }

                if (!start)
                {
                    start = true;
                    Вкл();
                }
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            pictureBox7.BackgroundImage = skinl.Image("NoActive_Close.gif");
        }

        private void pictureBox7_MouseMove(object sender, MouseEventArgs e)
        {
            pictureBox7.BackgroundImage = skinl.Image("Active_close.gif");
        }

        private void Вкл()
        {
            Position = 0;
            komanda_n = 1;
            s1 = false;
            Pos_animation = true;
            Появление.Enabled = true;
            Включить.Enabled = true;
        }

        private void Выкл()
        {
            Pos_animation = false;
            Появление.Enabled = true;
        }

        private void Увеличить()
        {
            Position += 1;
            if (Position > CONTROL - 1) Position = 0;
        }

        private void Уменьшить()
        {
            Position -= 1;
            if (Position < 0) Position = CONTROL - 1;
        }

        private void pictureBox9_Click(object sender, EventArgs e)
        {
            pictureBox8.Enabled = false;
            pictureBox9.Enabled = false;
            s1 = true;
            rskomanda_n = 1;
            Анимация_right.Enabled = true;
        }

        private void pictureBox8_Click(object sender, EventArgs e)
        {
            pictureBox8.Enabled = false;
            pictureBox9.Enabled = false;
            s1 = true;
            rskomanda_n = 1;
            Анимация_left.Enabled = true;
        }

        private void pictureBox7_Click(object sender, EventArgs e)
        {
            БегущаяСтрока.Enabled = false;
            Выкл();
            if (sndplayr != null) sndplayr.Stop();
        }

        private void Включить_Tick(object sender, EventArgs e)
        {
            if (komanda_n == 2)
            {
                Включить.Enabled = false;
            }

            if (s1 == true && komanda_n == 1)
            {
                rskomanda_n = 1;
                Разворачивание.Enabled = true;
                komanda_n++;
            }
        }

        private void Разворачивание_Tick(object sender, EventArgs e)
        {
            if (rskomanda_n == 7)
            {
                Разворачивание.Enabled = false;
            }

            if (rskomanda_n == 1)
            {
                БегущаяСтрока.Enabled = false;
                if (Комент_[Position] != "")
                {
                    Pos_animation = false;
                    Бегущая_строка_панель.Enabled = true;
                    s1 = false;
                }

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 2)
            {
                Pos_animation = true;
                Логотип.Enabled = true;
                s1 = false;

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 3)
            {
                Pos_animation = true;
                Телеканал.Enabled = true;
                s1 = false;

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 4)
            {
                Pos_animation = true;
                Время.Enabled = true;
                Событие.Enabled = true;
                s1 = false;
                svr = false;
                rskomanda_n++;
            }

            if (svr == true && s1 == true && rskomanda_n == 5)
            {
                if (Комент_[Position] != "")
                {
                    Pos_animation = true;
                    Бегущая_строка_панель.Enabled = true;
                    s1 = false;
                }

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 6)
            {
                if (Комент_[Position] != "")
                {
                    x_bs = 460;
                    БегущаяСтрока.Enabled = true;
                }

                rskomanda_n++;
            }

        }

        private void Сворачивание_Tick(object sender, EventArgs e)
        {
            if (rskomanda_n == 10)
            {
                Анимация_left.Enabled = false;
                pictureBox8.Enabled = true;
                pictureBox9.Enabled = true;
            }

            if (rskomanda_n == 1)
            {
                БегущаяСтрока.Enabled = false;
                if (Комент_[Position] != "")
                {
                    Pos_animation = false;
                    Бегущая_строка_панель.Enabled = true;
                    s1 = false;
                }

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 2)
            {
                Pos_animation = false;
                Время.Enabled = true;
                Событие.Enabled = true;
                Телеканал.Enabled = true;
                s1 = false;
                svr = false;
                stel = false;
                rskomanda_n++;
            }

            if (svr == true && stel == true && s1 == true && rskomanda_n == 3)
            {
                Pos_animation = false;
                Логотип.Enabled = true;
                s1 = false;

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 4)
            {
                Уменьшить();
                Зависание.Enabled = true;
                s1 = false;
                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 5)
            {
                Pos_animation = true;
                Логотип.Enabled = true;
                s1 = false;

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 6)
            {
                Pos_animation = true;
                Телеканал.Enabled = true;
                s1 = false;

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 7)
            {
                Pos_animation = true;
                Время.Enabled = true;
                Событие.Enabled = true;
                s1 = false;
                svr = false;
                rskomanda_n++;
            }

            if (svr == true && s1 == true && rskomanda_n == 8)
            {
                if (Комент_[Position] != "")
                {
                    Pos_animation = true;
                    Бегущая_строка_панель.Enabled = true;
                    s1 = false;
                }

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 9)
            {
                if (Комент_[Position] != "")
                {
                    x_bs = 460;
                    БегущаяСтрока.Enabled = true;
                }

                rskomanda_n++;
            }
        }

        private void Анимация_right_Tick(object sender, EventArgs e)
        {
            if (rskomanda_n == 10)
            {
                Анимация_right.Enabled = false;
                pictureBox8.Enabled = true;
                pictureBox9.Enabled = true;
            }

            if (rskomanda_n == 1)
            {
                БегущаяСтрока.Enabled = false;
                if (Комент_[Position] != "")
                {
                    Pos_animation = false;
                    Бегущая_строка_панель.Enabled = true;
                    s1 = false;
                }

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 2)
            {
                Pos_animation = false;
                Время.Enabled = true;
                Событие.Enabled = true;
                Телеканал.Enabled = true;
                s1 = false;
                svr = false;
                stel = false;
                rskomanda_n++;
            }

            if (svr == true && stel == true && s1 == true && rskomanda_n == 3)
            {
                Pos_animation = false;
                Логотип.Enabled = true;
                s1 = false;

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 4)
            {
                Увеличить();
                Зависание.Enabled = true;
                s1 = false;
                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 5)
            {
                Pos_animation = true;
                Логотип.Enabled = true;
                s1 = false;

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 6)
            {
                Pos_animation = true;
                Телеканал.Enabled = true;
                s1 = false;

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 7)
            {
                Pos_animation = true;
                Время.Enabled = true;
                Событие.Enabled = true;
                s1 = false;
                svr = false;
                rskomanda_n++;
            }

            if (svr == true && s1 == true && rskomanda_n == 8)
            {
                if (Комент_[Position] != "")
                {
                    Pos_animation = true;
                    Бегущая_строка_панель.Enabled = true;
                    s1 = false;
                }

                rskomanda_n++;
            }

            if (s1 == true && rskomanda_n == 9)
            {
                if (Комент_[Position] != "")
                {
                    x_bs = 460;
                    БегущаяСтрока.Enabled = true;
                }

                rskomanda_n++;
            }
        }

        private void Зависание_Tick(object sender, EventArgs e)
        {
            control++;

            if (control == 1)
            {
                Graphics gr = pictureBox1.CreateGraphics();
                Rectangle recd = new Rectangle((Int32)Convert.ToInt16(x), (Int32)Convert.ToInt16(y), (Int32)Convert.ToInt16(w), (Int32)Convert.ToInt16(h));
                gr.DrawImage(skinl.Image("TV.gif"), recd, recd, System.Drawing.GraphicsUnit.Pixel);
            }

            if (control < 8)
            {
                Graphics gr = pictureBox1.CreateGraphics();
                Rectangle recd = new Rectangle((Int32)Convert.ToInt16(x), (Int32)Convert.ToInt16(y), (Int32)Convert.ToInt16(w), (Int32)Convert.ToInt16(h));
                Переименование_каналов rename = new Переименование_каналов();
                gr.DrawImage(image.Image(Convert.ToString(rename.Канал__номер_изображения(Телеканал_[Position]))), recd);
            }
            else
            {
                s1 = true;
                control = 0;
                Зависание.Enabled = false;
            }
        }

        private void БегущаяСтрока_Tick(object sender, EventArgs e)
        {
            Graphics gr = pictureBox1.CreateGraphics();
            Rectangle recd = new Rectangle(0, 242, 466, 20);
            Rectangle recd1 = new Rectangle(0, 0, 466, 20);
            gr.DrawImage(skinl.Image("Panel.gif"), recd, recd1, System.Drawing.GraphicsUnit.Pixel);
            gr.DrawString(Комент_[Position], new Font("Courier New", 11), new SolidBrush(Color.White), x_bs = x_bs - 2, 242);
        }

        private void Отображение_Tick(object sender, EventArgs e)
        {
            if (Телеканал.Enabled == false)
            {
                StringFormat centerFormat = new StringFormat();
                centerFormat.Alignment = StringAlignment.Center;
                centerFormat.LineAlignment = StringAlignment.Center;

                Graphics gr = pictureBox1.CreateGraphics();
                Rectangle recd1 = new Rectangle(96, y_tel, 274, 110);
                gr.DrawString(Телеканал_[Position], new Font("Times New Roman", 23F, FontStyle.Bold), new SolidBrush(Color.White), recd1, centerFormat);
            }

            if (Время.Enabled == false)
            {
                StringFormat centerFormat = new StringFormat();
                centerFormat.Alignment = StringAlignment.Center;
                centerFormat.LineAlignment = StringAlignment.Center;

                Graphics gr = pictureBox1.CreateGraphics();
                Int32 position = 0;
                if (Комент_[Position] != "") position = 153; else position = 151;
                Rectangle recd1 = new Rectangle(x_vr, position, 92, 36);
                gr.DrawString(Время_[Position], new Font("Times New Roman", 23F, FontStyle.Bold), new SolidBrush(Color.White), recd1, centerFormat);
            }

            if (Событие.Enabled == false)
            {
                StringFormat centerFormat = new StringFormat();
                centerFormat.Alignment = StringAlignment.Center;
                centerFormat.LineAlignment = StringAlignment.Center;

                Graphics gr = pictureBox1.CreateGraphics();
                Int32 position = 0;
                if (Комент_[Position] != "") position = 190; else position = 200;
                Rectangle recd1 = new Rectangle(x_sob, position, 418, 42);
                gr.DrawString(Событие_[Position], new Font("Sylfaen", 10), new SolidBrush(Color.White), recd1, centerFormat);
            }

            if (Логотип.Enabled == false)
            {
                Graphics gr = pictureBox1.CreateGraphics();
                Rectangle recd = new Rectangle((Int32)Convert.ToInt16(x), (Int32)Convert.ToInt16(y), (Int32)Convert.ToInt16(w), (Int32)Convert.ToInt16(h));
                Переименование_каналов rename = new Переименование_каналов();
                gr.DrawImage(image.Image(Convert.ToString(rename.Канал__номер_изображения(Телеканал_[Position]))), recd);
            }
        }

        private void Выравнивание_времени_Tick(object sender, EventArgs e)
        {
            if (System.DateTime.Now.Second == 0)
            {
                Контроль.Enabled = true;
                Контроль_Tick(sender, e);

                Выравнивание_времени.Enabled = false;
            }
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (Paint_Control == true)
            {
                if (Телеканал.Enabled == false)
                {
                    StringFormat centerFormat = new StringFormat();
                    centerFormat.Alignment = StringAlignment.Center;
                    centerFormat.LineAlignment = StringAlignment.Center;

                    Rectangle recd1 = new Rectangle(96, y_tel, 274, 110);
                    e.Graphics.DrawString(Телеканал_[Position], new Font("Times New Roman", 23F, FontStyle.Bold), new SolidBrush(Color.White), recd1, centerFormat);
                }

                if (Время.Enabled == false)
                {
                    StringFormat centerFormat = new StringFormat();
                    centerFormat.Alignment = StringAlignment.Center;
                    centerFormat.LineAlignment = StringAlignment.Center;

                    Int32 position = 0;
                    if (Комент_[Position] != "") position = 153; else position = 151;
                    Rectangle recd1 = new Rectangle(x_vr, position, 92, 36);
                    e.Graphics.DrawString(Время_[Position], new Font("Times New Roman", 23F, FontStyle.Bold), new SolidBrush(Color.White), recd1, centerFormat);
                }

                if (Событие.Enabled == false)
                {
                    StringFormat centerFormat = new StringFormat();
                    centerFormat.Alignment = StringAlignment.Center;
                    centerFormat.LineAlignment = StringAlignment.Center;

                    Int32 position = 0;
                    if (Комент_[Position] != "") position = 190; else position = 200;
                    Rectangle recd1 = new Rectangle(x_sob, position, 418, 42);
                    e.Graphics.DrawString(Событие_[Position], new Font("Sylfaen", 10), new SolidBrush(Color.White), recd1, centerFormat);
                }

                if (Логотип.Enabled == false)
                {
                    Rectangle recd = new Rectangle((Int32)Convert.ToInt16(x), (Int32)Convert.ToInt16(y), (Int32)Convert.ToInt16(w), (Int32)Convert.ToInt16(h));
                    Переименование_каналов rename = new Переименование_каналов();
                    e.Graphics.DrawImage(image.Image(Convert.ToString(rename.Канал__номер_изображения(Телеканал_[Position]))), recd);
                }
            }
        }    
    }
}
