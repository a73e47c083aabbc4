/*
 * Gives the notes list one view of the shared notes that hides trashed and archived notes.
 */
using System.Windows.Data;
using Miminote.NoteDataStore;

namespace Miminote.ViewModel
{
    public class NotesListControlViewModel : ViewModelBase
    {
        private ListCollectionView _itemsView;

        public ListCollectionView ItemsView
        {
            get
            {
                // The view is built on first read, which also loads NotesList if nothing has done
                // so yet.
                if (_itemsView == null)
                {
                    // The view shows the notes that are neither trashed nor archived, and follows
                    // both flags live.
                    _itemsView = new ListCollectionView(NoteDataManager.NotesList)
                    {
                        Filter = o => !((NoteDataModel)o).IsDeleted && !((NoteDataModel)o).IsArchived,
                        IsLiveFiltering = true
                    };
                    // Live filtering works because the IsDeleted and IsArchived setters raise
                    // PropertyChanged, so setting either to true drops the note from the view
                    // without a refresh.
                    _itemsView.LiveFilteringProperties.Add("IsDeleted");
                    _itemsView.LiveFilteringProperties.Add("IsArchived");
                }

                return _itemsView;
            }
        }
    }
}
