/*
 * Reads and writes the product activation key, which is kept as a single row with Code
 * 'ProductActivationKey' in the Setting table of config.db. Reading unpacks the stored text into a
 * ProductActivationKey using the format version it reports. Writing first checks the key against
 * the company, today's date and the running application version, then inserts or updates that row.
 * Each call opens its own SQLite connection through LoadConnectionString.
 */
using RenreLin.Models;
using Dapper;
using Serilog;
using System;
using System.Data.SQLite;
using System.IO;

namespace RenreLin.Store
{
    public static class ProductActivationStore
    {
        public static ProductActivationKey GetProductActivationKey()
        {
            // Declared outside the try so the catch can log the statement that was running; it is
            // still empty if LoadConnectionString failed first.
            var sql = string.Empty;
            try
            {
                using (var dbConnection = new SQLiteConnection(LoadConnectionString()))
                {
                    sql = "SELECT Value FROM Setting WHERE Code = 'ProductActivationKey'";
                    string key = dbConnection.QueryFirstOrDefault<string>(sql);
                    // A null result means either that no key is stored or that an error was logged
                    // in the catch below.
                    if (key == null) { return null; }

                    ProductActivationKey pak = new ProductActivationKey();
                    // Any version other than 1 is unpacked as version 2.
                    if (pak.GetVersion(key) == 1)
                    {
                        pak.UnpackV1(key);
                    }
                    else
                    {
                        pak.UnpackV2(key);
                    }
                    return pak;
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "processLog", false).Error(ex.Message, sql);

                return null;
            }
        }
        public static bool SetProductActivationKey(
            string company,
            ProductActivationKey productActivationKey,
            Version appVersion)
        {

            // All checks run before the database is touched, so a rejected key leaves the stored
            // key unchanged.
            if (company != productActivationKey.Company)
            {
                throw new ApplicationException($"This product activation key is not tied to {company}. {"\n\n"}Please contact RenreLin (support@vendor.example) and request a new product activation key.");
            }

            // Both bounds are inclusive against today's date, so a key whose end date is today is
            // still accepted.
            if (DateTime.Today < productActivationKey.ActivationStartDate || DateTime.Today > productActivationKey.ActivationEndDate)
            {
                throw new ApplicationException($"The time period for activating this product activation key has expired.\n\nPlease contact RenreLin (support@vendor.example) and request a new product activation key.");
            }

            // A malformed MinVersion string throws here, before anything is written.
            var minVersion = new System.Version(productActivationKey.MinVersion);

            // Version compares major, then minor, and so on: an app at 2.3.1 against a minimum of
            // 2.4 is lower on the minor part and is rejected.
            if (appVersion < minVersion)
            {
                throw new ApplicationException($"This product activation key requires RenreLin version {minVersion}.\n\nPlease update RenreLin to version {minVersion}.\n\nThe latest version is available at https://vendor.example/pages/downloads");
            }

            var sql = string.Empty;
            try
            {
                using (var dbConnection = new SQLiteConnection(LoadConnectionString()))
                {
                    // Check whether the product activation key exists
                    sql = "SELECT Value FROM Setting WHERE Code = 'ProductActivationKey'";
                    string key = dbConnection.QueryFirstOrDefault<string>(sql);
                    // Selecting first and then choosing insert or update keeps a single row for
                    // this code.
                    if (key == null)
                    {
                        sql = "INSERT INTO Setting (Code, Value,Type) VALUES ('ProductActivationKey',@Value,'string') ";
                        dbConnection.Execute(sql, new { Value = productActivationKey.Key ?? string.Empty });
                    }
                    else
                    {
                        sql = "UPDATE Setting SET Value = @Value WHERE Code = 'ProductActivationKey'";
                        dbConnection.Execute(sql, new { Value = productActivationKey.Key ?? string.Empty });
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "processLog", false).Error(ex.Message, sql);
                // Unlike reading, a failed write is logged and then passed on to the caller.
                throw ex;
            }
        }

        private static string LoadConnectionString()
        {
            // Verify whether the folder exists
            if (!Directory.Exists(Models.DataFolder.Root))
            {
                Directory.CreateDirectory(Models.DataFolder.Root);
            }

            // Verify whether the config.db exists
            if (!File.Exists(Models.DataFolder.Combine("config.db")))
            {
                throw new FileNotFoundException("The config.db file is missing", Models.DataFolder.Combine("config.db"));
            }

            // Called on every open, so a folder that is missing is recreated, but a config.db that
            // is missing raises FileNotFoundException; Enlist=False keeps the connection out of
            // any ambient transaction.
            return "data source=" + Models.DataFolder.Combine("config.db") + ";Version=3;foreign keys=true;Enlist=False;";
        }
    }
}
