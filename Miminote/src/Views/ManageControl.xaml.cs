using MaterialDesignThemes.Wpf;
using Miminote.Callbacks;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Miminote.Views
{
    /// <summary>
    /// ManageControl.xaml 的交互逻辑
    /// </summary>
    public partial class ManageControl : UserControl
    {
        public ManageControl()
        {
            this.InitializeComponent();

            // The views go in front of the "+" tab, each headed by its title.
            IControl[] views = { new NotesListControl(), new ArchiveNotesControl(), new DeletedNotesControl() };
            for (var i = 0; i < views.Length; i++)
            {
                TabControlManage.Items.Insert(i, new TabItem { Header = views[i].GetTitle(), Content = views[i] });
            }

            TabControlManage.SelectedIndex = 0;
        }

        private void TabControlManageSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the tabs are taken, as the selection changes of controls inside them bubble up here too.
            foreach (var tabItem in e.RemovedItems.OfType<TabItem>())
            {
                (tabItem.Content as IControl)?.Clear();
            }
        }

        private void ManageControlUnloaded(object sender, RoutedEventArgs e)
        {
            ((TabControlManage.SelectedItem as TabItem)?.Content as IControl)?.Clear();
        }

        public void SetTheme(string themeName)
        {
            // Only the exact, case-sensitive string "dark" selects the dark look; null or anything
            // else gives light.
            this.ModifyTheme(themeName == "dark");

        }

        private void ModifyTheme(bool isDarkTheme)
        {
            if (isDarkTheme)
            {
                // The accent is this fixed colour; primary and secondary both use it.
                var color = (Color)ColorConverter.ConvertFromString("#FF60CDFF");

                this.Resources.SetTheme(Theme.Create(Theme.Dark, color, color));
            }
            else
            {
                var color = (Color)ColorConverter.ConvertFromString("#FF005FB8");

                this.Resources.SetTheme(Theme.Create(Theme.Light, color, color));
            }
        }

        private void PlusOneNoteMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marked handled in the preview phase, so the tab click stops before the tab control
            // acts on it.
            e.Handled = true;
            // With no subscriber assigned, the click does nothing.
            if (CallBack.MiminoteCallBackAddNewNote != null)
            {
                CallBack.MiminoteCallBackAddNewNote();
            }
        }
    }
}
