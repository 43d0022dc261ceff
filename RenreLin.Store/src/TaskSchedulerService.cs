/*
 * Creates, updates and deletes Windows Task Scheduler tasks for environments and for a
 * notification service, all in one scheduler folder, and logs every step to a daily rolling file.
 * SaveSchedule and SaveNotificationSchedule first look up an existing task through GetTask or
 * GetNotificationServiceTask, which also create the folder when it is missing. They then either
 * build a new definition with a repeating daily trigger and an exec action, or adjust the trigger
 * on the stored one. Both pass the result to RegisterTask, which tries several accounts in turn
 * and then re-registers to raise the run level. Environment tasks are named by the environment id
 * and the notification task by a fixed name, and the delete methods find tasks by those same
 * names.
 */
using RenreLin.Models;
using Dapper;
using Microsoft.Win32.TaskScheduler;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace RenreLin.Store
{
    public class TaskSchedulerService
    {
        /// <summary>
        /// Shared by every method; failures are mostly logged here and turned into a null or false
        /// result instead of being thrown.
        /// </summary>
        public Logger Logger { get; set; }

        public TaskService TaskService { get; set; }
        /// <summary>
        /// May be null after construction when the folder does not exist yet; GetTask and
        /// GetNotificationServiceTask create it on first use, so they must run before RegisterTask
        /// receives this folder.
        /// </summary>
        public TaskFolder TaskFolder { get; set; }

        public TaskSchedulerService()
        {
            TaskService = new TaskService();
            TaskFolder = TaskService.GetFolder("RenreLin");
            // The switch is fixed at Verbose, so every log level reaches the file.
            var levelSwitch = new LoggingLevelSwitch(LogEventLevel.Verbose);
            // Serilog puts the date into the rolling file name under the data folder's logs
            // directory and keeps only the ten newest files.
            Logger = new LoggerConfiguration()
                .MinimumLevel.ControlledBy(levelSwitch)
                .WriteTo.File(Models.DataFolder.Combine("logs", "task-scheduler-.log"),
                    outputTemplate: "[{Timestamp:yyyy-MM-dd HH:mm:ss} {Level:u3}] {Message}{NewLine}{Exception}",
                    rollingInterval: RollingInterval.Day,
                    retainedFileCountLimit: 10)
                .CreateLogger();
        }

        public bool SaveSchedule(RenreLin.Models.Environment environment)
        {
            Logger.Information("******************************");
            Logger.Information("Adding a Task Scheduler task for " + environment.Description);
            var highestSupported = TaskService.Instance.HighestSupportedVersion;
            // At scheduler version 1.2 or above, extra registration and settings values are
            // applied further down.
            var isXpOrNewer = highestSupported >= new Version(1, 2);
            Logger.Information("Highest version: " + highestSupported?.ToString());
            Logger.Information("Server: {0} ({1})", TaskService.Instance.TargetServer, TaskService.Instance.Connected ? "Connected" : "Disconnected");
            // The lookup decides between building a new definition and editing the stored one; it
            // also guarantees TaskFolder is not null.
            Task t = GetTask(environment.Id);
            if (t == null)
            {
                Logger.Information("The task does not exist and will be created");
                //create the task definition object that will be added to the task
                Logger.Information("Creating the task definition");
                TaskDefinition td = TaskService.NewTask();
                td.RegistrationInfo.Description = "RenreLin - " + environment.Description;
                td.RegistrationInfo.Author = "RenreLin";
                td.RegistrationInfo.Documentation = "https://product.example";
                // The task is kept from starting on battery power and is stopped when the machine
                // switches to battery; StartWhenAvailable lets a missed start run later.
                td.Settings.DisallowStartIfOnBatteries = true;
                td.Settings.Enabled = environment.Enabled;
                td.Settings.ExecutionTimeLimit = TimeSpan.FromHours(2);
                td.Settings.Hidden = true;
                td.Settings.IdleSettings.IdleDuration = TimeSpan.FromMinutes(20);
                td.Settings.IdleSettings.RestartOnIdle = false;
                td.Settings.IdleSettings.StopOnIdleEnd = false;
                td.Settings.IdleSettings.WaitTimeout = TimeSpan.FromMinutes(10);
                td.Settings.Priority = ProcessPriorityClass.Normal;
                td.Settings.RunOnlyIfIdle = false;
                td.Settings.RunOnlyIfNetworkAvailable = false;
                td.Settings.StopIfGoingOnBatteries = true;
                td.Settings.StartWhenAvailable = true;
                // Version-dependent block: adds source, URI, version and V2 compatibility, and
                // raises the execution limit from the 2 hours set above to 8 hours.
                if (isXpOrNewer)
                {
                    Logger.Information("Adding 'New Version' settings");
                    td.RegistrationInfo.Source = "RenreLin";
                    td.RegistrationInfo.URI = new Uri("https://product.example").ToString();
                    td.RegistrationInfo.Version = new Version(0, 9);
                    td.Settings.AllowDemandStart = true;
                    td.Settings.AllowHardTerminate = true;
                    td.Settings.Compatibility = TaskCompatibility.V2;
                    td.Settings.ExecutionTimeLimit = TimeSpan.FromHours(8);
                }
                Logger.Information("Adding the daily trigger");
                DailyTrigger dt = new DailyTrigger(1);
                // The first run is delayed by the repetition interval, but by at least 30 minutes:
                // an interval of 60 starts in 60 minutes, while an interval of 10 starts in 30
                // minutes and then repeats every 10.
                if (environment.Schedule.RepetitionInterval >= 30)
                {
                    dt.StartBoundary = DateTime.Now.AddMinutes(environment.Schedule.RepetitionInterval);
                }
                else
                {
                    dt.StartBoundary = DateTime.Now.AddMinutes(30);
                }

                dt.DaysInterval = 1;
                dt.Repetition.Interval = TimeSpan.FromMinutes(environment.Schedule.RepetitionInterval);
                // Intervals up to a full day (1440 minutes) repeat for one day per daily trigger;
                // longer intervals get a zero duration instead. For example, 120 gives a one-day
                // duration and 2000 gives zero.
                if (environment.Schedule.RepetitionInterval <= 1440)
                {
                    dt.Repetition.Duration = new TimeSpan(1, 0, 0, 0);
                }
                else
                {
                    // indefinite
                    dt.Repetition.Duration = TimeSpan.Zero;
                }
                td.Triggers.Add(dt);
                //create the action the task will execute
                Logger.Information("Adding the execution action");
                // The environment id is the only command-line argument passed to the executable
                // that sits next to the entry assembly.
                ExecAction ea = new ExecAction(Path.Combine(GetAssemblyDirectory(), "cli.exe"), $"{environment.Id}");
                td.Actions.Add(ea);
                // The task is named by the plain id string, which is the name the anchored regex
                // in GetTask and DeleteSchedule matches.
                t = RegisterTask(environment.Id.ToString(), TaskFolder, td, environment);
                if (t != null)
                {
                    Logger.Information("The task was created");
                }
            }
            else
            {
                Logger.Information("The task does exist and will be modified");
                // Only the enabled flag, StartWhenAvailable and the daily trigger's timing are
                // refreshed; the action and the other settings keep their stored values.
                t.Definition.Settings.Enabled = environment.Enabled;
                t.Definition.Settings.StartWhenAvailable = true;
                var tc = t.Definition.Triggers;

                Logger.Information("Changing the daily trigger");
                // The first daily trigger in the stored definition gets the same start-boundary
                // and duration rules as a new one.
                var trigger = tc.Find(x => x.TriggerType == TaskTriggerType.Daily);

                if (environment.Schedule.RepetitionInterval >= 30)
                {
                    trigger.StartBoundary = DateTime.Now.AddMinutes(environment.Schedule.RepetitionInterval);
                }
                else
                {
                    trigger.StartBoundary = DateTime.Now.AddMinutes(30);
                }

                trigger.Repetition.Interval = TimeSpan.FromMinutes(environment.Schedule.RepetitionInterval);

                if (environment.Schedule.RepetitionInterval <= 1440)
                {
                    trigger.Repetition.Duration = new TimeSpan(1, 0, 0, 0);
                }
                else
                {
                    // indefinite
                    trigger.Repetition.Duration = TimeSpan.Zero;
                }
                // The edited definition is registered again under the same name through the same
                // fallback chain, which replaces the stored task.
                t = RegisterTask(environment.Id.ToString(), TaskFolder, t.Definition, environment);
                if (t != null)
                {
                    Logger.Information("The task was updated");
                }
            }
            // A null here means every registration attempt in RegisterTask failed.
            if (t == null)
            {
                Logger.Error("The task was not created or updated");
                return false;
            }
            return true;
        }

        public bool SaveNotificationSchedule()
        {
            Logger.Information("******************************");
            Logger.Information("Adding a Task Scheduler task for RenreLin Notification Service");
            var highestSupported = TaskService.Instance.HighestSupportedVersion;
            var isXpOrNewer = highestSupported >= new Version(1, 2);
            Logger.Information("Highest version: " + highestSupported?.ToString());
            Logger.Information("Server: {0} ({1})", TaskService.Instance.TargetServer, TaskService.Instance.Connected ? "Connected" : "Disconnected");


            // Mirrors SaveSchedule but for a single task with a fixed name, always enabled, and
            // with no per-environment input.
            Task t = GetNotificationServiceTask();
            if (t == null)
            {
                Logger.Information("The task does not exist and will be created");
                //create the task definition object that will be added to the task
                Logger.Information("Creating the task definition");
                TaskDefinition td = TaskService.NewTask();
                td.RegistrationInfo.Description = "RenreLin Notification Service";
                td.RegistrationInfo.Author = "RenreLin";
                td.RegistrationInfo.Documentation = "https://product.example";
                td.Settings.DisallowStartIfOnBatteries = true;
                td.Settings.Enabled = true;
                td.Settings.ExecutionTimeLimit = TimeSpan.FromHours(2);
                td.Settings.Hidden = true;
                td.Settings.IdleSettings.IdleDuration = TimeSpan.FromMinutes(20);
                td.Settings.IdleSettings.RestartOnIdle = false;
                td.Settings.IdleSettings.StopOnIdleEnd = false;
                td.Settings.IdleSettings.WaitTimeout = TimeSpan.FromMinutes(10);
                td.Settings.Priority = ProcessPriorityClass.Normal;
                td.Settings.RunOnlyIfIdle = false;
                td.Settings.RunOnlyIfNetworkAvailable = false;
                td.Settings.StopIfGoingOnBatteries = true;
                td.Settings.StartWhenAvailable = true;
                if (isXpOrNewer)
                {
                    Logger.Information("Adding 'New Version' settings");
                    td.RegistrationInfo.Source = "RenreLin";
                    td.RegistrationInfo.URI = new Uri("https://product.example").ToString();
                    td.RegistrationInfo.Version = new Version(0, 9);
                    td.Settings.AllowDemandStart = true;
                    td.Settings.AllowHardTerminate = true;
                    td.Settings.Compatibility = TaskCompatibility.V2;
                    td.Settings.ExecutionTimeLimit = TimeSpan.FromHours(8);
                }
                Logger.Information("Adding the daily trigger");
                DailyTrigger dt = new DailyTrigger(1);
                // Runs every 5 minutes, starting 5 minutes from now, for one day per daily
                // trigger.
                dt.StartBoundary = DateTime.Now.AddMinutes(5);
                dt.DaysInterval = 1;
                dt.Repetition.Interval = TimeSpan.FromMinutes(5);
                dt.Repetition.Duration = new TimeSpan(1, 0, 0, 0);
                td.Triggers.Add(dt);
                //create the action the task will execute
                Logger.Information("Adding the execution action");
                ExecAction ea = new ExecAction(Path.Combine(GetAssemblyDirectory(), "NotificationService.exe"));
                td.Actions.Add(ea);
                t = RegisterTask("RenreLin Notification Service", TaskFolder, td);
                if (t != null)
                {
                    Logger.Information("The task was created");
                }
            }
            else
            {
                Logger.Information("The task does exist and will be modified");
                t.Definition.Settings.Enabled = true;
                t.Definition.Settings.StartWhenAvailable = true;
                var tc = t.Definition.Triggers;

                Logger.Information("Changing the daily trigger");
                // An existing task only has its repetition interval reset to 5 minutes; its start
                // boundary and duration stay as stored.
                tc.Find(x => x.TriggerType == TaskTriggerType.Daily).Repetition.Interval = TimeSpan.FromMinutes(5);

                t = RegisterTask("RenreLin Notification Service", TaskFolder, t.Definition);
                if (t != null)
                {
                    Logger.Information("The task was updated");
                }
            }
            if (t == null)
            {
                Logger.Error("The task was not created or updated");
                return false;
            }
            return true;
        }

        private Task RegisterTask(string taskName, TaskFolder taskFolder, TaskDefinition td, RenreLin.Models.Environment environment = null)
        {
            // Stays null if all three registration attempts fail, and that null is what the
            // callers report as failure.
            Task task = null;
            try
            {
                Logger.Information("1. try to register the task using the SYSTEM account");
                // First attempt: register under the SYSTEM service account with no password.
                task = taskFolder.RegisterTaskDefinition(
                        taskName,
                        td,
                        TaskCreation.CreateOrUpdate,
                        "NT AUTHORITY\\SYSTEM",
                        null,
                        TaskLogonType.ServiceAccount,
                        null);
                Logger.Information("The task was created using the SYSTEM account");
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                // Second attempt, reached only after the SYSTEM registration throws: the NETWORK
                // SERVICE account.
                try
                {
                    Logger.Information("2. try to register the task using the NETWORK SERVICE account");
                    task = taskFolder.RegisterTaskDefinition(
                        taskName,
                        td,
                        TaskCreation.CreateOrUpdate,
                        "NT AUTHORITY\\NETWORK SERVICE",
                        null,
                        TaskLogonType.ServiceAccount,
                        null);
                    Logger.Information("The task was created using the AD domain account");
                }
                catch (Exception ex2)
                {
                    Logger.Error(ex2.Message);
                    try
                    {
                        Logger.Information("3. try to register the task using the current app user context");
                        // Last attempt: the short overload, with no account given; its exception
                        // is only logged, so the method can go on to return null.
                        task = taskFolder.RegisterTaskDefinition(taskName, td);
                        Logger.Information("The task was created using the current app user context");
                    }
                    catch (Exception ex3)
                    {
                        Logger.Error(ex3.Message);
                    }

                }
            }
            try
            {
                // Only a registered task is adjusted; each adjustment has its own try, so a
                // failure in the first still lets the second run.
                if (task != null)
                {
                    try
                    {
                        Logger.Information("try to set RunLevel = TaskRunLevel.Highest");
                        task.Definition.Principal.RunLevel = TaskRunLevel.Highest;
                        // Each change is saved by registering the definition again, and the
                        // returned task replaces the local reference so the next step edits the
                        // latest registration.
                        task = taskFolder.RegisterTaskDefinition(taskName, task.Definition);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.Message);
                    }
                    try
                    {
                        Logger.Information("try to set RunOnlyIfLoggedOn = false");
                        task.Definition.Settings.RunOnlyIfLoggedOn = false;
                        // If this re-registration throws, the task from the run-level step is
                        // still returned.
                        task = taskFolder.RegisterTaskDefinition(taskName, task.Definition);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
            return task;
        }

        public void DeleteSchedule(int environmentId)
        {
            try
            {
                // Opens a separate TaskService instead of reusing the shared one, looking up the
                // same folder by name.
                TaskFolder taskFolder = new TaskService().GetFolder("RenreLin");
                if (taskFolder != null)
                {
                    Logger.Information($"Try to delete the task for environment {environmentId}");
                    // The anchored pattern matches the exact name, so environment 1 does not match
                    // task 12. If no task matches, indexing throws and the catch below logs it.
                    Task taskToDelete = taskFolder.GetTasks(new Regex($"^{environmentId}$"))[0];
                    // The false argument keeps a task that is already gone from raising an error.
                    taskFolder.DeleteTask(taskToDelete.Name, false);
                    Logger.Information($"Deleted the task for environment {environmentId}");
                }
            }
            catch (Exception ex)
            {

                // Errors are only logged; the caller gets no indication of whether the task was
                // deleted.
                Logger.Error(ex.Message);
            }
        }

        public bool DeleteNotificationSchedule()
        {
            try
            {
                TaskFolder taskFolder = new TaskService().GetFolder("RenreLin");
                if (taskFolder != null)
                {
                    Logger.Information("Try to delete the Notification Service task");
                    TaskCollection tasks = taskFolder.GetTasks(new Regex("RenreLin Notification Service"));
                    // No matching task counts as success, so calling this twice is harmless.
                    if (tasks.Count == 0)
                    {
                        return true;
                    }
                    Task taskToDelete = tasks[0];
                    taskFolder.DeleteTask(taskToDelete.Name, false);
                    Logger.Information("Deleted the Notification Service task");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                // False is returned only when an exception occurs; a deletion or a missing task
                // both give true.
                return false;
            }
            return true;
        }

        public Task GetTask(int environmentId)
        {
            // Creates the folder under the root the first time it is needed and stores it for
            // later calls and for RegisterTask.
            if (TaskFolder == null)
            {
                TaskFolder = TaskService.RootFolder.CreateFolder("RenreLin");
                Logger.Information("Created a 'RenreLin' folder in Task Scheduler");
            }

            // Returns null when no task name equals the id exactly.
            return TaskFolder.GetTasks(new Regex($"^{environmentId}$")).FirstOrDefault();
        }

        public Task GetNotificationServiceTask()
        {
            if (TaskFolder == null)
            {
                TaskFolder = TaskService.RootFolder.CreateFolder("RenreLin");
                Logger.Information("Created a 'RenreLin' folder in Task Scheduler");
            }

            // The pattern is unanchored, so it matches any task name that contains the fixed text;
            // the first match is returned, or null.
            return TaskFolder.GetTasks(new Regex("RenreLin Notification Service")).FirstOrDefault();
        }

        public static string GetAssemblyDirectory()
        {
            // With no entry assembly, a fixed directory is returned instead of one derived from
            // the running program.
            if (Assembly.GetEntryAssembly() == null)
            {
                // for integration tests
                var testHostPath = new UriBuilder(@"C:\Projects\RenreLin\working copy root\Admin\bin\Debug\Admin.exe");
                return Path.GetDirectoryName(Uri.UnescapeDataString(testHostPath.Path));
            }
            var codeBase = Assembly.GetEntryAssembly().CodeBase;
            // A code base path containing a /Tests/ segment is mapped to the matching /Admin/
            // path, so the executables are looked up in the Admin build output instead.
            if (codeBase.Contains("/Tests/"))
            {
                codeBase = codeBase.Replace("/Tests/", "/Admin/");
            }
            UriBuilder uri = new UriBuilder(codeBase);
            // CodeBase is a file URI; its path is unescaped (for example %20 back to a space)
            // before the directory part is taken, giving the folder that holds the executables.
            return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
        }

    }
}
