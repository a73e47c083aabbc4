/*
 * Lets markup colour an element by swatch name: setting the attached CardColor looks up that
 * swatch and paints the element's background with its colour.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MaterialDesignColors;

namespace Miminote.Styles
{
    public static class CardStyleBehavior
    {
        /// <summary>
        /// The name of a swatch; the element's background becomes that swatch's colour.
        /// </summary>
        public static readonly DependencyProperty CardColorProperty = DependencyProperty.RegisterAttached(
            "CardColor", typeof(string), typeof(CardStyleBehavior), new PropertyMetadata(null, OnCardColorChanged));

        public static string GetCardColor(DependencyObject element)
        {
            return (string)element.GetValue(CardColorProperty);
        }

        public static void SetCardColor(DependencyObject element, string value)
        {
            element.SetValue(CardColorProperty, value);
        }

        private static void OnCardColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The match is exact and case-sensitive, so "teal" finds a swatch and "Teal" does not;
            // a name with no match, or null, leaves the background as it was.
            var swatch = new SwatchesProvider().Swatches.FirstOrDefault(x => x.Name == (string)e.NewValue);
            if (swatch != null)
            {
                // Controls, panels and borders share this one background property.
                d.SetValue(Panel.BackgroundProperty, new SolidColorBrush(swatch.ExemplarHue.Color));
            }
        }
    }
}
