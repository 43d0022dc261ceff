/*
 * Reads sync-process history stored as one SQLite database per process under a per-environment
 * data folder and turns it into Process objects for listing and paging. The list methods scan the
 * newest .db files, take the latest matching process Id from each, and hand that Id to GetProcess.
 * GetProcess opens the matching process-{Id}.db and assembles the process with its messages and
 * employees, each employee carrying its own changes and messages. The Environment supplies the
 * folder Id, the idle and timeout settings and the target type for every load, so it must be set
 * before any call.
 */
using RenreLin.Models.ProcessLogging;
using Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace RenreLin.ProcessLogging
{
    public class ProcessReader
    {
        /// <summary>
        /// Read on every call for the folder Id, the idle and timeout seconds, and the target type
        /// that picks the change ordering.
        /// </summary>
        public Models.Environment Environment { get; set; }
        public ProcessReader(Models.Environment environment)
        {
            Environment = environment;
        }

        public List<Process> GetNotProcessedProcesses()
        {
            List<Process> processes = null;
            try
            {
                var directory = new DirectoryInfo(Models.DataFolder.Combine("process", $"{Environment.Id}"));
                if (!directory.Exists)
                {
                    return null;
                }
                // Newest files first by creation time, so the cap below keeps the most recent
                // ones.
                var files = directory
                    .GetFiles("*.db")
                    .OrderByDescending(f => f.CreationTime)
                    .ToList();

                // At most the 20 newest files are examined; with 7 files all 7 are read.
                int fileCount = 20;
                if (files.Count < fileCount)
                {
                    fileCount = files.Count;
                }
                for (int i = 0; i < fileCount; i++)
                {
                    var file = files[i];
                    using (var conn = new System.Data.SQLite.SQLiteConnection(LoadConnectionString(file.FullName)))
                    {
                        try
                        {
                            int lastId = 0;
                            // Dapper returns 0 for int when no row matches, so 0 below means this
                            // file has no unprocessed Sync process.
                            string sql = "SELECT Id FROM Process WHERE Type = 'Sync' AND ProcessedState = 0 ORDER BY Start DESC";
                            lastId = conn.QueryFirstOrDefault<int>(sql);
                            if (lastId != 0)
                            {
                                // The list is created as soon as one Id is found, so a process
                                // that is skipped as running still yields an empty list rather
                                // than null.
                                if (processes == null)
                                {
                                    processes = new List<Process>();
                                }
                                // The process is loaded by Id from process-{Id}.db in
                                // Environment's folder, not from the file just queried. If
                                // GetProcess returns null, reading IsRunning throws and the empty
                                // catch below skips the file.
                                var process = GetProcess(lastId);
                                if (!process.IsRunning)
                                {
                                    // Remembers which file the Id came from.
                                    process.FilePath = file.FullName;
                                    processes.Add(process);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (processes == null)
            {
                return null;
            }
            // Returns a new list sorted by the process Start value, so the file order above does
            // not matter.
            return processes.OrderByDescending(x => x.Start).ToList();
        }

        public BindingList<Process> GetProcessesByEnvironmentId(int environmentId, int pageNo)
        {
            BindingList<Process> processes = null;
            try
            {
                var directory = new DirectoryInfo(Models.DataFolder.Combine("process", $"{environmentId}"));
                if (!directory.Exists)
                {
                    return null;
                }
                var files = directory
                    .GetFiles("*.db")
                    .OrderByDescending(f => f.CreationTime)
                    .ToList();
                // Pages are 1-based with 10 files each: page 2 of 15 files reads indexes 10 to 14,
                // because endSection is clamped from 20 to 15.
                int pageCount = 10;
                int endSection = pageNo * pageCount;
                if (files.Count < endSection)
                {
                    endSection = files.Count;
                }
                for (int i = (pageNo * pageCount) - pageCount; i < endSection; i++)
                {
                    var file = files[i];
                    using (var conn = new System.Data.SQLite.SQLiteConnection(LoadConnectionString(file.FullName)))
                    {
                        try
                        {
                            int lastId = 0;
                            // Unlike the unprocessed list, this takes the latest process of any
                            // type and state, and does not skip running processes.
                            string sql = "SELECT Id FROM Process ORDER BY Start DESC";
                            lastId = conn.QueryFirstOrDefault<int>(sql);
                            if (lastId != 0)
                            {
                                if (processes == null)
                                {
                                    processes = new BindingList<Process>();
                                }
                                var process = GetProcess(lastId);
                                process.FilePath = file.FullName;
                                processes.Add(process);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                if (processes == null)
                {
                    return null;
                }
                // Hands back a copy of the collected items in a new BindingList.
                return new BindingList<Process>(processes.ToList());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int GetProcessesByEnvironmentIdPageCount(int environmentId)
        {
            try
            {
                int pageCount = 10;
                var directory = new DirectoryInfo(Models.DataFolder.Combine("process", $"{environmentId}"));
                if (!directory.Exists)
                {
                    return 0;
                }
                // Integer division plus one: 25 files give 3 pages, and an existing but empty
                // folder gives 1.
                return (directory.GetFiles("*.db").Length / pageCount) + 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// On any failure the exception is logged and the method returns whatever was built so far,
        /// which is null if the Process row itself could not be read.
        /// </summary>
        public Process GetProcess(int processId, bool isWorking=false)
        {
            Process process = null;
            try
            {
                using (var connection = new System.Data.SQLite.SQLiteConnection(LoadConnectionString(processId)))
                {
                    string sql = $"SELECT * FROM Process WHERE Id = {processId}";
                    // QuerySingle throws unless exactly one row matches, which sends control to
                    // the logging catch.
                    process = connection.QuerySingle<Process>(sql);
                    process.ProcessIdleSeconds = Environment.ProcessIdleSeconds;
                    process.ProcessTimeoutSeconds = Environment.ProcessTimeoutSeconds;

                    //ProcessMessage
                    sql = $"SELECT * FROM ProcessMessage WHERE ProcessId = {processId} ORDER BY CreatedOn";
                    // Rows are mapped as ProcessError and stored in a List<CoreMessage>, so
                    // ProcessError must be assignable to CoreMessage.
                    var messages = connection.Query<ProcessError>(sql);
                    if (messages != null)
                    {
                        process.ProcessMessages = new List<CoreMessage>();
                        process.ProcessMessages.AddRange(messages);
                    }
                    //Employee
                    sql = $"SELECT * FROM Employee WHERE ProcessId = {processId} ORDER BY CreatedOn";
                    IEnumerable<Employee> employees = connection.Query<Employee>(sql);
                    //EmployeeChanges
                    if(Environment.TargetType == "entra")
                    {
                        sql = $"SELECT * FROM EmployeeChanges WHERE ProcessId = {processId} ORDER BY Type DESC, Mapping, CreatedOn";
                    }
                    else
                    {
                        sql = $"SELECT * FROM EmployeeChanges WHERE ProcessId = {processId} ORDER BY Type, Mapping, CreatedOn";
                    }
                    var employeeChanges = connection.Query<EmployeeChange>(sql);
                    //EmployeeMessages
                    sql = $"SELECT * FROM EmployeeMessage WHERE ProcessId = {processId} ORDER BY CreatedOn";
                    var employeeMessages = connection.Query<CoreMessage>(sql);
                    // Two GroupJoins on EmployeeId attach each employee's changes and messages
                    // while keeping the CreatedOn order of employees; an employee with no match
                    // gets empty lists, and changes or messages with no matching employee are
                    // dropped. Each employee is rebuilt with all of its columns copied across.
                    var employeeList = employees.GroupJoin(employeeChanges, e => e.EmployeeId, c => c.EmployeeId, (e, ec) => new { e, ec })
                            .GroupJoin(employeeMessages, c => c.e.EmployeeId, m => m.EmployeeId, (c, em) => new Employee
                            {
                                Id = c.e.Id,
                                ProcessId = c.e.ProcessId,
                                EmployeeId = c.e.EmployeeId,
                                EmployeeNumber = c.e.EmployeeNumber,
                                EmployeeCounter = c.e.EmployeeCounter,
                                FirstName = c.e.FirstName,
                                LastName = c.e.LastName,
                                UPN = c.e.UPN,
                                IsInsert = c.e.IsInsert,
                                Inserted = c.e.Inserted,
                                NotInserted = c.e.NotInserted,
                                IsUpdate = c.e.IsUpdate,
                                Updated = c.e.Updated,
                                NotUpdated = c.e.NotUpdated,
                                IsDisable = c.e.IsDisable,
                                Disabled = c.e.Disabled,
                                NotDisabled = c.e.NotDisabled,
                                Status = c.e.Status,
                                CreatedOn = c.e.CreatedOn,
                                EmployeeChanges = c.ec.ToList(),
                                EmployeeMessages = em.ToList()
                            }).ToList();
                    if(employeeList != null)
                    {
                        process.Employees = new List<Employee>();
                        process.Employees.AddRange(employeeList);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return process;
        }

        private void LogException(Exception ex)
        {
            try
            {
                // The log sits next to the process databases in the same environment folder.
                string filePath = Models.DataFolder.Combine("process", $"{Environment.Id}", "exceptions.log");
                if (!File.Exists(filePath))
                {
                    // Creating the file is wrapped in Dispose so its handle is closed before the
                    // append opens it again.
                    File.Create(filePath).Dispose();
                }
                // Each entry is two lines: a local timestamp and the exception message.
                string[] errorLines = {
                    DateTime.Now.ToString("dd MM yyyy hh:mm:ss"),
                    "There was an exception - " + ex.Message
                };
                // Any failure while logging is swallowed so that GetProcess can still return.
                File.AppendAllLines(filePath, errorLines);
            }
            catch (Exception)
            {
            }
        }
        private static string LoadConnectionString(string fileName)
        {
            // A missing file fails here with FileNotFoundException, before SQLite tries to open
            // the path.
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("The process.db file is missing", fileName);
            }
            // The connection string turns on foreign key enforcement and turns off enlistment in
            // ambient transactions.
            return @"data source=" + fileName + ";Version=3;foreign keys=true;Enlist=False;";
        }

        private string LoadConnectionString(int processId)
        {
            // The database path is built from Environment.Id, not from a passed environment id,
            // for example process/3/process-42.db for environment 3 and process 42.
            return LoadConnectionString(Models.DataFolder.Combine("process", $"{Environment.Id}", $"process-{processId}.db"));
        }
    }
}
