/*
 * Holds the watcher's option controls and translates between them and the stored settings.
 * ApplySettings and SetSetting push saved values into the controls, and CollectOptionSettings
 * reads them back out. CollectOptionSettings also adds or removes the current-user Run entry, so
 * that registry value follows the startup checkbox. Filtering code calls CheckFileAttributes,
 * GetAttributeFilterSnapshot and the two mask getters to read the filter state. The chosen
 * language lives only in the language buttons' Tags and images, and ResetLanguageButtons keeps
 * those in step. The two mask checkboxes' CheckedChanged handlers keep the exclude and include
 * masks from being on together.
 */
using FolderWatchtower.Properties;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FolderWatchtower
{
    /// <summary>
    /// Options page: file-attribute and name-mask filters, logging and startup flags, and interface
    /// language. Each language button's Tag holds "1" when it is the chosen language and "0"
    /// otherwise.
    /// </summary>
    public class UCOption : System.Windows.Forms.UserControl, ISettingsPage, IFileFilter
    {
        /// <summary>
        /// Dispose disposes this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxOption;
        public System.Windows.Forms.CheckBox optNotificationStartup;
        public System.Windows.Forms.CheckBox optStartWhileRunning;
        private System.Windows.Forms.Label lblLanguage;
        public System.Windows.Forms.CheckBox optActivateLogFile;
        public System.Windows.Forms.CheckBox optRunWindowsStartup;
        public System.Windows.Forms.CheckBox optReadOnly;
        public System.Windows.Forms.CheckBox optHidden;
        public System.Windows.Forms.CheckBox optArchive;
        public System.Windows.Forms.CheckBox optTemporary;
        public System.Windows.Forms.CheckBox optCompressed;
        public System.Windows.Forms.CheckBox optSystem;
        public System.Windows.Forms.CheckBox optEncrypted;
        public System.Windows.Forms.CheckBox optOffline;
        public System.Windows.Forms.CheckBox optNotIndexed;
        public System.Windows.Forms.Label lblUseSemicolon;
        public System.Windows.Forms.GroupBox optExcludeOptions;
        private System.Windows.Forms.Button btnFRA;
        private System.Windows.Forms.Button btnENG;
        public System.Windows.Forms.TextBox textBoxExclude;
        private System.Windows.Forms.Button btnOpenSmtpSettings;
        /// <summary>
        /// Within this class it is raised only by the six language button clicks, through
        /// OnSettingsChanged. Checkbox and text edits do not raise it.
        /// </summary>
        public event EventHandler<SettingsChangedEventArgs>? SettingsChanged;
        /// <summary>
        /// Set to true by the Load handler and never reset here, so it stays true after the
        /// control's first load.
        /// </summary>
        public bool IsLoaded { get; private set; }
        public System.Windows.Forms.TextBox textBoxInclude;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.CheckBox checkBoxInclude;
        public System.Windows.Forms.CheckBox checkBoxExclude;
        private System.Windows.Forms.Button btnDEU;
        private System.Windows.Forms.Button btnITA;
        private System.Windows.Forms.Button btnESP;
        private System.Windows.Forms.Button btnTR;
        public UCOption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The null-conditional invoke makes this a no-op when no listener is attached.
        /// </summary>
        protected void OnSettingsChanged() => SettingsChanged?.Invoke(this, new SettingsChangedEventArgs());
        /// <summary>
        /// Sends option messages to the debug level of the shared logger.
        /// </summary>
        private static void LogOptions(string message)
        {
            AppLogger.LogDebug(message);
        }
        /// <summary>
        /// Reads the current state of the controls. This also writes or removes the Windows Run
        /// entry on every call, so collecting settings changes the registry.
        /// </summary>
        public OptionSettings CollectOptionSettings()
        {

            // ENG is also the fallback when no button's Tag is "1". That includes before any
            // language is applied, because the designer never sets a Tag. A null Tag casts to a
            // null string and never equals "1".
            string language = "ENG";
            // Tags are checked in this fixed order, so if two tags were "1", the first one here
            // would win.
            if ((string)btnDEU.Tag == "1")
                language = "DEU";
            else if ((string)btnFRA.Tag == "1")
                language = "FRA";
            else if ((string)btnESP.Tag == "1")
                language = "ESP";
            else if ((string)btnITA.Tag == "1")
                language = "ITA";
            else if ((string)btnTR.Tag == "1")
                language = "TUR";
            // Runs before the result is built. A registry failure inside SetStartup is caught and
            // logged, so the returned RunAtStartup still reports the checkbox and does not show
            // whether the write succeeded.
            SetStartup(optRunWindowsStartup.Checked);
            // Exclude and Include carry the text box contents even when their checkbox is off, so
            // saved masks survive a toggle.
            return new OptionSettings
            {
                ReadOnly = optReadOnly.Checked, Hidden = optHidden.Checked, Archive = optArchive.Checked,
                Temporary = optTemporary.Checked, Compressed = optCompressed.Checked, System = optSystem.Checked,
                Encrypted = optEncrypted.Checked, Offline = optOffline.Checked, NotIndexed = optNotIndexed.Checked,
                ExcludeCheck = checkBoxExclude.Checked, IncludeCheck = checkBoxInclude.Checked,
                Exclude = textBoxExclude.Text, Include = textBoxInclude.Text,
                LogToFile = optActivateLogFile.Checked, RunAtStartup = optRunWindowsStartup.Checked,
                Notification = optNotificationStartup.Checked, StartWhileRunning = optStartWhileRunning.Checked, Lang = language
            };
        }

        /// <summary>
        /// Reads the checkboxes live on every call, so a change takes effect at once for the next
        /// file checked.
        /// </summary>
        public bool CheckFileAttributes(string filePath)
        {
            // The nine flags are passed by position and are all bool, so a swapped pair would
            // still compile. Their order must match the parameter order of
            // FileAttributeFilter.Passes.
            return FileAttributeFilter.Passes(
                filePath,
                optReadOnly.Checked,
                optHidden.Checked,
                optArchive.Checked,
                optTemporary.Checked,
                optCompressed.Checked,
                optSystem.Checked,
                optEncrypted.Checked,
                optOffline.Checked,
                optNotIndexed.Checked);
        }

        /// <summary>
        /// The booleans are copied when this is called, so later checkbox changes do not reach a
        /// snapshot that was already taken.
        /// </summary>
        public AttributeFilterSnapshot GetAttributeFilterSnapshot() =>
            new AttributeFilterSnapshot
            {
                ExcludeReadOnly = optReadOnly.Checked,
                ExcludeHidden = optHidden.Checked,
                ExcludeArchive = optArchive.Checked,
                ExcludeTemporary = optTemporary.Checked,
                ExcludeCompressed = optCompressed.Checked,
                ExcludeSystem = optSystem.Checked,
                ExcludeEncrypted = optEncrypted.Checked,
                ExcludeOffline = optOffline.Checked,
                ExcludeNotIndexed = optNotIndexed.Checked
            };
        /// <summary>
        /// Names that are not listed are ignored silently. Convert.ToBoolean gives false for null,
        /// accepts "true"/"false" in any case, and throws FormatException for any other text.
        /// </summary>
        public void SetSetting(string settingName, string settingValue)
        {
            // C# string switches compare exactly, so "readonly" or "READONLY" match no case and
            // are ignored like unknown names.
            switch (settingName)
            {
                case "ReadOnly": optReadOnly.Checked = Convert.ToBoolean(settingValue); break;
                case "Hidden": optHidden.Checked = Convert.ToBoolean(settingValue); break;
                case "Archive": optArchive.Checked = Convert.ToBoolean(settingValue); break;
                case "Temporary": optTemporary.Checked = Convert.ToBoolean(settingValue); break;
                case "Compressed": optCompressed.Checked = Convert.ToBoolean(settingValue); break;
                case "System": optSystem.Checked = Convert.ToBoolean(settingValue); break;
                case "Encrypted": optEncrypted.Checked = Convert.ToBoolean(settingValue); break;
                case "Offline": optOffline.Checked = Convert.ToBoolean(settingValue); break;
                case "NotIndexed": optNotIndexed.Checked = Convert.ToBoolean(settingValue); break;
                case "ExcludeCheck": checkBoxExclude.Checked = Convert.ToBoolean(settingValue); break;
                case "IncludeCheck": checkBoxInclude.Checked = Convert.ToBoolean(settingValue); break;
                // Text is loaded whether or not the matching checkbox is on. A disabled box still
                // shows the saved mask.
                case "Exclude": textBoxExclude.Text = settingValue; break;
                case "Include": textBoxInclude.Text = settingValue; break;
                case "LogToFile": optActivateLogFile.Checked = Convert.ToBoolean(settingValue); break;
                // Only the checkbox changes here. The Run registry value is written later, when
                // CollectOptionSettings calls SetStartup.
                case "RunAtStartup": optRunWindowsStartup.Checked = Convert.ToBoolean(settingValue); break;
                case "Notification": optNotificationStartup.Checked = Convert.ToBoolean(settingValue); break;
                case "StartWhileRunning": optStartWhileRunning.Checked = Convert.ToBoolean(settingValue); break;
                case "Lang": 
                    // Clears every Tag first, so at most one button holds "1" afterwards.
                    ResetLanguageButtons();
                    // Codes are compared exactly, so "deu" or "TR" match nothing and select ENG in
                    // the else branch below.
                    if (settingValue == "DEU")
                    {
                        btnDEU.Image = Resources.DEU_active;
                        btnDEU.Tag = "1";
                    }
                    else if (settingValue == "FRA")
                    {
                        btnFRA.Image = Resources.FRA_Active;
                        btnFRA.Tag = "1";
                    }
                    else if (settingValue == "ESP")
                    {
                        btnESP.Image = Resources.ESP_active;
                        btnESP.Tag = "1";
                    }
                    else if (settingValue == "ITA")
                    {
                        btnITA.Image = Resources.IT_active;
                        btnITA.Tag = "1";
                    }
                    else if (settingValue == "TUR")
                    {
                        btnTR.Image = Resources.TR_active;
                        btnTR.Tag = "1";
                    }
                    else
                    {
                        btnENG.Image = Resources.ENG_Active;
                        btnENG.Tag = "1";
                    }
                    // Unlike the button clicks, this neither sets CLang.VLang nor raises
                    // SettingsChanged.
                    break;
            }
        }


        /// <summary>
        /// Order matters here. Each mask checkbox's CheckedChanged handler unchecks the other one,
        /// so if both flags are true, Include ends up checked and Exclude unchecked. The handlers
        /// also set which text box is enabled.
        /// </summary>
        public void ApplySettings(OptionSettings settings)
        {
            // The attribute checkboxes have no CheckedChanged handlers, so the order of these nine
            // assignments does not matter.
            optReadOnly.Checked = settings.ReadOnly;
            optHidden.Checked = settings.Hidden;
            optArchive.Checked = settings.Archive;
            optTemporary.Checked = settings.Temporary;
            optCompressed.Checked = settings.Compressed;
            optSystem.Checked = settings.System;
            optEncrypted.Checked = settings.Encrypted;
            optOffline.Checked = settings.Offline;
            optNotIndexed.Checked = settings.NotIndexed;

            // A CheckedChanged handler fires only when the value actually changes. Assigning false
            // to a box that is already unchecked leaves its text box as it was, which is disabled
            // from the designer or from an earlier handler run.
            checkBoxExclude.Checked = settings.ExcludeCheck;
            checkBoxInclude.Checked = settings.IncludeCheck;

            textBoxExclude.Text = settings.Exclude;
            textBoxInclude.Text = settings.Include;

            optActivateLogFile.Checked = settings.LogToFile;
            // This does not touch the registry either. The Run entry is updated only when
            // CollectOptionSettings runs.
            optRunWindowsStartup.Checked = settings.RunAtStartup;
            optNotificationStartup.Checked = settings.Notification;
            optStartWhileRunning.Checked = settings.StartWhileRunning;

            // Goes through SetSetting, so the language buttons are reset and an unknown code falls
            // back to ENG.
            SetSetting("Lang", settings.Lang);
        }

        /// <summary>
        /// Adds or removes the current-user Run value, pointing it at this executable.
        /// </summary>
        private void SetStartup(bool enable)
        {
            try
            {
                // The same value name is used to add and to delete. Enabling again overwrites the
                // existing value rather than adding a second one.
                string keyName = "FolderWatchtower";
                // The path is read on every call. If the executable has moved, the next collect
                // rewrites the entry to the new location.
                string filePath = System.Windows.Forms.Application.ExecutablePath;

                // The second argument opens the key for writing. OpenSubKey returns null when the
                // key does not exist, which the null-conditional calls below handle.
                using (RegistryKey? rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
                {
                    // If the Run key cannot be opened, rk is null and nothing is written.
                    if (enable)
                        rk?.SetValue(keyName, filePath); 
                    else
                        rk?.DeleteValue(keyName, false);
                }
            }
            catch (Exception ex)
            {
                AppLogger.LogError("UCOption.SetStartup", ex);
                // The second log line uses the localized registry-error prefix from the current
                // language table, followed by the exception text.
                LogOptions("UCOption - " + GlobalVariables.GVlang.MsgErrorRegistry + ex.Message);
            }
        }
        private void ResetLanguageButtons()
        {
            // Every button gets its inactive image, and the caller then sets the active image on
            // the chosen one.
            btnENG.Image = Resources.ENG;
            btnFRA.Image = Resources.FRA;
            btnDEU.Image = Resources.DEU;
            btnESP.Image = Resources.ESP;
            btnITA.Image = Resources.IT;
            btnTR.Image = Resources.TR;
            
            // After this runs, every Tag is "0" rather than null, so only the designer-fresh state
            // has null Tags.
            btnENG.Tag = "0";
            btnFRA.Tag = "0";
            btnDEU.Tag = "0";
            btnESP.Tag = "0";
            btnITA.Tag = "0";
            btnTR.Tag = "0";
        }
        /// <summary>
        /// Each language click updates the button state, sets CLang.VLang, then raises
        /// SettingsChanged so listeners see the new language.
        /// </summary>
        private void btnENG_Click(object sender, EventArgs e)
        {
            // The reset must come first. Resetting after setting the Tag would clear the new
            // selection and leave CollectOptionSettings falling back to ENG.
            ResetLanguageButtons();
            btnENG.Image = Resources.ENG_Active;
            btnENG.Tag = "1";

            // Set before the event is raised, so listeners that read CLang.VLang see the new code.
            // Clicking the button that is already active still raises the event.
            CLang.VLang = "ENG";
            OnSettingsChanged();
        }
        /// <summary>
        /// This handler and the ESP, DEU and ITA handlers below follow the ENG pattern: reset, mark
        /// this button active, set CLang.VLang, then notify.
        /// </summary>
        private void btnFRA_Click(object sender, EventArgs e)
        {
            ResetLanguageButtons();
            btnFRA.Image = Resources.FRA_Active;
            btnFRA.Tag = "1";

            CLang.VLang = "FRA";
            OnSettingsChanged();
        }

        private void btnDEU_Click(object sender, EventArgs e)
        {
            ResetLanguageButtons();
            btnDEU.Image = Resources.DEU_active;
            btnDEU.Tag = "1";

            CLang.VLang = "DEU";
            OnSettingsChanged();
        }

        private void btnESP_Click(object sender, EventArgs e)
        {
            ResetLanguageButtons();
            btnESP.Image = Resources.ESP_active;
            btnESP.Tag = "1";

            CLang.VLang = "ESP";
            OnSettingsChanged();
        }

        private void btnITA_Click(object sender, EventArgs e)
        {
            ResetLanguageButtons();
            btnITA.Image = Resources.IT_active;
            btnITA.Tag = "1";

            CLang.VLang = "ITA";
            OnSettingsChanged();
        }

        private void btnTR_Click(object sender, EventArgs e)
        {
            ResetLanguageButtons();
            btnTR.Image = Resources.TR_active;
            btnTR.Tag = "1";

            // The stored code is "TUR", not the button's "TR" suffix. CollectOptionSettings and
            // SetSetting use the same code.
            CLang.VLang = "TUR";
            OnSettingsChanged();
        }

        public event EventHandler? NavigateToSmtpRequested;
        /// <summary>
        /// WinForms raises Load once, before the control is first shown. IsLoaded lets callers tell
        /// whether that has happened.
        /// </summary>
        private void UCOption_Load(object sender, EventArgs e)
        {
            IsLoaded = true;
        }

        /// <summary>
        /// The control does not switch pages itself. The host must subscribe to
        /// NavigateToSmtpRequested and do the navigation.
        /// </summary>
        private void BtnOpenSmtpSettings_Click(object sender, EventArgs e)
        {
            NavigateToSmtpRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Exclude and include masks are mutually exclusive. Unchecking the other box here
        /// re-enters its own handler, which disables its text box.
        /// </summary>
        private void CheckBoxExclude_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxExclude.Checked)
            {
                textBoxExclude.Enabled = true;
                // Trace: Include is checked and the user checks Exclude. textBoxExclude is
                // enabled, and Include is set false, so its handler runs its else branch and
                // disables textBoxInclude. Back here, textBoxInclude is disabled again, which has
                // no further effect.
                if (checkBoxInclude.Checked)
                {
                    checkBoxInclude.Checked = false;
                    textBoxInclude.Enabled = false;
                }
            }
            else
                textBoxExclude.Enabled = false;
        }

        /// <summary>
        /// Mirror of the exclude handler. Any change to one handler's rule needs the same change
        /// here to keep the two masks exclusive.
        /// </summary>
        private void CheckBoxInclude_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxInclude.Checked)
            {
                textBoxInclude.Enabled = true;
                if (checkBoxExclude.Checked)
                {
                    checkBoxExclude.Checked = false;
                    textBoxExclude.Enabled = false;
                }
            }
            else
                textBoxInclude.Enabled = false;
        }
        /// <summary>
        /// Enabled only when the box is checked and the text is not empty; text of only spaces
        /// still counts. The mask is returned even when the filter is off.
        /// </summary>
        public (bool enabled, string extensions) GetExcludeFilter() =>
            (checkBoxExclude.Checked && !string.IsNullOrEmpty(textBoxExclude.Text), textBoxExclude.Text);

        /// <summary>
        /// Follows the same rule as GetExcludeFilter. Because the two handlers keep at most one
        /// mask box checked, at most one of these getters reports enabled at a time.
        /// </summary>
        public (bool enabled, string extensions) GetIncludeFilter() =>
            (checkBoxInclude.Checked && !string.IsNullOrEmpty(textBoxInclude.Text), textBoxInclude.Text);
        /// <summary>
        /// Only the listed controls get new text. Language button state, CLang.VLang and
        /// SettingsChanged are not touched, so this can run after a language change without raising
        /// the event again.
        /// </summary>
        public void ApplyLocalization(Lang lang)
        {
            optActivateLogFile.Text = lang.StrActivateLogFile;
            optStartWhileRunning.Text = lang.StrStartWhileRunning;
            optRunWindowsStartup.Text = lang.StrRunWindowsStartup;
            optNotificationStartup.Text = lang.StrNotificationStartup;
            optExcludeOptions.Text = lang.StrExcludeOptions;
            optReadOnly.Text = lang.StrReadOnly;
            optHidden.Text = lang.StrHidden;
            optArchive.Text = lang.StrArchive;
            optTemporary.Text = lang.StrTemporary;
            optCompressed.Text = lang.StrCompressed;
            optSystem.Text = lang.StrSystem;
            optEncrypted.Text = lang.StrEncrypted;
            optOffline.Text = lang.StrOffline;
            optNotIndexed.Text = lang.StrNotIndexed;
            checkBoxExclude.Text = lang.StrExcludeMasks;
            checkBoxInclude.Text = lang.StrIncludeMasks;
            lblUseSemicolon.Text = lang.StrUseSemicolon;
        }
        /// <summary>
        /// Disposes the designer container only on an explicit dispose. The base call then disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnENG starts with the active image but no Tag. The ENG fallback in
        /// CollectOptionSettings keeps the two consistent until a language is applied.
        /// </summary>
        private void InitializeComponent()
        {
            optReadOnly = new System.Windows.Forms.CheckBox();
            optHidden = new System.Windows.Forms.CheckBox();
            optArchive = new System.Windows.Forms.CheckBox();
            optCompressed = new System.Windows.Forms.CheckBox();
            optSystem = new System.Windows.Forms.CheckBox();
            optEncrypted = new System.Windows.Forms.CheckBox();
            optOffline = new System.Windows.Forms.CheckBox();
            optNotIndexed = new System.Windows.Forms.CheckBox();
            textBoxExclude = new System.Windows.Forms.TextBox();
            lblUseSemicolon = new System.Windows.Forms.Label();
            optExcludeOptions = new System.Windows.Forms.GroupBox();
            panel1 = new System.Windows.Forms.Panel();
            checkBoxInclude = new System.Windows.Forms.CheckBox();
            checkBoxExclude = new System.Windows.Forms.CheckBox();
            textBoxInclude = new System.Windows.Forms.TextBox();
            optTemporary = new System.Windows.Forms.CheckBox();
            groupBoxOption = new System.Windows.Forms.GroupBox();
            btnTR = new System.Windows.Forms.Button();
            btnITA = new System.Windows.Forms.Button();
            btnESP = new System.Windows.Forms.Button();
            btnDEU = new System.Windows.Forms.Button();
            btnOpenSmtpSettings = new System.Windows.Forms.Button();
            btnFRA = new System.Windows.Forms.Button();
            btnENG = new System.Windows.Forms.Button();
            lblLanguage = new System.Windows.Forms.Label();
            optStartWhileRunning = new System.Windows.Forms.CheckBox();
            optNotificationStartup = new System.Windows.Forms.CheckBox();
            optActivateLogFile = new System.Windows.Forms.CheckBox();
            optRunWindowsStartup = new System.Windows.Forms.CheckBox();
            optExcludeOptions.SuspendLayout();
            panel1.SuspendLayout();
            groupBoxOption.SuspendLayout();
            SuspendLayout();
            // 
            // optReadOnly
            // 
            optReadOnly.AutoSize = true;
            optReadOnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optReadOnly.ForeColor = System.Drawing.Color.White;
            optReadOnly.Location = new System.Drawing.Point(35, 33);
            optReadOnly.Name = "optReadOnly";
            optReadOnly.Size = new System.Drawing.Size(85, 21);
            optReadOnly.TabIndex = 0;
            optReadOnly.Text = "Read-Only";
            optReadOnly.UseVisualStyleBackColor = true;
            // 
            // optHidden
            // 
            optHidden.AutoSize = true;
            optHidden.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optHidden.ForeColor = System.Drawing.Color.White;
            optHidden.Location = new System.Drawing.Point(35, 68);
            optHidden.Name = "optHidden";
            optHidden.Size = new System.Drawing.Size(66, 21);
            optHidden.TabIndex = 3;
            optHidden.Text = "Hidden";
            optHidden.UseVisualStyleBackColor = true;
            // 
            // optArchive
            // 
            optArchive.AutoSize = true;
            optArchive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optArchive.ForeColor = System.Drawing.Color.White;
            optArchive.Location = new System.Drawing.Point(35, 104);
            optArchive.Name = "optArchive";
            optArchive.Size = new System.Drawing.Size(66, 21);
            optArchive.TabIndex = 6;
            optArchive.Text = "Archive";
            optArchive.UseVisualStyleBackColor = true;
            // 
            // optCompressed
            // 
            optCompressed.AutoSize = true;
            optCompressed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optCompressed.ForeColor = System.Drawing.Color.White;
            optCompressed.Location = new System.Drawing.Point(206, 68);
            optCompressed.Name = "optCompressed";
            optCompressed.Size = new System.Drawing.Size(98, 21);
            optCompressed.TabIndex = 4;
            optCompressed.Text = "Compressed";
            optCompressed.UseVisualStyleBackColor = true;
            // 
            // optSystem
            // 
            optSystem.AutoSize = true;
            optSystem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optSystem.ForeColor = System.Drawing.Color.White;
            optSystem.Location = new System.Drawing.Point(206, 104);
            optSystem.Name = "optSystem";
            optSystem.Size = new System.Drawing.Size(65, 21);
            optSystem.TabIndex = 7;
            optSystem.Text = "System";
            optSystem.UseVisualStyleBackColor = true;
            // 
            // optEncrypted
            // 
            optEncrypted.AutoSize = true;
            optEncrypted.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optEncrypted.ForeColor = System.Drawing.Color.White;
            optEncrypted.Location = new System.Drawing.Point(377, 33);
            optEncrypted.Name = "optEncrypted";
            optEncrypted.Size = new System.Drawing.Size(82, 21);
            optEncrypted.TabIndex = 2;
            optEncrypted.Text = "Encrypted";
            optEncrypted.UseVisualStyleBackColor = true;
            // 
            // optOffline
            // 
            optOffline.AutoSize = true;
            optOffline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optOffline.ForeColor = System.Drawing.Color.White;
            optOffline.Location = new System.Drawing.Point(378, 68);
            optOffline.Name = "optOffline";
            optOffline.Size = new System.Drawing.Size(62, 21);
            optOffline.TabIndex = 5;
            optOffline.Text = "Offline";
            optOffline.UseVisualStyleBackColor = true;
            // 
            // optNotIndexed
            // 
            optNotIndexed.AutoSize = true;
            optNotIndexed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optNotIndexed.ForeColor = System.Drawing.Color.White;
            optNotIndexed.Location = new System.Drawing.Point(378, 104);
            optNotIndexed.Name = "optNotIndexed";
            optNotIndexed.Size = new System.Drawing.Size(96, 21);
            optNotIndexed.TabIndex = 8;
            optNotIndexed.Text = "Not Indexed";
            optNotIndexed.UseVisualStyleBackColor = true;
            // 
            // textBoxExclude
            // 
            textBoxExclude.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxExclude.Enabled = false;
            textBoxExclude.Location = new System.Drawing.Point(242, 15);
            textBoxExclude.Name = "textBoxExclude";
            textBoxExclude.Size = new System.Drawing.Size(518, 18);
            textBoxExclude.TabIndex = 1;
            // 
            // lblUseSemicolon
            // 
            lblUseSemicolon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblUseSemicolon.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblUseSemicolon.ForeColor = System.Drawing.Color.White;
            lblUseSemicolon.Location = new System.Drawing.Point(242, 70);
            lblUseSemicolon.MinimumSize = new System.Drawing.Size(300, 24);
            lblUseSemicolon.Name = "lblUseSemicolon";
            lblUseSemicolon.Size = new System.Drawing.Size(531, 24);
            lblUseSemicolon.TabIndex = 3;
            lblUseSemicolon.Text = "Use semicolon separator for multiple masks like *.tmp;*.docx;*.zip";
            // 
            // optExcludeOptions
            // 
            optExcludeOptions.Controls.Add(panel1);
            optExcludeOptions.Controls.Add(optTemporary);
            optExcludeOptions.Controls.Add(optReadOnly);
            optExcludeOptions.Controls.Add(optHidden);
            optExcludeOptions.Controls.Add(optArchive);
            optExcludeOptions.Controls.Add(optNotIndexed);
            optExcludeOptions.Controls.Add(optCompressed);
            optExcludeOptions.Controls.Add(optOffline);
            optExcludeOptions.Controls.Add(optSystem);
            optExcludeOptions.Controls.Add(optEncrypted);
            optExcludeOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            optExcludeOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optExcludeOptions.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            optExcludeOptions.ForeColor = System.Drawing.Color.White;
            optExcludeOptions.Location = new System.Drawing.Point(16, 287);
            optExcludeOptions.Name = "optExcludeOptions";
            optExcludeOptions.Size = new System.Drawing.Size(788, 253);
            optExcludeOptions.TabIndex = 4;
            optExcludeOptions.TabStop = false;
            optExcludeOptions.Text = "Exclude Options (Exclude files with the selected following attributes)";
            // 
            // panel1
            // 
            panel1.Controls.Add(checkBoxInclude);
            panel1.Controls.Add(checkBoxExclude);
            panel1.Controls.Add(textBoxExclude);
            panel1.Controls.Add(lblUseSemicolon);
            panel1.Controls.Add(textBoxInclude);
            panel1.Location = new System.Drawing.Point(6, 144);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(776, 103);
            panel1.TabIndex = 8;
            // 
            // checkBoxInclude
            // 
            checkBoxInclude.AutoSize = true;
            checkBoxInclude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxInclude.ForeColor = System.Drawing.Color.White;
            checkBoxInclude.Location = new System.Drawing.Point(29, 45);
            checkBoxInclude.Name = "checkBoxInclude";
            checkBoxInclude.Size = new System.Drawing.Size(191, 21);
            checkBoxInclude.TabIndex = 2;
            checkBoxInclude.Text = "Include the following masks :";
            checkBoxInclude.UseVisualStyleBackColor = true;
            checkBoxInclude.CheckedChanged += CheckBoxInclude_CheckedChanged;
            // 
            // checkBoxExclude
            // 
            checkBoxExclude.AutoSize = true;
            checkBoxExclude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            checkBoxExclude.ForeColor = System.Drawing.Color.White;
            checkBoxExclude.Location = new System.Drawing.Point(29, 13);
            checkBoxExclude.Name = "checkBoxExclude";
            checkBoxExclude.Size = new System.Drawing.Size(194, 21);
            checkBoxExclude.TabIndex = 0;
            checkBoxExclude.Text = "Exclude the following masks :";
            checkBoxExclude.UseVisualStyleBackColor = true;
            checkBoxExclude.CheckedChanged += CheckBoxExclude_CheckedChanged;
            // 
            // textBoxInclude
            // 
            textBoxInclude.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxInclude.Enabled = false;
            textBoxInclude.Location = new System.Drawing.Point(242, 47);
            textBoxInclude.Name = "textBoxInclude";
            textBoxInclude.Size = new System.Drawing.Size(518, 18);
            textBoxInclude.TabIndex = 3;
            // 
            // optTemporary
            // 
            optTemporary.AutoSize = true;
            optTemporary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optTemporary.ForeColor = System.Drawing.Color.White;
            optTemporary.Location = new System.Drawing.Point(206, 33);
            optTemporary.Name = "optTemporary";
            optTemporary.Size = new System.Drawing.Size(87, 21);
            optTemporary.TabIndex = 1;
            optTemporary.Text = "Temporary";
            optTemporary.UseVisualStyleBackColor = true;
            // 
            // groupBoxOption
            // 
            groupBoxOption.Controls.Add(btnTR);
            groupBoxOption.Controls.Add(btnITA);
            groupBoxOption.Controls.Add(btnESP);
            groupBoxOption.Controls.Add(btnDEU);
            groupBoxOption.Controls.Add(btnOpenSmtpSettings);
            groupBoxOption.Controls.Add(btnFRA);
            groupBoxOption.Controls.Add(btnENG);
            groupBoxOption.Controls.Add(lblLanguage);
            groupBoxOption.Controls.Add(optStartWhileRunning);
            groupBoxOption.Controls.Add(optNotificationStartup);
            groupBoxOption.Controls.Add(optActivateLogFile);
            groupBoxOption.Controls.Add(optRunWindowsStartup);
            groupBoxOption.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxOption.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBoxOption.ForeColor = System.Drawing.Color.White;
            groupBoxOption.Location = new System.Drawing.Point(16, 20);
            groupBoxOption.Name = "groupBoxOption";
            groupBoxOption.Size = new System.Drawing.Size(788, 242);
            groupBoxOption.TabIndex = 7;
            groupBoxOption.TabStop = false;
            groupBoxOption.Text = "Options";
            // 
            // btnTR
            // 
            btnTR.FlatAppearance.BorderSize = 0;
            btnTR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnTR.Image = Properties.Resources.TR;
            btnTR.Location = new System.Drawing.Point(327, 191);
            btnTR.Name = "btnTR";
            btnTR.Size = new System.Drawing.Size(38, 22);
            btnTR.TabIndex = 9;
            btnTR.UseVisualStyleBackColor = true;
            btnTR.Click += btnTR_Click;
            // 
            // btnITA
            // 
            btnITA.FlatAppearance.BorderSize = 0;
            btnITA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnITA.Image = Properties.Resources.IT;
            btnITA.Location = new System.Drawing.Point(282, 191);
            btnITA.Name = "btnITA";
            btnITA.Size = new System.Drawing.Size(38, 22);
            btnITA.TabIndex = 8;
            btnITA.UseVisualStyleBackColor = true;
            btnITA.Click += btnITA_Click;
            // 
            // btnESP
            // 
            btnESP.FlatAppearance.BorderSize = 0;
            btnESP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnESP.Image = Properties.Resources.ESP;
            btnESP.Location = new System.Drawing.Point(237, 191);
            btnESP.Name = "btnESP";
            btnESP.Size = new System.Drawing.Size(38, 22);
            btnESP.TabIndex = 7;
            btnESP.UseVisualStyleBackColor = true;
            btnESP.Click += btnESP_Click;
            // 
            // btnDEU
            // 
            btnDEU.FlatAppearance.BorderSize = 0;
            btnDEU.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDEU.Image = Properties.Resources.DEU;
            btnDEU.Location = new System.Drawing.Point(192, 191);
            btnDEU.Name = "btnDEU";
            btnDEU.Size = new System.Drawing.Size(38, 22);
            btnDEU.TabIndex = 6;
            btnDEU.UseVisualStyleBackColor = true;
            btnDEU.Click += btnDEU_Click;
            // 
            // btnOpenSmtpSettings
            // 
            btnOpenSmtpSettings.BackColor = System.Drawing.Color.FromArgb(60, 80, 100);
            btnOpenSmtpSettings.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 180, 20);
            btnOpenSmtpSettings.FlatAppearance.BorderSize = 2;
            btnOpenSmtpSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnOpenSmtpSettings.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnOpenSmtpSettings.ForeColor = System.Drawing.Color.FromArgb(255, 180, 20);
            btnOpenSmtpSettings.Location = new System.Drawing.Point(569, 181);
            btnOpenSmtpSettings.Name = "btnOpenSmtpSettings";
            btnOpenSmtpSettings.Size = new System.Drawing.Size(177, 32);
            btnOpenSmtpSettings.TabIndex = 10;
            btnOpenSmtpSettings.Text = "SMTP /  Email";
            btnOpenSmtpSettings.UseVisualStyleBackColor = false;
            btnOpenSmtpSettings.Click += BtnOpenSmtpSettings_Click;
            // 
            // btnFRA
            // 
            btnFRA.FlatAppearance.BorderSize = 0;
            btnFRA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnFRA.Image = Properties.Resources.FRA;
            btnFRA.Location = new System.Drawing.Point(147, 191);
            btnFRA.Name = "btnFRA";
            btnFRA.Size = new System.Drawing.Size(38, 22);
            btnFRA.TabIndex = 5;
            btnFRA.UseVisualStyleBackColor = true;
            btnFRA.Click += btnFRA_Click;
            // 
            // btnENG
            // 
            btnENG.FlatAppearance.BorderSize = 0;
            btnENG.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnENG.Image = Properties.Resources.ENG_Active;
            btnENG.Location = new System.Drawing.Point(102, 191);
            btnENG.Name = "btnENG";
            btnENG.Size = new System.Drawing.Size(38, 22);
            btnENG.TabIndex = 4;
            btnENG.UseVisualStyleBackColor = true;
            btnENG.Click += btnENG_Click;
            // 
            // lblLanguage
            // 
            lblLanguage.AutoSize = true;
            lblLanguage.Location = new System.Drawing.Point(29, 194);
            lblLanguage.Name = "lblLanguage";
            lblLanguage.Size = new System.Drawing.Size(65, 17);
            lblLanguage.TabIndex = 11;
            lblLanguage.Text = "Language";
            // 
            // optStartWhileRunning
            // 
            optStartWhileRunning.AutoSize = true;
            optStartWhileRunning.FlatAppearance.BorderColor = System.Drawing.Color.White;
            optStartWhileRunning.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optStartWhileRunning.ForeColor = System.Drawing.Color.White;
            optStartWhileRunning.Location = new System.Drawing.Point(35, 78);
            optStartWhileRunning.Name = "optStartWhileRunning";
            optStartWhileRunning.Size = new System.Drawing.Size(286, 21);
            optStartWhileRunning.TabIndex = 1;
            optStartWhileRunning.Text = "Start FolderWatch while running the program";
            optStartWhileRunning.UseVisualStyleBackColor = true;
            // 
            // optNotificationStartup
            // 
            optNotificationStartup.AutoSize = true;
            optNotificationStartup.FlatAppearance.BorderColor = System.Drawing.Color.White;
            optNotificationStartup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optNotificationStartup.ForeColor = System.Drawing.Color.White;
            optNotificationStartup.Location = new System.Drawing.Point(35, 140);
            optNotificationStartup.Name = "optNotificationStartup";
            optNotificationStartup.Size = new System.Drawing.Size(151, 21);
            optNotificationStartup.TabIndex = 3;
            optNotificationStartup.Text = "Notification at startup";
            optNotificationStartup.UseVisualStyleBackColor = true;
            // 
            // optActivateLogFile
            // 
            optActivateLogFile.AutoSize = true;
            optActivateLogFile.FlatAppearance.BorderColor = System.Drawing.Color.White;
            optActivateLogFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optActivateLogFile.ForeColor = System.Drawing.Color.White;
            optActivateLogFile.Location = new System.Drawing.Point(35, 47);
            optActivateLogFile.Name = "optActivateLogFile";
            optActivateLogFile.Size = new System.Drawing.Size(118, 21);
            optActivateLogFile.TabIndex = 0;
            optActivateLogFile.Tag = "";
            optActivateLogFile.Text = "Activate Log File";
            optActivateLogFile.UseVisualStyleBackColor = true;
            // 
            // optRunWindowsStartup
            // 
            optRunWindowsStartup.AutoSize = true;
            optRunWindowsStartup.FlatAppearance.BorderColor = System.Drawing.Color.White;
            optRunWindowsStartup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optRunWindowsStartup.ForeColor = System.Drawing.Color.White;
            optRunWindowsStartup.Location = new System.Drawing.Point(35, 109);
            optRunWindowsStartup.Name = "optRunWindowsStartup";
            optRunWindowsStartup.Size = new System.Drawing.Size(321, 21);
            optRunWindowsStartup.TabIndex = 2;
            optRunWindowsStartup.Text = "Run FolderWatch at Windows startup (current user)";
            optRunWindowsStartup.UseVisualStyleBackColor = true;
            // 
            // UCOption
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(80, 100, 120);
            Controls.Add(groupBoxOption);
            Controls.Add(optExcludeOptions);
            MinimumSize = new System.Drawing.Size(820, 556);
            Name = "UCOption";
            Padding = new System.Windows.Forms.Padding(16, 20, 16, 16);
            Size = new System.Drawing.Size(820, 556);
            Load += UCOption_Load;
            optExcludeOptions.ResumeLayout(false);
            optExcludeOptions.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBoxOption.ResumeLayout(false);
            groupBoxOption.PerformLayout();
            ResumeLayout(false);

        }
    }
}
