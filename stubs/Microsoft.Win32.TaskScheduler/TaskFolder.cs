// Stand-in for Microsoft.Win32.TaskScheduler (TaskScheduler library over the Windows Task Scheduler service):
// TaskFolder and TaskCollection; a folder is a directory holding one XML file per task.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Win32.TaskScheduler
{
    /// <summary>
    /// A folder of tasks: a directory with one file "name.xml" per task.
    /// </summary>
    public class TaskFolder
    {
        private readonly string path;

        internal TaskFolder(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Creates (or opens) the sub folder of that name.
        /// </summary>
        public TaskFolder CreateFolder(string subFolderName)
        {
            var subFolder = Path.Combine(path, subFolderName);
            Directory.CreateDirectory(subFolder);
            return new TaskFolder(subFolder);
        }

        /// <summary>
        /// The tasks of this folder whose name matches the filter (all when it is null), by name.
        /// </summary>
        public TaskCollection GetTasks(Regex filter = null)
        {
            return new TaskCollection(Directory.GetFiles(path, "*.xml")
                .Where(file => filter == null || filter.IsMatch(Path.GetFileNameWithoutExtension(file)))
                .OrderBy(file => file)
                .Select(file => new Task(file)));
        }

        /// <summary>
        /// Stores the definition as the task of that name, keeping the definition's principal (the current user
        /// when it names none).
        /// </summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            return RegisterTaskDefinition(path, definition, TaskCreation.CreateOrUpdate, definition.Principal.Account ?? System.Environment.UserName, null, definition.Principal.LogonType, null);
        }

        /// <summary>
        /// Stores the definition as the task of that name, to run as userId with that logon type. A task that
        /// already exists keeps its run history. The password and the security descriptor are not kept.
        /// </summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition, TaskCreation createType, string userId, string password, TaskLogonType logonType, string sddl)
        {
            var file = Path.Combine(this.path, path + ".xml");
            var record = File.Exists(file) ? TaskRecord.Load(file) : new TaskRecord();
            definition.Principal.Account = userId;
            definition.Principal.LogonType = logonType;
            record.Definition = definition;
            record.Save(file);
            return new Task(file);
        }

        /// <summary>
        /// Deletes the task of that name; when it does not exist, throws if exceptionOnNotExists.
        /// </summary>
        public void DeleteTask(string name, bool exceptionOnNotExists = true)
        {
            var file = Path.Combine(path, name + ".xml");
            if (!File.Exists(file) && exceptionOnNotExists)
            {
                throw new FileNotFoundException("The task does not exist.", name);
            }
            File.Delete(file);
        }
    }

    /// <summary>
    /// Tasks returned by TaskFolder.GetTasks.
    /// </summary>
    public class TaskCollection : List<Task>
    {
        internal TaskCollection(IEnumerable<Task> tasks) : base(tasks)
        {
        }
    }
}
