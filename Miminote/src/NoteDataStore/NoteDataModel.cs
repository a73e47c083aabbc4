using System;
using Miminote.ViewModel;

namespace Miminote.NoteDataStore
{
    public class NoteDataModel : ViewModelBase
    {
        private string _noteName;
        private string _text;
        private string _color;
        private bool _isDeleted;
        private bool _isArchived;

        public long Id { get; set; }

        public string NoteName
        {
            get => _noteName;
            set
            {
                _noteName = value;
                OnPropertyChanged();
            }
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The name of the note's swatch.
        /// </summary>
        public string Color
        {
            get => _color;
            set
            {
                _color = value;
                OnPropertyChanged();
            }
        }

        public int Width { get; set; }

        public int Height { get; set; }

        public int LocationX { get; set; }

        public int LocationY { get; set; }

        public int TextSize { get; set; }

        public bool IsVisible { get; set; }

        /// <summary>
        /// Setting it to true stamps DateTimeDeleted, from which the hourly purge counts.
        /// </summary>
        public bool IsDeleted
        {
            get => _isDeleted;
            set
            {
                _isDeleted = value;
                if (value)
                {
                    DateTimeDeleted = DateTime.Now;
                }

                OnPropertyChanged();
            }
        }

        public bool IsArchived
        {
            get => _isArchived;
            set
            {
                _isArchived = value;
                OnPropertyChanged();
            }
        }

        public bool IsCheckList { get; set; }

        public DateTime DateTimeDeleted { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Set while this note's window asks for a new note, so that it is placed beside this one.
        /// </summary>
        public bool IsCallNewNote { get; set; }

        public NoteForm NoteForm { get; private set; }

        public void Show()
        {
            if (NoteForm == null)
            {
                NoteForm = new NoteForm(this);
            }

            NoteForm.Show();
            IsVisible = true;
        }

        /// <summary>
        /// Closes the window, if any, and leaves IsVisible as it is.
        /// </summary>
        public void CloseForm()
        {
            NoteForm?.Close();
            NoteForm = null;
        }
    }
}
