/*
 * Lets a caller push one named setting, given as a string value, into a settings page.
 */
namespace FolderWatchtower;

public interface ISettingsPage
{
    void SetSetting(string settingName, string settingValue);
}
