using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static FolderWatchtower.UCLog;

namespace FolderWatchtower
{
    partial class FFolderWatch
    {
        private readonly UCAbout ucAbout = new();
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImport("user32.DLL")]
        internal static extern bool ReleaseCapture();

        /// <summary>
        ///  Restores the window when the WM_FOLDERWATCHTOWER_RESTORE message is received.
        /// </summary>
        private static readonly uint WM_RESTORE_INSTANCE = NativeMethods.RegisterWindowMessage("WM_FOLDERWATCHTOWER_RESTORE");
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_RESTORE_INSTANCE)
            {
                WindowState = FormWindowState.Normal;
                ShowInTaskbar = true;
                Show();
                Activate();
            }

            base.WndProc(ref m);
        }

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Panel panelTop;
        private Panel panelMain;
        private Button btnStartStop;
        private Button btnLog;
        private Button btnOption;
        private Button btnWatchTo;
        private Label lblTopSeparator;
        private Panel panelLeft;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItemExit;
        private ToolStripSeparator toolStripSeparator1;
        private ToolTip toolTip1;
        private Button btnMinimize;
        private ToolStripMenuItem toolStripMenuItemAbout;
        private ToolStripMenuItem toolStripMenuItemClose;
        private Button btnAppMenu;
        private Label lblTitle;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem toolStripMenuItemOpen2;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItemClose2;
        private ToolStripMenuItem toolStripMenuItemExit2;
        public Button btnSave;
        private Button btnSMTP;
        private Button btnStat;
        private Label lblNavSeparator;
        private Button btnExit;
        private Button btnInfo;
        public Button btnService;

        private Panel panelLog;
        private Button btnMainLog;
        private Panel panel1;
        private Panel panelOptions;
        private Button btnMainOptions;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FFolderWatch));
            panelTop = new Panel();
            lblTitle = new Label();
            btnAppMenu = new Button();
            contextMenuStrip1 = new ContextMenuStrip(components);
            toolStripMenuItemAbout = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripMenuItemClose = new ToolStripMenuItem();
            toolStripMenuItemExit = new ToolStripMenuItem();
            btnMinimize = new Button();
            btnExit = new Button();
            lblTopSeparator = new Label();
            btnInfo = new Button();
            btnLog = new Button();
            btnSave = new Button();
            btnStartStop = new Button();
            btnOption = new Button();
            btnWatchTo = new Button();
            panelMain = new Panel();
            panelLeft = new Panel();
            panel1 = new Panel();
            btnService = new Button();
            lblNavSeparator = new Label();
            panelOptions = new Panel();
            btnSMTP = new Button();
            btnMainOptions = new Button();
            panelLog = new Panel();
            btnStat = new Button();
            btnMainLog = new Button();
            notifyIcon1 = new NotifyIcon(components);
            contextMenuStrip2 = new ContextMenuStrip(components);
            toolStripMenuItemOpen2 = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripMenuItemClose2 = new ToolStripMenuItem();
            toolStripMenuItemExit2 = new ToolStripMenuItem();
            toolTip1 = new ToolTip(components);
            panelTop.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            panelLeft.SuspendLayout();
            panel1.SuspendLayout();
            panelOptions.SuspendLayout();
            panelLog.SuspendLayout();
            contextMenuStrip2.SuspendLayout();
            SuspendLayout();
            // 
            // panelTop
            // 
            panelTop.Controls.Add(lblTitle);
            panelTop.Controls.Add(btnAppMenu);
            panelTop.Controls.Add(btnMinimize);
            panelTop.Controls.Add(btnExit);
            panelTop.Controls.Add(lblTopSeparator);
            panelTop.Dock = DockStyle.Top;
            panelTop.Location = new Point(0, 0);
            panelTop.Name = "panelTop";
            panelTop.Padding = new Padding(8, 0, 2, 0);
            panelTop.Size = new Size(1000, 44);
            panelTop.TabIndex = 0;
            panelTop.MouseDown += panelTop_MouseDown;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.FlatStyle = FlatStyle.Flat;
            lblTitle.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(50, 14);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(135, 19);
            lblTitle.TabIndex = 3;
            lblTitle.Text = "Multi Folder Watch";
            // 
            // btnAppMenu
            // 
            btnAppMenu.ContextMenuStrip = contextMenuStrip1;
            btnAppMenu.Dock = DockStyle.Left;
            btnAppMenu.FlatAppearance.BorderSize = 0;
            btnAppMenu.FlatStyle = FlatStyle.Flat;
            btnAppMenu.Image = Properties.Resources.MultiFolderWatch32;
            btnAppMenu.Location = new Point(8, 0);
            btnAppMenu.Name = "btnAppMenu";
            btnAppMenu.Size = new Size(42, 42);
            btnAppMenu.TabIndex = 2;
            btnAppMenu.UseVisualStyleBackColor = true;
            btnAppMenu.Click += btnAppMenu_Click;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.ImageScalingSize = new Size(20, 20);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { toolStripMenuItemAbout, toolStripSeparator1, toolStripMenuItemClose, toolStripMenuItemExit });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(112, 88);
            // 
            // toolStripMenuItemAbout
            // 
            toolStripMenuItemAbout.Image = Properties.Resources.MultiFolderWatch20;
            toolStripMenuItemAbout.Name = "toolStripMenuItemAbout";
            toolStripMenuItemAbout.Size = new Size(111, 26);
            toolStripMenuItemAbout.Text = "About";
            toolStripMenuItemAbout.Click += toolStripMenuItemAbout_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(108, 6);
            // 
            // toolStripMenuItemClose
            // 
            toolStripMenuItemClose.Image = Properties.Resources.Minimize;
            toolStripMenuItemClose.Name = "toolStripMenuItemClose";
            toolStripMenuItemClose.Size = new Size(111, 26);
            toolStripMenuItemClose.Text = "Close";
            toolStripMenuItemClose.ToolTipText = "Minimize to Tray instead of taskbar.";
            toolStripMenuItemClose.Click += toolStripMenuItemClose_Click;
            // 
            // toolStripMenuItemExit
            // 
            toolStripMenuItemExit.Image = (Image)resources.GetObject("toolStripMenuItemExit.Image");
            toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            toolStripMenuItemExit.Size = new Size(111, 26);
            toolStripMenuItemExit.Text = "Exit";
            toolStripMenuItemExit.Click += toolStripMenuItemExit_Click;
            // 
            // btnMinimize
            // 
            btnMinimize.Dock = DockStyle.Right;
            btnMinimize.FlatAppearance.BorderSize = 0;
            btnMinimize.FlatStyle = FlatStyle.Flat;
            btnMinimize.Image = Properties.Resources.Minimize;
            btnMinimize.Location = new Point(908, 0);
            btnMinimize.Name = "btnMinimize";
            btnMinimize.Size = new Size(45, 42);
            btnMinimize.TabIndex = 1;
            btnMinimize.TabStop = false;
            toolTip1.SetToolTip(btnMinimize, "Minimize to Tray instead of taskbar.");
            btnMinimize.UseVisualStyleBackColor = true;
            btnMinimize.Click += btnMinimize_Click;
            // 
            // btnExit
            // 
            btnExit.Dock = DockStyle.Right;
            btnExit.FlatAppearance.BorderSize = 0;
            btnExit.FlatStyle = FlatStyle.Flat;
            btnExit.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnExit.ForeColor = Color.FromArgb(255, 177, 20);
            btnExit.Image = Properties.Resources.btnExit;
            btnExit.Location = new Point(953, 0);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(45, 42);
            btnExit.TabIndex = 4;
            btnExit.TabStop = false;
            toolTip1.SetToolTip(btnExit, "Exit application.");
            btnExit.UseVisualStyleBackColor = true;
            btnExit.Click += btnExit_Click;
            // 
            // lblTopSeparator
            // 
            lblTopSeparator.BackColor = Color.FromArgb(255, 128, 0);
            lblTopSeparator.Dock = DockStyle.Bottom;
            lblTopSeparator.Location = new Point(8, 42);
            lblTopSeparator.Name = "lblTopSeparator";
            lblTopSeparator.Size = new Size(990, 2);
            lblTopSeparator.TabIndex = 0;
            lblTopSeparator.Text = "lblTopSeparator";
            // 
            // btnInfo
            // 
            btnInfo.FlatAppearance.BorderColor = Color.Silver;
            btnInfo.FlatAppearance.BorderSize = 0;
            btnInfo.FlatStyle = FlatStyle.Flat;
            btnInfo.ForeColor = Color.White;
            btnInfo.Image = Properties.Resources.FolderInfo;
            btnInfo.ImageAlign = ContentAlignment.MiddleLeft;
            btnInfo.Location = new Point(12, 84);
            btnInfo.Margin = new Padding(0);
            btnInfo.Name = "btnInfo";
            btnInfo.Size = new Size(156, 40);
            btnInfo.TabIndex = 5;
            btnInfo.TabStop = false;
            btnInfo.Text = "  About";
            btnInfo.TextAlign = ContentAlignment.MiddleLeft;
            btnInfo.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnInfo.UseVisualStyleBackColor = true;
            btnInfo.Click += btnInfo_Click;
            // 
            // btnLog
            // 
            btnLog.FlatAppearance.BorderColor = Color.Silver;
            btnLog.FlatAppearance.BorderSize = 0;
            btnLog.FlatStyle = FlatStyle.Flat;
            btnLog.ForeColor = Color.White;
            btnLog.Image = Properties.Resources.FolderText;
            btnLog.ImageAlign = ContentAlignment.MiddleLeft;
            btnLog.Location = new Point(12, 4);
            btnLog.Margin = new Padding(0);
            btnLog.Name = "btnLog";
            btnLog.Size = new Size(156, 40);
            btnLog.TabIndex = 0;
            btnLog.TabStop = false;
            btnLog.Text = "  Log File";
            btnLog.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnLog.UseVisualStyleBackColor = true;
            btnLog.Click += btnLog_Click;
            // 
            // btnSave
            // 
            btnSave.Dock = DockStyle.Bottom;
            btnSave.Enabled = false;
            btnSave.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
            btnSave.FlatAppearance.CheckedBackColor = Color.FromArgb(192, 64, 0);
            btnSave.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 64, 0);
            btnSave.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 64, 0);
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.ForeColor = Color.White;
            btnSave.Image = Properties.Resources.btnSave;
            btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            btnSave.Location = new Point(12, 486);
            btnSave.Margin = new Padding(8);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(165, 38);
            btnSave.TabIndex = 3;
            btnSave.Text = " Save";
            btnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnStartStop
            // 
            btnStartStop.Dock = DockStyle.Top;
            btnStartStop.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
            btnStartStop.FlatAppearance.CheckedBackColor = Color.FromArgb(192, 64, 0);
            btnStartStop.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 64, 0);
            btnStartStop.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 64, 0);
            btnStartStop.FlatStyle = FlatStyle.Flat;
            btnStartStop.ForeColor = Color.White;
            btnStartStop.Image = Properties.Resources.btnStart;
            btnStartStop.ImageAlign = ContentAlignment.MiddleLeft;
            btnStartStop.Location = new Point(0, 16);
            btnStartStop.Margin = new Padding(8);
            btnStartStop.Name = "btnStartStop";
            btnStartStop.Size = new Size(165, 43);
            btnStartStop.TabIndex = 0;
            btnStartStop.Text = " Start";
            btnStartStop.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnStartStop.UseVisualStyleBackColor = true;
            btnStartStop.Click += btnStartStop_Click;
            // 
            // btnOption
            // 
            btnOption.FlatAppearance.BorderColor = Color.Silver;
            btnOption.FlatAppearance.BorderSize = 0;
            btnOption.FlatStyle = FlatStyle.Flat;
            btnOption.ForeColor = Color.White;
            btnOption.Image = Properties.Resources.FolderOptions;
            btnOption.ImageAlign = ContentAlignment.MiddleLeft;
            btnOption.Location = new Point(12, 4);
            btnOption.Margin = new Padding(0);
            btnOption.Name = "btnOption";
            btnOption.Size = new Size(156, 40);
            btnOption.TabIndex = 0;
            btnOption.TabStop = false;
            btnOption.Text = "  Options";
            btnOption.TextAlign = ContentAlignment.MiddleLeft;
            btnOption.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnOption.UseVisualStyleBackColor = true;
            btnOption.Click += btnOption_Click;
            // 
            // btnWatchTo
            // 
            btnWatchTo.Dock = DockStyle.Top;
            btnWatchTo.FlatAppearance.BorderColor = Color.Silver;
            btnWatchTo.FlatAppearance.BorderSize = 0;
            btnWatchTo.FlatStyle = FlatStyle.Flat;
            btnWatchTo.ForeColor = Color.White;
            btnWatchTo.Image = Properties.Resources.FolderWatchSelected;
            btnWatchTo.ImageAlign = ContentAlignment.MiddleLeft;
            btnWatchTo.Location = new Point(12, 12);
            btnWatchTo.Margin = new Padding(8, 8, 8, 4);
            btnWatchTo.Name = "btnWatchTo";
            btnWatchTo.Size = new Size(165, 45);
            btnWatchTo.TabIndex = 0;
            btnWatchTo.Text = "  Watch To";
            btnWatchTo.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnWatchTo.UseVisualStyleBackColor = true;
            btnWatchTo.Click += btnWatchTo_Click;
            // 
            // panelMain
            // 
            panelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelMain.BackColor = Color.FromArgb(80, 105, 120);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(180, 44);
            panelMain.Margin = new Padding(0);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(820, 556);
            panelMain.TabIndex = 0;
            // 
            // panelLeft
            // 
            panelLeft.Controls.Add(panel1);
            panelLeft.Controls.Add(lblNavSeparator);
            panelLeft.Controls.Add(panelOptions);
            panelLeft.Controls.Add(btnMainOptions);
            panelLeft.Controls.Add(panelLog);
            panelLeft.Controls.Add(btnMainLog);
            panelLeft.Controls.Add(btnWatchTo);
            panelLeft.Controls.Add(btnSave);
            panelLeft.Dock = DockStyle.Left;
            panelLeft.Location = new Point(0, 44);
            panelLeft.Name = "panelLeft";
            panelLeft.Padding = new Padding(12, 12, 3, 32);
            panelLeft.Size = new Size(180, 556);
            panelLeft.TabIndex = 3;
            // 
            // panel1
            // 
            panel1.Controls.Add(btnStartStop);
            panel1.Controls.Add(btnService);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(12, 143);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(0, 16, 0, 6);
            panel1.Size = new Size(165, 119);
            panel1.TabIndex = 10;
            // 
            // btnService
            // 
            btnService.Dock = DockStyle.Bottom;
            btnService.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
            btnService.FlatAppearance.CheckedBackColor = Color.FromArgb(192, 64, 0);
            btnService.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 64, 0);
            btnService.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 64, 0);
            btnService.FlatStyle = FlatStyle.Flat;
            btnService.ForeColor = Color.White;
            btnService.Image = Properties.Resources.btnService;
            btnService.ImageAlign = ContentAlignment.MiddleLeft;
            btnService.Location = new Point(0, 70);
            btnService.Margin = new Padding(0);
            btnService.Name = "btnService";
            btnService.Size = new Size(165, 43);
            btnService.TabIndex = 1;
            btnService.Text = "  Service";
            btnService.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnService.UseVisualStyleBackColor = true;
            btnService.Click += btnService_Click;
            // 
            // lblNavSeparator
            // 
            lblNavSeparator.BackColor = Color.FromArgb(255, 128, 0);
            lblNavSeparator.Dock = DockStyle.Top;
            lblNavSeparator.Location = new Point(12, 142);
            lblNavSeparator.Name = "lblNavSeparator";
            lblNavSeparator.Size = new Size(165, 1);
            lblNavSeparator.TabIndex = 4;
            // 
            // panelOptions
            // 
            panelOptions.Controls.Add(btnInfo);
            panelOptions.Controls.Add(btnSMTP);
            panelOptions.Controls.Add(btnOption);
            panelOptions.Dock = DockStyle.Top;
            panelOptions.ForeColor = Color.WhiteSmoke;
            panelOptions.Location = new Point(12, 142);
            panelOptions.Name = "panelOptions";
            panelOptions.Padding = new Padding(12, 4, 0, 0);
            panelOptions.Size = new Size(165, 0);
            panelOptions.TabIndex = 12;
            // 
            // btnSMTP
            // 
            btnSMTP.FlatAppearance.BorderColor = Color.Silver;
            btnSMTP.FlatAppearance.BorderSize = 0;
            btnSMTP.FlatStyle = FlatStyle.Flat;
            btnSMTP.ForeColor = Color.White;
            btnSMTP.Image = Properties.Resources.FolderSMTP;
            btnSMTP.ImageAlign = ContentAlignment.MiddleLeft;
            btnSMTP.Location = new Point(12, 44);
            btnSMTP.Margin = new Padding(0);
            btnSMTP.Name = "btnSMTP";
            btnSMTP.Size = new Size(156, 40);
            btnSMTP.TabIndex = 1;
            btnSMTP.TabStop = false;
            btnSMTP.Text = "  SMTP / Email";
            btnSMTP.TextAlign = ContentAlignment.MiddleLeft;
            btnSMTP.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnSMTP.UseVisualStyleBackColor = true;
            btnSMTP.Click += btnSMTP_Click;
            // 
            // btnMainOptions
            // 
            btnMainOptions.Dock = DockStyle.Top;
            btnMainOptions.FlatAppearance.BorderColor = Color.Silver;
            btnMainOptions.FlatAppearance.BorderSize = 0;
            btnMainOptions.FlatStyle = FlatStyle.Flat;
            btnMainOptions.ForeColor = Color.White;
            btnMainOptions.Image = Properties.Resources.FolderOptions;
            btnMainOptions.ImageAlign = ContentAlignment.MiddleLeft;
            btnMainOptions.Location = new Point(12, 97);
            btnMainOptions.Margin = new Padding(0, 8, 8, 4);
            btnMainOptions.Name = "btnMainOptions";
            btnMainOptions.Size = new Size(165, 45);
            btnMainOptions.TabIndex = 2;
            btnMainOptions.Text = "  Options";
            btnMainOptions.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnMainOptions.UseVisualStyleBackColor = true;
            btnMainOptions.Click += btnMainOptions_Click;
            // 
            // panelLog
            // 
            panelLog.Controls.Add(btnStat);
            panelLog.Controls.Add(btnLog);
            panelLog.Dock = DockStyle.Top;
            panelLog.ForeColor = Color.WhiteSmoke;
            panelLog.Location = new Point(12, 97);
            panelLog.Name = "panelLog";
            panelLog.Padding = new Padding(12, 4, 0, 0);
            panelLog.Size = new Size(165, 0);
            panelLog.TabIndex = 8;
            // 
            // btnStat
            // 
            btnStat.FlatAppearance.BorderColor = Color.Silver;
            btnStat.FlatAppearance.BorderSize = 0;
            btnStat.FlatStyle = FlatStyle.Flat;
            btnStat.ForeColor = Color.White;
            btnStat.Image = Properties.Resources.Graph32;
            btnStat.ImageAlign = ContentAlignment.MiddleLeft;
            btnStat.Location = new Point(12, 44);
            btnStat.Margin = new Padding(0);
            btnStat.Name = "btnStat";
            btnStat.Size = new Size(156, 40);
            btnStat.TabIndex = 7;
            btnStat.TabStop = false;
            btnStat.Text = "  Statistics";
            btnStat.TextAlign = ContentAlignment.MiddleLeft;
            btnStat.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnStat.UseVisualStyleBackColor = true;
            btnStat.Click += btnStat_Click;
            // 
            // btnMainLog
            // 
            btnMainLog.Dock = DockStyle.Top;
            btnMainLog.FlatAppearance.BorderColor = Color.Silver;
            btnMainLog.FlatAppearance.BorderSize = 0;
            btnMainLog.FlatStyle = FlatStyle.Flat;
            btnMainLog.ForeColor = Color.White;
            btnMainLog.Image = Properties.Resources.FolderText;
            btnMainLog.ImageAlign = ContentAlignment.MiddleLeft;
            btnMainLog.Location = new Point(12, 57);
            btnMainLog.Margin = new Padding(8, 8, 8, 4);
            btnMainLog.Name = "btnMainLog";
            btnMainLog.Size = new Size(165, 40);
            btnMainLog.TabIndex = 1;
            btnMainLog.Text = "Logs";
            btnMainLog.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnMainLog.UseVisualStyleBackColor = true;
            btnMainLog.Click += btnMainLog_Click;
            // 
            // notifyIcon1
            // 
            notifyIcon1.BalloonTipTitle = "Folder Watch";
            notifyIcon1.ContextMenuStrip = contextMenuStrip2;
            notifyIcon1.Icon = (Icon)resources.GetObject("notifyIcon1.Icon");
            notifyIcon1.Text = "Folder Watch";
            notifyIcon1.Visible = true;
            notifyIcon1.MouseDoubleClick += notifyIcon1_MouseDoubleClick;
            // 
            // contextMenuStrip2
            // 
            contextMenuStrip2.ImageScalingSize = new Size(20, 20);
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] { toolStripMenuItemOpen2, toolStripSeparator2, toolStripMenuItemClose2, toolStripMenuItemExit2 });
            contextMenuStrip2.Name = "contextMenuStrip1";
            contextMenuStrip2.Size = new Size(108, 88);
            // 
            // toolStripMenuItemOpen2
            // 
            toolStripMenuItemOpen2.Image = Properties.Resources.MultiFolderWatch24;
            toolStripMenuItemOpen2.Name = "toolStripMenuItemOpen2";
            toolStripMenuItemOpen2.Size = new Size(107, 26);
            toolStripMenuItemOpen2.Text = "Open";
            toolStripMenuItemOpen2.ToolTipText = "Open a folder to monitor";
            toolStripMenuItemOpen2.Click += toolStripMenuItemOpen2_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(104, 6);
            // 
            // toolStripMenuItemClose2
            // 
            toolStripMenuItemClose2.Image = Properties.Resources.Minimize;
            toolStripMenuItemClose2.Name = "toolStripMenuItemClose2";
            toolStripMenuItemClose2.Size = new Size(107, 26);
            toolStripMenuItemClose2.Text = "Close";
            toolStripMenuItemClose2.ToolTipText = "Minimize to Tray instead of taskbar.";
            toolStripMenuItemClose2.Click += toolStripMenuItemClose_Click;
            // 
            // toolStripMenuItemExit2
            // 
            toolStripMenuItemExit2.Image = (Image)resources.GetObject("toolStripMenuItemExit2.Image");
            toolStripMenuItemExit2.Name = "toolStripMenuItemExit2";
            toolStripMenuItemExit2.Size = new Size(107, 26);
            toolStripMenuItemExit2.Text = "Exit";
            toolStripMenuItemExit2.Click += toolStripMenuItemExit_Click;
            // 
            // FFolderWatch
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(55, 70, 80);
            ClientSize = new Size(1000, 600);
            Controls.Add(panelMain);
            Controls.Add(panelLeft);
            Controls.Add(panelTop);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimizeBox = false;
            MinimumSize = new Size(880, 600);
            Name = "FFolderWatch";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Folder Watch";
            FormClosing += FFolderWatch_FormClosing;
            Load += FFolderWatch_Load;
            Resize += FFolderWatch_Resize;
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            panelLeft.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panelOptions.ResumeLayout(false);
            panelLog.ResumeLayout(false);
            contextMenuStrip2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
