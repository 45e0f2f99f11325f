/*
 * Decides whether a path survives attribute-based exclusion. Each exclude flag that is set rejects
 * paths carrying the matching FileAttributes bit, and a path with none of the flagged bits passes.
 * A missing path, or any error while reading attributes, counts as failing. So the result is true
 * only for an existing file or folder whose attributes could be read.
 */
using System.IO;

namespace FolderWatchtower;

public static class FileAttributeFilter
{
    public static bool Passes(
        string filePath,
        bool excludeReadOnly,
        bool excludeHidden,
        bool excludeArchive,
        bool excludeTemporary,
        bool excludeCompressed,
        bool excludeSystem,
        bool excludeEncrypted,
        bool excludeOffline,
        bool excludeNotIndexed)
    {
        try
        {
            // Folders are accepted as well as files, because File.GetAttributes reads both.
            if (!File.Exists(filePath) && !Directory.Exists(filePath))
                return false;

            var attrs = File.GetAttributes(filePath);

            // Each check stands on its own, so one matching flag is enough to reject. With
            // excludeHidden true, a file marked Hidden | Archive is rejected even when
            // excludeArchive is false.
            if (excludeReadOnly  && attrs.HasFlag(FileAttributes.ReadOnly))     return false;
            if (excludeHidden    && attrs.HasFlag(FileAttributes.Hidden))        return false;
            if (excludeArchive   && attrs.HasFlag(FileAttributes.Archive))       return false;
            if (excludeTemporary && attrs.HasFlag(FileAttributes.Temporary))     return false;
            if (excludeCompressed && attrs.HasFlag(FileAttributes.Compressed))   return false;
            if (excludeSystem    && attrs.HasFlag(FileAttributes.System))        return false;
            if (excludeEncrypted && attrs.HasFlag(FileAttributes.Encrypted))     return false;
            if (excludeOffline   && attrs.HasFlag(FileAttributes.Offline))       return false;
            if (excludeNotIndexed && attrs.HasFlag(FileAttributes.NotContentIndexed)) return false;

            return true;
        }
        catch
        {
            // Any exception, such as being denied access to the attributes, rejects the path
            // instead of reaching the caller.
            return false;
        }
    }

    /// <summary>
    /// Each OptionSettings flag is passed as the exclude flag for the attribute of the same name,
    /// in the order of the parameters above.
    /// </summary>
    public static bool Passes(string filePath, OptionSettings options)
        => Passes(filePath, options.ReadOnly, options.Hidden, options.Archive,
                  options.Temporary, options.Compressed, options.System,
                  options.Encrypted, options.Offline, options.NotIndexed);
}
