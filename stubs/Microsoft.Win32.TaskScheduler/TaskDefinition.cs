// Stand-in for Microsoft.Win32.TaskScheduler (TaskScheduler library over the Windows Task Scheduler service):
// the task definition (registration info, settings, principal, triggers, actions) and the enumerations it uses.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Win32.TaskScheduler
{
    /// <summary>
    /// Everything a task is registered with.
    /// </summary>
    public class TaskDefinition
    {
        /// <summary>Who made the task and what it is.</summary>
        public RegistrationInfo RegistrationInfo { get; set; } = new RegistrationInfo();

        /// <summary>How the task runs.</summary>
        public TaskSettings Settings { get; set; } = new TaskSettings();

        /// <summary>The account the task runs as.</summary>
        public TaskPrincipal Principal { get; set; } = new TaskPrincipal();

        /// <summary>When the task runs.</summary>
        public List<Trigger> Triggers { get; set; } = new List<Trigger>();

        /// <summary>The programs the task starts.</summary>
        public List<ExecAction> Actions { get; set; } = new List<ExecAction>();
    }

    /// <summary>
    /// Descriptive data of a task.
    /// </summary>
    public class RegistrationInfo
    {
        /// <summary>The task's description.</summary>
        public string Description { get; set; }

        /// <summary>The task's author.</summary>
        public string Author { get; set; }

        /// <summary>Where the task is documented.</summary>
        public string Documentation { get; set; }

        /// <summary>Who registered the task.</summary>
        public string Source { get; set; }

        /// <summary>The task's URI.</summary>
        public string URI { get; set; }

        /// <summary>The task's version.</summary>
        public Version Version { get; set; }
    }

    /// <summary>
    /// Run settings of a task; the stand-in keeps them and acts on Enabled only.
    /// </summary>
    public class TaskSettings
    {
        /// <summary>Whether the task may run.</summary>
        public bool Enabled { get; set; } = true;

        /// <summary>Not started on batteries.</summary>
        public bool DisallowStartIfOnBatteries { get; set; }

        /// <summary>Stopped when switching to batteries.</summary>
        public bool StopIfGoingOnBatteries { get; set; }

        /// <summary>Longest time a run may take.</summary>
        public TimeSpan ExecutionTimeLimit { get; set; }

        /// <summary>Hidden in the scheduler's window.</summary>
        public bool Hidden { get; set; }

        /// <summary>Idle conditions.</summary>
        public IdleSettings IdleSettings { get; set; } = new IdleSettings();

        /// <summary>Priority of the started program.</summary>
        public ProcessPriorityClass Priority { get; set; } = ProcessPriorityClass.Normal;

        /// <summary>Runs only while the machine is idle.</summary>
        public bool RunOnlyIfIdle { get; set; }

        /// <summary>Runs only with a network.</summary>
        public bool RunOnlyIfNetworkAvailable { get; set; }

        /// <summary>Runs only while the user is logged on.</summary>
        public bool RunOnlyIfLoggedOn { get; set; }

        /// <summary>Starts a missed run as soon as possible.</summary>
        public bool StartWhenAvailable { get; set; }

        /// <summary>May be run on demand.</summary>
        public bool AllowDemandStart { get; set; }

        /// <summary>May be killed when stopped.</summary>
        public bool AllowHardTerminate { get; set; }

        /// <summary>Scheduler version the task is made for.</summary>
        public TaskCompatibility Compatibility { get; set; }
    }

    /// <summary>
    /// Idle conditions of a task.
    /// </summary>
    public class IdleSettings
    {
        /// <summary>How long the machine must be idle.</summary>
        public TimeSpan IdleDuration { get; set; }

        /// <summary>Restarts when idle again.</summary>
        public bool RestartOnIdle { get; set; }

        /// <summary>Stops when no longer idle.</summary>
        public bool StopOnIdleEnd { get; set; }

        /// <summary>How long to wait for idleness.</summary>
        public TimeSpan WaitTimeout { get; set; }
    }

    /// <summary>
    /// The account a task runs as (the stand-in starts programs as the current user whatever it names).
    /// </summary>
    public class TaskPrincipal
    {
        /// <summary>The account name.</summary>
        public string Account { get; set; }

        /// <summary>How the account logs on.</summary>
        public TaskLogonType LogonType { get; set; }

        /// <summary>The privilege level.</summary>
        public TaskRunLevel RunLevel { get; set; }
    }

    /// <summary>
    /// A repetition inside a trigger's period: every Interval for Duration (zero: without end).
    /// </summary>
    public class RepetitionPattern
    {
        /// <summary>Time between runs.</summary>
        public TimeSpan Interval { get; set; }

        /// <summary>How long the repetition lasts; zero for without end.</summary>
        public TimeSpan Duration { get; set; }
    }

    /// <summary>
    /// When a task runs.
    /// </summary>
    public abstract class Trigger
    {
        /// <summary>The kind of trigger.</summary>
        public abstract TaskTriggerType TriggerType { get; }

        /// <summary>The first start.</summary>
        public DateTime StartBoundary { get; set; }

        /// <summary>The repetition after each start.</summary>
        public RepetitionPattern Repetition { get; set; } = new RepetitionPattern();

        internal abstract DateTime NextRun(DateTime now);
    }

    /// <summary>
    /// Starts at StartBoundary's time every DaysInterval days, then repeats as Repetition says.
    /// </summary>
    public class DailyTrigger : Trigger
    {
        /// <summary>A trigger every day (for reading it back from its file).</summary>
        public DailyTrigger() : this(1)
        {
        }

        /// <summary>A trigger every daysInterval days.</summary>
        public DailyTrigger(short daysInterval)
        {
            DaysInterval = daysInterval;
        }

        /// <summary>Days between starts.</summary>
        public short DaysInterval { get; set; }

        /// <summary>Daily.</summary>
        public override TaskTriggerType TriggerType => TaskTriggerType.Daily;

        // The first start at or after now.
        internal override DateTime NextRun(DateTime now)
        {
            if (now <= StartBoundary)
            {
                return StartBoundary;
            }
            var interval = Repetition.Interval;
            if (interval > TimeSpan.Zero && Repetition.Duration == TimeSpan.Zero)
            {
                return StartBoundary + Steps(now - StartBoundary, interval, true);
            }
            var period = TimeSpan.FromDays(DaysInterval);
            var periodStart = StartBoundary + Steps(now - StartBoundary, period, false);
            if (interval > TimeSpan.Zero)
            {
                var next = periodStart + Steps(now - periodStart, interval, true);
                if (next - periodStart < Repetition.Duration)
                {
                    return next;
                }
            }
            return periodStart + period;
        }

        // Whole steps in elapsed, rounded down or up.
        private static TimeSpan Steps(TimeSpan elapsed, TimeSpan step, bool roundUp)
        {
            return TimeSpan.FromTicks((elapsed.Ticks + (roundUp ? step.Ticks - 1 : 0)) / step.Ticks * step.Ticks);
        }
    }

    /// <summary>
    /// Starts a program with arguments.
    /// </summary>
    public class ExecAction
    {
        /// <summary>An empty action (for reading it back from its file).</summary>
        public ExecAction()
        {
        }

        /// <summary>An action starting path with arguments.</summary>
        public ExecAction(string path, string arguments = null)
        {
            Path = path;
            Arguments = arguments;
        }

        /// <summary>The program.</summary>
        public string Path { get; set; }

        /// <summary>Its arguments.</summary>
        public string Arguments { get; set; }
    }

    /// <summary>State of a task.</summary>
    public enum TaskState
    {
        Disabled,
        Ready,
        Running
    }

    /// <summary>How a registration treats an existing task.</summary>
    public enum TaskCreation
    {
        CreateOrUpdate
    }

    /// <summary>How a task's account logs on.</summary>
    public enum TaskLogonType
    {
        None,
        ServiceAccount
    }

    /// <summary>Privilege level of a task.</summary>
    public enum TaskRunLevel
    {
        LUA,
        Highest
    }

    /// <summary>Scheduler version a task is made for.</summary>
    public enum TaskCompatibility
    {
        V1,
        V2
    }

    /// <summary>Kind of trigger.</summary>
    public enum TaskTriggerType
    {
        Daily
    }
}
