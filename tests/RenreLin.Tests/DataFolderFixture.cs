/*
 * Builds one temporary data folder per test process and points RENRELIN_DATA at it. It creates
 * config.db, notifications.db and process.db by running the repository's SQL schema files. The
 * folder is made lazily, under a lock, the first time Root is read. A collection definition also
 * turns off parallel runs for every test in the "data folder" collection.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

namespace RenreLin.Tests
{
    /// <summary>
    /// A fresh data folder (RENRELIN_DATA) with the databases made from the shipped schemas, as the
    /// README's setup command makes them.
    /// </summary>
    public static class DataFolderFixture
    {
        static readonly object Gate = new object();
        static string root;

        public static string Root
        {
            get
            {
                // The lock means that when several threads read Root first, only one folder is
                // created.
                lock (Gate)
                {
                    if (root == null)
                    {
                        // A GUID in the name keeps each test run apart from any other run's
                        // folder.
                        root = Path.Combine(Path.GetTempPath(), "renrelin-tests-" + Guid.NewGuid().ToString("N"));
                        Directory.CreateDirectory(root);
                        // The variable is set before the databases are created and before any test
                        // reaches the store.
                        System.Environment.SetEnvironmentVariable("RENRELIN_DATA", root);
                        Create("config.db", "RenreLin.Store/sql/config.sql");
                        Create("notifications.db", "RenreLin.Store/sql/notifications.sql");
                        Create("process.db", "RenreLin/sql/process.sql");
                    }
                    return root;
                }
            }
        }

        static void Create(string database, string schema)
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent directories from the test binaries until it reaches the folder that
            // holds RenreLin.sln, so schema paths can be given relative to the repository.
            while (!File.Exists(Path.Combine(repo, "RenreLin.sln")))
            {
                repo = Path.GetDirectoryName(repo);
            }
            using (var connection = new SQLiteConnection("data source=" + Path.Combine(root, database)))
            {
                connection.Open();
                // Each schema file runs as a single command text against its own new database
                // file.
                using (var command = new SQLiteCommand(File.ReadAllText(Path.Combine(repo, schema)), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
    }

    /// <summary>
    /// Tests in this collection run one at a time, and StandInsCleanup is disposed once they have
    /// all finished.
    /// </summary>
    [CollectionDefinition("data folder", DisableParallelization = true)]
    public class DataFolderCollection : ICollectionFixture<StandInsCleanup>
    {
    }
}
