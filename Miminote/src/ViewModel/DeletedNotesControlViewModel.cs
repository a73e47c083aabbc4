/*
 * Backs the trash list with a live-filtered view over NotesList that shows the notes with
 * IsDeleted set. Its commands restore one note, erase one, or erase all. Restoring only clears the
 * flag and saves; erasing deletes the row, closes the note's window and removes the note from the
 * list.
 */
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Miminote.NoteDataStore;
using Microsoft.Xaml.Behaviors.Core;

namespace Miminote.ViewModel
{
    public class DeletedNotesControlViewModel : ViewModelBase
    {
        public ICommand ReturnFormDeletedCommand { get; }
        public ICommand ToDeleteCommand { get; }
        public ICommand DeleteAllCommand { get; }

        public DeletedNotesControlViewModel()
        {
            ReturnFormDeletedCommand = new ActionCommand(o => ReturnFormDeleted(o as NoteDataModel));
            ToDeleteCommand = new ActionCommand(o => ToDelete(o as NoteDataModel));
            DeleteAllCommand = new ActionCommand(o => DeleteAll());
        }

        private void DeleteAll()
        {
            // Copied with ToList because the loop removes items from the same list it filters.
            foreach (var n in NoteDataManager.NotesList.Where(x => x.IsDeleted).ToList())
            {
                NoteDataManager.DelData(n);
                n.CloseForm();
                NoteDataManager.NotesList.Remove(n);
            }
        }

        private void ReturnFormDeleted(NoteDataModel dataModel)
        {
            dataModel.IsDeleted = false;
            NoteDataManager.UpdateData(dataModel);
        }

        private void ToDelete(NoteDataModel dataModel)
        {
            NoteDataManager.DelData(dataModel);
            dataModel.CloseForm();
            NoteDataManager.NotesList.Remove(dataModel);
            // Uses the view field directly, so ItemsView must have been read before this runs;
            // otherwise _itemsView is null.
            _itemsView.Refresh();
        }

        private ListCollectionView _itemsView;

        public ListCollectionView ItemsView
        {
            get
            {
                if (_itemsView == null)
                {
                    _itemsView = new ListCollectionView(NoteDataManager.NotesList)
                    {
                        Filter = o => ((NoteDataModel)o).IsDeleted,
                        IsLiveFiltering = true
                    };
                    _itemsView.LiveFilteringProperties.Add("IsDeleted");
                }

                return _itemsView;
            }
        }
    }
}
