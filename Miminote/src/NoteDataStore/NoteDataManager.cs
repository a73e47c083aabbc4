/*
 * Stores the notes in a SQLite file and mirrors them in one shared collection. The first read of
 * NotesList creates the folder and the Notes table if they are missing, then loads every row.
 * After that, AddNewData, UpdateData and DelData each write one note through a new connection that
 * closes when the call ends. These write methods never touch NotesList itself; the only thing
 * written back to a note is the id from an insert.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace Miminote.NoteDataStore
{
    /// <summary>
    /// Keeps the notes in a SQLite database in the user's application-data folder.
    /// </summary>
    public static class NoteDataManager
    {
        /// <summary>
        /// The file sits in a Miminote subfolder of the user's roaming application-data folder, and
        /// ReadNotes creates that subfolder before the first connection opens.
        /// </summary>
        private static readonly string DataBasePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Miminote", "notes.db");

        /// <summary>
        /// This order sets the reader ordinals in ReadNotes (Id is 0, these are 1 to 13) and the
        /// VALUES order in AddNewData, so changing one means changing all three.
        /// </summary>
        private const string Columns =
            "NoteName, Text, Color, Width, Height, LocationX, LocationY, TextSize, IsVisible, IsDeleted, IsArchived, IsCheckList, DateTimeDeleted";

        private static ObservableCollection<NoteDataModel> _notesList;

        /// <summary>
        /// Read from the database on first use.
        /// </summary>
        public static ObservableCollection<NoteDataModel> NotesList => _notesList ?? (_notesList = ReadNotes());

        private static SQLiteConnection Open()
        {
            var connection = new SQLiteConnection("Data Source=" + DataBasePath);
            connection.Open();
            return connection;
        }

        private static ObservableCollection<NoteDataModel> ReadNotes()
        {
            // SQLite creates the database file on open but not its folder, so the folder must
            // exist first; CreateDirectory does nothing if it is already there.
            Directory.CreateDirectory(Path.GetDirectoryName(DataBasePath));
            var notes = new ObservableCollection<NoteDataModel>();
            using (var connection = Open())
            {
                // IF NOT EXISTS leaves an existing table and its rows untouched, so this can run
                // on every first read.
                using (var command = new SQLiteCommand(
                           "CREATE TABLE IF NOT EXISTS Notes (Id INTEGER PRIMARY KEY AUTOINCREMENT, NoteName TEXT, Text TEXT, Color TEXT, " +
                           "Width INTEGER, Height INTEGER, LocationX INTEGER, LocationY INTEGER, TextSize INTEGER, IsVisible INTEGER, " +
                           "IsDeleted INTEGER, IsArchived INTEGER, IsCheckList INTEGER, DateTimeDeleted DATETIME)", connection))
                {
                    command.ExecuteNonQuery();
                }

                // Every row is loaded, deleted and archived ones included, in no set order; the
                // list views filter them afterwards.
                using (var command = new SQLiteCommand("SELECT Id, " + Columns + " FROM Notes", connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        notes.Add(new NoteDataModel
                        {
                            Id = reader.GetInt64(0),
                            NoteName = reader.GetString(1),
                            Text = reader.GetString(2),
                            Color = reader.GetString(3),
                            Width = reader.GetInt32(4),
                            Height = reader.GetInt32(5),
                            LocationX = reader.GetInt32(6),
                            LocationY = reader.GetInt32(7),
                            TextSize = reader.GetInt32(8),
                            IsVisible = reader.GetBoolean(9),
                            // Setting IsDeleted stamps the current time, so the saved time is read after it.
                            IsDeleted = reader.GetBoolean(10),
                            IsArchived = reader.GetBoolean(11),
                            IsCheckList = reader.GetBoolean(12),
                            DateTimeDeleted = reader.GetDateTime(13)
                        });
                    }
                }
            }

            return notes;
        }

        /// <summary>
        /// Runs the SQL with the note's fields as its parameters and returns the id of the row that
        /// it inserted, if any.
        /// </summary>
        private static long Execute(string sql, NoteDataModel note)
        {
            // Every parameter is bound for each statement, so INSERT and UPDATE share one binder
            // even though the INSERT text uses no @Id.
            using (var connection = Open())
            using (var command = new SQLiteCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@Id", note.Id);
                command.Parameters.AddWithValue("@NoteName", note.NoteName);
                command.Parameters.AddWithValue("@Text", note.Text);
                command.Parameters.AddWithValue("@Color", note.Color);
                command.Parameters.AddWithValue("@Width", note.Width);
                command.Parameters.AddWithValue("@Height", note.Height);
                command.Parameters.AddWithValue("@LocationX", note.LocationX);
                command.Parameters.AddWithValue("@LocationY", note.LocationY);
                command.Parameters.AddWithValue("@TextSize", note.TextSize);
                command.Parameters.AddWithValue("@IsVisible", note.IsVisible);
                command.Parameters.AddWithValue("@IsDeleted", note.IsDeleted);
                command.Parameters.AddWithValue("@IsArchived", note.IsArchived);
                command.Parameters.AddWithValue("@IsCheckList", note.IsCheckList);
                command.Parameters.AddWithValue("@DateTimeDeleted", note.DateTimeDeleted);
                command.ExecuteNonQuery();
                // Because the connection is new, this is the row id from this call's INSERT, or 0
                // when the statement inserted nothing, as with UPDATE.
                return connection.LastInsertRowId;
            }
        }

        public static void AddNewData(NoteDataModel note)
        {
            // Writing the new row's id back into the note lets later UpdateData and DelData calls
            // find that row.
            note.Id = Execute("INSERT INTO Notes (" + Columns + ") VALUES (@NoteName, @Text, @Color, @Width, @Height, " +
                              "@LocationX, @LocationY, @TextSize, @IsVisible, @IsDeleted, @IsArchived, @IsCheckList, @DateTimeDeleted)", note);
        }

        public static void UpdateData(NoteDataModel note)
        {
            // Rows are matched by Id alone, so a note whose Id was never set by AddNewData matches
            // no row and nothing is saved.
            Execute("UPDATE Notes SET NoteName = @NoteName, Text = @Text, Color = @Color, Width = @Width, Height = @Height, " +
                    "LocationX = @LocationX, LocationY = @LocationY, TextSize = @TextSize, IsVisible = @IsVisible, " +
                    "IsDeleted = @IsDeleted, IsArchived = @IsArchived, IsCheckList = @IsCheckList, " +
                    "DateTimeDeleted = @DateTimeDeleted WHERE Id = @Id", note);
        }

        public static void DelData(NoteDataModel note)
        {
            // This removes the row for good, unlike setting IsDeleted, which only flags it, and
            // the note stays in NotesList.
            using (var connection = Open())
            using (var command = new SQLiteCommand("DELETE FROM Notes WHERE Id = @Id", connection))
            {
                command.Parameters.AddWithValue("@Id", note.Id);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Shows each note that is neither deleted nor archived and is not on screen, and saves it.
        /// </summary>
        public static void ShowAllNotes()
        {
            // For example, a note with all three flags false is shown and saved as visible, while
            // one that is already visible, deleted or archived is skipped.
            foreach (var note in NotesList.Where(x => !x.IsDeleted && !x.IsArchived && !x.IsVisible))
            {
                // Show opens the note's window, creating it if there is none, and sets IsVisible,
                // which UpdateData then writes.
                note.Show();
                UpdateData(note);
            }
        }
    }
}
