/*
 * Reads and writes the version data of the SQLite config.db file in the data folder and applies
 * migration scripts to it. Every query method opens its own connection through
 * LoadConnectionString, which requires config.db to exist already. GetAppVersion and
 * GetDatabaseVersion read the first row of the Version table, and SetDatabaseVersion overwrites
 * it. ExecuteVersionScripts copies the file to a backups folder, then runs the script files of one
 * version folder and records each one in the Migration table. Logging is optional, and every log
 * call is skipped while Logger is null.
 */
namespace RenreLin.Store
{
    using Dapper;
    using Serilog;
    using Serilog.Core;
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;

    public class VersionManagerStore
    {
        /// <summary>
        /// Receives query text at Debug level and exception messages at Error level; when it is
        /// null, nothing is logged.
        /// </summary>
        public Logger Logger { get; set; }

        public VersionManagerStore()
        {
        }

        public Version GetAppVersion()
        {
            var query = string.Empty;
            try
            {
                using (IDbConnection db = new SQLiteConnection(this.LoadConnectionString()))
                {
                    query = "SELECT AppVersion FROM Version";

                    if (this.Logger != null)
                    {
                        this.Logger.Debug(query);
                    }

                    // Dapper returns a dynamic object for the first row, or null when the Version
                    // table is empty, so the caller gets null rather than an exception.
                    var appVersion = db.QueryFirstOrDefault(query);
                    if (appVersion is null)
                    {
                        return null;
                    }
                    else
                    {
                        // Version parses a dotted string, so an AppVersion of "2.1.0" yields
                        // 2.1.0; a malformed value throws, and that exception is logged and
                        // rethrown below.
                        return new Version(appVersion.AppVersion);
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.Logger != null)
                {
                    this.Logger.Error(ex.Message);
                }
                throw ex;
            }
        }

        public Version GetDatabaseVersion()
        {
            var query = string.Empty;
            try
            {
                using (IDbConnection db = new SQLiteConnection(this.LoadConnectionString()))
                {
                    query = "SELECT DatabaseMajorVersion, DatabaseMinorVersion, DatabaseBuildVersion, DatabaseRevisionVersion FROM Version";

                    if (this.Logger != null)
                    {
                        this.Logger.Debug(query);
                    }

                    var appVersion = db.QueryFirstOrDefault(query);
                    if (appVersion is null)
                    {
                        return null;
                    }
                    else
                    {
                        // SQLite returns integers as 64-bit values, hence the explicit casts; a
                        // row of 1, 4, 0, 2 gives 1.4.0.2. A NULL column makes its cast throw,
                        // which ends in the catch below.
                        return new Version((int)appVersion.DatabaseMajorVersion, (int)appVersion.DatabaseMinorVersion, (int)appVersion.DatabaseBuildVersion, (int)appVersion.DatabaseRevisionVersion);
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.Logger != null)
                {
                    this.Logger.Error(ex.Message);
                }
                throw ex;
            }
        }

        /// <summary>
        /// Builds the same path that the other methods use, without checking that the file exists.
        /// </summary>
        public string GetDatabaseLocation()
        {
            return Models.DataFolder.Combine("config.db");
        }

        public bool SetDatabaseVersion(int major, int minor, int build, int revision, string appVersion)
        {
            var query = string.Empty;
            try
            {
                using (IDbConnection db = new SQLiteConnection(this.LoadConnectionString()))
                {
                    // There is no WHERE clause, so every row in Version is overwritten. The four
                    // numbers are written into the SQL text, while the app version string is bound
                    // as the @appVersion parameter.
                    query = $"UPDATE Version SET DatabaseMajorVersion = {major}, DatabaseMinorVersion = {minor}, DatabaseBuildVersion = {build}, DatabaseRevisionVersion = {revision}, AppVersion = @appVersion";

                    if (this.Logger != null)
                    {
                        this.Logger.Debug(query);
                    }

                    db.Execute(query, new { appVersion });
                }

                // This is reached only after the update has run; failures throw instead, so the
                // method never returns false.
                return true;
            }
            catch (Exception ex)
            {
                if (this.Logger != null)
                {
                    this.Logger.Error(ex.Message);
                }
                throw ex;
            }
        }

        public bool ExecuteVersionScripts(string version)
        {
            var query = string.Empty;

            //BACKUP THE DATABASE WITH TIMESTAMP BEFORE MAKING A SCHEMA UPDATE
            try
            {
                // The backup is best effort: a missing file or a copy error is swallowed by the
                // empty catch, and the migration still goes ahead.
                var fi = new FileInfo(Models.DataFolder.Combine("config.db"));

                if (!Directory.Exists(Models.DataFolder.Combine("backups")))
                {
                    Directory.CreateDirectory(Models.DataFolder.Combine("backups"));
                }

                // Overwrite is allowed, so two runs within the same second keep only the later
                // copy.
                fi.CopyTo(Models.DataFolder.Combine("backups", "renrelin-config-" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".db"), true);
            }
            catch (Exception)
            {
            }

            try
            {
                //Get all the scripts for the version
                var migrationScripts = Directory.GetFiles($@"{AssemblyDirectoryHelper.GetAssemblyDirectory()}\Migrations\{version}");

                // One open connection serves every script and its Migration insert. No transaction
                // wraps them, so scripts that succeeded before a failure stay applied.
                using (var conn = new SQLiteConnection(this.LoadConnectionString()))
                {
                    conn.Open();

                    // Scripts run in the order Directory.GetFiles returns them, and the code does
                    // not sort that list.
                    foreach (var migrationScript in migrationScripts)
                    {
                        // A failing script is logged, its Migration row is not written, and the
                        // method returns false without running the remaining scripts.
                        try
                        {
                            //execute the script
                            query = File.ReadAllText(migrationScript);
                            if (this.Logger != null)
                            {
                                this.Logger.Debug(query);
                            }
                            // The whole file is passed as one command text, so a script can hold
                            // several statements.
                            new SQLiteCommand(query, conn).ExecuteNonQuery();

                            //record the execution in the db
                            query = "INSERT INTO Migration(Version, Script) VALUES(@version, @script)";
                            if (this.Logger != null)
                            {
                                this.Logger.Debug(query);
                            }
                            var insertCommand = new SQLiteCommand(query, conn);
                            insertCommand.Parameters.AddWithValue("@version", version);
                            // The stored Script value is the full path of the file, not just its
                            // name.
                            insertCommand.Parameters.AddWithValue("@script", migrationScript);
                            insertCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            if (this.Logger != null)
                            {
                                this.Logger.Error(ex.Message);
                            }
                            return false;
                        }
                    }
                }

                // An existing but empty version folder also ends here, with true and nothing run.
                return true;
            }
            catch (Exception ex)
            {
                if (this.Logger != null)
                {
                    this.Logger.Error(ex.Message);
                }
                // This is reached when the version folder is missing or the connection cannot be
                // made, including when config.db does not exist.
                return false;
            }
        }

        /// <summary>
        /// Creates the data root when needed but throws FileNotFoundException when config.db itself
        /// is absent, so no caller can create a new empty database through this path. Foreign key
        /// enforcement is switched on for every connection.
        /// </summary>
        private string LoadConnectionString()
        {
            if (!Directory.Exists(Models.DataFolder.Root))
            {
                Directory.CreateDirectory(Models.DataFolder.Root);
            }

            if (!File.Exists(Models.DataFolder.Combine("config.db")))
            {
                throw new FileNotFoundException("The config.db file is missing", Models.DataFolder.Combine("config.db"));
            }

            return "data source=" + Models.DataFolder.Combine("config.db") + ";Version=3;foreign keys=true;Enlist=False;";
        }
    }
}
