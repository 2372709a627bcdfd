/*
 * Shows the reminders file as a six-column list and lets the user delete selected rows. Each row
 * keeps its three source lines in Tag, so a delete rewrites the file from those lines and not from
 * the shown columns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TV_Program
{
	/// <summary>
	/// The list of reminders in Reminders\Reminders List.txt: three lines a record (date, channel and
	/// advance code; "HH:mm Title"; "[comment]"), as oKToolStripMenuItem_Click writes them.
	/// </summary>
	public class Reminders : Form
	{
		public ListView listView1;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader6;
		private Button button1;
		private Button button2;
		private Form1 form1;

		// The advance codes 0..8, worded as in the list's "Добавить в напоминания" menu.
		private static readonly string[] Заранее = { "В начале передачи", "За 5 минут", "За 15 минут", "За 30 минут",
			"За 1 час", "За 6 часов", "За 12 часов", "За 24 часа", "За 7 дней" };

		public Reminders(Form1 form)
		{
			InitializeComponent();
			form1 = form;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			listView1 = new ListView();
			columnHeader1 = new ColumnHeader();
			columnHeader2 = new ColumnHeader();
			columnHeader3 = new ColumnHeader();
			columnHeader4 = new ColumnHeader();
			columnHeader5 = new ColumnHeader();
			columnHeader6 = new ColumnHeader();
			button1 = new Button();
			button2 = new Button();
			SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.listView1.Columns.AddRange(new ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4,
			this.columnHeader5,
			this.columnHeader6});
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new Point(12, 12);
			this.listView1.Name = "listView1";
			this.listView1.Size = new Size(536, 247);
			this.listView1.TabIndex = 0;
			this.listView1.View = View.Details;
			this.columnHeader1.Text = "Дата";
			this.columnHeader1.Width = 70;
			this.columnHeader2.Text = "Время";
			this.columnHeader2.Width = 45;
			this.columnHeader3.Text = "Телеканал";
			this.columnHeader3.Width = 100;
			this.columnHeader4.Text = "Передача";
			this.columnHeader4.Width = 140;
			this.columnHeader5.Text = "Напомнить";
			this.columnHeader5.Width = 90;
			this.columnHeader6.Text = "Комментарий";
			this.columnHeader6.Width = 200;
			// 
			// button1
			// 
			this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.button1.Location = new Point(362, 267);
			this.button1.Name = "button1";
			this.button1.Size = new Size(105, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "Удалить";
			this.button1.Click += new EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(473, 267);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "Закрыть";
			// 
			// Reminders
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.button2;
			this.ClientSize = new Size(560, 300);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.listView1);
			this.MinimizeBox = false;
			this.Name = "Reminders";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Напоминания";
			this.Load += new EventHandler(this.Reminders_Load);
			ResumeLayout(false);
		}
		#endregion

		private void Reminders_Load(object sender, EventArgs e)
		{
			string[] lines = File.ReadAllLines(Application.StartupPath + "\\Reminders\\Reminders List.txt", Encoding.Default);
			// Only complete three-line records are read; leftover lines at the end are skipped.
			for (int i = 0; i + 2 < lines.Length; i += 3)
			{
				// "dd.MM.yyyy Channel N", "HH:mm Title", "[comment]"
				string дата = lines[i], передача = lines[i + 1], комментарий = lines[i + 2];
				ListViewItem item = new ListViewItem(дата.Remove(10));
				item.SubItems.Add(передача.Remove(5));
				// The channel lies between the date plus its space (11 characters) and the
				// trailing space and digit: for a 20-character line, Substring(11, 7) takes
				// characters 11 to 17.
				item.SubItems.Add(дата.Substring(11, дата.Length - 13));
				item.SubItems.Add(передача.Remove(0, 6));
				// The last character is the advance digit: '3' - '0' = 3 picks "За 30 минут".
				item.SubItems.Add(Заранее[дата[дата.Length - 1] - '0']);
				item.SubItems.Add(комментарий.Substring(1, комментарий.Length - 2));
				item.Tag = new string[] { дата, передача, комментарий };
				listView1.Items.Add(item);
			}
		}

		// Drops the selected reminders and writes the rest back, in their order and format.
		private void button1_Click(object sender, EventArgs e)
		{
			// Always removes the first selected item, because the selection shrinks with each
			// removal.
			while (listView1.SelectedItems.Count > 0)
				listView1.SelectedItems[0].Remove();
			// Overwrites the file with the same encoding used to read it.
			using (StreamWriter writer = new StreamWriter(Application.StartupPath + "\\Reminders\\Reminders List.txt", false, Encoding.Default))
				foreach (ListViewItem item in listView1.Items)
					foreach (string line in (string[])item.Tag)
						writer.WriteLine(line);
		}
	}
}
