/*
 * Reads environment definitions and settings from a SQLite database named config.db under the
 * application's data folder, using Dapper to map query rows onto model objects. Every public
 * reader opens its own short-lived connection through LoadConnectionString, which fails before any
 * query if the database file is absent. GetEnvironment builds a full environment in stages, each
 * query filling one part. It loads the base row, then source, filter, target and schedule values
 * from the same row, then the mappings with their identity, match and condition rows. It then
 * drops repeated mappings and derives the filter flag. GetEnvironmentByDescription resolves a
 * description to an Id and delegates to GetEnvironment.
 */
using RenreLin.Models;
using RenreLin.Models.Source;
using RenreLin.Models.Target;
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Data;

using Dapper;
using System.Data.SQLite;
using System.IO;

namespace RenreLin.Store {
    public static class StoreReader {

        /// <summary>
        /// Retrieves all the environments.
        /// </summary>
        /// <returns>List of Environments.</returns>
        public static List<Models.Environment> GetEnvironments() {

            // Declared outside the try so the catch block can log whichever statement was being
            // run when the failure happened.
            string sql = string.Empty;

            try {

                using (IDbConnection db = new SQLiteConnection(LoadConnectionString())) {

                    // Leaves out the environment whose description is 'internal-link-analyzer' and
                    // sorts the rest by description ignoring case, so "beta" comes before "Gamma".
                    sql = "SELECT Id, Description, TargetType, SourceType FROM Environment WHERE Description <> 'internal-link-analyzer' ORDER BY Description COLLATE NOCASE ASC";

                    // Each statement is logged at Verbose level before it runs, tagged with a
                    // schema property of databaseLog so log sinks can tell database traffic apart
                    // from other events.
                    Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);

                    return db.Query<Models.Environment>(sql).ToList();

                }

            }
            catch (Exception ex) {

                Serilog.Log.ForContext("schema", "databaseLog", false).Error(ex.Message, sql);

                // Rethrows after logging, so callers still see the original failure.
                throw;

            }

        }

        /// <summary>
        /// Returns the stored logging mode, or "Verbose" when the row or column value is missing or
        /// the query fails in any way.
        /// </summary>
        public static string GetEnvironmentLoggingMode(int environmentId) {

            try {

                using (IDbConnection db = new SQLiteConnection(LoadConnectionString())) {

                    var sql = string.Format("SELECT LoggingMode FROM Environment WHERE Id = {0}", environmentId);

                    string result = db.QueryFirstOrDefault<string>(sql);

                    // A missing row and a NULL column both come back as null here, and both fall
                    // back to "Verbose".
                    return result == null ? "Verbose" : result;

                }

            }
            catch (Exception ex) {

                // Failures here go to the console rather than the database log and are not
                // rethrown, so a missing config.db still yields "Verbose".
                Console.WriteLine(ex.Message);

            }

            return "Verbose";

        }
        

        /// <summary>
        /// Retrieves an Environment.
        /// </summary>
        /// <param name="environmentId">The Environment Id.</param>
        /// <returns>Environment based on ID provided.</returns>
        public static Models.Environment GetEnvironment(int environmentId) {

            string sql = string.Empty;

            try {

                // Every query below runs on this one connection, which stays open until the
                // environment is fully assembled.
                using (IDbConnection db = new SQLiteConnection(LoadConnectionString())) {

                    sql = string.Format("SELECT * FROM Environment WHERE Id = {0}", environmentId);

                    Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);

                    Models.Environment environment = db.QueryFirstOrDefault<Models.Environment>(sql);

                    // An unknown Id ends the load here with null, before any of the dependent
                    // queries run.
                    if (environment == null) {
                        return null;
                    }


                    // The aliases map the prefixed columns onto property names ending in
                    // Encrypted. The values are stored as read, and nothing in this method
                    // decrypts them.
                    sql = string.Format("SELECT " +
                                                    "Id, " +

                                                    "APIInfo_Host 'HostEncrypted', " +
                                                    "APIInfo_UserName 'UserNameEncrypted', " +
                                                    "APIInfo_Password 'PasswordEncrypted', " +
                                                    "APIInfo_ClientAccessKey 'ClientAccessKeyEncrypted', " +
                                                    "APIInfo_UserAccessKey 'UserAccessKeyEncrypted', " +
                                                    "APIInfo_UsePaging 'UsePaging', " +
                                                    "APIInfo_IncludeUserDefinedFields 'IncludeUserDefinedFields', " +
                                                    "APIInfo_IncludePlatformConfigFields 'IncludePlatformConfigFields', " +
                                                    "APIInfo_IncludeAlternatePhones 'IncludeAlternatePhones', " +
                                                    "APIInfo_IncludeSecondaryJobs 'IncludeSecondaryJobs' " +

                                   "FROM Environment " +
                                   "WHERE Id = {0}", environmentId);

                    Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);

                    // This reads the same row already found above, so the result is expected to be
                    // populated before its SourceFilter is set two steps later.
                    SourceInfo sourceInfo = db.QueryFirstOrDefault<SourceInfo>(sql);

                    // Set Source Info
                    environment.SourceInfo = sourceInfo;

                    // Filter values come from the same Environment row and are attached under
                    // SourceInfo rather than directly on the environment.
                    sql = string.Format("SELECT " +
                                                    "Id, " +
                                                    "APIInfo_Filter_CompanyId 'CompanyId', " +
                                                    "APIInfo_Filter_EmployeeId 'EmployeeId', " +
                                                    "APIInfo_Filter_LookbackDays 'LookbackDays' " +

                                  "FROM Environment " +
                                  "WHERE Id = {0}", environmentId);
                    
                    Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);

                    SourceFilter sourceFilterInfo = db.QueryFirstOrDefault<SourceFilter>(sql);

                    // Set Source Filter Info
                    environment.SourceInfo.SourceFilter = sourceFilterInfo;

                    // Target directory settings, including the global catalog options, are read
                    // from the same row into a TargetInfo, again in their encrypted form.
                    sql = string.Format("SELECT " +
                                                        "Id, " +

                                                        "ADInfo_Domain 'DomainEncrypted', " +
                                                        "ADInfo_UserName 'UserNameEncrypted', " +
                                                        "ADInfo_Password 'PasswordEncrypted', " +

                                                        "ADInfo_UseSSL 'UseSSL', " +

                                                        "ADInfo_UseGC 'UseGC', " +
                                                        "ADInfo_SetGC 'SetGC', " +
                                                        "ADInfo_GCDomain 'GCDomainEncrypted', " +
                                                        "ADInfo_GCUserName 'GCUserNameEncrypted', " +
                                                        "ADInfo_GCPassword 'GCPasswordEncrypted' " +

                                      "FROM Environment " +
                                      "WHERE Id = {0}", environmentId);

                    Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);


                    // The Entra values are read by a second query into a separate TargetInfo. Only
                    // its three Entra properties are then copied onto this object.
                    TargetInfo targetInfo = db.QueryFirstOrDefault<TargetInfo>(sql);

                    // The Entra application values sit in their own columns, read by parameter.
                    TargetInfo entraInfo = db.QueryFirstOrDefault<TargetInfo>("SELECT ADInfo_EntraTenantID 'EntraTenantIDEncrypted', ADInfo_EntraClientID 'EntraClientIDEncrypted', ADInfo_EntraClientSecret 'EntraClientSecretEncrypted' FROM Environment WHERE Id = @environmentId", new { environmentId });
                    targetInfo.EntraTenantIDEncrypted = entraInfo.EntraTenantIDEncrypted;
                    targetInfo.EntraClientIDEncrypted = entraInfo.EntraClientIDEncrypted;
                    targetInfo.EntraClientSecretEncrypted = entraInfo.EntraClientSecretEncrypted;

                    // Set Target Info
                    environment.TargetInfo = targetInfo;

                    // Schedule holds only the repetition interval, read from the same Environment
                    // row.
                    sql = string.Format("SELECT " +
                                                        "Id, " +
                                                        "Schedule_RepetitionInterval 'RepetitionInterval' " +

                                      "FROM Environment " +
                                      "WHERE Id = {0}", environmentId);

                    Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);


                    Schedule scheduleInfo = db.QueryFirstOrDefault<Schedule>(sql);

                    // Set Schedule Info
                    environment.Schedule = scheduleInfo;

                    sql = string.Format("SELECT * FROM Mapping WHERE EnvironmentId = {0}", environmentId);

                    Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);

                    // Mappings are wrapped in a BindingList, so the removals further down change
                    // this same collection.
                    List<Mapping> mappingInfo = db.Query<Mapping>(sql).ToList();

                    // Set Mapping Info
                    environment.Mappings = new BindingList<Mapping>(mappingInfo);

                    // Assign source and target types
                    environment.Mappings.ToList().ForEach(c => c.SourceType = environment.SourceType);
                    environment.Mappings.ToList().ForEach(c => c.TargetType = environment.TargetType);


                    // Set Mapping Identity Info
                    Mapping identityMapping = environment.Mappings.Where(x => x.Name == "Identity").FirstOrDefault();

                    if (identityMapping != null) {

                        sql = string.Format("SELECT Expression, Expression2, Expression3 FROM IdentityMapping WHERE MappingId = {0}", identityMapping.Id);

                        Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);

                        List<IdentityExpression> identityExpressionInfo = db.Query<IdentityExpression>(sql).ToList();

                        identityMapping.Identities = new BindingList<IdentityExpression>(identityExpressionInfo);
                    }


                    // Set Mapping Identity Match Info
                    Mapping identityMatchMapping = environment.Mappings.Where(x => x.Name == "Identity Match").FirstOrDefault();

                    if (identityMatchMapping != null) {

                        sql = string.Format("SELECT * FROM IdentityMatchMapping WHERE MappingId = {0}", identityMatchMapping.Id);

                        Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);

                        List<IdentityMatchExpression> identityMatchExpressionInfo = db.Query<IdentityMatchExpression>(sql).ToList();

                        foreach (IdentityMatchExpression identityMatch in identityMatchExpressionInfo) {

                            identityMatch.SourceType = environment.SourceType;
                            identityMatch.TargetType = environment.TargetType;

                        }

                        identityMatchMapping.IdentityMatchExpressions = new BindingList<IdentityMatchExpression>(identityMatchExpressionInfo);

                    }

                    // Get Conditions for mappings.
                    foreach (Mapping mapping in environment.Mappings) {

                        sql = string.Format("SELECT * FROM MappingCondition WHERE MappingId = {0}", mapping.Id);

                        Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);

                        IEnumerable<Condition> condition = db.Query<Condition>(sql);

                        if (condition != null && condition.Count() > 0) {

                            // The cast relies on the buffered result of Dapper's Query being a
                            // List; the Count check above has already ruled out an empty result.
                            mapping.Conditions = new BindingList<Condition>(condition as List<Condition>);

                        }

                        else {

                            mapping.Conditions = null;
                        }

                    }


                    // Find any duplicated mappings in the collection and remove the duplicates
                    // Scenario initially occurred by adding a new source column with the same name as an existing mapping with a different casing
                    try {

                        // Grouping is by exact Name among field mappings. For each repeated name,
                        // every mapping with that name after the first in list order is removed,
                        // whatever its kind. For example, three field mappings named "Email" leave
                        // only the first.
                        var DuplicateMappings = environment.Mappings.Where(x => x.IsField == true).GroupBy(x => x.Name).Where(g => g.Count() > 1).Select(y => y.Key).ToList();
                        
                        if (DuplicateMappings.Count > 0) {

                            foreach (string duplicateMapping in DuplicateMappings) {

                                // The list is copied before the loop so that removing from
                                // environment.Mappings does not disturb the enumeration.
                                List<Mapping> duplicateMappings = environment.Mappings.Where(x => x.Name == duplicateMapping).ToList();
                                var count = 0;

                                foreach (Mapping map in duplicateMappings) {

                                    if (count != 0) {

                                        environment.Mappings.Remove(map);

                                    }

                                    count++;
                                }
                            }
                        }
                    }
                    catch (Exception) {
                        //swallowing exception.  If error occurs, it will be picked up by Validation.
                    }

                    // Find any duplicated group mappings in the collection and remove the duplicates
                    try {

                        // This repeats the same pruning for group mappings: the first mapping with
                        // a repeated group name is kept and the later ones are removed.
                        var DuplicateGroupMappings = environment.Mappings.Where(x => x.IsGroup == true).GroupBy(x => x.Name).Where(g => g.Count() > 1).Select(y => y.Key).ToList();

                        if (DuplicateGroupMappings.Count > 0) {

                            foreach (string duplicateMapping in DuplicateGroupMappings) {

                                List<Mapping> duplicateMappings = environment.Mappings.Where(x => x.Name == duplicateMapping).ToList();
                                var count = 0;

                                foreach (Mapping map in duplicateMappings) {

                                    if (count != 0) {

                                        environment.Mappings.Remove(map);

                                    }

                                    count++;
                                }
                            }
                        }
                    }
                    catch (Exception) {
                        //swallowing exception.  If error occurs, it will be picked up by Validation.
                    }

                    // HasFilter becomes true only when the employee filter mapping has an
                    // expression that is not blank, so an expression of "  " counts as no filter.
                    Mapping employeeExpressionMapping = environment.GetEmployeeFilterMapping();
                    environment.HasFilter = !string.IsNullOrWhiteSpace(employeeExpressionMapping.Expression);

                    // Apply Source - Target Types to Mappings - for ValueObject type definitions
                    foreach (Mapping mapping in environment.Mappings) {

                        mapping.SourceType = environment.SourceType;
                        mapping.TargetType = environment.TargetType;

                    }

                    // Called last so that whatever it captures reflects the fully assembled
                    // environment, including the mappings, conditions and filter flag.
                    environment.SetOriginalEnvironment();

                    return environment;

                }
            }
            catch (Exception ex) {

                // Logs the failure along with the last statement text assigned before it was
                // thrown.
                Serilog.Log.ForContext("schema", "databaseLog", false).Error(ex.Message, sql);

                throw ex;

            }
        }

        /// <summary>
        /// Retrieves an Environment by description.
        /// </summary>
        /// <param name="environmentDescription">The Environment Description.</param>
        /// <returns>Environment based on description provided.</returns>
        public static RenreLin.Models.Environment GetEnvironmentByDescription(string environmentDescription) {

            string sql = string.Empty;

            try {

                using (IDbConnection db = new SQLiteConnection(LoadConnectionString())) {

                    // The description is passed as a parameter. SQLite's default comparison for =
                    // is case-sensitive, so "Prod" does not match "prod" unless the column
                    // declares another collation.
                    sql = "SELECT * FROM Environment WHERE Description = @Description";

                    Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);


                    RenreLin.Models.Environment environment = db.QueryFirstOrDefault<Models.Environment>(sql, new { Description = environmentDescription });

                    if (environment == null) {
                        return null;
                    }


                    // A match is reloaded in full by Id through GetEnvironment, which opens its
                    // own connection while this one is still open.
                    return GetEnvironment(environment.Id);

                }

            }
            catch (Exception ex) {

                Serilog.Log.ForContext("schema", "databaseLog", false).Error(ex.Message, sql);

                throw;

            }
        }

        /// <summary>
        /// Retrieves Setting information.
        /// </summary>
        /// <param name="code">The setting code.</param>
        /// <returns>Setting information.</returns>
        public static RenreLin.Models.Setting GetSetting(string code) {

            string sql = string.Empty;

            try {

                using (IDbConnection db = new SQLiteConnection(LoadConnectionString())) {

                    sql = "SELECT * FROM Setting WHERE Code = @Code";

                    Serilog.Log.ForContext("schema", "databaseLog", false).Verbose(sql);

                    // Returns the first Setting row with this code, or null when no row matches.
                    var result = db.QueryFirstOrDefault<RenreLin.Models.Setting>(sql, new { Code = code });

                    if (result == null) {
                        return null;
                    }

                    return result;

                }

            }
            catch (Exception ex) {

                Serilog.Log.ForContext("schema", "databaseLog", false).Error(ex.Message, sql);

                throw ex;

            }
        }
    

        /// <summary>
        /// Builds the connection string for the configuration database.
        /// </summary>
        /// <returns>Connection String.</returns>
        private static string LoadConnectionString() {

            // Ensures the data folder exists, which makes the only failure below a missing
            // database file rather than a missing folder.
            if (!Directory.Exists(Models.DataFolder.Root)) { Directory.CreateDirectory(Models.DataFolder.Root); }

            if (!File.Exists(Models.DataFolder.Combine("config.db"))) {

                // Every reader calls this before opening a connection, so a missing config.db
                // surfaces as this exception from any of them.
                throw new FileNotFoundException("The config.db file is missing", Models.DataFolder.Combine("config.db"));

            }

            // The connection string uses SQLite format version 3, turns on foreign key enforcement
            // for each connection, and sets Enlist=False so connections do not join an ambient
            // transaction.
            string connectionString = "data source=" + Models.DataFolder.Combine("config.db") + ";Version=3;foreign keys=true;Enlist=False;";

            return connectionString;

        }
    }
}
