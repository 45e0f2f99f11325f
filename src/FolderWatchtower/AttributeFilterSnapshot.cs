/*
 * Carries nine attribute-exclusion flags that are fixed once the object is initialized, and
 * forwards them with a file path to FileAttributeFilter.Passes.
 */
namespace FolderWatchtower;

public class AttributeFilterSnapshot
{
    public bool ExcludeReadOnly { get; init; }
    public bool ExcludeHidden { get; init; }
    public bool ExcludeArchive { get; init; }
    public bool ExcludeTemporary { get; init; }
    public bool ExcludeCompressed { get; init; }
    public bool ExcludeSystem { get; init; }
    public bool ExcludeEncrypted { get; init; }
    public bool ExcludeOffline { get; init; }
    public bool ExcludeNotIndexed { get; init; }

    public bool Passes(string filePath)
    {
        // All nine arguments are bool and passed by position, so their order must match that
        // method's parameter list. Swapping two of them would still compile.
        return FileAttributeFilter.Passes(filePath,
            ExcludeReadOnly, ExcludeHidden, ExcludeArchive,
            ExcludeTemporary, ExcludeCompressed, ExcludeSystem,
            ExcludeEncrypted, ExcludeOffline, ExcludeNotIndexed);
    }
}
