/*
 * Adapts OptionSettings to IFileFilter. The attribute check is handed to FileAttributeFilter, and
 * the snapshot copies the nine exclude flags as they are at the moment of the call.
 */
namespace FolderWatchtower;

public class SettingsFileFilter : IFileFilter
{
    private readonly OptionSettings _options;

    public SettingsFileFilter(OptionSettings options)
    {
        _options = options;
    }

    public bool CheckFileAttributes(string filePath)
        => FileAttributeFilter.Passes(filePath, _options);

    /// <summary>
    /// A filter counts as enabled only when its check flag is set and its list is non-empty; the
    /// raw list is returned either way. For example, ExcludeCheck true with Exclude "" gives
    /// (false, "").
    /// </summary>
    public (bool enabled, string extensions) GetExcludeFilter()
        => (_options.ExcludeCheck && !string.IsNullOrEmpty(_options.Exclude), _options.Exclude);

    public (bool enabled, string extensions) GetIncludeFilter()
        => (_options.IncludeCheck && !string.IsNullOrEmpty(_options.Include), _options.Include);

    public AttributeFilterSnapshot GetAttributeFilterSnapshot() => new()
    {
        ExcludeReadOnly = _options.ReadOnly,
        ExcludeHidden = _options.Hidden,
        ExcludeArchive = _options.Archive,
        ExcludeTemporary = _options.Temporary,
        ExcludeCompressed = _options.Compressed,
        ExcludeSystem = _options.System,
        ExcludeEncrypted = _options.Encrypted,
        ExcludeOffline = _options.Offline,
        ExcludeNotIndexed = _options.NotIndexed,
    };
}
