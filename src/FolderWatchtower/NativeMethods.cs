using System.Runtime.InteropServices;

namespace FolderWatchtower
{
    internal static class NativeMethods
    {
        /// <summary>
        /// A broadcast reaches every top-level window, including the running instance's form.
        /// </summary>
        internal static readonly IntPtr HWND_BROADCAST = new(0xffff);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern uint RegisterWindowMessage(string message);

        [DllImport("user32.dll")]
        internal static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }
}
