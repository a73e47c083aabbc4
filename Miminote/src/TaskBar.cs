using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Miminote
{
    /// <summary>
    /// A window's taskbar thumbnail and its place in Flip3D, through the Desktop Window Manager.
    /// </summary>
    public static class TaskBar
    {
        private const int DWMWA_FORCE_ICONIC_REPRESENTATION = 7;
        private const int DWMWA_FLIP3D_POLICY = 8;
        private const int DWMWA_HAS_ICONIC_BITMAP = 10;
        private const int DWMFLIP3D_DEFAULT = 0;
        private const int DWMFLIP3D_EXCLUDEBELOW = 1;
        private const int DWM_SIT_DISPLAYFRAME = 1;

        /// <summary>
        /// The window provides its own iconic thumbnail and live preview bitmap.
        /// </summary>
        public static void EnableCustomWindowPreview(IntPtr hwnd, bool enable)
        {
            var value = enable ? 1 : 0;
            DwmSetWindowAttribute(hwnd, DWMWA_FORCE_ICONIC_REPRESENTATION, ref value, sizeof(int));
            DwmSetWindowAttribute(hwnd, DWMWA_HAS_ICONIC_BITMAP, ref value, sizeof(int));
        }

        /// <summary>
        /// False leaves the window out of Flip3D.
        /// </summary>
        public static void EnableFlip3D(IntPtr hwnd, bool enable)
        {
            var value = enable ? DWMFLIP3D_DEFAULT : DWMFLIP3D_EXCLUDEBELOW;
            DwmSetWindowAttribute(hwnd, DWMWA_FLIP3D_POLICY, ref value, sizeof(int));
        }

        /// <summary>
        /// Hands the bitmap to the taskbar, scaled to the largest size that WM_DWMSENDICONICTHUMBNAIL
        /// passes in lParam: the width in the high word, the height in the low word.
        /// </summary>
        public static void SetIconicThumbnail(IntPtr hwnd, Bitmap bitmap, bool displayFrame, IntPtr lParam)
        {
            var maxWidth = (int)(((long)lParam >> 16) & 0xFFFF);
            var maxHeight = (int)((long)lParam & 0xFFFF);
            var scale = Math.Min((double)maxWidth / bitmap.Width, (double)maxHeight / bitmap.Height);
            using (var thumbnail = new Bitmap(bitmap, Math.Max(1, (int)(bitmap.Width * scale)),
                       Math.Max(1, (int)(bitmap.Height * scale))))
            {
                var hBitmap = thumbnail.GetHbitmap();
                DwmSetIconicThumbnail(hwnd, hBitmap, displayFrame ? DWM_SIT_DISPLAYFRAME : 0);
                DeleteObject(hBitmap);
            }
        }

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attribute, ref int value, int size);

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetIconicThumbnail(IntPtr hwnd, IntPtr hBitmap, int flags);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
    }
}
