/*
 * Every public method opens its own connection inside one static lock, so calls from different
 * threads reach the file one at a time. Open creates the folder and, once per process, the History
 * table. AddHistoryItem returns the new row id, which UpdateHistoryItem later uses to rewrite that
 * row, and updateInprogress turns rows left InProgress into errors. The last two methods count
 * rows or list them. Status holds a DOMEnum.StatusDocument name. AddHistoryItem and
 * GetNonResetCountHistoryItem let exceptions reach the caller, while the other methods log them
 * and return.
 */
using Mono.Data.Sqlite;
using OfficeAPI.Models;
using OPI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OfficeAPI.Helper
{
    /// <summary>
    /// The local filing history: one SQLite file in the user's data folder, its table created
    /// on first use. Every value goes in as a parameter.
    /// </summary>
    public static class DBHelperHistory
    {
        /// <summary>
        /// Fixed for the process: History.db3 under SyviRio\OfficeManager in the user's local
        /// application data folder.
        /// </summary>
        private static readonly string DatabaseFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SyviRio", "OfficeManager", "History.db3");
        /// <summary>
        /// Guards both database access and _created; every call to Open happens inside this lock.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Set once the table exists, so the CREATE runs at most once per process; IF NOT EXISTS
        /// keeps it harmless on a file made by an earlier run.
        /// </summary>
        private static bool _created;

        /// <summary>
        /// Set on the rows still in progress when Outlook closed.
        /// </summary>
        public const string InterruptedMessage = "OfficeAPI.Helper.DBHelperHistory.FilingInterrupted";

        private static SqliteConnection Open()
        {
            // SQLite creates the database file but not missing folders, so the folder is made
            // first; this does nothing when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(DatabaseFile));
            var connection = new SqliteConnection("Data Source=" + DatabaseFile + ";Version=3;");
            connection.Open();
            if (!_created)
            {
                using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS History (Id INTEGER PRIMARY KEY AUTOINCREMENT, FilingId TEXT, FileId TEXT, Title TEXT, Status TEXT, Rule TEXT, ErrorMessage TEXT, FilingDate TEXT)", connection))
                    command.ExecuteNonQuery();
                // Set only after the CREATE succeeded, so a failed attempt is retried on the next
                // Open.
                _created = true;
            }
            // Returned open; the caller disposes it.
            return connection;
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, HistoryItem item)
        {
            var command = new SqliteCommand(sql, connection);
            command.Parameters.AddWithValue("@Id", item.Id);
            command.Parameters.AddWithValue("@FilingId", item.FilingId);
            command.Parameters.AddWithValue("@FileId", item.FileId);
            command.Parameters.AddWithValue("@Title", item.Title);
            command.Parameters.AddWithValue("@Status", item.Status);
            command.Parameters.AddWithValue("@Rule", item.Rule);
            command.Parameters.AddWithValue("@ErrorMessage", item.ErrorMessage);
            return command;
        }

        /// <summary>
        /// Adds a row and returns its id.
        /// </summary>
        public static int AddHistoryItem(HistoryItem historyItem)
        {
            lock (_lock)
            {
                using (var connection = Open())
                using (var command = Command(connection, "INSERT INTO History (FilingId, FileId, Title, Status, Rule, ErrorMessage, FilingDate) VALUES (@FilingId, @FileId, @Title, @Status, @Rule, @ErrorMessage, @FilingDate)", historyItem))
                {
                    // Local time as fixed-width text, so sorting the column as text also sorts it
                    // by time.
                    command.Parameters.AddWithValue("@FilingDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    command.ExecuteNonQuery();
                    // last_insert_rowid belongs to the connection that inserted, so it is read on
                    // the same command before the connection is closed.
                    command.CommandText = "SELECT last_insert_rowid()";
                    // Convert narrows the scalar to int.
                    return Convert.ToInt32(command.ExecuteScalar());
                }
            }
        }

        /// <summary>
        /// Rewrites every column except FilingDate in the row with the item's Id; an Id with no
        /// matching row changes nothing.
        /// </summary>
        public static void UpdateHistoryItem(HistoryItem historyItem)
        {
            try
            {
                lock (_lock)
                {
                    using (var connection = Open())
                    using (var command = Command(connection, "UPDATE History SET FilingId = @FilingId, FileId = @FileId, Title = @Title, Status = @Status, Rule = @Rule, ErrorMessage = @ErrorMessage WHERE Id = @Id", historyItem))
                        command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(DBHelperHistory), ex);
            }
        }

        /// <summary>
        /// Marks as failed the rows of these files still in progress. The ids come joined with
        /// "','", as in an SQL IN list.
        /// </summary>
        public static void updateInprogress(string quotedIdList)
        {
            try
            {
                // E.g. "a','b','c" gives the ids a, b and c; text without the separator gives a
                // single id.
                string[] ids = quotedIdList.Split(new[] { "','" }, StringSplitOptions.None);
                lock (_lock)
                {
                    using (var connection = Open())
                    using (var command = new SqliteCommand(connection))
                    {
                        // One placeholder per id, so with 3 ids the clause reads IN (@p0, @p1,
                        // @p2) and the ids are bound as values, never pasted into the SQL.
                        command.CommandText = "UPDATE History SET Status = @Error, ErrorMessage = @Message WHERE Status = @InProgress AND FileId IN ("
                            + string.Join(", ", ids.Select((id, i) => "@p" + i)) + ")";
                        // Statuses are stored as enum names, so these must match what
                        // AddHistoryItem and UpdateHistoryItem wrote.
                        command.Parameters.AddWithValue("@Error", DOMEnum.StatusDocument.Error.ToString());
                        // Records why these rows failed; the stored message is the key
                        // InterruptedMessage.
                        command.Parameters.AddWithValue("@Message", InterruptedMessage);
                        command.Parameters.AddWithValue("@InProgress", DOMEnum.StatusDocument.InProgress.ToString());
                        for (int i = 0; i < ids.Length; i++)
                            command.Parameters.AddWithValue("@p" + i, ids[i]);
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(DBHelperHistory), ex);
            }
        }

        /// <summary>
        /// The number of rows in error, as text.
        /// </summary>
        public static string GetNonResetCountHistoryItem()
        {
            // Interrupted rows count too, since updateInprogress set them to Error.
            lock (_lock)
            {
                using (var connection = Open())
                using (var command = new SqliteCommand("SELECT COUNT(*) FROM History WHERE Status = @Error", connection))
                {
                    command.Parameters.AddWithValue("@Error", DOMEnum.StatusDocument.Error.ToString());
                    // E.g. 3 rows in error give "3".
                    return Convert.ToInt32(command.ExecuteScalar()).ToString();
                }
            }
        }

        /// <summary>
        /// Every row, the latest first.
        /// </summary>
        public static List<HistoryItem> GetHistoryItems()
        {
            // Created before the try, so a failure returns the rows read so far, possibly none,
            // and never null.
            var items = new List<HistoryItem>();
            try
            {
                lock (_lock)
                {
                    using (var connection = Open())
                    using (var command = new SqliteCommand("SELECT Id, FilingId, FileId, Title, Status, Rule, ErrorMessage, FilingDate FROM History ORDER BY Id DESC", connection))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // "as string" turns NULL columns into null instead of throwing;
                            // Convert accepts whichever integer type the reader gives for Id.
                            items.Add(new HistoryItem
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                FilingId = reader["FilingId"] as string,
                                FileId = reader["FileId"] as string,
                                Title = reader["Title"] as string,
                                Status = reader["Status"] as string,
                                Rule = reader["Rule"] as string,
                                ErrorMessage = reader["ErrorMessage"] as string,
                                FilingDate = reader["FilingDate"] as string
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(DBHelperHistory), ex);
            }
            return items;
        }
    }
}
