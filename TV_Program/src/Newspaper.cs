using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// Summary description for Newspaper.
	/// </summary>
	public class Newspaper : Form
	{
		public PictureBox pictureBox1;
		private FontDialog fontDlg_Телеканал;
		private FontDialog fontDlg_Время_событие;
		private ProgressBar progressBar1;
		public Panel panel1;
		private Panel panel2;		
		private SaveFileDialog saveFileDialog1;
		private PictureBox pictureBox2;
		private PictureBox pictureBox3;
		private System.ComponentModel.IContainer components = null;
		private int Расст_Между_Колонками = 30;
		private int Left_side = 10;
		public string Дата = "";
		public Form1 f1;
		public int Каналы_count = 0;
		public int События_count = 0;
		public int ColumnWidth;
		private int Колво_колонок = 2;
		private bool Отображать_логотип;
		private bool Отображать_дату;
		private bool Подсвечивать_время;
		private int Верхнее_смещение_для_даты;
		private int Высота_логотипа;
		private LinearGradientMode Градиент_под_временем;
		public string[] Каналы;
		public string[] События;
		public int[] Количество_событий;
		private Color[] Mas_color = new Color[] {Color.Honeydew, Color.LavenderBlush, Color.AliceBlue, Color.OldLace, Color.SeaShell,
													Color.GhostWhite, Color.Linen, Color.MintCream, Color.Snow, Color.Ivory};		
		private bool Print;
		private bool Только_канал;		
		// Read when the form is made: while it is shown modally Mono reports Form1's controls disabled.
		private bool Сейчас_по_каналам;
		private int Print_Count = 0;
		private int Mas_Print_Count = 0;		
		private int[] Mas_Print;

		public Newspaper(Form1 form1, bool print, bool только_канал)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			
			f1 = form1;
			Print = print;
			Только_канал = только_канал;					
			Сейчас_по_каналам = form1.button1.Enabled;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Newspaper));			
			pictureBox1 = new PictureBox();
			fontDlg_Телеканал = new System.Windows.Forms.FontDialog();
			fontDlg_Время_событие = new System.Windows.Forms.FontDialog();
			progressBar1 = new ProgressBar();
			panel1 = new Panel();
			panel2 = new Panel();
			saveFileDialog1 = new SaveFileDialog();			
			pictureBox2 = new PictureBox();
			pictureBox3 = new PictureBox();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			panel1.SuspendLayout();
			((ISupportInitialize)(this.pictureBox2)).BeginInit();
			((ISupportInitialize)(this.pictureBox3)).BeginInit();
			SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Cursor = Cursors.Default;
			this.pictureBox1.Location = new Point(17, 63);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(186, 114);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// fontDlg_Телеканал
			// 
			this.fontDlg_Телеканал.Font = new System.Drawing.Font("Times New Roman", 12F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(204)));
			this.fontDlg_Телеканал.ShowColor = true;
			// 
			// fontDlg_Время_событие
			// 
			this.fontDlg_Время_событие.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
			this.fontDlg_Время_событие.ShowColor = true;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new Point(82, 199);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(326, 11);
			this.progressBar1.TabIndex = 2;
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.progressBar1);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(500, 400);
			this.panel1.TabIndex = 4;
			this.panel1.Scroll += new ScrollEventHandler(this.panel1_Scroll);
			// 
			// panel2
			// 
			this.panel2.BackColor = Color.Transparent;
			this.panel2.Location = new Point(12, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(239, 39);
			this.panel2.TabIndex = 3;
			this.panel2.Visible = false;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "*.bmp";
			this.saveFileDialog1.FileName = "Newspaper.bmp";
			this.saveFileDialog1.Filter = "Битовое изображение (*.bmp)|*.bmp";
			this.saveFileDialog1.Title = "Сохранение \"Газеты\"";			
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = Color.Transparent;
			this.pictureBox2.BackgroundImage = ((Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.BackgroundImageLayout = ImageLayout.Center;
			this.pictureBox2.Location = new Point(457, 6);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new Size(32, 32);
			this.pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBox2.TabIndex = 6;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = Color.Transparent;
			this.pictureBox3.BackgroundImage = ((Image)(resources.GetObject("pictureBox3.BackgroundImage")));
			this.pictureBox3.BackgroundImageLayout = ImageLayout.Center;
			this.pictureBox3.Location = new Point(419, 6);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new Size(32, 32);
			this.pictureBox3.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBox3.TabIndex = 8;
			this.pictureBox3.TabStop = false;
			this.pictureBox3.Click += new EventHandler(this.pictureBox3_Click);
			// 
			// Newspaper
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new Size(500, 400);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);			
			this.FormBorderStyle = FormBorderStyle.None;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new Size(500, 400);
			this.Name = "Newspaper";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Режим \"Газета\"";
			this.TopMost = true;
			this.WindowState = FormWindowState.Maximized;
			this.Shown += new EventHandler(this.Newspaper_Shown);
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			panel1.ResumeLayout(false);
			((ISupportInitialize)(this.pictureBox2)).EndInit();
			((ISupportInitialize)(this.pictureBox3)).EndInit();
			ResumeLayout(false);

		}
		#endregion

		private void Newspaper_Shown(object sender, EventArgs e)
		{
			// Обнуляем положение и размер находящихся объектов и определяем размер объекта PictureBox1				
			pictureBox1.Left = 0;
			pictureBox1.Top = 0;

			// если печать выбрана, то берем размеры печатаемой страницы из диалога печати
			if (Print)
			{				
				Left_side = 10;
				Расст_Между_Колонками = 20;			
				// In print mode the canvas is one page in size, so the column height matches the
				// printed page height.
				pictureBox1.Width = f1.printDocument1.DefaultPageSettings.Bounds.Width;
				pictureBox1.Height = f1.printDocument1.DefaultPageSettings.Bounds.Height;
				Mas_Print = new int[100];				
			}			
			else
			{
				pictureBox1.Width = SystemInformation.WorkingArea.Width;
				// On screen the canvas is 10 pixels taller than the working area.
				pictureBox1.Height = SystemInformation.WorkingArea.Height + 10;
			}

			// позиционируем прогрес-бар			
			progressBar1.Left = Width / 2 - progressBar1.Width / 2;
			progressBar1.Top = Height / 2 - progressBar1.Height / 2;

			// формируем списки каналов, событий, количества событий для газетного формата
			Каналы = new string[512];
			// Fixed capacities: at most 512 channels and 25600 events in total (50 per channel on
			// average); more will overflow these arrays.
			События = new string[25600];			
			Количество_событий = new int[512];

			// The Газета instance fills Каналы-related arrays on this form: Количество_событий[l]
			// holds the event count of channel l, and События holds all events back to back in
			// channel order, so channel l's events start at the sum of the counts before it.
			Газета r = new Газета(this, f1, Сейчас_по_каналам);			

			if (Только_канал)
			{
				r.Добавить_программу(f1.treeView1.SelectedNode.Text);
				Каналы[Каналы_count] = f1.treeView1.SelectedNode.Text;
				Каналы_count++;
			}
			else
			{
				for (int h = 0; h < f1.treeView1.Nodes.Count; h++)
				{
					r.Добавить_программу(f1.treeView1.Nodes[h].Text);
					Каналы[Каналы_count] = f1.treeView1.Nodes[h].Text;
					Каналы_count++;
					// Progress is the share of channels added so far, from 1 to 100 percent.
					progressBar1.Value = Convert.ToInt16((h + 1) * 100 / f1.treeView1.Nodes.Count);
				}
			}
			progressBar1.Value = 100;

			// Читаем установки пользователя
			Options options = new Options();
			FEServerConfig.LoadSettings(ref options);

			Отображать_логотип = options.Отображать_логотип_в_Газете;
			Подсвечивать_время = options.Подсвечивать_время_в_Газете;
			if (Подсвечивать_время)
				if (options.Горизонтальный_градиент_под_временем)
					Градиент_под_временем = LinearGradientMode.Horizontal;
				else
					Градиент_под_временем = LinearGradientMode.Vertical;
			
			// Установки пользователя для шрифтов			
			FontStyle fontstyle = FontStyle.Regular;
			// The saved style flags are combined.
			if (options.Font_Strikeout_NEWSPAPeR_Kanal) fontstyle |= FontStyle.Strikeout;
			if (options.Font_Underline_NEWSPAPeR_Kanal) fontstyle |= FontStyle.Underline;
			if (options.Font_Italic_NEWSPAPeR_Kanal) fontstyle |= FontStyle.Italic;
			if (options.Font_Bold_NEWSPAPeR_Kanal) fontstyle |= FontStyle.Bold;

            fontDlg_Телеканал.Font = new Font(options.Font_Name_NEWSPAPeR_Kanal,
				options.Font_Size_NEWSPAPeR_Kanal, fontstyle, GraphicsUnit.Point,
				options.Font_GdiCharSet_NEWSPAPeR_Kanal, options.Font_VerticalFont_NEWSPAPeR_Kanal);

			fontDlg_Телеканал.Color = Color.FromName(options.Font_Color_NEWSPAPeR_Kanal);
			
			// если печать, то размер используемых шрифтов жестко ограничен в пределах максимального размера
			if (Print) 
			{
				// When printing, the channel font is capped at 16 points and the event font at 12,
				// so that columns stay readable on paper width.
				if (fontDlg_Телеканал.Font.Size > 16) 					
					fontDlg_Телеканал.Font = new Font(options.Font_Name_NEWSPAPeR_Kanal,
						16, fontstyle, GraphicsUnit.Point, options.Font_GdiCharSet_NEWSPAPeR_Kanal, options.Font_VerticalFont_NEWSPAPeR_Kanal);
			}

			fontstyle = FontStyle.Regular;
			if (options.Font_Strikeout_NEWSPAPeR_Time_Event) fontstyle |= FontStyle.Strikeout;
			if (options.Font_Underline_NEWSPAPeR_Time_Event) fontstyle |= FontStyle.Underline;
			if (options.Font_Italic_NEWSPAPeR_Time_Event) fontstyle |= FontStyle.Italic;
			if (options.Font_Bold_NEWSPAPeR_Time_Event) fontstyle |= FontStyle.Bold;

			fontDlg_Время_событие.Font = new Font(options.Font_Name_NEWSPAPeR_Time_Event,
				options.Font_Size_NEWSPAPeR_Time_Event, fontstyle, GraphicsUnit.Point,
				options.Font_GdiCharSet_NEWSPAPeR_Time_Event, options.Font_VerticalFont_NEWSPAPeR_Time_Event);
			fontDlg_Время_событие.Color = Color.FromName(options.Font_Color_NEWSPAPeR_Time_Event);
			if (Print)
			{
				if (fontDlg_Время_событие.Font.Size > 12)					
					fontDlg_Время_событие.Font = new Font(options.Font_Name_NEWSPAPeR_Time_Event,
						12, fontstyle, GraphicsUnit.Point,
						options.Font_GdiCharSet_NEWSPAPeR_Time_Event, options.Font_VerticalFont_NEWSPAPeR_Time_Event);
			}			

			// в зависимости от установок пользователя определяем высоту TV логотипа и смещение первого ряда событий					
			if (Отображать_логотип)
			{
				// The logo height is a percentage of 55 pixels, the height of the logo source
				// rectangle; for example, 80 percent gives 44.
				Высота_логотипа = 55 * options.Процент_высоты_логотипа / 100;					
			}
			else
			{
				Bitmap b = new Bitmap(15, 15);
				Graphics g = Graphics.FromImage(b);
				// Without logos, the header row is as tall as one line of the channel font plus 3
				// pixels, measured using the first channel name in the user's font set above.
				Высота_логотипа = Convert.ToInt32(g.MeasureString(Каналы[0], fontDlg_Телеканал.Font).Height) + 3;
				g.Dispose();
				b.Dispose();
			}						

			// устанавливаем имя (дата) для сохраняемой газеты
			saveFileDialog1.FileName = Дата + ".bmp";

			// формируем дату, день и месяц (на русском языке)
			DateTime d = new DateTime(Convert.ToInt32(Дата.Remove(0, 6)),
				Convert.ToInt32(Дата.Remove(0, 3).Remove(2)), Convert.ToInt32(Дата.Remove(2)), 0, 0, 0);

			// Matching uses the English enum names returned by DayOfWeek.ToString(), which do not
			// depend on the UI culture.
			string day_of_week = d.DayOfWeek.ToString();
			switch (day_of_week)
			{
				case "Sunday": Дата = "Воскресенье,  "; break;
				case "Monday": Дата = "Понедельник,  "; break;
				case "Tuesday": Дата = "Вторник,  "; break;
				case "Wednesday": Дата = "Среда,  "; break;
				case "Thursday": Дата = "Четверг,  "; break;
				case "Friday": Дата = "Пятница,  "; break;
				case "Saturday": Дата = "Суббота,  "; break;
			}

			Дата = Дата + d.Day.ToString() + " ";
			switch (d.Month)
			{
				case 1: Дата += "января"; break;
				case 2: Дата += "февраля"; break;
				case 3: Дата += "марта"; break;
				case 4: Дата += "апреля"; break;
				case 5: Дата += "мая"; break;
				case 6: Дата += "июня"; break;
				case 7: Дата += "июля"; break;
				case 8: Дата += "августа"; break;
				case 9: Дата += "сентября"; break;
				case 10: Дата += "октября"; break;
				case 11: Дата += "ноября"; break;
				case 12: Дата += "декабря"; break;
			}
			// The leading spaces indent the text inside the date banner.
			Дата = "     " + Дата.ToUpper();
			Отображать_дату = options.Отображать_дату_в_Газете;

			// формируем панельку с КРАСИВОЙ датой если пользователь желает, и при печати дату не отображаем
			if (Отображать_дату)
			{
				if (!Print)
				{
					// The banner occupies the top strip on screen, so the columns start 30 pixels
					// down instead of 10; printed pages carry no banner.
					Верхнее_смещение_для_даты = 30;
					Нарисовать_дату();
					panel2.Visible = true;
				}
				else
				{
					Верхнее_смещение_для_даты = 10;
					panel2.Visible = false;
				}
			}
			else
			{
				Верхнее_смещение_для_даты = 10;
				panel2.Visible = false;
			}
				

			// определяем ширину одной колонки
			Колво_колонок = options.Кол_во_колонок_отображенияв_Газете;
			// The width divides the screen working area into Колво_колонок columns, leaving gaps
			// between them and a margin on each side; for example, 1280 wide with 2 columns, a gap
			// of 30 and a margin of 10 gives (1280-30-20)/2 = 615.
			ColumnWidth = (SystemInformation.WorkingArea.Width - (Колво_колонок - 1) * Расст_Между_Колонками - 2 * Left_side) / Колво_колонок;

			if (Print)
			{
				// When printing a single channel, one column fills the page width; otherwise the
				// width is recomputed from the page instead of the screen.
				if (Только_канал) Колво_колонок = 1;
				ColumnWidth = (pictureBox1.Width - (Колво_колонок - 1) * Расст_Между_Колонками - 2 * Left_side) / Колво_колонок;
			}


			// рисуем "Газету" в соответствии со стилем
			switch (options.Стиль_отображения_газеты)
			{
				case 0: НарисоватьГазету_По_умолчанию(); break;
				case 1: НарисоватьГазету_Стиль_Газета_Антенна(); break;
				case 2: НарисоватьГазету_Стиль_Журнал_Медведь(); break;
				case 3: НарисоватьГазету_Стиль_Газета_НашКрай(); break;
				case 4: НарисоватьГазету_Стиль_Газета_Час_пик(); break;
				// Unknown style numbers fall back to the default style.
				default: НарисоватьГазету_По_умолчанию(); break;
			}

			progressBar1.Visible = false;

			// размещаем кнопки
			pictureBox2.Left = Width - 15 - pictureBox2.Width;
			pictureBox3.Left = pictureBox2.Left - pictureBox3.Width - 10;

			// если используется функция печати, то формируем необходимые переменные
			if (Print)
			{
				// Print_Count counts the page boundaries recorded, so one more gives the page
				// count, including the last, partly filled page.
				Print_Count++;
				f1.Колво_страниц = Print_Count;			
				f1.Mas_Print = new int[100];
				// f1.Mas_Print[0] is the starting x of the first page (10, the same as the left
				// margin); entries after it are copied from Mas_Print, shifted by one.
				f1.Mas_Print[0] = 10;
				for (int k = 0; k < Print_Count; k++) f1.Mas_Print[k + 1] = Mas_Print[k];
				// The image is copied to Form1 before this form's bitmap is disposed and the form
				// closes; in print mode the window is used only to lay out the page and is never
				// kept open.
				f1.Picture_Print = new Bitmap(pictureBox1.Image);
				pictureBox1.Image.Dispose();			
				pictureBox1.Image = null;
				Close();				
			}			
		}

		private void НарисоватьГазету_По_умолчанию()
		{			
			// The drawing goes to a bitmap 32766 pixels wide (libgdiplus copies nothing out of a
			// 32767-wide one), so all columns fit in one image; only the used width is copied into
			// pictureBox1 at the end.
			Bitmap bitmap1 = new Bitmap(32766, pictureBox1.Height);
			Graphics gr1 = Graphics.FromImage(bitmap1);
			gr1.SmoothingMode = SmoothingMode.AntiAlias;

			Переименование_каналов cn = new Переименование_каналов();
			Preview.Preview gm = new Preview.Preview();

			int y = Верхнее_смещение_для_даты;
		
			Left_side = 10;
			int t = 20;

			// формируем колонку газеты с логотипом на вершине, под этим логотипом - все события
			int ww = gm.Image("default").Width * Высота_логотипа / gm.Image("default").Height;

			int svx = 0;
			int svy = 0;
			for (int l=0; l<Каналы_count; l++)
			{
				// Channels whose events were all filtered out (count 0) are skipped entirely, take
				// no space, and do not advance the highlight colour.
				if (Количество_событий[l] == 0)
				{
					// если события на канале были отфильтрованы, то этот канал пропускаем
				}
				else
				{
					// если не влезаем по высоте в колонку, то переходим на другую колонку
					if (y + Высота_логотипа >= pictureBox1.Height)
					{
						Left_side += ColumnWidth + Расст_Между_Колонками;
						y = Верхнее_смещение_для_даты;
						// In print mode every column change is recorded, so that the page
						// boundaries can be worked out later.
						if (Print) Учет_страниц(Left_side);
					}

                    // задаем начальную координату для левой стороны (0), смещение касательно TV логотипа (0), а так-же номер изображения логотипа
                    int x = 0;								
					if (Отображать_логотип)
					{
						// рисуем TV логотип
						int номер_изображения = cn.Канал__номер_изображения(Каналы[l]);
						gr1.DrawImage(gm.Image(Convert.ToString(номер_изображения)), new RectangleF(Left_side, y, ww, Высота_логотипа),
							new RectangleF(0, 0, 81, 55), GraphicsUnit.Pixel);
						x = ww + 5;
					}

					// рисуем канал
					StringFormat stringFormat = new StringFormat();
					if (Отображать_логотип) stringFormat.Alignment = StringAlignment.Near;
					else stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					gr1.DrawString(Каналы[l], fontDlg_Телеканал.Font, new SolidBrush(fontDlg_Телеканал.Color),
						new RectangleF(Left_side + x, y, ColumnWidth - x, Высота_логотипа), stringFormat);
					y += (Высота_логотипа + 3);

					// рисуем события
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Near;
					for (int g = svx; g < svx + Количество_событий[l]; g++)
					{
						// Each event string is laid out as a 6-character prefix (time plus
						// separator) followed by the text; a text longer than 255 characters is
						// cut to 252 and given "...", so the whole string becomes 258 + 3
						// characters.
						if (События[g].Remove(0, 6).Length > 255)
						{
							События[g] = События[g].Remove(258) + "...";
						}

						// колчество точек, которые занимает время + 3 точки - это расстояние между ним и событием
						int u = Convert.ToInt32(gr1.MeasureString(События[g].Remove(6, События[g].Length - 6), fontDlg_Время_событие.Font).Width) + 3; 
						// колчество точек, самого события
						int f = Convert.ToInt32(gr1.MeasureString(События[g].Remove(0, 6), fontDlg_Время_событие.Font, ColumnWidth-u).Height);
						
						// если не влезаем по высоте в колонку, то переходим на другую колонку
						if (y + f >= pictureBox1.Height)
						{
							Left_side += ColumnWidth + Расст_Между_Колонками;
							y = Верхнее_смещение_для_даты;
							if (Print) Учет_страниц(Left_side);
						}

						// если надо, подсвечиваем время
						if (Подсвечивать_время)
							gr1.FillRectangle(new LinearGradientBrush(new Rectangle(Left_side, y - 1,
								Convert.ToInt32(gr1.MeasureString(События[g].Remove(5, События[g].Length - 5), fontDlg_Время_событие.Font).Width),
								f + 2), Mas_color[svy], Color.Transparent, Градиент_под_временем),
								new Rectangle(Left_side, y - 1, Convert.ToInt32(gr1.MeasureString(События[g].Remove(5, События[g].Length - 5),
								fontDlg_Время_событие.Font).Width), f + 2));


                        // рисуем время и событие
                        gr1.DrawString(События[g].Remove(6, События[g].Length - 6), fontDlg_Время_событие.Font,
							new SolidBrush(fontDlg_Время_событие.Color), new RectangleF(Left_side, y, u, f), stringFormat);

						gr1.DrawString(События[g].Remove(0, 6), fontDlg_Время_событие.Font, new SolidBrush(
							fontDlg_Время_событие.Color), new RectangleF(Left_side + u, y, ColumnWidth - u, f),
							stringFormat);
						y += (f + 1);
					}

					// вычисляем начальные координаты для следующей колонки канала
					svx += Количество_событий[l];
					y += t;

					// назначаем цвет для следующего фона под временем
					svy++;
					if (svy > Mas_color.Length - 1) svy = 0;				
				}
			}
			// Left_side now points past the right edge of the last column, plus a 10-pixel margin,
			// which is the total width that was drawn.
			Left_side += ColumnWidth + 10;

			// если после рисования в памяти мы оказались шире чем pictureBox1, то расширяем pictureBox1		
			if (pictureBox1.Width < Left_side)
				pictureBox1.Width = Left_side;
				
			Bitmap bitmap2 = new Bitmap(pictureBox1.Width, pictureBox1.Height);
			Graphics gr2 = Graphics.FromImage(bitmap2);
			// переносим картинку из памяти в pictureBox1
			gr2.DrawImage(bitmap1, new RectangleF(0, 0, pictureBox1.Width, pictureBox1.Height),
				new RectangleF(0, 0, pictureBox1.Width, pictureBox1.Height), GraphicsUnit.Pixel);
			pictureBox1.Image = bitmap2;

			gr2.Dispose();			
			gr1.Dispose();
			bitmap1.Dispose();
		}
	
		private void НарисоватьГазету_Стиль_Газета_НашКрай()
		{
			Bitmap bitmap1 = new Bitmap(32766, pictureBox1.Height);
			Graphics gr1 = Graphics.FromImage(bitmap1);
			gr1.SmoothingMode = SmoothingMode.AntiAlias;

			Переименование_каналов cn = new Переименование_каналов();
			Preview.Preview gm = new Preview.Preview();

			int y = Верхнее_смещение_для_даты;
		
			Left_side = 10;
			int t = 20;

			// формируем колонку газеты с логотипом на вершине, под этим логотипом - все события
			int ww = gm.Image("default").Width * Высота_логотипа / gm.Image("default").Height;

			int svx = 0;
			int svy = 0;
			for (int l=0; l<Каналы_count; l++)
			{
				if (Количество_событий[l] == 0)
				{
					// если события на канале были отфильтрованы, то этот канал пропускаем
				}
				else
				{
					// если не влезаем по высоте в колонку, то переходим на другую колонку
					if (y + Высота_логотипа + 3 > pictureBox1.Height)
					{
						Left_side += ColumnWidth + Расст_Между_Колонками;
						y = Верхнее_смещение_для_даты;
						if (Print) Учет_страниц(Left_side);
					}

					// рисуем канал
					StringFormat stringFormat = new StringFormat();					
					stringFormat.Alignment = StringAlignment.Near;					
					stringFormat.LineAlignment = StringAlignment.Center;					
					// This style ignores the font settings and always draws in black Times and
					// Sans Serif at fixed sizes.
					gr1.DrawString(Каналы[l].ToUpper(), new System.Drawing.Font("Times New Roman", 14, FontStyle.Bold, GraphicsUnit.Point,
						((Byte)(204))), new SolidBrush(Color.Black), new RectangleF(Left_side, y, ColumnWidth, Высота_логотипа),
						stringFormat);
					y += (Высота_логотипа);

					// A 3-pixel rule under the channel name; the 5 pixels after it leave room for
					// the thick line.
					gr1.DrawLine(new Pen(new SolidBrush(Color.Black), 3), new Point(Left_side, y), new Point(ColumnWidth + Left_side, y));
					y += (5);

					// рисуем события
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Near;					
					for (int g = svx; g < svx + Количество_событий[l]; g++)
					{
						if (События[g].Remove(0, 6).Length > 255)
						{
							События[g] = События[g].Remove(258) + "...";
						}

						// колчество точек, которые занимает время + 3 точки - это расстояние между ним и событием
						int u = Convert.ToInt32(gr1.MeasureString(События[g].Remove(6, События[g].Length - 6),
							new System.Drawing.Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point,
							((Byte)(204)))).Width) + 3;
						// количество точек, самого события
						int f = Convert.ToInt32(gr1.MeasureString(События[g].Remove(0, 6),
							new System.Drawing.Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point,
							((Byte)(204))), ColumnWidth - u).Height);
						
						// если не влезаем по высоте в колонку, то переходим на другую колонку
						if (y + f > pictureBox1.Height)
						{
							Left_side += ColumnWidth + Расст_Между_Колонками;
							y = Верхнее_смещение_для_даты;
							if (Print) Учет_страниц(Left_side);
						}

						// если надо, подсвечиваем время
						if (Подсвечивать_время)
							gr1.FillRectangle(new LinearGradientBrush(new Rectangle(Left_side, y - 1,
								Convert.ToInt32(gr1.MeasureString(События[g].Remove(5, События[g].Length - 5),
								new System.Drawing.Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point,
								((Byte)(204))))
								.Width), f + 2), Mas_color[svy], Color.Transparent, Градиент_под_временем),
								new Rectangle(Left_side, y - 1, Convert.ToInt32(gr1.MeasureString(События[g].Remove(5, События[g].Length - 5),
								new System.Drawing.Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point,
								((Byte)(204))))
								.Width), f + 2));


						// рисуем время и событие
						gr1.DrawString(События[g].Remove(6, События[g].Length - 6), new System.Drawing.Font("Microsoft Sans Serif", 9,
							FontStyle.Regular, GraphicsUnit.Point,
							((Byte)(204))), new SolidBrush(Color.Black), new RectangleF(Left_side, y, u, f), stringFormat);
						gr1.DrawString(События[g].Remove(0, 6),
							new System.Drawing.Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))), new SolidBrush(Color.Black),
							new RectangleF(Left_side + u, y, ColumnWidth - u, f), stringFormat);
						y += (f + 1);
					}
					// вычисляем начальные координаты для следующей колонки канала
					svx += Количество_событий[l];
					y += t;

					// назначаем цвет для следующего фона под временем
					svy++;
					if (svy > Mas_color.Length - 1) svy = 0;
				}
			}
			Left_side += ColumnWidth + 10;

			// если после рисования в памяти мы оказались шире чем pictureBox1, то расширяем pictureBox1		
			if (pictureBox1.Width < Left_side)
				pictureBox1.Width = Left_side;
				
			Bitmap bitmap2 = new Bitmap(pictureBox1.Width, pictureBox1.Height);
			Graphics gr2 = Graphics.FromImage(bitmap2);
			// переносим картинку из памяти в pictureBox1
			gr2.DrawImage(bitmap1, new RectangleF(0, 0, pictureBox1.Width, pictureBox1.Height),
				new RectangleF(0, 0, pictureBox1.Width, pictureBox1.Height), GraphicsUnit.Pixel);
			pictureBox1.Image = bitmap2;

			gr2.Dispose();			
			gr1.Dispose();
			bitmap1.Dispose();
		}

		private void НарисоватьГазету_Стиль_Газета_Час_пик()
		{			
			Bitmap bitmap1 = new Bitmap(32766, pictureBox1.Height);
			Graphics gr1 = Graphics.FromImage(bitmap1);
			gr1.SmoothingMode = SmoothingMode.AntiAlias;

			Переименование_каналов cn = new Переименование_каналов();
			Preview.Preview gm = new Preview.Preview();

			int y = Верхнее_смещение_для_даты;
		
			Left_side = 10;
			int t = 20;

			// формируем колонку газеты с логотипом на вершине, под этим логотипом - все события
			int ww = gm.Image("default").Width * Высота_логотипа / gm.Image("default").Height;

			int svx = 0;
			int svy = 0;
			for (int l=0; l<Каналы_count; l++)
			{
				if (Количество_событий[l] == 0)
				{
					// если события на канале были отфильтрованы, то этот канал пропускаем
				}
				else
				{
					// если не влезаем по высоте в колонку, то переходим на другую колонку
					if (y + Высота_логотипа >= pictureBox1.Height)
					{
						Left_side += ColumnWidth + Расст_Между_Колонками;
						y = Верхнее_смещение_для_даты;
						if (Print) Учет_страниц(Left_side);
					}

					// рисуем заливку под канал
					gr1.FillRectangle(new SolidBrush(Color.Black), new Rectangle(Left_side, y, ColumnWidth,
						Высота_логотипа - 2));
					// рисуем канал
					StringFormat stringFormat = new StringFormat();					
					stringFormat.Alignment = StringAlignment.Center;					
					stringFormat.LineAlignment = StringAlignment.Center;					
					gr1.DrawString(Каналы[l].ToUpper(), new System.Drawing.Font("Times New Roman", 14, FontStyle.Bold, GraphicsUnit.Point,
						((Byte)(204))), new SolidBrush(Color.White), new RectangleF(Left_side, y, ColumnWidth, Высота_логотипа),
						stringFormat);
					y += (Высота_логотипа + 3);

					// рисуем события
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Near;
					for (int g = svx; g < svx + Количество_событий[l]; g++)
					{
						if (События[g].Remove(0, 6).Length > 255)
						{
							События[g] = События[g].Remove(258) + "...";
						}

						// колчество точек, которые занимает время + 3 точки - это расстояние между ним и событием
						int u = Convert.ToInt32(gr1.MeasureString(События[g].Remove(6, События[g].Length - 6), fontDlg_Время_событие.Font).Width) + 3; 
						// колчество точек, самого события
						int f = Convert.ToInt32(gr1.MeasureString(События[g].Remove(0, 6), fontDlg_Время_событие.Font, ColumnWidth-u).Height);
						
						// если не влезаем по высоте в колонку, то переходим на другую колонку
						if (y + f >= pictureBox1.Height)
						{
							Left_side += ColumnWidth + Расст_Между_Колонками;
							y = Верхнее_смещение_для_даты;
							if (Print) Учет_страниц(Left_side);
						}

						// если надо, подсвечиваем время
						if (Подсвечивать_время)
							gr1.FillRectangle(new LinearGradientBrush(new Rectangle(Left_side, y - 1,
								Convert.ToInt32(gr1.MeasureString(События[g].Remove(5, События[g].Length - 5), fontDlg_Время_событие.Font).Width),
								f + 2), Mas_color[svy], Color.Transparent, Градиент_под_временем),
								new Rectangle(Left_side, y - 1, Convert.ToInt32(gr1.MeasureString(События[g].Remove(5, События[g].Length - 5),
								fontDlg_Время_событие.Font).Width), f + 2));


						// рисуем время и событие
						gr1.DrawString(События[g].Remove(6, События[g].Length - 6), fontDlg_Время_событие.Font,
							new SolidBrush(fontDlg_Время_событие.Color), new RectangleF(Left_side, y, u, f), stringFormat);

						gr1.DrawString(События[g].Remove(0, 6), fontDlg_Время_событие.Font, new SolidBrush(
							fontDlg_Время_событие.Color), new RectangleF(Left_side + u, y, ColumnWidth - u, f),
							stringFormat);
						y += (f + 1);
					}
					// вычисляем начальные координаты для следующей колонки канала
					svx += Количество_событий[l];
					y += t;

					// назначаем цвет для следующего фона под временем
					svy++;
					if (svy > Mas_color.Length - 1) svy = 0;
				}
			}
			Left_side += ColumnWidth + 10;

			// если после рисования в памяти мы оказались шире чем pictureBox1, то расширяем pictureBox1		
			if (pictureBox1.Width < Left_side)
				pictureBox1.Width = Left_side;
				
			Bitmap bitmap2 = new Bitmap(pictureBox1.Width, pictureBox1.Height);
			Graphics gr2 = Graphics.FromImage(bitmap2);
			// переносим картинку из памяти в pictureBox1
			gr2.DrawImage(bitmap1, new RectangleF(0, 0, pictureBox1.Width, pictureBox1.Height),
				new RectangleF(0, 0, pictureBox1.Width, pictureBox1.Height), GraphicsUnit.Pixel);
			pictureBox1.Image = bitmap2;

			gr2.Dispose();			
			gr1.Dispose();
			bitmap1.Dispose();
		}

		private void НарисоватьГазету_Стиль_Газета_Антенна()
		{
			Bitmap bitmap1 = new Bitmap(32766, pictureBox1.Height);
			Graphics gr1 = Graphics.FromImage(bitmap1);
			gr1.SmoothingMode = SmoothingMode.AntiAlias;

			Переименование_каналов cn = new Переименование_каналов();
			Preview.Preview gm = new Preview.Preview();

			int y = Верхнее_смещение_для_даты;
		
			Left_side = 10;
			int t = 20;

			// формируем колонку газеты с логотипом на вершине, под этим логотипом - все события
			int ww = gm.Image("default").Width * Высота_логотипа / gm.Image("default").Height;

			// This style boxes every column: the first box is drawn here, and each column change
			// draws a new white box with a black frame from 6 pixels above the top offset down to
			// the bottom.
			gr1.FillRectangle(new SolidBrush(Color.White), new RectangleF(Left_side - 2, y - 6, ColumnWidth + 4,
				pictureBox1.Height - y + 4));
			gr1.DrawRectangle(new Pen(new SolidBrush(Color.Black)), new Rectangle(Left_side - 2, y - 6,
				ColumnWidth + 4, pictureBox1.Height - y + 4));
			int svx = 0;
			int svy = 0;
			for (int l=0; l<Каналы_count; l++)
			{
				if (Количество_событий[l] == 0)
				{
					// если события на канале были отфильтрованы, то этот канал пропускаем
				}
				else
				{
					// если не влезаем по высоте в колонку, то переходим на другую колонку
					if (y + Высота_логотипа >= pictureBox1.Height)
					{
						Left_side += ColumnWidth + Расст_Между_Колонками;
						y = Верхнее_смещение_для_даты;
						if (Print) Учет_страниц(Left_side);
						gr1.FillRectangle(new SolidBrush(Color.White), new RectangleF(Left_side - 2, y - 6,
							ColumnWidth + 4, pictureBox1.Height - y + 4));
						gr1.DrawRectangle(new Pen(new SolidBrush(Color.Black)), new Rectangle(Left_side - 2,
							y - 6, ColumnWidth + 4, pictureBox1.Height - y + 4));
					}

					// рисуем TV логотип
					int номер_изображения = cn.Канал__номер_изображения(Каналы[l]);
					// рисуем рамку вокруг TV логотипа
					gr1.DrawRectangle(new Pen(new SolidBrush(Color.Black)), new Rectangle(Left_side +
						ColumnWidth / 2 - ww / 2 - 3, y - 3, ww + 6, Высота_логотипа + 6));
					// рисуем TV логотип
					gr1.DrawImage(gm.Image(Convert.ToString(номер_изображения)), new RectangleF(Left_side +
						ColumnWidth / 2 - ww / 2, y, ww, Высота_логотипа), new RectangleF(0, 0, 81, 55), GraphicsUnit.Pixel);
					y += (Высота_логотипа + 3);
					
					// рисуем события
					StringFormat stringFormat = new StringFormat();
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Near;
					for (int g = svx; g < svx + Количество_событий[l]; g++)
					{
						if (События[g].Remove(0, 6).Length > 255)
						{
							События[g] = События[g].Remove(258) + "...";
						}

						// колчество точек, которые занимает время + 3 точки - это расстояние между ним и событием
						int u = Convert.ToInt32(gr1.MeasureString(События[g].Remove(6, События[g].Length - 6), fontDlg_Время_событие.Font).Width) + 3; 
						// колчество точек, самого события
						int f = Convert.ToInt32(gr1.MeasureString(События[g].Remove(0, 6), fontDlg_Время_событие.Font, ColumnWidth-u).Height);
						
						// если не влезаем по высоте в колонку, то переходим на другую колонку
						if (y + f >= pictureBox1.Height)
						{
							Left_side += ColumnWidth + Расст_Между_Колонками;
							y = Верхнее_смещение_для_даты;
							if (Print) Учет_страниц(Left_side);
							gr1.FillRectangle(new SolidBrush(Color.White), new RectangleF(Left_side - 2, y - 6,
								ColumnWidth + 4, pictureBox1.Height - y + 4));
							gr1.DrawRectangle(new Pen(new SolidBrush(Color.Black)), new Rectangle(Left_side - 2,
								y - 6, ColumnWidth + 4, pictureBox1.Height - y + 4));
						}

						// если надо, подсвечиваем время
						if (Подсвечивать_время)
							gr1.FillRectangle(new LinearGradientBrush(new Rectangle(Left_side, y - 1,
								Convert.ToInt32(gr1.MeasureString(События[g].Remove(5, События[g].Length - 5), fontDlg_Время_событие.Font).Width),
								f + 2), Mas_color[svy], Color.Transparent, Градиент_под_временем),
								new Rectangle(Left_side, y - 1, Convert.ToInt32(gr1.MeasureString(События[g].Remove(5, События[g].Length - 5),
								fontDlg_Время_событие.Font).Width), f + 2));


						// рисуем время и событие
						gr1.DrawString(События[g].Remove(6, События[g].Length - 6), fontDlg_Время_событие.Font,
							new SolidBrush(fontDlg_Время_событие.Color), new RectangleF(Left_side, y, u, f), stringFormat);

						gr1.DrawString(События[g].Remove(0, 6), fontDlg_Время_событие.Font, new SolidBrush(
							fontDlg_Время_событие.Color), new RectangleF(Left_side + u, y, ColumnWidth - u, f),
							stringFormat);
						y += (f + 1);
					}
					// вычисляем начальные координаты для следующей колонки канала
					svx += Количество_событий[l];
					y += t;

					// назначаем цвет для следующего фона под временем
					svy++;
					if (svy > Mas_color.Length - 1) svy = 0;
				}
			}
			Left_side += ColumnWidth + 10;

			// если после рисования в памяти мы оказались шире чем pictureBox1, то расширяем pictureBox1		
			if (pictureBox1.Width < Left_side)
				pictureBox1.Width = Left_side;
				
			Bitmap bitmap2 = new Bitmap(pictureBox1.Width, pictureBox1.Height);
			Graphics gr2 = Graphics.FromImage(bitmap2);
			// переносим картинку из памяти в pictureBox1
			gr2.DrawImage(bitmap1, new RectangleF(0, 0, pictureBox1.Width, pictureBox1.Height),
				new RectangleF(0, 0, pictureBox1.Width, pictureBox1.Height), GraphicsUnit.Pixel);
			pictureBox1.Image = bitmap2;

			gr2.Dispose();			
			gr1.Dispose();
			bitmap1.Dispose();
		}

		private void НарисоватьГазету_Стиль_Журнал_Медведь()
		{			
			Bitmap bitmap1 = new Bitmap(32766, pictureBox1.Height);
			Graphics gr1 = Graphics.FromImage(bitmap1);
			gr1.SmoothingMode = SmoothingMode.AntiAlias;

			Переименование_каналов cn = new Переименование_каналов();
			Preview.Preview gm = new Preview.Preview();

			int y = Верхнее_смещение_для_даты;
		
			Left_side = 10;
			int t = 20;

			// формируем колонку газеты с логотипом на вершине, под этим логотипом - все события
			int ww = gm.Image("default").Width * Высота_логотипа / gm.Image("default").Height; // дефолтная ширина TV логотипа

			int svx = 0;
			int svy = 0;
			for (int l=0; l<Каналы_count; l++)
			{
				if (Количество_событий[l] == 0)
				{
					// если события на канале были отфильтрованы, то этот канал пропускаем
				}
				else
				{
					// если не влезаем по высоте в колонку, то переходим на другую колонку
					if (y + Высота_логотипа >= pictureBox1.Height)
					{
						Left_side += ColumnWidth + Расст_Между_Колонками;
						y = Верхнее_смещение_для_даты;
						if (Print) Учет_страниц(Left_side);
					}

					// рисуем градиенную заливку в первом ряду
					gr1.FillRectangle(new LinearGradientBrush(new Rectangle(Left_side - 2, y + 6, ColumnWidth + 4, Высота_логотипа - 12),
						Color.Transparent, Color.Thistle, 12), new Rectangle(Left_side - 2, y + 6, ColumnWidth + 4, Высота_логотипа - 12));

                    // задаем начальную координату для левой стороны (0), смещение касательно TV логотипа (0), а так-же номер изображения логотипа
                    int x = 0;								
					if (Отображать_логотип)
					{
						// рисуем TV логотип
						int номер_изображения = cn.Канал__номер_изображения(Каналы[l]);
						// The logo sits at the right edge of the column, so x shrinks the name
						// rectangle from the right instead of moving it.
						gr1.DrawImage(gm.Image(Convert.ToString(номер_изображения)), new RectangleF(Left_side + ColumnWidth - ww - 3, y, ww, Высота_логотипа),
							new RectangleF(0, 0, 81, 55), GraphicsUnit.Pixel);
						x = ww + 5;
					}

					// рисуем канал					
					StringFormat stringFormat = new StringFormat();					
					stringFormat.Alignment = StringAlignment.Near;					
					stringFormat.LineAlignment = StringAlignment.Center;					
					gr1.DrawString(Каналы[l], fontDlg_Телеканал.Font, new SolidBrush(fontDlg_Телеканал.Color),
						new RectangleF(Left_side, y, ColumnWidth - x, Высота_логотипа), stringFormat);
					y += (Высота_логотипа + 3);



					// рисуем события
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Near;
					for (int g = svx; g < svx + Количество_событий[l]; g++)
					{
						if (События[g].Remove(0, 6).Length > 255)
						{
							События[g] = События[g].Remove(258) + "...";
						}

						// колчество точек, которые занимает время + 3 точки - это расстояние между ним и событием
						int u = Convert.ToInt32(gr1.MeasureString(События[g].Remove(6, События[g].Length - 6), fontDlg_Время_событие.Font).Width) + 3; 
						// колчество точек, самого события
						int f = Convert.ToInt32(gr1.MeasureString(События[g].Remove(0, 6), fontDlg_Время_событие.Font, ColumnWidth-u).Height);
						
						// если не влезаем по высоте в колонку, то переходим на другую колонку
						if (y + f >= pictureBox1.Height)
						{
							Left_side += ColumnWidth + Расст_Между_Колонками;
							y = Верхнее_смещение_для_даты;
							if (Print) Учет_страниц(Left_side);
						}

						// если надо, подсвечиваем время
						if (Подсвечивать_время)
							gr1.FillRectangle(new LinearGradientBrush(new Rectangle(Left_side, y - 1,
								Convert.ToInt32(gr1.MeasureString(События[g].Remove(5, События[g].Length - 5), fontDlg_Время_событие.Font).Width),
								f + 2), Mas_color[svy], Color.Transparent, Градиент_под_временем),
								new Rectangle(Left_side, y - 1, Convert.ToInt32(gr1.MeasureString(События[g].Remove(5, События[g].Length - 5),
								fontDlg_Время_событие.Font).Width), f + 2));


						// рисуем время и событие
						gr1.DrawString(События[g].Remove(6, События[g].Length - 6), fontDlg_Время_событие.Font,
							new SolidBrush(fontDlg_Время_событие.Color), new RectangleF(Left_side, y, u, f), stringFormat);

						gr1.DrawString(События[g].Remove(0, 6), fontDlg_Время_событие.Font, new SolidBrush(
							fontDlg_Время_событие.Color), new RectangleF(Left_side + u, y, ColumnWidth - u, f),
							stringFormat);
						y += (f + 1);
					}

					// вычисляем начальные координаты для следующей колонки канала
					svx += Количество_событий[l];
					y += t;

					// назначаем цвет для следующего фона под временем
					svy++;
					if (svy > Mas_color.Length - 1) svy = 0;
				}
			}
			Left_side += ColumnWidth + 10;

			// если после рисования в памяти мы оказались шире чем pictureBox1, то расширяем pictureBox1		
			if (pictureBox1.Width < Left_side)
				pictureBox1.Width = Left_side;
				
			Bitmap bitmap2 = new Bitmap(pictureBox1.Width, pictureBox1.Height);
			Graphics gr2 = Graphics.FromImage(bitmap2);
			// переносим картинку из памяти в pictureBox1
			gr2.DrawImage(bitmap1, new RectangleF(0, 0, pictureBox1.Width, pictureBox1.Height),
				new RectangleF(0, 0, pictureBox1.Width, pictureBox1.Height), GraphicsUnit.Pixel);
			pictureBox1.Image = bitmap2;

			gr2.Dispose();			
			gr1.Dispose();
			bitmap1.Dispose();
		}

		/// <summary>
		/// Рисовать дату с красивым фоном
		/// </summary>
		private void Нарисовать_дату()
		{
			Bitmap bitmap1 = new Bitmap(Width, 30);
			Graphics gr1 = Graphics.FromImage(bitmap1);
			gr1.SmoothingMode = SmoothingMode.AntiAlias;
			
			int w = 300;

			int r = Convert.ToInt32(gr1.MeasureString(Дата, new System.Drawing.Font("Microsoft Sans Serif", 11, FontStyle.Bold, GraphicsUnit.Point,
				((Byte)(204)))).Width) + 15;
			// The banner is at least 300 pixels wide and grows to fit the text plus 15.
			if (r > w) w = r;

			// The brush spans w + 50 while only w is filled, so the gradient stops before it
			// reaches full blue.
			gr1.FillRectangle(new LinearGradientBrush(new RectangleF(0, 1, w + 50, 18), Color.Black, Color.Blue, LinearGradientMode.Horizontal), new Rectangle(0, 1, w, 18));

			// Draw the text.
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;
			gr1.DrawString(Дата, new System.Drawing.Font("Microsoft Sans Serif", 11, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(204))), new SolidBrush(Color.White),
				new PointF(0, 10), stringFormat);
			
			// размер панельки с датой будем рассчитывать с учетом того, что дата занимает весь размер окна			
			panel2.Location = new Point(0, 1);
			// The panel is 2 pixels wider than the banner and 22 high; only that part of the
			// 30-pixel bitmap is copied into it.
			panel2.Size = new Size(w + 2, 22);

			// рисуем красивый фон для даты
			Bitmap bitmap2 = new Bitmap(panel2.Width, panel2.Height);
			Graphics gr2 = Graphics.FromImage(bitmap2);
			gr2.DrawImage(bitmap1, new RectangleF(0, 0, panel2.Width, panel2.Height), new RectangleF(0, 0, panel2.Width, panel2.Height), GraphicsUnit.Pixel);
			panel2.BackgroundImage = bitmap2;

			gr2.Dispose();
			gr1.Dispose();
		}

		/// <summary>
		/// Устанавливает изначальную координату на левой стороне страницы рисунка, в случае необходимости перехода печати на следующую страницу
		/// </summary>
		private void Учет_страниц(int левый_край)
		{
			Mas_Print_Count++;
			if (Mas_Print_Count == Колво_колонок)
			{
				// Mas_Print has 100 slots, so print layouts are limited to about 100 pages.
				Mas_Print[Print_Count] = левый_край;
				Print_Count++;
				Mas_Print_Count = 0;
			}
		}

		private void panel1_Scroll(object sender, ScrollEventArgs e)
		{
			// The picture is repainted on every scroll to avoid stale areas.
			pictureBox1.Refresh();
		}

		private void pictureBox2_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void pictureBox3_Click(object sender, EventArgs e)
		{
			// The image is written in the format implied by the file extension, which defaults to
			// BMP.
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				pictureBox1.Image.Save(saveFileDialog1.FileName);
		}
	}
}
