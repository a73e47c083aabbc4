/*
 * Notes page of the manage window, bound to the list view model held by VMContainer.Instance.
 * Clicking a card finds the note behind it and blinks that note's own window so it can be spotted
 * on screen. Clear and GetTitle work as on the other pages.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using Miminote.NoteDataStore;
using Miminote.ViewModel;

namespace Miminote.Views
{
    public partial class NotesListControl : UserControl, IControl
    {
        public NotesListControl()
        {
            InitializeComponent();
            Init();
        }

        public void Clear()
        {
            foreach (var item in NoteDataManager.NotesList)
            {
                item.IsSelected = false;
                if (item.IsVisible)
                {
                    item.NoteForm.Show();
                }
            }
        }

        public void Init()
        {
            DataContext = VMContainer.Instance.NotesListControlViewModel;
        }

        /// <summary>
        /// Shows the form, hides it for 100 ms, then shows it again. This is async void because it
        /// is an event handler, so the waits do not block the UI thread.
        /// </summary>
        private async void CardNoteMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var item = ObjectByTypes.GetObjectAtObject<ContentPresenter>(ItemsControlList, (DependencyObject)sender);
            if (item is NoteDataModel selectedItem && selectedItem.NoteForm != null)
            {
                selectedItem.NoteForm.Show();
                await Task.Delay(100);
                selectedItem.NoteForm.Hide();
                await Task.Delay(100);
                selectedItem.NoteForm.Show();
            }
        }

        public string GetTitle()
        {
            return "Notes list";
        }
    }
}
