/*
 * Trash page of the manage window, bound to the deleted-notes view model held by
 * VMContainer.Instance. Clear unselects every note and shows the forms of visible notes again;
 * GetTitle gives the page header.
 */
using System.Windows.Controls;
using Miminote.NoteDataStore;
using Miminote.ViewModel;

namespace Miminote.Views
{
    public partial class DeletedNotesControl : UserControl, IControl
    {
        public DeletedNotesControl()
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
            DataContext = VMContainer.Instance.DeletedNotesControlViewModel;
        }

        public string GetTitle()
        {
            return "Trash";
        }
    }
}
