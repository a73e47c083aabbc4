using System.Windows;

namespace Miminote.SettingsApp
{
    public static class SettingsMiminoteManager
    {
        /// <summary>
        /// The main window, which owns the manage window.
        /// </summary>
        public static Window OwnerWindow { get; set; }

        public static AppSettings AppSettings { get; } = new AppSettings();
    }
}
