/*
 * Records the progress of one run into its own SQLite database file, kept in a folder per
 * environment. Start sets the shared static ProcessId and EnvironmentId, and every later call uses
 * them to choose the file and the rows it writes. Each write takes the single-slot semaphore,
 * opens a new connection through LoadConnectionString, runs one statement, then releases the
 * semaphore in a finally block. Failures never reach the caller; they are appended to a plain
 * exceptions.log in the environment folder. After Start inserts the Process row,
 * ApplyRetentionPolicy trims older run databases so that only a limited number remain.
 */
using RenreLin.Models.ProcessLogging;
using Dapper;
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;

namespace RenreLin.Logging
{
    public static class ProcessLogger
    {
        /// <summary>
        /// Single-slot gate shared by every writer here, so only one thread at a time creates,
        /// copies or writes a run database. Each method that waits on it releases it in its own
        /// finally block.
        /// </summary>
        private static SemaphoreSlim SQLiteSemaphoreSlim = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Identifies the current run and names its database file as process-{ProcessId}.db. It
        /// stays 0 until Start sets it, and every other method relies on it.
        /// </summary>
        public static int ProcessId { get; set; }

        /// <summary>
        /// Chooses the folder process/{EnvironmentId} that holds the run databases and
        /// exceptions.log. It must be set before LoadConnectionString, LogException,
        /// ClearProcessFiles or ApplyRetentionPolicy run.
        /// </summary>
        public static int EnvironmentId { get; set; }

        /// <summary>
        /// Set by LoadConnectionString to the first run database path it builds, and not changed
        /// after that.
        /// </summary>
        public static string FilePath { get; set; }

        /// <summary>
        /// Starts a run: it picks a random ProcessId, creates that run's database from the
        /// template, inserts its Process row, and then applies retention. Every other logging
        /// method must be called after this one, because they all address rows and files through
        /// ProcessId.
        /// </summary>
        public static void Start(int environmentId, string environmentName, string type, string link, string filter, string autoProvision, int fieldMappingsCount, int groupMappingsCount, int onInsertNotificationsCount, int onUpdateNotificationsCount, int onDisableNotificationsCount, int onCompleteNotificationsCount, int logSessionId, int logRetentionLimit)
        {
            // Assigned before the try block so that LogException and LoadConnectionString already
            // use the new environment folder, even if a later step fails.
            EnvironmentId = environmentId;
            try
            {
                // Picks a random id from 0 to 99999998, since the upper bound of Next is
                // exclusive. The seed is the hash of the current tick count. A result of 0 makes
                // Ping skip its write.
                ProcessId = new Random(DateTime.Now.Ticks.GetHashCode()).Next(0, 99999999);

                SQLiteSemaphoreSlim.Wait();
                // LoadConnectionString runs while the semaphore is held, so the template copy for
                // the new ProcessId is made by one thread only.
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    // The start time and the count arguments are formatted straight into the SQL
                    // text, while the string values are passed through Dapper parameters.
                    // Timestamps here and in every other method use local time in the form
                    // yyyy-MM-dd HH:mm:ss.
                    string query = string.Format("INSERT INTO Process (Id, EnvironmentId, EnvironmentName, Type, Start, Link, Filter, AutoProvision, FieldMappingsCount, GroupMappingsCount, OnInsertNotificationsCount, OnUpdateNotificationsCount, OnDisableNotificationsCount, OnCompleteNotificationsCount, LogSessionId) VALUES (@Id, @EnvironmentId, @EnvironmentName, @Type, '{0}', @Link, @Filter, @AutoProvision, {1}, {2}, {3}, {4}, {5}, {6}, {7});",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        fieldMappingsCount,
                        groupMappingsCount,
                        onInsertNotificationsCount,
                        onUpdateNotificationsCount,
                        onDisableNotificationsCount,
                        onCompleteNotificationsCount,
                        logSessionId);
                        
                    var parameters = new DynamicParameters();
                    parameters.Add("@Id", ProcessId, DbType.Int32);
                    // The integer environment id is bound with DbType.String, so the value is sent
                    // as text.
                    parameters.Add("@EnvironmentId", environmentId, DbType.String);
                    parameters.Add("@EnvironmentName", environmentName, DbType.String);
                    parameters.Add("@Type", type, DbType.String);
                    parameters.Add("@Link", link, DbType.String);
                    parameters.Add("@Filter", filter, DbType.String);
                    parameters.Add("@AutoProvision", autoProvision, DbType.String);

                    connection.Execute(query, parameters);
                }

                // Runs after the connection is disposed but while the semaphore is still held. The
                // new run's file is already on disk at this point, so it counts toward the
                // retention limit.
                ApplyRetentionPolicy(logRetentionLimit);

                return;
            }
            catch (SQLiteException ex)
            {
                // SQLite failures and all other exceptions are handled the same way: the error is
                // logged to the text file and the method returns normally, so the caller never
                // sees the failure.
                LogException("Start", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("Start", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Updates PingOn on the current Process row to show that the run is still alive.
        /// </summary>
        public static void Ping()
        {
            // Skips the write when no id has been assigned, either because Start has not run or
            // because it drew 0. Without this check, LoadConnectionString would create a
            // process-0.db file.
            if (ProcessId == 0)
                return;

            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("UPDATE Process SET PingOn = '{0}' WHERE Id = {1}",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ProcessId);

                    connection.Execute(query);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("Ping", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("Ping", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Stores the APIRecordCount on the current Process row, replacing any earlier value.
        /// Unlike Ping, it has no guard for a ProcessId of 0.
        /// </summary>
        public static void SetAPIRecordCount(int apiRecordCount)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("UPDATE Process SET APIRecordCount = {0} WHERE Id = {1}",
                        apiRecordCount,
                        ProcessId);

                    connection.Execute(query);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("SetAPIRecordCount", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetAPIRecordCount", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Stores RecordCountAfterFilter on the current Process row, replacing any earlier value.
        /// </summary>
        public static void SetRecordCountAfterFilter(int recordCountAfterFilter)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("UPDATE Process SET RecordCountAfterFilter = {0} WHERE Id = {1}",
                        recordCountAfterFilter,
                        ProcessId);

                    connection.Execute(query);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("SetRecordCountAfterFilter", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetRecordCountAfterFilter", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Adds one to the sent-notification counter for an event type. The lowercase type picks
        /// the column name: for example, "disable" becomes OnDisableNotificationsSentCount.
        /// </summary>
        public static void IncrementOnEventNotificationSentCount(string type)
        {
            // Any value other than the four known lowercase names, including null or a different
            // letter case, falls back to the Insert counter.
            var queryType = "Insert";
            if (type == "insert")
                queryType = "Insert";
            else if (type == "update")
                queryType = "Update";
            else if (type == "disable")
                queryType = "Disable";
            else if (type == "complete")
                queryType = "Complete";

            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    // The column name is put into the SQL text because it cannot be a parameter.
                    // IFNULL treats a NULL counter as 0, so the first increment writes 1 rather
                    // than leaving NULL.
                    string query = string.Format("UPDATE Process SET On{0}NotificationsSentCount = IFNULL(On{1}NotificationsSentCount,0) + 1 WHERE Id = {2}",
                        queryType,
                        queryType,
                        ProcessId);

                    connection.Execute(query);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("IncrementOnEventNotificationSentCount", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("IncrementOnEventNotificationSentCount", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Inserts an Employee row tied to the current run, stamped with the current time.
        /// </summary>
        public static void AddEmployee(Employee employee)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("INSERT INTO Employee (ProcessId, EmployeeId, EmployeeNumber, EmployeeCounter, FirstName, LastName, UPN, CreatedOn) VALUES ({0}, @EmployeeId, @EmployeeNumber, @EmployeeCounter, @FirstName, @LastName, @UPN, '{1}');",
                        ProcessId,
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                    // Dapper fills @EmployeeId, @EmployeeNumber and the other named parameters
                    // from the matching properties of employee.
                    connection.Execute(query, employee);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("AddEmployee", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("AddEmployee", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Overwrites the three action flags on this run's row for the employee. The match is on
        /// both EmployeeId and ProcessId, so rows from other runs are never touched.
        /// </summary>
        public static void SetEmployeeIsInsertIsUpdateIsDisable(string employeeId, bool isInsert, bool isUpdate, bool isDisable)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    // The bool values go into the SQL text in their .NET string form, not as
                    // parameters.
                    string query = string.Format("Update Employee SET IsInsert = {0}, IsUpdate = {1}, IsDisable = {2} WHERE EmployeeId = @EmployeeId AND ProcessId = {3}",
                        isInsert,
                        isUpdate,
                        isDisable,
                        ProcessId);

                    var parameters = new DynamicParameters();
                    parameters.Add("@EmployeeId", employeeId, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("SetEmployeeIsInsertIsUpdateIsDisable", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetEmployeeIsInsertIsUpdateIsDisable", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Replaces the UPN stored for the employee in the current run. An employee with no row for
        /// this run causes no change.
        /// </summary>
        public static void SetEmployeeUPN(string employeeId, string upn)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("Update Employee SET UPN = @UPN WHERE EmployeeId = @EmployeeId AND ProcessId = {0}",
                        ProcessId);

                    var parameters = new DynamicParameters();
                    parameters.Add("@UPN", upn, DbType.String);
                    parameters.Add("@EmployeeId", employeeId, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("SetEmployeeUPN", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetEmployeeUPN", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Sets the Inserted flag to 1 for the employee in this run. It is never reset here;
        /// SetEmployeeNotInserted writes a separate column.
        /// </summary>
        public static void SetEmployeeInserted(string employeeId)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("Update Employee SET Inserted = 1 WHERE EmployeeId = @EmployeeId AND ProcessId = {0}",
                        ProcessId);

                    var parameters = new DynamicParameters();
                    parameters.Add("@EmployeeId", employeeId, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("SetEmployeeInserted", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetEmployeeInserted", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Sets the separate NotInserted flag to 1. It does not clear Inserted, so both flags can
        /// be 1 if both methods are called.
        /// </summary>
        public static void SetEmployeeNotInserted(string employeeId)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("Update Employee SET NotInserted = 1 WHERE EmployeeId = @EmployeeId AND ProcessId = {0}",
                        ProcessId);

                    var parameters = new DynamicParameters();
                    parameters.Add("@EmployeeId", employeeId, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("SetEmployeeNotInserted", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetEmployeeNotInserted", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Sets the Updated flag to 1 for the employee in this run.
        /// </summary>
        public static void SetEmployeeUpdated(string employeeId)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("Update Employee SET Updated = 1 WHERE EmployeeId = @EmployeeId AND ProcessId = {0}",
                        ProcessId);

                    var parameters = new DynamicParameters();
                    parameters.Add("@EmployeeId", employeeId, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("SetEmployeeUpdated", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetEmployeeUpdated", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Sets the separate NotUpdated flag to 1. Updated is left as it is.
        /// </summary>
        public static void SetEmployeeNotUpdated(string employeeId)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("Update Employee SET NotUpdated = 1 WHERE EmployeeId = @EmployeeId AND ProcessId = {0}",
                        ProcessId);

                    var parameters = new DynamicParameters();
                    parameters.Add("@EmployeeId", employeeId, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("SetEmployeeNotUpdated", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetEmployeeNotUpdated", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Sets the Disabled flag to 1 for the employee in this run.
        /// </summary>
        public static void SetEmployeeDisabled(string employeeId)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("Update Employee SET Disabled = 1 WHERE EmployeeId = @EmployeeId AND ProcessId = {0}",
                        ProcessId);

                    var parameters = new DynamicParameters();
                    parameters.Add("@EmployeeId", employeeId, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("SetEmployeeDisabled", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetEmployeeDisabled", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Sets the separate NotDisabled flag to 1. Disabled is left as it is.
        /// </summary>
        public static void SetEmployeeNotDisabled(string employeeId)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("Update Employee SET NotDisabled = 1 WHERE EmployeeId = @EmployeeId AND ProcessId = {0}",
                        ProcessId);

                    var parameters = new DynamicParameters();
                    parameters.Add("@EmployeeId", employeeId, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("SetEmployeeNotDisabled", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetEmployeeNotDisabled", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Inserts a run-level ProcessMessage row of type 'error'. It has a single catch for all
        /// exceptions, unlike most methods here, but the outcome is the same: the failure is logged
        /// to the file and swallowed.
        /// </summary>
        public static void AddProcessError(string message)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("INSERT INTO ProcessMessage (ProcessId, Type, Message, CreatedOn) VALUES ({0}, 'error', @Message, '{1}');",
                        ProcessId,
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                    var parameters = new DynamicParameters();
                    parameters.Add("@Message", message, DbType.String);
                    
                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (Exception ex)
            {
                LogException("AddProcessError", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }
        
        /// <summary>
        /// Appends the exception message after " - ", then calls the overload above. The
        /// exception's stack and inner exceptions are not recorded.
        /// </summary>
        public static void AddProcessError(string message, Exception ex)
        {
            AddProcessError(message + " - " + ex.Message);
        }

        /// <summary>
        /// Inserts a run-level ProcessMessage row of type 'warning', in the same way as
        /// AddProcessError.
        /// </summary>
        public static void AddProcessWarning(string message)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("INSERT INTO ProcessMessage (ProcessId, Type, Message, CreatedOn) VALUES ({0}, 'warning', @Message, '{1}');",
                        ProcessId,
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        
                    var parameters = new DynamicParameters();
                    parameters.Add("@Message", message, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (Exception ex)
            {
                LogException("AddProcessWarning", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Records one field change for an employee in EmployeeChanges. The mapping, type and name
        /// describe the field, and old and new values are bound as strings.
        /// </summary>
        public static void AddEmployeeChange(string employeeId, string mapping, string type, string name, object oldValue, object newValue)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("INSERT INTO EmployeeChanges (ProcessId, EmployeeId, Mapping, Type, Name, OldValue, NewValue, CreatedOn) VALUES ({0}, @EmployeeId, @Mapping, @Type, @Name, @OldValue, @NewValue, '{1}');",
                        ProcessId,
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        
                    var parameters = new DynamicParameters();
                    parameters.Add("@EmployeeId", employeeId, DbType.String);
                    parameters.Add("@Mapping", mapping, DbType.String);
                    parameters.Add("@Type", type, DbType.String);
                    parameters.Add("@Name", name, DbType.String);
                    // The old and new values are objects but bound with DbType.String, so they are
                    // stored in text form.
                    parameters.Add("@OldValue", oldValue, DbType.String);
                    parameters.Add("@NewValue", newValue, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("AddEmployeeChange", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("AddEmployeeChange", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Inserts an EmployeeMessage row of type 'error' for one employee in the current run.
        /// </summary>
        public static void AddEmployeeError(string employeeId, string message)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("INSERT INTO EmployeeMessage (ProcessId, EmployeeId, Type, Message, CreatedOn) VALUES ({0}, @EmployeeId, 'error', @Message, '{1}');",
                        ProcessId,
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                    var parameters = new DynamicParameters();
                    parameters.Add("@EmployeeId", employeeId, DbType.String);
                    parameters.Add("@Message", message, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("AddEmployeeError", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("AddEmployeeError", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Adds the exception message to the text after " - " and passes the result to the
        /// two-argument overload.
        /// </summary>
        public static void AddEmployeeError(string employeeId, string message, Exception ex)
        {
            AddEmployeeError(employeeId, message + " - " + ex.Message);
        }

        /// <summary>
        /// Inserts an EmployeeMessage row of type 'warning' for one employee in the current run.
        /// </summary>
        public static void AddEmployeeWarning(string employeeId, string message)
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("INSERT INTO EmployeeMessage (ProcessId, EmployeeId, Type, Message, CreatedOn) VALUES ({0}, @EmployeeId, 'warning', @Message, '{1}');",
                        ProcessId,
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                    var parameters = new DynamicParameters();
                    parameters.Add("@EmployeeId", employeeId, DbType.String);
                    parameters.Add("@Message", message, DbType.String);

                    connection.Execute(query, parameters);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("AddEmployeeWarning", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("AddEmployeeWarning", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }
        
        /// <summary>
        /// Writes the current time into the End column of the current Process row. A second call
        /// overwrites the first value.
        /// </summary>
        public static void End()
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("UPDATE Process SET End = '{0}' WHERE Id = {1}",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ProcessId);

                    connection.Execute(query);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("End", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("End", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Marks the run as processed by setting ProcessedState to 1 and writing a ProcessedOn
        /// time.
        /// </summary>
        public static void SetProcessedState()
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("UPDATE Process SET ProcessedState = 1, ProcessedOn = '{0}' WHERE Id = {1}",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ProcessId);

                    connection.Execute(query);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                // Exceptions from this method are written to the log under the name "SetState",
                // not under the method's own name.
                LogException("SetState", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetState", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Adds one to ProcessedCount on the current Process row. Unlike the notification counters,
        /// no IFNULL is applied, so the increment only counts when the column already holds a
        /// number.
        /// </summary>
        public static void SetProcessedCount()
        {
            try
            {
                SQLiteSemaphoreSlim.Wait();
                using (IDbConnection connection = new SQLiteConnection(LoadConnectionString()))
                {
                    string query = string.Format("UPDATE Process SET ProcessedCount = ProcessedCount + 1 WHERE Id = {0}",
                        ProcessId);

                    connection.Execute(query);
                }

                return;
            }
            catch (SQLiteException ex)
            {
                LogException("SetProcessedCount", ex);

                return;
            }
            catch (Exception ex)
            {
                LogException("SetProcessedCount", ex);

                return;
            }
            finally
            {
                SQLiteSemaphoreSlim.Release();
            }
        }

        #region Private Methods

        /// <summary>
        /// Appends two lines to exceptions.log in the environment folder: a timestamp, then the
        /// method name with the exception message. Any failure here, including a missing
        /// environment folder, is ignored, so logging can never throw back into a caller's catch or
        /// finally.
        /// </summary>
        private static void LogException(string methodName, Exception ex)
        {
            try
            {
                var path = Models.DataFolder.Combine("process", EnvironmentId.ToString(), "exceptions.log");
                if (!File.Exists(path))
                {
                    File.Create(path).Dispose();
                }

                // The timestamp puts the day first and uses the 12-hour hh field, which differs
                // from the database timestamps.
                string[] lines = { DateTime.Now.ToString("dd MM yyyy hh:mm:ss"), methodName + " - Exception: " + ex.Message };
                File.AppendAllLines(path, lines);
            }
            catch (Exception)
            {
                // Yeah we really can't do anything here
            }
        }

        /// <summary>
        /// Makes sure the process folder and the environment subfolder exist. It then creates this
        /// run's database by copying the process.db template, if it is not there yet, and returns a
        /// SQLite connection string for that file. It creates folders and files as a side effect,
        /// so it is only called while the semaphore is held.
        /// </summary>
        private static string LoadConnectionString()
        {
            if (!System.IO.Directory.Exists(Models.DataFolder.Combine("process")))
            {
                System.IO.Directory.CreateDirectory(Models.DataFolder.Combine("process"));
            }

            if (!System.IO.Directory.Exists(Models.DataFolder.Combine("process", EnvironmentId.ToString())))
            {
                System.IO.Directory.CreateDirectory(Models.DataFolder.Combine("process", EnvironmentId.ToString()));
            }

            string path = Models.DataFolder.Combine("process", EnvironmentId.ToString(), $"process-{ProcessId}.db");
            if (!System.IO.File.Exists(path))
            {
                // Copies the template only once per ProcessId. Later calls reuse the same file,
                // which already holds earlier rows.
                System.IO.File.Copy(Models.DataFolder.Combine("process.db"), path);
            }

            // Checks again after the copy and throws if the file is still absent. A caller's catch
            // then logs the error and returns.
            if (!System.IO.File.Exists(path))
            {
                throw new System.IO.FileNotFoundException("The process.db file is missing", path);
            }

            // Keeps only the first path built. A later Start with a new ProcessId does not update
            // FilePath.
            if (string.IsNullOrEmpty(FilePath))
            {
                FilePath = path;
            }

            // Turns on foreign key enforcement for each connection and disables enlistment in
            // ambient transactions.
            return "data source=" + path + ";Version=3;foreign keys=true;Enlist=False;";
        }

        #endregion
        
        
        /// <summary>
        /// Deletes every run database and the exceptions log for the current environment. It tries
        /// a recursive folder delete first, then deletes any top-level files still present one by
        /// one. It does not take the semaphore, and it returns true in every case, even when some
        /// files could not be removed.
        /// </summary>
        public static bool ClearProcessFiles()
        {
            var folderPath = Models.DataFolder.Combine("process", EnvironmentId.ToString());
            DirectoryInfo directory = new DirectoryInfo(folderPath);

            //If the directory does not exist, there is nothing to do.
            if (!directory.Exists)
            {
                return true;
            }

            //Attempt to delete all files
            try
            {
                // Errors such as a file still being open are ignored here, and the per-file pass
                // below does what it can.
                directory.Delete(true);
            }
            catch (Exception) {}

            //Refresh the directory information
            directory = new DirectoryInfo(folderPath);

            //Manually remove any files currently existing
            if (directory.Exists)
            {
                FileInfo[] files = directory.GetFiles();

                foreach (var file in files)
                {
                    try
                    {
                        file.Delete();
                    } catch (Exception) { }
                }
            }

            return true;
        }
        /// <summary>
        /// Deletes the oldest .db files in the environment folder, ordered by creation time, until
        /// no more than retainFiles remain. It gives up after 10 failed deletions.
        /// </summary>
        private static void ApplyRetentionPolicy(int retainFiles)
        {
            DirectoryInfo processFolder = new DirectoryInfo(Models.DataFolder.Combine("process", EnvironmentId.ToString()));

            if (!processFolder.Exists)
                return;

            FileInfo[] files = processFolder.GetFiles("*.db");

            // Returns early when there are fewer files than the limit. When the count equals the
            // limit, the loop condition below is false, so nothing is deleted either.
            if (files.Count() < retainFiles)
                return;

            int count = 0;

            // The count is read from disk on each pass. For example, with 7 files and a limit of
            // 5, two successful deletes of the oldest files end the loop.
            while (processFolder.GetFiles("*.db").Count() > retainFiles && count < 10)
            {
                // The oldest entry is taken from the last successful listing. After a failed
                // delete, that list is not refreshed, so the same file is tried again until count
                // reaches 10.
                var fileToDelete = files.OrderBy(x => x.CreationTime).FirstOrDefault();

                try
                {
                    fileToDelete.Delete();
                    files = processFolder.GetFiles("*.db");
                }
                catch (Exception)
                {
                    count++;
                }
            }
        }
    }
}
