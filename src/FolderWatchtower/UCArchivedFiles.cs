/*
 * Lists the files of the archive folder and deletes the chosen ones after a confirmation. Each
 * list item's Tag holds the file's full path. The delete buttons collect those paths,
 * ConfirmAndDelete asks the question, and DeleteFiles deletes the files, logs failures and reloads
 * the list, so the view and the count label follow the disk.
 */
namespace FolderWatchtower
{
    /// <summary>
    /// The archive manager: lists the rotated logs in AppPaths.ArchiveFolder, newest first, and
    /// deletes the selected ones or all of them after a Yes/No question.
    /// </summary>
    public class UCArchivedFiles : UserControl
    {
        private Label lblArchiveTitle;
        public ListView listViewFiles;
        private ColumnHeader columnName;
        private ColumnHeader columnSize;
        private ColumnHeader columnDate;
        private Panel panelButtons;
        private Button btnDeleteSelected;
        private Button btnDeleteAll;
        public Label lblFileCount;

        public UCArchivedFiles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A missing archive folder lists no files.
        /// </summary>
        public void LoadArchivedFiles()
        {
            var lang = GlobalVariables.GVlang;
            var folder = new DirectoryInfo(AppPaths.ArchiveFolder);
            // Sorting by last write time puts the most recently written file on top.
            var files = folder.Exists
                ? folder.GetFiles().OrderByDescending(f => f.LastWriteTime).ToList()
                : new List<FileInfo>();

            listViewFiles.BeginUpdate();
            listViewFiles.Items.Clear();
            foreach (var file in files)
            {
                // Size is shown in kilobytes with one decimal; for example, 1536 bytes gives 1.5
                // KB. The Tag keeps the full path that the delete buttons read back.
                listViewFiles.Items.Add(new ListViewItem(new[]
                {
                    file.Name,
                    $"{file.Length / 1024.0:N1} KB",
                    file.LastWriteTime.ToString("g")
                }) { Tag = file.FullName });
            }
            listViewFiles.EndUpdate();
            lblFileCount.Text = files.Count == 0 ? lang.StrArchiveNoFiles : string.Format(lang.StrArchiveFileCount, files.Count);
        }

        /// <summary>
        /// Deletes the files, reloads the list and returns the names of those that could not be
        /// deleted.
        /// </summary>
        internal List<string> DeleteFiles(IEnumerable<string> paths)
        {
            var failed = new List<string>();
            // A failure on one file does not stop the others. Only the file name, not the path, is
            // collected for the error message.
            foreach (var path in paths)
            {
                try
                {
                    File.Delete(path);
                }
                catch (Exception ex)
                {
                    AppLogger.LogError("UCArchivedFiles.DeleteFiles", ex);
                    failed.Add(Path.GetFileName(path));
                }
            }
            // Reloading lists what is left on disk, including any file that failed to delete.
            LoadArchivedFiles();
            return failed;
        }

        private void ConfirmAndDelete(List<string> paths, string question)
        {
            var lang = GlobalVariables.GVlang;
            // An empty list, such as Delete Selected with nothing selected, returns before any
            // question is asked.
            if (paths.Count == 0) return;
            // The question receives the file count as its first argument. No is the default
            // button, so pressing Enter does not delete.
            if (MessageBox.Show(string.Format(question, paths.Count), lang.StrArchiveTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            var failed = DeleteFiles(paths);
            // Failed names are listed one per line, starting on a new line after the message text.
            if (failed.Count > 0)
                MessageBox.Show(string.Format(lang.StrArchiveDeleteError, Environment.NewLine + string.Join(Environment.NewLine, failed)),
                    lang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnDeleteSelected_Click(object sender, EventArgs e)
            => ConfirmAndDelete(listViewFiles.SelectedItems.Cast<ListViewItem>().Select(i => (string)i.Tag).ToList(),
                GlobalVariables.GVlang.StrArchiveConfirmDeleteSelected);

        private void btnDeleteAll_Click(object sender, EventArgs e)
            => ConfirmAndDelete(listViewFiles.Items.Cast<ListViewItem>().Select(i => (string)i.Tag).ToList(),
                GlobalVariables.GVlang.StrArchiveConfirmDeleteAll);

        /// <summary>
        /// Only the static texts change here; the file count label is set by LoadArchivedFiles.
        /// </summary>
        public void ApplyLocalization(Lang lang)
        {
            lblArchiveTitle.Text = lang.StrArchiveTitle;
            columnName.Text = lang.StrArchiveColName;
            columnSize.Text = lang.StrArchiveColSize;
            columnDate.Text = lang.StrArchiveColDate;
            btnDeleteSelected.Text = lang.StrArchiveDeleteSelected;
            btnDeleteAll.Text = lang.StrArchiveDeleteAll;
        }

        private void InitializeComponent()
        {
            lblArchiveTitle = new Label();
            listViewFiles = new ListView();
            columnName = new ColumnHeader();
            columnSize = new ColumnHeader();
            columnDate = new ColumnHeader();
            panelButtons = new Panel();
            btnDeleteSelected = new Button();
            btnDeleteAll = new Button();
            lblFileCount = new Label();
            panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // lblArchiveTitle
            // 
            lblArchiveTitle.Dock = DockStyle.Top;
            lblArchiveTitle.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblArchiveTitle.ForeColor = Color.WhiteSmoke;
            lblArchiveTitle.Name = "lblArchiveTitle";
            lblArchiveTitle.Size = new Size(796, 30);
            lblArchiveTitle.TabIndex = 0;
            lblArchiveTitle.Text = "Archive Manager";
            lblArchiveTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // listViewFiles
            // 
            listViewFiles.BackColor = Color.FromArgb(150, 180, 210);
            listViewFiles.BorderStyle = BorderStyle.None;
            listViewFiles.Columns.AddRange(new[] { columnName, columnSize, columnDate });
            listViewFiles.Dock = DockStyle.Fill;
            listViewFiles.ForeColor = Color.FromArgb(50, 70, 100);
            listViewFiles.FullRowSelect = true;
            listViewFiles.Name = "listViewFiles";
            listViewFiles.TabIndex = 1;
            listViewFiles.View = View.Details;
            columnName.Text = "File Name";
            columnName.Width = 360;
            columnSize.Text = "Size";
            columnSize.TextAlign = HorizontalAlignment.Right;
            columnSize.Width = 120;
            columnDate.Text = "Date";
            columnDate.Width = 200;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(lblFileCount);
            panelButtons.Controls.Add(btnDeleteAll);
            panelButtons.Controls.Add(btnDeleteSelected);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(796, 47);
            panelButtons.TabIndex = 2;
            // 
            // btnDeleteSelected
            // 
            btnDeleteSelected.Dock = DockStyle.Left;
            btnDeleteSelected.FlatAppearance.BorderSize = 0;
            btnDeleteSelected.FlatStyle = FlatStyle.Flat;
            btnDeleteSelected.ForeColor = Color.White;
            btnDeleteSelected.Image = Properties.Resources.btnDeleteSelected26;
            btnDeleteSelected.ImageAlign = ContentAlignment.MiddleLeft;
            btnDeleteSelected.Name = "btnDeleteSelected";
            btnDeleteSelected.Size = new Size(180, 47);
            btnDeleteSelected.TabIndex = 0;
            btnDeleteSelected.Text = "Delete Selected";
            btnDeleteSelected.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnDeleteSelected.UseVisualStyleBackColor = true;
            btnDeleteSelected.Click += btnDeleteSelected_Click;
            // 
            // btnDeleteAll
            // 
            btnDeleteAll.Dock = DockStyle.Left;
            btnDeleteAll.FlatAppearance.BorderSize = 0;
            btnDeleteAll.FlatStyle = FlatStyle.Flat;
            btnDeleteAll.ForeColor = Color.White;
            btnDeleteAll.Image = Properties.Resources.btnDeleteAll26;
            btnDeleteAll.ImageAlign = ContentAlignment.MiddleLeft;
            btnDeleteAll.Name = "btnDeleteAll";
            btnDeleteAll.Size = new Size(160, 47);
            btnDeleteAll.TabIndex = 1;
            btnDeleteAll.Text = "Delete All";
            btnDeleteAll.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnDeleteAll.UseVisualStyleBackColor = true;
            btnDeleteAll.Click += btnDeleteAll_Click;
            // 
            // lblFileCount
            // 
            lblFileCount.Dock = DockStyle.Right;
            lblFileCount.ForeColor = Color.WhiteSmoke;
            lblFileCount.Name = "lblFileCount";
            lblFileCount.Size = new Size(259, 47);
            lblFileCount.TabIndex = 2;
            lblFileCount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // UCArchivedFiles
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(80, 100, 120);
            Controls.Add(listViewFiles);
            Controls.Add(lblArchiveTitle);
            Controls.Add(panelButtons);
            MinimumSize = new Size(820, 556);
            Name = "UCArchivedFiles";
            Padding = new Padding(12, 12, 12, 4);
            Size = new Size(820, 556);
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
