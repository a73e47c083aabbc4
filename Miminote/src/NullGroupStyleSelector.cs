using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Miminote
{
    /// <summary>
    /// A grouping Style selector that returns a separate header style for
    /// groups whose name is false.
    /// </summary>
    public class NullGroupStyleSelector : StyleSelector
    {
        /// <summary>
        /// Returns a Style for group headers based on the content of
        /// the group.
        /// </summary>
        /// <param name="item">The root element that contains the content being styled.</param>
        /// <param name="container">The element to which the style will be applied.</param>
        /// <returns>Returns a Style based on the group name.</returns>
        public override Style SelectStyle(object item,
            DependencyObject container)
        {
            // The container is only null-checked here and is not otherwise used.
            var itemsControl = container as FrameworkElement;

            // The cast to bool throws if a group name is not a bool, so this selector only fits
            // groupings on a boolean property. A null container always gets the default style.
            if (itemsControl != null && item is CollectionViewGroup group && !(bool)group.Name)
            {
                // If we are grouping on false, then return the null style.
                return NullGroupStyle;
            }

            // For everything else, return the default style.
            return DefaultStyle;
        }

        /// <summary>
        /// Gets or sets the Style to apply if our group
        /// name is false.
        /// </summary>
        public Style NullGroupStyle { get; set; }

        /// <summary>
        /// Gets or sets the Style to use as the default for standard groupings.
        /// </summary>
        public Style DefaultStyle { get; set; }
    }
}
