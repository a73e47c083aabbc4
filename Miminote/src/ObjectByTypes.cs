using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Miminote
{
    public static class ObjectByTypes
    {
        /// <summary>
        /// Walks up the visual tree from the element to the nearest T that is a container of the
        /// items control, and returns the item that it presents, or null when there is none.
        /// </summary>
        public static object GetObjectAtObject<T>(ItemsControl itemsControl, DependencyObject element)
            where T : DependencyObject
        {
            while (element != null && element != itemsControl)
            {
                if (element is T)
                {
                    var item = itemsControl.ItemContainerGenerator.ItemFromContainer(element);
                    if (item != DependencyProperty.UnsetValue)
                    {
                        return item;
                    }
                }

                element = VisualTreeHelper.GetParent(element);
            }

            return null;
        }
    }
}
