/*
 * Records one synchronization session's log for an environment. The constructor reads the
 * environment's logging mode, points the static Serilog logger at the console and at a per-session
 * SQLite file under logs/{environmentId}, and then prunes old session files. Callers write
 * process-level entries, per-employee entries and outcome entries, each tagged with a schema
 * property; most warning and error calls also go to ProcessLogger, even when logging is disabled.
 * The Employees list comes from outside and holds the per-employee states and counters that the
 * logging and Set methods update. EndLogSession writes the timed summary, flushes the logger and
 * prints counts, so it must be called last.
 */
using RenreLin.Models;
using RenreLin.Models.Logging;
using RenreLin.Store;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace RenreLin.Logging
{
    /// <summary>
    /// Stages an employee passes through. Failed shares Error's value, so the two compare equal and
    /// either name can be used.
    /// </summary>
    public enum ProcessingStates
    {
        Created,
        ReadFromSource,
        ReadFromTarget,
        BeforeTransform,
        AfterTransform,
        BeforeSubmit,
        AfterSubmit,
        Error,
        LoadedFromSource,
        TransformGraph,
        TransformGraphSuccess,
        Submitting,
        Submitted,
        Completed,
        Failed = Error
    }

    /// <summary>
    /// Outcome of an employee's change. The trailing aliases share values with earlier members:
    /// Insert equals Inserted, Update equals Updated and Failed equals Error. The WithWarnings and
    /// Disable members are separate values.
    /// </summary>
    public enum ChangeStates
    {
        Unchanged,
        Inserted,
        Updated,
        Error,
        InsertedWithWarnings,
        UpdatedWithWarnings,
        NotProvisioned,
        InsertDisable,
        UpdateDisable,
        Ignore,
        Insert = Inserted,
        Update = Updated,
        Failed = Error,
        // GraphWriter sets NotProvisioned and GraphService reads it as AutoProvisionIgnore.
        AutoProvisionIgnore = NotProvisioned
    }

    /// <summary>
    /// Enabled is fixed at construction. When it is false, every write method returns before
    /// touching Serilog, but ProcessLogger calls placed before that check still run.
    /// </summary>
    public class Logger
    {
        public int EnvironmentId { get; set; }
        public int SessionId { get; set; }
        /// <summary>
        /// Shared by the logger's minimum level and the SQLite sink. It starts at Verbose and is
        /// replaced once the logging mode is known.
        /// </summary>
        public LoggingLevelSwitch LoggingLevelSwitch { get; set; }
        public string LoggingMode { get; set; }
        public bool Enabled { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>
        /// The constructor does not create this list. It stays null until a caller assigns it,
        /// which is why the Set methods and EndLogSession check for null.
        /// </summary>
        public List<Employee> Employees { get; set; }
        /// <summary>
        /// Each of these filters builds a new list on every access by exact ChangedState match.
        /// InsertedWithWarnings and UpdatedWithWarnings employees are therefore not counted as
        /// inserted or updated, while an employee set to Failed counts as an error because Failed
        /// equals Error.
        /// </summary>
        public List<Employee> UnchangedEmployees
        {
            get { return Employees.Where(e => e.ChangedState == ChangeStates.Unchanged).ToList(); }
        }
        public List<Employee> InsertedEmployees
        {
            get { return Employees.Where(e => e.ChangedState == ChangeStates.Inserted).ToList(); }
        }
        public List<Employee> UpdatedEmployees
        {
            get { return Employees.Where(e => e.ChangedState == ChangeStates.Updated).ToList(); }
        }
        public List<Employee> ErrorEmployees
        {
            get { return Employees.Where(e => e.ChangedState == ChangeStates.Error).ToList(); }
        }

        public Logger(int environmentId, bool enabled = true)
        {
            EnvironmentId = environmentId;

            // May be null. It is used only for the retention limit at the end of the constructor.
            RenreLin.Models.Environment env = StoreReader.GetEnvironment(environmentId);
            // Set before the Enabled check so the property is never null, even on a disabled
            // logger.
            LoggingLevelSwitch = new LoggingLevelSwitch(LogEventLevel.Verbose);

            Enabled = enabled;
            // A disabled logger stops here: no start time, session id, logging mode or Serilog
            // configuration is set, and no retention runs.
            if (!enabled)
                return;

            StartTime = DateTime.Now;

            // Seeds from the hash of the tick count and draws from 0 to 99999998, since the upper
            // bound is exclusive. The number both names the SQLite file and is attached to every
            // entry as sessionId.
            int number = new Random(DateTime.Now.Ticks.GetHashCode()).Next(0, 99999999);
            SessionId = number;

            LoggingMode = StoreReader.GetEnvironmentLoggingMode(environmentId);
            // Only the exact string "Information" lowers the level. Any other value, including
            // null, keeps Verbose.
            if (LoggingMode == "Information")
                LoggingLevelSwitch = new LoggingLevelSwitch(LogEventLevel.Information);
            else
                LoggingLevelSwitch = new LoggingLevelSwitch(LogEventLevel.Verbose);

            // For environment 3 and number 4521, this gives logs/3/log-4521.db inside the data
            // folder, one file per session.
            string dbLocation = Models.DataFolder.Combine("logs", $"{environmentId}", $"log-{number}.db");

            try
            {
                // Replaces the process-wide Log.Logger, so every later static Log call in this
                // class writes to this session. The console receives only Information and above,
                // so Verbose entries reach just the SQLite file, which stores local-time
                // timestamps.
                Log.Logger = new LoggerConfiguration()
                    .MinimumLevel.ControlledBy(LoggingLevelSwitch)
                    .Enrich.WithProperty("sessionId", number)
                    .WriteTo.Console(restrictedToMinimumLevel: LogEventLevel.Information,
                        outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
                    .WriteTo.SQLite(sqlDbPath: dbLocation, restrictedToMinimumLevel: LogEventLevel.Verbose, storeTimestampInUtc: false, maxDatabaseSize: 1, levelSwitch: LoggingLevelSwitch, writeInterval: 100U)
                    .CreateLogger();

                // The session entry's message is the local start time as text, with the logging
                // mode attached as the Mode property.
                string now = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
                Log.ForContext("schema", "session").ForContext("Mode", LoggingMode).Information(now);

                // These two Verbose entries are kept only when the mode is not Information.
                Log.ForContext("schema", "processLog").Verbose($"Session ID = {number}");
                Log.ForContext("schema", "processLog").Verbose("Log DB file = " + Models.DataFolder.Combine($"log-{environmentId}.db"));
            }
            catch (SQLiteException exception)
            {
                // Any SQLiteException is caught and construction continues. A file is deleted only
                // for error code 11, and only if log-{environmentId}.db exists directly in the
                // data folder.
                if (exception.ErrorCode == 11 && File.Exists(Models.DataFolder.Combine($"log-{environmentId}.db")))
                    File.Delete(Models.DataFolder.Combine($"log-{environmentId}.db"));
            }
            catch (Exception)
            {
                // Exceptions other than SQLiteException propagate unchanged.
                throw;
            }

            // Retention runs after the new session's file is set up. The new file therefore counts
            // toward the limit and, being newest, is deleted last.
            // A missing environment has no retention limit; GraphService reports it.
            if (env != null)
                ApplyRetentionPolicy(env.LogRetentionLimit);
        }

        /// <summary>
        /// Keeps at most retainFiles .db files in the environment's log folder by deleting the
        /// oldest first, ordered by creation time.
        /// </summary>
        private void ApplyRetentionPolicy(int retainFiles)
        {
            string log_location = Models.DataFolder.Combine("logs", $"{EnvironmentId}");

            DirectoryInfo environmentLogsFolder = new DirectoryInfo(log_location);

            if (!environmentLogsFolder.Exists)
                return;

            FileInfo[] files = environmentLogsFolder.GetFiles("*.db");

            // With fewer files than the limit, the method returns early. With exactly the limit,
            // the loop condition below is false, so nothing is deleted either.
            if (files.Count() < retainFiles)
                return;

            int counter = 0;
            // The folder is re-read on every pass, so the loop ends once the count drops to the
            // limit. Failed deletions are counted, and after 10 the loop gives up and leaves the
            // surplus. Example: a limit of 5 with 7 files deletes the two oldest in two passes.
            while (environmentLogsFolder.GetFiles("*.db").Count() > retainFiles && counter < 10)
            {
                // files is refreshed only after a successful delete, so after a failure the same
                // oldest file is tried again.
                FileInfo fileToDelete = files.OrderBy(x => x.CreationTime).FirstOrDefault();
                try
                {
                    fileToDelete.Delete();
                    files = environmentLogsFolder.GetFiles("*.db");
                }
                catch (Exception)
                {
                    counter++;
                }
            }
        }

        /// <summary>
        /// When sortOrder is given it is attached as a property next to the message; null leaves it
        /// off.
        /// </summary>
        public void ProcessLogInfo(string message, int? sortOrder = null)
        {
            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").Information(message);
            else
                Log.ForContext("schema", "processLog").ForContext("sortOrder", sortOrder).Information(message);
        }

        /// <summary>
        /// Marks the entry with isHighlight 1. The overload below also tags the employee id and the
        /// type "emp".
        /// </summary>
        public void ProcessLogHighlight(string message, int? sortOrder = null)
        {
            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").ForContext("isHighlight", 1).Information(message);
            else
                Log.ForContext("schema", "processLog").ForContext("isHighlight", 1).ForContext("sortOrder", sortOrder).Information(message);
        }
        
        public void ProcessLogHighlight(string message, string employeeId, int? sortOrder = null)
        {
            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("type", "emp").ForContext("isHighlight", 1).Information(message);
            else
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("type", "emp").ForContext("isHighlight", 1).ForContext("sortOrder", sortOrder).Information(message);
        }

        /// <summary>
        /// The warning goes to ProcessLogger before the Enabled check, so it is recorded even when
        /// logging is disabled.
        /// </summary>
        public void ProcessLogWarn(string message, int? sortOrder = null)
        {
            ProcessLogger.AddProcessWarning(message);

            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").Warning(message);
            else
                Log.ForContext("schema", "processLog").ForContext("sortOrder", sortOrder).Warning(message);
        }

        /// <summary>
        /// The ProcessLogger text appends the exception message after " - ", for example "Save
        /// failed - Timeout". The Serilog entry keeps the message and exception separate. A null
        /// exception records the message alone.
        /// </summary>
        public void ProcessLogError(string message, Exception exception, int? sortOrder = null)
        {
            if (exception != null)
                ProcessLogger.AddProcessError($"{message} - {exception.Message}");
            else
                ProcessLogger.AddProcessError($"{message}");

            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").Error(exception, message);
            else
                Log.ForContext("schema", "processLog").ForContext("sortOrder", sortOrder).Error(exception, message);
        }

        public void ProcessLogErrorHighlight(string message, Exception exception, int? sortOrder = null)
        {
            if (exception != null)
                ProcessLogger.AddProcessError($"{message} - {exception.Message}");
            else
                ProcessLogger.AddProcessError($"{message}");

            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").ForContext("isHighlight", 1).Error(exception, message);
            else
                Log.ForContext("schema", "processLog").ForContext("isHighlight", 1).ForContext("sortOrder", sortOrder).Error(exception, message);
        }

        /// <summary>
        /// Fatal entries are recorded through ProcessLogger.AddProcessError, the same call that
        /// errors use.
        /// </summary>
        public void ProcessLogFatal(string message, Exception exception, int? sortOrder = null)
        {
            if (exception != null)
                ProcessLogger.AddProcessError($"{message} - {exception.Message}");
            else
                ProcessLogger.AddProcessError($"{message}");

            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").Fatal(exception, message);
            else
                Log.ForContext("schema", "processLog").ForContext("sortOrder", sortOrder).Fatal(exception, message);
        }

        public void ProcessLogFatal(string message, int? sortOrder = null)
        {
            ProcessLogger.AddProcessError(message);

            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").Fatal(message);
            else
                Log.ForContext("schema", "processLog").ForContext("sortOrder", sortOrder).Fatal(message);
        }

        public void ProcessLogFatalHighlight(string message, int? sortOrder = null)
        {
            ProcessLogger.AddProcessError(message);

            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").ForContext("isHighlight", 1).Fatal(message);
            else
                Log.ForContext("schema", "processLog").ForContext("isHighlight", 1).ForContext("sortOrder", sortOrder).Fatal(message);
        }

        /// <summary>
        /// Verbose entries pass the level switch only when the mode is not "Information", and they
        /// never reach the console.
        /// </summary>
        public void ProcessLogVerbose(string message, int? sortOrder = null)
        {
            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").Verbose(message);
            else
                Log.ForContext("schema", "processLog").ForContext("sortOrder", sortOrder).Verbose(message);
        }

        /// <summary>
        /// These outcome methods write only to the log. They do not call ProcessLogger or change an
        /// employee's counters or states; each adds a flag property and a type property marking the
        /// outcome.
        /// </summary>
        public void ProcessLogEmployeeInsertedSuccessfully(string message, string employeeId, int? sortOrder = null)
        {
            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("successInsert", 1).ForContext("type", "successInsert").Information(message);
            else
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("successInsert", 1).ForContext("type", "successInsert").ForContext("sortOrder", sortOrder).Information(message);
        }

        public void ProcessLogEmployeeUpdatedSuccessfully(string message, string employeeId, int? sortOrder = null)
        {
            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("successUpdate", 1).ForContext("type", "successUpdate").Information(message);
            else
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("successUpdate", 1).ForContext("type", "successUpdate").ForContext("sortOrder", sortOrder).Information(message);
        }

        /// <summary>
        /// Unlike the other outcome methods, this one adds no flag or type property, only the
        /// employee id.
        /// </summary>
        public void ProcessLogEmployeeNotProvisioned(string message, string employeeId, int? sortOrder = null)
        {
            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).Information(message);
            else
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("sortOrder", sortOrder).Information(message);
        }

        public void ProcessLogEmployeeInsertedWithWarnings(string message, string employeeId, int? sortOrder = null)
        {
            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("warnInsert", 1).ForContext("type", "warnInsert").Warning(message);
            else
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("warnInsert", 1).ForContext("type", "warnInsert").ForContext("sortOrder", sortOrder).Warning(message);
        }

        public void ProcessLogEmployeeUpdatedWithWarnings(string message, string employeeId, int? sortOrder = null)
        {
            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("warnUpdate", 1).ForContext("type", "warnInsert").Warning(message);
            else
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("warnUpdate", 1).ForContext("type", "warnInsert").ForContext("sortOrder", sortOrder).Warning(message);
        }

        public void ProcessLogEmployeeWithError(string message, string employeeId, int? sortOrder = null)
        {
            if (!Enabled)
                return;

            if (sortOrder == null)
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("error", 1).Error(message);
            else
                Log.ForContext("schema", "processLog").ForContext("employeeId", employeeId).ForContext("error", 1).ForContext("sortOrder", sortOrder).Error(message);
        }

        /// <summary>
        /// Employee entries use the employeeLog schema instead of processLog and take no sortOrder.
        /// </summary>
        public void EmployeeLogInfo(string employeeId, string message)
        {
            if (!Enabled)
                return;

            Log.ForContext("schema", "employeeLog").ForContext("employeeId", employeeId).Information(message);
        }

        /// <summary>
        /// The ProcessLogger record happens regardless of Enabled. The Warnings counter rises only
        /// when logging is enabled and only for an employee already in Employees.
        /// </summary>
        public void EmployeeLogWarn(string employeeId, string message)
        {
            ProcessLogger.AddEmployeeWarning(employeeId, message);

            if (!Enabled)
                return;

            Log.ForContext("schema", "employeeLog").ForContext("employeeId", employeeId).Warning(message);
            Employee employee = GetEmployeeById(employeeId);
            if (employee != null)
                employee.Warnings++;
        }

        public void EmployeeLogVerbose(string employeeId, string message)
        {
            if (!Enabled)
                return;

            Log.ForContext("schema", "employeeLog").ForContext("employeeId", employeeId).Verbose(message);
        }

        /// <summary>
        /// Follows the same pattern as EmployeeLogWarn but increments Errors. The exception, which
        /// may be null, is passed to Serilog alongside the message.
        /// </summary>
        public void EmployeeLogError(string employeeId, string message, Exception exception = null)
        {
            if (exception != null)
                ProcessLogger.AddEmployeeError(employeeId, $"{message} - {exception.Message}");
            else
                ProcessLogger.AddEmployeeError(employeeId, $"{message}");


            if (!Enabled)
                return;

            Log.ForContext("schema", "employeeLog").ForContext("employeeId", employeeId).Error(exception, message);
            Employee employee = GetEmployeeById(employeeId);
            if (employee != null)
                employee.Errors++;
        }
        
        /// <summary>
        /// Fatal employee entries increment the same Errors counter that EmployeeLogError uses.
        /// </summary>
        public void EmployeeLogFatal(string employeeId, string message, Exception exception)
        {
            if (exception != null)
                ProcessLogger.AddEmployeeError(employeeId, $"{message} - {exception.Message}");
            else
                ProcessLogger.AddEmployeeError(employeeId, $"{message}");

            if (!Enabled)
                return;

            Log.ForContext("schema", "employeeLog").ForContext("employeeId", employeeId).Fatal(exception, message);
            Employee employee = GetEmployeeById(employeeId);
            if (employee != null)
                employee.Errors++;
        }

        /// <summary>
        /// Returns the first employee whose id matches exactly, or null when none does.
        /// </summary>
        public Employee GetEmployeeById(string employeeId)
        {
            return Employees.Find(e => e.EmployeeId == employeeId);
        }

        /// <summary>
        /// Unknown ids are ignored without any message.
        /// </summary>
        public void SetEmployeeProcessingState(string employeeId, ProcessingStates processingState)
        {
            if (Employees == null)
                return;

            Employee employee = GetEmployeeById(employeeId);
            if (employee != null)
                employee.ProcessingState = processingState;
        }

        /// <summary>
        /// Finds the employee with the same exact-id match that GetEmployeeById uses.
        /// </summary>
        public void SetEmployeeChangeState(string employeeId, ChangeStates changeStates)
        {
            if (Employees == null)
                return;

            Employee employee = Employees.Find(e => e.EmployeeId == employeeId);
            if (employee != null)
                employee.ChangedState = changeStates;
        }

        /// <summary>
        /// Must be the last call on this logger. CloseAndFlush writes pending entries and releases
        /// the static logger, so later Log calls are no longer written to this session.
        /// </summary>
        public void EndLogSession()
        {
            if (Enabled)
            {
                EndTime = DateTime.Now;
                TimeSpan duration = EndTime - StartTime;
                double totalSeconds = duration.TotalSeconds;

                // Traced examples: 45.7 seconds gives "45 seconds", 120 gives "2 minutes" and 125
                // gives "2 min, 5 sec". Fractions are truncated, not rounded.
                string durationString = "0 seconds";

                if (totalSeconds < 60)
                    durationString = $"{(int)totalSeconds} seconds";
                else
                {
                    int seconds = (int)(totalSeconds % 60);
                    int minutes = (int)(totalSeconds / 60);
                    if (seconds == 0)
                        durationString = $"{minutes} minutes";
                    else
                        durationString = $"{minutes} min, {seconds} sec";
                }

                string summary;
                // The outcome depends only on some employee's ChangedState being Error (or
                // Failed), not on the per-employee Errors counters.
                if (Employees != null && ErrorEmployees.Count > 0)
                    summary = "Completed with errors in " + durationString;
                else
                    summary = "Completed successfully in " + durationString;

                // Written as a highlighted processLog entry before the flush, so it is included in
                // the file.
                Log.ForContext("schema", "processLog").ForContext("isHighlight", 1).ForContext("sortOrder", 9999999).Information(summary);

                Log.CloseAndFlush();
            }

            // The console counts below are printed even when logging is disabled, as long as
            // Employees has been assigned.
            Console.WriteLine();

            if (Employees != null)
            {
                // Each switch only picks singular or plural wording, with zero written as "0".
                switch (Employees.Count)
                {
                    case 0:
                        Console.WriteLine($"0 employees were processed");
                        break;
                    case 1:
                        Console.WriteLine($"{Employees.Count} employee was processed");
                        break;
                    default:
                        Console.WriteLine($"{Employees.Count} employees were processed");
                        break;
                }

                switch (InsertedEmployees.Count)
                {
                    case 0:
                        Console.WriteLine($"0 employees were inserted");
                        break;
                    case 1:
                        Console.WriteLine($"{InsertedEmployees.Count} employee was inserted");
                        break;
                    default:
                        Console.WriteLine($"{InsertedEmployees.Count} employees were inserted");
                        break;
                }

                switch (UpdatedEmployees.Count)
                {
                    case 0:
                        Console.WriteLine($"0 employees were updated");
                        break;
                    case 1:
                        Console.WriteLine($"{UpdatedEmployees.Count} employee was updated");
                        break;
                    default:
                        Console.WriteLine($"{UpdatedEmployees.Count} employees were updated");
                        break;
                }

                // Unlike the other three counts, an error count of zero prints nothing.
                switch (ErrorEmployees.Count)
                {
                    case 0:
                        break;
                    case 1:
                        Console.WriteLine($"{ErrorEmployees.Count} employee was not processed because of an error");
                        break;
                    default:
                        Console.WriteLine($"{ErrorEmployees.Count} employees were not processed because of an error");
                        break;

                }
            }
        }
    }
}
