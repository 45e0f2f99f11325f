/*
 * Provides a settings page for email over SMTP: the host, port, user name, password, sender,
 * recipient, subject, body and an optional repeating send. Settings come in through ApplySettings
 * or through SetSetting name/value pairs, and go out through CollectSmtpSettings, which also
 * writes the typed password to CredentialStore. While settings are loaded, _isLoading is set so
 * the periodic-send checkbox handler neither validates nor starts emailTimer. With no
 * SynchronizingObject set, emailTimer's Elapsed runs off the UI thread, so each tick reads the
 * controls through Invoke, validates, and sends through EmailService. The test button instead
 * raises SendEmailRequested and leaves the sending to the subscribers.
 */
using System.Security;
using System.Text.RegularExpressions;
using System.Timers;

namespace FolderWatchtower
{
    public class UCSMTP : UserControl, ISettingsPage, IEmailSettings
    {
        /// <summary>
        /// The interval is set in milliseconds from comboBoxInterval, and AutoReset makes the timer
        /// repeat. Only checkBoxEveryHours_CheckedChanged and RestartEmailTimer start it.
        /// </summary>
        public System.Timers.Timer emailTimer;
        /// <summary>
        /// Stays true while values are pushed in programmatically, so setting checkBoxEveryHours
        /// during a load shows no message box and starts no timer.
        /// </summary>
        private bool _isLoading = false;

        private System.ComponentModel.IContainer? components = null;
        public TextBox textBoxTemplate;
        public TextBox textBoxSender;
        public TextBox textBoxPassword;
        public TextBox textBoxUserName;
        public TextBox textBoxPort;
        public TextBox textBoxHost;
        public ComboBox comboBoxInterval;
        public TextBox textBoxTo;
        private Button buttonSeePassword;
        public CheckBox checkBoxEveryHours;
        public GroupBox groupBoxSMTP;
        public Label lblMessage;
        public Label lblFrom;
        public Label lblSMTPPassword;
        public Label lblSMTPUserName;
        public Label lblSMTPPort;
        public Label lblSMTPHost;
        public CheckBox checkBoxEnableEmail;
        public Panel panelMailOptions;
        public Label lblTo;
        public Button btnSendTesteMail;
        public Label lblHours;
        public Label lblEmailTitle;
        public TextBox textBoxEmailTitle;
        private Panel panel1;

        public event EventHandler<SettingsChangedEventArgs>? SettingsChanged;
        /// <summary>
        /// Invoked synchronously, so an exception thrown by a subscriber reaches
        /// btnSendTesteMail_Click and is reported there as a send failure.
        /// </summary>
        public event EventHandler<SendEmailRequestedEventArgs>? SendEmailRequested;

        public UCSMTP()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because comboBoxInterval is created there.
            InitializeComboBox();
            emailTimer = new System.Timers.Timer();
            // The timer is only created and wired here. It stays stopped until the checkbox or
            // RestartEmailTimer starts it.
            emailTimer.Elapsed += OnEmailTimerElapsed;
            emailTimer.AutoReset = true;
        }

        /// <summary>
        /// Uses the same fallback as GetEmailSubject, so a blank or whitespace title yields the
        /// localized default subject.
        /// </summary>
        public string EmailSubject => GetEmailSubject();
        public string TemplateText => textBoxTemplate.Text;
        public bool TimerEnabled => checkBoxEveryHours.Checked;

        /// <summary>
        /// Validates SMTP settings before saving. Returns error message if invalid, null if OK.
        /// </summary>
        public string? ValidateSmtpSettings()
        {
            // The checks run in a fixed order and only the first failure is returned. For example,
            // a blank host with a bad port reports only the host error.
            if (string.IsNullOrWhiteSpace(textBoxHost.Text))
            {
                return GlobalVariables.GVlang.MsgErrorSmtpHostRequired;
            }

            // TryParse also rejects numbers too large for int, and the range check rejects 0 and
            // values such as 70000 that parse but exceed 65535.
            if (string.IsNullOrWhiteSpace(textBoxPort.Text) || !int.TryParse(textBoxPort.Text, out int port) || port <= 0 || port > 65535)
            {
                return GlobalVariables.GVlang.MsgErrorSmtpPort;
            }

            // IsValidEmail accepts a single bare address only, so a display-name form or a list of
            // recipients fails here.
            if (string.IsNullOrWhiteSpace(textBoxSender.Text) || !IsValidEmail(textBoxSender.Text))
            {
                return GlobalVariables.GVlang.MsgErrorSmtpSenderRequired;
            }

            if (string.IsNullOrWhiteSpace(textBoxTo.Text) || !IsValidEmail(textBoxTo.Text))
            {
                return GlobalVariables.GVlang.MsgErrorSmtpToRequired;
            }

            return null;
        }

        private void InitializeComboBox()
        {
            // Each key is the hour count shown to the user and each value is that period in
            // minutes. For example, "0.5" maps to 30 and "24" maps to 1440.
            KeyValuePair<string, int> item1 = new KeyValuePair<string, int>("0.5", 30);
            KeyValuePair<string, int> item2 = new KeyValuePair<string, int>("1", 60);
            KeyValuePair<string, int> item3 = new KeyValuePair<string, int>("3", 180);
            KeyValuePair<string, int> item4 = new KeyValuePair<string, int>("5", 300);
            KeyValuePair<string, int> item5 = new KeyValuePair<string, int>("12", 720);
            KeyValuePair<string, int> item6 = new KeyValuePair<string, int>("24", 1440);

            comboBoxInterval.Items.Add(item1);
            comboBoxInterval.Items.Add(item2);
            comboBoxInterval.Items.Add(item3);
            comboBoxInterval.Items.Add(item4);
            comboBoxInterval.Items.Add(item5);
            comboBoxInterval.Items.Add(item6);
            comboBoxInterval.DisplayMember = "Key";
            comboBoxInterval.ValueMember = "Value";
            // Index 0 is selected by default, so a fresh control means a 30-minute period rather
            // than the 60-minute fallbacks used elsewhere.
            comboBoxInterval.SelectedIndex = 0;
        }

        public SmtpSettings CollectSmtpSettings()
        {
            // Runs on every collect, including each timer tick through Invoke, so a non-empty
            // password box is rewritten to the store each time.
            SavePasswordToCredentialStore();

            // The fallback applies only when the selected item is not one of the KeyValuePair
            // entries, for example when nothing is selected.
            int intervalMinutes = 60;
            if (comboBoxInterval.SelectedItem is KeyValuePair<string, int> selectedItem)
            {
                intervalMinutes = selectedItem.Value;
            }

            // Password is not part of the returned object and lives only in CredentialStore.
            // Interval holds KeyValuePair.ToString() text such as "[3, 180]", the form
            // SetSettingCore's regex parses back.
            return new SmtpSettings
            {
                EnableEmail = checkBoxEnableEmail.Checked,
                Host = textBoxHost.Text,
                Port = textBoxPort.Text,
                UserName = textBoxUserName.Text,
                Sender = textBoxSender.Text,
                To = textBoxTo.Text,
                EmailTitle = textBoxEmailTitle.Text,
                Template = textBoxTemplate.Text,
                EveryHours = checkBoxEveryHours.Checked,
                Interval = comboBoxInterval.SelectedItem?.ToString() ?? "",
                IntervalMinutes = intervalMinutes
            };
        }

        /// <summary>
        /// Writes the current password text into the credential store when it is not empty.
        /// </summary>
        private void SavePasswordToCredentialStore()
        {
            // An empty box leaves the stored credential as it is, so clearing the field does not
            // remove a saved password.
            if (!string.IsNullOrEmpty(textBoxPassword.Text))
            {
                try
                {
                    CredentialStore.SavePassword(textBoxUserName.Text, textBoxPassword.Text);
                }
                catch (Exception ex)
                {
                    // Storage errors are logged and swallowed, so CollectSmtpSettings still
                    // returns settings when the credential cannot be written.
                    AppLogger.LogError("UCSMTP.SavePassword", ex);
                }
            }
        }

        private static void LogOptions(string message)
        {
            AppLogger.LogDebug(message);
        }

        /// <summary>
        /// Reads the SMTP password from Windows Credential Manager and shows it in the UI.
        /// </summary>
        private void LoadCredential()
        {
            try
            {
                // ReadPassword takes no user name, and a null result shows as an empty box.
                string? password = CredentialStore.ReadPassword();
                textBoxPassword.Text = password ?? string.Empty;
            }
            catch (Exception ex)
            {
                AppLogger.LogError("UCSMTP.LoadCredential", ex);
                // Blanks the box on failure, so a stale password from earlier is not left on
                // screen.
                textBoxPassword.Text = string.Empty;
            }
        }

        private void checkBoxEnableEmail_CheckedChanged(object sender, EventArgs e)
        {
            // Both containers start disabled in InitializeComponent, so the SMTP fields can be
            // edited only after this box is checked.
            if (checkBoxEnableEmail.Checked)
            {
                groupBoxSMTP.Enabled = true;
                panelMailOptions.Enabled = true;
            }
            else
            {
                groupBoxSMTP.Enabled = false;
                panelMailOptions.Enabled = false;
            }
        }

        public void SetSetting(string settingName, string settingValue)
        {
            // The finally block clears the flag even when SetSettingCore throws, for example when
            // Convert.ToBoolean gets text other than true or false.
            _isLoading = true;
            try
            {
                SetSettingCore(settingName, settingValue);
            }
            finally
            {
                _isLoading = false;
            }
        }

        private void SetSettingCore(string settingName, string settingValue)
        {
            // Null or empty names are ignored, and so is any name that matches none of the
            // branches below.
            if (string.IsNullOrEmpty(settingName))
            {
                return;
            }

            if (settingName == "Interval")
            {
                string interval = settingValue;
                // Captures the label and the minutes from text such as "[3, 180]", which gives
                // label "3" and value 180 and selects index 2. If the text doesn't match, or no
                // item has both the same key and the same value, the selection stays as it was.
                var regex = new Regex(@"\[([\d.]+),\s*(\d+)\]");
                var match = regex.Match(interval);
                if (match.Success)
                {
                    string label = match.Groups[1].Value;
                    int value = int.Parse(match.Groups[2].Value);

                    for (int i = 0; i < comboBoxInterval.Items.Count; i++)
                    {
                        var item = (KeyValuePair<string, int>)comboBoxInterval.Items[i];
                        if (item.Key == label && item.Value == value)
                        {
                            comboBoxInterval.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            else if (settingName == "Password")
            {
                // The password is not applied from settings; it is read from the credential store.
            }
            else if (settingName == "EnableEmail")
            {
                // Convert.ToBoolean accepts "True" or "false" in any case and turns null into
                // false. Other text throws FormatException.
                checkBoxEnableEmail.Checked = Convert.ToBoolean(settingValue);
            }
            else if (settingName == "Host")
            {
                textBoxHost.Text = settingValue;
            }
            else if (settingName == "Port")
            {
                textBoxPort.Text = settingValue;
            }
            else if (settingName == "UserName")
            {
                textBoxUserName.Text = settingValue;
                // Reloads the password box from the store each time the user name is set.
                LoadCredential();
            }
            else if (settingName == "Sender")
            {
                textBoxSender.Text = settingValue;
            }
            else if (settingName == "To")
            {
                textBoxTo.Text = settingValue;
            }
            else if (settingName == "EmailTitle")
            {
                textBoxEmailTitle.Text = settingValue;
            }
            else if (settingName == "Template")
            {
                textBoxTemplate.Text = settingValue;
            }
            else if (settingName == "Interval2")
            {
                // The "Interval2" key drives the periodic-send checkbox. Because _isLoading is
                // true, the handler returns early and the timer is not started; RestartEmailTimer
                // does that.
                checkBoxEveryHours.Checked = Convert.ToBoolean(settingValue);
            }
        }

        public void ApplySettings(SmtpSettings settings)
        {
            _isLoading = true;
            try
            {
                // Set first, which enables the SMTP group and the options panel before the other
                // fields are filled.
                checkBoxEnableEmail.Checked = settings.EnableEmail;
                textBoxHost.Text = settings.Host;
                textBoxPort.Text = settings.Port;
                textBoxUserName.Text = settings.UserName;
                LoadCredential();
                textBoxSender.Text = settings.Sender;
                textBoxTo.Text = settings.To;
                textBoxEmailTitle.Text = settings.EmailTitle;
                textBoxTemplate.Text = settings.Template;
                // Setting this does not start emailTimer because _isLoading is set. Callers start
                // it through RestartEmailTimer.
                checkBoxEveryHours.Checked = settings.EveryHours;

                // IntervalMinutes takes priority, and the Interval text is used only when no item
                // matches the minute value.
                SelectIntervalByMinutes(settings.IntervalMinutes, settings.Interval);
            }
            finally
            {
                _isLoading = false;
            }
        }

        private void SelectIntervalByMinutes(int intervalMinutes, string legacyInterval)
        {
            // A zero or negative value skips straight to the text form. For example, 180 selects
            // index 2, while 45 matches no item and falls through.
            if (intervalMinutes > 0)
            {
                for (int i = 0; i < comboBoxInterval.Items.Count; i++)
                {
                    if (comboBoxInterval.Items[i] is KeyValuePair<string, int> item && item.Value == intervalMinutes)
                    {
                        comboBoxInterval.SelectedIndex = i;
                        return;
                    }
                }
            }

            if (!string.IsNullOrEmpty(legacyInterval))
            {
                // The nested SetSetting clears _isLoading in its finally block, and nothing after
                // this call in ApplySettings depends on the flag.
                SetSetting("Interval", legacyInterval);
            }
        }

        private void checkBoxEveryHours_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            // Validates the typed fields before starting the timer, so a periodic send cannot be
            // switched on with an incomplete configuration.
            if (checkBoxEveryHours.Checked)
            {
                string? validationError = ValidateSmtpSettings();
                if (validationError != null)
                {
                    AppLogger.LogEmail("[UI] EveryHours checked but validation failed: " + validationError);
                    MessageBox.Show(validationError, GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Unchecking re-enters this handler with Checked false, which disables the
                    // combo, stops the timer and logs the stop.
                    checkBoxEveryHours.Checked = false;
                    return;
                }

                // The combo can be edited only while periodic sending is on. No selection handler
                // is attached to it, so a new choice takes effect through RestartEmailTimer or by
                // toggling the checkbox again.
                comboBoxInterval.Enabled = true;
                // For the "3" item, 180 × 60 × 1000 gives 10,800,000 ms.
                double interval = GetSelectedInterval();
                emailTimer.Interval = interval;
                emailTimer.Start();
                AppLogger.LogEmail($"[UI] Timer started via checkbox. Interval={interval}ms ({interval / 60000.0:F1} min).");
            }
            else
            {
                comboBoxInterval.Enabled = false;
                emailTimer.Stop();
                AppLogger.LogEmail("[UI] Timer stopped via checkbox.");
            }
        }

        public double GetSelectedInterval()
        {
            if (comboBoxInterval.SelectedItem is KeyValuePair<string, int> selectedItem)
            {
                // The largest item, 1440 minutes, gives 86,400,000 ms, which still fits in int
                // before the conversion to double.
                return selectedItem.Value * 60 * 1000;
            }

            // 3,600,000 ms is 60 minutes.
            return 3600000;
        }

        private void OnEmailTimerElapsed(object? sender, ElapsedEventArgs e)
        {
            // Each early return below only logs. AutoReset lets the next tick try again, and the
            // outer catch keeps any exception from leaving the timer thread.
            AppLogger.LogEmail("[TICK] Timer elapsed — beginning periodic email attempt.");
            try
            {
                // Reads the password from the store, not from textBoxPassword, so a password that
                // was typed but never saved is not used.
                string? password = CredentialStore.ReadPassword();
                if (string.IsNullOrEmpty(password))
                {
                    AppLogger.LogEmail("[TICK] SKIPPED: no password found in Windows Credential Manager.");
                    return;
                }
                AppLogger.LogEmail("[TICK] Password read from credential store OK.");

                SmtpSettings? smtp = null;

                // Invoke needs a window handle, so a control that was never shown cannot be read
                // and the tick is skipped.
                bool handleCreated = IsHandleCreated;
                AppLogger.LogEmail($"[TICK] IsHandleCreated={handleCreated}");
                if (handleCreated)
                {
                    try
                    {
                        // Marshals CollectSmtpSettings to the UI thread, because it reads
                        // controls. This thread blocks until the UI thread runs the call.
                        smtp = (SmtpSettings)Invoke(() => CollectSmtpSettings());
                        AppLogger.LogEmail("[TICK] CollectSmtpSettings via Invoke OK.");
                    }
                    catch (ObjectDisposedException)
                    {
                        // Reached when a tick is already running as Dispose tears the control
                        // down.
                        AppLogger.LogEmail("[TICK] ABORTED: ObjectDisposedException during Invoke (control disposed).");
                        return;
                    }
                    catch (InvalidOperationException ex)
                    {
                        AppLogger.LogEmail("[TICK] ABORTED: InvalidOperationException during Invoke: " + ex.Message);
                        return;
                    }
                }
                else
                {
                    AppLogger.LogEmail("[TICK] SKIPPED: handle not created — cannot collect SMTP settings.");
                    return;
                }

                if (smtp == null)
                {
                    AppLogger.LogEmail("[TICK] SKIPPED: CollectSmtpSettings returned null.");
                    return;
                }

                if (!smtp.EnableEmail)
                {
                    AppLogger.LogEmail("[TICK] SKIPPED: EnableEmail is false.");
                    return;
                }

                AppLogger.LogEmail($"[TICK] SMTP config: Host={smtp.Host}, Port={smtp.Port}, From={smtp.Sender}, To={smtp.To}");

                // A second validation that also covers the password, which ValidateSmtpSettings
                // does not check.
                string? validationError = EmailService.ValidateSettings(smtp, password);
                if (validationError != null)
                {
                    AppLogger.LogEmail("[TICK] SKIPPED: validation failed — " + validationError);
                    return;
                }

                // The language object may be null here, so each text below has a literal fallback.
                Lang? lang = GlobalVariables.GVlang;
                string subject;
                // Unlike GetEmailSubject, this checks only for an empty string, so a
                // whitespace-only title is sent as typed.
                if (!string.IsNullOrEmpty(smtp.EmailTitle))
                {
                    subject = smtp.EmailTitle;
                }
                else
                {
                    subject = lang?.StrEmailDefaultSubject ?? "Folder Watchtower - Periodic Summary";
                }

                string body;
                if (!string.IsNullOrEmpty(smtp.Template))
                {
                    body = smtp.Template;
                }
                else
                {
                    body = lang?.StrEmailDefaultBody ?? "Folder Watchtower periodic summary.";
                }

                // The log is attached only if the file exists at send time, and the existence
                // result is passed to Send as its attach flag.
                bool logExists = File.Exists(AppPaths.LogFile);
                AppLogger.LogEmail($"[TICK] Sending email: Subject='{subject}', AttachLog={logExists}");
                EmailService.Send(smtp, password, subject, body, logExists, AppPaths.LogFile);
                AppLogger.LogEmail("[TICK] SUCCESS — periodic email sent.");
            }
            catch (Exception exception)
            {
                AppLogger.LogEmail("[TICK] FAILED — " + exception.GetType().Name + ": " + exception.Message);
                AppLogger.LogEmailError("UCSMTP.OnEmailTimerElapsed", exception);
            }
        }

        public string GetEmailSubject()
        {
            // Whitespace-only titles count as blank and fall back to the localized subject.
            if (!string.IsNullOrWhiteSpace(textBoxEmailTitle.Text))
            {
                return textBoxEmailTitle.Text;
            }

            return GlobalVariables.GVlang.StrmsgEmailObject01;
        }

        private void buttonSeePassword_Click(object? sender, EventArgs e)
        {
            // Flips the masking, and the icon then matches the new state: EyeShut while the text
            // is hidden.
            textBoxPassword.UseSystemPasswordChar = !textBoxPassword.UseSystemPasswordChar;

            if (textBoxPassword.UseSystemPasswordChar)
            {
                buttonSeePassword.Image = Properties.Resources.EyeShut;
            }
            else
            {
                buttonSeePassword.Image = Properties.Resources.Eye;
            }
        }

        /// <summary>
        /// Validates whether an email address is valid.
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            // Blank input returns false before MailAddress is constructed.
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                // Requires the parsed address to equal the whole trimmed input. A display-name
                // form "Name <address>" parses, but its Address is only the inner part, so it
                // returns false.
                return addr.Address == email.Trim();
            }
            catch
            {
                // Any parse exception means the address is not valid.
                return false;
            }
        }

        private void textBoxSender_Leave(object sender, EventArgs e)
        {
            string text = textBoxSender.Text;
            // An empty box is allowed here so the user can leave the field blank, and required
            // fields are enforced later by ValidateSmtpSettings.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            if (!IsValidEmail(text))
            {
                MessageBox.Show(GlobalVariables.GVlang.StrmsgError13);
                // Returns focus so the user corrects the address before moving on.
                textBoxSender.Focus();
            }
        }

        private void textBoxTo_Leave(object sender, EventArgs e)
        {
            string text = textBoxTo.Text;
            // Same rule as textBoxSender_Leave, applied to the recipient.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            if (!IsValidEmail(text))
            {
                MessageBox.Show(GlobalVariables.GVlang.StrmsgError13);
                textBoxTo.Focus();
            }
        }

        private void btnSendTesteMail_Click(object sender, EventArgs e)
        {
            // Checks only the typed fields. The password is not checked before the request goes
            // out.
            string? validationError = ValidateSmtpSettings();
            if (validationError != null)
            {
                MessageBox.Show(validationError, GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                string subject = GetEmailSubject();
                // An empty body is replaced by the localized default. Only an empty string
                // triggers this, not whitespace.
                string text = string.IsNullOrEmpty(textBoxTemplate.Text) ? GlobalVariables.GVlang.StrmsgEmailObject02 : textBoxTemplate.Text;
                // No log line is given, and the log file is always requested as an attachment.
                // Subscribers do the sending synchronously, and anything they throw lands in the
                // catch below.
                OnSendEmailRequested("", subject, text, attachLogFile: true);
                MessageBox.Show(string.Format(GlobalVariables.GVlang.MsgSmtpTestSuccess, textBoxTo.Text, textBoxHost.Text, textBoxPort.Text), GlobalVariables.GVlang.MsgSmtpSuccess, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                AppLogger.LogError("UCSMTP.btnSendTesteMail", ex);
                MessageBox.Show(GlobalVariables.GVlang.MsgErrorSmtpSendFailed + ex.Message, GlobalVariables.GVlang.StrmsgError00, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void textBoxPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits and control characters such as Backspace. Pasted text is not filtered
            // here, and ValidateSmtpSettings rejects a non-numeric port later.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void UCSMTP_Load(object sender, EventArgs e)
        {
        }

        protected void OnSettingsChanged()
        {
            // Creates new event arguments each time, so subscribers get no detail about which
            // field changed.
            SettingsChanged?.Invoke(this, new SettingsChangedEventArgs());
        }

        protected void OnSendEmailRequested(string logLine, string subject, string body, bool attachLogFile = false)
        {
            // Defaults to no attachment unless the caller passes attachLogFile.
            SendEmailRequested?.Invoke(this, new SendEmailRequestedEventArgs(logLine, subject, body, attachLogFile));
        }

        public void ApplyLocalization(Lang lang)
        {
            // Changes label and caption text only. Field values, including the default body text,
            // are left as they are.
            checkBoxEnableEmail.Text = lang.StrEnableEmail;
            groupBoxSMTP.Text = lang.StrSMTP;
            lblSMTPHost.Text = lang.StrSMTPHost;
            lblSMTPPort.Text = lang.StrSMTPPort;
            lblSMTPUserName.Text = lang.StrSMTPUserName;
            lblSMTPPassword.Text = lang.StrSMTPPassword;
            lblFrom.Text = lang.StrFrom;
            lblTo.Text = lang.StrTo;
            lblMessage.Text = lang.StrMessage;
            checkBoxEveryHours.Text = lang.StrEveryHours;
            lblHours.Text = lang.StrHours;
            btnSendTesteMail.Text = lang.StrSendTesteMail;
            lblEmailTitle.Text = lang.StrEmailTitle;
        }

        /// <summary>
        /// Restarts emailTimer based on current checkbox and interval state.
        /// </summary>
        public void RestartEmailTimer()
        {
            // Stops the timer first so the new interval counts from this call, and an unchecked
            // box leaves it stopped.
            emailTimer.Stop();
            AppLogger.LogEmail("[TIMER] RestartEmailTimer called.");

            if (checkBoxEveryHours.Checked)
            {
                comboBoxInterval.Enabled = true;
                double interval = GetSelectedInterval();
                // Every item in the list gives at least 1,800,000 ms, so this guard only matters
                // if the list changes.
                if (interval > 0)
                {
                    emailTimer.Interval = interval;
                    emailTimer.Start();
                    // The logged next-tick time is local wall-clock time plus the interval.
                    AppLogger.LogEmail($"[TIMER] Started. Interval={interval}ms ({interval / 60000.0:F1} min). Next tick expected at ~{DateTime.Now.AddMilliseconds(interval):HH:mm:ss}");
                }
                else
                {
                    AppLogger.LogEmail("[TIMER] NOT started: interval <= 0.");
                }
            }
            else
            {
                comboBoxInterval.Enabled = false;
                AppLogger.LogEmail("[TIMER] NOT started: checkBoxEveryHours is unchecked.");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stops the timer before disposing it. A tick already in progress can still reach
                // Invoke, where ObjectDisposedException is caught in OnEmailTimerElapsed.
                emailTimer?.Stop();
                emailTimer?.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers for Leave, KeyPress, CheckedChanged and Click.
        /// The SMTP group and options panel start disabled, and the combo box gets its items only
        /// afterwards, in InitializeComboBox.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxSMTP = new GroupBox();
            buttonSeePassword = new Button();
            lblTo = new Label();
            textBoxTo = new TextBox();
            lblFrom = new Label();
            lblSMTPPassword = new Label();
            lblSMTPUserName = new Label();
            lblSMTPPort = new Label();
            lblSMTPHost = new Label();
            textBoxSender = new TextBox();
            textBoxPassword = new TextBox();
            textBoxUserName = new TextBox();
            textBoxPort = new TextBox();
            textBoxHost = new TextBox();
            panelMailOptions = new Panel();
            lblEmailTitle = new Label();
            textBoxEmailTitle = new TextBox();
            lblMessage = new Label();
            textBoxTemplate = new TextBox();
            panel1 = new Panel();
            lblHours = new Label();
            btnSendTesteMail = new Button();
            comboBoxInterval = new ComboBox();
            checkBoxEveryHours = new CheckBox();
            checkBoxEnableEmail = new CheckBox();
            groupBoxSMTP.SuspendLayout();
            panelMailOptions.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxSMTP
            // 
            groupBoxSMTP.Controls.Add(buttonSeePassword);
            groupBoxSMTP.Controls.Add(lblTo);
            groupBoxSMTP.Controls.Add(textBoxTo);
            groupBoxSMTP.Controls.Add(lblFrom);
            groupBoxSMTP.Controls.Add(lblSMTPPassword);
            groupBoxSMTP.Controls.Add(lblSMTPUserName);
            groupBoxSMTP.Controls.Add(lblSMTPPort);
            groupBoxSMTP.Controls.Add(lblSMTPHost);
            groupBoxSMTP.Controls.Add(textBoxSender);
            groupBoxSMTP.Controls.Add(textBoxPassword);
            groupBoxSMTP.Controls.Add(textBoxUserName);
            groupBoxSMTP.Controls.Add(textBoxPort);
            groupBoxSMTP.Controls.Add(textBoxHost);
            groupBoxSMTP.Controls.Add(panelMailOptions);
            groupBoxSMTP.Controls.Add(panel1);
            groupBoxSMTP.Dock = DockStyle.Fill;
            groupBoxSMTP.Enabled = false;
            groupBoxSMTP.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBoxSMTP.ForeColor = Color.White;
            groupBoxSMTP.Location = new Point(12, 50);
            groupBoxSMTP.Name = "groupBoxSMTP";
            groupBoxSMTP.Padding = new Padding(2);
            groupBoxSMTP.Size = new Size(796, 494);
            groupBoxSMTP.TabIndex = 0;
            groupBoxSMTP.TabStop = false;
            groupBoxSMTP.Text = "Parameters SMTP";
            // 
            // buttonSeePassword
            // 
            buttonSeePassword.FlatAppearance.BorderSize = 0;
            buttonSeePassword.FlatStyle = FlatStyle.Flat;
            buttonSeePassword.Image = Properties.Resources.EyeShut;
            buttonSeePassword.Location = new Point(659, 151);
            buttonSeePassword.Name = "buttonSeePassword";
            buttonSeePassword.Size = new Size(30, 23);
            buttonSeePassword.TabIndex = 4;
            buttonSeePassword.UseVisualStyleBackColor = true;
            buttonSeePassword.Click += buttonSeePassword_Click;
            // 
            // lblTo
            // 
            lblTo.AutoSize = true;
            lblTo.BackColor = Color.Transparent;
            lblTo.Location = new Point(29, 223);
            lblTo.Name = "lblTo";
            lblTo.Size = new Size(161, 17);
            lblTo.TabIndex = 11;
            lblTo.Text = "To (Receiver email adress)";
            // 
            // textBoxTo
            // 
            textBoxTo.Location = new Point(300, 226);
            textBoxTo.Name = "textBoxTo";
            textBoxTo.Size = new Size(389, 25);
            textBoxTo.TabIndex = 6;
            textBoxTo.Leave += textBoxTo_Leave;
            // 
            // lblFrom
            // 
            lblFrom.AutoSize = true;
            lblFrom.BackColor = Color.Transparent;
            lblFrom.Location = new Point(29, 185);
            lblFrom.Name = "lblFrom";
            lblFrom.Size = new Size(169, 17);
            lblFrom.TabIndex = 9;
            lblFrom.Text = "From (Sender email adress)";
            // 
            // lblSMTPPassword
            // 
            lblSMTPPassword.AutoSize = true;
            lblSMTPPassword.BackColor = Color.Transparent;
            lblSMTPPassword.Location = new Point(29, 148);
            lblSMTPPassword.Name = "lblSMTPPassword";
            lblSMTPPassword.Size = new Size(101, 17);
            lblSMTPPassword.TabIndex = 8;
            lblSMTPPassword.Text = "SMTP Password";
            // 
            // lblSMTPUserName
            // 
            lblSMTPUserName.AutoSize = true;
            lblSMTPUserName.BackColor = Color.Transparent;
            lblSMTPUserName.Location = new Point(29, 111);
            lblSMTPUserName.Name = "lblSMTPUserName";
            lblSMTPUserName.Size = new Size(111, 17);
            lblSMTPUserName.TabIndex = 7;
            lblSMTPUserName.Text = "SMTP User Name";
            // 
            // lblSMTPPort
            // 
            lblSMTPPort.AutoSize = true;
            lblSMTPPort.BackColor = Color.Transparent;
            lblSMTPPort.Location = new Point(29, 75);
            lblSMTPPort.Name = "lblSMTPPort";
            lblSMTPPort.Size = new Size(69, 17);
            lblSMTPPort.TabIndex = 6;
            lblSMTPPort.Text = "SMTP Port";
            // 
            // lblSMTPHost
            // 
            lblSMTPHost.AutoSize = true;
            lblSMTPHost.BackColor = Color.Transparent;
            lblSMTPHost.Location = new Point(29, 38);
            lblSMTPHost.Name = "lblSMTPHost";
            lblSMTPHost.Size = new Size(72, 17);
            lblSMTPHost.TabIndex = 5;
            lblSMTPHost.Text = "SMTP Host";
            // 
            // textBoxSender
            // 
            textBoxSender.Location = new Point(300, 188);
            textBoxSender.Name = "textBoxSender";
            textBoxSender.Size = new Size(389, 25);
            textBoxSender.TabIndex = 5;
            textBoxSender.Leave += textBoxSender_Leave;
            // 
            // textBoxPassword
            // 
            textBoxPassword.Location = new Point(300, 151);
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.Size = new Size(360, 25);
            textBoxPassword.TabIndex = 3;
            textBoxPassword.UseSystemPasswordChar = true;
            // 
            // textBoxUserName
            // 
            textBoxUserName.Location = new Point(300, 114);
            textBoxUserName.Name = "textBoxUserName";
            textBoxUserName.Size = new Size(389, 25);
            textBoxUserName.TabIndex = 2;
            // 
            // textBoxPort
            // 
            textBoxPort.Location = new Point(300, 78);
            textBoxPort.Name = "textBoxPort";
            textBoxPort.Size = new Size(50, 25);
            textBoxPort.TabIndex = 1;
            textBoxPort.KeyPress += textBoxPort_KeyPress;
            // 
            // textBoxHost
            // 
            textBoxHost.Location = new Point(300, 41);
            textBoxHost.Name = "textBoxHost";
            textBoxHost.Size = new Size(389, 25);
            textBoxHost.TabIndex = 0;
            // 
            // panelMailOptions
            // 
            panelMailOptions.Controls.Add(lblEmailTitle);
            panelMailOptions.Controls.Add(textBoxEmailTitle);
            panelMailOptions.Controls.Add(lblMessage);
            panelMailOptions.Controls.Add(textBoxTemplate);
            panelMailOptions.Dock = DockStyle.Bottom;
            panelMailOptions.Enabled = false;
            panelMailOptions.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            panelMailOptions.ForeColor = Color.White;
            panelMailOptions.Location = new Point(2, 257);
            panelMailOptions.Name = "panelMailOptions";
            panelMailOptions.Size = new Size(792, 166);
            panelMailOptions.TabIndex = 14;
            // 
            // lblEmailTitle
            // 
            lblEmailTitle.AutoSize = true;
            lblEmailTitle.BackColor = Color.Transparent;
            lblEmailTitle.Location = new Point(27, 19);
            lblEmailTitle.Name = "lblEmailTitle";
            lblEmailTitle.Size = new Size(64, 17);
            lblEmailTitle.TabIndex = 19;
            lblEmailTitle.Text = "Email title";
            // 
            // textBoxEmailTitle
            // 
            textBoxEmailTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxEmailTitle.Location = new Point(174, 16);
            textBoxEmailTitle.Name = "textBoxEmailTitle";
            textBoxEmailTitle.Size = new Size(606, 25);
            textBoxEmailTitle.TabIndex = 0;
            // 
            // lblMessage
            // 
            lblMessage.AutoSize = true;
            lblMessage.BackColor = Color.Transparent;
            lblMessage.ForeColor = Color.White;
            lblMessage.Location = new Point(27, 52);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(95, 17);
            lblMessage.TabIndex = 10;
            lblMessage.Text = "Email message";
            // 
            // textBoxTemplate
            // 
            textBoxTemplate.AcceptsReturn = true;
            textBoxTemplate.AcceptsTab = true;
            textBoxTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxTemplate.Location = new Point(174, 52);
            textBoxTemplate.Multiline = true;
            textBoxTemplate.Name = "textBoxTemplate";
            textBoxTemplate.Size = new Size(606, 78);
            textBoxTemplate.TabIndex = 1;
            textBoxTemplate.Text = "Multi Folder Watch email : Summary of file changes.\r\nThe log file is attached.";
            // 
            // panel1
            // 
            panel1.Controls.Add(lblHours);
            panel1.Controls.Add(btnSendTesteMail);
            panel1.Controls.Add(comboBoxInterval);
            panel1.Controls.Add(checkBoxEveryHours);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(2, 423);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(12, 20, 4, 0);
            panel1.Size = new Size(792, 69);
            panel1.TabIndex = 20;
            // 
            // lblHours
            // 
            lblHours.AutoSize = true;
            lblHours.BackColor = Color.Transparent;
            lblHours.Dock = DockStyle.Left;
            lblHours.ForeColor = Color.WhiteSmoke;
            lblHours.Location = new Point(206, 20);
            lblHours.Name = "lblHours";
            lblHours.Padding = new Padding(0, 6, 0, 0);
            lblHours.Size = new Size(43, 23);
            lblHours.TabIndex = 17;
            lblHours.Text = "Hours";
            // 
            // btnSendTesteMail
            // 
            btnSendTesteMail.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            btnSendTesteMail.BackColor = Color.FromArgb(60, 80, 100);
            btnSendTesteMail.FlatAppearance.BorderColor = Color.FromArgb(255, 180, 20);
            btnSendTesteMail.FlatAppearance.BorderSize = 2;
            btnSendTesteMail.FlatStyle = FlatStyle.Flat;
            btnSendTesteMail.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSendTesteMail.ForeColor = Color.FromArgb(255, 180, 20);
            btnSendTesteMail.Location = new Point(566, 10);
            btnSendTesteMail.Name = "btnSendTesteMail";
            btnSendTesteMail.Size = new Size(222, 49);
            btnSendTesteMail.TabIndex = 1;
            btnSendTesteMail.Text = "Envoyer un email de test!";
            btnSendTesteMail.UseVisualStyleBackColor = false;
            btnSendTesteMail.Click += btnSendTesteMail_Click;
            // 
            // comboBoxInterval
            // 
            comboBoxInterval.Dock = DockStyle.Left;
            comboBoxInterval.FormattingEnabled = true;
            comboBoxInterval.Location = new Point(156, 20);
            comboBoxInterval.Name = "comboBoxInterval";
            comboBoxInterval.Size = new Size(50, 25);
            comboBoxInterval.TabIndex = 0;
            // 
            // checkBoxEveryHours
            // 
            checkBoxEveryHours.AutoSize = true;
            checkBoxEveryHours.BackColor = Color.Transparent;
            checkBoxEveryHours.Dock = DockStyle.Left;
            checkBoxEveryHours.Font = new Font("Segoe UI", 9.75F);
            checkBoxEveryHours.ForeColor = Color.White;
            checkBoxEveryHours.Location = new Point(12, 20);
            checkBoxEveryHours.Name = "checkBoxEveryHours";
            checkBoxEveryHours.Padding = new Padding(0, 0, 0, 16);
            checkBoxEveryHours.Size = new Size(144, 49);
            checkBoxEveryHours.TabIndex = 16;
            checkBoxEveryHours.Text = "Send an email every";
            checkBoxEveryHours.UseVisualStyleBackColor = false;
            checkBoxEveryHours.CheckedChanged += checkBoxEveryHours_CheckedChanged;
            // 
            // checkBoxEnableEmail
            // 
            checkBoxEnableEmail.AutoSize = true;
            checkBoxEnableEmail.BackColor = Color.Transparent;
            checkBoxEnableEmail.Dock = DockStyle.Top;
            checkBoxEnableEmail.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            checkBoxEnableEmail.ForeColor = Color.White;
            checkBoxEnableEmail.Location = new Point(12, 20);
            checkBoxEnableEmail.Name = "checkBoxEnableEmail";
            checkBoxEnableEmail.Padding = new Padding(12, 0, 0, 6);
            checkBoxEnableEmail.Size = new Size(796, 30);
            checkBoxEnableEmail.TabIndex = 0;
            checkBoxEnableEmail.Text = "Enable to send email";
            checkBoxEnableEmail.UseVisualStyleBackColor = false;
            checkBoxEnableEmail.CheckedChanged += checkBoxEnableEmail_CheckedChanged;
            // 
            // UCSMTP
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(80, 100, 120);
            Controls.Add(groupBoxSMTP);
            Controls.Add(checkBoxEnableEmail);
            MinimumSize = new Size(820, 556);
            Name = "UCSMTP";
            Padding = new Padding(12, 20, 12, 12);
            Size = new Size(820, 556);
            Load += UCSMTP_Load;
            groupBoxSMTP.ResumeLayout(false);
            groupBoxSMTP.PerformLayout();
            panelMailOptions.ResumeLayout(false);
            panelMailOptions.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
