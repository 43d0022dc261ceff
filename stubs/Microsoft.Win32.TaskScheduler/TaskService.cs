// Stand-in for Microsoft.Win32.TaskScheduler (TaskScheduler library over the Windows Task Scheduler service):
// TaskService, which keeps the tasks as files under <RENRELIN_DATA>\tasks instead of in the Windows service.
using System;
using System.IO;

namespace Microsoft.Win32.TaskScheduler
{
    /// <summary>
    /// Connection to the task store: the folder "tasks" in the data folder (environment variable RENRELIN_DATA,
    /// default C:\RenreLinData); each task folder is a directory.
    /// </summary>
    public class TaskService
    {
        internal static string TasksFolder => Path.Combine(System.Environment.GetEnvironmentVariable("RENRELIN_DATA") ?? @"C:\RenreLinData", "tasks");

        /// <summary>
        /// A shared connection.
        /// </summary>
        public static TaskService Instance { get; } = new TaskService();

        /// <summary>
        /// Connects to the task store, creating its folder when missing.
        /// </summary>
        public TaskService()
        {
            Directory.CreateDirectory(TasksFolder);
        }

        /// <summary>
        /// The scheduler version whose settings the store keeps (1.2, the V2 settings).
        /// </summary>
        public Version HighestSupportedVersion => new Version(1, 2);

        /// <summary>
        /// The machine the tasks run on: this one.
        /// </summary>
        public string TargetServer => System.Environment.MachineName;

        /// <summary>
        /// True while the task store's folder exists.
        /// </summary>
        public bool Connected => Directory.Exists(TasksFolder);

        /// <summary>
        /// The root task folder.
        /// </summary>
        public TaskFolder RootFolder => new TaskFolder(TasksFolder);

        /// <summary>
        /// The task folder of that name under the root, or null when it does not exist.
        /// </summary>
        public TaskFolder GetFolder(string folderName)
        {
            var path = Path.Combine(TasksFolder, folderName.TrimStart('\\'));
            return Directory.Exists(path) ? new TaskFolder(path) : null;
        }

        /// <summary>
        /// A new, empty task definition to fill in and register.
        /// </summary>
        public TaskDefinition NewTask()
        {
            return new TaskDefinition();
        }
    }
}
