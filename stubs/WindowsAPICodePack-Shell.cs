// Stand-in for the NuGet package WindowsAPICodePack-Shell, which the registry here does not serve.
// It holds only the members that Miminote calls, under the package's own names, and stands in for
// the Windows shell's taskbar through shell32.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        private TaskbarManager()
        {
        }

        /// <summary>
        /// Windows 7 (version 6.1) or later.
        /// </summary>
        public static bool IsPlatformSupported =>
            Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 1);

        public static TaskbarManager Instance { get; } = new TaskbarManager();

        /// <summary>
        /// Groups the program's taskbar buttons under the id. It is set for the whole process, whose
        /// one taskbar window is the one given.
        /// </summary>
        public void SetApplicationIdForSpecificWindow(IntPtr windowHandle, string appId)
        {
            SetCurrentProcessExplicitAppUserModelID(appId);
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SetCurrentProcessExplicitAppUserModelID(string appId);
    }
}
