namespace FolderWatchtower;

partial class UCLog
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLog));
        dgvLog = new DataGridView();
        cHeaderDate = new DataGridViewTextBoxColumn();
        cHeaderEventType = new DataGridViewTextBoxColumn();
        cHeaderDirectoryPath = new DataGridViewTextBoxColumn();
        cHeaderFileName = new DataGridViewTextBoxColumn();
        cHeaderOldDirectoryPath = new DataGridViewTextBoxColumn();
        cHeaderOldFileName = new DataGridViewTextBoxColumn();
        cHeaderFileAttributes = new DataGridViewTextBoxColumn();
        cHeaderComputerName = new DataGridViewTextBoxColumn();
        cHeaderUserName = new DataGridViewTextBoxColumn();
        btnOpenLogFile = new Button();
        btnClearLogFile = new Button();
        panel1 = new Panel();
        btnOpenFilesArchive = new Button();
        lblDGVLineCount = new Label();
        lblLogTitle = new Label();
        ((System.ComponentModel.ISupportInitialize)dgvLog).BeginInit();
        panel1.SuspendLayout();
        SuspendLayout();
        // 
        // dgvLog
        // 
        dgvLog.AllowUserToAddRows = false;
        dgvLog.AllowUserToDeleteRows = false;
        dgvLog.BackgroundColor = SystemColors.ActiveCaption;
        dgvLog.BorderStyle = BorderStyle.None;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = Color.FromArgb(80, 105, 120);
        dataGridViewCellStyle1.Font = new Font("Segoe UI", 9F);
        dataGridViewCellStyle1.ForeColor = Color.White;
        dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
        dgvLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        dgvLog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvLog.Columns.AddRange(new DataGridViewColumn[] { cHeaderDate, cHeaderEventType, cHeaderDirectoryPath, cHeaderFileName, cHeaderOldDirectoryPath, cHeaderOldFileName, cHeaderFileAttributes, cHeaderComputerName, cHeaderUserName });
        dgvLog.Dock = DockStyle.Fill;
        dgvLog.EnableHeadersVisualStyles = false;
        dgvLog.GridColor = Color.White;
        dgvLog.Location = new Point(12, 42);
        dgvLog.Name = "dgvLog";
        dgvLog.ReadOnly = true;
        dgvLog.RowHeadersWidth = 24;
        dataGridViewCellStyle2.BackColor = Color.CornflowerBlue;
        dgvLog.RowsDefaultCellStyle = dataGridViewCellStyle2;
        dgvLog.Size = new Size(796, 463);
        dgvLog.TabIndex = 0;
        dgvLog.VirtualMode = true;
        dgvLog.CellValueNeeded += dgvLog_CellValueNeeded;
        // 
        // cHeaderDate
        // 
        cHeaderDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        cHeaderDate.DividerWidth = 1;
        cHeaderDate.HeaderText = "Date";
        cHeaderDate.MinimumWidth = 100;
        cHeaderDate.Name = "cHeaderDate";
        cHeaderDate.ReadOnly = true;
        cHeaderDate.Width = 140;
        // 
        // cHeaderEventType
        // 
        cHeaderEventType.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        cHeaderEventType.HeaderText = "Event Type";
        cHeaderEventType.Name = "cHeaderEventType";
        cHeaderEventType.ReadOnly = true;
        cHeaderEventType.Width = 80;
        // 
        // cHeaderDirectoryPath
        // 
        cHeaderDirectoryPath.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        cHeaderDirectoryPath.HeaderText = "Directory";
        cHeaderDirectoryPath.Name = "cHeaderDirectoryPath";
        cHeaderDirectoryPath.ReadOnly = true;
        cHeaderDirectoryPath.Width = 180;
        // 
        // cHeaderFileName
        // 
        cHeaderFileName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        cHeaderFileName.HeaderText = "File Name";
        cHeaderFileName.Name = "cHeaderFileName";
        cHeaderFileName.ReadOnly = true;
        cHeaderFileName.Width = 150;
        // 
        // cHeaderOldDirectoryPath
        // 
        cHeaderOldDirectoryPath.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        cHeaderOldDirectoryPath.HeaderText = "Old Directory";
        cHeaderOldDirectoryPath.Name = "cHeaderOldDirectoryPath";
        cHeaderOldDirectoryPath.ReadOnly = true;
        cHeaderOldDirectoryPath.Width = 120;
        // 
        // cHeaderOldFileName
        // 
        cHeaderOldFileName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        cHeaderOldFileName.HeaderText = "Old File Name";
        cHeaderOldFileName.Name = "cHeaderOldFileName";
        cHeaderOldFileName.ReadOnly = true;
        cHeaderOldFileName.Width = 120;
        // 
        // cHeaderFileAttributes
        // 
        cHeaderFileAttributes.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        cHeaderFileAttributes.HeaderText = "File Attribut";
        cHeaderFileAttributes.Name = "cHeaderFileAttributes";
        cHeaderFileAttributes.ReadOnly = true;
        cHeaderFileAttributes.Width = 90;
        // 
        // cHeaderComputerName
        // 
        cHeaderComputerName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        cHeaderComputerName.HeaderText = "Computer Name";
        cHeaderComputerName.Name = "cHeaderComputerName";
        cHeaderComputerName.ReadOnly = true;
        cHeaderComputerName.Width = 110;
        // 
        // cHeaderUserName
        // 
        cHeaderUserName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        cHeaderUserName.HeaderText = "User Name";
        cHeaderUserName.Name = "cHeaderUserName";
        cHeaderUserName.ReadOnly = true;
        // 
        // btnOpenLogFile
        // 
        btnOpenLogFile.Dock = DockStyle.Left;
        btnOpenLogFile.FlatAppearance.BorderSize = 0;
        btnOpenLogFile.FlatStyle = FlatStyle.Flat;
        btnOpenLogFile.ForeColor = Color.White;
        btnOpenLogFile.Image = (Image)resources.GetObject("btnOpenLogFile.Image");
        btnOpenLogFile.ImageAlign = ContentAlignment.MiddleLeft;
        btnOpenLogFile.Location = new Point(167, 0);
        btnOpenLogFile.Name = "btnOpenLogFile";
        btnOpenLogFile.Size = new Size(160, 47);
        btnOpenLogFile.TabIndex = 1;
        btnOpenLogFile.Text = "Open log file";
        btnOpenLogFile.TextAlign = ContentAlignment.MiddleRight;
        btnOpenLogFile.TextImageRelation = TextImageRelation.ImageBeforeText;
        btnOpenLogFile.UseVisualStyleBackColor = true;
        btnOpenLogFile.Click += btnOpenLog_Click;
        // 
        // btnClearLogFile
        // 
        btnClearLogFile.Dock = DockStyle.Left;
        btnClearLogFile.FlatAppearance.BorderSize = 0;
        btnClearLogFile.FlatStyle = FlatStyle.Flat;
        btnClearLogFile.ForeColor = Color.White;
        btnClearLogFile.Image = Properties.Resources.DeleteTable;
        btnClearLogFile.ImageAlign = ContentAlignment.MiddleLeft;
        btnClearLogFile.Location = new Point(0, 0);
        btnClearLogFile.Name = "btnClearLogFile";
        btnClearLogFile.Size = new Size(167, 47);
        btnClearLogFile.TabIndex = 0;
        btnClearLogFile.Text = "Clear log file";
        btnClearLogFile.TextAlign = ContentAlignment.MiddleRight;
        btnClearLogFile.TextImageRelation = TextImageRelation.ImageBeforeText;
        btnClearLogFile.UseVisualStyleBackColor = true;
        btnClearLogFile.Click += btnEmptyLog_Click;
        // 
        // panel1
        // 
        panel1.Controls.Add(btnOpenFilesArchive);
        panel1.Controls.Add(lblDGVLineCount);
        panel1.Controls.Add(btnOpenLogFile);
        panel1.Controls.Add(btnClearLogFile);
        panel1.Dock = DockStyle.Bottom;
        panel1.Location = new Point(12, 505);
        panel1.Name = "panel1";
        panel1.Size = new Size(796, 47);
        panel1.TabIndex = 2;
        // 
        // btnOpenFilesArchive
        // 
        btnOpenFilesArchive.Dock = DockStyle.Left;
        btnOpenFilesArchive.FlatAppearance.BorderSize = 0;
        btnOpenFilesArchive.FlatStyle = FlatStyle.Flat;
        btnOpenFilesArchive.ForeColor = Color.White;
        btnOpenFilesArchive.Image = Properties.Resources.ArchiveBox26;
        btnOpenFilesArchive.ImageAlign = ContentAlignment.MiddleLeft;
        btnOpenFilesArchive.Location = new Point(327, 0);
        btnOpenFilesArchive.Name = "btnOpenFilesArchive";
        btnOpenFilesArchive.Size = new Size(218, 47);
        btnOpenFilesArchive.TabIndex = 2;
        btnOpenFilesArchive.Text = "Open liste of archived files";
        btnOpenFilesArchive.TextAlign = ContentAlignment.MiddleRight;
        btnOpenFilesArchive.TextImageRelation = TextImageRelation.ImageBeforeText;
        btnOpenFilesArchive.UseVisualStyleBackColor = true;
        btnOpenFilesArchive.Click += btnOpenFilesArchive_Click;
        // 
        // lblDGVLineCount
        // 
        lblDGVLineCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        lblDGVLineCount.BackColor = Color.Transparent;
        lblDGVLineCount.ForeColor = Color.WhiteSmoke;
        lblDGVLineCount.Location = new Point(534, 20);
        lblDGVLineCount.Name = "lblDGVLineCount";
        lblDGVLineCount.Size = new Size(259, 20);
        lblDGVLineCount.TabIndex = 2;
        lblDGVLineCount.Text = "lines";
        lblDGVLineCount.TextAlign = ContentAlignment.MiddleRight;
        // 
        // lblLogTitle
        // 
        lblLogTitle.Dock = DockStyle.Top;
        lblLogTitle.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblLogTitle.ForeColor = Color.WhiteSmoke;
        lblLogTitle.Location = new Point(12, 12);
        lblLogTitle.Name = "lblLogTitle";
        lblLogTitle.Size = new Size(796, 30);
        lblLogTitle.TabIndex = 3;
        lblLogTitle.Text = "List of operations";
        lblLogTitle.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // UCLog
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.FromArgb(80, 100, 120);
        Controls.Add(dgvLog);
        Controls.Add(lblLogTitle);
        Controls.Add(panel1);
        MinimumSize = new Size(820, 556);
        Name = "UCLog";
        Padding = new Padding(12, 12, 12, 4);
        Size = new Size(820, 556);
        Load += UCLog_Load;
        ((System.ComponentModel.ISupportInitialize)dgvLog).EndInit();
        panel1.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    private Panel panel1;
    public Button btnOpenLogFile;
    public Button btnClearLogFile;
    public DataGridView dgvLog;
    private Label lblLogTitle;
    private DataGridViewTextBoxColumn cHeaderDate;
    private DataGridViewTextBoxColumn cHeaderEventType;
    private DataGridViewTextBoxColumn cHeaderDirectoryPath;
    private DataGridViewTextBoxColumn cHeaderFileName;
    private DataGridViewTextBoxColumn cHeaderOldDirectoryPath;
    private DataGridViewTextBoxColumn cHeaderOldFileName;
    private DataGridViewTextBoxColumn cHeaderFileAttributes;
    private DataGridViewTextBoxColumn cHeaderComputerName;
    private DataGridViewTextBoxColumn cHeaderUserName;
    private Label lblDGVLineCount;
    public Button btnOpenFilesArchive;
}
