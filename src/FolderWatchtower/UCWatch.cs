/*
 * Hosts the watch page: the folder list, the event check boxes, the feed of logged actions and
 * profile save and load. InitializeAndStart builds a WatchService from the check boxes and
 * folders, with the option page as its filter. Its events come back through OnFileEventLogged,
 * which moves to the UI thread, prepends the line and may raise SendEmailRequested. Folder list
 * edits raise SettingsChanged. Profiles go through WatchProfileManager and combine this page's
 * settings with the option page's mask fields. Disposing the control stops the service.
 */
namespace FolderWatchtower
{
    /// <summary>
    /// The watch page: the folders to watch, which events to report, the list of the last logged
    /// actions, and the watch profiles. UCOption supplies the file filters to the WatchService.
    /// </summary>
    public class UCWatch : UserControl
    {
        /// <summary>
        /// The option page's mask check boxes and texts are read directly when a profile is saved.
        /// </summary>
        private readonly UCOption _ucOption;
        /// <summary>
        /// The SMTP page decides for each event whether a single mail is requested, and it supplies
        /// that mail's subject and template.
        /// </summary>
        private readonly UCSMTP _ucSmtp;
        /// <summary>
        /// Null while not monitoring, in which case IsMonitoring reports false.
        /// </summary>
        private WatchService? _watchService;

        private System.ComponentModel.IContainer? components = null;
        private Label lblFolderToWatch;
        public ListBox listBoxFolders;
        private Button btnAddFolder;
        private Button btnRemoveFolder;
        private Button btnSaveProfile;
        private Button btnLoadProfile;
        private Label lblProfile;
        private GroupBox groupBoxWatchFor;
        public CheckBox checkBoxAdded;
        public CheckBox checkBoxDeleted;
        public CheckBox checkBoxModified;
        public CheckBox checkBoxRenamed;
        public CheckBox checkBoxSubfolders;
        private Label lblLastActions;
        public ListBox listBoxLastActions;
        private ToolTip toolTip1;

        public event EventHandler<SettingsChangedEventArgs>? SettingsChanged;
        public event EventHandler<SendEmailRequestedEventArgs>? SendEmailRequested;
        public event EventHandler<WatchProfile>? ProfileLoaded;

        public UCWatch(UCOption ucOption, UCSMTP ucSmtp)
        {
            _ucOption = ucOption;
            _ucSmtp = ucSmtp;
            InitializeComponent();
        }

        public bool IsMonitoring => _watchService?.IsMonitoring ?? false;

        /// <summary>
        /// Starts a new WatchService on the listed folders with the ticked events; the option page
        /// is its file filter. Each folder that cannot be watched is reported to the user.
        /// </summary>
        public void InitializeAndStart()
        {
            // Disposing any earlier service first means only one service raises events into this
            // page.
            StopMonitoring();
            _watchService = new WatchService(_ucOption);
            _watchService.Configure(checkBoxAdded.Checked, checkBoxDeleted.Checked, checkBoxModified.Checked,
                checkBoxRenamed.Checked, checkBoxSubfolders.Checked);
            // The handlers are attached before Start, so anything Start raises is received.
            _watchService.FileEventLogged += OnFileEventLogged;
            _watchService.MonitoringError += OnMonitoringError;
            // The folders are passed as a new list, so later edits of the list box do not change
            // the list the service was given.
            _watchService.Start(listBoxFolders.Items.Cast<string>().ToList());
        }

        public void StopMonitoring()
        {
            // Setting the field to null makes a repeated call do nothing and makes IsMonitoring
            // return false.
            _watchService?.Dispose();
            _watchService = null;
        }

        private void OnMonitoringError(object? sender, string folder)
        {
            // Shown once for each folder the service reports, with the folder name placed into the
            // message.
            MessageBox.Show(string.Format(GlobalVariables.GVlang.StrmsgFolderWatch01, folder),
                GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Raised on a pool thread, so the list and the SMTP page are read on the UI thread. A mail
        /// per change is asked for only when the periodic summary is off.
        /// </summary>
        private void OnFileEventLogged(object? sender, FileEventArgs e)
        {
            // BeginInvoke needs a window handle, so events arriving before the handle exists or
            // after disposal are dropped.
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new Action(() =>
            {
                // Inserting at index 0 keeps the newest action on top.
                listBoxLastActions.Items.Insert(0, e.LogLine);
                // The mail body is the template text followed by the log line on a new line.
                if (!_ucSmtp.TimerEnabled)
                    SendEmailRequested?.Invoke(this, new SendEmailRequestedEventArgs(e.LogLine,
                        _ucSmtp.EmailSubject, _ucSmtp.TemplateText + Environment.NewLine + e.LogLine));
            }));
        }

        public void ApplySettings(WatchSettings settings)
        {
            // Unlike the add and remove buttons, this does not raise SettingsChanged. The mask
            // options are not part of WatchSettings and are not touched here.
            checkBoxAdded.Checked = settings.Add;
            checkBoxDeleted.Checked = settings.Delete;
            checkBoxModified.Checked = settings.Modify;
            checkBoxRenamed.Checked = settings.Rename;
            checkBoxSubfolders.Checked = settings.Subfolders;
            listBoxFolders.Items.Clear();
            foreach (var folder in settings.MonitoredFolders)
                listBoxFolders.Items.Add(folder);
        }

        /// <summary>
        /// MonitoredFolders is a new list built from the list box items.
        /// </summary>
        public WatchSettings CollectWatchSettings() => new()
        {
            Add = checkBoxAdded.Checked,
            Delete = checkBoxDeleted.Checked,
            Modify = checkBoxModified.Checked,
            Rename = checkBoxRenamed.Checked,
            Subfolders = checkBoxSubfolders.Checked,
            MonitoredFolders = listBoxFolders.Items.Cast<string>().ToList()
        };

        public void ApplyLocalization(Lang lang)
        {
            lblFolderToWatch.Text = lang.StrFolderToWatch;
            groupBoxWatchFor.Text = lang.StrWatchFor;
            checkBoxAdded.Text = lang.StrAdded;
            checkBoxDeleted.Text = lang.StrDeleted;
            checkBoxModified.Text = lang.StrModified;
            checkBoxRenamed.Text = lang.StrRenamed;
            checkBoxSubfolders.Text = lang.StrMonitorSubfolders;
            lblLastActions.Text = lang.StrLastActions;
            lblProfile.Text = lang.StrProfileTitle;
            toolTip1.SetToolTip(btnSaveProfile, lang.StrProfileNamePromptTitle);
            toolTip1.SetToolTip(btnLoadProfile, lang.StrProfileSelectTitle);
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            using var dialog = new FolderBrowserDialog();
            // A cancelled dialog or a path already listed adds nothing. The comparison is by exact
            // string, so two paths that differ only in letter case are both kept.
            if (dialog.ShowDialog() != DialogResult.OK || listBoxFolders.Items.Contains(dialog.SelectedPath))
                return;
            listBoxFolders.Items.Add(dialog.SelectedPath);
            // SettingsChanged is raised only after an actual addition.
            SettingsChanged?.Invoke(this, new SettingsChangedEventArgs());
        }

        private void btnRemoveFolder_Click(object sender, EventArgs e)
        {
            // With no selection SelectedIndex is -1, and nothing changes.
            if (listBoxFolders.SelectedIndex < 0) return;
            listBoxFolders.Items.RemoveAt(listBoxFolders.SelectedIndex);
            SettingsChanged?.Invoke(this, new SettingsChangedEventArgs());
        }

        // ── Profiles ────────────────────────────────────────────────────────────

        /// <summary>
        /// Saves this page's events and folders with the option page's masks under the name.
        /// </summary>
        internal void SaveProfile(string profileName)
        {
            var settings = CollectWatchSettings();
            // The masks are taken from the option page as it currently shows them.
            WatchProfileManager.SaveProfile(profileName, new WatchProfile
            {
                Add = settings.Add,
                Delete = settings.Delete,
                Modify = settings.Modify,
                Rename = settings.Rename,
                Subfolders = settings.Subfolders,
                ExcludeCheck = _ucOption.checkBoxExclude.Checked,
                IncludeCheck = _ucOption.checkBoxInclude.Checked,
                Exclude = _ucOption.textBoxExclude.Text,
                Include = _ucOption.textBoxInclude.Text,
                MonitoredFolders = settings.MonitoredFolders
            });
        }

        /// <summary>
        /// Sets this page from the named profile and raises ProfileLoaded, whose handler sets the
        /// option page's masks. Returns false when the profile does not exist.
        /// </summary>
        internal bool LoadProfile(string profileName)
        {
            var profile = WatchProfileManager.LoadProfile(profileName);
            if (profile is null) return false;
            // This method itself does not restart the running watch. The new folders and events
            // take effect only when InitializeAndStart runs again.
            ApplySettings(new WatchSettings
            {
                Add = profile.Add,
                Delete = profile.Delete,
                Modify = profile.Modify,
                Rename = profile.Rename,
                Subfolders = profile.Subfolders,
                MonitoredFolders = profile.MonitoredFolders
            });
            // Raised after this page is set, so the handler sees the new folders and events.
            ProfileLoaded?.Invoke(this, profile);
            return true;
        }

        private void btnSaveProfile_Click(object sender, EventArgs e)
        {
            var lang = GlobalVariables.GVlang;
            using var textBox = new TextBox();
            // A cancelled dialog or a blank name saves nothing, and the name is trimmed before
            // use.
            if (ShowProfileDialog(lang.StrProfileNamePromptTitle, lang.StrProfileNamePrompt, textBox) != DialogResult.OK
                || string.IsNullOrWhiteSpace(textBox.Text))
                return;

            var profileName = textBox.Text.Trim();
            // Any exception from saving is logged, and its message is shown instead of the success
            // note.
            try
            {
                SaveProfile(profileName);
                MessageBox.Show(string.Format(lang.StrProfileSaved, profileName), lang.StrProfileTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                AppLogger.LogError("UCWatch.SaveProfile", ex);
                MessageBox.Show(ex.Message, lang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnLoadProfile_Click(object sender, EventArgs e)
        {
            var lang = GlobalVariables.GVlang;
            var profiles = WatchProfileManager.ListProfiles();
            // With no saved profiles the selection dialog is not shown.
            if (profiles.Count == 0)
            {
                MessageBox.Show(lang.StrProfileNoProfiles, lang.StrProfileTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            comboBox.Items.AddRange(profiles.ToArray());
            // Selecting the first entry of a drop-down list means SelectedItem is set when OK is
            // pressed.
            comboBox.SelectedIndex = 0;
            if (ShowProfileDialog(lang.StrProfileSelectTitle, lang.StrProfileSelectPrompt, comboBox) != DialogResult.OK)
                return;

            var profileName = (string)comboBox.SelectedItem;
            try
            {
                // When LoadProfile returns false, no message is shown at all.
                if (LoadProfile(profileName))
                    MessageBox.Show(string.Format(lang.StrProfileLoaded, profileName), lang.StrProfileTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                AppLogger.LogError("UCWatch.LoadProfile", ex);
                MessageBox.Show(ex.Message, lang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A small modal dialog: the prompt, the given input control, OK and Cancel.
        /// </summary>
        private DialogResult ShowProfileDialog(string title, string prompt, Control input)
        {
            var lang = GlobalVariables.GVlang;
            // The form is built anew on each call, with a fixed size, no minimize or maximize box
            // and no taskbar entry.
            using var form = new Form
            {
                Text = title,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                ClientSize = new Size(360, 120),
                BackColor = Color.FromArgb(80, 100, 120),
                ForeColor = Color.White,
                Font = new Font("Segoe UI", 9.75F)
            };
            var label = new Label { Text = prompt, Location = new Point(12, 12), Size = new Size(336, 20) };
            input.Location = new Point(12, 38);
            input.Size = new Size(336, 25);
            // Each button's DialogResult closes the form with that result. AcceptButton and
            // CancelButton below map Enter and Escape to them.
            var ok = new Button { Text = lang.StrOK, DialogResult = DialogResult.OK, FlatStyle = FlatStyle.Flat, Location = new Point(186, 80), Size = new Size(78, 30) };
            var cancel = new Button { Text = lang.StrCancel, DialogResult = DialogResult.Cancel, FlatStyle = FlatStyle.Flat, Location = new Point(270, 80), Size = new Size(78, 30) };
            form.Controls.AddRange(new[] { label, input, ok, cancel });
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            // The user control is the owner, so CenterParent places the dialog over the window
            // that holds it. Disposing the form also disposes the label and buttons.
            return form.ShowDialog(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stopping here keeps the service from raising events into a disposed control.
                StopMonitoring();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tool tip is created inside components, so Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblFolderToWatch = new Label();
            listBoxFolders = new ListBox();
            btnAddFolder = new Button();
            btnRemoveFolder = new Button();
            btnSaveProfile = new Button();
            btnLoadProfile = new Button();
            lblProfile = new Label();
            groupBoxWatchFor = new GroupBox();
            checkBoxAdded = new CheckBox();
            checkBoxDeleted = new CheckBox();
            checkBoxModified = new CheckBox();
            checkBoxRenamed = new CheckBox();
            checkBoxSubfolders = new CheckBox();
            lblLastActions = new Label();
            listBoxLastActions = new ListBox();
            toolTip1 = new ToolTip(components);
            groupBoxWatchFor.SuspendLayout();
            SuspendLayout();
            // 
            // lblFolderToWatch
            // 
            lblFolderToWatch.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFolderToWatch.ForeColor = Color.White;
            lblFolderToWatch.Location = new Point(16, 16);
            lblFolderToWatch.Name = "lblFolderToWatch";
            lblFolderToWatch.Size = new Size(400, 22);
            lblFolderToWatch.TabIndex = 0;
            lblFolderToWatch.Text = "Folder to watch";
            // 
            // listBoxFolders
            // 
            listBoxFolders.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            listBoxFolders.BackColor = Color.FromArgb(150, 180, 210);
            listBoxFolders.BorderStyle = BorderStyle.None;
            listBoxFolders.ForeColor = Color.FromArgb(50, 70, 100);
            listBoxFolders.HorizontalScrollbar = true;
            listBoxFolders.Location = new Point(16, 42);
            listBoxFolders.Name = "listBoxFolders";
            listBoxFolders.Size = new Size(680, 136);
            listBoxFolders.TabIndex = 1;
            // 
            // btnAddFolder
            // 
            btnAddFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAddFolder.FlatAppearance.BorderSize = 0;
            btnAddFolder.FlatStyle = FlatStyle.Flat;
            btnAddFolder.Image = Properties.Resources.MultiFolderAdd;
            btnAddFolder.Location = new Point(706, 42);
            btnAddFolder.Name = "btnAddFolder";
            btnAddFolder.Size = new Size(42, 42);
            btnAddFolder.TabIndex = 2;
            btnAddFolder.UseVisualStyleBackColor = true;
            btnAddFolder.Click += btnAddFolder_Click;
            // 
            // btnRemoveFolder
            // 
            btnRemoveFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRemoveFolder.FlatAppearance.BorderSize = 0;
            btnRemoveFolder.FlatStyle = FlatStyle.Flat;
            btnRemoveFolder.Image = Properties.Resources.MultiFolderWatchMinus;
            btnRemoveFolder.Location = new Point(706, 90);
            btnRemoveFolder.Name = "btnRemoveFolder";
            btnRemoveFolder.Size = new Size(42, 42);
            btnRemoveFolder.TabIndex = 3;
            btnRemoveFolder.UseVisualStyleBackColor = true;
            btnRemoveFolder.Click += btnRemoveFolder_Click;
            // 
            // btnSaveProfile
            // 
            btnSaveProfile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSaveProfile.FlatAppearance.BorderSize = 0;
            btnSaveProfile.FlatStyle = FlatStyle.Flat;
            btnSaveProfile.Image = Properties.Resources.btnSaveProfil32;
            btnSaveProfile.Location = new Point(756, 42);
            btnSaveProfile.Name = "btnSaveProfile";
            btnSaveProfile.Size = new Size(42, 42);
            btnSaveProfile.TabIndex = 4;
            btnSaveProfile.UseVisualStyleBackColor = true;
            btnSaveProfile.Click += btnSaveProfile_Click;
            // 
            // btnLoadProfile
            // 
            btnLoadProfile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnLoadProfile.FlatAppearance.BorderSize = 0;
            btnLoadProfile.FlatStyle = FlatStyle.Flat;
            btnLoadProfile.Image = Properties.Resources.btnLoadProfil32;
            btnLoadProfile.Location = new Point(756, 90);
            btnLoadProfile.Name = "btnLoadProfile";
            btnLoadProfile.Size = new Size(42, 42);
            btnLoadProfile.TabIndex = 5;
            btnLoadProfile.UseVisualStyleBackColor = true;
            btnLoadProfile.Click += btnLoadProfile_Click;
            // 
            // lblProfile
            // 
            lblProfile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblProfile.Font = new Font("Segoe UI", 8.25F);
            lblProfile.ForeColor = Color.WhiteSmoke;
            lblProfile.Location = new Point(750, 136);
            lblProfile.Name = "lblProfile";
            lblProfile.Size = new Size(54, 18);
            lblProfile.TabIndex = 6;
            lblProfile.Text = "Profile";
            lblProfile.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBoxWatchFor
            // 
            groupBoxWatchFor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxWatchFor.Controls.Add(checkBoxAdded);
            groupBoxWatchFor.Controls.Add(checkBoxDeleted);
            groupBoxWatchFor.Controls.Add(checkBoxModified);
            groupBoxWatchFor.Controls.Add(checkBoxRenamed);
            groupBoxWatchFor.Controls.Add(checkBoxSubfolders);
            groupBoxWatchFor.FlatStyle = FlatStyle.Flat;
            groupBoxWatchFor.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBoxWatchFor.ForeColor = Color.White;
            groupBoxWatchFor.Location = new Point(16, 190);
            groupBoxWatchFor.Name = "groupBoxWatchFor";
            groupBoxWatchFor.Size = new Size(788, 66);
            groupBoxWatchFor.TabIndex = 7;
            groupBoxWatchFor.TabStop = false;
            groupBoxWatchFor.Text = "Watch for";
            // 
            // checkBoxAdded
            // 
            checkBoxAdded.AutoSize = true;
            checkBoxAdded.FlatStyle = FlatStyle.Flat;
            checkBoxAdded.Location = new Point(20, 28);
            checkBoxAdded.Name = "checkBoxAdded";
            checkBoxAdded.TabIndex = 0;
            checkBoxAdded.Text = "Added";
            // 
            // checkBoxDeleted
            // 
            checkBoxDeleted.AutoSize = true;
            checkBoxDeleted.FlatStyle = FlatStyle.Flat;
            checkBoxDeleted.Location = new Point(160, 28);
            checkBoxDeleted.Name = "checkBoxDeleted";
            checkBoxDeleted.TabIndex = 1;
            checkBoxDeleted.Text = "Deleted";
            // 
            // checkBoxModified
            // 
            checkBoxModified.AutoSize = true;
            checkBoxModified.FlatStyle = FlatStyle.Flat;
            checkBoxModified.Location = new Point(300, 28);
            checkBoxModified.Name = "checkBoxModified";
            checkBoxModified.TabIndex = 2;
            checkBoxModified.Text = "Modified";
            // 
            // checkBoxRenamed
            // 
            checkBoxRenamed.AutoSize = true;
            checkBoxRenamed.FlatStyle = FlatStyle.Flat;
            checkBoxRenamed.Location = new Point(440, 28);
            checkBoxRenamed.Name = "checkBoxRenamed";
            checkBoxRenamed.TabIndex = 3;
            checkBoxRenamed.Text = "Renamed";
            // 
            // checkBoxSubfolders
            // 
            checkBoxSubfolders.AutoSize = true;
            checkBoxSubfolders.FlatStyle = FlatStyle.Flat;
            checkBoxSubfolders.Location = new Point(580, 28);
            checkBoxSubfolders.Name = "checkBoxSubfolders";
            checkBoxSubfolders.TabIndex = 4;
            checkBoxSubfolders.Text = "Monitor subfolders";
            // 
            // lblLastActions
            // 
            lblLastActions.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblLastActions.ForeColor = Color.White;
            lblLastActions.Location = new Point(16, 266);
            lblLastActions.Name = "lblLastActions";
            lblLastActions.Size = new Size(400, 22);
            lblLastActions.TabIndex = 8;
            lblLastActions.Text = "Last actions";
            // 
            // listBoxLastActions
            // 
            listBoxLastActions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listBoxLastActions.BackColor = Color.FromArgb(150, 180, 210);
            listBoxLastActions.BorderStyle = BorderStyle.None;
            listBoxLastActions.ForeColor = Color.FromArgb(50, 70, 100);
            listBoxLastActions.HorizontalScrollbar = true;
            listBoxLastActions.Location = new Point(16, 292);
            listBoxLastActions.Name = "listBoxLastActions";
            listBoxLastActions.Size = new Size(788, 248);
            listBoxLastActions.TabIndex = 9;
            // 
            // UCWatch
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(80, 100, 120);
            Controls.Add(lblFolderToWatch);
            Controls.Add(listBoxFolders);
            Controls.Add(btnAddFolder);
            Controls.Add(btnRemoveFolder);
            Controls.Add(btnSaveProfile);
            Controls.Add(btnLoadProfile);
            Controls.Add(lblProfile);
            Controls.Add(groupBoxWatchFor);
            Controls.Add(lblLastActions);
            Controls.Add(listBoxLastActions);
            MinimumSize = new Size(820, 556);
            Name = "UCWatch";
            Size = new Size(820, 556);
            groupBoxWatchFor.ResumeLayout(false);
            groupBoxWatchFor.PerformLayout();
            ResumeLayout(false);
        }
    }
}
