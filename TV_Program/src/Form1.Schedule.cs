/*
 * Drives the schedule side of the main form: which days and channels are shown, the film hints,
 * the tray notices and upkeep of the reminders file. The day combo box, the two mode buttons, the
 * channel tree, the day buttons and timer1 each end in the same display step. That step builds a
 * Программа_передач over this form and either shows one channel's week or, in "now on air" mode,
 * fills listBox1 with every channel's current and next show. The mode lives only in
 * button1.Enabled, and the "Все каналы" pseudo node is added or removed to match it. Minimising to
 * the tray swaps timer1 for timer2, which matches today's listings against the channels read from
 * Channel List.txt. The reminders file is handled as fixed three-line records, which are sorted by
 * alert time and purged of passed alerts.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing;
using SkinLibrary;
using Preview;
using TV_Program;

namespace TV_Program
{
  // набор функций, отвечающих за главную форму проги
  public partial class Form1 : Form
  {
    /// <summary>
    /// Sets the seven day buttons from the chosen date, rebuilds the channel list, restores the
    /// selection by its text and redraws the listing for the current mode.
    /// </summary>
    private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The text must look like "dd.MM.yyyy", with at least 10 characters: day at 0-1, month at
      // 3-4 and year at 6-9, read one character at a time.
      var text = toolStripComboBox1.Text;
      string цифрыДаты;
      цифрыДаты = "";цифрыДаты += text[6];цифрыДаты += text[7];цифрыДаты += text[8];цифрыДаты += text[9];//год
      var год = Convert.ToInt16(цифрыДаты);
      цифрыДаты = "";цифрыДаты += text[3];цифрыДаты += text[4];//месяц
      var месяц = Convert.ToInt16(цифрыДаты);
      цифрыДаты = "";цифрыДаты += text[0];цифрыДаты += text[1];//день
      var день = Convert.ToInt16(цифрыДаты);
      // For example, "05.03.2010" gives year 2010, month 3 and day 5, so the buttons read " 05.03"
      // through " 11.03". AddDays rolls over month and year ends, so "30.12.2010" runs on to "
      // 05.01".
      var data = new DateTime(год, месяц, день);
      toolStripButton1.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
      toolStripButton2.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
      toolStripButton3.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
      toolStripButton4.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
      toolStripButton5.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
      toolStripButton6.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
      toolStripButton7.Text = " " + data.ToString("dd.MM");
      // Only the node's text is kept, not the node object, so the matching node can be found again
      // among the nodes present after Список_каналов runs.
      var выбранныйКанал = "";
      if (treeView1.SelectedNode != null)
      {
        выбранныйКанал = treeView1.SelectedNode.Text;
      }
      // Список_каналов is called on a fresh Программа_передач that is given this form, before "Все
      // каналы" is inserted and before the saved selection is looked up.
      var list = new Программа_передач(this);
      list.Список_каналов();
      // "Все каналы" is a pseudo node kept at index 0 only while button1 is enabled, which is the
      // "now on air" mode. That is why the channel loops below start at 1. It goes in before the
      // selection is restored, so a selected "Все каналы" is found again.
      if (button1.Enabled)
        this.treeView1.Nodes.Insert(0, "Все каналы");
      // The first node whose text equals the saved name wins. An empty saved name matches nothing
      // unless a node has empty text.
      for (var index = 0; index < treeView1.Nodes.Count; index++)
      {
        if (treeView1.Nodes[index].Text == выбранныйКанал) { treeView1.SelectedNode = treeView1.Nodes[index]; break; }
      }
      // When the old channel is gone, the tree control is activated through its first node's
      // TreeView, and only a non-empty tree is touched.
      if (treeView1.SelectedNode == null)
      {
        if (treeView1.Nodes.Count != 0)
          this.treeView1.Nodes[0].TreeView.Select();
      }
      // This display step is the same one used by the mode buttons, AfterSelect and
      // toolStripButton1_Click. With button1 disabled the selected channel's week is shown;
      // otherwise "Все каналы" lists all channels, and any other node shows that one channel's
      // current shows.
      if (treeView1.SelectedNode != null)
      {//действие при выборе месяца, дня, недели или группы каналов
        // Num_Kom is set to 0 before each display call in every branch.
        if (!button1.Enabled)
        {
          Num_Kom = 0;
          list.Показать_программу_по_каналу(treeView1.SelectedNode.Text, false, false);
        }
        else
          if (treeView1.SelectedNode.Text == "Все каналы")
          {
            // The list is cleared once, and then each channel appends its own block: its name, the
            // current-event and next-event strings if they are non-empty, and a blank separator.
            listBox1.Items.Clear();
            Num_Kom = 0;
            // Index 0 is the pseudo node itself, so the channel loop starts at 1.
            for (var index = 1; index < treeView1.Nodes.Count; index++)
            {
              listBox1.Items.Add(treeView1.Nodes[index].Text);
              list.Показать_программу_по_каналу(treeView1.Nodes[index].Text, true, true);
              // Текущее_событие is read right after the call with both flags true, and the code
              // relies on that call to fill cells [0,0] and [1,0] for this channel.
              if (Текущее_событие[0, 0] != "")
                listBox1.Items.Add(Текущее_событие[0, 0]);
              if (Текущее_событие[1, 0] != "")
                listBox1.Items.Add(Текущее_событие[1, 0]);
              listBox1.Items.Add("");
            }
          }
          else list.Показать_программу_по_каналу(treeView1.SelectedNode.Text, true, false);
      }
    }
    /// <summary>
    /// Метод, отвечающий за выбор загрузки телепередач с сайта
    /// </summary>
    private void загрузкаТелепередачToolStripMenuItem1_Click(object sender, EventArgs e)
    {
      // Opens the download dialog modally. The skin image is applied only when BackGround_ is a
      // non-empty name.
      var download = new DownloadBase(this);
      if (BackGround_ != "")
      {
        var gI = new Form_Image();
        download.BackgroundImage = gI.Image(BackGround_);
      }
      // The dialog's second button is relabelled to start an update before it is shown.
      download.button2.Text = "Начать обновление";
      download.ShowDialog();
    }
    /// <summary>
    /// Метод, обновляющий строки времени и даты;
    /// проверяется время напоминаний
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      // DateTime.Now is taken once, so every label in one tick shows the same moment.
      var today = DateTime.Now;
      string hour, minute;
      // Hours, minutes and seconds are padded to two digits by hand, so 7:05 becomes "07:05".
      if (today.Hour < 10)
        hour = "0" + Convert.ToString(today.Hour);
      else
        hour = Convert.ToString(today.Hour);
      if (today.Minute < 10)
        minute = "0" + Convert.ToString(today.Minute);
      else
        minute = Convert.ToString(today.Minute);
      label2.Text = hour + ":" + minute;
      string millisecond;
      string second;
      if (today.Second < 10)
        second = "0" + Convert.ToString(today.Second);
      else
        second = Convert.ToString(today.Second);
      // Milliseconds are padded to three digits, so 7 ms shows as "007" and 45 ms as "045".
      if (today.Millisecond < 10)
        millisecond = "00" + Convert.ToString(today.Millisecond);
      else if (today.Millisecond < 100)
        millisecond = "0" + Convert.ToString(today.Millisecond);
      else
        millisecond = Convert.ToString(today.Millisecond);
      // label3 shows seconds and milliseconds, for example "09:045".
      label3.Text = second + ":" + millisecond;
      // The tick can run several times within second 0. timeProv lets the view refresh only once
      // per new minute, and not while toolStrip2 or the list's menu is visible.
      if (today.Second == 0)
      {
        if ((timeProv.Hour != today.Hour || timeProv.Minute != today.Minute) && !toolStrip2.Visible && !contextMenuStrip1.Visible)
          toolStripButton1_Click(sender, e);
        // timeProv is reset on every tick that lands in second 0, even when the refresh was held
        // back because a menu or toolStrip2 was open, so that minute is not refreshed later.
        timeProv = DateTime.Now;
      }
    }

    /// <summary>
    /// Switches to the week view: takes the pseudo node out of the tree, swaps which mode button is
    /// enabled and redraws.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {//что происходит при нажатии на кнопку "на неделю"
      // Reading Nodes[0] expects the tree to hold at least one node.
      if (treeView1.Nodes[0].Text == "Все каналы")
        treeView1.Nodes.RemoveAt(0);
      // The mode is stored only in these Enabled flags, and every display step reads
      // button1.Enabled to pick week or now-on-air.
      button1.Enabled = false;
      button2.Enabled = true;
      var gI = new Form_Image();
      button1.Image = gI.Image("Day_0.png");
      button2.Image = gI.Image("Presently_0.png");
      var list = new Программа_передач(this);
      if (treeView1.SelectedNode != null)
      {
        // button1 was disabled just above, so the week branch is the one taken here.
        if (!button1.Enabled)
        {
          Num_Kom = 0;
          list.Показать_программу_по_каналу(treeView1.SelectedNode.Text, false, false);
        }
        else
          if (treeView1.SelectedNode.Text == "Все каналы")//если выбрана папочка "Все каналы"
          {
            Num_Kom = 0;
            listBox1.Items.Clear();
            for (var index = 1; index < treeView1.Nodes.Count; index++)
            {
              listBox1.Items.Add(treeView1.Nodes[index].Text);
              list.Показать_программу_по_каналу(treeView1.Nodes[index].Text, true, true);
              if (Текущее_событие[0, 0] != "")
                listBox1.Items.Add(Текущее_событие[0, 0]);
              if (Текущее_событие[1, 0] != "")
                listBox1.Items.Add(Текущее_событие[1, 0]);
              listBox1.Items.Add("");
            }
          }
          else
            list.Показать_программу_по_каналу(treeView1.SelectedNode.Text, true, false);
      }   
    }

    /// <summary>
    /// Switches to "now on air": puts the "Все каналы" node back at index 0 if it is missing, swaps
    /// the button states and redraws.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {//что происходит при нажатии на кнопку "сейчас идёт"
      // The text check stops a second pseudo node from being inserted when the mode is already
      // active.
      if (treeView1.Nodes[0].Text != "Все каналы")
        treeView1.Nodes.Insert(0, "Все каналы");
      // With button1 enabled again, the display below takes one of the two now-on-air branches.
      button1.Enabled = true;
      button2.Enabled = false;
      var gI = new Form_Image();
      button1.Image = gI.Image("Day_0.png");
      button2.Image = gI.Image("Presently_0.png");
      var list = new Программа_передач(this);
      if (treeView1.SelectedNode != null)
      {
        if (!button1.Enabled)
        {
          Num_Kom = 0;
          list.Показать_программу_по_каналу(treeView1.SelectedNode.Text, false, false);
        }
        else
          if (treeView1.SelectedNode.Text == "Все каналы")
          {
            Num_Kom = 0;
            listBox1.Items.Clear();
            for (var index = 1; index < treeView1.Nodes.Count; index++)
            {
              listBox1.Items.Add(treeView1.Nodes[index].Text);
              list.Показать_программу_по_каналу(treeView1.Nodes[index].Text, true, true);
              if (Текущее_событие[0, 0] != "")
                listBox1.Items.Add(Текущее_событие[0, 0]);
              if (Текущее_событие[1, 0] != "")
                listBox1.Items.Add(Текущее_событие[1, 0]);
              listBox1.Items.Add("");
            }
          }
          else list.Показать_программу_по_каналу(treeView1.SelectedNode.Text, true, false);
      }
    }

    /// <summary>
    /// Runs whenever a channel is selected, and it is public. It redraws for the current mode and
    /// then updates the channel caption and logo.
    /// </summary>
    public void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
    {//действия при выборе канала
      var list = new Программа_передач(this);
      if (treeView1.SelectedNode != null)
      {
        int index;
        if (!button1.Enabled)
        {
          Num_Kom = 0; 
          list.Показать_программу_по_каналу(treeView1.SelectedNode.Text, false, false);
        }
        else
          if (treeView1.SelectedNode.Text == "Все каналы")
          {
            Num_Kom = 0;
            listBox1.Items.Clear();
            for (index = 1; index < treeView1.Nodes.Count; index++)
            {
              listBox1.Items.Add(treeView1.Nodes[index].Text);
              list.Показать_программу_по_каналу(treeView1.Nodes[index].Text, true, true);
              if (Текущее_событие[0, 0] != "")
                listBox1.Items.Add(Текущее_событие[0, 0]);
              if (Текущее_событие[1, 0] != "")
                listBox1.Items.Add(Текущее_событие[1, 0]);
              listBox1.Items.Add("");
            }
          }
          else
            list.Показать_программу_по_каналу(treeView1.SelectedNode.Text, true, false);
        // The selected node's Index is used against treeView1.Nodes, which holds only when the
        // selected node is a top-level node.
        label1.Text = treeView1.Nodes[e.Node.TreeView.SelectedNode.Index].Text;
        // The logo is looked up in Preview by the node's ImageIndex turned into a string, for
        // example "12".
        int imageIndex = treeView1.Nodes[e.Node.TreeView.SelectedNode.Index].ImageIndex;
        var pw = new Preview.Preview();
        pictureBox1.BackgroundImage = pw.Image(imageIndex.ToString());
      }
    }

    /// <summary>
    /// Redraws the current view with the current selection. timer1_Tick calls this once per new
    /// minute.
    /// </summary>
    private void toolStripButton1_Click(object sender, EventArgs e)
    {//действия при нажатии на кнопки дней
      var list = new Программа_передач(this);
      if (treeView1.SelectedNode != null)
      {
        if (!button1.Enabled)
        {
          Num_Kom = 0;
          list.Показать_программу_по_каналу(treeView1.SelectedNode.Text, false, false);
        }
        else
          if (treeView1.SelectedNode.Text == "Все каналы")
          {
            Num_Kom = 0;
            listBox1.Items.Clear();
            for (var index = 1; index < treeView1.Nodes.Count; index++)
            {
              listBox1.Items.Add(treeView1.Nodes[index].Text);
              list.Показать_программу_по_каналу(treeView1.Nodes[index].Text, true, true);
              if (Текущее_событие[0, 0] != "")
                listBox1.Items.Add(Текущее_событие[0, 0]);
              if (Текущее_событие[1, 0] != "")
                listBox1.Items.Add(Текущее_событие[1, 0]);
              listBox1.Items.Add("");
            }
          }
          else 
            list.Показать_программу_по_каналу(treeView1.SelectedNode.Text, true, false);
      }
    }

    /// <summary>
    /// Opens the settings dialog modally. When a skin is set, the same background is put on the
    /// dialog, five of its menu items and all five tabs.
    /// </summary>
    private void настройкиToolStripMenuItem1_Click(object sender, EventArgs e)
    {
      var settings = new Settings(this);
      var gI = new Form_Image();
      if (BackGround_ != "")
      {
        settings.BackgroundImage = gI.Image(BackGround_);
        settings.редактироватьToolStripMenuItem.BackgroundImage = gI.Image(BackGround_);
        settings.удалитьКаналИзСпискаToolStripMenuItem.BackgroundImage = gI.Image(BackGround_);
        settings.сменитьЛоготипToolStripMenuItem.BackgroundImage = gI.Image(BackGround_);
        settings.установитьСдвигПоВремениToolStripMenuItem.BackgroundImage = gI.Image(BackGround_);
        settings.очиститьЧасПоясаДляВсехКаналовToolStripMenuItem.BackgroundImage = gI.Image(BackGround_);
        settings.tabPage1.BackgroundImage = gI.Image(BackGround_);
        settings.tabPage2.BackgroundImage = gI.Image(BackGround_);
        settings.tabPage3.BackgroundImage = gI.Image(BackGround_);
        settings.tabPage4.BackgroundImage = gI.Image(BackGround_);
        settings.tabPage5.BackgroundImage = gI.Image(BackGround_);
      }
      // The update animation image is set whether or not a skin is chosen.
      settings.pictureBox1.Image = gI.Image("update_base.gif");
      settings.ShowDialog();
    }
    /// <summary>
    /// Метод, отвечающий за открытие окна "Напоминаний"
    /// </summary>
    private void напоминанияToolStripMenuItem1_Click(object sender, EventArgs e)
    {
      // Opens the reminders dialog modally, with the optional skin and a fixed list background.
      // списокНапоминанийToolStripMenuItem_Click does the same.
      var reminds = new Reminders(this);
      var gI = new Form_Image();
      if (BackGround_ != "")
      {
        reminds.BackgroundImage = gI.Image(BackGround_);
      }
      reminds.listView1.BackgroundImage = gI.Image("Reminders.gif");
      reminds.ShowDialog();
    }

    /// <summary>
    /// Looks up the extra description for the clicked show in TVComment and puts it into the HINT
    /// window. The window is shown only when the option allows it.
    /// </summary>
    private void listBox1_Click(object sender, EventArgs e)
    {
      // поиск и вывод комментариев к прогр. передачам(Фильмам видимо)
      Options options = default(Options);
      if(File.Exists(Path.Combine(Application.StartupPath, "config.xml")))
      {
        FEServerConfig.LoadSettings(ref options);
      }
      // The text is cleared first, so a click that finds nothing leaves an empty hint, which
      // listBox1_MouseMove then hides.
      HINT.label1.Text = "";
      if (listBox1.Text != "" && treeView1.SelectedNode != null && poisk_control)
      {
        // Only show rows count, and those start with a time such as "21:30".
        if ((listBox1.Text.Length > 2) && (listBox1.Text[2] == ':'))
        {
          // The first five characters are the time key, for example "21:30 Фильм" gives "21:30",
          // and this key is compared with TVComment column 1.
          string text = listBox1.Text; text = text.Remove(5, text.Length - 5);
          if (treeView1.SelectedNode.Text != "Все каналы")
          {// вывод и поиск комментариев(видимо)
            // TVComment is read as 50 rows: channel in column 0, time in column 1 and description
            // in column 2. Here the selected channel name is passed through Найти_соответствие
            // with false before it is compared.
            for (var index = 0; index < 50; index++)
            {
              var mapping = new Переименование_каналов();
              if (TVComment[index, 0] 
                == mapping.Найти_соответствие(treeView1.SelectedNode.Text, false)
                && TVComment[index, 1] == text) 
              {
                HINT.label1.Text = TVComment[index, 2];
                if (options.Показывать_доп_инф_о_фильмах) 
                  HINT.Show();
                break;
              }
            }
          }
          else
          {
            var mapping = new Переименование_каналов();
            // In the all-channels layout each block is channel name, current show, next show and a
            // blank line. The clicked show therefore sits at most two rows below its channel name,
            // so the search walks back at most two rows.
            for (var index = listBox1.SelectedIndex; index >= listBox1.SelectedIndex - 2; index--)
            {
              // The walk stops at the top of the list.
              if (index < 0) break;
              var pos = listBox1.Items[index].ToString();
              if (pos == "") continue;
              if (pos.Length > 2)
              {
                // Time rows, and rows with a dot in the third place, are passed over so that only
                // a channel-name row is matched. The table's channel is passed through
                // Найти_соответствие with true before it is compared with that row.
                if (pos[2] == ':' || pos[2] == '.') continue;
                for (var i = 0; i < 50; i++)
                  if (mapping.Найти_соответствие(TVComment[i, 0], true) == pos && TVComment[i, 1] == text)
                  {
                    HINT.label1.Text = TVComment[i, 2];
                    if (options.Показывать_доп_инф_о_фильмах) 
                      HINT.Show();
                    break;
                  }
              }
              else
                for (var i = 0; i < 50; i++)
                {
                  if (mapping.Найти_соответствие(TVComment[i, 0], true) == pos && TVComment[i, 1] == text)
                  {
                    HINT.label1.Text = TVComment[i, 2];
                    if (options.Показывать_доп_инф_о_фильмах) 
                      HINT.Show();
                    break;
                  }
                }
            }
          }
        }
        else
          HINT.Visible = false;
      }
      else
        HINT.Visible = false;
      // Every click, whether or not a hint was found, ends by calling textBox1_Enter.
      textBox1_Enter(sender, e);
    }

    /// <summary>
    /// Keeps HINT next to the cursor. It hides the hint when there is no text or no list selection,
    /// and shows it only when the option is on. config.xml is read again on each move.
    /// </summary>
    private void listBox1_MouseMove(object sender, MouseEventArgs e)
    {
      Options options = default(Options);
      if(File.Exists(Path.Combine(Application.StartupPath, "config.xml")))
      {
        FEServerConfig.LoadSettings(ref options);
      }
      if (HINT.label1.Text == "" || listBox1.Text == "")
        HINT.Visible = false;
      else if (options.Показывать_доп_инф_о_фильмах) HINT.Visible = true;
      // Form coordinates are added to the list's offset and the mouse position. For example, e.X
      // 100, form Left 200 and list Left 150 give 475.
      HINT.Left = e.X + this.Left + listBox1.Left + 25;
      // The hint is lifted by its own height, so its bottom edge sits 15 pixels below the cursor
      // line.
      HINT.Top = e.Y + this.Top - HINT.Height + listBox1.Top + 15;
    }

    /// <summary>
    /// Leaving the list for the other panel hides the hint.
    /// </summary>
    private void splitContainer1_Panel2_MouseMove(object sender, MouseEventArgs e)
    {
      HINT.Visible = false;
    }

    /// <summary>
    /// When the option to minimise to the tray is on, minimising hides the form and shows the tray
    /// icon. It stops timer1 and may start timer2 with the list of enabled channels.
    /// </summary>
    private void Form1_Resize(object sender, EventArgs e)
    {// если форма свёрнута - сворачиваем в трей
      listBox1.Refresh();
      Options options = default(Options);
      if(File.Exists(Path.Combine(Application.StartupPath, "config.xml")))
      {
        FEServerConfig.LoadSettings(ref options);
      }
      if (options.Сворачивать_в_трей)
      {
        // timer1 is stopped while the form sits in the tray. When per-event notices are turned on,
        // timer2 takes over. Show() from the tray raises Resize while the form is still minimised:
        // the icon, visible until then, keeps that from hiding the form again.
        if (FormWindowState.Minimized == WindowState && !notifyIcon1.Visible)
        {
          notifyIcon1.Visible = true;
          timer1.Enabled = false;
          if (options.Отображать_каждое_событие_в_трее)
          {//если это выбрано() - нужно получить список выбранных в данный момент каналов
            // The menu item's check mirrors the option, and timer2_Tick checks it before doing
            // anything.
            отображатьКаждоеСобытиеВТрееToolStripMenuItem.Checked = true;
            string s;
            var index = 0;
            // Only lines starting with '+' are enabled channels, and their first 9 characters are
            // dropped to leave the name. The names fill Доступные_каналы from slot 0, which
            // timer2_Tick then compares against; names from an earlier minimise are cleared first.
            Array.Clear(Доступные_каналы, 0, Доступные_каналы.Length);
            // Encoding.Default is the system ANSI code page, so the channel file must be saved in
            // that encoding.
            using (var reader = new StreamReader(Path.Combine(Application.StartupPath, "DataBase", "Channel List.txt"), Encoding.Default))
            {
              while ((s = reader.ReadLine()) != null)
              {
                if (s == "") continue;
                if (s[0] != '+') continue;
                Доступные_каналы[index] = s.Remove(0, 9);
                index++;
              }
              reader.Close();
            }
            // timer2 is started only when per-event notices are enabled.
            timer2.Enabled = true;
          }
          else
            отображатьКаждоеСобытиеВТрееToolStripMenuItem.Checked = false;
          // The form is hidden only inside this branch, so it stays on the taskbar when minimising
          // to the tray is off.
          this.Hide();
        }
      }
    }
    /// <summary>
    /// Метод, проверяющий пора ли запускать напоминания
    /// </summary>
    private void timer2_Tick(object sender, EventArgs e)
    {
      // Each tick scans this week's schedule file for shows whose shifted start time equals the
      // current minute on an enabled channel, and shows them in one tray balloon.
      if (отображатьКаждоеСобытиеВТрееToolStripMenuItem.Checked)
      {
        // The file name comes from Текущая_неделя plus ".txt" under DataBase. If that file does
        // not exist, nothing happens.
        var week = Текущая_неделя();
        var filePath = Path.Combine(Application.StartupPath, "DataBase", week + ".txt");
        if (File.Exists(filePath))
        {//Это надо(мы создаём список текущих событий...)
          Options options = default(Options);
          if(File.Exists(Path.Combine(Application.StartupPath, "config.xml")))
          {
            FEServerConfig.LoadSettings(ref options);
          }
          var nowChannel = "";
          // events holds pairs: the channel at an even index and its show line at the next index.
          var events = new string[1000];
          var count = 0;
          string s;
          var today = "";
          // today is built as "dd.MM" and now as "HH:mm", both zero-padded, for example "05.03"
          // and "09:07".
          if (Convert.ToInt16(DateTime.Today.Day) < 10)
            today += "0" + DateTime.Today.Day.ToString();
          else
            today += DateTime.Today.Day.ToString();
          if (Convert.ToInt16(DateTime.Today.Month) < 10)
            today += ".0" + DateTime.Today.Month.ToString();
          else today += "." + DateTime.Today.Month.ToString();
          var now = "";
          if (Convert.ToInt16(DateTime.Now.Hour) < 10)
            now += "0" + DateTime.Now.Hour.ToString();
          else
            now += DateTime.Now.Hour.ToString();
          if (Convert.ToInt16(DateTime.Now.Minute) < 10)
            now += ":0" + DateTime.Now.Minute.ToString();
          else now += ":" + DateTime.Now.Minute.ToString();
          var mapping = new Переименование_каналов();
          using (var reader = new StreamReader(filePath, Encoding.Default))
          {
            while ((s = reader.ReadLine()) != null)
            {
              // A header line has dots at positions 2 and 5. Each header resets nowChannel, so the
              // time lines that follow count only under a header for today whose channel, from
              // position 11 on, is among the first 80 enabled names.
              if (s != "" && s.Length > 5 && s[2] == '.' && s[5] == '.')
              {
                nowChannel = "";
                if (today == s.Remove(5, s.Length - 5))
                {
                  for (var i = 0; i < 80; i++)
                    if (s.Remove(0, 11) == Доступные_каналы[i])
                    {
                      nowChannel = mapping.Найти_соответствие(s.Remove(0, 11), true);
                      break;
                    }
                }
              }
              // A time line is "HH:mm" followed by text, and it is used only while a matching
              // header is in effect.
              if (s != "" && s.Length > 5 && s[2] == ':' && nowChannel != "")
              {
                var currentTime = s.Remove(5, s.Length - 5);
                // The fixed date only carries the time of day. The result is compared by hour and
                // minute alone, so a shift that crosses midnight simply wraps.
                var hour = new DateTime(2010, 1, 1,
                  Convert.ToInt16(currentTime.Remove(2, currentTime.Length - 2)),
                  Convert.ToInt16(currentTime.Remove(0, 3)), 0);
                // The shift is the user's zone minus 13 plus the channel's own offset. For
                // example, 20:00 with zone 15 and offset 0 becomes 22:00.
                hour = hour.AddHours(options.Часовой_пояс - 13 + ЧасовойПояс_Канал(mapping.Найти_соответствие(nowChannel, false)));
                if (hour.Hour < 10)
                  currentTime = "0" + hour.Hour + ":";
                else
                  currentTime = hour.Hour + ":";
                if (hour.Minute < 10)
                  currentTime += "0" + hour.Minute;
                else
                  currentTime += hour.Minute;
                // Only an exact minute match counts, and the stored line carries the shifted time
                // instead of the original one.
                if (now == currentTime)
                {
                  s = currentTime + s.Remove(0, 5);
                  events[count] = nowChannel;
                  count++;
                  events[count] = s;
                  count++;
                }
              }
            }
            reader.Close();
          }
          if (count != 0)
          {
            notifyIcon1.BalloonTipTitle = "Сейчас Вы увидите...";
            var tooltipMessage = "";
            // Up to 50 pairs are considered. Each adds 14 spaces, the channel and the show, and
            // the loop stops once the next pair would bring the length to 250 or more.
            for (var i = 0; i < 100; i += 2)
            {
              if (events[i] != null && events[i + 1] != null
                && tooltipMessage.Length + events[i].Length + events[i + 1].Length + 14 < 250)
              {
                tooltipMessage += "              " + events[i] + "\r\n";
                tooltipMessage += events[i + 1] + "\r\n";
              }
              else
              {
                // " ..." is added only when a pair was left out for length, not when the pairs
                // simply ran out.
                if (events[i] != null && events[i + 1] != null)
                  tooltipMessage += " ...";
                break;
              }
            }
            notifyIcon1.BalloonTipText = tooltipMessage;
            // The balloon is asked to stay for 20000 ms.
            notifyIcon1.ShowBalloonTip(20000);
          }
        }
      }
    }

    private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
    {
      
    }

    /// <summary>
    /// Opens the same reminders dialog as the main menu's reminders item.
    /// </summary>
    private void списокНапоминанийToolStripMenuItem_Click(object sender, EventArgs e)
    {
      var reminds = new Reminders(this);
      var gI = new Form_Image();
      if (BackGround_ != "")
      {
        reminds.BackgroundImage = gI.Image(BackGround_);
      }
      reminds.listView1.BackgroundImage = gI.Image("Reminders.gif");
      reminds.ShowDialog();
    }

    private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      HINT.Visible = false;
      // Without its text the mouse moving over the list does not show the hint again, which would
      // take the focus and close the menu.
      HINT.label1.Text = "";
      // Adding a reminder is turned off when nothing is selected. In the all-channels view it is
      // also off on every row but a show's, whose time puts a colon third.
      if (listBox1.SelectedItem == null || treeView1.SelectedNode == null)
        добавитьВНапоминанияToolStripMenuItem.Enabled = false;
      else
        if (treeView1.SelectedNode.Text == "Все каналы" &&
          (listBox1.SelectedItem.ToString().Length < 3 || listBox1.SelectedItem.ToString()[2] != ':'))
          добавитьВНапоминанияToolStripMenuItem.Enabled = false;
        else
          добавитьВНапоминанияToolStripMenuItem.Enabled = true;
      // With poisk_control false, adding a reminder is always off, whatever is selected. The same
      // flag also blocks the film hint lookup.
      if (!poisk_control) добавитьВНапоминанияToolStripMenuItem.Enabled = false;
    }
    //сортировка напоминаний
    public void Сортировка_Reminders_List()
    {
      // Up to 1000 records are held. Each record is three lines: the reminder line, the show line
      // and a comment line.
      string[] напоминания = new string[1000];
      string[] передачи = new string[1000];
      string[] комментарии = new string[1000];
      DateTime time, time_2;
      time_2 = new DateTime();
      var index = 0;
      var index_2 = 0;
      using (var reader = new StreamReader(Path.Combine(Application.StartupPath, "Reminders", "Reminders List.txt"), Encoding.Default))
      {
        string s;
        while ((s = reader.ReadLine()) != null)
        {
          // Even steps read a reminder line. Odd steps read the show line and then take the
          // comment line straight away, so each pass of index covers a whole record.
          if (index % 2 == 0)
            напоминания[index_2] = s;
          else
          {
            передачи[index_2] = s;
            s = reader.ReadLine();
            комментарии[index_2] = s;
            index_2++;
          }
          index++;
        }
        reader.Close();
      }
      string s2 = "";
      index = 0;
      while (index < index_2)
      {
        for (var j = 0; j < index_2 - 1; j++)
        {
          // The reminder line gives day at 0-1, month at 3-4 and year at 6-9. The show line gives
          // hour at 0-1 and minute at 3-4.
          time = new DateTime(
            Convert.ToInt16(напоминания[j].Remove(0, 6).Remove(4, напоминания[j].Remove(0, 6).Length - 4)),
            Convert.ToInt16(напоминания[j].Remove(0, 3).Remove(2, напоминания[j].Remove(0, 3).Length - 2)),
            Convert.ToInt16(напоминания[j].Remove(2, напоминания[j].Length - 2)),
            Convert.ToInt16(передачи[j].Remove(2, передачи[j].Length - 2)),
            Convert.ToInt16(передачи[j].Remove(0, 3).Remove(2, передачи[j].Remove(0, 3).Length - 2)), 0);
          // The last character of the reminder line is the lead-time code: 1 to 8 map to 5, 15, 30
          // and 60 minutes, then 6, 12 and 24 hours, then 7 days. Any other code means no lead
          // time. For example, code 3 with a show at 20:00 gives an alert at 19:30.
          switch (Convert.ToInt16(напоминания[j].Remove(0, напоминания[j].Length - 1)))
          {
            case 1:
              { time = time.AddMinutes(-5); break; }
            case 2:
              { time = time.AddMinutes(-15); break; }
            case 3:
              { time = time.AddMinutes(-30); break; }
            case 4:
              { time = time.AddMinutes(-60); break; }
            case 5:
              { time = time.AddHours(-6); break; }
            case 6:
              { time = time.AddHours(-12); break; }
            case 7:
              { time = time.AddHours(-24); break; }
            case 8:
              { time = time.AddDays(-7); break; }
            default: break;
          }
          time_2 = new DateTime(
            Convert.ToInt16(напоминания[j + 1].Remove(0, 6).Remove(4,
            напоминания[j + 1].Remove(0, 6).Length - 4)),
            Convert.ToInt16(напоминания[j + 1].Remove(0, 3).Remove(2,
            напоминания[j + 1].Remove(0, 3).Length - 2)),
            Convert.ToInt16(напоминания[j + 1].Remove(2,
            напоминания[j + 1].Length - 2)),
            Convert.ToInt16(передачи[j + 1].Remove(2,
            передачи[j + 1].Length - 2)), Convert.ToInt16(передачи[j + 1].Remove(0, 3).Remove(2,
            передачи[j + 1].Remove(0, 3).Length - 2)), 0);
          switch (Convert.ToInt16(напоминания[j + 1].Remove(0, напоминания[j + 1].Length - 1)))
          {
            case 1:
              {
                time_2 = time_2.AddMinutes(-5);
                break;
              }
            case 2:
              {
                time_2 = time_2.AddMinutes(-15);
                break;
              }
            case 3:
              {
                time_2 = time_2.AddMinutes(-30);
                break;
              }
            case 4:
              {
                time_2 = time_2.AddMinutes(-60);
                break;
              }
            case 5:
              {
                time_2 = time_2.AddHours(-6);
                break;
              }
            case 6:
              {
                time_2 = time_2.AddHours(-12);
                break;
              }
            case 7:
              {
                time_2 = time_2.AddHours(-24);
                break;
              }
            case 8:
              {
                time_2 = time_2.AddDays(-7);
                break;
              }
            default: break;
          }
          // This is a bubble sort: index_2 passes over adjacent pairs, swapping all three arrays
          // together so that each record stays whole. Records with equal times are not swapped.
          if (time > time_2)
          {
            s2 = напоминания[j];
            напоминания[j] = напоминания[j + 1];
            напоминания[j + 1] = s2;
            s2 = передачи[j];
            передачи[j] = передачи[j + 1];
            передачи[j + 1] = s2;
            s2 = комментарии[j];
            комментарии[j] = комментарии[j + 1];
            комментарии[j + 1] = s2;
          }
        }
        index++;
      }
      // Errors from deleting the file are ignored.
      try
      {
        File.Delete(Path.Combine(Application.StartupPath, "Reminders", "Reminders List.txt"));
      }
      catch
      {
      }
      // The writer opens in append mode, and since the file was just deleted it writes a new file,
      // three lines per record in sorted order.
      using (var writer = new StreamWriter(Path.Combine(Application.StartupPath, "Reminders", "Reminders List.txt"), true, Encoding.Default))
      {
        for (var i = 0; i < index_2; i++)
        {
          writer.WriteLine(напоминания[i]);
          writer.WriteLine(передачи[i]);
          writer.WriteLine(комментарии[i]);
        }
        writer.Close();
      }
    }
    // удаление прошедших событий из напоминаний
    public void Удаление_прошедших_событий()
    {
      string[] напоминания = new string[1000];
      string[] передачи = new string[1000];
      string[] комментарии = new string[1000];
      DateTime time, time_2;
      time_2 = new DateTime();
      var index = 0;
      var index_2 = 0;
      using (var reader = new StreamReader(Path.Combine(Application.StartupPath, "Reminders", "Reminders List.txt"), Encoding.Default))
      {
        string s;
        while ((s = reader.ReadLine()) != null)
        {
          if (index % 2 == 0)
            напоминания[index_2] = s;
          else
          {
            передачи[index_2] = s;
            s = reader.ReadLine();
            комментарии[index_2] = s;
            index_2++;
          }
          index++;
        }
        reader.Close();
      }
      // The alert time is worked out exactly as in Сортировка_Reminders_List. For example, a 20:00
      // show with code 4 alerts at 19:00, so at 19:10 it is dropped.
      for (var i = 0; i < index_2; i++)
      {
        time = new DateTime(
          Convert.ToInt16(напоминания[i].Remove(0, 6).Remove(4, напоминания[i].Remove(0, 6).Length - 4)),
          Convert.ToInt16(напоминания[i].Remove(0, 3).Remove(2, напоминания[i].Remove(0, 3).Length - 2)),
          Convert.ToInt16(напоминания[i].Remove(2, напоминания[i].Length - 2)),
          Convert.ToInt16(передачи[i].Remove(2, передачи[i].Length - 2)),
          Convert.ToInt16(передачи[i].Remove(0, 3).Remove(2, передачи[i].Remove(0, 3).Length - 2)), 0);
        switch (Convert.ToInt16(напоминания[i].Remove(0, напоминания[i].Length - 1)))
        {
          case 1:
            { time = time.AddMinutes(-5); break; }
          case 2:
            { time = time.AddMinutes(-15); break; }
          case 3:
            { time = time.AddMinutes(-30); break; }
          case 4:
            { time = time.AddMinutes(-60); break; }
          case 5:
            { time = time.AddHours(-6); break; }
          case 6:
            { time = time.AddHours(-12); break; }
          case 7:
            { time = time.AddHours(-24); break; }
          case 8:
            { time = time.AddDays(-7); break; }
          default: break;
        }
        time_2 = DateTime.Now;
        if (time < time_2)
        {
          // Past records are blanked, not removed, and the writer below skips them.
          напоминания[i] = "";
          передачи[i] = "";
          комментарии[i] = "";
        }
      }
      try
      {
        File.Delete(Path.Combine(Application.StartupPath, "Reminders", "Reminders List.txt"));
      }
      catch
      {
      }
      using (var writer = new StreamWriter(Path.Combine(Application.StartupPath, "Reminders", "Reminders List.txt"), true, Encoding.Default))
      {
        for (var i = 0; i < index_2; i++)
        {
          // Only the reminder and show lines are checked, so a record with an empty comment is
          // still kept.
          if ((напоминания[i] != "") && (передачи[i] != ""))
          {
            writer.WriteLine(напоминания[i]);
            writer.WriteLine(передачи[i]);
            writer.WriteLine(комментарии[i]);
          }
        }
        writer.Close();
      }
    }

    /// <summary>
    /// Moves panel1 to a fixed spot and shows it while the button is checked. It labels the seven
    /// buttons on that panel from comboBox2's date.
    /// </summary>
    private void toolStripButton8_Click(object sender, EventArgs e)
    {
      panel1.Left = 153;
      panel1.Top = 80;
      if (toolStripButton8.Checked)
      {
        var str = comboBox2.Text;
        // The date is parsed as "dd.MM.yyyy" at the same positions as the top combo box, and the
        // buttons get seven dates in a row.
        if (str != "" && str.Length > 9)
        {
          string цифрыДаты;
          цифрыДаты = "";
          цифрыДаты += str[6];цифрыДаты += str[7];цифрыДаты += str[8];цифрыДаты += str[9];//год
          var год = Convert.ToInt16(цифрыДаты);
          цифрыДаты = ""; цифрыДаты += str[3]; цифрыДаты += str[4];//месяц
          var месяц = Convert.ToInt16(цифрыДаты);
          цифрыДаты = ""; цифрыДаты += str[0]; цифрыДаты += str[1];//день
          var день = Convert.ToInt16(цифрыДаты);
          var data = new DateTime(год, месяц, день);
          toolStripButton11.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
          toolStripButton12.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
          toolStripButton13.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
          toolStripButton14.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
          toolStripButton15.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
          toolStripButton16.Text = " " + data.ToString("dd.MM");data = data.AddDays(1);
          toolStripButton17.Text = " " + data.ToString("dd.MM");
        }
        // Text shorter than 9 characters gives weekday short names from ПН to ВС instead. Text of
        // exactly 9 characters leaves the labels as they were.
        if (str.Length < 9)
        {
          toolStripButton11.Text = "ПН"; toolStripButton12.Text = "ВТ"; toolStripButton13.Text = "СР"; toolStripButton14.Text = "ЧТ";
          toolStripButton15.Text = "ПТ"; toolStripButton16.Text = "СБ"; toolStripButton17.Text = "ВС";
        }
        panel1.Visible = true;
      }
      else panel1.Visible = false;
    }
  }
}
