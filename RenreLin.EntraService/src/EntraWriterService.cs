/*
 * Writes employee records to Entra ID through Microsoft Graph. It creates accounts for new
 * employees and pushes mapped property values, manager links, sign-in revocation and group
 * memberships. For email and telephone mappings whose source of truth is the target, it writes
 * Entra's values back to the TALMENEX HR source instead. InsertUserAsync tries each candidate
 * identity until Graph accepts a unique user principal name, stores the new object id on the
 * employee, then runs the same property and group passes that UpdateUser runs.
 * ProcessUserPropertiesAsync walks the update user's Mappable properties by reflection, matches
 * each to a mapping and sends each changed value as its own PATCH. After insertion, every Graph
 * call addresses the user by employee.EntraUser.EntraObjectId, and each change is recorded both on
 * the employee and in ProcessLogger.
 */
using Azure.Identity;
using RenreLin.Graph;
using RenreLin.Helpers;
using RenreLin.IService;
using RenreLin.Logging;
using RenreLin.Models;
using RenreLin.Models.Source;
using RenreLin.Models.Source.Pro;
using RenreLin.Models.Source.Ready;
using RenreLin.Models.Target;
using RenreLin.Models.Target.Entra;
using RenreLin.TALMENEXService.Pro;
using RenreLin.TALMENEXService.Ready;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Employee = RenreLin.Models.Employee;
using Environment = RenreLin.Models.Environment;
using Group = RenreLin.Models.Target.Group;
using Identity = RenreLin.Models.Identity;
using User = Microsoft.Graph.Models.User;

namespace RenreLin.EntraService
{
    /// <summary>
    /// Holds one Graph client, built in the constructor from the environment's target credentials,
    /// and reuses it for every request. Environment, TargetInfo, SourceInfo and Logger are shared
    /// by all methods; SourceInfo is only handed on to the Pro or Ready API writer services when a
    /// value is written back to TALMENEX.
    /// </summary>
    public class EntraWriterService : ITargetWriterService
    {
        #region Properties
        public Environment Environment { get; set; }
        public TargetInfo TargetInfo { get; set; }
        public SourceInfo SourceInfo { get; set; }
        public Logger Logger { get; set; }
        /// <summary>
        /// The private setter means the client can only be assigned inside this class, and the
        /// constructor is the only place that does so, so every Graph call uses the client built
        /// from the target tenant, client id and secret.
        /// </summary>
        public GraphServiceClient GraphServiceClient { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// The assignment order matters: CreateGraphClient reads TargetInfo.Domain and
        /// Environment.TargetInfo and logs through Logger, so those properties must already be set
        /// when it runs on the last line.
        /// </summary>
        public EntraWriterService(Environment environment, Logger logger)
        {
            Environment = environment;
            TargetInfo = Environment.TargetInfo;
            SourceInfo = Environment.SourceInfo;
            Logger = logger;
            GraphServiceClient = CreateGraphClient(environment.TargetInfo.EntraTenantID, environment.TargetInfo.EntraClientID, environment.TargetInfo.EntraClientSecret);
        }
        #endregion

        #region Create Graph client
        /// <summary>
        /// Builds a client-secret credential for the configured authority host and wraps it in a
        /// Graph client whose base address and token scope come from TargetInfo.Domain. Exceptions
        /// raised while building the client are rethrown to the caller, so a bad domain string
        /// makes the constructor fail.
        /// </summary>
        public GraphServiceClient CreateGraphClient(string tenantId, string clientId, string clientSecret)
        {
            try
            {
                // Instance discovery is switched off whenever the authority host is not the Azure
                // public cloud host, because discovery against that public endpoint is not used
                // for other clouds; for the public cloud it stays at the library default.
                var options = new ClientSecretCredentialOptions
                {
                    AuthorityHost = EntraGraphClientFactory.AuthorityHost,
                    DisableInstanceDiscovery = EntraGraphClientFactory.AuthorityHost != AzureAuthorityHosts.AzurePublicCloud
                };
                // Azure.Identity credentials request tokens lazily, so a wrong tenant id, client
                // id or secret is not detected here; the error surfaces on the first Graph request
                // made through this client.
                var clientSecretCredential = new ClientSecretCredential(tenantId, clientId, clientSecret, options);
                var scopes = new[] { "https://graph.microsoft.com/.default" };
                var graphClient = new GraphServiceClient(GraphClientFactory.Create(finalHandler: new System.Net.Http.HttpClientHandler()), new Microsoft.Graph.Authentication.AzureIdentityAuthenticationProvider(clientSecretCredential, [new Uri(TargetInfo.Domain).Host], null, true, scopes), TargetInfo.Domain + "/v1.0");

                // Logged after the client object is built but before any request is made, so it
                // confirms configuration rather than a successful sign-in.
                Logger.ProcessLogInfo($"Connected to Entra tenant {Environment.TargetInfo.Domain}");
                return graphClient;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Insert, update and delete users in Entra
        /// <summary>
        /// Creates the Entra account for a new employee and then applies mapped properties and
        /// groups. It returns false when no identity was produced, when every identity's UPN is
        /// already taken, or when an unexpected error occurs; it returns true once the account
        /// exists and both follow-up passes have finished, whatever those passes logged.
        /// </summary>
        public async Task<bool> InsertUserAsync(Employee employee, BindingList<Mapping> mappings)
        {
            EntraInsertUser insertUser = (EntraInsertUser)employee.InsertUser;

            if (employee.User == null)
            {
                employee.Users = new List<IUser>();
            }
            // A new EntraUser is added to the employee's user list before any Graph call; the
            // success path below writes the new UPN, suffix, logon-name number, creation time and
            // password onto employee.User.
            employee.Users.Add(new EntraUser(this.Environment.SourceType));

            Logger.EmployeeLogInfo(employee.EmployeeId, $"Starting the Insert process for {insertUser.Employee.FullName}");

            try
            {
                bool userCreated = false;
                int identityNumber = 0;

                // A null identity list fails the insert without contacting Graph. An empty list
                // does not stop here: the loop runs zero times, userCreated stays false, and the
                // method returns false through the "unique identity could not be created" branch.
                if (insertUser.Identity == null)
                {

                    Logger.EmployeeLogError(employee.EmployeeId, "The user can not be created because an identity expression did not generate any identity values");
                    return false;

                }

                // This object serves as the user's current Entra state for the property and group
                // passes. Only its UPN is filled in, and because both passes run with isInsert
                // true, its other values are not used to skip unchanged properties.
                var currentUser = new EntraUser(this.Environment.SourceType);

                foreach (Identity identity in insertUser.Identity)
                {

                    // identityNumber counts attempts starting at 1 and is incremented before the
                    // try, so it also counts identities rejected as duplicates. Example: if the
                    // first two identities are taken and the third succeeds, UserLogonNameNumber
                    // is set to "3".
                    identityNumber++;

                    try
                    {
                        // Adjust proposed UPN
                        Logger.EmployeeLogVerbose(employee.EmployeeId, $"Adding user {identity.CNOrDefault}");
                        Logger.EmployeeLogVerbose(employee.EmployeeId, $"Setting basic user properties for {identity.CNOrDefault}");
                        
                        string userPrincipalName = identity.UserPrincipalName + ((EntraUser)employee.DeltaUser).userPrincipalNameSuffix;
                        string userPrincipalNameSuffix = ((EntraUser)employee.DeltaUser).userPrincipalNameSuffix;
                        string displayName = ((EntraUser)employee.DeltaUser).givenName + " " + ((EntraUser)employee.DeltaUser).lastName;
                        // Graph requires a mail nickname, so a null identity prefix is sent as an
                        // empty string instead of a missing value.
                        string mailNickname = identity.UserPrincipalName ?? "";
                        string password = ((EntraUser)employee.DeltaUser).password;
                        bool mustChangePassword = ((EntraUser)employee.DeltaUser).UserMustChangePasswordAtNextLogon;

                        // Update values for ProcessUserPropertiesAsync
                        currentUser.userPrincipalName = userPrincipalName;

                        // InsertUser translates Graph's duplicate-UPN error into
                        // DuplicateUserException. That exception skips the rest of this block, so
                        // nothing is recorded for the rejected identity, and the loop moves on to
                        // the next one.
                        await InsertUser(employee, userPrincipalName, displayName, mailNickname, password, mustChangePassword);

                        Logger.EmployeeLogInfo(employee.EmployeeId, $"Inserted user {identity.CNOrDefault}");
                        // The UPN change is recorded with a null old value because the account did
                        // not exist before this insert; the display name is recorded the same way
                        // in ProcessLogger two lines below.
                        employee.AddAttributeChange("User Logon Name - User Principal Name", "userPrincipalName", null, identity.UserPrincipalName + ((EntraUser)employee.DeltaUser).userPrincipalNameSuffix);
                        ProcessLogger.SetEmployeeUPN(employee.EmployeeId, userPrincipalName);
                        ProcessLogger.AddEmployeeChange(employee.EmployeeId, "Display Name", "property", "displayName", null, displayName);

                        // Add new user info to employee's current values
                        ((EntraUser)employee.User).userPrincipalName = userPrincipalName;
                        ((EntraUser)employee.User).userPrincipalNameSuffix = userPrincipalNameSuffix;
                        ((EntraUser)employee.User).UserLogonNameNumber = identityNumber.ToString();
                        ((EntraUser)employee.User).createdDateTime = DateTime.Now;
                        ((EntraUser)employee.User).password = insertUser.password;
                        
                        Logger.EmployeeLogVerbose(employee.EmployeeId, $"Identity expression number {identityNumber} has been used");
                        // Setting the flag before the break lets the check after the loop tell a
                        // successful insert apart from a loop that ran out of identities.
                        userCreated = true;

                        //escape loop since inserting was successful
                        break;
                    }
                    //if inserting to api fails, it likely means it tried inserting a duplicate UPN, so keep moving on until it finds a unique identity or uses all identities to create upns.  
                    catch (DuplicateUserException)
                    {
                        // Only the duplicate-UPN case is absorbed here; the next identity in the
                        // list is tried with identityNumber incremented.
                        Logger.EmployeeLogInfo(employee.EmployeeId, $"Identity userPrincipalName={identity.UserPrincipalName}, has already been used by another user and can't be used. The next defined Identity will be used.");
                    }
                    catch (Exception ex)
                    {
                        // Any other failure leaves the loop at once without trying further
                        // identities, and the outer catch logs it and returns false. The EntraUser
                        // added to employee.Users earlier stays in place.
                        throw ex;
                    }
                }

                // Reached when every identity was rejected as a duplicate or the list was empty;
                // no account was created, so the property and group passes are not run.
                if (!userCreated)
                {
                    Logger.EmployeeLogError(employee.EmployeeId, "The user can not be created because a unique identity could not be created (already in use by other users). Please define additional identities.");
                    return false;
                }

                // Set user properties
                ProcessUserPropertiesAsync(employee, currentUser, insertUser, mappings, true).Wait();

                // Process group mappings
                List<Mapping> groupMappings = mappings.Where(x => x.LDAPAttribute == "Group").ToList();
                // The property pass above has already finished, because Wait blocks on it. The
                // group pass receives only the mappings whose LDAPAttribute is Group, and it
                // compares them against the fresh currentUser's Groups.
                if (groupMappings != null)
                {
                    ProcessGroupMappingsAsync(employee, currentUser, insertUser, new BindingList<Mapping>(groupMappings)).Wait();
                }
                else
                {
                    Logger.EmployeeLogVerbose(employee.EmployeeId, $"There are no group mappings to process");
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the identity loop and from either pass; the account may
                // already exist in Entra when this runs, since the insert itself can succeed
                // before a later step throws.
                Logger.EmployeeLogError(employee.EmployeeId, $"An error occurred while trying to create the user {insertUser.Employee.FullName}", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Synchronous update entry point: it applies property mappings and then group mappings to
        /// an existing Entra user, blocking on each async pass. The passes log their own errors,
        /// and the final log line is chosen by the warning count the logger holds for this employee
        /// rather than by the passes' return values.
        /// </summary>
        public bool UpdateUser(Employee employee, BindingList<Mapping> mappings)
        {
            EntraUser currentUser = (EntraUser)employee.User;
            EntraUpdateUser updateUser = (EntraUpdateUser)employee.UpdateUser;
            // Captured before the passes run, so the closing log line shows the UPN the employee
            // held at the start of the update.
            string userPrincipalName = employee.User.userPrincipalName;

            Logger.EmployeeLogInfo(employee.EmployeeId, $"Starting the Update process for {updateUser.Employee.FullName}");

            // Process attribute mappings
            ProcessUserPropertiesAsync(employee, currentUser, updateUser, mappings, false).Wait();

            // Process group mappings 
            List<Mapping> groupMappings = mappings.Where(x => x.LDAPAttribute == "Group").ToList();
            // Group mappings are selected the same way as on insert: only mappings whose
            // LDAPAttribute is Group. The full mapping list went to the property pass, which skips
            // any mapping that does not match a Mappable property.
            if (groupMappings != null)
            {
                ProcessGroupMappingsAsync(employee, currentUser, updateUser, new BindingList<Mapping>(groupMappings)).Wait();
            }
            else
            {
                Logger.EmployeeLogVerbose(employee.EmployeeId, $"There are no group mappings to process");
            }

            // Warnings logged anywhere for this employee during the run, including inside the two
            // passes, switch the closing message from info to warning.
            if (Logger.GetEmployeeById(employee.EmployeeId).Warnings == 0)
            {
                Logger.EmployeeLogInfo(employee.EmployeeId, $"Processed {userPrincipalName}");
            }
            else
            {
                Logger.EmployeeLogWarn(employee.EmployeeId, $"Processed {userPrincipalName}, but with warnings");
            }

            return true;
        }

        /// <summary>
        /// Walks every Mappable property of the update user, finds its mapping and decides between
        /// the manager link, the email or telephone write-back to TALMENEX, sign-in revocation, or
        /// a plain property write. Each write goes through ProcessUserPropertyAsync and then
        /// UpdateUserPropertyAsync. The first uncaught exception ends the pass for all remaining
        /// properties and returns false.
        /// </summary>
        private async Task<bool> ProcessUserPropertiesAsync(Employee employee, EntraUser currentUser, EntraUser updateUser, BindingList<Mapping> mappings, bool isInsert)
        {
            // Declared outside the try so the catch at the end can report which property was being
            // processed when the pass stopped.
            string currentPropertyName = string.Empty;
            try
            {
                var updateUserType = updateUser.GetType();
                // Get all of the properties on the user class that have the Mappable attribute, loop through each
                IEnumerable<PropertyInfo> userProperties = updateUser.GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(Mappable)));
                // userProperties is a lazy query over the update user's type. The email and
                // telephone branches query it again to find their companion SourceOfTruth and
                // SourceOfTruthValue properties, which is why those companions can be looked up by
                // name from inside this loop.
                foreach (PropertyInfo userProperty in userProperties)
                {
                    currentPropertyName = userProperty.Name;
                    // MailSourceOfTruth is never written to Entra; it only selects which TALMENEX
                    // email field the email write-back branch compares and updates, and that
                    // branch reads it directly.
                    if (currentPropertyName == "MailSourceOfTruth") continue;
                    // Only process if the current property has the Mappable attribute; the Mappable attribute exposes additional properties for the current TALMENEX property
                    Mappable mappable = userProperty.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                    // The EntraUserProperty attribute supplies the Graph User property name used
                    // by UpdateUser. A Mappable property without this attribute leaves the
                    // variable null, and reaching the generic write path with it would throw into
                    // the outer catch.
                    EntraUserProperty entraUserProperty = userProperty.GetCustomAttributes(typeof(EntraUserProperty), true).Cast<EntraUserProperty>().SingleOrDefault();
                    // Only Mappable properties typed as Property are handled here, with
                    // EnableAccount always admitted whatever its attribute type. ApplyOnUpdate is
                    // checked on inserts too, so a property with ApplyOnUpdate false is skipped in
                    // both passes.
                    if (mappable.AttributeType == AttributeTypes.Property || currentPropertyName == "EnableAccount")
                    {
                        // Only process if the ApplyOnUpdate attribute is true in the Mappable attribute (e.g. user profile values will only be processed on insert, not update)
                        if (mappable.ApplyOnUpdate)
                        {
                            // Get the mapping for the current TALMENEX user property being looped
                            Mapping mapping;
                            try
                            {
                                // A mapping is matched by LDAPAttribute against the property name
                                // with underscores turned into hyphens; for example, a property
                                // named a_b matches a mapping whose LDAPAttribute is a-b. If
                                // several mappings match, only the first is used.
                                mapping = mappings.Where(x => x.LDAPAttribute == currentPropertyName.Replace("_", "-")).FirstOrDefault();
                            }
                            catch (Exception)
                            {
                                throw;
                            }

                            // Only process mappings that exist in the Mappings.json
                            if (mapping != null)
                            {
                                // Determine if the current mapping is being used for link purposes; if it is then it will not be skipped
                                bool mappingUsedInLink = Environment.IsMappingUsedInLink(mapping);

                                // Determine if the field mappings should be ignored, unless the mapping is used in the link
                                if (employee.DeltaUser.IgnoreFieldMappings && !mappingUsedInLink)
                                {
                                    // Field mappings are skipped only when the delta user asks for
                                    // it and the mapping is not part of the link between source
                                    // and target records; link mappings are always processed.
                                    Logger.EmployeeLogInfo(employee.EmployeeId, $"The {mapping.Name} field mapping will be ignored/skipped because Ignore Field Mappings is true");
                                    continue;
                                }

                                // Proceed with adding or updating the attribute
                                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"Processing the {currentPropertyName} property");

                                // Get the mapping details and current value fo the property that is being looped
                                bool removeWhiteSpaces = mappable.RemoveWhiteSpace;
                                // A MaxLength of 0 means no truncation in
                                // ProcessUserPropertyAsync. The whitespace, empty-value and
                                // multi-value settings are also passed on unchanged to that
                                // method.
                                int maxLength = mappable.MaxLength;
                                bool allowEmpty = mappable.ApplyEmptyExpressionResult;
                                bool isMultiValue = mappable.IsMultiValue;
                                Type type = currentUser.GetType();
                                // The current value is read from the current user by the same
                                // property name. On insert that object is the fresh EntraUser from
                                // InsertUserAsync, so apart from its UPN this is whatever a newly
                                // constructed EntraUser holds.
                                object currentValue = type.GetProperty(currentPropertyName).GetValue(currentUser);

                                // This check uses the employee's own IsInsert flag, not the
                                // isInsert parameter. For inserts, mappings whose expressions use
                                // the UPN, logon name, creation time or password are transformed
                                // again, because those values were only written onto employee.User
                                // after the Graph insert succeeded.
                                if (employee.IsInsert)
                                {
                                    if (mapping.Expression.Contains("User.userPrincipalName") || mapping.Expression.Contains("User.UserLogonName") || 
                                        mapping.Expression.Contains("User.whenCreated") || mapping.Expression.Contains("User.password"))
                                    {
                                        GraphTransformer graphTransformer = new GraphTransformer(Environment, Logger);
                                        graphTransformer.TransformMapping<Employee>(employee, mapping);
                                    }
                                }

                                // Get the TALMENEX user (target user) property's current value
                                object value = userProperty.GetValue(updateUser);

                                // Special case checks for a mapping that should be ignored; this can occur if the mapping is not applicable to an employee; e.g. attempt to set the AD manager, but the employee doesn't have a manager (not lookup up the chain, just the immediate manager)
                                if (updateUser.MappingsToIgnore != null)
                                {
                                    // A property listed in MappingsToIgnore is skipped, except
                                    // when the mapping's source of truth is Target. In that case
                                    // processing continues so the write-back branches below can
                                    // still run.
                                    if (updateUser.MappingsToIgnore.Contains(currentPropertyName))
                                    {
                                        // The current property has been set by the Transform method to have been ignored, because the property should not be updated for the employee; continue to the next property
                                        if (mapping.SourceOfTruth != SourceOfTruthTypes.Target)
                                        {
                                            Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The property {currentPropertyName} is set to be ignored. The property will not be updated.");
                                            continue;
                                        }
                                    }
                                }

                                
                                // Special case checks for mapping for the manager; the value could be set to "Auto" or "AutoWithClear"; meaning it will attempt to get the Manager class Employee object and update
                                if (mapping.Name == "Manager")
                                {
                                    // For the manager mapping, the expression may yield the
                                    // markers Auto or AutoWithClear instead of a manager name.
                                    // Both mean the manager is taken from the employee's
                                    // supervisor record. AutoWithClear additionally removes the
                                    // Entra manager when no supervisor user is known.
                                    if (value == "Auto" || value == "AutoWithClear")
                                    {
                                        // A supervisor only counts when their own user record is
                                        // resolved, since the manager link is set by the
                                        // supervisor's UPN.
                                        if (updateUser.Employee.Employment.Supervisor?.User != null)
                                        {
                                            // Has the value changed - only update if the value has changed
                                            bool valueHasChanged = false;
                                            // Both sides go through Convert.ToString, so null and
                                            // empty compare equal. The manager's UPN string is
                                            // compared with the current manager value exactly as
                                            // stored, including letter case.
                                            if (Convert.ToString(employee.Employment.Supervisor.User.userPrincipalName) != Convert.ToString(currentValue))
                                            {
                                                valueHasChanged = true;
                                            }

                                            // Process if it is an insert or the value has changed
                                            if (isInsert || valueHasChanged)
                                            {
                                                // Make the update to Entra
                                                bool isSuccess = await UpdateUserManager(employee, currentUser.userPrincipalName, employee.Employment.Supervisor.User.userPrincipalName);
                                                // The update count and change records are only added
                                                // when the Graph call reports success. The old
                                                // manager value is logged as it was read before the
                                                // call.
                                                if (isSuccess)
                                                {
                                                    employee.UpdatesCount++;
                                                    employee.AddAttributeChange(mapping.Name, mapping.LDAPAttribute, currentValue, employee.Employment.Supervisor.User.userPrincipalName);
                                                    ProcessLogger.AddEmployeeChange(employee.EmployeeId, mapping.Name, "property", mapping.LDAPAttribute, currentValue, employee.Employment.Supervisor.User.userPrincipalName);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With AutoWithClear and no resolvable supervisor,
                                            // UpdateUserManager is called with a null manager UPN,
                                            // which makes it delete the manager reference instead
                                            // of setting one.
                                            if (value == "AutoWithClear")
                                            {
                                                bool isSuccess = await UpdateUserManager(employee, currentUser.userPrincipalName, null);
                                                if (isSuccess)
                                                {
                                                    employee.UpdatesCount++;
                                                    employee.AddAttributeChange(mapping.Name, mapping.LDAPAttribute, currentValue, null);
                                                    ProcessLogger.AddEmployeeChange(employee.EmployeeId, mapping.Name, "property", mapping.LDAPAttribute, currentValue, null);
                                                }
                                            }
                                            else
                                            {
                                                // If the manager mapping value in UPDATE is set to Auto or AutoWithClear, and the supervisor user could not be determined, then don't change (remove) the manager attribute
                                                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"No matching user was found for the manager mapping. The manager attribute will not be changed");
                                                continue;
                                            }
                                        }
                                        // Every Auto or AutoWithClear case ends here, so the
                                        // manager mapping never reaches the generic property write
                                        // further down.
                                        continue;
                                    }
                                }
                                // Special case checks for mapping for the manager; the value could be set to "Auto"; but the users manager should be removed because there is no Manager record in TALMENEX Pro
                                if (mapping.Name == "Manager" && value == null)
                                {
                                    // Has the value changed - only update if the value has changed
                                    bool valueHasChanged = false;
                                    // The manager reference is only deleted when Entra currently
                                    // shows a manager; a null current value leaves nothing to
                                    // remove and no change is recorded.
                                    if (currentValue != null)
                                    {
                                        valueHasChanged = true;
                                    }

                                    if (valueHasChanged)
                                    {
                                        // Deletion addresses the user by EntraObjectId; the UPN
                                        // argument is only passed along.
                                        bool isSuccess = await DeleteUserManager(employee, currentUser.userPrincipalName);

                                        if (isSuccess)
                                        {
                                            employee.UpdatesCount++;
                                            employee.AddAttributeChange(mapping.Name, mapping.LDAPAttribute, currentValue, null);
                                            ProcessLogger.AddEmployeeChange(employee.EmployeeId, mapping.Name, "property", mapping.LDAPAttribute, currentValue, null);
                                        }
                                    }
                                }

                                // Special case process for Email Address update (the source of truth for the Email address is Entra - write back to TALMENEX)
                                else if (mapping.IsMailSourceOfTruth && currentUser != null && mapping.SourceOfTruth == SourceOfTruthTypes.Target && !isInsert)
                                {
                                    // Find the conditional MailSourceOfTruth property
                                    PropertyInfo conditionalMailSourceOfTruthType = userProperties.Where(x => x.Name == "MailSourceOfTruth").FirstOrDefault();

                                    // Set a default in case the conditional logic evaluates to null
                                    string mailSourceOfTruth = "Person.EmailAddress";
                                    // Default TALMENEX email field per source type:
                                    // Person.EmailAddress for Pro and Person.PrimaryEmail for
                                    // Ready. The companion MailSourceOfTruth property can override
                                    // this default.
                                    if (Environment.SourceType == "ready")
                                    {
                                        mailSourceOfTruth = "Person.PrimaryEmail";
                                    }

                                    // When the update user defines MailSourceOfTruth, its
                                    // evaluated value picks the field. A null value throws
                                    // NullReferenceException from ToString, which is caught to
                                    // skip only this mapping.
                                    if (conditionalMailSourceOfTruthType != null)
                                    {
                                        try
                                        {
                                            // The evaluated string must be one of the known field
                                            // names (Person.EmailAddress,
                                            // Person.EmailAddressAlternate, Person.PrimaryEmail or
                                            // Person.SecondaryEmail), Ignore, or empty.
                                            mailSourceOfTruth = conditionalMailSourceOfTruthType.GetValue(updateUser).ToString();
                                        }
                                        catch (NullReferenceException)
                                        {
                                            // The conditional logic evaluated to null, ignore the update
                                            Logger.EmployeeLogInfo(updateUser.Employee.EmployeeId, $"The conditional logic for the email address update has evaluated to null for this employee. The email address will not be updated.");
                                            continue;
                                        }
                                    }

                                    // if the conditional logic evaluates to ignore, then ignore the update (e.g. PRO Source is IT ADU)
                                    if (mailSourceOfTruth == "Ignore")
                                    {
                                        // Ignore ends processing of this mapping only; later
                                        // properties in the loop are still handled.
                                        Logger.EmployeeLogInfo(updateUser.Employee.EmployeeId, $"The conditional logic for the email address update has evaluated to Ignore for this employee. The email address will not be updated.");
                                        continue;
                                    }

                                    // An empty result falls back to the same per-source default
                                    // used before the conditional lookup.
                                    if (string.IsNullOrEmpty(mailSourceOfTruth)) //fallback if conditional logic is blank
                                    { 
                                        mailSourceOfTruth = "Person.EmailAddress";
                                        if (Environment.SourceType == "ready")
                                            mailSourceOfTruth = "Person.PrimaryEmail";
                                    }

                                    // Get the corresponding TALMENEX email address field used as the source of truth
                                    // get the value to compare against entra to determine if there is a change

                                    string talmenexEmailAddress = string.Empty;

                                    // Pro reads the primary or alternate address from the Pro
                                    // Person model, and Ready reads the primary or secondary
                                    // address from the Ready Person model. The cast to the
                                    // source-specific model requires Employee.Person to be of the
                                    // type that matches Environment.SourceType.
                                    if (Environment.SourceType == "pro")
                                    {
                                        if (mailSourceOfTruth == "Person.EmailAddress")
                                        {
                                            talmenexEmailAddress = ((RenreLin.Models.Source.Pro.Person)updateUser.Employee.Person).EmailAddress;
                                        }
                                        else if (mailSourceOfTruth == "Person.EmailAddressAlternate")
                                        {
                                            talmenexEmailAddress = ((RenreLin.Models.Source.Pro.Person)updateUser.Employee.Person).AlternateEmailAddress;
                                        }
                                    }
                                    else if (Environment.SourceType == "ready")
                                    {
                                        if (mailSourceOfTruth == "Person.PrimaryEmail")
                                        {
                                            talmenexEmailAddress = ((RenreLin.Models.Source.Ready.Person)updateUser.Employee.Person).PrimaryEmail;
                                        }
                                        else if (mailSourceOfTruth == "Person.SecondaryEmail")
                                        {
                                            talmenexEmailAddress = ((RenreLin.Models.Source.Ready.Person)updateUser.Employee.Person).SecondaryEmail;
                                        }
                                    }

                                    // Get the conditional logic MailSourceOfTruthValue to perform the comparison against
                                    string entraMail = userProperties.Where(x => x.Name == "MailSourceOfTruthValue").FirstOrDefault().GetValue(updateUser)?.ToString().Trim();
                                    // A null Entra value leaves TALMENEX unchanged and records
                                    // nothing. Unlike the telephone branch, this does not
                                    // continue, but the surrounding if/else chain already ends
                                    // this mapping's processing.
                                    if (entraMail == null)
                                    {
                                        // Ignore the update because the value of mail is not available to update the email address in TALMENEX
                                        Logger.EmployeeLogInfo(updateUser.Employee.EmployeeId, $"The email address update value has evaluated to null for this employee. The email address will not be updated.");
                                    }
                                    else
                                    {
                                        // The comparison is exact and case-sensitive, so a
                                        // difference only in letter case still causes a write-back
                                        // to HR. A source-of-truth field name not listed above
                                        // leaves talmenexEmailAddress empty, so every non-empty address
                                        // differs from it.
                                        if (entraMail != talmenexEmailAddress)
                                        {
                                            // Update the employee in TALMENEX using WorkEmail api or alternate email api depending on what the mailSourceOfTruth is set to
                                            Logger.EmployeeLogInfo(updateUser.Employee.EmployeeId, $"The users Entra email address has changed. The TALMENEX email address (" + mailSourceOfTruth + ") will be updated.");

                                            // Only the verbose log label depends on the chosen
                                            // field; the comparison and write-back that follow are
                                            // the same for every field.
                                            if (mailSourceOfTruth == "Person.EmailAddress")
                                                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"Entra Mail = {entraMail}, TALMENEX Email = {talmenexEmailAddress}");
                                            else if (mailSourceOfTruth == "Person.EmailAddressAlternate")
                                                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"Entra Mail = {entraMail}, TALMENEX Alternate Email = {talmenexEmailAddress}");
                                            else if (mailSourceOfTruth == "Person.PrimaryEmail")
                                                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"Entra Mail = {entraMail}, TALMENEX Primary Email = {talmenexEmailAddress}");
                                            else if (mailSourceOfTruth == "Person.SecondaryEmail")
                                                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"Entra Mail = {entraMail}, TALMENEX Secondary Email = {talmenexEmailAddress}");

                                            if (mailSourceOfTruth == "Ignore")
                                            {
                                                Logger.EmployeeLogInfo(updateUser.Employee.EmployeeId, $"The conditional logic for the email address update has evaluated to Ignore for this employee. The email address will not be updated.");
                                            }
                                            else
                                            {
                                                bool success = false;
                                                // Pro updates by employee number, company code and
                                                // the person's national id country, along with the
                                                // chosen field name. Ready updates by employee and
                                                // account id and also receives the old TALMENEX
                                                // address.
                                                if (Environment.SourceType == "pro")
                                                {
                                                    ProAPIWriterService proAPIWriterService = new ProAPIWriterService(SourceInfo, Logger);
                                                    success = proAPIWriterService.UpdateTALMENEXEmployeeEmail(updateUser.Employee, updateUser.Employee.Employment.EmployeeNumber, entraMail, mailSourceOfTruth,
                                                        ((RenreLin.Models.Source.Pro.Person)updateUser.Employee.Person).NationalIdCountry, updateUser.Employee.Employment.CompanyCode);
                                                }
                                                else
                                                {
                                                    ReadyAPIWriterService readyAPIWriterService = new ReadyAPIWriterService(SourceInfo, Logger);
                                                    success = readyAPIWriterService.UpdateEmployeeEmail(updateUser.Employee.EmployeeId, updateUser.Employee.AccountId, talmenexEmailAddress, entraMail, mailSourceOfTruth);
                                                }

                                                // A successful write-back is recorded only in
                                                // ProcessLogger, as a change named after the mapping
                                                // plus "Writeback"; employee.UpdatesCount is not
                                                // incremented for it.
                                                if (success)
                                                {
                                                    // Log what was written back to TALMENEX
                                                    ProcessLogger.AddEmployeeChange(employee.EmployeeId, mapping.Name + " Writeback", "attribute", mapping.Name + " Writeback", talmenexEmailAddress, entraMail);
                                                }
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // Special case checks for telephone number write back processing
                                    if (mapping.IsTelephoneNumberSourceOfTruth && currentUser != null && mapping.SourceOfTruth == SourceOfTruthTypes.Target && !isInsert)
                                    {
                                        // The mapping name with whitespace removed by the
                                        // RemoveWhiteSpace helper prefixes the companion property
                                        // names. For example, a mapping whose processed name is
                                        // MobilePhone reads MobilePhoneSourceOfTruth and
                                        // MobilePhoneSourceOfTruthValue.
                                        var mappingName = mapping.Name.RemoveWhiteSpace();
                                        // Find the conditional telephone number source of truth property
                                        var conditionalMobilePhoneSourceOfTruthType = userProperties.Where(x => x.Name == mappingName + "SourceOfTruth").FirstOrDefault();

                                        // Set a default in case the conditional logic evaluates to null
                                        var mobilePhoneSourceOfTruth = "Employment.WorkPhoneNumber";
                                        // Default TALMENEX phone field per source type:
                                        // Employment.WorkPhoneNumber for Pro and Person.WorkPhone
                                        // for Ready. The companion SourceOfTruth property can
                                        // override it, following the same null, Ignore and empty
                                        // rules as the email branch.
                                        if (Environment.SourceType == "ready")
                                            mobilePhoneSourceOfTruth = "Person.WorkPhone";

                                        if (conditionalMobilePhoneSourceOfTruthType != null)
                                        {
                                            try
                                            {
                                                // A null evaluated value throws
                                                // NullReferenceException here; the catch skips only
                                                // this mapping, and the loop carries on with the
                                                // next property.
                                                mobilePhoneSourceOfTruth = conditionalMobilePhoneSourceOfTruthType.GetValue(updateUser).ToString();
                                            }
                                            catch (NullReferenceException)
                                            {
                                                // The conditional logic evaluated to null, ignore the update
                                                Logger.EmployeeLogInfo(updateUser.Employee.EmployeeId, $"The conditional logic for the {mapping.Name.ToLower()} update has evaluated to null for this employee. The mobile phone will not be updated.");
                                                continue;
                                            }

                                        }

                                        // if the conditional logic evaluates to ignore, then ignore the update (e.g. PRO Source is IT ADU)

                                        if (mobilePhoneSourceOfTruth == "Ignore")
                                        {
                                            // Ignore skips this mapping before any comparison, so
                                            // neither the TALMENEX write-back nor the generic
                                            // Entra write runs for it.
                                            Logger.EmployeeLogInfo(updateUser.Employee.EmployeeId, $"The conditional logic for the {mapping.Name.ToLower()} update has evaluated to Ignore for this employee. The {mapping.Name.ToLower()} will not be updated.");
                                            continue;
                                        }


                                        // An empty evaluated field name falls back to the same
                                        // per-source default used before the conditional lookup.
                                        if (string.IsNullOrEmpty(mobilePhoneSourceOfTruth)) //fallback if conditional logic is blank
                                        {
                                            mobilePhoneSourceOfTruth = "Employment.WorkPhoneNumber";
                                            if (Environment.SourceType == "ready")
                                                mobilePhoneSourceOfTruth = "Person.WorkPhone";
                                        }

                                        // Get the corresponding TALMENEX telephone number field used as the source of truth
                                        // get the value to compare against entra to determine if there is a change

                                        string talmenexTelephoneNumber = string.Empty;

                                        // The country stays empty unless the Pro work or home
                                        // phone is chosen, so extensions and all Ready fields
                                        // carry no country to compare against.
                                        string talmenexTelephoneNumberCountry = string.Empty;

                                        // Pro values are normalized with
                                        // RemoveWhiteSpaceSpecialCharactersDiacritics as they are
                                        // read. A field name that matches none of the listed
                                        // options leaves the TALMENEX number empty, and it is
                                        // turned into null a few lines below.
                                        if (Environment.SourceType == "pro")
                                        {
                                            if (mobilePhoneSourceOfTruth == "Employment.WorkPhoneNumber")
                                            {
                                                // Pro work and home phones are read together with
                                                // their country fields, and the country is later
                                                // compared with the ISO3 code taken from the Entra
                                                // number.
                                                talmenexTelephoneNumber = ((RenreLin.Models.Source.Pro.Employment)updateUser.Employee.Employment).WorkPhoneNumber.RemoveWhiteSpaceSpecialCharactersDiacritics();
                                                talmenexTelephoneNumberCountry = ((RenreLin.Models.Source.Pro.Employment)updateUser.Employee.Employment).WorkPhoneCountry.RemoveWhiteSpaceSpecialCharactersDiacritics();
                                            }
                                            else if (mobilePhoneSourceOfTruth == "Person.HomePhone")
                                            {
                                                talmenexTelephoneNumber = ((RenreLin.Models.Source.Pro.Person)updateUser.Employee.Person).HomePhone.RemoveWhiteSpaceSpecialCharactersDiacritics();
                                                talmenexTelephoneNumberCountry = ((RenreLin.Models.Source.Pro.Person)updateUser.Employee.Person).HomePhoneCountry.RemoveWhiteSpaceSpecialCharactersDiacritics();
                                            }
                                            else if (mobilePhoneSourceOfTruth == "Employment.WorkPhoneExtension")
                                            {
                                                talmenexTelephoneNumber = ((RenreLin.Models.Source.Pro.Employment)updateUser.Employee.Employment).WorkPhoneExtension.RemoveWhiteSpaceSpecialCharactersDiacritics();
                                            }
                                        }
                                        else if (Environment.SourceType == "ready")
                                        {
                                            // Ready values are read raw; they are normalized just
                                            // below by the same helper as the Entra value.
                                            if (mobilePhoneSourceOfTruth == "Person.WorkPhone")
                                            {
                                                talmenexTelephoneNumber = ((RenreLin.Models.Source.Ready.Person)updateUser.Employee.Person).WorkPhone;
                                            }
                                            else if (mobilePhoneSourceOfTruth == "Person.CellPhone")
                                            {
                                                talmenexTelephoneNumber = ((RenreLin.Models.Source.Ready.Person)updateUser.Employee.Person).CellPhone;
                                            }
                                            else if (mobilePhoneSourceOfTruth == "Person.HomePhone")
                                            {
                                                talmenexTelephoneNumber = ((RenreLin.Models.Source.Ready.Person)updateUser.Employee.Person).HomePhone;
                                            }
                                        }

                                        // Get the conditional logic telephone number value to perform the comparison against
                                        var entraTelephoneNumber = (string)userProperties.Where(x => x.Name == mappingName + "SourceOfTruthValue").FirstOrDefault().GetValue(updateUser);


                                        // The country code is only extracted for Pro sources. For
                                        // Ready it stays null, and only the numbers themselves are
                                        // compared.
                                        string extractedCountryCode = null;
                                        if (Environment.SourceType == "pro")
                                        {
 
                                            // An Entra number that starts with + carries its
                                            // calling code as the first space-separated token.
                                            // That token is converted to an ISO3 country code, and
                                            // a result of "Invalid" is dropped, so only the number
                                            // is compared.
                                            if (entraTelephoneNumber.FirstChars(1) == "+") //telephone is stored with country
                                            {
                                                extractedCountryCode = entraTelephoneNumber.Split(' ')[0];
                                                extractedCountryCode = extractedCountryCode.CountryCallingCodeToIso3();
                                                if (extractedCountryCode == "Invalid")
                                                    extractedCountryCode = null;

                                                // A number with no space, such as "+16175550100",
                                                // starts after its calling code.
                                                entraTelephoneNumber = entraTelephoneNumber.WithoutCallingCode();

                                            }
                                        }
 

                                        // Blank Entra and TALMENEX numbers both become null, and
                                        // non-blank ones go through the same normalizing helper.
                                        // The comparison below therefore treats formatting the
                                        // helper removes as equal and treats blank the same as
                                        // missing.
                                        if (string.IsNullOrWhiteSpace(entraTelephoneNumber))
                                        {
                                            entraTelephoneNumber = null;
                                        }
                                        else
                                            entraTelephoneNumber = entraTelephoneNumber.RemoveWhiteSpaceSpecialCharactersDiacritics();


                                        if (string.IsNullOrWhiteSpace(talmenexTelephoneNumber))
                                        {
                                            talmenexTelephoneNumber = null;
                                        }
                                        else
                                            talmenexTelephoneNumber = talmenexTelephoneNumber.RemoveWhiteSpaceSpecialCharactersDiacritics();

                                        // A missing Entra number skips this mapping entirely,
                                        // including the generic Entra write further down, so
                                        // TALMENEX is never cleared from a blank Entra value.
                                        if (entraTelephoneNumber == null)
                                        {
                                            // Ignore the update because the telephone number is not available to update TALMENEX
                                            Logger.EmployeeLogInfo(updateUser.Employee.EmployeeId, $"The telephone update value has evaluated to null for this employee. The email address will not be updated.");
                                            continue;
                                        }
                                        else
                                        {
                                            // A write-back happens when the normalized numbers
                                            // differ, or when a country code was extracted and
                                            // differs from the TALMENEX country. When the numbers
                                            // match and the extracted country matches or is
                                            // absent, control falls through to the generic path
                                            // below, so the Entra property is then compared and
                                            // written like any other mapping.
                                            if (entraTelephoneNumber != talmenexTelephoneNumber || (extractedCountryCode != null && extractedCountryCode != talmenexTelephoneNumberCountry))
                                            {
                                                // Update the telephone number of the employee in TALMENEX depending on what the source of truth is set to
                                                Logger.EmployeeLogInfo(updateUser.Employee.EmployeeId, $"The TALMENEX telephone number (" + mobilePhoneSourceOfTruth + ") will be updated.");

                                                if (mobilePhoneSourceOfTruth == "Ignore")
                                                {
                                                    Logger.EmployeeLogInfo(updateUser.Employee.EmployeeId, $"The conditional logic for the {mapping.Name.ToLower()} update has evaluated to Ignore for this employee. The {mapping.Name.ToLower()} will not be updated.");
                                                    continue;
                                                }

                                                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"New Telephone Number = {entraTelephoneNumber}, TALMENEX Telephone Number = {talmenexTelephoneNumber}");

                                                bool success = false;
                                                if (Environment.SourceType == "pro")
                                                {
                                                    ProAPIWriterService proAPIWriterService = new ProAPIWriterService(SourceInfo, Logger);
                                                    // Pro receives the mapping name, company code and
                                                    // extracted country along with the new number. Ready
                                                    // receives the account id and the old number
                                                    // instead, and no country.
                                                    success = proAPIWriterService.UpdateEmployeeTelephone(updateUser.Employee, updateUser.Employee.Employment.EmployeeNumber, entraTelephoneNumber, mobilePhoneSourceOfTruth, mapping.Name
                                                        , updateUser.Employee.Employment.CompanyCode, extractedCountryCode);
                                                }
                                                else
                                                {
                                                    ReadyAPIWriterService readyAPIWriterService = new ReadyAPIWriterService(SourceInfo, Logger);
                                                    success = readyAPIWriterService.UpdateEmployeeTelephone(updateUser.Employee.EmployeeId, updateUser.Employee.AccountId, talmenexTelephoneNumber, entraTelephoneNumber, mobilePhoneSourceOfTruth, mapping.Name);
                                                }

                                                // The number and the country are recorded as
                                                // separate write-back changes, each only if that
                                                // part actually differed. For example, a matching
                                                // number with a different country logs only the
                                                // Country Writeback entry.
                                                if (success)
                                                {
                                                    // Log what was written back to TALMENEX
                                                    if (entraTelephoneNumber != talmenexTelephoneNumber)
                                                    {
                                                        ProcessLogger.AddEmployeeChange(employee.EmployeeId, mapping.Name + " Writeback", "attribute", mapping.Name + " Writeback", talmenexTelephoneNumber, entraTelephoneNumber);
                                                    }

                                                    if (extractedCountryCode != null && extractedCountryCode != talmenexTelephoneNumberCountry) { 
                                                        ProcessLogger.AddEmployeeChange(employee.EmployeeId, mapping.Name + " Country Writeback", "attribute", mapping.Name + " Country Writeback", talmenexTelephoneNumberCountry, extractedCountryCode);

                                                    }
                                                }

                                                // After a write-back attempt, whether or not it
                                                // succeeded, this mapping ends here and the Entra
                                                // property is not written.
                                                continue;
                                            }
                                        }
                                    }

                                    

                                    // Special processing for the revokeSessions attribute in EntraUpdateUser because the setting is not applicable to the insert user delta
                                    if (mapping.LDAPAttribute == "revokeSessions")
                                    {
                                        // revokeSessions is handled apart from ordinary
                                        // properties: a null or false value does nothing, and only
                                        // a boxed true revokes sessions. Any other value type
                                        // fails the bool cast into the outer catch. Every other
                                        // mapping goes to ProcessUserPropertyAsync in the else
                                        // branch.
                                        if (value != null)
                                        {
                                            if ((bool)value)
                                            {
                                                // Revocation has no stored value to compare, so a
                                                // true value triggers a revoke call on every update
                                                // run, and the change is recorded as going from null
                                                // to true.
                                                bool isSuccess = await RevokeUserSessions(employee, currentUser.userPrincipalName);
                                                if (isSuccess)
                                                {
                                                    employee.UpdatesCount++;
                                                    employee.AddAttributeChange(mapping.Name, mapping.LDAPAttribute, null, true);
                                                    ProcessLogger.AddEmployeeChange(employee.EmployeeId, mapping.Name, "property", mapping.LDAPAttribute, null, true);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Process the user property
                                        await ProcessUserPropertyAsync(mapping.Name, currentPropertyName, currentValue, entraUserProperty.Name, employee, updateUser, 
                                            isInsert, value, allowEmpty, isMultiValue, removeWhiteSpaces, maxLength, mapping.ExpressionResultType);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A single failing property stops the loop, so later properties are not processed
                // in this run; the log names the property that was current when the failure
                // happened.
                Logger.EmployeeLogError(updateUser.Employee.EmployeeId, $"An error occurred while trying to update the user, the last property being processed was {currentPropertyName}", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decides whether and with what value a single property is written to Entra. In order, it
        /// handles the Ignore marker, null results, whitespace removal, empty results and
        /// truncation, then writes when the call is an insert or when HasUserPropertyChanged
        /// reports a difference. UpdatesCount rises only when the write succeeds.
        /// </summary>
        private async Task ProcessUserPropertyAsync(string mappingName, string currentPropertyName, object currentValue, string entraUserPropertyName, Employee employee, EntraUser updateUser, 
            bool isInsert, object userDeltaValue, bool allowEmpty, bool isMultiValue, bool removeWhiteSpace, int maxLength, ExpressionResultTypes expressionResultType)
        {
            // Check the TALMENEX user (target user) property to determine whether or not it should be ignored
            if (userDeltaValue == "Ignore")
            {
                // The Ignore marker produced by the mapping expression leaves the Entra property
                // as it is.
                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The property {currentPropertyName} is set to be ignored. The property will not be updated.");
                return;
            }

            // Determine if the property is allowed to have an empty value
            if (userDeltaValue == null & !allowEmpty)
            {
                // A null result with allowEmpty false leaves Entra untouched; this check comes
                // before any ToString call on the value below, which would otherwise fail on null.
                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The property {currentPropertyName} is not allowed to have an empty value. The expression has resulted in a null value and the property will not be updated");
                return;
            }
            // A null result with allowEmpty true clears the property. On update it is only sent
            // when the current value differs: for strings, a current value of null or "" counts as
            // equal, so nothing is sent in that case.
            if (userDeltaValue == null & allowEmpty)
            {
                // the property is allowed to have an empty value
                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The property {currentPropertyName} is allowed to have an empty value. The expression has resulted in a null value and the property will be updated to a null <not set> value");

                if (isInsert || HasUserPropertyChanged(updateUser.Employee.EmployeeId, currentPropertyName, userDeltaValue, currentValue, expressionResultType))
                {
                    bool isSuccess = await UpdateUserPropertyAsync(mappingName, employee, currentPropertyName, null, currentValue, entraUserPropertyName, expressionResultType, isMultiValue);
                    if (isSuccess)
                    {
                        employee.UpdatesCount++;
                    }
                }

                return;
            }

            // Remove any whitespaces if applicable
            if (removeWhiteSpace)
            {
                // Removes every run of whitespace, not only the ends. Example: " J. Smith "
                // becomes "J.Smith". The value is turned into a string here even if the expression
                // produced another type.
                userDeltaValue = Regex.Replace(userDeltaValue.ToString(), @"\s+", "");
            }

            // Determine if the property is allowed to have an empty value
            if (string.IsNullOrEmpty(userDeltaValue.ToString()))
            {
                // An empty string is handled like null. With allowEmpty false nothing is written;
                // otherwise the value becomes null, so Entra receives a clear instead of an empty
                // string.
                if (!allowEmpty)
                {
                    Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The property {currentPropertyName} is not allowed to have an empty value, but the expression has resulted in an empty value, the property will not be updated");
                    return;
                }
                else if (allowEmpty)
                {
                    // the property is allowed to have an empty value
                    Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The property {currentPropertyName} is allowed to have an empty value. The expression has resulted in an empty value and the attribute will be updated to an empty value");
                }

                // Set the delta user property to a null value, meaning there is no value (call will be made to clear/remove the current attribute, if the current attribute has a value)
                userDeltaValue = null;
            }

            // Truncate the delta user property's value if the length is over the max length set in the attribute's metadata
            if (userDeltaValue != null && maxLength != 0)
            {
                // Truncation requires the value to be a string at this point, because the cast
                // throws for other types. Example: with MaxLength 5, "Jonathan" becomes "Jonat".
                // Values at or under the limit pass through unchanged.
                if (((string)userDeltaValue).Length > maxLength)
                {
                    // Truncate the proposed value length to the max length expected
                    userDeltaValue = userDeltaValue.ToString().Substring(0, maxLength);
                }
            }

            // On insert every surviving value is written, since the fresh current user offers
            // nothing meaningful to compare against. On update, only values that differ after type
            // conversion are written.
            if (isInsert || HasUserPropertyChanged(updateUser.Employee.EmployeeId, currentPropertyName, userDeltaValue, currentValue, expressionResultType))
            {
                bool isSuccess = await UpdateUserPropertyAsync(mappingName, employee, currentPropertyName, userDeltaValue, currentValue, entraUserPropertyName, expressionResultType, isMultiValue);
                if (isSuccess)
                {
                    employee.UpdatesCount++;
                }
            }
        }

        /// <summary>
        /// Compares old and new values after converting both to the mapping's expression result
        /// type, so representation differences do not count as changes. For any result type not
        /// listed, isUnchanged stays false and the value is always treated as changed.
        /// </summary>
        private bool HasUserPropertyChanged(string employeeId, string propertyName, object newValue, object currentValue, ExpressionResultTypes expressionResultType)
        {
            // Defaulting to "changed" means an unrecognized type never suppresses a write.
            bool isUnchanged = false;
            switch(expressionResultType)
            {
                case ExpressionResultTypes.String:
                    // Convert.ToString turns null into "", so null and empty compare equal;
                    // otherwise the comparison is exact and case-sensitive. Example: "Sales"
                    // against "sales" counts as a change.
                    if (Convert.ToString(newValue) == Convert.ToString(currentValue))
                    {
                        isUnchanged = true;
                    }
                    break;
                case ExpressionResultTypes.Boolean:
                    // Convert.ToBoolean turns null into false, so clearing a property that is
                    // currently false counts as unchanged. The strings "True" and "False" are
                    // parsed; any other string throws FormatException, which reaches the caller's
                    // catch.
                    if (Convert.ToBoolean(newValue) == Convert.ToBoolean(currentValue))
                    {
                        isUnchanged = true;
                    }
                    break;
                case ExpressionResultTypes.DateTime:
                    // A null value converts to DateTime.MinValue, so null on both sides compares
                    // equal. Values compare by ticks, and the DateTime Kind is ignored in the
                    // comparison.
                    if (Convert.ToDateTime(newValue) == Convert.ToDateTime(currentValue))
                    {
                        isUnchanged = true;
                    }
                    break;
                case ExpressionResultTypes.Int:
                    // Null converts to 0, so null and 0 compare equal; numeric strings are parsed,
                    // and values outside Int32 range throw OverflowException.
                    if (Convert.ToInt32(newValue) == Convert.ToInt32(currentValue))
                    {
                        isUnchanged = true;
                    }
                    break;
                case ExpressionResultTypes.Long:
                    // Int64 uses the same rules as Int32: null converts to 0 and strings are
                    // parsed, but the range is 64-bit.
                    if (Convert.ToInt64(newValue) == Convert.ToInt64(currentValue))
                    {
                        isUnchanged = true;
                    }
                    break;
            }

            if (isUnchanged)
            {
                Logger.EmployeeLogVerbose(employeeId, $"The {propertyName} attribute has not changed and will not be updated");
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Sends one property change to Graph and records it on the employee and in ProcessLogger.
        /// Password values are masked in logs unless ShowUserPasswordInLogs is set. Any failure,
        /// including one from the Graph call, is logged and returns false, so callers count an
        /// update only on true.
        /// </summary>
        private async Task<bool> UpdateUserPropertyAsync(string mappingName, Employee employee, string propertyName, object newValue, object currentValue, string entraUserPropertyName, ExpressionResultTypes expressionResultType, bool isMultiValue = false)
        {
            try
            {
                // The masked form is used only for ResetPassword, and only while
                // ShowUserPasswordInLogs is false; every other property, including other
                // password-related ones, is logged with its value.
                Logger.EmployeeLogVerbose(employee.EmployeeId, $"Attempt to update property {propertyName} to {(propertyName == "ResetPassword" && !Environment.ShowUserPasswordInLogs ? "<password>" : newValue)}");


                // The change is recorded only after this call returns, so a Graph error thrown
                // here skips every recording step below.
                await UpdateUser(employee, employee.User.userPrincipalName, propertyName, newValue, entraUserPropertyName);
                employee.AddAttributeChange(mappingName, propertyName, currentValue, newValue);

                // With password masking on, the new password is logged as "<password>" and is also
                // copied onto the employee's user record as both password and ResetPassword.
                if (propertyName == "ResetPassword" && !Environment.ShowUserPasswordInLogs)
                {
                    ProcessLogger.AddEmployeeChange(employee.EmployeeId, mappingName, "property", propertyName, currentValue, "<password>");
                    ((EntraUser)employee.User).password = (string)newValue;
                    ((EntraUser)employee.User).ResetPassword = (string)newValue;
                }
                else
                {
                    ProcessLogger.AddEmployeeChange(employee.EmployeeId, mappingName, "property", propertyName, currentValue, newValue);
                }

                // Writing EnableAccount false marks the employee as disabled. The unboxing
                // requires newValue to be a bool at this point.
                if (propertyName == "EnableAccount" && ((bool)newValue) == false)
                {
                    employee.Disabled = true;
                }
                

                // In Information mode the log line omits the new value; in other modes the value
                // is included, except for a masked ResetPassword.
                if (Logger.LoggingMode == "Information")
                {
                    Logger.EmployeeLogInfo(employee.EmployeeId, $"The {propertyName} property has been updated");
                }
                else
                {
                    if (propertyName == "ResetPassword" && !Environment.ShowUserPasswordInLogs)
                    {
                        Logger.EmployeeLogInfo(employee.EmployeeId, $"The {propertyName} property has been updated");
                    }
                    else
                    {
                        Logger.EmployeeLogInfo(employee.EmployeeId, $"The {propertyName} property has been updated to {newValue}");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.EmployeeLogError(employee.EmployeeId, $"The {propertyName} property could not be updated", ex);
                return false;
            }

            return true;
        }

        #endregion

        #region GraphServiceClient Methods

        /// <summary>
        /// Creates the Entra account with a single POST. It returns false without any Graph call
        /// when EmployeeId is blank. A duplicate-UPN response becomes DuplicateUserException so the
        /// identity loop can try the next identity; any other error is logged and rethrown. On
        /// success the new object id is stored for every later call.
        /// </summary>
        private async Task<bool> InsertUser(Employee employee, string userPrincipalName, string displayName, string mailNickname, string password, bool mustChangePassword)
        {
            if (string.IsNullOrWhiteSpace(employee.EmployeeId))
            {
                return false;
            }

            try
            {
                // The account is always created disabled. Any enabling has to come from a later
                // PATCH, such as the EnableAccount mapping in the property pass that follows the
                // insert.
                var requestBody = new User
                {
                    AccountEnabled = false,
                    DisplayName = displayName,
                    MailNickname = mailNickname,
                    UserPrincipalName = userPrincipalName,
                    PasswordProfile = new PasswordProfile
                    {
                        ForceChangePasswordNextSignIn = mustChangePassword,
                        Password = password
                    }
                };

                // Need to parse object for inner classes to correct represent the object in the trace log
                // ToString basically tosses everything to the console 

                if (!Environment.ShowUserPasswordInLogs)
                {
                    // The password is masked only for the serialized log copy. The next lines
                    // serialize the request body and then restore the real password, and that
                    // order must hold, or the POST would send the mask as the password.
                    requestBody.PasswordProfile.Password = "<password>";
                }
                var jsonString = JsonConvert.SerializeObject(requestBody, new JsonSerializerSettings
                {
                    NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                });
                requestBody.PasswordProfile.Password = password;
                Logger.EmployeeLogVerbose(employee.EmployeeId, jsonString);

                //If it fails, it may be because a user with the same UPN already exists.
                //This is okay, since the calling code is itering through UPNs and either finding a unique one or exiting of the loop
                Logger.EmployeeLogVerbose(employee.EmployeeId, "Insert user - GraphServiceClient.Users.PostAsync(requestBody);");
                // Addressing the new user by object id from here on, rather than by UPN, is what
                // every later update, manager, group and revoke call relies on.
                var result = await GraphServiceClient.Users.PostAsync(requestBody);
                employee.EntraUser.EntraObjectId = result.Id;
                employee.Inserted = true;
            }
            catch (Exception ex)
            {
                // Duplicate detection depends on Graph's exact error message text. Any other
                // wording is treated as an ordinary failure and stops the identity loop instead of
                // moving on to the next identity.
                if (ex.Message == "Another object with the same value for property userPrincipalName already exists.")
                {
                    throw new DuplicateUserException();
                }

                Logger.EmployeeLogError(employee.EmployeeId, "An error occurred while inserting into the Entra graph users API, employeeId = " + employee.EmployeeId, ex);
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Sends a PATCH for a single property. A fresh User object is filled with just that
        /// property, chosen by special handling for businessPhones, passwords, extension attributes
        /// and DateTimeOffset values, or else set by reflection. The body is logged with passwords
        /// masked and sent to the user's object id. Failures are logged and rethrown to
        /// UpdateUserPropertyAsync.
        /// </summary>
        private async Task<bool> UpdateUser(Employee employee, string userPrincipalName, string propertyName, object propertyValue, string entraUserPropertyName)
        {
            if (string.IsNullOrWhiteSpace(employee.EmployeeId))
            {
                return false;
            }
            
            try
            {
                // A new, empty User object is used for every call, so a request carries only the
                // one property set below and no other values.
                User requestBody = new User();
                var userType = requestBody.GetType();
                // entraUserPropertyName must name a public property of the Graph User type for the
                // generic branches to set anything; the lookup is case-sensitive and returns null
                // when no property matches.
                var requestProperty = userType.GetProperty(entraUserPropertyName);

                if (propertyName == "businessPhones")
                {
                    // A comma-separated string becomes the business phones list without trimming.
                    // Example: "555-0100, 555-0101" yields "555-0100" and " 555-0101", the second
                    // one with a leading space.
                    requestBody.BusinessPhones = ((string)propertyValue).Split(',').ToList();
                }
                else if (entraUserPropertyName == "Password")
                {
                    // Password writes never force a change at next sign-in, whatever the
                    // insert-time setting was.
                    requestBody.PasswordProfile = new PasswordProfile
                    {
                        Password = propertyValue.ToString(),
                        ForceChangePasswordNextSignIn = false
                    };
                }

                else if (propertyName.StartsWith("extensionAttribute", StringComparison.OrdinalIgnoreCase))
                {
                    // SKIP for hybrid users
                    if ((employee?.User as EntraUser)?.onPremisesSyncEnabled == true)
                    {
                        // Extension attributes are skipped for users synced from on-premises;
                        // returning true makes the caller record the change even though nothing
                        // was sent to Graph.
                        Logger.EmployeeLogVerbose(employee.EmployeeId, $"User {userPrincipalName} is hybrid (OnPremisesSyncEnabled=true); skipping write to {propertyName}.");
                        return true;
                    }

                    // Ensure container exists
                    if (requestBody.OnPremisesExtensionAttributes == null)
                        requestBody.OnPremisesExtensionAttributes = new OnPremisesExtensionAttributes();

                    // Extract "1".."15" from propertyName
                    var suffix = new string(propertyName.Where(char.IsDigit).ToArray());
                    // All digits in the name form the suffix, and the property lookup ignores
                    // case. Example: extensionAttribute7 maps to ExtensionAttribute7. A name with
                    // no digits, or with a number outside 1 to 15 such as extensionAttribute16,
                    // finds no property and throws.
                    var prop = typeof(OnPremisesExtensionAttributes)
                        .GetProperty("ExtensionAttribute" + suffix, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);

                    if (prop == null)
                        throw new ArgumentException($"'{propertyName}' is not a valid extension attribute name (1..15).");

                    // These are strings in Graph SDK (1024-char limit each)
                    prop.SetValue(requestBody.OnPremisesExtensionAttributes, propertyValue?.ToString());
                }
                else if (requestProperty?.PropertyType == typeof(DateTimeOffset?))
                {
                    // The value must be a boxed DateTime. Its Kind is relabeled as UTC without
                    // converting the clock time, so a time of 14:30 with Unspecified kind is sent
                    // as 14:30+00:00.
                    DateTimeOffset time = DateTime.SpecifyKind((DateTime)propertyValue, DateTimeKind.Utc);
                    requestProperty.SetValue(requestBody, time);
                }
                else if (requestProperty != null)
                {
                    // The value is assigned as it is; its runtime type must match the Graph
                    // property's type, or SetValue throws ArgumentException.
                    requestProperty.SetValue(requestBody, propertyValue);
                }

                // Need to parse object for inner classes to correct represent the object in the trace log
                // ToString basically tosses everything to the console 
                string jsonString;

                // Extension attribute updates are logged through an anonymous object listing all
                // fifteen attributes, with null ones omitted from the JSON. All other updates
                // serialize the whole request body.
                if (requestBody.OnPremisesExtensionAttributes != null)
                {
                    jsonString = JsonConvert.SerializeObject(new
                    {
                        onPremisesExtensionAttributes = new
                        {
                            extensionAttribute1 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute1,
                            extensionAttribute2 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute2,
                            extensionAttribute3 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute3,
                            extensionAttribute4 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute4,
                            extensionAttribute5 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute5,
                            extensionAttribute6 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute6,
                            extensionAttribute7 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute7,
                            extensionAttribute8 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute8,
                            extensionAttribute9 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute9,
                            extensionAttribute10 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute10,
                            extensionAttribute11 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute11,
                            extensionAttribute12 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute12,
                            extensionAttribute13 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute13,
                            extensionAttribute14 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute14,
                            extensionAttribute15 = requestBody.OnPremisesExtensionAttributes.ExtensionAttribute15
                        }
                    }, new JsonSerializerSettings
                    {
                        NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                    });
                }
                else
                {
                    // The password is masked only for serialization and restored straight
                    // afterward, so the PATCH still carries the real value.
                    string password = requestBody.PasswordProfile?.Password;
                    if (password != null && !Environment.ShowUserPasswordInLogs)
                    {
                        requestBody.PasswordProfile.Password = "<password>";
                    }
                    jsonString = JsonConvert.SerializeObject(requestBody, new JsonSerializerSettings
                    {
                        NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                    });
                    if (password != null)
                    {
                        requestBody.PasswordProfile.Password = password;
                    }
                }

                Logger.EmployeeLogVerbose(employee.EmployeeId, jsonString); 

                Logger.EmployeeLogVerbose(employee.EmployeeId, "Update user - GraphServiceClient.Users['{user-id}'].PatchAsync();");
                // The PATCH targets the stored object id, so this call needs a prior insert or
                // some other step that has filled in EntraObjectId.
                await GraphServiceClient
                   .Users[employee.EntraUser.EntraObjectId]
                   .PatchAsync(requestBody);
            }
            catch (Exception ex)
            {
                Logger.EmployeeLogError(employee.EmployeeId, "An error occurred while updating the Entra graph users API, employeeId = " + employee.EmployeeId, ex);
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Sets or clears the user's manager reference. A blank manager UPN deletes the reference;
        /// otherwise a PUT points it at the manager's user. Failures are logged and rethrown, so
        /// the property pass ends with the manager mapping named as the last property.
        /// </summary>
        private async Task<bool> UpdateUserManager(Employee employee, string userPrincipalName, string managerUserPrincipalName)
        {
            if (string.IsNullOrWhiteSpace(employee.EmployeeId))
            {
                return false;
            }
            try
            {
                // Null, empty and whitespace-only manager UPNs are all treated as "remove the
                // manager".
                if (string.IsNullOrWhiteSpace(managerUserPrincipalName))
                {
                    await GraphServiceClient
                       .Users[employee.EntraUser.EntraObjectId]
                       .Manager
                       .Ref
                       .DeleteAsync();
                    Logger.EmployeeLogVerbose(employee.EmployeeId, $"Cleared manager for user '{userPrincipalName}'.");
                }
                else
                {
                    // The manager is identified by UPN inside a fixed graph.microsoft.com users
                    // URL, while the user being changed is addressed by its stored object id.
                    var requestBody = new ReferenceUpdate
                    {
                        OdataId = "https://graph.microsoft.com/v1.0/users/" + managerUserPrincipalName
                    };

                    var jsonString = JsonConvert.SerializeObject(requestBody, new JsonSerializerSettings
                    {
                        NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                    });
                    Logger.EmployeeLogVerbose(employee.EmployeeId, jsonString);

                    await GraphServiceClient
                       .Users[employee.EntraUser.EntraObjectId]
                       .Manager
                       .Ref
                       .PutAsync(requestBody);

                    Logger.EmployeeLogVerbose(employee.EmployeeId, $"Set user manager - GraphServiceClient.Users['{{user-id}}'].Manager.Ref.PutAsync();");
                }
            }
            catch (Exception ex)
            {
                Logger.EmployeeLogError(employee.EmployeeId, "An error occurred while updating the Entra graph users API, employeeId = " + employee.EmployeeId, ex);
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Removes the user's manager reference by object id. Failures are logged and rethrown, and
        /// it returns false without a call when EmployeeId is blank.
        /// </summary>
        private async Task<bool> DeleteUserManager(Employee employee, string userPrincipalName)
        {
            if (string.IsNullOrWhiteSpace(employee.EmployeeId))
            {
                return false;
            }

            try
            {
                await GraphServiceClient
                   .Users[employee.EntraUser.EntraObjectId]
                   .Manager
                   .Ref
                   .DeleteAsync();

                Logger.EmployeeLogVerbose(employee.EmployeeId, $"Delete user manager - GraphServiceClient.Users['{{user-id}}'].Manager.Ref.DeleteAsync();");
            }
            catch (Exception ex)
            {
                Logger.EmployeeLogError(employee.EmployeeId, "An error occurred while deleting the user managerusing the Entra graph users API, employeeId = " + employee.EmployeeId, ex);
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Invalidates the user's refresh tokens and session cookies through Graph's
        /// revokeSignInSessions action. Failures are logged and rethrown to the property pass.
        /// </summary>
        private async Task<bool> RevokeUserSessions(Employee employee, string userPrincipalName)
        {
            if (string.IsNullOrWhiteSpace(employee.EmployeeId))
            {
                return false;
            }

            try
            {
                await GraphServiceClient
                   .Users[employee.EntraUser.EntraObjectId]
                   .RevokeSignInSessions
                   .PostAsRevokeSignInSessionsPostResponseAsync();

                Logger.EmployeeLogVerbose(employee.EmployeeId, $"Revoking user sessions - GraphServiceClient.Users['{{user-id}}'].RevokeSignInSessions.PostAsRevokeSignInSessionsPostResponseAsync();");
            }
            catch (Exception ex)
            {
                Logger.EmployeeLogError(employee.EmployeeId, "An error occurred while revoking the Entra graph user sign-in sessions, employeeId = " + employee.EmployeeId, ex);
                throw ex;
            }

            return true;
        }
        #endregion

        #region Process group mappings

        /// <summary>
        /// Reconciles Entra group memberships with the evaluated group mappings. Each mapping's
        /// IsMember result drives the action: null leaves the membership alone, true adds the user
        /// if missing, and false removes the user unless the mapping is add-only. Two control flags
        /// can override everything: one skips all groups, the other removes the user from every
        /// group it currently belongs to.
        /// </summary>
        private async Task<bool> ProcessGroupMappingsAsync(Employee employee, EntraUser currentUser, EntraUser updateUser, BindingList<Mapping> mappings)
        {
            string groupName = string.Empty;
            try
            {
                // Get the current group's property from the TALMENEX user (target user) object
                
                Dictionary<string, Group> currentGroups = new Dictionary<string, Group>();
                // Current groups are keyed by group id. When currentUser is null, the new empty
                // dictionary means no current memberships; on insert they are whatever the fresh
                // EntraUser holds.
                if (currentUser != null)
                {
                    currentGroups = currentUser.Groups;
                }

                // Determine whether the group mappings should be processed
                if (updateUser.IgnoreGroupMappings == true)
                {
                    // Ignore Group Mappings takes precedence over Remove from All Groups, because
                    // it is checked first.
                    Logger.EmployeeLogInfo(employee.EmployeeId, $"All group mappings will be ignored/skipped because Ignore Group Mappings is true");
                    return true;
                }
                else if (updateUser.RemoveFromAllGroups == true)
                {

                    // Determine if the group mapping exists in the processLayout, if it has been found in TALMENEX, or needs to be added
                    Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The user is set to be removed from all groups. No other group mappings will be processed.");
                    
                    // Removal walks the current memberships, not the mappings, so it also leaves
                    // groups that no mapping mentions. Each removal is attempted separately, so
                    // one failing group does not stop the rest.
                    foreach (KeyValuePair<string, Group> currentGroup in currentGroups)
                    {
                        try
                        {
                            // The user should not be a member of the group (the group mapping evaluated to null or false) and the user is currently a member of the group (remove user from group)
                            RemoveUserFromGroupAsync(updateUser.Employee, currentGroup.Value.Name, currentGroup.Key).Wait();
                            // The count is raised once the blocking removal call returns without
                            // throwing.
                            employee.UpdatesCount++;
                        }
                        catch (Exception ex)
                        {
                            Logger.EmployeeLogError(updateUser.Employee.EmployeeId, $"The user could not be removed from the group {currentGroup}", ex);
                        }
                    }
                    return true;
                }
                else
                {
                    // The two control mappings are excluded by their display names, so every other
                    // Group mapping is reconciled by its GroupId.
                    foreach (Mapping groupMapping in mappings.Where(x => x.Name != "Remove from All Groups" && x.Name != "Ignore Group Mappings"))
                    {
                        groupName = groupMapping.Name;

                        Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"Processing the {groupName} group mapping");

                        // Check if the user is currently a member of the group
                        bool isCurrentGroupMembership = false;
                        // Membership is matched on group id, so renaming a group does not affect
                        // the result.
                        foreach (KeyValuePair<string, Group> currentGroup in currentGroups)
                        {
                            if (currentGroup.Key == groupMapping.GroupId)
                            {
                                isCurrentGroupMembership = true;
                                break;
                            }
                        }

                        // Determine if the group mapping exists in the updateUser, it it has been found in TALMENEX, or needs to be added
                        bool? isGroupMembership = updateUser.Groups.Where(x => x.Key == groupMapping.GroupId).FirstOrDefault().Value.IsMember;
                        // The desired state is read from the update user's Groups entry for this
                        // GroupId, and null means the mapping chose not to touch this group.
                        if (isGroupMembership == null)
                        {
                            // Group mapping is set to be ignored
                            Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The {groupName} group mapping is set to be ignored. The users group membership will not be changed.");
                            continue;
                        }
                        else if (isGroupMembership == true)
                        {
                            // The user should be a member of the group (the group mapping evaluated to true)
                            Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The user should be a member of the {groupName} group.");

                            // The user is added only when not already a member, so running the
                            // same mappings again makes no further Graph calls.
                            if (isCurrentGroupMembership == false)
                            {
                                // The user is not currently a member of the group (add user to group)
                                bool isSuccess = await AddUserToGroupAsync(updateUser.Employee, groupName, groupMapping.GroupId, currentUser.userPrincipalName);

                                if (isSuccess)
                                {
                                    employee.UpdatesCount++;
                                }
                            }
                            else
                            {
                                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The user is already a member of the {groupName} group (no action taken).");
                            }
                        }
                        else if (isGroupMembership == false && groupMapping.GroupAddOnly == false)
                        {
                            // The user should not be a member of the group (the group mapping evaluated to null or false) and the group is not add only
                            Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The user should not be a member of the {groupName} group.");

                            // Removal only happens for current members; a false mapping for a
                            // group the user is not in does nothing.
                            if (isCurrentGroupMembership == true)
                            {
                                // The user is currently a member of the group (remove user from group)
                                try
                                {
                                    // The mapping's own name and group id identify the group for
                                    // the removal call and for the recorded change.
                                    RemoveUserFromGroupAsync(updateUser.Employee, groupMapping.Name, groupMapping.GroupId).Wait();
                                    employee.UpdatesCount++;
                                }
                                catch (Exception ex)
                                {
                                    Logger.EmployeeLogError(updateUser.Employee.EmployeeId, $"The user could not be removed from the group {groupName}", ex);
                                }
                            }
                            else
                            {
                                Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The user is not a member of the {groupName} group (no action taken).");
                            }
                        }
                        else if (isGroupMembership == false && groupMapping.GroupAddOnly == true)
                        {
                            // The user should not be a member of the group (the group mapping evaluated to null or false), but the group is add only
                            Logger.EmployeeLogVerbose(updateUser.Employee.EmployeeId, $"The user should not be a member of the {groupName} group, but the group mapping is set to Add Only - do not remove users from this group (no action taken).");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.EmployeeLogError(updateUser.Employee.EmployeeId, $"An error occurred while trying to update the users groups, the last group being processed was {groupName}", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the user to a group by posting a member reference built from the stored object id.
        /// Unlike the other Graph helpers, a failure is logged here and returns false instead of
        /// being rethrown, so the group loop carries on with the next mapping.
        /// </summary>
        private async Task<bool> AddUserToGroupAsync(Employee employee, string groupName, string groupId, string userPrincipalName)
        {
            if (string.IsNullOrWhiteSpace(employee.EmployeeId))
            {
                return false;
            }

            try
            {
                // The member reference uses the user's object id in a fixed graph.microsoft.com
                // users URL.
                var requestBody = new ReferenceCreate
                {
                    OdataId = "https://graph.microsoft.com/v1.0/users/" + employee.EntraUser.EntraObjectId
                };

                var jsonString = JsonConvert.SerializeObject(requestBody, new JsonSerializerSettings
                {
                    NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                });
                Logger.EmployeeLogVerbose(employee.EmployeeId, jsonString);

                Logger.EmployeeLogVerbose(employee.EmployeeId, "Add user to group - GraphServiceClient.Groups[groupId].Members.Ref.PostAsync;");
                await GraphServiceClient
                   .Groups[groupId]
                   .Members
                   .Ref
                   .PostAsync(requestBody);


                // The group change is recorded on the employee and in ProcessLogger only after the
                // POST returns without an exception.
                employee.AddGroupChange(groupName, groupId, null, true);


                ProcessLogger.AddEmployeeChange(employee.EmployeeId, groupName, "group", groupId, null, "added");

            }
            catch (Exception ex)
            {
              
                Logger.EmployeeLogError(employee.EmployeeId, "The user could not be added to the group " + groupName, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes the user from a group by deleting the member reference keyed by the stored
        /// object id. Failures are logged here and not rethrown, and the method returns true once
        /// EmployeeId is present.
        /// </summary>
        private async Task<bool> RemoveUserFromGroupAsync(Employee employee, string groupName, string groupId)
        {
            if (string.IsNullOrWhiteSpace(employee.EmployeeId))
            {
                return false;
            }

            try
            {
                Logger.EmployeeLogVerbose(employee.EmployeeId, "Remove user from group - GraphServiceClient.Groups[groupId].Members[userPrincipalName].Ref.DeleteAsync;");
                // The member entry is addressed by the user's object id within the group; the
                // group name is used only for logging and for the recorded change.
                await GraphServiceClient
                   .Groups[groupId]
                   .Members[employee.EntraUser.EntraObjectId]
                   .Ref
                   .DeleteAsync();

                employee.AddGroupChange(groupName, groupId, null, false);
                

                ProcessLogger.AddEmployeeChange(employee.EmployeeId, groupName, "group", groupId, null, "removed");

            }
            catch (Exception ex)
            {
                
                // The caller's own catch blocks do not receive Graph errors from this removal,
                // because they are handled here; the change records above are skipped when the
                // call fails.
                Logger.EmployeeLogError(employee.EmployeeId, "The user could not be removed from the group " + groupName, ex);
            }
            return true;
        }

        #endregion

    }
}
