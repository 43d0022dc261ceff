// Stand-in for Microsoft.Win32.TaskScheduler (TaskScheduler library over the Windows Task Scheduler service):
// Task, a registered task kept in its file; Run starts the action's program (with Mono off Windows).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace Microsoft.Win32.TaskScheduler
{
    /// <summary>
    /// A registered task, read from its file.
    /// </summary>
    public class Task
    {
        private readonly string file;
        private readonly TaskRecord record;

        internal Task(string file)
        {
            this.file = file;
            record = TaskRecord.Load(file);
        }

        /// <summary>
        /// The task's name (its file name).
        /// </summary>
        public string Name => Path.GetFileNameWithoutExtension(file);

        /// <summary>
        /// The definition as registered; changes count once it is registered again.
        /// </summary>
        public TaskDefinition Definition => record.Definition;

        /// <summary>
        /// Whether the task may run; setting it is stored at once.
        /// </summary>
        public bool Enabled
        {
            get => Definition.Settings.Enabled;
            set => Update(stored => stored.Definition.Settings.Enabled = value);
        }

        /// <summary>
        /// Running while the program it started runs, otherwise Disabled or Ready.
        /// </summary>
        public TaskState State => IsRunning ? TaskState.Running : Enabled ? TaskState.Ready : TaskState.Disabled;

        /// <summary>
        /// When the task last ran; 11/30/1999 when it never ran.
        /// </summary>
        public DateTime LastRunTime => record.LastRunTime;

        /// <summary>
        /// The earliest next start among the triggers; DateTime.MinValue when the task is disabled or has none.
        /// </summary>
        public DateTime NextRunTime => Enabled && Definition.Triggers.Count > 0 ? Definition.Triggers.Min(trigger => trigger.NextRun(DateTime.Now)) : DateTime.MinValue;

        /// <summary>
        /// Starts the program of the task's action ("mono program arguments" off Windows) and records the run.
        /// </summary>
        public void Run()
        {
            var action = Definition.Actions[0];
            var startInfo = System.Environment.OSVersion.Platform == PlatformID.Win32NT
                ? new ProcessStartInfo(action.Path, action.Arguments ?? "")
                : new ProcessStartInfo("mono", "\"" + action.Path + "\" " + action.Arguments);
            startInfo.UseShellExecute = false;
            var process = Process.Start(startInfo);
            Update(stored =>
            {
                stored.LastRunTime = DateTime.Now;
                stored.ProcessId = process.Id;
                stored.ProcessStartTime = process.StartTime;
            });
        }

        /// <summary>
        /// Kills the program the task started, if it still runs.
        /// </summary>
        public void Stop()
        {
            if (IsRunning)
            {
                var process = Process.GetProcessById(record.ProcessId);
                process.Kill();
                process.WaitForExit(5000);
            }
        }

        private bool IsRunning
        {
            get
            {
                try
                {
                    var process = Process.GetProcessById(record.ProcessId);
                    return record.ProcessId != 0 && !process.HasExited && Math.Abs((process.StartTime - record.ProcessStartTime).TotalSeconds) < 1;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        // Applies a change to both this task and the stored file, leaving unregistered definition edits unstored.
        private void Update(Action<TaskRecord> change)
        {
            change(record);
            var stored = TaskRecord.Load(file);
            change(stored);
            stored.Save(file);
        }
    }

    /// <summary>
    /// What a task file holds: the definition and the run history.
    /// </summary>
    [DataContract]
    internal class TaskRecord
    {
        private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(TaskRecord), new[] { typeof(DailyTrigger) });

        [DataMember]
        public TaskDefinition Definition { get; set; }

        [DataMember]
        public DateTime LastRunTime { get; set; } = new DateTime(1999, 11, 30);

        [DataMember]
        public int ProcessId { get; set; }

        [DataMember]
        public DateTime ProcessStartTime { get; set; }

        public static TaskRecord Load(string file)
        {
            using (var stream = File.OpenRead(file))
            {
                return (TaskRecord)Serializer.ReadObject(stream);
            }
        }

        public void Save(string file)
        {
            var stream = new MemoryStream();
            Serializer.WriteObject(stream, this);
            File.WriteAllBytes(file, stream.ToArray());
        }
    }
}
