using System.Text.Json;

namespace FolderWatchtower
{
    /// <summary>
    /// Watch profile configuration that can be saved/loaded as JSON.
    /// Stores all settings: Include/Exclude filters, event options, and monitored folders.
    /// </summary>
    public class WatchProfile
    {
        // Event options
        public bool Add { get; set; }
        public bool Delete { get; set; }
        public bool Modify { get; set; }
        public bool Rename { get; set; }
        public bool Subfolders { get; set; }

        // Filters
        public bool ExcludeCheck { get; set; }
        public bool IncludeCheck { get; set; }
        public string Exclude { get; set; } = "";
        public string Include { get; set; } = "";

        // Monitored folders
        public List<string> MonitoredFolders { get; set; } = new List<string>();
    }

    /// <summary>
    /// Manages watch profiles: save/load/list from the Profiles subfolder.
    /// </summary>
    public static class WatchProfileManager
    {
        /// <summary>Gets the profiles directory path</summary>
        public static string ProfilesFolder => Path.Combine(AppPaths.AppFolder, "Profiles");

        /// <summary>Saves a profile to a JSON file</summary>
        public static void SaveProfile(string profileName, WatchProfile profile)
        {
            // WriteAllText does not create missing folders; this call is a no-op when the folder
            // exists.
            Directory.CreateDirectory(ProfilesFolder);
            // ListProfiles strips this ".json" suffix to recover the name.
            string path = Path.Combine(ProfilesFolder, $"{profileName}.json");
            string json = JsonSerializer.Serialize(profile, new JsonSerializerOptions { WriteIndented = true });
            // Overwrites any existing profile of the same name.
            File.WriteAllText(path, json);
        }

        /// <summary>Loads a profile from a JSON file</summary>
        public static WatchProfile? LoadProfile(string profileName)
        {
            string path = Path.Combine(ProfilesFolder, $"{profileName}.json");
            // A missing profile yields null rather than an exception.
            if (!File.Exists(path)) return null;
            string json = File.ReadAllText(path);
            // Keys absent from the file keep the defaults: empty masks and an empty folder list.
            return JsonSerializer.Deserialize<WatchProfile>(json);
        }

        /// <summary>Lists all profile names (without extension)</summary>
        public static List<string> ListProfiles()
        {
            // Ensures a first run returns an empty list instead of throwing.
            Directory.CreateDirectory(ProfilesFolder);
            return Directory.GetFiles(ProfilesFolder, "*.json")
                .Select(f => Path.GetFileNameWithoutExtension(f))
                .ToList();
        }
    }
}
