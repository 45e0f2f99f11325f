/*
 * Supplies filter settings to a watcher: a per-path attribute check, exclude and include extension
 * lists each paired with an enabled flag, and an attribute snapshot.
 */
namespace FolderWatchtower;

public interface IFileFilter
{
    bool CheckFileAttributes(string filePath);
    (bool enabled, string extensions) GetExcludeFilter();
    (bool enabled, string extensions) GetIncludeFilter();
    AttributeFilterSnapshot GetAttributeFilterSnapshot();
}
