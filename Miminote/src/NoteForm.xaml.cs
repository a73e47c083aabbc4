using System;
using System.Windows;
using System.Windows.Input;
using Miminote.Callbacks;
using Miminote.NoteDataStore;

namespace Miminote
{
    /// <summary>
    /// The window of one note, placed, sized and coloured from it. Moving, resizing and typing save
    /// the note.
    /// </summary>
    public partial class NoteForm : Window
    {
        private readonly NoteDataModel _note;

        public NoteForm(NoteDataModel note)
        {
            _note = note;
            InitializeComponent();
            DataContext = note;
            Left = note.LocationX;
            Top = note.LocationY;
            Width = note.Width;
            Height = note.Height;
        }

        private void SaveNote(object sender, EventArgs e)
        {
            _note.LocationX = (int)Left;
            _note.LocationY = (int)Top;
            _note.Width = (int)ActualWidth;
            _note.Height = (int)ActualHeight;
            NoteDataManager.UpdateData(_note);
        }

        private void TopStripMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove returns when the mouse is released, so the note is saved once a move.
            DragMove();
            SaveNote(sender, e);
        }

        private void NewNoteClick(object sender, RoutedEventArgs e)
        {
            // AddNewNote places the new note beside the note that asks for it.
            _note.IsCallNewNote = true;
            CallBack.MiminoteCallBackAddNewNote?.Invoke();
            _note.IsCallNewNote = false;
        }

        private void ArchiveClick(object sender, RoutedEventArgs e)
        {
            _note.IsVisible = false;
            _note.CloseForm();
            CallBack.MiminoteCallBackToArchiveNote?.Invoke(_note);
        }

        private void CloseClick(object sender, RoutedEventArgs e)
        {
            _note.IsVisible = false;
            _note.CloseForm();
            CallBack.MiminoteCallBackCloseNote?.Invoke(_note);
        }
    }
}
