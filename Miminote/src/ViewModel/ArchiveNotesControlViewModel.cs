/*
 * Backs the archive list with a live-filtered view over the shared NotesList that holds only
 * archived notes. Its commands change a note's flags and save it. The view is never refreshed by
 * hand, because live filtering on IsArchived moves notes in and out as the flag changes.
 */
using System.Windows.Data;
using System.Windows.Input;
using Miminote.NoteDataStore;
using Microsoft.Xaml.Behaviors.Core;

namespace Miminote.ViewModel
{
    public class ArchiveNotesControlViewModel : ViewModelBase
    {
        public ICommand ReturnFormArchivCommand { get; }
        public ICommand ToDeleteCommand { get; }

        public ArchiveNotesControlViewModel()
        {
            // The command parameter must be a NoteDataModel; anything else arrives as null.
            ReturnFormArchivCommand = new ActionCommand(o => ReturnFormArchiv(o as NoteDataModel));
            ToDeleteCommand = new ActionCommand(o => ToDelete(o as NoteDataModel));
        }
        
        private void ReturnFormArchiv(NoteDataModel dataModel)
        {
            dataModel.IsArchived = false;
            NoteDataManager.UpdateData(dataModel);
        }

        private void ToDelete(NoteDataModel dataModel)
        {
            dataModel.IsDeleted = true;
            // Clearing IsArchived as well moves the note out of the archive view and into the
            // trash view.
            dataModel.IsArchived = false;
            NoteDataManager.UpdateData(dataModel);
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
                        Filter = o => ((NoteDataModel)o).IsArchived,
                        IsLiveFiltering = true
                    };
                    _itemsView.LiveFilteringProperties.Add("IsArchived");
                }

                return _itemsView;
            }
        }
    }
}
