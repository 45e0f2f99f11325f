using System.Reflection;

namespace FolderWatchtower
{
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            SetDefaultFont(new Font("Segoe UI", 9F));
        }

        /// <summary>
        /// The designer files scale from .NET's default font, Segoe UI 9 (AutoScaleDimensions 7 x 15).
        /// net48 has no Application.SetDefaultFont, so the font is set where the runtime keeps it:
        /// Control.defaultFont on the .NET Framework, the theme's default_font under Mono.
        /// </summary>
        private static void SetDefaultFont(Font font)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;
            typeof(Control).GetField("defaultFont", flags)?.SetValue(null, font);
            var theme = typeof(Control).Assembly.GetType("System.Windows.Forms.ThemeEngine")?.GetField("theme", flags)?.GetValue(null);
            for (var type = theme?.GetType(); type != null; type = type.BaseType)
                type.GetField("default_font", flags)?.SetValue(theme, font);
        }
    }
}
