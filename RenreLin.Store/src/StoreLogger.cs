/*
 * Reads log data kept as one SQLite file per session, inside a folder picked by EnvironmentId.
 * GetSessions scans every .db file in that folder and gathers the newest session from each. The
 * other readers build a single file path from a session id, return null when that file is absent,
 * and otherwise open one connection for one query. Every query is logged at Verbose level before
 * it runs. Failures are logged with the query text and rethrown, except per-file errors inside
 * GetSessions, which are swallowed. ClearLogFile removes the folder's contents.
 */
using Dapper;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using RenreLin.Models.Logging;

namespace RenreLin.Store
{
    /// <summary>
    /// Reads per-session SQLite files stored as
    /// C:\RenreLinData\logs\{EnvironmentId}\log-{sessionId}.db.
    /// </summary>
    public class StoreLogger
    {
        /// <summary>
        /// Every method reads this property on each call, so changing it after construction points
        /// all later calls at another environment's folder.
        /// </summary>
        public int EnvironmentId { get; set; }

        public StoreLogger(int environmentId)
        {
            EnvironmentId = environmentId;
        }

        public string SqlConnectionString { get; set; }

        /// <summary>
        /// Takes a full file path rather than a folder, which lets one instance open many session
        /// files in turn.
        /// </summary>
        private string GetConnectionString(string logFilePath)
        {
            return $"data source=" + logFilePath + ";Version=3;foreign keys=true;Enlist=False;";
        }

        /// <summary>
        /// Takes the newest session from each file. The inner join skips sessions that have no
        /// highlight row, and files that fail to query are skipped silently. Returns null when the
        /// folder is missing or no file yields a session, otherwise the sessions newest first.
        /// </summary>
        public BindingList<Session> GetSessions()
        {
            string queryString = string.Empty;
            // Stays null until the first session is found, so an empty scan returns null instead
            // of an empty list.
            BindingList<Session> result = null;
            try
            {
                var dir = new DirectoryInfo(Models.DataFolder.Combine("logs", $"{EnvironmentId}"));
                if (!dir.Exists)
                {
                    return null;
                }

                var files = dir.GetFiles("*.db");
                foreach (var file in files)
                {
                    // Each file gets its own connection, and it is disposed before the next file
                    // is opened.
                    using (var connection = new SQLiteConnection(GetConnectionString(file.FullName)))
                    {
                        Session session = null;
                        // This inner try keeps one unreadable file, or one without the expected
                        // tables, from stopping the scan. queryString keeps the last query text
                        // for the outer catch.
                        try
                        {
                            queryString = $"SELECT s.*, sh.Highlight FROM Session s INNER JOIN SessionHighlight sh On sh.SessionId = s.Id ORDER BY CreatedOn DESC LIMIT 1;";
                            Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                            session = connection.QueryFirstOrDefault<Session>(queryString, new DynamicParameters());
                        }
                        catch (Exception) { 
                        }
                       
                        if (session != null)
                        {
                            if (result == null)
                            {
                                result = new BindingList<Session>();
                            }
                            // Later lookups use this path to find the session's file.
                            session.FilePath = file.FullName;
                            result.Add(session);
                        }
                    }
                }

                if (result == null)
                {
                    return null;
                }

                // The per-file ORDER BY only picks one row within a file, and the files arrive in
                // directory order, so the results must be sorted again here. For example, sessions
                // created at 09:00 and 11:00 come back with 11:00 first.
                return new BindingList<Session>(result.OrderByDescending(x => x.CreatedOn).ToList());
            }
            catch (Exception ex)
            {
                // Only errors outside the per-file try, such as listing the directory, reach this
                // handler.
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw ex;
            }
        }

        /// <summary>
        /// The session id selects both the file and the row. QuerySingle throws unless exactly one
        /// row matches, and that exception is logged and rethrown.
        /// </summary>
        public Session GetSession(int sessionId)
        {
            string queryString = string.Empty;
            try
            {
                // For example, EnvironmentId 4 and sessionId 17 select log-17.db in the logs\4
                // folder under the data root.
                var dbFile = Models.DataFolder.Combine("logs", $"{EnvironmentId}", $"log-{sessionId}.db");
                if (!File.Exists(dbFile))
                {
                    return null;
                }

                using (var connection = new SQLiteConnection(GetConnectionString(dbFile)))
                {
                    // Highlight comes from the inner join. A session with no highlight row
                    // therefore gives zero rows, and one with two highlight rows gives two, and
                    // either way QuerySingle throws.
                    queryString = $"SELECT s.*, sh.Highlight FROM Session s INNER JOIN SessionHighlight sh On sh.SessionId = s.Id WHERE Id = {sessionId}";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    return connection.QuerySingle<Session>(queryString, new DynamicParameters());
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw ex;
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when the session's file does not exist.
        /// </summary>
        public BindingList<ProcessLog> GetProcessLogs(int sessionId)
        {
            string queryString = string.Empty;
            try
            {
                var dbFile = Models.DataFolder.Combine("logs", $"{EnvironmentId}", $"log-{sessionId}.db");
                if (!File.Exists(dbFile))
                {
                    return null;
                }

                using (var connection = new SQLiteConnection(GetConnectionString(dbFile)))
                { 
                    // The filter repeats the session id even though the file already belongs to
                    // that session. SortOrder keeps the entries in their stored sequence.
                    queryString = $"SELECT * FROM ProcessLog WHERE SessionId = {sessionId} ORDER BY SortOrder";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);
                   
                    // When the table has no matching rows, this is an empty list rather than null.
                    return new BindingList<ProcessLog>(connection.Query<ProcessLog>(queryString, new DynamicParameters()).ToList());
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw ex;
            }
        }

        /// <summary>
        /// Returns null when the session file is missing. Otherwise it returns that employee's
        /// entries for the session, oldest first.
        /// </summary>
        public BindingList<EmployeeLog> GetEmployeeLogs(int sessionId, string employeeId)
        {
            string queryString = string.Empty;
            try
            {
                var dbFile = Models.DataFolder.Combine("logs", $"{EnvironmentId}", $"log-{sessionId}.db");
                if (!File.Exists(dbFile))
                {
                    return null;
                }

                using (var connection = new SQLiteConnection(GetConnectionString(dbFile)))
                {
                    queryString = $"SELECT * FROM EmployeeLog WHERE SessionId = {sessionId} AND EmployeeId = @EmployeeId ORDER BY CreatedOn";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    var parameters = new DynamicParameters();
                    // The employee id is bound as a parameter, so its text is matched as a value.
                    // A null id compares as EmployeeId = NULL, which matches no rows.
                    parameters.Add("@EmployeeId", employeeId);

                    return new BindingList<EmployeeLog>(connection.Query<EmployeeLog>(queryString, parameters).ToList());
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the other readers, this applies no session filter: sessionId only chooses the
        /// file, and every row of both tables in it is returned.
        /// </summary>
        public List<ProcessLog> GetLogsForExport(int sessionId)
        {
            string queryString = string.Empty;
            try
            {
                var dbFile = Models.DataFolder.Combine("logs", $"{EnvironmentId}", $"log-{sessionId}.db");
                if (!File.Exists(dbFile))
                {
                    return null;
                }

                using (var connection = new SQLiteConnection(GetConnectionString(dbFile)))
                {
                    // Both tables are tagged with a Type column so their rows can share one
                    // ProcessLog shape. UNION also drops rows that are identical in every selected
                    // column.
                    queryString = $"SELECT 'Process' Type, id, Level, EmployeeId, Message, ErrorMessage, CreatedOn  FROM ProcessLog UNION SELECT 'Employee' Type, id, Level, EmployeeId, Message, ErrorMessage, CreatedOn FROM EmployeeLog ORDER BY EmployeeId";
                    // The ORDER BY applies to the whole union, so process and employee rows for
                    // the same employee end up next to each other. SQLite sorts NULL first, so
                    // rows without an EmployeeId lead the list.
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    return connection.Query<ProcessLog>(queryString, new DynamicParameters()).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw ex;
            }
        }

        /// <summary>
        /// Always returns true. If the recursive delete fails, for example on a locked file, each
        /// top-level file is tried on its own and failures are ignored, so some files may remain.
        /// </summary>
        public bool ClearLogFile()
        {
            string directoryPath = Models.DataFolder.Combine("logs", $"{EnvironmentId}");
            var directory = new DirectoryInfo(directoryPath);
            // A missing folder counts as already cleared.
            if (!directory.Exists) 
            {
                return true;
            }

            try
            {
                // Deletes the folder itself together with all of its subfolders.
                directory.Delete(true);
            }
            catch (Exception)
            {
            }
           
            // A new instance checks the disk again instead of relying on the earlier Exists
            // result.
            directory = new DirectoryInfo(directoryPath);
            if (directory.Exists)
            {
                // GetFiles without a pattern lists only files directly in the folder, so
                // subfolders are left in place.
                foreach(var file in directory.GetFiles())
                {
                    try
                    {
                        file.Delete();
                    } catch (Exception)
                    {

                    }
                }
            }

            return true;
        }
    }
}
