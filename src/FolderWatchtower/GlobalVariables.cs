namespace FolderWatchtower
{
    /// <summary>
    /// Holds the Lang in use; FFolderWatch sets it at startup and after every save.
    /// </summary>
    public static class GlobalVariables
    {
        public static Lang GVlang { get; set; } = null!;
    }

    /// <summary>
    /// The chosen three-letter language code (ENG, FRA, DEU, ESP, ITA, TUR).
    /// </summary>
    public static class CLang
    {
        public static string? VLang { get; set; }
    }
}
