// Stand-in for the NuGet package MaterialDesignThemes, which the registry here does not serve.
// It holds only the members that Miminote calls, under the package's own names.
using System.Windows;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// A light or dark base, and the colours that a theme made from it gives the controls.
    /// </summary>
    public class Theme
    {
        public static Theme Light { get; } = new Theme(Color.FromRgb(0xFA, 0xFA, 0xFA), Color.FromArgb(0xDD, 0x00, 0x00, 0x00), Colors.Transparent);

        public static Theme Dark { get; } = new Theme(Color.FromRgb(0x30, 0x30, 0x30), Color.FromArgb(0xDD, 0xFF, 0xFF, 0xFF), Colors.Transparent);

        private Theme(Color paper, Color body, Color primaryDark)
        {
            Paper = paper;
            Body = body;
            PrimaryDark = primaryDark;
        }

        public Color Paper { get; }

        public Color Body { get; }

        public Color PrimaryDark { get; }

        /// <summary>
        /// The base's paper and text colours, and the primary colour darkened by a fifth. No stand-in
        /// control reads the secondary colour.
        /// </summary>
        public static Theme Create(Theme baseTheme, Color primary, Color secondary)
        {
            var primaryDark = Color.FromArgb(primary.A, (byte)(primary.R * 4 / 5), (byte)(primary.G * 4 / 5), (byte)(primary.B * 4 / 5));
            return new Theme(baseTheme.Paper, baseTheme.Body, primaryDark);
        }
    }

    internal static class ThemeKeys
    {
        public const string PrimaryHueDarkBrush = "PrimaryHueDarkBrush";
        public const string Paper = "MaterialDesignPaper";
        public const string Body = "MaterialDesignBody";
    }

    public static class ResourceDictionaryExtensions
    {
        /// <summary>
        /// Writes the theme's brushes, which the controls here look up by key.
        /// </summary>
        public static void SetTheme(this ResourceDictionary resourceDictionary, Theme theme)
        {
            resourceDictionary[ThemeKeys.PrimaryHueDarkBrush] = new SolidColorBrush(theme.PrimaryDark);
            resourceDictionary[ThemeKeys.Paper] = new SolidColorBrush(theme.Paper);
            resourceDictionary[ThemeKeys.Body] = new SolidColorBrush(theme.Body);
        }
    }
}
