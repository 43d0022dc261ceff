/*
 * Reads and writes per-environment option values, stored as text in the Option table of the
 * config.db SQLite file in the data folder, through Dapper. Each call opens its own connection and
 * logs its SQL at Verbose level. The typed readers parse the string from GetOption and fall back
 * to a caller-supplied default. SetOption tries an update first and inserts only when no row
 * matched. Errors, including a missing database file, are logged and returned as null or false.
 */
using System;
using RenreLin.Models;
using Dapper;
using Serilog;
using System.Data;
using System.Data.SQLite;

namespace RenreLin.Store
{
    public static class OptionStore
    {

        public static string GetOption(int environmentId, string code)
        {
            // Declared outside the try so the catch can log the failed statement; it is still
            // empty if the failure comes before assignment, such as a missing config.db.
            string sql = string.Empty;
            try
            {
                using (IDbConnection cn = new SQLiteConnection(LoadConnectionString()))
                {
                    sql = $@"SELECT Value FROM [Option] WHERE EnvironmentId = @EnvironmentId AND Code = @Code";
                    Log.ForContext("schema", "databaseLog", false)
                        .Verbose(sql);

                    // Gives the first matching Value, or null when no row exists for this
                    // environment and code.
                    return cn.QueryFirstOrDefault<string> (sql, new
                    {
                        EnvironmentId = environmentId,
                        Code = code
                    });

                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false)
                    .Error(ex.Message, sql);

                // A failed query and a missing option both give null, so callers cannot tell them
                // apart.
                return null;
            }
        }

        public static int GetOptionInt (int environmentId, string code, int defaultValue)
        {
            // Null, empty or non-numeric text fails TryParse, so "12" gives 12, but "12.5" or a
            // missing option gives defaultValue.
            if (int.TryParse(GetOption(environmentId, code),out int returnValue))
            {
                return returnValue;
            }
            return defaultValue;
        }
        public static bool GetOptionBool(int environmentId, string code, bool defaultValue)
        {
            string value = GetOption(environmentId, code);
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            // Matching is exact and case-sensitive, so "TRUE" or "yes" falls through to
            // defaultValue.
            if (value == "On" || value == "True" || value == "true" || value == "1")
            {
                return true;
            }
            if (value == "Off" || value == "False" || value == "false" || value == "0")
            {
                return false;
            }
            return defaultValue;
        }

        public static bool SetOption (int environmentId, string code, string value, string type)
        {
            string sql = string.Empty; 
            try
            {
                using (IDbConnection cn = new SQLiteConnection(LoadConnectionString()))
                {
                    sql = $@"UPDATE [Option] SET Value = @Value, Type = @Type WHERE EnvironmentId = @EnvironmentId AND Code = @Code";

                    Log.ForContext("schema", "databaseLog", false)
                        .Verbose(sql);

                    // Execute returns the affected row count, and zero means no row exists yet, so
                    // the insert follows as a separate statement.
                    if (cn.Execute(sql, new
                    {
                        EnvironmentId = environmentId,
                        Code = code,
                        Value = value,
                        Type = type,

                    })==0)
                    {
                        sql = $@"INSERT INTO [Option] (EnvironmentId, Code, Value, Type) VALUES (@EnvironmentId, @Code, @Value, @Type)";

                        Log.ForContext("schema", "databaseLog", false)
                            .Verbose(sql);

                        cn.Execute(sql, new
                        {
                            EnvironmentId = environmentId,
                            Code = code,

                            Value = value,
                            Type = type,

                        });

                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false)
                    .Error(ex.Message, sql);

                return false;
            }

        }

        private static string LoadConnectionString()
        {
            // Only the folder is created here; the database file must already exist or the
            // exception below is raised.
            if (!System.IO.Directory.Exists(Models.DataFolder.Root))
            {
                System.IO.Directory.CreateDirectory(Models.DataFolder.Root);
            }
            if (!System.IO.File.Exists(Models.DataFolder.Combine("config.db")))
            {
                throw new System.IO.FileNotFoundException("The config.db file is missing", Models.DataFolder.Combine("config.db"));
            }

            // Turns on SQLite foreign key enforcement for every connection and keeps connections
            // out of ambient transactions.
            return "data source=" + Models.DataFolder.Combine("config.db") + ";Version=3;foreign keys=true;Enlist=False;";
        }

    }
}
