/*
 * Reads and writes rows of one SQLite Message table through Dapper, filtered by environment,
 * employee, type and a numeric State. Every method gets its connection string from
 * LoadConnectionString, which creates the data folder when it is absent and throws
 * FileNotFoundException when notifications.db does not exist. Each statement is logged at Verbose
 * level before it runs. In most methods a failure is logged at Error level and rethrown, but
 * DeleteMessagesByEnvironment returns false instead and HasNotificationDB returns false without
 * logging. The constructor demands the file and then prunes old State 1 rows, so creating a store
 * both checks and trims the database.
 */
using RenreLin.Models.Notification;
using Dapper;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace RenreLin.Store
{
    /// <summary>
    /// Every call opens its own short-lived connection to C:\RenreLinData\notifications.db.
    /// </summary>
    public class NotificationStore
    {
        /// <summary>
        /// Page size shared by the paged query and the page count, so both split pages at the same
        /// rows; changing it moves every page boundary.
        /// </summary>
        private const int PerPage = 100;

        public int EnvironmentId { get; set; }

        /// <summary>
        /// Throws a plain Exception when HasNotificationDB returns false, then purges; a purge
        /// error also propagates out of the constructor, so no instance is produced when the delete
        /// fails.
        /// </summary>
        public NotificationStore()
        {
           
            if (!HasNotificationDB())
            {
                throw new Exception("The notifiation database file (notifications.db) is missing from " + Models.DataFolder.Root + ".");
            }

            PurgeMessages();
        }

        public List<Message> GetMessages(int environmentId, int pageNo)
        {
            string queryString = string.Empty;
            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    // Pages are 1-based and newest first: pageNo 3 gives OFFSET (3 - 1) * 100 =
                    // 200, which is the 201st to 300th rows by descending Id, and pageNo 1 gives
                    // OFFSET 0.
                    queryString = $"SELECT * FROM Message WHERE EnvironmentId = {environmentId} ORDER BY Id DESC LIMIT {PerPage} OFFSET {((pageNo - 1) * PerPage)}";
                    // ForContext adds a schema property with the value databaseLog to the entry;
                    // every method in this class tags its query logs the same way.
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    var messages = connection.Query<Message>(queryString, new DynamicParameters()).ToList();
                    return messages;
                }
            }
            catch (Exception ex)
            {
                // ex.Message is passed as the message template and the query as its property
                // value; the bare throw then rethrows the original exception.
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw;
            }
        }

        /// <summary>
        /// Unlike the paged overload, this returns every row of every environment in one list,
        /// newest first.
        /// </summary>
        public List<Message> GetMessages()
        {
            string queryString = string.Empty;
            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    queryString = $"SELECT * FROM Message ORDER BY Id DESC";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    var messages = connection.Query<Message>(queryString, new DynamicParameters()).ToList();
                    return messages;
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw;
            }
        }

        public int GetMessagesPagesCount(int environmentId) {
            string queryString = string.Empty;
           
            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    queryString = $"SELECT COUNT(Id) FROM Message WHERE EnvironmentId = {environmentId}";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    int count = connection.QuerySingleOrDefault<int>(queryString, new DynamicParameters());
                    // Ceiling division: 250 rows give (250 + 99) / 100 = 3 pages and 200 rows give
                    // 2, while 0 rows give 0, which the check below turns into 1 so that an empty
                    // environment still reports one page.
                    int pages = (count + PerPage - 1) / PerPage;
                    if (pages == 0) {
                        return 1;
                    }
                    return pages;
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw;
            }
        }

        public List<Message> GetMessagesByEmployeeId(string employeeId)
        {
           // A null type means the overload below adds no Type filter.
           return GetMessagesByEmployeeId(employeeId, null);
        }

        public List<Message> GetMessagesByEmployeeId(string employeeId, string type)
        {
            string queryString = string.Empty;
            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    var parameters = new DynamicParameters();
                    parameters.Add("@EmployeeId", employeeId);

                    // Both values are bound as Dapper parameters; the Type clause is added only
                    // when a type is given, so null matches every type rather than only rows whose
                    // Type is NULL.
                    if (type == null)
                    {
                        queryString = "SELECT * FROM Message WHERE EmployeeId = @EmployeeId ORDER BY Id DESC";
                    } else
                    {
                        queryString = "SELECT * FROM Message WHERE EmployeeId = @EmployeeId AND Type = @Type ORDER BY Id DESC";
                        parameters.Add("@Type", type);
                    }
                    
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    var messages = connection.Query<Message>(queryString, parameters).ToList();
                    return messages;
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw;
            }
        }

        /// <summary>
        /// Returns the message with the nearest lower Id in the same environment, which is the one
        /// listed just after the current one in the descending pages; FirstOrDefault yields the
        /// default value when none is lower, for example when currentMessageId is already the
        /// lowest Id.
        /// </summary>
        public Message GetPreviousMessage(int environmentId, int currentMessageId) {
            string queryString = string.Empty;
            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    queryString = $"SELECT * FROM Message WHERE EnvironmentId = {environmentId} AND Id < {currentMessageId} ORDER BY Id DESC LIMIT 1";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    var message = connection.Query<Message>(queryString, new DynamicParameters()).FirstOrDefault();
                    return message;
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw;
            }
        }

        public Message GetNextMessage(int environmentId, int currentMessageId)
        {
            string queryString = string.Empty;
            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    // Mirror of GetPreviousMessage: ascending order makes LIMIT 1 take the closest
                    // higher Id rather than the highest one, and the default value comes back when
                    // the current message has the highest Id in its environment.
                    queryString = $"SELECT * FROM Message WHERE EnvironmentId = {environmentId} AND Id > {currentMessageId} ORDER BY Id ASC LIMIT 1";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    var message = connection.Query<Message>(queryString, new DynamicParameters()).FirstOrDefault();
                    return message;
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw;
            }
        }

        /// <summary>
        /// Returns State 0 rows whatever their count, plus State 2 rows whose ProcessCount is still
        /// below retryAttempts; with retryAttempts 3, a State 2 row processed twice is returned and
        /// one processed three times is not.
        /// </summary>
        public List<Message> GetMessagesToSend(int retryAttempts)
        {
            string queryString = string.Empty;

            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    // State 0 rows come before State 2 rows, and within each state rows with fewer
                    // attempts come first. A State 2 row with a NULL ProcessCount fails the
                    // comparison in SQLite and is left out, but rows changed by UpdateMessage
                    // always have a count of at least 1.
                    queryString = $"SELECT * FROM Message WHERE State = 0 OR (State = 2 AND ProcessCount < {retryAttempts}) ORDER BY State, ProcessCount ASC";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    var messages = connection.Query<Message>(queryString, new DynamicParameters()).ToList();
                    return messages;
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw;
            }
        }

        public bool InsertMessage(Message message)
        {
            string queryString = string.Empty;

            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    // Dapper binds each @name to the property of the same name on message; Id,
                    // ProcessCount, Response and ProcessedOn are not listed, so they take the
                    // table's defaults, and From and To are bracketed as SQL keywords.
                    queryString = "INSERT INTO Message (EnvironmentId, Type, EmployeeFullName, DistinguishedName, EmployeeId, CompanyId, EmployeeNumber, CompanyCode, [From], [To], CC, Subject, Body, BodyType, State, CreatedOn) VALUES (@EnvironmentId, @Type, @EmployeeFullName, @DistinguishedName, @EmployeeId, @CompanyId, @EmployeeNumber, @CompanyCode, @From, @To, @CC, @Subject, @Body, @BodyType, @State, @CreatedOn); SELECT last_insert_rowid() 'Id'";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    // The trailing SELECT last_insert_rowid() 'Id' makes the batch return exactly
                    // one row, which QuerySingle requires; success is reported as true and failure
                    // only by an exception.
                    connection.QuerySingle(queryString, message);
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw ex;
            }
        }

        /// <summary>
        /// Records one processing attempt: every call adds 1 to ProcessCount, with IFNULL turning a
        /// NULL count into 1, and writes processedOn in the sortable "s" pattern
        /// yyyy-MM-ddTHH:mm:ss without converting its time zone.
        /// </summary>
        public bool UpdateMessage(int messageId, int state, string response, DateTime processedOn, string from = null)
        {
            string queryString = string.Empty;

            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    var parameters = new DynamicParameters();

                    // State 1 stores the from address, with null becoming an empty string, and
                    // ignores response. Any other state stores the response, ignores from and
                    // leaves From as it was inserted.
                    if (state == 1)
                    {
                        queryString = $"UPDATE Message SET State = {state}, ProcessCount = IFNULL(ProcessCount,0) + 1, ProcessedOn =  '{processedOn.ToString("s")}', [From] = @From  WHERE Id = {messageId}";
                        parameters.Add("@From", from ?? string.Empty);
                    } else
                    {
                        queryString = $"UPDATE Message SET State = {state}, Response = @Response, ProcessCount = IFNULL(ProcessCount,0) + 1, ProcessedOn =  '{processedOn.ToString("s")}' WHERE Id = {messageId}";
                        // Single quotes are stripped before binding, so "can't" is saved as
                        // "cant", and a null response is saved as an empty string.
                        parameters.Add("@Response", response?.Replace("'", "") ?? string.Empty);
                    }

                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    connection.Execute(queryString, parameters);
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw ex;
            }
        }

        public bool DeleteMessage(int messageId)
        {
            string queryString = string.Empty;

            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    queryString = $"DELETE FROM Message WHERE Id = {messageId}";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    connection.Execute(queryString);
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw ex;
            }
        }

        /// <summary>
        /// Removes all messages of one environment; unlike the other writes, a failure is logged
        /// and reported as false instead of being thrown.
        /// </summary>
        public bool DeleteMessagesByEnvironment(int environmentId)
        {
            string queryString = string.Empty;

            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    queryString = $"DELETE FROM Message WHERE EnvironmentId = {environmentId}";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    connection.Execute(queryString);
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                return false;
            }
        }

        public bool PurgeMessages()
        {
            string queryString = string.Empty;

            try
            {
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                    // DATE('now', '-50 days') is the UTC date 50 days back as YYYY-MM-DD text;
                    // only State 1 rows created before it are deleted, and rows in any other state
                    // are kept however old.
                    queryString = "DELETE FROM Message WHERE State = 1 AND CreatedOn < DATE('now', '-50 days')";
                    Log.ForContext("schema", "databaseLog", false).Verbose(queryString);

                    connection.Execute(queryString);
                }

                return true;
            }
            catch (Exception ex)
            {
                if(ex.Message == "") {
                    throw ex;
                }

                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, queryString);
                throw ex;
            }
        }

        public bool HasNotificationDB()
        {
            string queryString = string.Empty;
            try
            {
                // The connection is built and disposed without Open being called, so the method
                // tests that LoadConnectionString returns, not the file's contents; any exception,
                // including its FileNotFoundException, ends in false.
                using (var connection = new SQLiteConnection(LoadConnectionString()))
                {
                }

                return true;
            }
            catch (Exception ex)
            {
                if (ex.Message == "The notification.db file is missing")
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates the data folder when it is missing but never the database file; callers either
        /// propagate the FileNotFoundException or turn it into false.
        /// </summary>
        private string LoadConnectionString()
        {
            if (!Directory.Exists(Models.DataFolder.Root))
            {
                Directory.CreateDirectory(Models.DataFolder.Root);
            }

            if (!File.Exists(Models.DataFolder.Combine("notifications.db")))
            {
                throw new FileNotFoundException("The notifications.db file is missing", Models.DataFolder.Combine("notifications.db"));
            }

            // foreign keys=true turns on SQLite foreign-key enforcement for each connection, and
            // Enlist=False keeps connections out of any ambient System.Transactions transaction.
            return "data source=" + Models.DataFolder.Combine("notifications.db") + ";Version=3;foreign keys=true;Enlist=False;";
        }

        public bool ClearFile()
        {
            return false;
        }
    }
}
