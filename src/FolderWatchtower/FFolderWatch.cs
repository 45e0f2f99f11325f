/*
 * Drives the main window: it builds the pane controls, loads saved settings and language, and
 * swaps one pane at a time into panelMain while a side menu with two collapsible submenus keeps
 * the button icons in sync. Edits in the option, SMTP and watch panes only enable the Save button;
 * btnSave_Click then pauses monitoring, writes the settings, rebuilds the language and email
 * timer, and resumes. Email requests from the watch and SMTP panes are routed to SendEmailAsync,
 * which reads the SMTP values on the UI thread before sending. The form starts minimized to the
 * tray, can start the Windows service and the in-app watcher on load, and keeps the Log and
 * Statistics buttons disabled while either one is running.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FolderWatchtower
{
    public partial class FFolderWatch : Form
    {
        /// <summary>
        /// These panes are created once in InitializeUserControls and reused; switching tabs only
        /// moves them in and out of panelMain, so each keeps its state between visits.
        /// </summary>
        private UCOption ucOption;
        private UCSMTP ucSmtp;
        private UCWatch ucWatch;
        private UCLog ucLog;
        private UCStat ucStat;
        private UCArchivedFiles ucArchivedFiles;
        /// <summary>
        /// panelLog holds two 40 px buttons at y=4 and y=44, which end at 84, so a height of 89
        /// shows both with a small margin; 0 hides them.
        /// </summary>
        private const int PanelLogExpandedHeight = 89;
        /// <summary>
        /// panelOptions holds three 40 px buttons at y=4, 44 and 84, which end at 124, so 128 shows
        /// all three.
        /// </summary>
        private const int PanelOptionsExpandedHeight = 128;


        public FFolderWatch()
        {
            // The designer layout is built outside the try, so a failure there is not caught by
            // this handler.
            InitializeComponent();
            try
            {
                // The order matters: the panes must exist before settings are applied to them, and
                // the language must be set before LoadAndApplySettings calls SetInterfaceText,
                // which reads GVlang.
                InitializeAppPaths();
                AppLogger.LogEmail("[APP] === Application starting ===");
                AppLogger.LogEmail($"[APP] OS: {Environment.OSVersion}, .NET: {Environment.Version}, User: {Environment.UserName}, Machine: {Environment.MachineName}");
                InitializeLanguage();
                InitializeUserControls();
                LoadAndApplySettings();
                InitializeEmailTimer();
                AppLogger.LogEmail("[APP] Initialization complete.");
            }
            catch (Exception ex)
            {
                // If initialization fails the form still opens, possibly with some panes missing
                // or unconfigured.
                AppLogger.LogEmail("[APP] INIT FAILED: " + ex.GetType().Name + ": " + ex.Message);
                AppLogger.LogError("FFolderWatch.Constructor", ex);
                // GVlang may still be null when the failure comes before InitializeLanguage
                // finishes, so the message falls back to fixed English text.
                MessageBox.Show((GlobalVariables.GVlang?.MsgErrorInitApp ?? "Error during application initialization: ") + ex.Message, GlobalVariables.GVlang?.StrmsgError00 ?? "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void InitializeAppPaths()
        {
            _ = AppPaths.AppFolder; // forces AppPaths static initialization
        }

        private static void InitializeLanguage()
        {
            // ReadLanguage may yield null; CLang.VLang then stays null while the Lang object is
            // built for "ENG".
            CLang.VLang = SettingsManager.ReadLanguage();
            GlobalVariables.GVlang = new Lang(CLang.VLang ?? "ENG");
        }


        private void InitializeUserControls()
        {
            // The app starts hidden in the tray; FFolderWatch_Load sets Minimized again when the
            // form loads.
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;

            ucOption    = new UCOption();
            ucSmtp      = new UCSMTP();
            // UCWatch takes the option and SMTP panes, so both must be created before this line.
            ucWatch     = new UCWatch(ucOption, ucSmtp);
            // UCLog calls this delegate when it needs its grid column headers localized again.
            ucLog       = new UCLog { ApplyColumnHeaders = SetDataGridInterfaceText };
            ucStat      = new UCStat();
            ucArchivedFiles = new UCArchivedFiles();

            // Every settings change from these panes only enables Save; nothing is written until
            // btnSave_Click.
            ucOption.SettingsChanged += OnSettingsChanged;
            ucSmtp.SettingsChanged += OnSettingsChanged;
            ucWatch.SettingsChanged += OnSettingsChanged;
            ucWatch.SendEmailRequested += OnSendEmailRequested;
            ucSmtp.SendEmailRequested += OnSendEmailRequested;
            ucWatch.ProfileLoaded += OnProfileLoaded;
            ucOption.NavigateToSmtpRequested += (_, _) => ShowUCSMTP();
            ucLog.OpenArchivedFilesRequested += OnOpenArchivedFilesRequested;

            // Hooks the input controls inside the three editable panes so any typing or checking
            // also enables Save; ucLog and ucStat are not hooked.
            AttachEventHandlers(ucWatch);
            AttachEventHandlers(ucOption);
            AttachEventHandlers(ucSmtp);


            // UCWatch is the pane shown first, matching the selected icon the designer gives
            // btnWatchTo.
            panelMain.Controls.Add(ucWatch);
            ucWatch.Dock = DockStyle.Fill;
        }


        private void OnProfileLoaded(object? sender, WatchProfile profile)
        {
            // The profile's filter values are pushed into the option pane by setting name, and
            // Save is enabled because they now differ from what was stored.
            ucOption.SetSetting("ExcludeCheck", profile.ExcludeCheck.ToString());
            ucOption.SetSetting("IncludeCheck", profile.IncludeCheck.ToString());
            ucOption.SetSetting("Exclude",      profile.Exclude);
            ucOption.SetSetting("Include",      profile.Include);
            btnSave.Enabled = true;
        }


        private void OnSettingsChanged(object? sender, SettingsChangedEventArgs e)
        {
            btnSave.Enabled = true;
        }

        /// <summary>
        /// async void lets the event raise without waiting; SendEmailAsync catches and logs send
        /// failures itself.
        /// </summary>
        private async void OnSendEmailRequested(object? sender, SendEmailRequestedEventArgs e)
        {
            await SendEmailAsync(e.LogLine, e.Subject, e.Body, e.AttachLogFile);
        }

        private void LoadAndApplySettings()
        {
            // Settings are applied before SetInterfaceText so the Start/Stop label reflects the
            // watcher state after settings are applied.
            var settings = SettingsManager.Load();
            ApplySettings(settings);
            SetInterfaceText();
        }

        private void ApplySettings(AppSettings settings)
        {
            // Each section of AppSettings goes to the pane that owns it; CollectSettings is the
            // reverse mapping.
            ucWatch.ApplySettings(settings.Watch);
            ucOption.ApplySettings(settings.Options);
            ucSmtp.ApplySettings(settings.Smtp);
        }

        /// <summary>
        /// Builds a fresh AppSettings from the current pane contents, so unsaved edits are what
        /// gets written.
        /// </summary>
        private AppSettings CollectSettings() => new()
        {
            Watch   = ucWatch.CollectWatchSettings(),
            Options = ucOption.CollectOptionSettings(),
            Smtp    = ucSmtp.CollectSmtpSettings()
        };

        private void InitializeEmailTimer()
        {
            AppLogger.LogEmail("[INIT] InitializeEmailTimer called.");
            // ucSmtp is not parented to a window until its tab is shown, so its handle is created
            // here before the timer is restarted.
            if (!ucSmtp.IsHandleCreated)
            {
                _ = ucSmtp.Handle;
                AppLogger.LogEmail("[INIT] UCSMTP handle was not created — forced creation.");
            }
            ucSmtp.RestartEmailTimer();
        }

        /// <summary>
        /// No selected image is passed, so after ResetTabIcons btnSMTP keeps its normal icon.
        /// </summary>
        public void ShowUCSMTP() => ShowTab(ucSmtp, btnSMTP);

        /// <summary>
        /// The leading spaces pad the text away from the button images; the Start/Stop button shows
        /// Stop with the stop image only while ucWatch.IsMonitoring is true.
        /// </summary>
        public void SetInterfaceText()
        {
            var g = GlobalVariables.GVlang;
            btnWatchTo.Text  = g.StrWatchTo;
            btnMainLog.Text     = "  " + g.StrLogFile;
            btnMainOptions.Text = "  " + g.StrOptions;
            btnOption.Text      = "  " + g.StrOptions;
            btnLog.Text      = "  " + g.StrLogFile;
            btnStat.Text     = "  " + g.StrStatistics;
            btnInfo.Text     = "  " + g.StrAbout;
            btnSave.Text     = " " + g.StrSave;
            btnStartStop.Text  = ucWatch.IsMonitoring ? g.StrStop : g.StrStart;
            btnStartStop.Image = ucWatch.IsMonitoring ? Properties.Resources.btnStop : Properties.Resources.btnStart;

            toolStripMenuItemOpen2.Text  = g.StrOpen;
            toolStripMenuItemAbout.Text  = g.StrAbout;
            toolStripMenuItemClose.Text  = g.StrClose;
            toolStripMenuItemClose2.Text = g.StrClose;
            toolStripMenuItemExit.Text   = g.StrExit;
            toolStripMenuItemExit2.Text  = g.StrExit;

            toolTip1.SetToolTip(btnMinimize, g.TipMinimizeToTray);
            toolTip1.SetToolTip(btnExit,     g.TipExitApp);
            toolStripMenuItemClose.ToolTipText  = g.TipMinimizeToTray;
            toolStripMenuItemClose2.ToolTipText = g.TipMinimizeToTray;

            ucWatch.ApplyLocalization(g);
            ucOption.ApplyLocalization(g);
            ucSmtp.ApplyLocalization(g);
            ucLog.ApplyLocalization(g);
            ucArchivedFiles.ApplyLocalization(g);
            ucAbout.ApplyLocalization(g);
            // Runs last so the service button label uses the same language as the rest.
            UpdateServiceButton();
        }

        public void SetDataGridInterfaceText()
        {
            ucLog.ApplyLocalization(GlobalVariables.GVlang);
        }


        /// <summary>
        /// Puts every menu button back to its unselected icon; btnStartStop and btnService are left
        /// alone because their images show state, not selection.
        /// </summary>
        private void ResetTabIcons()
        {
            btnWatchTo.Image  = Properties.Resources.FolderWatch01;
            btnOption.Image   = Properties.Resources.FolderOptions;
            btnLog.Image      = Properties.Resources.FolderText;
            btnSMTP.Image     = Properties.Resources.FolderSMTP;
            btnInfo.Image     = Properties.Resources.FolderInfo;
            btnStat.Image     = Properties.Resources.Graph32;
            btnMainLog.Image     = Properties.Resources.FolderText;
            btnMainOptions.Image = Properties.Resources.FolderOptions;
        }

        /// <summary>
        /// Both panels dock to the top, so a height of 0 hides the submenu and the controls below
        /// move up; the Expand methods restore the heights from the constants.
        /// </summary>
        private void CollapseLogPanel() => panelLog.Height = 0;

        private void ExpandLogPanel() => panelLog.Height = PanelLogExpandedHeight;

        private void CollapseOptionsPanel() => panelOptions.Height = 0;

        private void ExpandOptionsPanel() => panelOptions.Height = PanelOptionsExpandedHeight;

        private void CollapseAllSubMenus()
        {
            CollapseLogPanel();
            CollapseOptionsPanel();
        }

        /// <summary>
        /// Controls.Clear only detaches the previous pane, which keeps it alive for reuse. Icons
        /// are reset before the selected one is set, so exactly the active button shows highlighted
        /// unless a caller also marks its parent afterwards.
        /// </summary>
        private void ShowTab(UserControl control, Button activeButton, Image? selectedImage = null)
        {
            panelMain.Controls.Clear();
            panelMain.Controls.Add(control);
            control.Dock = DockStyle.Fill;
            ResetTabIcons();
            if (selectedImage != null) activeButton.Image = selectedImage;
        }

        private void btnWatchTo_Click(object sender, EventArgs e)
        {
            // Going back to the watch pane closes both submenus.
            CollapseAllSubMenus();
            // Create new UCWatch only if it hasn't been created before
            if (ucWatch == null)
                ucWatch = new UCWatch(ucOption, ucSmtp);

            ShowTab(ucWatch, btnWatchTo, Properties.Resources.FolderWatchSelected);
        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            ShowTab(ucOption, btnOption, Properties.Resources.FolderOptionsSelected);
            // btnOption sits inside the options submenu, so its parent button is highlighted too.
            btnMainOptions.Image = Properties.Resources.FolderOptionsSelected;
        }

        private async void btnLog_Click(object sender, EventArgs e)
        {
            // The main area stays empty while the log loads, then ucLog is added once loading has
            // finished.
            panelMain.Controls.Clear();
            await ucLog.LoadLogAsync();
            panelMain.Controls.Add(ucLog);
            ucLog.Dock = DockStyle.Fill;
            ResetTabIcons();
            btnLog.Image    = Properties.Resources.FolderTextSelected;
            btnMainLog.Image = Properties.Resources.FolderTextSelected;
        }

        /// <summary>
        /// Same steps as btnLog_Click, but only btnLog is highlighted.
        /// </summary>
        private async Task LoadUCLogAsync()
        {
            panelMain.Controls.Clear();
            await ucLog.LoadLogAsync();
            panelMain.Controls.Add(ucLog);
            ucLog.Dock = DockStyle.Fill;
            ResetTabIcons();
            btnLog.Image = Properties.Resources.FolderTextSelected;
        }


        private static void Log(string message) => AppLogger.LogDebug(message);


        private async void btnSave_Click(object sender, EventArgs e)
        {
            // Monitoring is stopped around the save so the watcher restarts with the new settings;
            // for example, a running watch is stopped, saved, then started again with the new
            // values.
            bool wasMonitoring = ucWatch.IsMonitoring;
            if (wasMonitoring)
                StopFolderWatch();

            await SaveSettingsAsync();
            // Rebuilding the language here means a changed CLang.VLang takes effect immediately,
            // with "ENG" as the fallback.
            GlobalVariables.GVlang = new Lang(CLang.VLang ?? "ENG");
            SetInterfaceText();
            InitializeEmailTimer();

            // This restart runs even when the save failed, since SaveSettingsAsync catches its own
            // errors.
            if (wasMonitoring)
                StartFolderWatch();
        }

        private void btnStartStop_Click(object sender, EventArgs e)
        {
            if (!ucWatch.IsMonitoring)
                StartFolderWatch();
            else
                StopFolderWatch();
        }

        private void StartFolderWatch()
        {
            // Starting can fail inside UCWatch, so the button and the Log/Statistics lockout
            // change only when IsMonitoring reports true.
            ucWatch.InitializeAndStart();
            if (ucWatch.IsMonitoring)
            {
                btnStartStop.Text  = " " + GlobalVariables.GVlang.StrStop;
                btnStartStop.Image = Properties.Resources.btnStop;
                btnLog.Enabled  = false;
                btnStat.Enabled = false;
            }
        }

        private void StopFolderWatch()
        {
            ucWatch.StopMonitoring();
            btnStartStop.Text  = " " + GlobalVariables.GVlang.StrStart;
            btnStartStop.Image = Properties.Resources.btnStart;
            // Log and Statistics come back only if the Windows service is not running either.
            UpdateLogStatButtons();
        }

        private async Task SaveSettingsAsync()
        {
            Log(GlobalVariables.GVlang.MsgLogSaveStart);
            try
            {
                await SettingsManager.SaveAsync(CollectSettings());
                Log("Folder Watch - " + GlobalVariables.GVlang.StrmsgFolderWatch02);
                // Save stays enabled when writing fails, so the user can retry.
                btnSave.Enabled = false;
            }
            catch (UnauthorizedAccessException ex)
            {
                AppLogger.LogError("SaveSettingsAsync", ex);
                // Access-denied errors show the settings file path so the user can see which file
                // could not be written.
                MessageBox.Show(
                    "Cannot save settings (access denied):\n" + AppPaths.SettingsJson + "\n\n" + ex.Message,
                    GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                AppLogger.LogError("SaveSettingsAsync", ex);
                MessageBox.Show($"{GlobalVariables.GVlang.StrmsgError10}:\n{ex.Message}",
                    GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Unlike the restore message in WndProc, this does not call Show or Activate.
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
        }

        private void FFolderWatch_Resize(object sender, EventArgs e)
        {
            // Any minimize, including the taskbar one, drops the window from the taskbar so it
            // lives only in the tray.
            if (WindowState == FormWindowState.Minimized)
                ShowInTaskbar = false;
        }

        private void FFolderWatch_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
            UpdateServiceButton();

            if (ucOption.optNotificationStartup.Checked)
            {
                notifyIcon1.Visible = true;
                // The balloon is asked to show for 3000 ms.
                notifyIcon1.ShowBalloonTip(3000, "Folder Watchtower", GlobalVariables.GVlang.StrmsgFolderWatch01, ToolTipIcon.Info);
            }

            // Inicia o Service se a opção estiver marcada e o service estiver parado
            if (ucOption.optStartWhileRunning.Checked && ServiceHelper.IsInstalled() && !ServiceHelper.IsRunning())
            {
                ServiceHelper.Start();
                // Sleeping blocks the UI thread for 1.5 s so the service state has time to change
                // before the button is refreshed.
                System.Threading.Thread.Sleep(1500);
                UpdateServiceButton();
            }

            // The same option both starts the service and starts the in-app watcher.
            if (ucOption.optStartWhileRunning.Checked)
                StartFolderWatch();

            UpdateLogStatButtons();
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a press on panelTop as a
        /// press on the title bar, so the borderless form can be dragged.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;

        private void panelTop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The panel holds mouse capture after MouseDown; releasing it first lets the
                // window manager take over the drag.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void btnAppMenu_Click(object sender, EventArgs e)
        {
            // The point is relative to the button, so the menu opens at its right edge.
            contextMenuStrip1.Show(btnAppMenu, new Point(btnAppMenu.Width, 0));
        }

        private void toolStripMenuItemOpen2_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
        }

        /// <summary>
        /// Both Exit menu items share this handler, and both Close items share
        /// toolStripMenuItemClose_Click.
        /// </summary>
        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            ConfirmAndExit();
        }

        private void toolStripMenuItemClose_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;
        }

        public async Task SendEmailAsync(string strLine, string subject, string body, bool attachLogFile = false)
        {
            AppLogger.LogEmail($"[EVENT] SendEmailAsync called. Subject='{subject}', AttachLog={attachLogFile}");

            SmtpSettings smtpSettings = null;
            string password = "";

            // Watch and SMTP events can arrive off the UI thread, so the pane is read through
            // Invoke, which blocks until the values are set.
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    smtpSettings = ucSmtp.CollectSmtpSettings();
                    // The password comes from the text box directly rather than from the collected
                    // settings.
                    password = ucSmtp.textBoxPassword.Text;
                }));
            }
            else
            {
                smtpSettings = ucSmtp.CollectSmtpSettings();
                password = ucSmtp.textBoxPassword.Text;
            }

            // Disabled email and failed validation both end quietly with only a log line, with no
            // message box.
            if (!smtpSettings.EnableEmail)
            {
                AppLogger.LogEmail("[EVENT] SKIPPED: EnableEmail is false.");
                return;
            }

            string validationError = EmailService.ValidateSettings(smtpSettings, password);
            if (validationError != null)
            {
                AppLogger.LogEmail("[EVENT] SKIPPED: validation failed — " + validationError);
                return;
            }

            try
            {
                // The log line names host, port, sender and recipient but not the password.
                AppLogger.LogEmail($"[EVENT] Sending: Host={smtpSettings.Host}, Port={smtpSettings.Port}, From={smtpSettings.Sender}, To={smtpSettings.To}");
                await EmailService.SendAsync(smtpSettings, password, subject, body, attachLogFile, AppPaths.LogFile);
                AppLogger.LogEmail("[EVENT] SUCCESS — email sent via SendEmailAsync.");
            }
            catch (Exception ex)
            {
                // Send failures are logged and not rethrown, so callers never see them.
                AppLogger.LogEmail("[EVENT] FAILED — " + ex.GetType().Name + ": " + ex.Message);
                AppLogger.LogEmailError("FFolderWatch.SendEmailAsync", ex);
            }
        }

        private void toolStripMenuItemAbout_Click(object sender, EventArgs e)
        {
            ShowTab(ucAbout, btnInfo, Properties.Resources.FolderInfoSelected);
            btnMainOptions.Image = Properties.Resources.FolderOptionsSelected;
        }

        /// <summary>
        /// Recurses through nested containers; TextBox and ComboBox report TextChanged and CheckBox
        /// reports CheckedChanged, while other control types are only walked into.
        /// </summary>
        public void AttachEventHandlers(Control control)
        {
            foreach (Control ctrl in control.Controls)
            {
                if (ctrl is UserControl)
                    AttachEventHandlers(ctrl);
                else if (ctrl is TextBox tb)
                    tb.TextChanged += Control_Changed;
                else if (ctrl is CheckBox cb)
                    cb.CheckedChanged += Control_Changed;
                else if (ctrl is ComboBox combo)
                    combo.TextChanged += Control_Changed;

                if (ctrl.Controls.Count > 0)
                    AttachEventHandlers(ctrl);
            }
        }

        private void Control_Changed(object sender, EventArgs e)
        {
            btnSave.Enabled = true;
        }

        private void btnSMTP_Click(object sender, EventArgs e)
        {
            ShowTab(ucSmtp, btnSMTP, Properties.Resources.FolderSMTPSelected);
            btnMainOptions.Image = Properties.Resources.FolderOptionsSelected;
        }

        /// <summary>
        /// The pane is shown first and filled afterwards, unlike btnLog_Click, which loads before
        /// showing.
        /// </summary>
        private async void btnStat_Click(object sender, EventArgs e)
        {
            ShowTab(ucStat, btnStat, Properties.Resources.GraphSelected32);
            btnMainLog.Image = Properties.Resources.FolderTextSelected;
            await ucStat.LoadStatsAsync();
        }

        private void UpdateLogStatButtons()
        {
            // Either source counts as busy; for example, with monitoring stopped but the service
            // running, busy is true and both buttons stay disabled.
            bool busy = ucWatch.IsMonitoring || ServiceHelper.IsRunning();
            btnLog.Enabled  = !busy;
            btnStat.Enabled = !busy;
        }

        private void UpdateServiceButton()
        {
            // When the service is not installed the button is disabled with the Start label and
            // keeps its current image.
            if (!ServiceHelper.IsInstalled())
            {
                btnService.Text    = "  " + GlobalVariables.GVlang.StrServiceStart;
                btnService.Enabled = false;
                return;
            }

            btnService.Enabled = true;
            if (ServiceHelper.IsRunning())
            {
                btnService.Text  = "  " + GlobalVariables.GVlang.StrServiceStop;
                btnService.Image = Properties.Resources.btnServiceStop;
            }
            else
            {
                btnService.Text  = "  " + GlobalVariables.GVlang.StrServiceStart;
                btnService.Image = Properties.Resources.btnService;
            }
        }

        private void btnService_Click(object sender, EventArgs e)
        {
            if (!ServiceHelper.IsInstalled())
            {
                MessageBox.Show(
                    GlobalVariables.GVlang.StrServiceNotInstalled,
                    GlobalVariables.GVlang.StrmsgError00,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The button is disabled while the request runs so it cannot be pressed twice.
            btnService.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                bool ok;
                string msg;
                if (ServiceHelper.IsRunning())
                {
                    ok  = ServiceHelper.Stop();
                    msg = ok ? GlobalVariables.GVlang.StrServiceStopped : GlobalVariables.GVlang.StrServiceError;
                }
                else
                {
                    ok  = ServiceHelper.Start();
                    msg = ok ? GlobalVariables.GVlang.StrServiceStarted : GlobalVariables.GVlang.StrServiceError;
                }

                // Blocks the UI for a second before the result message so the service state can
                // settle.
                System.Threading.Thread.Sleep(1000);
                MessageBox.Show(
                    msg,
                    ok ? "Folder Watchtower" : GlobalVariables.GVlang.StrmsgError00,
                    MessageBoxButtons.OK,
                    ok ? MessageBoxIcon.Information : MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                AppLogger.LogError("btnService_Click", ex);
                MessageBox.Show(GlobalVariables.GVlang.StrServiceError, GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success, failure or exception, so the cursor is reset and both button
                // groups reflect the new service state.
                Cursor = Cursors.Default;
                UpdateServiceButton();
                UpdateLogStatButtons();
            }
        }

        private void ConfirmAndExit()
        {
            // No is the default button, so pressing Enter does not exit.
            var result = MessageBox.Show(
                GlobalVariables.GVlang.MsgConfirmExit,
                GlobalVariables.GVlang.MsgConfirmExitTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
                Application.Exit();
        }

        /// <summary>
        /// Application.Exit raises FormClosing, so the watcher is stopped and the tray icon is
        /// hidden on every exit path that closes the form.
        /// </summary>
        private void FFolderWatch_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ucWatch != null && ucWatch.IsMonitoring)
                ucWatch.StopMonitoring();
            notifyIcon1.Visible = false;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            ConfirmAndExit();
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            ShowTab(ucAbout, btnInfo, Properties.Resources.FolderInfoSelected);
            btnMainOptions.Image = Properties.Resources.FolderOptionsSelected;
        }

        private void OnOpenArchivedFilesRequested(object sender, EventArgs e)
        {
            // The archived list is loaded before the pane is shown, and btnLog stays highlighted
            // because this view is opened from the log pane.
            ucArchivedFiles.LoadArchivedFiles();
            panelMain.Controls.Clear();
            panelMain.Controls.Add(ucArchivedFiles);
            ucArchivedFiles.Dock = DockStyle.Fill;
            ResetTabIcons();
            btnLog.Image = Properties.Resources.FolderTextSelected;
        }

        private void btnMainLog_Click(object sender, EventArgs e)
        {
            CollapseOptionsPanel();
            // ucLog is shown as last loaded; LoadLogAsync runs only from btnLog_Click.
            ShowTab(ucLog, btnMainLog, Properties.Resources.FolderTextSelected);
            btnLog.Image = Properties.Resources.FolderTextSelected;
            // A second click leaves the submenu open; only another top-level button collapses it.
            if (panelLog.Height == 0)
                ExpandLogPanel();
        }

        private void btnMainOptions_Click(object sender, EventArgs e)
        {
            CollapseLogPanel();
            // Opens the options submenu and shows the options pane, with both option buttons
            // highlighted.
            if (panelOptions.Height == 0)
                ExpandOptionsPanel();

            ShowTab(ucOption, btnMainOptions, Properties.Resources.FolderOptionsSelected);
            btnOption.Image = Properties.Resources.FolderOptionsSelected;

        }
    }
}
