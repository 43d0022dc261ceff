/*
 * Brings the database up to the running application's version by applying migration folders in
 * ascending version order. The constructor sets up a rolling file logger and shares it with the
 * store. It then reads the app version from the calling assembly and the database version from the
 * store, and collects version-named subfolders of Migrations beside the assembly. Upgrade picks
 * the smallest migration above the current database version, runs its scripts through the store
 * and records the new version. It repeats until the database version is no longer below the app
 * version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreLin.Store;
using Serilog;

namespace RenreLin.Service
{
    public class VersionManager
    {
        /// <summary>
        /// Sorted ascending by LoadVersions; GetNextVersion relies on that order to find the
        /// smallest newer version.
        /// </summary>
        public List<Version> Versions { get; set; }
        public Version AppVersion { get; set; }
        public Version DatabaseVersion { get; set; }
        public Serilog.Core.Logger Logger { get; set; }
        /// <summary>
        /// Any difference counts, so a database newer than the app also reports an upgrade as
        /// required. Each read writes a log line.
        /// </summary>
        public bool UpgradeRequired
        {
            get
            {
                if (!AppVersion.Equals(DatabaseVersion))
                {
                    Logger.Information("An upgrade is required");
                    return true;
                }

                Logger.Information("An upgrade is not required");
                return false;
            }
        }
        public VersionManagerStore VersionManagerStore { get; set; }

        public VersionManager()
        {
            // Verbose level lets the Debug entries written by GetNextVersion reach the log file.
            var levelSwitch = new Serilog.Core.LoggingLevelSwitch(Serilog.Events.LogEventLevel.Verbose);
            // Serilog's rolling file sink adds a timestamp before the extension of "upgrade-.log".
            // With a one-minute interval a new file starts each minute, and at most 50 files are
            // kept.
            Logger = new Serilog.LoggerConfiguration()
                .MinimumLevel.ControlledBy(levelSwitch)
                .WriteTo.File(Models.DataFolder.Combine("upgrade", "upgrade-.log"),
                outputTemplate: "[{Timestamp:yyyy-MM-dd HH:mm:ss} {Level:u3}] {Message}{NewLine}{Exception}",
                rollingInterval: Serilog.RollingInterval.Minute,
                retainedFileCountLimit: 50)
            .CreateLogger();
            // GetCallingAssembly gives the assembly whose code called this constructor, so
            // AppVersion is that caller's version.
            AppVersion = System.Reflection.Assembly.GetCallingAssembly().GetName().Version;
            VersionManagerStore = new VersionManagerStore();
            // The store receives this logger before its first call just below.
            VersionManagerStore.Logger = Logger;
            DatabaseVersion = VersionManagerStore.GetDatabaseVersion();
            Logger.Information($"AppVersion = {AppVersion}");
            Logger.Information($"DatabaseVersion = {DatabaseVersion}");

            LoadVersions();
        }

        private void LoadVersions()
        {
            Logger.Information("Loading versions...");
            var path = AssemblyDirectoryHelper.GetAssemblyDirectory();
            // Created when missing, so a fresh install yields an empty Versions list and Upgrade
            // then only stamps the app version.
            if (!System.IO.Directory.Exists(System.IO.Path.Combine(path, "Migrations")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(path, "Migrations"));
                Logger.Warning("Created the migration directory - " + System.IO.Path.Combine(path, "Migrations"));
            }
            string[] dir = System.IO.Directory.GetDirectories(System.IO.Path.Combine(path, "Migrations"));
            Versions = new List<Version>();
            foreach (var migrationPath in dir)
            {
                Logger.Information($"Loading the directory {migrationPath}");
                var dirName = (new System.IO.DirectoryInfo(migrationPath)).Name;
                var parts = dirName.Split('.');
                Versions.Add(new Version(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3])));
                Logger.Information($"Loaded version {Versions.LastOrDefault()}");
            }
            Versions.Sort();
        }

        public bool Upgrade()
        {
            Logger.Information("Upgrade process...");
            // Only a database older than the app is migrated. An equal or newer database is left
            // unchanged and the method returns true.
            if (VersionIsLess(DatabaseVersion, AppVersion))
            {
                Logger.Information($"Database Version {DatabaseVersion} is less than App Version {AppVersion}");
                var nextVersion = GetNextVersion(DatabaseVersion);
                // No migration folder above the database version, so the database is stamped
                // directly with the app version, skipping any gap.
                if (nextVersion == null)
                {
                    Logger.Information($"the are no 'migration scripts' to execute for the upgrade, update the database version to {AppVersion}");
                    VersionManagerStore.SetDatabaseVersion(AppVersion.Major, AppVersion.Minor, AppVersion.Build, AppVersion.Revision, AppVersion.ToString());
                    // Re-read from the store so the next comparison uses what was actually saved.
                    DatabaseVersion = VersionManagerStore.GetDatabaseVersion();
                    return true;
                }
                Logger.Information($"there is a 'migration script' to be executed for version {nextVersion}");
                if (VersionManagerStore.ExecuteVersionScripts(nextVersion.ToString()))
                {
                    Logger.Information($"Update the database version to {nextVersion}");
                    // The four parts come from the migration version, while the last argument is
                    // the app version string.
                    VersionManagerStore.SetDatabaseVersion(nextVersion.Major, nextVersion.Minor, nextVersion.Build, nextVersion.Revision, AppVersion.ToString());
                    DatabaseVersion = VersionManagerStore.GetDatabaseVersion();
                } else
                {
                    return false;
                }
                
                // The method calls itself once per migration step until the database reaches the
                // app version. A failure in a nested step is passed back to the caller.
                return Upgrade();
            } else
            {
                Logger.Information($"Database Version {DatabaseVersion} matches App Version {AppVersion}");
            }
            return true;
        }

        /// <summary>
        /// Returns the first, and thus smallest, version strictly greater than the input, or null.
        /// It is not capped at AppVersion, so a folder newer than the app can be chosen and
        /// applied.
        /// </summary>
        private Version GetNextVersion(Version currentDatabaseVersion)
        {
            Logger.Information("Get the next version...");
            foreach (var version in Versions)
            {
                Logger.Information($"Checking version {version}");
                int compareTo = version.CompareTo(currentDatabaseVersion);
                if (compareTo < 0)
                {
                    Logger.Debug("currentDatabaseVersion is greater, do nothing");
                } else if (compareTo == 0)
                {
                    Logger.Debug("versions are equal, do nothing");
                } else if (compareTo > 0) {
                    Logger.Debug("version is greater, this is the next version");
                    return version;
                }
            }
            return null;
        }

        private bool VersionIsLess(Version sourceVersion, Version targetVersion)
        {
            // Strictly less: equal versions return false.
            return sourceVersion.CompareTo(targetVersion) < 0;
        }
    }
}
