using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace FolderWatchtower;

/// <summary>
/// Portable-aware, file-based configuration paths.
/// Reads 'portable.marker' file beside the executable to detect portable mode.
/// </summary>
public static class AppPaths
{
    private static readonly string _appFolder;
    public static bool IsPortable { get; }

    static AppPaths()
    {
        // Trailing separator is trimmed so the combined paths below have no doubled separator.
        var baseDir = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        // Portable mode: marker file beside the exe
        var markerPath = Path.Combine(baseDir, "portable.marker");
        // A marker file beside the executable keeps all data under a Data folder there instead of
        // the shared machine folder.
        if (File.Exists(markerPath))
        {
            IsPortable = true;
            _appFolder = Path.Combine(baseDir, "Data");
            if (!Directory.Exists(_appFolder))
                Directory.CreateDirectory(_appFolder);
        }
        else
        {
            // Installed mode: ProgramData ù accessible to all users
            IsPortable = false;
            _appFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "FolderWatchtower");

            // Permissions are only added when this call creates the folder; an existing folder
            // keeps whatever rules it already has.
            if (!Directory.Exists(_appFolder))
            {
                var dirInfo = Directory.CreateDirectory(_appFolder);

                // Grant the local Users group Modify permissions so non-admin users
                // can read and write log files without requiring Administrator privileges.
                try
                {
                    // A failure here leaves the folder created but readable only per its inherited
                    // rules; startup still continues.
                    var dirSec = dirInfo.GetAccessControl();
                    var usersGroup = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                    dirSec.AddAccessRule(new FileSystemAccessRule(
                        usersGroup,
                        FileSystemRights.Modify | FileSystemRights.Synchronize,
                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.None,
                        AccessControlType.Allow));
                    dirInfo.SetAccessControl(dirSec);
                }
                catch { /* non-fatal */ }
            }
        }
    }

    /// <summary>
    /// Fixed for the process lifetime, since the static constructor runs once.
    /// </summary>
    public static string AppFolder => _appFolder;
    public static string LogFile => Path.Combine(_appFolder, "monitoringLog.txt");
    public static string DebugLog => Path.Combine(_appFolder, "debug.log");
    public static string ErrorLog => Path.Combine(_appFolder, "error.log");
    public static string EmailDiagLog => Path.Combine(_appFolder, "emaildiag.log");
    public static string SettingsJson => Path.Combine(_appFolder, "settings.json");
    public static string LegacySettingsXml => Path.Combine(_appFolder, "UserSettings.xml");
    /// <summary>
    /// Holds the machine-scope DPAPI copy of the SMTP password written by CredentialStore.
    /// </summary>
    public static string SmtpPasswordFile => Path.Combine(_appFolder, ".smtpauth");

    // Keep legacy path for migration reference only
    public static string LegacyAppFolder =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                     "FolderWatchtower");
    /// <summary>
    /// Not created here; callers must create it before writing.
    /// </summary>
    public static string ArchiveFolder => Path.Combine(_appFolder, "Archive");
}
