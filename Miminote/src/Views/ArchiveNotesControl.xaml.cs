/*
 * Archive page of the manage window, bound to the archive view model held by VMContainer.Instance.
 * Clear unselects every note and shows the forms of visible notes again; GetTitle gives the page
 * header.
 */
using System.Windows.Controls;

namespace Miminote.Views
{
    public partial class ArchiveNotesControl : UserControl, IControl
    {
        public ArchiveNotesControl()
        {
            InitializeComponent();
            Init();
        }

        public void Clear()
        {
            foreach (var item in NoteDataStore.NoteDataManager.NotesList)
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
            DataContext = ViewModel.VMContainer.Instance.ArchiveNotesControlViewModel;
        }

        public string GetTitle()
        {
            return "Archive";
        }
    }
}
