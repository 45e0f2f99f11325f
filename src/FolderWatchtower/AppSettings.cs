/*
 * Holds the settings object graph that SettingsManager saves as JSON and fills from the legacy XML
 * file. Every property has an initializer, so a new instance carries usable defaults for any value
 * that a loaded file leaves out.
 */
using System.Collections.Generic;

namespace FolderWatchtower;

public class AppSettings
{
    /// <summary>
    /// The sections are created eagerly, so callers can read settings.Watch, settings.Options and
    /// settings.Smtp without null checks.
    /// </summary>
    public WatchSettings Watch { get; set; } = new();
    public OptionSettings Options { get; set; } = new();
    public SmtpSettings Smtp { get; set; } = new();
}

public class WatchSettings
{
    public bool Add { get; set; } = true;
    public bool Delete { get; set; } = true;
    public bool Modify { get; set; } = true;
    public bool Rename { get; set; } = true;
    public bool Subfolders { get; set; } = false;
    /// <summary>
    /// Defaults to a single folder. The XML migration clears this list before adding the migrated
    /// entries.
    /// </summary>
    public List<string> MonitoredFolders { get; set; } = new() { "C:\\Temp" };
}

public class OptionSettings
{
    public bool ReadOnly { get; set; } = false;
    public bool Hidden { get; set; } = false;
    public bool Archive { get; set; } = false;
    public bool Temporary { get; set; } = false;
    public bool Compressed { get; set; } = false;
    public bool System { get; set; } = false;
    public bool Encrypted { get; set; } = false;
    public bool Offline { get; set; } = false;
    public bool NotIndexed { get; set; } = false;
    public bool ExcludeCheck { get; set; } = false;
    public bool IncludeCheck { get; set; } = false;
    /// <summary>
    /// Exclude and Include hold raw strings. Nothing in these types parses or checks them.
    /// </summary>
    public string Exclude { get; set; } = "";
    public string Include { get; set; } = "";
    public bool LogToFile { get; set; } = true;
    public bool RunAtStartup { get; set; } = true;
    public bool Notification { get; set; } = true;
    public bool StartWhileRunning { get; set; } = false;
    public string Lang { get; set; } = "ENG";
}

public class SmtpSettings
{
    public bool EnableEmail { get; set; } = false;
    public string Host { get; set; } = "";
    /// <summary>
    /// The port is kept as text. EmailService.ValidateSettings accepts it only if it parses to an
    /// integer from 1 to 65535.
    /// </summary>
    public string Port { get; set; } = "";
    public string UserName { get; set; } = "";
    public string Sender { get; set; } = "";
    public string To { get; set; } = "";
    public string EmailTitle { get; set; } = "Multi Folder Watch email";
    public string Template { get; set; } = "Multi Folder Watch email : Summary of file changes." + System.Environment.NewLine + " The log file is attached.";
    public bool EveryHours { get; set; } = false;
    public string Interval { get; set; } = "";
    /// <summary>
    /// The XML migration never sets IntervalMinutes, so migrated settings keep 60.
    /// </summary>
    public int IntervalMinutes { get; set; } = 60;
}
