/*
 * Maps the SMTP and OAuth mail settings to and from rows of the Setting table, where each row has
 * a Code, a text Value and a Type tag. GetSMTPSettings builds an SMTPSetting from separate
 * GetSetting calls, and each call opens its own connection. UpdateSMTPSettings and UpdateSettings
 * write key by key through UpsertSetting. GetSetting converts the stored text according to Type,
 * so the Type written when a row is first inserted decides what later reads return. The writes are
 * not grouped in a transaction, so a failure partway leaves the earlier keys already updated.
 */
using RenreLin.Models;
using Dapper;
using Serilog;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System;

namespace RenreLin.Store
{
    public static class SMTPStore
    {
        public static SMTPSetting GetSMTPSettings()
        {
            try
            {
                // Missing keys fall back to port 25, "None" and "Basic". RetryAttempts and
                // IntervalDelaySeconds become 0 because Convert.ToInt32(null) returns 0. Each
                // ternary calls GetSetting twice, which means two database reads per key.
                return new SMTPSetting()
                {
                    Host = GetSetting("SMTPHost") != null ? GetSetting("SMTPHost").ToString() : null, 
                    Port = GetSetting("SMTPPort") != null ? Convert.ToInt32(GetSetting("SMTPPort")) : 25, 
                    SecureSocketOption = GetSetting("SMTPSecureSocketOption") != null ? GetSetting("SMTPSecureSocketOption").ToString() : "None", 
                    UserNameEncrypted = GetSetting("SMTPUserName") != null ? GetSetting("SMTPUserName").ToString() : null, 
                    PasswordEncrypted = GetSetting("SMTPPassword") != null ? GetSetting("SMTPPassword").ToString() : null, 
                    SenderAddress = GetSetting("SMTPSenderAddress") != null ? GetSetting("SMTPSenderAddress").ToString() : null, 
                    RetryAttempts = Convert.ToInt32(GetSetting("SMTPRetryAttempts")), 
                    IntervalDelaySeconds = Convert.ToInt32(GetSetting("SMTPIntervalDelaySeconds")), 
                    AuthType = GetSetting("SMTPAuthType")?.ToString() ?? "Basic", 
                    Authority = GetSetting("OAuthAuthority")?.ToString(),
                    Scope = GetSetting("OAuthScope")?.ToString(),
                    ClientIdEncrypted = GetSetting("OAuthClientId")?.ToString(),
                    ClientSecretEncrypted = GetSetting("OAuthClientSecret")?.ToString(),
                    RefreshTokenEncrypted = GetSetting("OAuthRefreshToken")?.ToString()
                };
            }
            catch (Exception)
            {
                // Any failure, including a missing config.db, yields null rather than a partly
                // filled object.
                return null;
            }
        }

        /// <summary>
        /// Every int field is saved with type "int" so that GetSetting returns it as Int32. An
        /// exception from any UpsertSetting call propagates and leaves the earlier keys written;
        /// otherwise the method returns true.
        /// </summary>
        public static bool UpdateSMTPSettings(SMTPSetting smtpSetting)
        {
            UpsertSetting("SMTPHost", smtpSetting.Host, "string");
            UpsertSetting("SMTPPort", smtpSetting.Port.ToString(), "int");
            UpsertSetting("SMTPSecureSocketOption", smtpSetting.SecureSocketOption, "string");
            UpsertSetting("SMTPUserName", smtpSetting.UserNameEncrypted, "string");
            UpsertSetting("SMTPPassword", smtpSetting.PasswordEncrypted, "string");
            UpsertSetting("SMTPSenderAddress", smtpSetting.SenderAddress, "string");
            UpsertSetting("SMTPRetryAttempts", smtpSetting.RetryAttempts.ToString(), "int");
            UpsertSetting("SMTPIntervalDelaySeconds", smtpSetting.IntervalDelaySeconds.ToString(), "int");
            UpsertSetting("SMTPAuthType", smtpSetting.AuthType, "string");
            UpsertSetting("OAuthAuthority", smtpSetting.Authority, "string");
            UpsertSetting("OAuthScope", smtpSetting.Scope, "string");
            UpsertSetting("OAuthClientId", smtpSetting.ClientIdEncrypted, "string");
            UpsertSetting("OAuthClientSecret", smtpSetting.ClientSecretEncrypted, "string");
            UpsertSetting("OAuthRefreshToken", smtpSetting.RefreshTokenEncrypted, "string");
            return true;
        }

        public static bool UpsertSetting(string code, string value, string type)
        {
            var sql = string.Empty;
            try
            {
                using (var dbConnection = new SQLiteConnection(LoadConnectionString()))
                {
                    sql = "SELECT * FROM Setting WHERE Code = @Code";
                    Log.ForContext("schema", "databaseLog", false).Verbose(sql);
                    // A null code is looked up as the empty string, and the same holds in the
                    // insert and update below.
                    var setting = dbConnection.QueryFirstOrDefault<Setting>(sql, new { Code = code ?? string.Empty });
                    if (setting == null)
                    {
                        sql = "INSERT INTO Setting (Code, Value, Type) VALUES (@Code, @Value, @Type)";
                        Log.ForContext("schema", "databaseLog", false).Verbose(sql);
                        // A null value is stored as "", so a string field saved as null later
                        // reads back as "" and passes the null checks in GetSMTPSettings.
                        dbConnection.Execute(sql, new { Code = code ?? string.Empty, Value = value ?? string.Empty, Type = type ?? string.Empty });
                    }
                    else
                    {
                        // The update leaves Type unchanged, so a row first inserted with another
                        // type keeps being converted by that old type.
                        sql = "UPDATE Setting SET Value = @Value WHERE Code = @Code";
                        Log.ForContext("schema", "databaseLog", false).Verbose(sql);
                        dbConnection.Execute(sql, new { Code = code ?? string.Empty, Value = value ?? string.Empty });
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, sql);
                throw ex;
            }
        }

        /// <summary>
        /// Rows are written in list order; if a Code appears twice, the later Value wins.
        /// </summary>
        public static bool UpdateSettings(List<Setting> settings)
        {
            foreach (var setting in settings)
            {
                UpsertSetting(setting.Code, setting.Value, setting.Type);
            }

            return true;
        }

        public static object GetSetting(string code)
        {
            var sql = string.Empty;
            try
            {
                using (var dbConnection = new SQLiteConnection(LoadConnectionString()))
                {
                    sql = "SELECT * FROM Setting WHERE Code = @Code";
                    Log.ForContext("schema", "databaseLog", false).Verbose(sql);
                    var setting = dbConnection.QueryFirstOrDefault<Setting>(sql, new { Code = code ?? string.Empty });
                    if (setting == null) { return null; }

                    // An unrecognised Type returns null, the same result as a missing row.
                    switch (setting.Type)
                    {
                        case "string":
                            return setting.Value;
                        case "bool":
                            // Accepts "True" or "false" in any letter case; any other text throws
                            // FormatException, which is logged and rethrown.
                            return Convert.ToBoolean(setting.Value);
                        case "int":
                            // For example, "587" gives 587, while "" throws FormatException.
                            return Convert.ToInt32(setting.Value);
                        default:
                            return null;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ForContext("schema", "databaseLog", false).Error(ex.Message, sql);
                // Rethrown after logging, so callers such as UpsertSetting's users see the
                // original exception.
                throw;
            }
        }

        /// <summary>
        /// Same rules as in the activation store: a missing folder is created and a missing
        /// config.db throws.
        /// </summary>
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



            return "data source=" + Models.DataFolder.Combine("config.db") + ";Version=3;foreign keys=true;Enlist=False;";
        }


    }
}
