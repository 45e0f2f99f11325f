namespace FolderWatchtower
{
    internal static class Program
    {
        /// <summary>
        /// Only one instance runs. A second start asks the running one to restore its window and
        /// ends.
        /// </summary>
        [STAThread]
        static void Main()
        {
            using var mutex = new Mutex(true, "FolderWatchtower_SingleInstance", out bool createdNew);
            if (!createdNew)
            {
                NativeMethods.PostMessage(NativeMethods.HWND_BROADCAST,
                    NativeMethods.RegisterWindowMessage("WM_FOLDERWATCHTOWER_RESTORE"), IntPtr.Zero, IntPtr.Zero);
                return;
            }

            ApplicationConfiguration.Initialize();
            Application.Run(new FFolderWatch());
        }
    }
}
