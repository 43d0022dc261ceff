using System.Linq;

namespace RenreLin.Models
{
    /// <summary>
    /// The data folder that holds the databases, logs and process files: the environment variable
    /// RENRELIN_DATA, or C:\RenreLinData when it is not set.
    /// </summary>
    public static class DataFolder
    {
        public static string Root
        {
            get { return System.Environment.GetEnvironmentVariable("RENRELIN_DATA") ?? @"C:\RenreLinData"; }
        }

        /// <summary>
        /// A path inside the data folder.
        /// </summary>
        public static string Combine(params string[] parts)
        {
            return System.IO.Path.Combine(new[] { Root }.Concat(parts).ToArray());
        }
    }
}
