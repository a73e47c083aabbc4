/*
 * Holds one shared instance of each view model, all created once with the container, so every
 * binding through Instance reaches the same objects.
 */
namespace Miminote.ViewModel
{
    public class VMContainer
    {
        public static VMContainer Instance { get; } = new VMContainer();

        public NotesListControlViewModel NotesListControlViewModel { get; } = new NotesListControlViewModel();

        public ArchiveNotesControlViewModel ArchiveNotesControlViewModel { get; } = new ArchiveNotesControlViewModel();

        public DeletedNotesControlViewModel DeletedNotesControlViewModel { get; } = new DeletedNotesControlViewModel();
    }
}
