using System;
using Miminote.NoteDataStore;

namespace Miminote.Callbacks
{
    /// <summary>
    /// The note windows and views ask the main window for these jobs through these fields.
    /// </summary>
    public static class CallBack
    {
        public static Action MiminoteCallBackAddNewNote;
        public static Action<NoteDataModel> MiminoteCallBackCloseNote;
        public static Action<NoteDataModel> MiminoteCallBackToArchiveNote;
    }
}
