/*
 * Stores integration environments, their field mappings, mapping conditions and key/value settings
 * in the SQLite file config.db through Dapper and raw ADO.NET, and keeps each environment's
 * scheduled task in step with its Enabled flag. InsertEnvironment inserts a bare row, reloads it,
 * fills it with defaults or with another environment's configuration, and then passes it to
 * UpdateEnvironment to write the rest. UpdateEnvironment writes only the column groups whose
 * change flags are set, then reconciles mappings through InsertMapping, UpdateMapping,
 * DeleteMapping and InsertConditions. Every method opens its own connection from
 * LoadConnectionString, so nested calls do not share a connection or transaction. Each statement
 * is logged at Verbose, and on failure the message and the last statement text are logged before
 * the exception is rethrown.
 */
using RenreLin.Models;
using RenreLin.Models.Target;
using RenreLin.Models.Target.AD;
using RenreLin.Models.Target.Entra;
using Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SQLite;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;

using Serilog;
using System.Data.Common;

namespace RenreLin.Store
{
    /// <summary>
    /// Holds no state of its own; the database file and the task scheduler are the only things its
    /// methods share.
    /// </summary>
    public static class StoreWriter
    {
        /// <summary>
        /// Returns the environment as reread from the store and then updated. Only Description,
        /// Enabled, SourceType and TargetType are taken from the argument for the insert; every
        /// other value comes from the defaults below or from the environment being copied. A
        /// duplicate description is turned into a readable message.
        /// </summary>
        public static Models.Environment InsertEnvironment(Models.Environment environment)
        {
            // Declared outside the try so the catch blocks can log the statement that was running
            // when the failure happened.
            var sql = string.Empty;
            try
            {
                Models.Environment savedEnvironment;
                using (IDbConnection conn = new SQLiteConnection(LoadConnectionString()))
                {
                    // Source
                    sql = "INSERT INTO Environment (Description, Enabled, SourceType, TargetType) VALUES (@Description, @Enabled, @SourceType, @TargetType); SELECT last_insert_rowid()";                    
                    // Every statement in this class is logged this way, at Verbose with a "schema"
                    // property of "databaseLog", just before it runs.
                    Log.ForContext("schema", "databaseLog").Verbose(sql);
                    // Both statements run in one command on one connection, so last_insert_rowid()
                    // returns the Id of the row just inserted.
                    int key = conn.QuerySingle<int>(sql, environment);
                    // The defaults below are applied to this reloaded object, not to the argument,
                    // so anything StoreReader fills in is kept unless overwritten.
                    savedEnvironment = StoreReader.GetEnvironment(key);
                    // A CopyFromEnvironmentId of 0 means start from defaults. Any other value is
                    // taken as the Id of an existing environment to copy from.
                    if (environment.CopyFromEnvironmentId == 0)
                    {
                        savedEnvironment.Schedule = new Schedule(240);
                        // The default host depends on the source type. A source type other than
                        // the three listed keeps whatever Host the reader returned.
                        if (environment.SourceType == "pro")
                        {
                            savedEnvironment.SourceInfo.Host = "https://[host-name].ultipro.com";
                        }
                        else if (environment.SourceType == "ready")
                        {
                            savedEnvironment.SourceInfo.Host = "https://secure.saashr.com";
                        }
                        else if (environment.SourceType == "onboarding")
                        {
                            savedEnvironment.SourceInfo.Host = "https://[host-name].ultipro.com";
                        }
                        // Credential fields start empty so the user must supply them before the
                        // environment can connect.
                        savedEnvironment.SourceInfo.UserName = "";
                        savedEnvironment.SourceInfo.Password = "";
                        savedEnvironment.SourceInfo.ClientAccessKey = "";
                        savedEnvironment.SourceInfo.UserAccessKey = "";
                        // Only the "onboarding" source type gets an identity host.
                        if (environment.SourceType == "onboarding")
                        {
                            savedEnvironment.SourceInfo.IdentityHost = "https://signin.ultipro.com";
                        }

                        // Target
                        if (environment.TargetType == "entra")
                        {
                            savedEnvironment.TargetInfo.Domain = "https://graph.microsoft.com";
                        }
                        else
                        {
                            savedEnvironment.TargetInfo.Domain = "LDAP://[server-name]/DC=example,DC=com";
                        }
                        savedEnvironment.TargetInfo.UserName = "";
                        savedEnvironment.TargetInfo.Password = "";
                        savedEnvironment.TargetInfo.GCDomain = "";
                        savedEnvironment.TargetInfo.GCUserName = "";
                        savedEnvironment.TargetInfo.GCPassword = "";                        
                        // The user instance exists only so reflection can read attributes from its
                        // properties. Its concrete type follows TargetType, and its constructor
                        // receives SourceType.
                        IUser user;
                        if (savedEnvironment.TargetType == "entra")
                        {
                            user = new EntraUser(savedEnvironment.SourceType);
                        }
                        else
                        {
                            user = new ADUser(savedEnvironment.SourceType);
                        }

                        // A new list replaces anything the reader loaded, so the defaults built
                        // below are the environment's only mappings.
                        savedEnvironment.Mappings = new BindingList<Mapping>();

                        // Enabled
                        PropertyInfo prop = user.GetType().GetProperty("EnableAccount");
                        Mappable attribute = prop.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                        DisplayAttribute display = prop.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
                        // The display name becomes the mapping name and the property name becomes
                        // its attribute. SetDefaultExpression then fills in the expression.
                        Mapping mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, display.Name, prop.Name);
                        mapping.SetDefaultExpression();
                        savedEnvironment.Mappings.Add(mapping);

                        // UseAutoProvision
                        prop = user.GetType().GetProperty("UseAutoProvision");
                        attribute = prop.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                        display = prop.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
                        // Unlike its neighbours, this mapping takes its expression directly from
                        // the Mappable attribute's DefaultExpression, so the property must carry
                        // that attribute or this line throws.
                        mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, display.Name, prop.Name, attribute.DefaultExpression);
                        savedEnvironment.Mappings.Add(mapping);                        
                        
                        // AutoProvision
                        prop = user.GetType().GetProperty("AutoProvision");
                        attribute = prop.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                        display = prop.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
                        mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, display.Name, prop.Name);
                        mapping.SetDefaultExpression();
                        savedEnvironment.Mappings.Add(mapping);               

                        // EmployeeFilter
                        prop = user.GetType().GetProperty("EmployeeFilter");
                        attribute = prop.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                        display = prop.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
                        mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, display.Name, prop.Name);
                        mapping.SetDefaultExpression();
                        savedEnvironment.Mappings.Add(mapping);                        

                        // Identity
                        mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, "Identity", "Identity", string.Empty);
                        mapping.SetDefaultIdentities();
                        savedEnvironment.Mappings.Add(mapping);

                        // Identity Match
                        mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, "Identity Match", "IdentityMatch", string.Empty);
                        mapping.SetDefaultIdentityMatches();
                        savedEnvironment.Mappings.Add(mapping);

                        // The surname attribute is "surname" for "entra" and "sn" otherwise. Only
                        // the non-entra branch also adds passwordNeverExpires and AccountType.
                        if (savedEnvironment.TargetType == "entra")
                        {
                            // Surname
                            mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, "Last Name", "surname");
                            mapping.SetDefaultExpression();
                            savedEnvironment.Mappings.Add(mapping);
                        }
                        else
                        {
                            // Surname
                            mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, "Last Name", "sn");
                            mapping.SetDefaultExpression();
                            savedEnvironment.Mappings.Add(mapping);

                            // passwordNeverExpires
                            mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, "Password Never Expires", "passwordNeverExpires");
                            mapping.SetDefaultExpression();
                            savedEnvironment.Mappings.Add(mapping);

                            // AccountType
                            mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, "Account Type", "AccountType");
                            mapping.SetDefaultExpression();
                            savedEnvironment.Mappings.Add(mapping);
                        }

                        // givenName
                        mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, "Given Name", "givenName");
                        mapping.SetDefaultExpression();
                        savedEnvironment.Mappings.Add(mapping);

                        // password
                        mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, "Password", "password");
                        mapping.SetDefaultExpression();
                        savedEnvironment.Mappings.Add(mapping);

                        // userPrincipalNameSuffix
                        mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, "User Logon Name Suffix", "userPrincipalNameSuffix");
                        mapping.SetDefaultExpression();
                        savedEnvironment.Mappings.Add(mapping);

                        // userMustChangePasswordAtNextLogon
                        mapping = new Mapping(savedEnvironment.SourceType, savedEnvironment.TargetType, "User Must Change Password At Next Logon", "UserMustChangePasswordAtNextLogon");
                        mapping.SetDefaultExpression();
                        savedEnvironment.Mappings.Add(mapping);
                    }
                    else
                    {
                        // copy from another integration
                        Models.Environment environmentToCopyFrom = StoreReader.GetEnvironment(environment.CopyFromEnvironmentId);
                        if (environment.CopySourceTarget)
                        {
                            savedEnvironment.SourceType = environmentToCopyFrom.SourceType;
                            savedEnvironment.TargetType = environmentToCopyFrom.TargetType;
                        }
                        // These values come from an object just loaded by StoreReader, so changes
                        // made here reach the database only for the new environment's row.
                        savedEnvironment.SourceInfo = environmentToCopyFrom.SourceInfo;
                        savedEnvironment.TargetInfo = environmentToCopyFrom.TargetInfo;
                        savedEnvironment.Schedule = environmentToCopyFrom.Schedule;
                        savedEnvironment.LoggingMode = environmentToCopyFrom.LoggingMode;
                        savedEnvironment.Mappings = environmentToCopyFrom.Mappings;
                        // Marking Identity Match as changed makes UpdateEnvironment write its
                        // IdentityMatchMapping rows under the new mapping Id. Without the flag,
                        // the copied mapping would be saved with no match rows.
                        var idMatch = savedEnvironment.Mappings.FirstOrDefault(x => x.Name == "Identity Match");
                        if (idMatch != null)
                        {
                            idMatch.IdentityMatchChanged = true;
                        }                        
                        // Resetting each Id to 0 makes UpdateEnvironment insert new Mapping rows
                        // for this environment. Nonzero Ids would instead update the rows that
                        // belong to the source environment. The new environment has no stored
                        // mappings yet, so nothing is deleted during reconciliation.
                        foreach(var mapping in savedEnvironment.Mappings)
                        {
                            mapping.Id = 0;
                        }
                    }
                    // UpdateEnvironment writes the groups whose change flags are set and saves the
                    // schedule. Its return value (1 or 2) is not used here, so a failed schedule
                    // save is not reported by this method.
                    UpdateEnvironment(savedEnvironment);
                }
                return savedEnvironment;
            }
            catch (SQLiteException x)
            {
                // The unique-description failure is recognised only by its message text. Any other
                // SQLite error is logged and rethrown.
                if (x.Message.Contains("UNIQUE constraint failed: Environment.Description"))
                {
                    throw new Exception("The environment description must be unique and " + environment.Description + " has already been used.");
                }
                else
                {
                    // `throw;` rethrows the original exception with its stack unchanged.
                    Log.ForContext("schema", "databaseLog").Error<string>(x.Message, sql);
                    throw;
                }
            }
            catch (Exception x)
            {
                // This catches failures that are not SQLite errors, such as those from StoreReader
                // or from reflection on the user type.
                Log.ForContext("schema", "databaseLog").Error<string>(x.Message, sql);
                throw x;
            }
        }


        #region UpdateEnvironment
        /// <summary>
        /// Returns 1 on success and 2 when the database writes succeeded but the scheduled task
        /// could not be saved; any error is logged and rethrown. The steps run in this order:
        /// remove the schedule if the environment is disabled, write the core columns, write the
        /// flagged groups, reconcile mappings, save the schedule if the environment is enabled, and
        /// reset the original-state baseline.
        /// </summary>
        public static int UpdateEnvironment(Models.Environment environment)
        {
            var sql = string.Empty;
            try
            {
                // if we are turning off this integration, let's remove the task schedule
                if (!environment.Enabled)
                {
                    TaskSchedulerService taskSchedulerService = new TaskSchedulerService();
                    taskSchedulerService.DeleteSchedule(environment.Id);
                }
                using (IDbConnection conn = new SQLiteConnection(LoadConnectionString()))
                {
                    sql = "UPDATE Environment SET Description = @Description, Enabled = @Enabled, LoggingMode = @LoggingMode, SourceType = @SourceType, TargetType = @TargetType, ProcessIdleSeconds = @ProcessIdleSeconds, ProcessTimeoutSeconds = @ProcessTimeoutSeconds, ShowUserPasswordInLogs = @ShowUserPasswordInLogs, LogRetentionLimit = @LogRetentionLimit WHERE Id = @Id ";                    
                    Log.ForContext("schema", "databaseLog").Verbose(sql);
                    // The core columns are written on every call, whatever the change flags say.
                    conn.Execute(sql, environment);
                    if (environment.Schedule != null)
                    {
                        // The Id is placed in the SQL text because the parameter object here is
                        // the Schedule, not the environment.
                        sql = string.Format("UPDATE Environment SET Schedule_RepetitionInterval = @RepetitionInterval WHERE Id = {0}",  environment.Id);
                        Log.ForContext("schema", "databaseLog").Verbose(sql);
                        conn.Execute(sql, environment.Schedule);
                    }


                    // Source connection columns are written only when the flag is set and
                    // SourceInfo is non-null. Values are bound from the properties whose names end
                    // in Encrypted.
                    if (environment.APIInfoHasChanges && environment.SourceInfo != null)
                    {
                        sql = string.Format("UPDATE Environment SET APIInfo_Host = @HostEncrypted, APIInfo_UserName = @UserNameEncrypted, APIInfo_Password = @PasswordEncrypted, APIInfo_ClientAccessKey = @ClientAccessKeyEncrypted, APIInfo_UserAccessKey = @UserAccessKeyEncrypted, APIInfo_UsePaging = @UsePaging, APIInfo_IncludeUserDefinedFields = @IncludeUserDefinedFields, APIInfo_IncludePlatformConfigFields = @IncludePlatformConfigFields, APIInfo_IncludeAlternatePhones = @IncludeAlternatePhones, APIInfo_IncludeSecondaryJobs = @IncludeSecondaryJobs WHERE Id = {0}", environment.Id);
                        Log.ForContext("schema", "databaseLog").Verbose(sql);
                        conn.Execute(sql, environment.SourceInfo);
                        // The filter columns are bound from the SourceFilter sub-object, so its
                        // property names must match these parameters.
                        sql = string.Format("UPDATE Environment SET APIInfo_Filter_CompanyId = @CompanyId, APIInfo_Filter_EmployeeId = @EmployeeId, APIInfo_Filter_LookbackDays = @LookbackDays WHERE Id = {0}", environment.Id);
                        Log.ForContext("schema", "databaseLog").Verbose(sql);
                        conn.Execute(sql, environment.SourceInfo.SourceFilter);
                        // if the password is changed, update it on every environment that shares this host, user name and client access key
                        if (environment.SourceInfo.PasswordChanged)
                        {
                            // Matching compares stored column text, so another row is updated only
                            // where its stored host, user name and client key equal these values.
                            // For example, two environments that share the same three values both
                            // receive the new password. This row is rewritten too.
                            sql = "UPDATE Environment SET APIInfo_Password = @PasswordEncrypted WHERE APIInfo_Host = @HostEncrypted AND APIInfo_UserName = @UserNameEncrypted AND APIInfo_ClientAccessKey = @ClientAccessKeyEncrypted";
                            Log.ForContext("schema", "databaseLog").Verbose(sql);
                            conn.Execute(sql, environment.SourceInfo);
                        }
                    }
                    if (environment.ADInfoHasChanges && environment.TargetInfo != null)
                    {
                        // The target columns, including the global-catalog ones, are written under
                        // the same flag.
                        sql = string.Format("UPDATE Environment SET ADInfo_Domain = @DomainEncrypted, ADInfo_UserName = @UserNameEncrypted, ADInfo_Password = @PasswordEncrypted, ADInfo_UseSSL = @UseSSL, ADInfo_UseGC = @UseGC, ADInfo_SetGC = @SetGC, ADInfo_GCDomain = @GCDomainEncrypted, ADInfo_GCUserName = @GCUserNameEncrypted, ADInfo_GCPassword = @GCPasswordEncrypted WHERE Id = {0}", environment.Id);
                        Log.ForContext("schema", "databaseLog").Verbose(sql);
                        conn.Execute(sql, environment.TargetInfo);
                        // A separate anonymous object is used so the Id can be bound by the name
                        // EnvironmentId.
                        sql = "UPDATE Environment SET ADInfo_EntraTenantID = @EntraTenantIDEncrypted, ADInfo_EntraClientID = @EntraClientIDEncrypted, ADInfo_EntraClientSecret = @EntraClientSecretEncrypted WHERE Id = @EnvironmentId";
                        Log.ForContext("schema", "databaseLog").Verbose(sql);
                        conn.Execute(sql, new { environment.TargetInfo.EntraTenantIDEncrypted, environment.TargetInfo.EntraClientIDEncrypted, environment.TargetInfo.EntraClientSecretEncrypted, EnvironmentId = environment.Id });
                    }
                    // Reconciliation runs in this order: add mappings implied by identity-match
                    // expressions, read the stored rows, delete stored rows that have no match in
                    // memory, then insert or update each in-memory mapping.
                    // GetIdentityMatchMapping must return a mapping here, or the loop throws.
                    if (environment.MappingsHasChanges)
                    {
                        // insert mapping defaults
                        foreach (var idMatch in environment.GetIdentityMatchMapping().IdentityMatchExpressions)
                        {
                            // Each identity-match expression whose attribute is not one of the
                            // three built-in names, and that has no mapping of the same name, gets
                            // its own mapping built from its name, attribute and expression. It is
                            // added before the save loop below, so it is saved along with the
                            // rest.
                            if (idMatch.LDAPAttribute != "userPrincipalName" && idMatch.LDAPAttribute != "sAMAccountName" && idMatch.LDAPAttribute != "commonName" && environment.Mappings.FirstOrDefault(x => x.Name == idMatch.Name) == null)
                            {
                                Mapping m = new Mapping(environment.SourceType, environment.TargetType, idMatch.Name, idMatch.LDAPAttribute, idMatch.Expression);
                                environment.Mappings.Add(m);
                            }
                        }




                        sql = string.Format("SELECT * FROM Mapping WHERE EnvironmentId = {0}", environment.Id);
                        Log.ForContext("schema", "databaseLog").Verbose(sql);
                        // Stored rows are read before any insert, so newly inserted mappings can
                        // never be chosen for deletion.
                        List<Mapping> storeMappings = conn.Query<Mapping>(sql, new DynamicParameters()).ToList();

                        // try and find a deleted mapping so we can remove it from the store
                        foreach (Mapping storeMapping in storeMappings)
                        {
                            // A stored row whose Id matches no in-memory mapping is removed
                            // through DeleteMapping, which uses its own connection.
                            if (environment.Mappings.Where(x => x.Id == storeMapping.Id).FirstOrDefault() == null)
                            {
                                DeleteMapping(storeMapping.Id);
                            }
                        }

                        // let's save all the mappings
                        foreach (Mapping mapping in environment.Mappings)
                        {
                            if (mapping.Name == "Identity Match")
                            {
                                mapping.Id = mapping.Id;
                            }
                            // An Id of 0 means the mapping is new. InsertMapping assigns the new
                            // Id to the mapping, and the Identity blocks below rely on it because
                            // they key their rows on mapping.Id.
                            if (mapping.Id == 0)
                            {

                                InsertMapping(mapping, environment.Id);
                            }
                            else
                            {
                                UpdateMapping(mapping);
                            }

                            // Handle mixed types here
                            if (mapping.Name == "Identity Match")
                            {
                                // Match rows are replaced only when flagged: all rows for the
                                // mapping are deleted, then one row is inserted per expression.
                                // Both steps share one transaction, so a failure leaves the old
                                // rows in place. The flag is cleared only after the commit.
                                if (mapping.IdentityMatchChanged)
                                {
                                    // Dapper opens and closes a closed connection around each
                                    // call, but BeginTransaction needs it open. Once opened here,
                                    // the connection stays open until it is disposed.
                                    if (conn.State != ConnectionState.Open)
                                    {
                                        conn.Open();
                                    }
                                    using (IDbTransaction matchTransaction = conn.BeginTransaction())
                                    {
                                    conn.Execute(string.Format("DELETE FROM IdentityMatchMapping WHERE MappingId = {0}", mapping.Id), null, matchTransaction);
                                    foreach (IdentityMatchExpression identityMatchExpression in mapping.IdentityMatchExpressions)
                                    {
                                        string matchSql = string.Format("INSERT INTO IdentityMatchMapping (MappingId, LDAPAttribute, Expression) VALUES ({0}, @LDAPAttribute, @Expression)", mapping.Id);
                                        conn.Execute(matchSql, identityMatchExpression, matchTransaction);
                                       
                                    }
                                    matchTransaction.Commit();
                                    }
                                    mapping.IdentityMatchChanged = false;
                                }
                            }
                            // Identity rows have no change flag, so they are deleted and
                            // reinserted, in a transaction, every time the mappings are saved.
                            if (mapping.Name == "Identity")
                            {
                                if (conn.State != ConnectionState.Open)
                                {
                                    conn.Open();
                                }
                                using (IDbTransaction identityTransaction = conn.BeginTransaction())
                                {
                                // Every IdentityMapping row for this mapping is deleted first, so
                                // the inserts that follow leave exactly one row per
                                // IdentityExpression.
                                conn.Execute(string.Format("DELETE FROM IdentityMapping WHERE MappingId = {0}", mapping.Id), null, identityTransaction);
                                foreach (IdentityExpression identityExpression in mapping.Identities)
                                {
                                    string identitySql = string.Format("INSERT INTO IdentityMapping (MappingId, Expression, Expression2, Expression3) VALUES ({0}, @Expression, @Expression2, @Expression3)", mapping.Id);
                                    conn.Execute(identitySql, identityExpression, identityTransaction);
                                    
                                }
                                identityTransaction.Commit();
                                }
                            }
                        }
                    }
                }
                // The task is saved only after all database writes. On failure the method returns
                // 2 before SetOriginalEnvironment, so the in-memory baseline is not reset.
                if (environment.Enabled)
                {
                    TaskSchedulerService taskSchedulerService = new TaskSchedulerService();
                    if (!taskSchedulerService.SaveSchedule(environment))
                    {
                        // failed to save schedule
                        return 2;
                    }
                }
                // set the original env
                environment.SetOriginalEnvironment();
                return 1;
            }
            catch (Exception x)
            {
                Log.ForContext("schema", "databaseLog").Error<string>(x.Message, sql);
                throw x;
            }
        }
        #endregion

        #region DeleteEnvironment
        /// <summary>
        /// Deletes the row first, then clears the environment's log file and removes its scheduled
        /// task. If the delete throws, the log file and task are left as they were. Returns true or
        /// throws.
        /// </summary>
        public static bool DeleteEnvironment(int environmentId)
        {
            string sql = string.Empty;
            try
            {
                using (IDbConnection conn = new SQLiteConnection(LoadConnectionString()))
                {
                    sql = string.Format("DELETE FROM Environment WHERE Id = {0}", environmentId);
                    Log.ForContext("schema", "databaseLog").Verbose(sql);
                    conn.Execute(sql);
                }
                // remove log file
                StoreLogger logger = new StoreLogger(environmentId);
                logger.ClearLogFile();

                // remove scheduled task
                TaskSchedulerService taskSchedulerService = new TaskSchedulerService();
                taskSchedulerService.DeleteSchedule(environmentId);

                return true;
            }
            catch (Exception x)
            {
                Log.ForContext("schema", "databaseLog").Error<string>(x.Message, sql);
                throw x;
            }
        }
        #endregion

        #region UpdateEnvironmentUsePaging
        /// <summary>
        /// Writes only the paging column. Change flags and in-memory objects are not touched, and
        /// the value is written as given. Returns true even when no row has that Id.
        /// </summary>
        public static bool UpdateEnvironmentUsePaging(int environmentId, int usePaging)
        {
            string sql = string.Empty;
            try
            {
                using (IDbConnection conn = new SQLiteConnection(LoadConnectionString()))
                {
                    sql = string.Format("UPDATE Environment SET APIInfo_UsePaging = {0} WHERE Id = {1}", usePaging, environmentId);
                    Log.ForContext("schema", "databaseLog").Verbose(sql);
                    conn.Execute(sql);
                }
                return true;
            }
            catch (Exception x)
            {
                Log.ForContext("schema", "databaseLog").Error<string>(x.Message, sql);
                throw x;
            }
        }
        #endregion

        #region InsertMapping
        /// <summary>
        /// Inserts the mapping under the given environment, reads the new rowid through the alias
        /// mappingId on a dynamic result, and stores it in mapping.Id. Conditions, if any, are
        /// written after that.
        /// </summary>
        public static bool InsertMapping(Mapping mapping, int environmentId)
        {
            string sql = string.Empty;
            try
            {
                using (IDbConnection conn = new SQLiteConnection(LoadConnectionString()))
                {
                    sql = string.Format("INSERT INTO Mapping (EnvironmentId, Name, LDAPAttribute, Type, Enabled, Priority, Expression, GroupDistinguishedName, GroupAddOnly, IsCustom, CustomDataType, CustomIsMultiValued, SourceOfTruth, Notes, GroupId) VALUES ({0}, @Name, @LDAPAttribute, @Type, @Enabled, @Priority, @Expression, @GroupDistinguishedName, @GroupAddOnly, @IsCustom, @CustomDataType, @CustomIsMultiValued, @SourceOfTruth, @Notes, @GroupId); SELECT last_insert_rowid() 'mappingId'", environmentId);
                    Log.ForContext("schema", "databaseLog").Verbose(sql);
                    var mappingResult = conn.QuerySingle(sql, mapping);

                    mapping.Id = (int)mappingResult.mappingId;

                    // Conditions are written after the Id is set because MappingCondition rows are
                    // keyed on mapping.Id.
                    if (mapping.HasConditions)
                    {
                        InsertConditions(mapping);
                    }
                }


                return true;
            }
            catch (Exception x)
            {
                Log.ForContext("schema", "databaseLog").Error<string>(x.Message, sql);
                throw x;
            }
        }
        #endregion

        #region UpdateMapping
        /// <summary>
        /// For group mappings, name, group fields, priority, expression and notes are written. For
        /// others, only Enabled, Priority, Expression, SourceOfTruth and Notes are written, so
        /// their name and attribute are left unchanged here. Conditions are rewritten only when
        /// ConditionsChanged is set.
        /// </summary>
        public static bool UpdateMapping(Mapping mapping)
        {
            string sql = string.Empty;
            try
            {
                using (IDbConnection conn = new SQLiteConnection(LoadConnectionString()))
                {
                    if (mapping.IsGroup)
                    {
                        sql = "UPDATE Mapping SET Enabled = @Enabled, Name = @Name, GroupDistinguishedName = @GroupDistinguishedName, Priority = @Priority, Expression = @Expression, GroupAddOnly = @GroupAddOnly, Notes = @Notes, GroupId = @GroupId WHERE Id = @Id";
                    }
                    else
                    {
                        sql = "UPDATE Mapping SET Enabled = @Enabled, Priority = @Priority, Expression = @Expression, SourceOfTruth = @SourceOfTruth, Notes = @Notes WHERE Id = @Id";
                    }
                    Log.ForContext("schema", "databaseLog").Verbose(sql);
                    conn.Execute(sql, mapping);
                    if (mapping.ConditionsChanged)
                    {
                        InsertConditions(mapping);
                    }

                }
                return true;
            }
            catch (Exception x)
            {
                Log.ForContext("schema", "databaseLog").Error<string>(x.Message, sql);
                throw x;
            }
        }
        #endregion

        #region DeleteMapping
        /// <summary>
        /// Deletes by Id alone and returns true even when no row matched.
        /// </summary>
        public static bool DeleteMapping(int mappingId)
        {
            string sql = string.Empty;
            try
            {
                using (IDbConnection conn = new SQLiteConnection(LoadConnectionString()))
                {
                    sql = string.Format("DELETE FROM Mapping WHERE Id = {0}", mappingId);
                    Log.ForContext("schema", "databaseLog").Verbose(sql);
                    conn.Execute(sql);
                }
                return true;
            }
            catch (Exception x)
            {
                Log.ForContext("schema", "databaseLog").Error<string>(x.Message, sql);
                throw x;
            }
        }
        #endregion

        #region InsertConditions
        /// <summary>
        /// Replaces all of a mapping's conditions: it deletes every stored row, then inserts one
        /// row per condition, all inside one transaction on its own connection. A mapping with no
        /// conditions ends up with none stored, which is how clearing conditions is saved.
        /// </summary>
        public static bool InsertConditions(Mapping mapping)
        {
            string sql = string.Empty;
            try
            {
                using (IDbConnection conn = new SQLiteConnection(LoadConnectionString()))
                {
                    // The connection is opened explicitly because these commands use raw ADO.NET,
                    // which does not open it automatically.
                    conn.Open();
                    using (IDbTransaction transaction = conn.BeginTransaction())
                    {
                        // let's first delete all associated mapping conditions...
                        sql = string.Format("DELETE FROM MappingCondition WHERE MappingId = {0}", mapping.Id);
                        Log.ForContext("schema", "databaseLog").Verbose(sql);
                        SQLiteCommand cmd = (SQLiteCommand)conn.CreateCommand();
                        cmd.CommandText = sql;
                        cmd.CommandType = CommandType.Text;
                        cmd.Transaction = (SQLiteTransaction)transaction;
                        cmd.ExecuteNonQuery();

                        // then let's re-insert all conditions...
                        if (mapping.HasConditions)
                        {
                            foreach (Condition condition in mapping.Conditions)
                            {
                                sql = "INSERT INTO MappingCondition (MappingId, [When], [Then]) VALUES (@MappingId, @When, @Then )";
                                Log.ForContext("schema", "databaseLog").Verbose(sql);
                                cmd = (SQLiteCommand)conn.CreateCommand();
                                cmd.CommandText = sql;
                                cmd.CommandType = CommandType.Text;
                                // A fresh command with typed parameters is built for each
                                // condition and enlisted in the same transaction.
                                cmd.Parameters.Add(new SQLiteParameter("@MappingId", DbType.Int32));
                                cmd.Parameters.Add(new SQLiteParameter("@When", DbType.String));
                                cmd.Parameters.Add(new SQLiteParameter("@Then", DbType.String));
                                cmd.Transaction = (SQLiteTransaction)transaction;
                                cmd.Parameters["@MappingId"].Value = mapping.Id;
                                cmd.Parameters["@When"].Value = condition.When;
                                cmd.Parameters["@Then"].Value = condition.Then;
                                cmd.ExecuteNonQuery();
                            }
                        }

                        // The flags are cleared only after the commit. If an insert throws, the
                        // transaction is disposed without a commit and rolled back, and the flags
                        // stay set, so the next save tries again.
                        transaction.Commit();
                        mapping.ConditionsChanged = false;
                        if (mapping.HasConditions)
                        {
                            foreach (Condition condition in mapping.Conditions)
                            {
                                condition.HasChanges = false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception x)
            {
                Log.ForContext("schema", "databaseLog").Error<string>(x.Message, sql);
                throw x;
            }
        }
        #endregion

        #region LoadConnectionString
        /// <summary>
        /// Creates the data folder if it is missing but never creates config.db; a missing file
        /// raises FileNotFoundException. The check runs every time a connection is built. The
        /// connection string turns on foreign-key enforcement and turns off enlistment in ambient
        /// transactions.
        /// </summary>
        private static string LoadConnectionString()
        {
            if (!Directory.Exists(Models.DataFolder.Root))
                Directory.CreateDirectory(Models.DataFolder.Root);

            if (!File.Exists(Models.DataFolder.Combine("config.db")))
                throw new FileNotFoundException("The config.db file is missing", Models.DataFolder.Combine("config.db"));

            return "data source=" + Models.DataFolder.Combine("config.db") + ";Version=3;foreign keys=true;Enlist=False;";
        }
        #endregion

        #region UpdateSetting
        /// <summary>
        /// Selects by code, then either inserts the setting or updates its value; Type is set only
        /// on insert. The read and the write are separate statements with no transaction around
        /// them. Returns true or throws.
        /// </summary>
        public static bool UpsertSetting(string code, string value, string type)
        {
            string sql = string.Empty;
            try
            {
                using (IDbConnection conn = new SQLiteConnection(LoadConnectionString()))
                {
                    sql = "SELECT * FROM Setting WHERE Code = @Code";
                    Log.ForContext("schema", "databaseLog").Verbose(sql);
                    Setting setting = conn.QueryFirstOrDefault<Setting>(sql, new { Code = code });
                    if (setting == null)
                    {
                        // does not exist, create it...
                        sql = "INSERT INTO Setting (Code, Value, Type) VALUES (@Code, @Value, @Type)";
                        Log.ForContext("schema", "databaseLog").Verbose(sql);
                        conn.Execute(sql, new { Code = code, Value = value, Type = type });
                    }
                    else
                    {
                        sql = "UPDATE Setting SET Value = @Value WHERE Code = @Code";
                        Log.ForContext("schema", "databaseLog").Verbose(sql);
                        conn.Execute(sql, new { Code = code, Value = value });
                    }
                    return true;
                }
            }
            catch (Exception x)
            {
                Log.ForContext("schema", "databaseLog").Error<string>(x.Message, sql);
                throw x;
            }
        }
        #endregion

        #region UpdateSettings
        /// <summary>
        /// Each setting is upserted separately on its own connection, so a failure partway keeps
        /// the settings already written and throws the error logged by UpsertSetting. An empty list
        /// returns true without any writes.
        /// </summary>
        public static bool UpdateSettings(List<Setting> settings)
        {
            foreach (Setting setting in settings)
            {
                UpsertSetting(setting.Code, setting.Value, setting.Type);
            }
            return true;
        }
        #endregion

        #region BackupConfig
        /// <summary>
        /// Copies config.db into a backup subfolder under a timestamped name, overwriting any file
        /// with the same name. Failures are not logged here; they are wrapped in a new exception
        /// that keeps the original as its inner exception.
        /// </summary>
        public static bool BackupConfig()
        {
            try
            {
                string backupPath = Models.DataFolder.Combine("backup");
                if (!Directory.Exists(backupPath))
                    Directory.CreateDirectory(backupPath);

                // Copy config.db file to backup folder
                string sourcePath = Models.DataFolder.Combine("config.db");
                // The stamp has one-second resolution, for example renrelin-config-yyyy-MM-dd
                // HH-mm-ss.db. Two backups in the same second share a name.
                string destinationPath = Models.DataFolder.Combine("backup", "renrelin-config-" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".db");
                // The third argument allows overwriting, so two backups made in the same second
                // leave only the later file.
                File.Copy(sourcePath, destinationPath, true);
                return true;
            }
            catch (Exception x)
            {
                throw new Exception("An error occurred whilst trying to create a backup of the config file.", x);
            }
        }
        #endregion
    }
}
