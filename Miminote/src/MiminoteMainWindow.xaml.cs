/*
 * Acts as the hidden host window for the note app: on load it parks itself off screen, adds a tray
 * icon, shows the saved notes and starts an hourly purge of long-deleted notes. Note windows call
 * back through the static CallBack events subscribed in the constructor to ask for a new note,
 * close one or archive one. Closing this window unsubscribes those handlers and closes the visible
 * notes. New notes are placed by AddNewNote, which picks a start point beside an existing note and
 * then lets SetCascade step it off any exact overlap. Every step reads and changes the shared
 * NoteDataManager.NotesList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MaterialDesignColors;
using MaterialDesignThemes.Wpf;
using Miminote.Callbacks;
using Miminote.NoteDataStore;
using Miminote.Properties;
using Miminote.SettingsApp;
using Miminote.Views;
using Microsoft.Xaml.Behaviors.Core;
using Microsoft.WindowsAPICodePack.Taskbar;
using System.ComponentModel;
using System.Windows.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Miminote
{
    public partial class MiminoteMainWindow : Window
    {
        /// <summary>
        /// Tray icon: a left click shows all notes and its menu opens the manage window. It is
        /// disposed in OnClosing so the icon leaves the notification area.
        /// </summary>
        private System.Windows.Forms.NotifyIcon _notifyIcon;
        private readonly Random _random = new Random();
        /// <summary>
        /// Fires every hour on a thread-pool thread to run DeleteAllDeleted. It is stopped and
        /// disposed when the window closes.
        /// </summary>
        private Timer _timerForDeleted;
        /// <summary>
        /// Non-null only while the manage window is open, because its Closed handler resets it.
        /// </summary>
        private Window _manageWindow;
        /// <summary>
        /// DWM message asking for a thumbnail bitmap; WndProc answers it.
        /// </summary>
        private const int WM_DWMSENDICONICTHUMBNAIL = 0x031F;

        public MiminoteMainWindow()
        {
            InitializeComponent();
            
            // These are static events, so they keep a reference to this window until OnClosing
            // removes the same handlers.
            CallBack.MiminoteCallBackAddNewNote += AddNewNote;
            CallBack.MiminoteCallBackCloseNote += CloseNote;
            CallBack.MiminoteCallBackToArchiveNote += ToArchiveNote;
        }

        private void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Moves the host window far off screen so only the notes are seen, while its handle
            // still serves the taskbar preview.
            Left = -50000;
            Top = -50000;
            var handle = new WindowInteropHelper(this).Handle;
            // With a custom preview, the thumbnail comes from WndProc's reply to
            // WM_DWMSENDICONICTHUMBNAIL.
            TaskBar.EnableCustomWindowPreview(handle, true);
            TaskBar.EnableFlip3D(handle, false);

            _notifyIcon = new System.Windows.Forms.NotifyIcon
            {
                Icon = System.Drawing.SystemIcons.Application,
                Text = "Miminote",
                Visible = true,
                ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip()
            };
            _notifyIcon.ContextMenuStrip.Items.Add("Manage notes", null, (o, args) => ShowManageWindow());
            _notifyIcon.MouseClick += (o, args) =>
            {
                if (args.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    ShowAll();
                }
            };

            LoadAllNotes();

            _timerForDeleted = new Timer(TimeSpan.FromHours(1).TotalMilliseconds);
            _timerForDeleted.Elapsed += DeleteAllDeleted;

            _timerForDeleted.AutoReset = true;
            _timerForDeleted.Enabled = true;
            // Runs the purge once at once instead of an hour later. It passes null event args,
            // which the method does not read.
            DeleteAllDeleted(this, null);

            if (TaskbarManager.IsPlatformSupported)
            {
                TaskbarManager.Instance.SetApplicationIdForSpecificWindow(
                    handle,
                    "Everynote");
            }
        }
        
        /// <summary>
        /// This runs on a thread-pool thread when the timer fires, so it only touches the bound
        /// list through the dispatcher. The database rows are deleted first, and then the list
        /// entries are removed, and their windows closed, on the UI thread.
        /// </summary>
        private void DeleteAllDeleted(object sender, ElapsedEventArgs e)
        {
            var deletedNotes = new List<NoteDataModel>();
            // Copies the list on the UI thread, so the loop below never enumerates the bound
            // collection from the timer thread.
            foreach (var note in Application.Current.Dispatcher.Invoke(() => NoteDataManager.NotesList.ToList()))
            {
                // The cutoff is 24 * 7 - 1 = 167 hours. With the hourly tick, a note goes on the
                // first run more than 167 hours after DateTimeDeleted, so within about 168 hours.
                if (note.IsDeleted && DateTime.Now - note.DateTimeDeleted > TimeSpan.FromHours(24 * 7 - 1))
                {
                    // Database rows are removed from this thread; only the list change is
                    // marshalled below.
                    NoteDataManager.DelData(note);
                    deletedNotes.Add(note);
                }
            }

            if (deletedNotes.Any())
            {
                // NotesList backs WPF collection views, so removals must happen on the UI thread,
                // which is why the matches are collected first.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        foreach (var item in deletedNotes)
                        {
                            item.CloseForm();
                            NoteDataManager.NotesList.Remove(item);
                        }
                    })
                   );
            }
        }

        /// <summary>
        /// Writes an embedded manifest resource to a file called name in the temp folder, replacing
        /// any existing file, and returns its full path. It returns an empty string when the
        /// resource is missing, when the file is absent after the copy, or when any step throws.
        /// </summary>
        private string CopyJumpIcons(string name, string manifest)
        {
            try
            {
                var asm = Assembly.GetExecutingAssembly();
                using (var stream = asm.GetManifestResourceStream(manifest))
                {
                    if (stream != null)
                    {
                        var iconPath = Path.Combine(Path.GetTempPath(), name);
                        if (File.Exists(iconPath))
                            File.Delete(iconPath);
                        using (var fileStream = File.Create(iconPath))
                        {
                            stream.Seek(0, SeekOrigin.Begin);
                            stream.CopyTo(fileStream);
                        }

                        if (File.Exists(iconPath))
                            return iconPath;
                    }
                }
            }
            catch (Exception)
            {
                return "";
            }

            return "";
        }

        /// <summary>
        /// Цикл по всем сохраненным заметкам, показ тех что IsVisible = true, если нет сохраненных заметок, то создается новая.
        /// </summary>
        private void LoadAllNotes()
        {
            // Set before any note is shown; ShowManageWindow uses it as the owner of the manage
            // window.
            SettingsMiminoteManager.OwnerWindow = this;

            foreach (var noteDataModel in NoteDataManager.NotesList)
            {
                if (noteDataModel.IsVisible)
                {
                    noteDataModel.Show();
                }
            }

            // Count covers every note in the list, including hidden, archived and deleted ones, so
            // a note is created here only when nothing is saved at all.
            if (NoteDataManager.NotesList.Count == 0)
            {
                AddNewNote();
            }
        }

        private void ToArchiveNote(NoteDataModel note)
        {
            // Only the flag is set and saved; the archive view's live filter picks the note up
            // from IsArchived.
            note.IsArchived = true;
            NoteDataManager.UpdateData(note);
        }

        private void CloseNote(NoteDataModel note)
        {
            // An empty note that is not a checklist is dropped for good, with both its row and its
            // list entry removed. Any other note is only flagged as deleted and saved, so it stays
            // in the trash until it is restored or purged.
            if (string.IsNullOrEmpty(note.Text) && !note.IsCheckList)
            {
                note.IsDeleted = true;
                NoteDataManager.DelData(note);
                NoteDataManager.NotesList.Remove(note);
            }
            else
            {
                note.IsDeleted = true;
                NoteDataManager.UpdateData(note);
            }

            // Keeps at least one note on screen: if no note reports IsVisible after the close, a
            // fresh one is made.
            if (!NoteDataManager.NotesList.Any(x => x.IsVisible))
            {
                AddNewNote();
            }
        }

        /// <summary>
        /// Создание новой заметки с каскадным смещением от последней заметки, если не хватает место для 3 заметок, то смещает в другую сторону
        /// </summary>
        private void AddNewNote()
        {
            // Width is measured across the virtual screen, while SetCascade later clamps against
            // the primary screen only.
            var screenWidth = Math.Abs((int)SystemParameters.VirtualScreenWidth);
            var screenHeight = (int)SystemParameters.VirtualScreenHeight;
            var isBack = false;

            // A note flagged IsCallNewNote wins as the anchor. Otherwise the last visible note is
            // used, and with neither the new note is centred.
            var callNote = NoteDataManager.NotesList.FirstOrDefault(x => x.IsCallNewNote);
            var lastVisibleNote = NoteDataManager.NotesList.LastOrDefault(x => x.IsVisible);

            var note = new NoteDataModel
            {
                Color = "",
                Text = "",
                NoteName = "",
                Width = 200,
                Height = 200,
                TextSize = (int)SettingsMiminoteManager.AppSettings.SizeFontDefault
            };
            // The index is drawn from 0 to 17, so the swatch list needs at least 18 entries.
            var colors = new SwatchesProvider().Swatches.ToList();
            note.Color = colors[_random.Next(0, 18)].Name;

            if (callNote != null)
            {
                note.LocationY = (int)callNote.NoteForm.Top;
                note.LocationX = (int)(callNote.NoteForm.Left + callNote.NoteForm.Width + 10);

                // Needs room for three note widths to the right. Example: screen 1920, anchor Left
                // 1500 and Width 200 give X 1710; 1710 + 600 = 2310 > 1920, so X becomes 1500 -
                // 200 - 30 = 1270 and the cascade runs leftward.
                if (screenWidth < note.LocationX + note.Width * 3)
                {
                    note.LocationX = (int)(callNote.NoteForm.Left - note.Width - 30);
                    isBack = true;
                }
            }
            else if (lastVisibleNote == null)
            {
                // Centres the 200 x 200 note by offsetting it half its size from the screen
                // middle.
                note.LocationX = (int)SystemParameters.VirtualScreenWidth / 2 - 100;
                note.LocationY = (int)SystemParameters.VirtualScreenHeight / 2 - 100;
            }
            else
            {
                note.LocationY = (int)lastVisibleNote.NoteForm.Top;
                note.LocationX = (int)(lastVisibleNote.NoteForm.Left + lastVisibleNote.NoteForm.Width + 10);

                if (screenWidth < note.LocationX + note.Width * 3)
                {
                    note.LocationX = (int)(lastVisibleNote.NoteForm.Left - note.Width - 30);
                    isBack = true;
                }
            }

            // A note in the lower half of the screen cascades upward. SetCascade must run before
            // the note is added to NotesList, or it would match its own position on every pass.
            SetCascade(note, isBack, screenHeight / 2 < note.LocationY);
            note.Show();

            // The note is shown first, then added to the list and stored as a new row.
            NoteDataManager.NotesList.Add(note);
            NoteDataManager.AddNewData(note);
        }

        /// <summary>
        /// Показ всех заметок с IsVisible = false при повторном открытии приложения в трее
        /// </summary>
        public void ShowAll()
        {
            NoteDataManager.ShowAllNotes();
        }

        /// <summary>
        /// Shows the one manage window, or brings the open one forward.
        /// </summary>
        private void ShowManageWindow()
        {
            // Reuses the open window; a fresh ManageControl is built only after the previous
            // window has closed.
            if (_manageWindow == null)
            {
                _manageWindow = new Window
                {
                    Title = "Miminote",
                    Content = new ManageControl(),
                    Owner = SettingsMiminoteManager.OwnerWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Width = 800,
                    Height = 600
                };
                _manageWindow.Closed += (o, args) => _manageWindow = null;
                _manageWindow.Show();
            }

            _manageWindow.Activate();
        }

        /// <summary>
        /// Moves the note 30 px on each axis while another note in NotesList sits at exactly the
        /// same X and Y, recursing until no exact match remains. back picks left or right; down
        /// picks up or down and is never changed here. Example: a clash at (500, 300) with back and
        /// down false moves the note to (530, 330).
        /// </summary>
        private void SetCascade(NoteDataModel noteDataModel, bool back,
            bool down)
        {
            var noteDataModelCascad = NoteDataManager.NotesList.FirstOrDefault(x => x.LocationX == noteDataModel.LocationX && x.LocationY == noteDataModel.LocationY);

            if (noteDataModelCascad != null)
            {
                int screenWidth = Math.Abs((int)SystemParameters.PrimaryScreenWidth);
                int screenHeight = (int)SystemParameters.PrimaryScreenHeight;

                if (back)
                {
                    noteDataModel.LocationX -= 30;
                }
                else
                {
                    noteDataModel.LocationX += 30;
                }

                if (down)
                {
                    noteDataModel.LocationY -= 30;
                }
                else
                {
                    noteDataModel.LocationY += 30;
                }

                // Past the right or bottom edge of the primary screen, the note steps back 60.
                // Either edge sets back, so later steps go left.
                if (screenWidth < noteDataModel.LocationX + noteDataModel.Width)
                {
                    back = true;
                    noteDataModel.LocationX -= 60;
                }
                if (screenHeight < noteDataModel.LocationY + noteDataModel.Height)
                {
                    back = true;
                    noteDataModel.LocationY -= 60;
                }

                // Below zero on either axis, the note steps forward 60 and back is cleared, so
                // later steps go right.
                if (noteDataModel.LocationX < 0)
                {
                    back = false;
                    noteDataModel.LocationX += 60;
                }
                if (noteDataModel.LocationY < 0)
                {
                    back = false;
                    noteDataModel.LocationY += 60;
                }

                // Only exact coordinate matches count; a note 1 px away is not treated as an
                // overlap.
                noteDataModelCascad = NoteDataManager.NotesList.FirstOrDefault(x => x.LocationX == noteDataModel.LocationX && x.LocationY == noteDataModel.LocationY);
                if (noteDataModelCascad != null)
                    SetCascade(noteDataModel, back, down);
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The hook can be added only once the HWND exists, which is why it is here and not in
            // the constructor.
            var source = PresentationSource.FromVisual(this) as HwndSource;
            source?.AddHook(WndProc);
        }

        /// <summary>
        /// Returns zero and never sets handled, so every message, the thumbnail one included, still
        /// reaches the default handling.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_DWMSENDICONICTHUMBNAIL)
            {
                TaskBar.SetIconicThumbnail(new WindowInteropHelper(this).Handle,
                    Properties.Resources.taskbar, false, lParam);
            }

            return IntPtr.Zero;
        }

        private void MainWindow_OnClosing(object sender, CancelEventArgs e)
        {
            // Null if the window closes before it has loaded.
            if (_timerForDeleted != null)
            {
                _timerForDeleted.Stop();
                _timerForDeleted.Dispose();
            }

            CallBack.MiminoteCallBackAddNewNote -= AddNewNote;
            CallBack.MiminoteCallBackCloseNote -= CloseNote;
            CallBack.MiminoteCallBackToArchiveNote -= ToArchiveNote;

            _notifyIcon?.Dispose();
            // Only visible note windows are closed; hidden ones are left as they are.
            foreach (var noteDataModel in NoteDataManager.NotesList.Where(noteDataModel => noteDataModel.IsVisible))
            {
                noteDataModel.CloseForm();
            }
        }
    }
}
