/*
 * Watches a set of folders with FileSystemWatcher and turns their events into semicolon-separated
 * log lines plus a FileEventLogged notification. Each raw event passes an event-type switch, an
 * internal-file check and the extension filters, then is debounced by event type and path. When
 * its 500 ms timer fires, ProcessEvent applies the attribute filter, gathers attributes and a
 * computer and user name, appends to the shared log file and raises the event. Start calls Stop
 * and then CacheFilterSettings before building watchers, and the subfolder option from Configure
 * only reaches watchers built afterwards. Watcher errors rebuild the failing watcher under the
 * same lock that Stop takes.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.InteropServices;

namespace FolderWatchtower;

/// <summary>
/// Carries one logged file event. The old-path parts are empty strings for every event type except
/// renames.
/// </summary>
public class FileEventArgs : EventArgs
{
    public DateTime Timestamp { get; }
    public string EventType { get; }
    public string DirectoryPath { get; }
    public string FileName { get; }
    public string OldDirectoryPath { get; }
    public string OldFileName { get; }
    public string FileAttributes { get; }
    public string ComputerName { get; }
    public string UserName { get; }
    public string LogLine { get; }

    public FileEventArgs(
        DateTime timestamp,
        string eventType,
        string directoryPath,
        string fileName,
        string oldDirectoryPath,
        string oldFileName,
        string fileAttributes,
        string computerName,
        string userName)
    {
        Timestamp = timestamp;
        EventType = eventType;
        DirectoryPath = directoryPath;
        FileName = fileName;
        OldDirectoryPath = oldDirectoryPath;
        OldFileName = oldFileName;
        FileAttributes = fileAttributes;
        ComputerName = computerName;
        UserName = userName;
        // Fields are joined with ';' in constructor order, and the timestamp uses the current
        // culture's default DateTime format. A path that contains ';' therefore adds extra fields
        // to the line.
        LogLine = $"{timestamp};{eventType};{directoryPath};{fileName};{oldDirectoryPath};{oldFileName};{fileAttributes};{computerName};{userName}";
    }
}

public sealed class WatchService : IDisposable
{
    /// <summary>
    /// Guarded by locking the list itself, because watcher-error recovery runs on another thread
    /// and swaps entries.
    /// </summary>
    private readonly List<FileSystemWatcher> _watchers = new();
    /// <summary>
    /// Holds one pending timer per "eventType|fullPath" key; a repeat of the same key resets that
    /// timer instead of adding a new one.
    /// </summary>
    private readonly ConcurrentDictionary<string, System.Threading.Timer> _debounceTimers = new();
    private readonly IFileFilter _fileFilter;

    /// <summary>
    /// An event is logged only after 500 ms pass with no further event of the same type on the same
    /// path.
    /// </summary>
    private const int DebounceDelayMs = 500;

    // Cached filter state — refreshed by CacheFilterSettings()
    private bool _excludeEnabled;
    private bool _includeEnabled;
    private bool _includeSubfolders;
    /// <summary>
    /// Case-insensitive and stored without dot or asterisk, so "TXT" in the settings matches
    /// "a.txt".
    /// </summary>
    private HashSet<string> _excludeExtensions = new(StringComparer.OrdinalIgnoreCase);
    private HashSet<string> _includeExtensions = new(StringComparer.OrdinalIgnoreCase);

    // Cached event filter + attribute filter state — refreshed by CacheFilterSettings()
    private AttributeFilterSnapshot _attributeFilter = new();
    /// <summary>
    /// The handlers read these switches at event time, so Configure changes take effect at once.
    /// The subfolder flag, by contrast, is read only when a watcher is built.
    /// </summary>
    private bool _watchCreated = true;
    private bool _watchDeleted = true;
    private bool _watchChanged = true;
    private bool _watchRenamed = true;

    public WatchService(IFileFilter fileFilter)
    {
        _fileFilter = fileFilter;
    }

    public bool IsMonitoring { get; private set; }

    public event EventHandler<FileEventArgs>? FileEventLogged;
    public event EventHandler<string>? MonitoringError;

    // ── Public API ──────────────────────────────────────────────────────────

    public void Configure(bool watchCreated, bool watchDeleted, bool watchChanged, bool watchRenamed, bool includeSubfolders)
    {
        _watchCreated = watchCreated;
        _watchDeleted = watchDeleted;
        _watchChanged = watchChanged;
        _watchRenamed = watchRenamed;
        _includeSubfolders = includeSubfolders;
    }

    /// <summary>
    /// Copies the filter settings into fields so the handlers never query IFileFilter for each
    /// event; call it again to pick up changed settings while monitoring.
    /// </summary>
    public void CacheFilterSettings()
    {
        var (excludeEnabled, excludeExtStr) = _fileFilter.GetExcludeFilter();
        var (includeEnabled, includeExtStr) = _fileFilter.GetIncludeFilter();

        _excludeEnabled = excludeEnabled;
        _includeEnabled = includeEnabled;
        // A disabled filter gets an empty set, and PassesExtensionFilters also checks the enabled
        // flag before using the set.
        _excludeExtensions = _excludeEnabled ? ParseExtensions(excludeExtStr) : new(StringComparer.OrdinalIgnoreCase);
        _includeExtensions = _includeEnabled ? ParseExtensions(includeExtStr) : new(StringComparer.OrdinalIgnoreCase);
        _attributeFilter = _fileFilter.GetAttributeFilterSnapshot();
    }

    public void Start(IEnumerable<string> folderPaths)
    {
        // Stopping first means a second Start replaces all watchers and drops pending debounced
        // events instead of running duplicate watchers.
        Stop();
        CacheFilterSettings();

        foreach (var folderPath in folderPaths)
        {
            if (string.IsNullOrWhiteSpace(folderPath)) continue;

            // UNC paths skip the existence check and go straight to watcher creation; an
            // unreachable share then fails into the catch below.
            bool isUnc = folderPath.StartsWith(@"\\");
            if (!isUnc && !Directory.Exists(folderPath))
            {
                AppLogger.LogEmail($"[WATCH] Skipped local folder (does not exist): {folderPath}");
                MonitoringError?.Invoke(this, folderPath);
                continue;
            }

            FileSystemWatcher? watcher = null;
            try
            {
                watcher = CreateWatcher(folderPath);
                watcher.EnableRaisingEvents = true;
                lock (_watchers) _watchers.Add(watcher);
                AppLogger.LogEmail($"[WATCH] Monitoring started: {folderPath} (UNC={isUnc})");
            }
            catch (Exception ex)
            {
                watcher?.Dispose();
                AppLogger.LogEmail($"[WATCH] FAILED to create watcher for: {folderPath} — {ex.GetType().Name}: {ex.Message}");
                AppLogger.LogError("WatchService.Start", ex);
                MonitoringError?.Invoke(this, folderPath);
            }
        }

        // True when at least one folder got a watcher; if every folder failed, monitoring stays
        // off.
        IsMonitoring = _watchers.Count > 0;
        AppLogger.LogEmail($"[WATCH] Start complete. Active watchers: {_watchers.Count}, IsMonitoring={IsMonitoring}");
    }

    /// <summary>
    /// Does nothing unless monitoring is on. Creation errors reach the caller, and the watcher is
    /// disposed if enabling it fails. The folder is not checked against folders already being
    /// watched.
    /// </summary>
    public void AddFolder(string folderPath)
    {
        if (!IsMonitoring) return;

        var watcher = CreateWatcher(folderPath);
        try { watcher.EnableRaisingEvents = true; }
        catch { watcher.Dispose(); throw; }
        lock (_watchers) _watchers.Add(watcher);
    }

    public void Stop()
    {
        // The list is locked because a watcher error on a pool thread also replaces entries.
        lock (_watchers)
        {
            foreach (var watcher in _watchers)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
            }
            _watchers.Clear();
        }

        // Disposing the timers discards events that are still waiting out their debounce delay.
        foreach (var timer in _debounceTimers.Values)
            timer.Dispose();
        _debounceTimers.Clear();

        IsMonitoring = false;
    }

    public void Dispose() => Stop();

    // ── Watcher Setup ───────────────────────────────────────────────────────

    private FileSystemWatcher CreateWatcher(string folderPath)
    {
        // The "*" filter admits every name, and all filtering happens in the handlers. The
        // 65536-byte buffer holds more queued notifications before the watcher overflows and
        // raises Error.
        var watcher = new FileSystemWatcher
        {
            Path = folderPath,
            IncludeSubdirectories = _includeSubfolders,
            Filter = "*",
            NotifyFilter = NotifyFilters.FileName
                         | NotifyFilters.DirectoryName
                         | NotifyFilters.Attributes
                         | NotifyFilters.LastWrite,
            InternalBufferSize = 65536
        };

        // All watchers share these handlers, so the handlers run concurrently on pool threads for
        // every watched folder.
        watcher.Created += OnCreated;
        watcher.Deleted += OnDeleted;
        watcher.Changed += OnChanged;
        watcher.Renamed += OnRenamed;
        watcher.Error += OnWatcherError;

        return watcher;
    }

    // ── Event Handlers ──────────────────────────────────────────────────────

    private void OnCreated(object sender, FileSystemEventArgs e)
    {
        if (!_watchCreated) return;
        // Cheap checks run first: the event switch, then the internal-file check, then the
        // extension filters. Attribute filtering waits until after the debounce.
        if (IsInternalFile(e.FullPath) || !PassesExtensionFilters(e.FullPath)) return;
        Debounce("Created", e.FullPath);
    }

    private void OnDeleted(object sender, FileSystemEventArgs e)
    {
        if (!_watchDeleted) return;
        if (IsInternalFile(e.FullPath) || !PassesExtensionFilters(e.FullPath)) return;
        Debounce("Deleted", e.FullPath);
    }

    private void OnChanged(object sender, FileSystemEventArgs e)
    {
        if (!_watchChanged) return;
        if (IsInternalFile(e.FullPath) || !PassesExtensionFilters(e.FullPath)) return;
        Debounce("Changed", e.FullPath);
    }

    private void OnRenamed(object sender, RenamedEventArgs e)
    {
        if (!_watchRenamed) return;
        // Only the new path is filtered. With tmp excluded, renaming a.tmp to a.txt is still
        // logged.
        if (IsInternalFile(e.FullPath) || !PassesExtensionFilters(e.FullPath)) return;
        Debounce("Renamed", e.FullPath, e.OldFullPath);
    }

    /// <summary>
    /// Logs the failure, then replaces the failing watcher with a fresh one for the same path. No
    /// replacement is made if Stop already removed the watcher or a local folder no longer exists.
    /// </summary>
    private void OnWatcherError(object sender, ErrorEventArgs e)
    {
        var ex = e.GetException();
        AppLogger.LogError("WatchService.WatcherError", ex);

        var watcherPath = sender is FileSystemWatcher w ? w.Path : "unknown";
        AppLogger.LogEmail($"[WATCH] Watcher error on '{watcherPath}': {ex.GetType().Name}: {ex.Message}");

        // Attempt to recover a watcher that lost its connection
        if (sender is FileSystemWatcher watcher)
        {
            var path = watcher.Path;
            FileSystemWatcher? newWatcher = null;
            // Holding the list lock keeps Stop from clearing and disposing the list in the middle
            // of the swap.
            lock (_watchers)
            try
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
                // A watcher that Stop has already removed is not recreated.
                if (!_watchers.Remove(watcher)) return;

                // Recreate watcher for UNC paths or folders that still exist
                if (path.StartsWith(@"\\") || path.StartsWith(@"\\?\UNC\", StringComparison.OrdinalIgnoreCase) || Directory.Exists(path))
                {
                    // The new watcher reads the current subfolder flag, which may differ from the
                    // flag the failed watcher was built with.
                    newWatcher = CreateWatcher(path);
                    newWatcher.EnableRaisingEvents = true;
                    _watchers.Add(newWatcher);
                    AppLogger.LogEmail($"[WATCH] Recovered watcher for: {path}");
                }
                else
                {
                    AppLogger.LogEmail($"[WATCH] Cannot recover watcher — folder gone: {path}");
                }
            }
            catch (Exception recoveryEx)
            {
                newWatcher?.Dispose();
                AppLogger.LogEmail($"[WATCH] Recovery failed for '{path}': {recoveryEx.GetType().Name}: {recoveryEx.Message}");
                AppLogger.LogError("WatchService.WatcherError.Recovery", recoveryEx);
            }
        }
    }

    // ── Debouncing ──────────────────────────────────────────────────────────

    private void Debounce(string eventType, string filePath, string? oldPath = null)
    {
        // The event type is part of the key, so a Created and a Changed on the same file are
        // debounced separately and both are logged.
        var key = $"{eventType}|{filePath}";

        _debounceTimers.AddOrUpdate(
            key,
            _ =>
            {
                // One-shot timer: due in 500 ms with an Infinite period, so it fires once unless
                // Change pushes it back.
                var timer = new System.Threading.Timer(
                    _ =>
                    {
                        // The entry is removed before processing, so an event arriving
                        // meanwhile starts a new timer and is logged too.
                        if (_debounceTimers.TryRemove(key, out var t))
                            t.Dispose();
                        // Runs on a thread-pool timer thread with the values captured when the
                        // timer was created. If the same new path is renamed to again within the
                        // window, the first old path is the one logged.
                        ProcessEvent(eventType, filePath, oldPath);
                    },
                    null,
                    DebounceDelayMs,
                    System.Threading.Timeout.Infinite);
                return timer;
            },
            (_, existing) =>
            {
                // Restarts the 500 ms countdown. For example, writes at 0, 300 and 600 ms produce
                // one log entry at about 1100 ms.
                existing.Change(DebounceDelayMs, System.Threading.Timeout.Infinite);
                return existing;
            });
    }

    // ── Logging ─────────────────────────────────────────────────────────────

    private async void ProcessEvent(string eventType, string filePath, string? oldPath)
    {
        // This method is async void, so every exception must be caught here; none can reach a
        // caller.
        try
        {
            // "Deleted" events fire after the file is gone, so skip the attribute
            // lookup and let them bypass attribute filtering.
            string fileAttributes;
            if (eventType == "Deleted")
            {
                fileAttributes = "-1";
            }
            else
            {
                // Uses the snapshot taken by CacheFilterSettings, not the live settings.
                if (!_attributeFilter.Passes(filePath))
                    return; // silently exclude — filtered by attribute settings

                try
                {
                    // Gives flags enum text such as "ReadOnly, Archive". If the file vanished
                    // during the delay, the lookup throws and "-1" is logged instead.
                    fileAttributes = new FileInfo(filePath).Attributes.ToString();
                }
                catch
                {
                    fileAttributes = "-1";
                }
            }

            // For example, C:\data\a.txt gives the name "a.txt" and the directory "C:\data". A
            // root path has no directory, so its directory is "".
            var fileName = string.IsNullOrEmpty(filePath) ? "" : Path.GetFileName(filePath) ?? "";
            var dirPath = string.IsNullOrEmpty(filePath) ? "" : Path.GetDirectoryName(filePath) ?? "";
            var oldFileName = string.IsNullOrEmpty(oldPath) ? "" : Path.GetFileName(oldPath) ?? "";
            var oldDirPath = string.IsNullOrEmpty(oldPath) ? "" : Path.GetDirectoryName(oldPath) ?? "";
            // Computed for every event; for local paths this enumerates network sessions each
            // time.
            var (computerName, userName) = GetComputerAndUserName(filePath);
            var timestamp = DateTime.Now;

            var args = new FileEventArgs(timestamp, eventType, dirPath, fileName, oldDirPath, oldFileName, fileAttributes, computerName, userName);

            // The file I/O moves to the thread pool. An exception from it is rethrown by the await
            // and logged below, and FileEventLogged is then not raised.
            await Task.Run(() => WriteLogLine(args.LogLine));

            // Raised only after the line was written or its IOException was logged.
            FileEventLogged?.Invoke(this, args);
        }
        catch (Exception ex)
        {
            AppLogger.LogError("WatchService.ProcessEvent", ex);
        }
    }

    /// <summary>
    /// Static, so writers from every WatchService instance in the process queue up on the one log
    /// file.
    /// </summary>
    private static readonly object _logLock = new();
    private const long MaxLogFileSize = 5 * 1024 * 1024; // 5 MB

    private void WriteLogLine(string logLine)
    {
        lock (_logLock)
        {
            try
            {
                var fi = new FileInfo(AppPaths.LogFile);
                // Rotation happens before the write once the file exceeds 5,242,880 bytes, so the
                // file can grow past the limit by one line.
                if (fi.Exists && fi.Length > MaxLogFileSize)
                    RotateLogFile(AppPaths.LogFile);

                // FileShare.ReadWrite lets other readers and writers keep the file open while this
                // append runs.
                using var fs = new FileStream(AppPaths.LogFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                using var sw = new StreamWriter(fs);
                sw.WriteLine(logLine);
            }
            catch (IOException ex)
            {
                // Only IOException is handled here; other exceptions, such as access denied,
                // propagate to the catch in ProcessEvent.
                AppLogger.LogError("WatchService.WriteLogLine", ex);
            }
        }
    }

    private static void RotateLogFile(string logFilePath)
    {
        try
        {
            Directory.CreateDirectory(AppPaths.ArchiveFolder);
            // Archive names have one-second resolution. A second rotation within the same second
            // makes File.Move throw; the error is logged and appending continues to the file that
            // was not rotated.
            var archiveName = $"monitoringLog_{DateTime.Now:yyyyMMdd_HHmmss}.txt";
            var archivePath = Path.Combine(AppPaths.ArchiveFolder, archiveName);
            File.Move(logFilePath, archivePath);
        }
        catch (Exception ex)
        {
            AppLogger.LogError("WatchService.RotateLogFile", ex);
        }
    }

    // ── Internal File Filtering ─────────────────────────────────────────────

    // Exact file names that must never be reported as a monitored change.
    private static readonly HashSet<string> InternalFiles = new(StringComparer.OrdinalIgnoreCase)
    {
        "monitoringLog.txt",
        "debug.log",
        "error.log",
        "emaildiag.log",
        "settings.json",
        "settings.json.tmp",
        "settings.json.bak",
        "UserSettings.xml",
        ".smtpauth",
    };

    /// <summary>
    /// True for any path whose file name is in InternalFiles, whatever folder it is in. Also true
    /// when the path's directory starts with the application folder path, compared
    /// case-insensitively.
    /// </summary>
    private static bool IsInternalFile(string filePath)
    {
        var fileName = Path.GetFileName(filePath);
        // A path ending in a separator has no file name and is never treated as internal.
        if (string.IsNullOrEmpty(fileName)) return false;

        if (InternalFiles.Contains(fileName)) return true;

        // Anything written under the data folder is internal.
        var dir = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(dir) &&
            dir.StartsWith(AppPaths.AppFolder, StringComparison.OrdinalIgnoreCase))
            return true;

        return false;
    }

    // ── Extension Filtering ─────────────────────────────────────────────────

    private bool PassesExtensionFilters(string filePath)
    {
        // "Exclude" = blacklist: drop the event if the extension is listed
        if (_excludeEnabled && MatchesExtension(filePath, _excludeExtensions))
            return false;

        // "Include" = whitelist: only allow events whose extension is listed
        if (_includeEnabled && !MatchesExtension(filePath, _includeExtensions))
            return false;

        return true;
    }

    /// <summary>
    /// Only the last extension counts: "a.tar.gz" matches "gz" but not "tar.gz". A file with no
    /// extension gives "", which never matches because ParseExtensions drops empty entries. Such a
    /// file therefore fails an enabled include list.
    /// </summary>
    private static bool MatchesExtension(string filePath, HashSet<string> extensions)
    {
        var ext = Path.GetExtension(filePath).TrimStart('.');
        return extensions.Contains(ext);
    }

    /// <summary>
    /// Splits on ';', trims spaces, then strips leading '*' and '.' and drops empty parts. For
    /// example, "*.txt; .Log ;pdf;;" yields {txt, Log, pdf}.
    /// </summary>
    private static HashSet<string> ParseExtensions(string semicolonSeparated)
    {
        var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var parts = semicolonSeparated.Split(';').Select(p => p.Trim());
        foreach (var part in parts)
        {
            var ext = part.TrimStart('*').TrimStart('.');
            if (!string.IsNullOrEmpty(ext))
                set.Add(ext);
        }
        return set;
    }

    // ── Computer & User Name ───────────────────────────────────────────────

    private const int NERR_Success = 0;

    /// <summary>
    /// Level 10 returns SESSION_INFO_10 records describing the SMB sessions open to this machine.
    /// </summary>
    [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
    private static extern int NetSessionEnum(
        string? serverName, string? uncClientName, string? userName,
        int level, out nint bufPtr, int prefMaxLen,
        out int entriesRead, out int totalEntries, ref int resumeHandle);

    /// <summary>
    /// Frees the buffer that NetSessionEnum allocates; it is called in the finally of
    /// GetActiveNetworkSession.
    /// </summary>
    [DllImport("netapi32.dll")]
    private static extern int NetApiBufferFree(nint buffer);

    /// <summary>
    /// The field order and Unicode strings match the native level-10 record, so PtrToStructure can
    /// read each entry.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct SESSION_INFO_10
    {
        public string sesi10_cname;
        public string sesi10_username;
        public uint sesi10_time;
        public uint sesi10_idle_time;
    }

    /// <summary>
    /// For a UNC path, returns the server taken from the path with an empty user;
    /// \\fs01\share\a.txt gives ("FS01", ""). Local paths use the most recently active network
    /// session, or failing that the local machine and user name.
    /// </summary>
    private static (string computerName, string userName) GetComputerAndUserName(string filePath)
    {
        try
        {
            // If file is on a UNC path, extract the server name from the path itself
            if (filePath.StartsWith(@"\\"))
            {
                var parts = filePath.TrimStart('\\').Split('\\');
                if (parts.Length > 0 && !string.IsNullOrEmpty(parts[0]))
                    return (parts[0].ToUpper(), "");
            }

            // Query active sessions on the local machine (requires SERVER service)
            var result = GetActiveNetworkSession();
            // The chosen session does not depend on filePath. It names the least idle client, not
            // necessarily the one that touched the file.
            if (result is not null)
                return result.Value;
        }
        catch
        {
            // SERVER service not running or insufficient permissions — fall through
        }

        // Fallback: local machine info
        return (Environment.MachineName, Environment.UserName);
    }

    /// <summary>
    /// Returns null when the call fails, reports no sessions, or no session has a client name. The
    /// native buffer is freed in every case.
    /// </summary>
    private static (string computerName, string userName)? GetActiveNetworkSession()
    {
        var buf = IntPtr.Zero;
        try
        {
            var resumeHandle = 0;
            // A prefMaxLen of -1 asks for all entries in one buffer. Any nonzero status, including
            // a more-data result, gives null.
            if (NetSessionEnum(null, null, null, 10, out buf, -1,
                out var entriesRead, out _, ref resumeHandle) != NERR_Success || entriesRead == 0)
                return null;

            // Entries lie back to back, so the loop advances by the marshalled size of the struct.
            var sessionSize = Marshal.SizeOf<SESSION_INFO_10>();
            var current = buf;
            string? bestClient = null;
            string? bestUser = null;
            var lowestIdleTime = uint.MaxValue;

            for (var i = 0; i < entriesRead; i++)
            {
                var info = Marshal.PtrToStructure<SESSION_INFO_10>(current);
                // Strict less-than keeps the first entry among equal idle times; entries without a
                // client name are skipped.
                if (info.sesi10_idle_time < lowestIdleTime && !string.IsNullOrEmpty(info.sesi10_cname))
                {
                    lowestIdleTime = info.sesi10_idle_time;
                    // Client names can arrive with leading backslashes; "\\pc7" becomes "PC7".
                    bestClient = info.sesi10_cname.TrimStart('\\').ToUpper();
                    bestUser = info.sesi10_username ?? "";
                }
                current = IntPtr.Add(current, sessionSize);
            }

            return bestClient is not null ? (bestClient, bestUser ?? "") : null;
        }
        catch
        {
            return null;
        }
        finally
        {
            if (buf != IntPtr.Zero)
                NetApiBufferFree(buf);
        }
    }
}
