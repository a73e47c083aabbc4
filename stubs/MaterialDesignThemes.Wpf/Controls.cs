// Stand-in for the NuGet package MaterialDesignThemes, which the registry here does not serve.
// It holds only the members that Miminote calls, under the package's own names, drawn plainly.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Draws its Background behind its content.
    /// </summary>
    public class Card : Border
    {
    }

    public enum ColorZoneMode
    {
        PrimaryDark
    }

    /// <summary>
    /// A strip in the theme's primary dark colour, the one Mode here, from the brush that SetTheme writes.
    /// </summary>
    public class ColorZone : Border
    {
        public ColorZone()
        {
            SetResourceReference(BackgroundProperty, ThemeKeys.PrimaryHueDarkBrush);
        }

        public ColorZoneMode Mode { get; set; } = ColorZoneMode.PrimaryDark;
    }

    /// <summary>
    /// Shows its content on the theme's paper, in the theme's text colour.
    /// </summary>
    public class DrawerHost : Border
    {
        public DrawerHost()
        {
            SetResourceReference(BackgroundProperty, ThemeKeys.Paper);
            SetResourceReference(TextElement.ForegroundProperty, ThemeKeys.Body);
        }
    }

    /// <summary>
    /// Shows the one child that SelectedIndex picks.
    /// </summary>
    public class Transitioner : Selector
    {
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            for (var i = 0; i < Items.Count; i++)
            {
                if (Items[i] is UIElement element)
                {
                    element.Visibility = i == SelectedIndex ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
    }
}
