namespace Miminote.SettingsApp
{
    public class AppSettings
    {
        /// <summary>
        /// The font size of new notes.
        /// </summary>
        public double SizeFontDefault { get; set; } = 14;
    }
}
