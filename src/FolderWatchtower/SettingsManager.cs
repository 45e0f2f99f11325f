/*
 * Loads and saves AppSettings as indented JSON and upgrades older data along the way. Load first
 * copies files from the legacy per-user folder, then reads settings.json. If that file is absent,
 * it parses the legacy XML, saves the result as JSON and returns it. Otherwise it returns
 * defaults. Save and SaveAsync write to a temporary file, copy it over the target, and rethrow on
 * failure after logging. ReadLanguage is a lighter read that skips migration and never throws.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace FolderWatchtower;

/// <summary>Reads and writes application settings (JSON format).</summary>
public static class SettingsManager
{
    /// <summary>
    /// A null naming policy keeps the C# property names unchanged in the JSON, so existing files
    /// rely on those exact names. With Never, every property is written, including default values.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonOptions = new()
    {
        WriteIndented = true,
        PropertyNamingPolicy = null,
        DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.Never
    };

    public static string GetSettingsPath() => AppPaths.SettingsJson;

    /// <summary>
    /// Loads settings from JSON. If JSON doesn't exist but legacy XML does,
    /// auto-migrates to JSON. If neither exists, returns defaults.
    /// Also migrates files from the old LocalAppData folder if needed.
    /// </summary>
    public static AppSettings Load()
    {
        // Runs before the existence check so that a settings.json copied from the legacy folder is
        // found on this same call.
        MigrateFromLegacyFolder();

        var jsonPath = GetSettingsPath();
        if (File.Exists(jsonPath))
        {
            try
            {
                var json = File.ReadAllText(jsonPath);
                // A file containing the JSON literal null deserializes to null and is replaced by
                // defaults.
                return JsonSerializer.Deserialize<AppSettings>(json, _jsonOptions) ?? new AppSettings();
            }
            catch (Exception ex)
            {
                // Unreadable or malformed JSON is logged and defaults are returned. The file on
                // disk is left untouched until the next Save.
                AppLogger.LogError("SettingsManager.Load", ex);
                return new AppSettings();
            }
        }

        // Migrate from legacy XML
        if (File.Exists(AppPaths.LegacySettingsXml))
        {
            try
            {
                var settings = MigrateFromXml(AppPaths.LegacySettingsXml);
                // Writes the migrated values as JSON, so later loads take the JSON branch. If this
                // save throws, the catch below logs it and Load falls through to defaults.
                Save(settings);
                AppLogger.LogDebug("Settings migrated from XML to JSON successfully.");
                return settings;
            }
            catch (Exception ex)
            {
                AppLogger.LogError("SettingsManager.MigrateFromXml", ex);
            }
        }

        return new AppSettings();
    }

    public static void Save(AppSettings settings)
    {
        var jsonPath = GetSettingsPath();
        // The temporary file sits beside settings.json. A failure during serialization or writing
        // leaves the existing settings.json unchanged.
        var tempPath = jsonPath + ".tmp";
        try
        {
            var json = JsonSerializer.Serialize(settings, _jsonOptions);
            File.WriteAllText(tempPath, json);
            // Copies rather than moves, overwriting the target. The temporary file is then deleted
            // separately.
            File.Copy(tempPath, jsonPath, overwrite: true);
            // A failed cleanup is ignored. A leftover .tmp file is overwritten by the next save.
            try { File.Delete(tempPath); } catch { }
        }
        catch (Exception ex)
        {
            AppLogger.LogError("SettingsManager.Save", ex);
            try { if (File.Exists(tempPath)) File.Delete(tempPath); } catch { }
            // Rethrows after logging and cleanup, so callers still see the failure. Load relies on
            // this to fall back to defaults after a failed migration.
            throw;
        }
    }

    public static async Task SaveAsync(AppSettings settings)
    {
        var jsonPath = GetSettingsPath();
        var tempPath = jsonPath + ".tmp";
        try
        {
            var json = JsonSerializer.Serialize(settings, _jsonOptions);
            // File I/O runs on the thread pool, so a UI caller's thread is not blocked during the
            // write and copy.
            await Task.Run(() => File.WriteAllText(tempPath, json));
            await Task.Run(() =>
            {
                File.Copy(tempPath, jsonPath, overwrite: true);
                try { File.Delete(tempPath); } catch { }
            });
        }
        catch (Exception ex)
        {
            AppLogger.LogError("SettingsManager.SaveAsync", ex);
            try { if (File.Exists(tempPath)) File.Delete(tempPath); } catch { }
            throw;
        }
    }

    /// <summary>Quick language-only read for resource dictionary selection at startup.</summary>
    public static string ReadLanguage()
    {
        // Does not call MigrateFromLegacyFolder, so a language stored only in the legacy folder is
        // not seen here.
        var jsonPath = GetSettingsPath();
        if (File.Exists(jsonPath))
        {
            try
            {
                var json = File.ReadAllText(jsonPath);
                var settings = JsonSerializer.Deserialize<AppSettings>(json, _jsonOptions);
                // A null result or a null Lang falls back to "ENG". A JSON parse error falls
                // through to the XML check.
                return settings?.Options.Lang ?? "ENG";
            }
            catch { }
        }

        if (File.Exists(AppPaths.LegacySettingsXml))
        {
            try
            {
                var doc = XDocument.Load(AppPaths.LegacySettingsXml);
                // Reads Settings/UCOption/Lang. An element that is present but empty returns an
                // empty string, not "ENG".
                var lang = doc.Root?.Element("UCOption")?.Element("Lang");
                if (lang is not null) return lang.Value;
            }
            catch { }
        }

        return "ENG";
    }

    // ---- migration helpers ----

    private static AppSettings MigrateFromXml(string xmlPath)
    {
        // Starts from defaults, so any element missing from the XML keeps its initializer value.
        var settings = new AppSettings();
        var doc = new XmlDocument();
        doc.Load(xmlPath);

        // Only direct children of each section are visited. Unknown element names fall through the
        // switch and are ignored.
        var watchNodes = doc.SelectNodes("/Settings/UCWatch/*");
        if (watchNodes is not null)
        {
            foreach (XmlNode node in watchNodes)
            {
                switch (node.Name)
                {
                    case "Add": settings.Watch.Add = ParseBool(node.InnerText, true); break;
                    case "Delete": settings.Watch.Delete = ParseBool(node.InnerText, true); break;
                    case "Modify": settings.Watch.Modify = ParseBool(node.InnerText, true); break;
                    case "Rename": settings.Watch.Rename = ParseBool(node.InnerText, true); break;
                    case "Subfolders": settings.Watch.Subfolders = ParseBool(node.InnerText, false); break;
                    case "MonitoredFolders":
                        // Clearing first makes the migrated list replace the default folder rather
                        // than add to it. If the element is present but empty, the list ends up
                        // empty.
                        settings.Watch.MonitoredFolders.Clear();
                        foreach (XmlNode f in node.ChildNodes)
                        {
                            // Blank or whitespace-only folder entries are skipped.
                            if (!string.IsNullOrWhiteSpace(f.InnerText))
                                settings.Watch.MonitoredFolders.Add(f.InnerText);
                        }
                        break;
                }
            }
        }

        // The fallback passed to ParseBool applies only when an element exists but does not parse.
        // Absent elements keep the class defaults.
        var optionNodes = doc.SelectNodes("/Settings/UCOption/*");
        if (optionNodes is not null)
        {
            foreach (XmlNode node in optionNodes)
            {
                switch (node.Name)
                {
                    case "ReadOnly": settings.Options.ReadOnly = ParseBool(node.InnerText, false); break;
                    case "Hidden": settings.Options.Hidden = ParseBool(node.InnerText, false); break;
                    case "Archive": settings.Options.Archive = ParseBool(node.InnerText, false); break;
                    case "Temporary": settings.Options.Temporary = ParseBool(node.InnerText, false); break;
                    case "Compressed": settings.Options.Compressed = ParseBool(node.InnerText, false); break;
                    case "System": settings.Options.System = ParseBool(node.InnerText, false); break;
                    case "Encrypted": settings.Options.Encrypted = ParseBool(node.InnerText, false); break;
                    case "Offline": settings.Options.Offline = ParseBool(node.InnerText, false); break;
                    case "NotIndexed": settings.Options.NotIndexed = ParseBool(node.InnerText, false); break;
                    case "ExcludeCheck": settings.Options.ExcludeCheck = ParseBool(node.InnerText, false); break;
                    case "IncludeCheck": settings.Options.IncludeCheck = ParseBool(node.InnerText, false); break;
                    case "Exclude": settings.Options.Exclude = node.InnerText; break;
                    case "Include": settings.Options.Include = node.InnerText; break;
                    case "LogToFile": settings.Options.LogToFile = ParseBool(node.InnerText, true); break;
                    case "RunAtStartup": settings.Options.RunAtStartup = ParseBool(node.InnerText, true); break;
                    case "Notification": settings.Options.Notification = ParseBool(node.InnerText, false); break;
                    case "StartWhileRunning": settings.Options.StartWhileRunning = ParseBool(node.InnerText, true); break;
                    case "Lang": settings.Options.Lang = node.InnerText; break;
                }
            }
        }

        var smtpNodes = doc.SelectNodes("/Settings/UCSMTP/*");
        if (smtpNodes is not null)
        {
            foreach (XmlNode node in smtpNodes)
            {
                switch (node.Name)
                {
                    case "EnableEmail": settings.Smtp.EnableEmail = ParseBool(node.InnerText, false); break;
                    case "Host": settings.Smtp.Host = node.InnerText; break;
                    case "Port": settings.Smtp.Port = node.InnerText; break;
                    case "UserName": settings.Smtp.UserName = node.InnerText; break;
                    case "Sender": settings.Smtp.Sender = node.InnerText; break;
                    case "To": settings.Smtp.To = node.InnerText; break;
                    case "Template": settings.Smtp.Template = node.InnerText; break;
                    // The XML element Interval2 maps to EveryHours, not to Interval.
                    case "Interval2": settings.Smtp.EveryHours = ParseBool(node.InnerText, true); break;
                    case "Interval": settings.Smtp.Interval = node.InnerText; break;
                }
            }
        }

        return settings;
    }

    /// <summary>
    /// bool.TryParse accepts "true" or "False" in any letter case, so "TRUE" gives true, while "1"
    /// or "yes" give defaultValue.
    /// </summary>
    private static bool ParseBool(string value, bool defaultValue = false)
    {
        return bool.TryParse(value, out var result) ? result : defaultValue;
    }

    /// <summary>
    /// Migrates settings files from the old LocalAppData folder to the new portable folder.
    /// Only copies files that don't already exist in the target folder.
    /// </summary>
    private static void MigrateFromLegacyFolder()
    {
        try
        {
            var oldFolder = AppPaths.LegacyAppFolder;
            if (!Directory.Exists(oldFolder)) return;
            // Skips the migration when both paths name the same folder, compared without regard to
            // case.
            if (string.Equals(oldFolder, AppPaths.AppFolder, StringComparison.OrdinalIgnoreCase)) return;

            var filesToMigrate = new[]
            {
                "settings.json", "UserSettings.xml", "monitoringLog.txt", ".smtpauth"
            };

            var copiedAny = false;
            foreach (var fileName in filesToMigrate)
            {
                var src = Path.Combine(oldFolder, fileName);
                var dst = Path.Combine(AppPaths.AppFolder, fileName);
                // Files are copied only when the destination does not exist yet, so newer data is
                // never overwritten. The source files are left in place.
                if (File.Exists(src) && !File.Exists(dst))
                {
                    File.Copy(src, dst);
                    copiedAny = true;
                }
            }

            if (copiedAny)
                AppLogger.LogDebug($"Settings migrated from legacy folder: {oldFolder} ? {AppPaths.AppFolder}");
        }
        catch (Exception ex)
        {
            // An error stops the loop, but files already copied stay copied. The error is logged
            // and Load carries on.
            AppLogger.LogError("SettingsManager.MigrateFromLegacyFolder", ex);
        }
    }
}
