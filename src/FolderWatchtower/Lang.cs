/*
 * Supplies the user-interface text for one language. A three-letter code picks a neutral culture.
 * The constructor then walks the static _mappings table once and asks the shared ResourceManager
 * for each resource key, using the table's fallback when no resource in the culture chain has that
 * key. The results are stored in a per-instance dictionary keyed by property name. Each public
 * property is a one-line read of that dictionary through Get, passing its own nameof. No call
 * order is required after construction, because every value is ready once the constructor returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace FolderWatchtower
{
    /// <summary>
    /// Holds every on-screen string for one language. The language is fixed when the object is
    /// built, so switching language means building a new Lang and re-reading its properties.
    /// </summary>
    public class Lang
    {
        /// <summary>
        /// This is the generated accessor for the Lang resource files. It is shared by every
        /// instance, and ResourceManager is safe to call from several threads.
        /// </summary>
        private static readonly ResourceManager _rm = FolderWatchtower.Properties.Lang.ResourceManager;

        /// <summary>
        /// This is the culture passed to every lookup. InvariantCulture makes ResourceManager read
        /// the neutral (default) resources directly.
        /// </summary>
        private readonly CultureInfo _culture;
        /// <summary>
        /// This maps each public property name to its resolved text. It is filled once in the
        /// constructor and only read after that.
        /// </summary>
        private readonly Dictionary<string, string> _cache;

        /// <summary>
        /// Each entry maps a public property name to a resource key and a fallback. The dictionary
        /// key must match the property name exactly, because the properties look themselves up with
        /// nameof. A property with no entry here always returns "". The fallback is used only when
        /// the resource key is missing from both the chosen culture and the neutral resources.
        /// Entries with "" show empty text in that case. Fallbacks containing {0} are format
        /// strings, so a translation of such a key must keep the placeholder. A duplicate key here
        /// throws when the type is initialized, not at compile time.
        /// </summary>
        private static readonly Dictionary<string, (string resKey, string fallback)> _mappings = new()
        {
            ["StrStart"]                 = ("btnStart", ""),
            ["StrStop"]                  = ("btnStop", ""),
            ["StrFolderToWatch"]         = ("btnFolderToWatch", ""),
            ["StrWatchTo"]               = ("btnWatchTo", ""),
            ["StrOpen"]                  = ("btnOpen", ""),
            ["StrLanguage"]              = ("btnLanguage", ""),
            ["StrLogFile"]               = ("btnLogFile", ""),
            ["StrOptions"]               = ("btnOptions", ""),
            ["StrSave"]                  = ("btnSave", ""),
            ["StrAbout"]                 = ("btnAbout", ""),
            ["StrClose"]                 = ("btnClose", ""),
            ["StrExit"]                  = ("btnExit", ""),
            ["StrEnglish"]               = ("btnEnglish", ""),
            ["StrFrench"]                = ("btnFrench", ""),
            ["StrDeutsch"]               = ("btnDeutsch", ""),
            ["StrAdded"]                 = ("btnAdded", ""),
            ["StrDeleted"]               = ("btnDeleted", ""),
            ["StrModified"]              = ("btnModified", ""),
            ["StrRenamed"]               = ("btnRenamed", ""),
            ["StrMonitorSubfolders"]     = ("btnMonitorSubfolders", ""),
            ["StrLastActions"]           = ("btnLastActions", ""),
            ["StrWatchFor"]              = ("groupBoxWatchFor", ""),
            ["StrActivateLogFile"]       = ("optActivateLogFile", ""),
            ["StrStartWhileRunning"]     = ("optStartWhileRunning", ""),
            ["StrRunWindowsStartup"]     = ("optRunWindowsStartup", ""),
            ["StrNotificationStartup"]   = ("optNotificationStartup", ""),
            ["StrExcludeOptions"]        = ("optExcludeOptions", ""),
            ["StrReadOnly"]              = ("optReadOnly", ""),
            ["StrHidden"]                = ("optHidden", ""),
            ["StrArchive"]               = ("optArchive", ""),
            ["StrTemporary"]             = ("optTemporary", ""),
            ["StrCompressed"]            = ("optCompressed", ""),
            ["StrSystem"]                = ("optSystem", ""),
            ["StrEncrypted"]             = ("optEncrypted", ""),
            ["StrOffline"]               = ("optOffline", ""),
            ["StrNotIndexed"]            = ("optNotIndexed", ""),
            ["StrExcludeMasks"]          = ("lblExcludeMasks", ""),
            ["StrIncludeMasks"]          = ("lblIncludeMasks", ""),
            ["StrUseSemicolon"]          = ("lblUseSemicolon", ""),
            ["StrOpenLogFile"]           = ("btnOpenLogFile", ""),
            ["StrClearLogFile"]          = ("btnClearLogFile", ""),
            ["StrEnableEmail"]           = ("checkBoxEnableEmail", ""),
            ["StrSMTP"]                  = ("groupBoxSMTP", ""),
            ["StrSMTPHost"]              = ("lblSMTPHost", ""),
            ["StrSMTPPort"]              = ("lblSMTPPort", ""),
            ["StrSMTPUserName"]          = ("lblSMTPUserName", ""),
            ["StrSMTPPassword"]          = ("lblSMTPPassword", ""),
            ["StrFrom"]                  = ("lblFrom", ""),
            ["StrTo"]                    = ("lblTo", ""),
            ["StrMessage"]               = ("lblMessage", ""),
            ["StrEveryHours"]            = ("checkBoxEveryHours", ""),
            ["StrHours"]                 = ("lblHours", ""),
            ["StrSendTesteMail"]         = ("btnSendTesteMail", ""),
            ["StrEmailTitle"]            = ("lblEmailTitle", "Email subject"),

            ["StrcDate"]                 = ("cHeaderDate", ""),
            ["StrcEventType"]            = ("cHeaderEventType", ""),
            ["StrcDirectoryPath"]        = ("cHeaderDirectoryPath", ""),
            ["StrcFileName"]             = ("cHeaderFileName", ""),
            ["StrcOldDirectoryPath"]     = ("cHeaderOldDirectoryPath", ""),
            ["StrcOldFileName"]          = ("cHeaderOldFileName", ""),
            ["StrcFileAttributes"]       = ("cHeaderFileAttributes", ""),
            ["StrcComputerName"]         = ("cHeaderComputerName", ""),
            ["StrcUserName"]             = ("cHeaderUserName", ""),

            ["StrmsgEmailSubject"]       = ("msgEmailSubject", ""),
            ["StrmsgEmailObject01"]      = ("msgEmailObject01", ""),
            ["StrmsgEmailObject02"]      = ("msgEmailObject02", ""),
            ["StrmsgError00"]            = ("msgError00", ""),
            ["StrmsgError01"]            = ("msgError01", ""),
            ["StrmsgError02"]            = ("msgError02", ""),
            ["StrmsgError03"]            = ("msgError03", ""),
            ["StrmsgError04"]            = ("msgError04", ""),
            ["StrmsgError05"]            = ("msgError05", ""),
            ["StrmsgError06"]            = ("msgError06", ""),
            ["StrmsgError07"]            = ("msgError07", ""),
            ["StrmsgError08"]            = ("msgError08", ""),
            ["StrmsgError09"]            = ("msgError09", ""),
            ["StrmsgError10"]            = ("msgError10", ""),
            ["StrmsgError11"]            = ("msgError11", ""),
            ["StrmsgError12"]            = ("msgError12", ""),
            ["StrmsgError13"]            = ("msgError13", ""),
            ["StrmsgError14"]            = ("msgError14", ""),
            ["StrmsgError15"]            = ("msgError15", ""),
            ["StrlinkLabelLicense"]      = ("linkLabelLicense", ""),
            ["StrWebSite"]               = ("lblWebSite", ""),
            ["StrmsgFolderWatch01"]      = ("msgFolderWatch01", ""),
            ["StrmsgFolderWatch02"]      = ("msgFolderWatch02", ""),

            ["MsgErrorInitApp"]          = ("msgErrorInitApp",    ""),
            ["MsgErrorSmtpPort"]         = ("msgErrorSmtpPort",   ""),
            ["MsgErrorEncrypt"]          = ("msgErrorEncrypt",    ""),
            ["MsgErrorDecrypt"]          = ("msgErrorDecrypt",    ""),
            ["MsgErrorLogRotation"]      = ("msgErrorLogRotation", ""),
            ["MsgErrorDecryptPassword"]  = ("msgErrorDecryptPassword", ""),
            ["MsgErrorLoadLog"]          = ("msgErrorLoadLog",    ""),
            ["MsgErrorGeneric"]          = ("msgErrorGeneric",    ""),
            ["MsgLogSaveStart"]          = ("msgLogSaveStart",    ""),
            ["MsgErrorSaveOptions"]      = ("msgErrorSaveOptions", ""),
            ["MsgErrorRegistry"]         = ("msgErrorRegistry",   ""),
            ["MsgErrorOpenLink"]         = ("msgErrorOpenLink",   ""),
            ["MsgErrorSmtpHostRequired"] = ("msgErrorSmtpHostRequired",   ""),
            ["MsgErrorSmtpPortRequired"] = ("msgErrorSmtpPortRequired",   ""),
            ["MsgErrorSmtpSenderRequired"] = ("msgErrorSmtpSenderRequired", ""),
            ["MsgErrorSmtpToRequired"]   = ("msgErrorSmtpToRequired",   ""),
            ["MsgErrorSmtpSendFailed"]   = ("msgErrorSmtpSendFailed",   ""),
            ["MsgSmtpTestSuccess"]       = ("msgSmtpTestSuccess",       ""),
            ["MsgSmtpSuccess"]           = ("msgSmtpSuccess",           ""),
            ["MsgConfirmExit"]           = ("msgConfirmExit",           ""),
            ["MsgConfirmExitTitle"]      = ("msgConfirmExitTitle",      ""),
            ["TipMinimizeToTray"]        = ("tipMinimizeToTray",        ""),
            ["TipExitApp"]               = ("tipExitApp",               ""),
            ["StrServiceStart"]          = ("btnServiceStart",        "Start Service"),
            ["StrServiceStop"]           = ("btnServiceStop",         "Stop Service"),
            ["StrServiceNotInstalled"]   = ("msgServiceNotInstalled", "Service is not installed."),
            ["StrServiceStarted"]        = ("msgServiceStarted",      "Service started."),
            ["StrServiceStopped"]        = ("msgServiceStopped",      "Service stopped."),
            ["StrServiceError"]          = ("msgServiceError",        "Service operation failed. Run as administrator."),

            ["StrStatistics"]            = ("btnStatistics", "Statistics"),
            ["StrStatTotalEvents"]       = ("statTotalEvents", "Total Events"),
            ["StrStatPeakHour"]          = ("statPeakHour", "Peak Hour"),
            ["StrStatTopExtension"]      = ("statTopExtension", "Top Extension"),
            ["StrStatTopEvent"]          = ("statTopEvent", "Top Event"),
            ["StrStatActivityByHour"]    = ("statActivityByHour", "Activity by Hour"),
            ["StrStatByFileType"]        = ("statByFileType", "By File Type"),
            ["StrStatByEventType"]       = ("statByEventType", "By Event Type"),
            ["StrStatNoData"]            = ("statNoData", "No data"),
            ["StrStatTypes"]             = ("statTypes", "types"),
            ["StrStatEvents"]            = ("statEvents", "event(s)"),
            ["StrStatNoExtension"]       = ("statNoExtension", "(none)"),

            ["StrArchiveTitle"]          = ("archiveTitle", "Archived log files"),
            ["StrArchiveColName"]        = ("archiveColName", "Name"),
            ["StrArchiveColSize"]        = ("archiveColSize", "Size"),
            ["StrArchiveColDate"]        = ("archiveColDate", "Date"),
            ["StrArchiveDeleteSelected"] = ("archiveDeleteSelected", "Delete selected"),
            ["StrArchiveDeleteAll"]      = ("archiveDeleteAll", "Delete all"),
            ["StrArchiveNoFiles"]        = ("archiveNoFiles", "No archived files found."),
            ["StrArchiveConfirmDeleteSelected"] = ("archiveConfirmDeleteSelected", "Delete {0} selected file(s)?"),
            ["StrArchiveConfirmDeleteAll"]      = ("archiveConfirmDeleteAll", "Delete all {0} archived file(s)?"),
            ["StrArchiveDeleteError"]    = ("archiveDeleteError", "Some files could not be deleted:"),
            ["StrArchiveFileCount"]      = ("archiveFileCount", "{0} file(s)"),

            ["StrProfileTitle"]          = ("profileTitle", "Profile"),
            ["StrProfileNamePromptTitle"] = ("profileNamePromptTitle", "Profile name"),
            ["StrProfileNamePrompt"]     = ("profileNamePrompt", "Enter the name of the profile to save:"),
            ["StrProfileSaved"]          = ("profileSaved", "Profile '{0}' saved."),
            ["StrProfileNoProfiles"]     = ("profileNoProfiles", "No profiles available."),
            ["StrProfileSelectTitle"]    = ("profileSelectTitle", "Choose a profile"),
            ["StrProfileSelectPrompt"]   = ("profileSelectPrompt", "Select a profile to load:"),
            ["StrProfileLoaded"]         = ("profileLoaded", "Profile '{0}' loaded."),

            ["StrCancel"]                = ("btnCancel", "Cancel"),
            ["StrOK"]                    = ("btnOK", "OK"),

            ["MsgErrorSortLog"]          = ("msgErrorSortLog", "Error sorting log entries: "),

            ["StrEmailDefaultSubject"]   = ("emailDefaultSubject", "Folder Watchtower - Periodic Summary"),
            ["StrEmailDefaultBody"]      = ("emailDefaultBody", "Folder Watchtower periodic summary."),
        };

        /// <summary>
        /// strLang is a three-letter code and is matched case-sensitively. Any other value,
        /// including null or lowercase codes, falls to the default branch and uses the neutral
        /// resources.
        /// </summary>
        public Lang(string strLang)
        {
            // Only neutral cultures are used, so a regional variant such as fr-CA is never picked.
            // ResourceManager falls back from each of these cultures to the neutral resources when
            // a key has no translation.
            _culture = strLang switch
            {
                "FRA" => new CultureInfo("fr"),
                "DEU" => new CultureInfo("de"),
                "ESP" => new CultureInfo("es"),
                "ITA" => new CultureInfo("it"),
                "TUR" => new CultureInfo("tr"),
                _     => CultureInfo.InvariantCulture,
            };

            // The capacity is sized to the number of mappings, so filling the cache never needs a
            // resize.
            _cache = new Dictionary<string, string>(_mappings.Count);
            // Every string is resolved up front. Later property reads are dictionary lookups and
            // never touch the resources. GetString returns null when no resource in the fallback
            // chain has the key, and ?? then substitutes the mapped fallback. If the neutral
            // resources cannot be found at all, GetString throws here, so construction fails
            // instead of yielding empty text.
            foreach (var mapping in _mappings)
                _cache[mapping.Key] = _rm.GetString(mapping.Value.resKey, _culture) ?? mapping.Value.fallback;
        }

        // Localized strings cached at construction time

        private string Get(string propertyName)
            => _cache.TryGetValue(propertyName, out var v) ? v : "";

        /// <summary>
        /// Each property reads its own entry by nameof. Renaming a property without renaming its
        /// _mappings key makes it return "" silently, and the compiler gives no warning.
        /// </summary>
        public string StrStart                         => Get(nameof(StrStart));
        /// <summary>
        /// Every value returned is non-null. GetString yields either a string or null, and null is
        /// replaced by a fallback literal. Callers can therefore concatenate or compare the result
        /// without a null check.
        /// </summary>
        public string StrStop                          => Get(nameof(StrStop));
        /// <summary>
        /// The resource key here is the property name with Str swapped for btn. That pattern does
        /// not hold for all entries, so a property's key has to be found in _mappings and not
        /// guessed from the name.
        /// </summary>
        public string StrFolderToWatch                 => Get(nameof(StrFolderToWatch));
        public string StrWatchTo                       => Get(nameof(StrWatchTo));
        public string StrOpen                          => Get(nameof(StrOpen));
        public string StrLanguage                      => Get(nameof(StrLanguage));
        public string StrLogFile                       => Get(nameof(StrLogFile));
        public string StrOptions                       => Get(nameof(StrOptions));
        public string StrSave                          => Get(nameof(StrSave));
        public string StrAbout                         => Get(nameof(StrAbout));
        /// <summary>
        /// StrClose and StrExit read separate keys, btnClose and btnExit, so their texts can differ
        /// in each language.
        /// </summary>
        public string StrClose                         => Get(nameof(StrClose));
        public string StrExit                          => Get(nameof(StrExit));
        /// <summary>
        /// Like the other language-name labels, this resolves through the instance's culture. For
        /// Lang("DEU") the word comes from the de resources when they have it, not from resources
        /// in the language it names.
        /// </summary>
        public string StrEnglish                       => Get(nameof(StrEnglish));
        public string StrFrench                        => Get(nameof(StrFrench));
        public string StrDeutsch                       => Get(nameof(StrDeutsch));
        public string StrAdded                         => Get(nameof(StrAdded));
        public string StrDeleted                       => Get(nameof(StrDeleted));
        public string StrModified                      => Get(nameof(StrModified));
        public string StrRenamed                       => Get(nameof(StrRenamed));
        public string StrMonitorSubfolders             => Get(nameof(StrMonitorSubfolders));
        public string StrLastActions                   => Get(nameof(StrLastActions));
        /// <summary>
        /// Maps to groupBoxWatchFor. Resource prefixes such as groupBox, opt, lbl, checkBox,
        /// cHeader and tip follow the resource file's naming and differ from the property's Str
        /// prefix.
        /// </summary>
        public string StrWatchFor                      => Get(nameof(StrWatchFor));
        public string StrActivateLogFile               => Get(nameof(StrActivateLogFile));
        public string StrStartWhileRunning             => Get(nameof(StrStartWhileRunning));
        public string StrRunWindowsStartup             => Get(nameof(StrRunWindowsStartup));
        public string StrNotificationStartup           => Get(nameof(StrNotificationStartup));
        public string StrExcludeOptions                => Get(nameof(StrExcludeOptions));
        public string StrReadOnly                      => Get(nameof(StrReadOnly));
        public string StrHidden                        => Get(nameof(StrHidden));
        /// <summary>
        /// This reads optArchive, the file-attribute option, and is unrelated to the StrArchive
        /// texts further down that map to archive keys. Searching by the StrArchive prefix would
        /// match both groups.
        /// </summary>
        public string StrArchive                       => Get(nameof(StrArchive));
        public string StrTemporary                     => Get(nameof(StrTemporary));
        public string StrCompressed                    => Get(nameof(StrCompressed));
        public string StrSystem                        => Get(nameof(StrSystem));
        public string StrEncrypted                     => Get(nameof(StrEncrypted));
        public string StrOffline                       => Get(nameof(StrOffline));
        /// <summary>
        /// Last of the attribute labels from StrReadOnly onward. Each maps to an opt key with an
        /// empty fallback, so only a key missing from both the chosen culture and the neutral
        /// resources yields "".
        /// </summary>
        public string StrNotIndexed                    => Get(nameof(StrNotIndexed));
        public string StrExcludeMasks                  => Get(nameof(StrExcludeMasks));
        public string StrIncludeMasks                  => Get(nameof(StrIncludeMasks));
        public string StrUseSemicolon                  => Get(nameof(StrUseSemicolon));
        public string StrOpenLogFile                   => Get(nameof(StrOpenLogFile));
        public string StrClearLogFile                  => Get(nameof(StrClearLogFile));
        /// <summary>
        /// Reads checkBoxEnableEmail. The checkBox part exists only in the resource key, so
        /// searching the resource file for the property name finds nothing.
        /// </summary>
        public string StrEnableEmail                   => Get(nameof(StrEnableEmail));
        public string StrSMTP                          => Get(nameof(StrSMTP));
        public string StrSMTPHost                      => Get(nameof(StrSMTPHost));
        public string StrSMTPPort                      => Get(nameof(StrSMTPPort));
        public string StrSMTPUserName                  => Get(nameof(StrSMTPUserName));
        public string StrSMTPPassword                  => Get(nameof(StrSMTPPassword));
        public string StrFrom                          => Get(nameof(StrFrom));
        public string StrTo                            => Get(nameof(StrTo));
        public string StrMessage                       => Get(nameof(StrMessage));
        public string StrEveryHours                    => Get(nameof(StrEveryHours));
        public string StrHours                         => Get(nameof(StrHours));
        /// <summary>
        /// The property name and its resource key btnSendTesteMail share the same spelling. The
        /// dictionary key must keep exactly this spelling for the nameof lookup to find it.
        /// </summary>
        public string StrSendTesteMail                 => Get(nameof(StrSendTesteMail));
        /// <summary>
        /// This is the only entry in the first block with a non-empty fallback. If lblEmailTitle is
        /// missing from the fr resources but present in the neutral ones, Lang("FRA") returns the
        /// neutral text. Only when both lack it does "Email subject" appear.
        /// </summary>
        public string StrEmailTitle                    => Get(nameof(StrEmailTitle));
        /// <summary>
        /// The Strc entries label the columns of the event list.
        /// </summary>
        public string StrcDate                         => Get(nameof(StrcDate));
        /// <summary>
        /// Column headers resolve from cHeader keys with "" fallbacks, so a header whose key is
        /// missing everywhere shows empty text.
        /// </summary>
        public string StrcEventType                    => Get(nameof(StrcEventType));
        public string StrcDirectoryPath                => Get(nameof(StrcDirectoryPath));
        public string StrcFileName                     => Get(nameof(StrcFileName));
        public string StrcOldDirectoryPath             => Get(nameof(StrcOldDirectoryPath));
        public string StrcOldFileName                  => Get(nameof(StrcOldFileName));
        public string StrcFileAttributes               => Get(nameof(StrcFileAttributes));
        public string StrcComputerName                 => Get(nameof(StrcComputerName));
        public string StrcUserName                     => Get(nameof(StrcUserName));
        /// <summary>
        /// Reads msgEmailSubject with an empty fallback. StrEmailDefaultSubject is a separate entry
        /// that reads emailDefaultSubject and has an English fallback, so the two can resolve to
        /// different text.
        /// </summary>
        public string StrmsgEmailSubject               => Get(nameof(StrmsgEmailSubject));
        /// <summary>
        /// StrmsgEmailObject01 and StrmsgEmailObject02 read two distinct keys. One can be
        /// translated while the other falls back to the neutral text.
        /// </summary>
        public string StrmsgEmailObject01              => Get(nameof(StrmsgEmailObject01));
        public string StrmsgEmailObject02              => Get(nameof(StrmsgEmailObject02));
        /// <summary>
        /// The numbered error messages resolve independently. A gap or a missing translation in one
        /// does not affect the others.
        /// </summary>
        public string StrmsgError00                    => Get(nameof(StrmsgError00));
        public string StrmsgError01                    => Get(nameof(StrmsgError01));
        public string StrmsgError02                    => Get(nameof(StrmsgError02));
        public string StrmsgError03                    => Get(nameof(StrmsgError03));
        public string StrmsgError04                    => Get(nameof(StrmsgError04));
        public string StrmsgError05                    => Get(nameof(StrmsgError05));
        public string StrmsgError06                    => Get(nameof(StrmsgError06));
        public string StrmsgError07                    => Get(nameof(StrmsgError07));
        public string StrmsgError08                    => Get(nameof(StrmsgError08));
        public string StrmsgError09                    => Get(nameof(StrmsgError09));
        public string StrmsgError10                    => Get(nameof(StrmsgError10));
        public string StrmsgError11                    => Get(nameof(StrmsgError11));
        public string StrmsgError12                    => Get(nameof(StrmsgError12));
        public string StrmsgError13                    => Get(nameof(StrmsgError13));
        public string StrmsgError14                    => Get(nameof(StrmsgError14));
        /// <summary>
        /// The sixteen numbered entries run from 00 to 15, each reading the msgError key with the
        /// same number. The two digits are part of the dictionary key, so a name such as
        /// StrmsgError5 would not be found.
        /// </summary>
        public string StrmsgError15                    => Get(nameof(StrmsgError15));
        /// <summary>
        /// Keeps the lower-case link prefix inside the property name, and the dictionary key uses
        /// the same casing. The dictionary's default comparer is case-sensitive, so the casing must
        /// match nameof exactly.
        /// </summary>
        public string StrlinkLabelLicense              => Get(nameof(StrlinkLabelLicense));
        public string StrWebSite                       => Get(nameof(StrWebSite));
        public string StrmsgFolderWatch01              => Get(nameof(StrmsgFolderWatch01));
        public string StrmsgFolderWatch02              => Get(nameof(StrmsgFolderWatch02));
        /// <summary>
        /// From here the properties use a Msg or Tip prefix instead of Str. Get ignores the prefix
        /// and only needs the dictionary key to equal nameof.
        /// </summary>
        public string MsgErrorInitApp                  => Get(nameof(MsgErrorInitApp));
        /// <summary>
        /// Reads msgErrorSmtpPort, which is a different key from msgErrorSmtpPortRequired used by
        /// MsgErrorSmtpPortRequired, so the two port messages can carry different text.
        /// </summary>
        public string MsgErrorSmtpPort                 => Get(nameof(MsgErrorSmtpPort));
        public string MsgErrorEncrypt                  => Get(nameof(MsgErrorEncrypt));
        public string MsgErrorDecrypt                  => Get(nameof(MsgErrorDecrypt));
        public string MsgErrorLogRotation              => Get(nameof(MsgErrorLogRotation));
        /// <summary>
        /// Distinct from MsgErrorDecrypt. Each has its own key with a "" fallback, so a missing one
        /// shows empty text and never borrows the other's wording.
        /// </summary>
        public string MsgErrorDecryptPassword          => Get(nameof(MsgErrorDecryptPassword));
        public string MsgErrorLoadLog                  => Get(nameof(MsgErrorLoadLog));
        public string MsgErrorGeneric                  => Get(nameof(MsgErrorGeneric));
        public string MsgLogSaveStart                  => Get(nameof(MsgLogSaveStart));
        public string MsgErrorSaveOptions              => Get(nameof(MsgErrorSaveOptions));
        public string MsgErrorRegistry                 => Get(nameof(MsgErrorRegistry));
        public string MsgErrorOpenLink                 => Get(nameof(MsgErrorOpenLink));
        /// <summary>
        /// The four Required messages for host, port, sender and recipient each read their own key.
        /// None falls back to another, so each needs its own resource text.
        /// </summary>
        public string MsgErrorSmtpHostRequired         => Get(nameof(MsgErrorSmtpHostRequired));
        public string MsgErrorSmtpPortRequired         => Get(nameof(MsgErrorSmtpPortRequired));
        public string MsgErrorSmtpSenderRequired       => Get(nameof(MsgErrorSmtpSenderRequired));
        public string MsgErrorSmtpToRequired           => Get(nameof(MsgErrorSmtpToRequired));
        public string MsgErrorSmtpSendFailed           => Get(nameof(MsgErrorSmtpSendFailed));
        /// <summary>
        /// Uses a separate key from MsgSmtpSuccess, so the test result and the normal success
        /// message can be worded differently.
        /// </summary>
        public string MsgSmtpTestSuccess               => Get(nameof(MsgSmtpTestSuccess));
        public string MsgSmtpSuccess                   => Get(nameof(MsgSmtpSuccess));
        /// <summary>
        /// The exit confirmation's message and title are two entries. If a culture translates only
        /// one key, the other comes from the neutral resources, so one dialog can mix languages.
        /// </summary>
        public string MsgConfirmExit                   => Get(nameof(MsgConfirmExit));
        public string MsgConfirmExitTitle              => Get(nameof(MsgConfirmExitTitle));
        /// <summary>
        /// Tip entries read tip keys and, like the rest of this block, have "" fallbacks.
        /// </summary>
        public string TipMinimizeToTray                => Get(nameof(TipMinimizeToTray));
        public string TipExitApp                       => Get(nameof(TipExitApp));
        /// <summary>
        /// The service strings carry English fallbacks, so they still read sensibly when the
        /// resource files lack these keys.
        /// </summary>
        public string StrServiceStart                  => Get(nameof(StrServiceStart));
        /// <summary>
        /// Worked case: for Lang("ITA"), GetString("btnServiceStop", it) checks the it resources
        /// and then the neutral ones. Only a null from both makes this property return "Stop
        /// Service".
        /// </summary>
        public string StrServiceStop                   => Get(nameof(StrServiceStop));
        public string StrServiceNotInstalled           => Get(nameof(StrServiceNotInstalled));
        public string StrServiceStarted                => Get(nameof(StrServiceStarted));
        public string StrServiceStopped                => Get(nameof(StrServiceStopped));
        /// <summary>
        /// A resource text, when present, replaces the whole fallback sentence, so the shown
        /// wording is whatever the resource holds.
        /// </summary>
        public string StrServiceError                  => Get(nameof(StrServiceError));
        /// <summary>
        /// The statistics block carries English fallbacks like the service strings, so resources
        /// without the stat keys still give readable text.
        /// </summary>
        public string StrStatistics                   => Get(nameof(StrStatistics));
        public string StrStatTotalEvents              => Get(nameof(StrStatTotalEvents));
        public string StrStatPeakHour                 => Get(nameof(StrStatPeakHour));
        public string StrStatTopExtension             => Get(nameof(StrStatTopExtension));
        public string StrStatTopEvent                 => Get(nameof(StrStatTopEvent));
        public string StrStatActivityByHour           => Get(nameof(StrStatActivityByHour));
        public string StrStatByFileType               => Get(nameof(StrStatByFileType));
        public string StrStatByEventType              => Get(nameof(StrStatByEventType));
        public string StrStatNoData                   => Get(nameof(StrStatNoData));
        /// <summary>
        /// The fallback is a bare lower-case word with no {0}, so it is not a format string.
        /// Passing it to string.Format leaves the text unchanged.
        /// </summary>
        public string StrStatTypes                    => Get(nameof(StrStatTypes));
        public string StrStatEvents                   => Get(nameof(StrStatEvents));
        /// <summary>
        /// The fallback "(none)" keeps its parentheses. A resource text, when present, replaces it
        /// as a whole.
        /// </summary>
        public string StrStatNoExtension              => Get(nameof(StrStatNoExtension));
        /// <summary>
        /// The archive-window texts read archive keys, which carry no control-type prefix, unlike
        /// the btn, lbl and opt keys higher up.
        /// </summary>
        public string StrArchiveTitle                 => Get(nameof(StrArchiveTitle));
        public string StrArchiveColName               => Get(nameof(StrArchiveColName));
        public string StrArchiveColSize               => Get(nameof(StrArchiveColSize));
        public string StrArchiveColDate               => Get(nameof(StrArchiveColDate));
        /// <summary>
        /// Plain button text with no placeholder. It is distinct from
        /// StrArchiveConfirmDeleteSelected, whose text takes the count.
        /// </summary>
        public string StrArchiveDeleteSelected        => Get(nameof(StrArchiveDeleteSelected));
        public string StrArchiveDeleteAll            => Get(nameof(StrArchiveDeleteAll));
        public string StrArchiveNoFiles              => Get(nameof(StrArchiveNoFiles));
        /// <summary>
        /// This text holds a {0} placeholder for the file count. Callers must format it, and a
        /// translation without {0} drops the number.
        /// </summary>
        public string StrArchiveConfirmDeleteSelected => Get(nameof(StrArchiveConfirmDeleteSelected));
        /// <summary>
        /// This text also carries {0} for the count, and the same formatting rule applies.
        /// </summary>
        public string StrArchiveConfirmDeleteAll     => Get(nameof(StrArchiveConfirmDeleteAll));
        /// <summary>
        /// The fallback ends with a colon and has no placeholder, so file names are not formatted
        /// into it. Any detail is added outside this class.
        /// </summary>
        public string StrArchiveDeleteError           => Get(nameof(StrArchiveDeleteError));
        /// <summary>
        /// The {0} placeholder takes the number of archived files.
        /// </summary>
        public string StrArchiveFileCount             => Get(nameof(StrArchiveFileCount));
        public string StrProfileTitle                 => Get(nameof(StrProfileTitle));
        /// <summary>
        /// The name prompt uses two entries: this title and StrProfileNamePrompt for the body. Each
        /// is resolved separately, so they can come from different levels of the culture chain.
        /// </summary>
        public string StrProfileNamePromptTitle       => Get(nameof(StrProfileNamePromptTitle));
        public string StrProfileNamePrompt            => Get(nameof(StrProfileNamePrompt));
        /// <summary>
        /// The {0} placeholder takes the profile name.
        /// </summary>
        public string StrProfileSaved                 => Get(nameof(StrProfileSaved));
        public string StrProfileNoProfiles            => Get(nameof(StrProfileNoProfiles));
        /// <summary>
        /// Pairs with StrProfileSelectPrompt in the same way, one entry for the title and one for
        /// the body text.
        /// </summary>
        public string StrProfileSelectTitle           => Get(nameof(StrProfileSelectTitle));
        public string StrProfileSelectPrompt          => Get(nameof(StrProfileSelectPrompt));
        /// <summary>
        /// The {0} placeholder takes the profile name.
        /// </summary>
        public string StrProfileLoaded                => Get(nameof(StrProfileLoaded));
        /// <summary>
        /// Reads btnCancel with fallback "Cancel". The culture chain is tried first, so neutral
        /// resource text, if present, wins over this literal even when the chosen culture lacks the
        /// key.
        /// </summary>
        public string StrCancel                       => Get(nameof(StrCancel));
        public string StrOK                           => Get(nameof(StrOK));
        /// <summary>
        /// The fallback ends with ": " so that error detail can be appended directly after it.
        /// </summary>
        public string MsgErrorSortLog                  => Get(nameof(MsgErrorSortLog));
        /// <summary>
        /// Pairs with StrEmailDefaultBody. Each key falls back independently, so a culture can show
        /// a translated subject next to the English body text.
        /// </summary>
        public string StrEmailDefaultSubject           => Get(nameof(StrEmailDefaultSubject));
        /// <summary>
        /// Its fallback has no placeholder, so no count or name is formatted into the default body.
        /// </summary>
        public string StrEmailDefaultBody              => Get(nameof(StrEmailDefaultBody));
    }
}
