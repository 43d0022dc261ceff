/*
 * Creates and updates an employee's Active Directory user through System.DirectoryServices.
 * InsertUserAsync takes the first free identity, creates the entry disabled and records the new
 * names on the current ADUser, then runs the attribute and group passes that UpdateUser also runs.
 * The attribute pass finds mapped properties by reflection and sends each one to a move, a rename,
 * a manager lookup, a TALMENEX write-back or a checked plain write. Those writes share one user
 * entry held in a field, which is closed when the pass ends, before a move or rename and after a
 * failed write. Group mappings then add or remove the user's DN in each group's member attribute.
 */
using RenreLin.Graph;
using RenreLin.Helpers;
using RenreLin.IService;
using RenreLin.Logging;
using RenreLin.Models;
using RenreLin.Models.Source;
using RenreLin.Models.Target;
using RenreLin.Models.Target.AD;
using RenreLin.TALMENEXService.Pro;
using RenreLin.TALMENEXService.Ready;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Employee = RenreLin.Models.Employee;
using Environment = RenreLin.Models.Environment;
using Group = RenreLin.Models.Target.Group;
using Identity = RenreLin.Models.Identity;

namespace RenreLin.ADService
{
    /// <summary>
    /// Writes an employee's user into Active Directory: creates the user (or contact) in its mapped
    /// container, then writes the mapped attributes, the account state, container, name, manager and
    /// group memberships. Every value is written as a string, which both ADSI and Mono can send.
    /// </summary>
    public class ADWriterService : ITargetWriterService
    {
        #region Properties
        public Environment Environment { get; set; }
        /// <summary>
        /// Supplies the domain path, bind credentials and UseSSL flag for every entry this class
        /// opens, and the container list used to resolve mapped containers.
        /// </summary>
        public TargetInfo TargetInfo { get; set; }
        public SourceInfo SourceInfo { get; set; }
        public Logger Logger { get; set; }
        #endregion

        // userAccountControl flags: account disabled, normal user account, password never expires.
        internal const int AccountDisable = 0x2;
        /// <summary>
        /// Combined with the other two flags when a user is created, and used as the starting value
        /// when an entry has no userAccountControl.
        /// </summary>
        private const int NormalAccount = 0x200;
        internal const int DontExpirePassword = 0x10000;

        // The user's entry, opened once for all the attribute writes of ProcessUserProperties.
        private DirectoryEntry userEntry;

        #region Constructor
        /// <summary>
        /// TargetInfo and SourceInfo are read from the environment once here, so the environment
        /// must not be null, and a later reassignment of its TargetInfo or SourceInfo is not seen
        /// by these properties.
        /// </summary>
        public ADWriterService(Environment environment, Logger logger)
        {
            Environment = environment;
            TargetInfo = Environment.TargetInfo;
            SourceInfo = Environment.SourceInfo;
            Logger = logger;
        }
        #endregion

        #region Insert and update users in Active Directory
        /// <summary>
        /// Creates the user (or a contact when AccountType is "Contact") in the mapped container with the
        /// first identity whose cn is free there and whose sAMAccountName and userPrincipalName are free
        /// in the domain. The account starts disabled; the Enable Account mapping then sets its state.
        /// </summary>
        public async Task<bool> InsertUserAsync(Employee employee, BindingList<Mapping> mappings)
        {
            // The casts here and below sit outside the try, so an insert user that is not an
            // ADInsertUser, or a user that is not an ADUser, throws to the caller instead of
            // returning false.
            ADInsertUser insertUser = (ADInsertUser)employee.InsertUser;

            // Without an existing user, a new Users list with one empty ADUser is set, so that
            // there is an object to record the created identity and attribute values on.
            if (employee.User == null)
            {
                employee.Users = new List<IUser>();
                employee.Users.Add(new ADUser(this.Environment.SourceType));
            }
            ADUser currentUser = (ADUser)employee.User;

            Logger.EmployeeLogInfo(employee.EmployeeId, $"Starting the Insert process for {insertUser.Employee.FullName}");

            try
            {
                // A null identity list means the identity expressions produced nothing; an empty
                // list instead falls through the loop to the unique-identity error below.
                if (insertUser.Identity == null)
                {
                    Logger.EmployeeLogError(employee.EmployeeId, "The user can not be created because an identity expression did not generate any identity values");
                    return false;
                }

                // The mapped container is matched against the containers loaded for this logging
                // session; null means no match, and the insert stops before anything is written.
                ContainerHelper.ContainerInfo container = ContainerHelper.ResolveContainer(ContainerHelper.GetContainersForRun(TargetInfo, Logger.SessionId), insertUser.Container);
                if (container == null)
                {
                    Logger.EmployeeLogError(employee.EmployeeId, $"The user can not be created because the container {insertUser.Container} could not be found");
                    return false;
                }

                // The comparison is exact and case-sensitive, so any other AccountType, including
                // "contact", creates a user.
                bool isContact = insertUser.AccountType == "Contact";
                bool userCreated = false;
                int identityNumber = 0;

                // Identities are tried in order and the first free one wins; identityNumber is 1-based.
                foreach (Identity identity in insertUser.Identity)
                {
                    // Counted before the in-use check, so skipped identities still take a number:
                    // if the first two are taken, the third one used records "3" as
                    // UserLogonNameNumber.
                    identityNumber++;

                    string commonName = identity.CNOrDefault;
                    string sAMAccountName = identity.SAMAccountNameOrDefault;
                    // The suffix is appended with no separator, so any separator must already be
                    // part of the suffix.
                    string userPrincipalName = identity.UserPrincipalName + insertUser.userPrincipalNameSuffix;

                    // Passing null for a contact drops the logon-name clauses from the search in
                    // IsIdentityInUse, which leaves only the cn check in the container.
                    if (IsIdentityInUse(container, commonName, isContact ? null : sAMAccountName, isContact ? null : userPrincipalName))
                    {
                        Logger.EmployeeLogInfo(employee.EmployeeId, $"Identity cn={commonName}, sAMAccountName={sAMAccountName}, userPrincipalName={userPrincipalName} has already been used by another user and can't be used. The next defined Identity will be used.");
                        continue;
                    }

                    Logger.EmployeeLogVerbose(employee.EmployeeId, $"Adding {(isContact ? "contact" : "user")} {commonName} to {container.DistinguishedName}");
                    // The parent container and the new child are both disposed once the commit
                    // ends; the RDN value is escaped so that a cn such as "A, B" does not split
                    // the DN.
                    using (DirectoryEntry parent = ContainerHelper.BindContainer(TargetInfo, container))
                    using (DirectoryEntry newEntry = parent.Children.Add("CN=" + EscapeDnValue(commonName), isContact ? "contact" : "user"))
                    {
                        // Mono's Children.Add leaves the class out of the new entry.
                        if (newEntry.Properties["objectClass"].Count == 0)
                        {
                            newEntry.Properties["objectClass"].Value = isContact ? "contact" : "user";
                        }
                        newEntry.Properties["cn"].Value = commonName;
                        if (!isContact)
                        {
                            // For example, without never-expires this gives 0x200 | 0x2 = 0x202
                            // (514); with it, 0x10202 (66050). The Enable Account mapping later
                            // clears or keeps the 0x2 bit.
                            int userAccountControl = NormalAccount | AccountDisable | (insertUser.passwordNeverExpires == true ? DontExpirePassword : 0);
                            newEntry.Properties["sAMAccountName"].Value = sAMAccountName;
                            newEntry.Properties["userPrincipalName"].Value = userPrincipalName;
                            newEntry.Properties["userAccountControl"].Value = userAccountControl.ToString();
                            if (!string.IsNullOrEmpty(insertUser.password))
                            {
                                // userPassword is a plain string, which Mono can send (SetPassword and
                                // binary unicodePwd values are not available there).
                                newEntry.Properties["userPassword"].Value = insertUser.password;
                            }
                            if (insertUser.UserMustChangePasswordAtNextLogon)
                            {
                                // A pwdLastSet of 0 is the directory's marker that the password
                                // must be changed at the next logon.
                                newEntry.Properties["pwdLastSet"].Value = "0";
                            }
                        }
                        // The object is created only by this commit; if it throws, the catch below
                        // logs the error and returns false without trying the next identity.
                        newEntry.CommitChanges();
                    }

                    // From here on the entry exists, so the names are recorded as changes from
                    // nothing (null) to their new values, both on the employee and in the process
                    // log.
                    employee.Inserted = true;
                    Logger.EmployeeLogInfo(employee.EmployeeId, $"Inserted {(isContact ? "contact" : "user")} {commonName}");
                    employee.AddAttributeChange("Common Name", "cn", null, commonName);
                    ProcessLogger.AddEmployeeChange(employee.EmployeeId, "Common Name", "property", "cn", null, commonName);
                    if (!isContact)
                    {
                        employee.AddAttributeChange("User Logon Name - User Principal Name", "userPrincipalName", null, userPrincipalName);
                        employee.AddAttributeChange("User Logon Name - SAM Account Name", "sAMAccountName", null, sAMAccountName);
                        ProcessLogger.SetEmployeeUPN(employee.EmployeeId, userPrincipalName);
                        ProcessLogger.AddEmployeeChange(employee.EmployeeId, "SAM Account Name", "property", "sAMAccountName", null, sAMAccountName);
                    }

                    // Add new user info to employee's current values
                    currentUser.IsContact = isContact;
                    // The attribute pass compares the commonName mapping against this value to
                    // decide whether to rename on a later update.
                    currentUser.commonName = commonName;
                    // Built exactly as the entry was created; this is the DN that GetUserEntry,
                    // group membership changes and later moves or renames start from.
                    currentUser.distinguishedName = "CN=" + EscapeDnValue(commonName) + "," + container.DistinguishedName;
                    // Container keeps the mapped path form, which MoveUser compares
                    // case-insensitively with the next mapped container.
                    currentUser.Container = container.Path;
                    currentUser.sAMAccountName = isContact ? null : sAMAccountName;
                    currentUser.userPrincipalName = isContact ? null : userPrincipalName;
                    currentUser.userPrincipalNameSuffix = insertUser.userPrincipalNameSuffix;
                    currentUser.UserLogonNameNumber = identityNumber.ToString();
                    // Local time taken here, not read back from the directory.
                    currentUser.whenCreated = DateTime.Now;
                    // Set before the attribute pass, whose insert-time re-evaluation covers
                    // expressions that mention User.password.
                    currentUser.password = insertUser.password;

                    Logger.EmployeeLogVerbose(employee.EmployeeId, $"Identity expression number {identityNumber} has been used");
                    userCreated = true;
                    // The first successful identity ends the loop; userCreated tells the check
                    // below whether any identity was free.
                    break;
                }

                // Reached when every identity was in use or the identity list was empty.
                if (!userCreated)
                {
                    Logger.EmployeeLogError(employee.EmployeeId, "The user can not be created because a unique identity could not be created (already in use by other users). Please define additional identities.");
                    return false;
                }

                // Set user properties
                ProcessUserProperties(employee, currentUser, insertUser, mappings, true);

                // Process group mappings
                ProcessGroupMappings(employee, currentUser, insertUser, new BindingList<Mapping>(mappings.Where(x => x.LDAPAttribute == "Group").ToList()));
            }
            catch (Exception ex)
            {
                // Any exception after the casts, including one from Children.Add or CommitChanges,
                // ends the insert here with false.
                Logger.EmployeeLogError(employee.EmployeeId, $"An error occurred while trying to create the user {insertUser.Employee.FullName}", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the attribute pass and then the group pass for an existing user; their results are
        /// not checked and the method always returns true, while failures are logged per employee.
        /// </summary>
        public bool UpdateUser(Employee employee, BindingList<Mapping> mappings)
        {
            // Both casts are unguarded: the employee must already hold an ADUser and an
            // ADUpdateUser.
            ADUser currentUser = (ADUser)employee.User;
            ADUpdateUser updateUser = (ADUpdateUser)employee.UpdateUser;

            Logger.EmployeeLogInfo(employee.EmployeeId, $"Starting the Update process for {updateUser.Employee.FullName}");

            // Process attribute mappings
            ProcessUserProperties(employee, currentUser, updateUser, mappings, false);

            // Process group mappings
            ProcessGroupMappings(employee, currentUser, updateUser, new BindingList<Mapping>(mappings.Where(x => x.LDAPAttribute == "Group").ToList()));

            // The closing line depends only on the warning count the logger holds for this
            // employee, so warnings counted before this call also turn it into a warning.
            if (Logger.GetEmployeeById(employee.EmployeeId).Warnings == 0)
            {
                Logger.EmployeeLogInfo(employee.EmployeeId, $"Processed {currentUser.distinguishedName}");
            }
            else
            {
                Logger.EmployeeLogWarn(employee.EmployeeId, $"Processed {currentUser.distinguishedName}, but with warnings");
            }

            return true;
        }

        /// <summary>
        /// Writes each mapped field of the user (the properties with a field Mappable attribute that
        /// apply to an insert or an update, Enable Account, and custom attributes). The container is
        /// a move and commonName a rename; the manager mapping's Auto and AutoWithClear stand for the
        /// supervisor's user.
        /// </summary>
        private bool ProcessUserProperties(Employee employee, ADUser currentUser, ADUser updateUser, BindingList<Mapping> mappings, bool isInsert)
        {
            string currentPropertyName = string.Empty;
            try
            {
                // Reflection runs over the runtime type of the update user, so properties declared
                // on a subclass are included; only properties carrying Mappable are considered.
                IEnumerable<PropertyInfo> userProperties = updateUser.GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(Mappable)));
                foreach (PropertyInfo userProperty in userProperties)
                {
                    currentPropertyName = userProperty.Name;
                    // SingleOrDefault throws if a property carries more than one Mappable.
                    Mappable mappable = userProperty.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                    // EnableAccount is the one non-field attribute type let through; every other
                    // property must be a field mapping.
                    if (mappable.AttributeType != AttributeTypes.Field && currentPropertyName != "EnableAccount")
                    {
                        continue;
                    }

                    // commonName is only set by the identity on insert, but a mapping of it renames on update.
                    if (isInsert ? !mappable.ApplyOnInsert : !mappable.ApplyOnUpdate && currentPropertyName != "commonName")
                    {
                        continue;
                    }

                    // Property names use "_" where the attribute name uses "-" (msDS_cloudExtensionAttribute1).
                    Mapping mapping = mappings.Where(x => x.LDAPAttribute == currentPropertyName.Replace("_", "-")).FirstOrDefault();
                    // A mapped property that has no mapping for its attribute is left untouched.
                    if (mapping == null)
                    {
                        continue;
                    }

                    // Field mappings used in the link are never skipped
                    if (employee.DeltaUser.IgnoreFieldMappings && !Environment.IsMappingUsedInLink(mapping))
                    {
                        Logger.EmployeeLogInfo(employee.EmployeeId, $"The {mapping.Name} field mapping will be ignored/skipped because Ignore Field Mappings is true");
                        continue;
                    }

                    Logger.EmployeeLogVerbose(employee.EmployeeId, $"Processing the {currentPropertyName} property");

                    // The directory keeps the account state in userAccountControl, read into Enabled.
                    object currentValue = currentPropertyName == "EnableAccount" ? currentUser.Enabled : userProperty.GetValue(currentUser);

                    // On insert, expressions that read the new user's names, creation time or password are
                    // evaluated again, because those values exist only once the account has been created.
                    string expression = mapping.Expression ?? string.Empty;
                    if (isInsert && (expression.Contains("User.userPrincipalName") || expression.Contains("User.UserLogonName") || expression.Contains("User.sAMAccountName") ||
                        expression.Contains("User.whenCreated") || expression.Contains("User.password")))
                    {
                        // A new GraphTransformer is made for each such mapping; the property is
                        // read only after this, so whatever it holds after the transform is what
                        // gets written.
                        new GraphTransformer(Environment, Logger).TransformMapping<Employee>(employee, mapping);
                    }
                    object value = userProperty.GetValue(updateUser);

                    // An attribute listed in MappingsToIgnore is skipped, except when the
                    // mapping's source of truth is the target directory.
                    if (updateUser.MappingsToIgnore != null && updateUser.MappingsToIgnore.Contains(mapping.LDAPAttribute) && mapping.SourceOfTruth != SourceOfTruthTypes.Target)
                    {
                        Logger.EmployeeLogVerbose(employee.EmployeeId, $"The property {currentPropertyName} is set to be ignored. The property will not be updated.");
                        continue;
                    }

                    if (mappable.IsContainerField)
                    {
                        // On insert the user was created in its container.
                        if (!isInsert && value != null && (string)value != "Ignore")
                        {
                            MoveUser(employee, currentUser, mapping, (string)value);
                        }
                        continue;
                    }

                    if (currentPropertyName == "commonName")
                    {
                        // The rename happens only for a non-blank, non-"Ignore" value that differs
                        // from the current cn by ordinal, case-sensitive comparison, so a change
                        // in letter case alone also renames.
                        if (!isInsert && !string.IsNullOrWhiteSpace((string)value) && (string)value != "Ignore" && (string)value != currentUser.commonName)
                        {
                            RenameUser(employee, currentUser, mapping, (string)value);
                        }
                        continue;
                    }

                    // Only the literal values Auto and AutoWithClear are replaced; any other
                    // value, such as a DN from the expression, is written as it is.
                    if (mapping.LDAPAttribute == "manager" && ((value as string) == "Auto" || (value as string) == "AutoWithClear"))
                    {
                        // The supervisor's known user gives the manager DN; a missing employment,
                        // supervisor or user gives null through the ?. chain.
                        string managerDistinguishedName = employee.Employment?.Supervisor?.User?.distinguishedName;
                        if (managerDistinguishedName == null && (string)value == "Auto")
                        {
                            // Without a supervisor user, Auto leaves the manager as it is and AutoWithClear clears it.
                            Logger.EmployeeLogVerbose(employee.EmployeeId, $"No matching user was found for the manager mapping. The manager attribute will not be changed");
                            continue;
                        }
                        // With AutoWithClear and no supervisor user this is null, which
                        // ProcessUserProperty clears only when the mapping allows an empty result.
                        value = managerDistinguishedName;
                    }

                    // Mail and telephone numbers whose source of truth is the directory are written back to
                    // TALMENEX; a telephone number that TALMENEX already holds goes on to the directory update.
                    if ((mapping.IsMailSourceOfTruth || mapping.IsTelephoneNumberSourceOfTruth) && mapping.SourceOfTruth == SourceOfTruthTypes.Target && !isInsert)
                    {
                        // A true result leaves the directory attribute alone; false lets the value
                        // go on to the normal write below.
                        if (WriteBackToTALMENEX(employee, updateUser, mapping, userProperties))
                        {
                            continue;
                        }
                    }

                    // Everything else goes through the common write path, with the per-property
                    // limits from Mappable and the per-mapping multi-value and result-type
                    // settings.
                    ProcessUserProperty(mapping.Name, currentPropertyName, mapping.LDAPAttribute, currentValue, employee, updateUser, isInsert, value,
                        mappable.ApplyEmptyExpressionResult, mapping.IsMultiValue, mappable.RemoveWhiteSpace, mappable.MaxLength, mapping.ExpressionResultType);
                }

                // Custom attributes are kept by attribute name, as the reader stores them.
                foreach (Mapping mapping in mappings.Where(x => x.IsCustom))
                {
                    // The dashed name is used both as the property name in logs and as the LDAP
                    // attribute that is written.
                    currentPropertyName = mapping.LDAPAttribute.Replace("_", "-");
                    object value = null;
                    object currentValue = null;
                    // TryGetValue sets null when the key is missing, and a null dictionary leaves
                    // the value null; either way the custom attribute is treated as empty.
                    updateUser.CustomAttributes?.TryGetValue(currentPropertyName, out value);
                    currentUser.CustomAttributes?.TryGetValue(currentPropertyName, out currentValue);
                    ProcessUserProperty(mapping.Name, currentPropertyName, currentPropertyName, currentValue, employee, updateUser, isInsert, value,
                        mapping.ApplyEmptyExpressionResult, mapping.IsMultiValue, mapping.RemoveWhiteSpace, mapping.MaxLength, mapping.ExpressionResultType);
                }
            }
            catch (Exception ex)
            {
                // currentPropertyName names the last property reached, so the log shows where the
                // pass stopped; the properties after it are not processed.
                Logger.EmployeeLogError(employee.EmployeeId, $"An error occurred while trying to update the user, the last property being processed was {currentPropertyName}", ex);
                return false;
            }
            finally
            {
                // Runs on every exit, so the shared entry never outlives one attribute pass.
                CloseUserEntry();
            }

            return true;
        }

        /// <summary>
        /// The steps run in a fixed order: Ignore, whitespace removal, empty handling, truncation,
        /// change check, write. Because truncation comes after whitespace removal, the length limit
        /// applies to the compacted text.
        /// </summary>
        private void ProcessUserProperty(string mappingName, string propertyName, string attributeName, object currentValue, Employee employee, ADUser updateUser,
            bool isInsert, object userDeltaValue, bool allowEmpty, bool isMultiValue, bool removeWhiteSpace, int maxLength, ExpressionResultTypes expressionResultType)
        {
            if ((userDeltaValue as string) == "Ignore")
            {
                Logger.EmployeeLogVerbose(employee.EmployeeId, $"The property {propertyName} is set to be ignored. The property will not be updated.");
                return;
            }

            // After this step the value is a string whatever it was before, so a boolean or a date
            // becomes its text form.
            if (userDeltaValue != null && removeWhiteSpace)
            {
                // Any run of whitespace is removed completely, so "Jo Ann" becomes "JoAnn".
                userDeltaValue = Regex.Replace(userDeltaValue.ToString(), @"\s+", "");
            }

            // An empty result counts as no value: it clears the attribute where that is allowed.
            if (userDeltaValue == null || string.IsNullOrEmpty(userDeltaValue.ToString()))
            {
                // The check uses ToString, so only null and the empty string count as empty; a
                // value made of spaces is kept unless whitespace removal ran first.
                if (!allowEmpty)
                {
                    Logger.EmployeeLogVerbose(employee.EmployeeId, $"The property {propertyName} is not allowed to have an empty value. The expression has resulted in an empty value and the property will not be updated");
                    return;
                }
                Logger.EmployeeLogVerbose(employee.EmployeeId, $"The property {propertyName} is allowed to have an empty value. The expression has resulted in an empty value and the property will be cleared");
                userDeltaValue = null;
            }

            // Truncate the value if it is longer than the attribute's maximum length
            if (userDeltaValue is string text && maxLength != 0 && text.Length > maxLength)
            {
                userDeltaValue = text.Substring(0, maxLength);
            }

            // A new user has nothing to clear.
            if (isInsert ? userDeltaValue != null : HasUserPropertyChanged(employee.EmployeeId, propertyName, userDeltaValue, currentValue, expressionResultType))
            {
                if (UpdateUserProperty(mappingName, employee, propertyName, attributeName, userDeltaValue, currentValue, isMultiValue))
                {
                    // Only successful writes are counted; a failed write has already been logged
                    // as an error.
                    employee.UpdatesCount++;
                }
            }
        }

        /// <summary>
        /// Returns true when the value differs. Both sides are converted to the result type first,
        /// so for example "5" and 5 count as equal for Int. A result type that is not listed is
        /// always treated as changed.
        /// </summary>
        private bool HasUserPropertyChanged(string employeeId, string propertyName, object newValue, object currentValue, ExpressionResultTypes expressionResultType)
        {
            // Convert turns null into the type's default before comparing: null matches "" for
            // String, false for Boolean, 0 for Int or Long, and DateTime.MinValue for DateTime. A
            // value that cannot be converted throws, which ends the property pass in its catch.
            bool isUnchanged = false;
            switch (expressionResultType)
            {
                case ExpressionResultTypes.String:
                    isUnchanged = Convert.ToString(newValue) == Convert.ToString(currentValue);
                    break;
                case ExpressionResultTypes.Boolean:
                    isUnchanged = Convert.ToBoolean(newValue) == Convert.ToBoolean(currentValue);
                    break;
                case ExpressionResultTypes.DateTime:
                    isUnchanged = Convert.ToDateTime(newValue) == Convert.ToDateTime(currentValue);
                    break;
                case ExpressionResultTypes.Int:
                    isUnchanged = Convert.ToInt32(newValue) == Convert.ToInt32(currentValue);
                    break;
                case ExpressionResultTypes.Long:
                    isUnchanged = Convert.ToInt64(newValue) == Convert.ToInt64(currentValue);
                    break;
            }

            if (isUnchanged)
            {
                Logger.EmployeeLogVerbose(employeeId, $"The {propertyName} attribute has not changed and will not be updated");
            }
            return !isUnchanged;
        }

        /// <summary>
        /// Writes one attribute. EnableAccount sets or clears the disabled flag of userAccountControl,
        /// ResetPassword sets userPassword, accountExpires takes the FILETIME number (never when empty),
        /// multi-valued attributes take the ';'-separated values, and no value clears the attribute.
        /// </summary>
        private bool UpdateUserProperty(string mappingName, Employee employee, string propertyName, string attributeName, object newValue, object currentValue, bool isMultiValue)
        {
            // The password is hidden from the verbose, change and information records unless the
            // environment allows it to be shown.
            bool hideValue = propertyName == "ResetPassword" && !Environment.ShowUserPasswordInLogs;
            try
            {
                Logger.EmployeeLogVerbose(employee.EmployeeId, $"Attempt to update property {propertyName} to {(hideValue ? "<password>" : newValue)}");

                // The shared entry is opened on first use from the employee's current DN and
                // reused for every later attribute write until CloseUserEntry disposes it.
                DirectoryEntry entry = userEntry ?? (userEntry = GetUserEntry(employee.User.distinguishedName));
                if (propertyName == "EnableAccount")
                {
                    // Works on the value read from the directory, not on the cached Enabled flag:
                    // 514 (0x202) becomes 512 when enabled, and 512 becomes 514 when disabled; all
                    // other bits are kept.
                    int userAccountControl = Convert.ToInt32(entry.Properties["userAccountControl"].Value ?? NormalAccount);
                    userAccountControl = (bool)newValue ? userAccountControl & ~AccountDisable : userAccountControl | AccountDisable;
                    entry.Properties["userAccountControl"].Value = userAccountControl.ToString();
                }
                else
                {
                    // ResetPassword has no attribute of its own and is written to userPassword.
                    PropertyValueCollection values = entry.Properties[propertyName == "ResetPassword" ? "userPassword" : attributeName];
                    // The existing values are cleared first, so the write replaces the attribute;
                    // when the conversion yields no strings, the commit removes it.
                    values.Clear();
                    foreach (string value in ToLdapStrings(attributeName, newValue, isMultiValue))
                    {
                        values.Add(value);
                    }
                }
                // There is one commit per attribute, so an attribute the directory refuses does
                // not undo the ones already written.
                entry.CommitChanges();

                employee.AddAttributeChange(mappingName, propertyName, currentValue, hideValue ? "<password>" : newValue);
                ProcessLogger.AddEmployeeChange(employee.EmployeeId, mappingName, "property", propertyName, currentValue, hideValue ? "<password>" : newValue);

                // The user object in memory is updated to match what was written.
                if (propertyName == "ResetPassword")
                {
                    ((ADUser)employee.User).password = (string)newValue;
                    ((ADUser)employee.User).ResetPassword = (string)newValue;
                }
                if (propertyName == "EnableAccount")
                {
                    ((ADUser)employee.User).Enabled = (bool)newValue;
                    // Disabled is only ever set to true here; enabling an account leaves the
                    // employee's Disabled flag as it was.
                    if (!(bool)newValue)
                    {
                        employee.Disabled = true;
                    }
                }

                // In Information mode, or for a hidden password, the value is left out of the
                // information line.
                if (Logger.LoggingMode == "Information" || hideValue)
                {
                    Logger.EmployeeLogInfo(employee.EmployeeId, $"The {propertyName} property has been updated");
                }
                else
                {
                    Logger.EmployeeLogInfo(employee.EmployeeId, $"The {propertyName} property has been updated to {newValue}");
                }
            }
            catch (Exception ex)
            {
                Logger.EmployeeLogError(employee.EmployeeId, $"The {propertyName} property could not be updated", ex);
                // The entry still holds the value that was refused; later writes start from a new one.
                CloseUserEntry();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The directory form of a value: booleans as TRUE/FALSE, accountExpires as a FILETIME number
        /// (9223372036854775807, never, for no date), other dates as generalized time, multi-valued
        /// text split at ';'. No value gives no strings.
        /// </summary>
        private static IEnumerable<string> ToLdapStrings(string attributeName, object value, bool isMultiValue)
        {
            // This is checked before the null test, so a null accountExpires becomes the
            // never-expires value rather than a clear; a non-null value must be a DateTime, or the
            // cast throws.
            if (attributeName == "accountExpires")
            {
                // ToFileTime converts the date to UTC and counts 100-nanosecond intervals from the
                // FILETIME epoch.
                return new[] { value == null ? long.MaxValue.ToString() : ((DateTime)value).ToFileTime().ToString() };
            }
            if (value == null)
            {
                return new string[0];
            }
            // A boolean is written in the uppercase form that LDAP uses for Boolean syntax.
            if (value is bool flag)
            {
                return new[] { flag ? "TRUE" : "FALSE" };
            }
            if (value is DateTime date)
            {
                // Converted to UTC first, then formatted as yyyyMMddHHmmss.0Z.
                return new[] { date.ToUniversalTime().ToString("yyyyMMddHHmmss.0'Z'") };
            }
            if (isMultiValue)
            {
                // For example, "a; b;;c" gives a, b and c: parts are trimmed and empty ones
                // dropped, so a value made only of separators clears the attribute.
                return value.ToString().Split(';').Select(x => x.Trim()).Where(x => x.Length > 0);
            }
            // Anything else is sent as its ToString form in a single value.
            return new[] { value.ToString() };
        }

        /// <summary>
        /// Moves the user when the mapped container differs from its current one; a mapped container
        /// that does not exist is reported and the user stays.
        /// </summary>
        private void MoveUser(Employee employee, ADUser currentUser, Mapping mapping, string containerPath)
        {
            // Paths are compared case-insensitively, so a mapped path that differs only in letter
            // case does not move the user.
            if (string.Equals(currentUser.Container, containerPath, StringComparison.OrdinalIgnoreCase))
            {
                Logger.EmployeeLogVerbose(employee.EmployeeId, $"The user is already in the container {containerPath} (no action taken).");
                return;
            }

            try
            {
                // Resolved the same way as on insert, against the containers loaded for this
                // session.
                ContainerHelper.ContainerInfo container = ContainerHelper.ResolveContainer(ContainerHelper.GetContainersForRun(TargetInfo, Logger.SessionId), containerPath);
                if (container == null)
                {
                    Logger.EmployeeLogWarn(employee.EmployeeId, $"The container {containerPath} could not be found. The user will not be moved.");
                    return;
                }

                // The shared attribute entry is disposed before the move because it is bound to
                // the old DN.
                CloseUserEntry();
                using (DirectoryEntry entry = GetUserEntry(currentUser.distinguishedName))
                using (DirectoryEntry parent = ContainerHelper.BindContainer(TargetInfo, container))
                {
                    // MoveTo places the entry under the bound parent; both entries are disposed
                    // when the using blocks end.
                    entry.MoveTo(parent);
                }

                employee.UpdatesCount++;
                employee.AddAttributeChange(mapping.Name, "Container", currentUser.Container, container.Path);
                ProcessLogger.AddEmployeeChange(employee.EmployeeId, mapping.Name, "property", "Container", currentUser.Container, container.Path);
                Logger.EmployeeLogInfo(employee.EmployeeId, $"The user has been moved from {currentUser.Container} to {container.Path}");

                // The new DN keeps the user's RDN, taken as element 0 of the split, under the new
                // container's DN: CN=User1,OU=Sales,DC=corp,DC=com moved to
                // OU=Staff,DC=corp,DC=com gives CN=User1,OU=Staff,DC=corp,DC=com.
                currentUser.distinguishedName = ContainerHelper.SplitDistinguishedName(currentUser.distinguishedName)[0] + "," + container.DistinguishedName;
                currentUser.Container = container.Path;
            }
            catch (Exception ex)
            {
                // A failed move is logged but not counted, and the cached DN and container stay as
                // they were.
                Logger.EmployeeLogError(employee.EmployeeId, $"The user could not be moved to the container {containerPath}", ex);
            }
        }

        /// <summary>
        /// Renames the user (its cn, the first part of its distinguished name).
        /// </summary>
        private void RenameUser(Employee employee, ADUser currentUser, Mapping mapping, string commonName)
        {
            try
            {
                // As for a move, the shared entry is disposed first because the DN is about to
                // change.
                CloseUserEntry();
                using (DirectoryEntry entry = GetUserEntry(currentUser.distinguishedName))
                {
                    // Rename takes the full new RDN, so the escaped cn gets its CN= prefix.
                    entry.Rename("CN=" + EscapeDnValue(commonName));
                }

                employee.UpdatesCount++;
                employee.AddAttributeChange(mapping.Name, "cn", currentUser.commonName, commonName);
                ProcessLogger.AddEmployeeChange(employee.EmployeeId, mapping.Name, "property", "cn", currentUser.commonName, commonName);
                Logger.EmployeeLogInfo(employee.EmployeeId, $"The user has been renamed from {currentUser.commonName} to {commonName}");

                // The parent part of the old DN is kept and only the RDN is replaced, matching the
                // rename in the directory.
                currentUser.distinguishedName = "CN=" + EscapeDnValue(commonName) + "," + ContainerHelper.GetParentDistinguishedName(currentUser.distinguishedName);
                currentUser.commonName = commonName;
            }
            catch (Exception ex)
            {
                // On failure the cached cn and DN are left unchanged, so the in-memory user still
                // matches the directory.
                Logger.EmployeeLogError(employee.EmployeeId, $"The user could not be renamed to {commonName}", ex);
            }
        }
        #endregion

        #region Write-back to TALMENEX
        /// <summary>
        /// Writes the directory's mail or telephone number back to the TALMENEX field that the mapping's
        /// conditional source-of-truth property names (Ignore skips it), when the two differ. Returns true
        /// when the directory attribute must not be written: always for mail, and for a telephone number
        /// that was written back or has no value.
        /// </summary>
        private bool WriteBackToTALMENEX(Employee employee, ADUser updateUser, Mapping mapping, IEnumerable<PropertyInfo> userProperties)
        {
            // Only two kinds of mapping reach here: mail, or a telephone number named by the
            // mapping.
            bool isMail = mapping.IsMailSourceOfTruth;
            // The helper properties are found by name: for "Mobile" they are MobileSourceOfTruth and
            // MobileSourceOfTruthValue, for mail MailSourceOfTruth and MailSourceOfTruthValue.
            string prefix = isMail ? "Mail" : mapping.Name.RemoveWhiteSpace();
            string what = isMail ? "email address" : mapping.Name.ToLower();

            // These are the default TALMENEX fields when no conditional property overrides them:
            // the primary email or the work phone, named per source type.
            string sourceOfTruth = isMail ? (Environment.SourceType == "ready" ? "Person.PrimaryEmail" : "Person.EmailAddress") : (Environment.SourceType == "ready" ? "Person.WorkPhone" : "Employment.WorkPhoneNumber");
            PropertyInfo conditionalSourceOfTruth = userProperties.Where(x => x.Name == prefix + "SourceOfTruth").FirstOrDefault();
            // A conditional property that evaluates to null stops the write-back; an empty string
            // keeps the default field; any other text becomes the field name used by the switches
            // below.
            if (conditionalSourceOfTruth != null)
            {
                object conditionalValue = conditionalSourceOfTruth.GetValue(updateUser);
                if (conditionalValue == null)
                {
                    Logger.EmployeeLogInfo(employee.EmployeeId, $"The conditional logic for the {what} update has evaluated to null for this employee. The {what} will not be updated.");
                    return true;
                }
                if (!string.IsNullOrEmpty(conditionalValue.ToString()))
                {
                    sourceOfTruth = conditionalValue.ToString();
                }
            }

            if (sourceOfTruth == "Ignore")
            {
                Logger.EmployeeLogInfo(employee.EmployeeId, $"The conditional logic for the {what} update has evaluated to Ignore for this employee. The {what} will not be updated.");
                return true;
            }

            // The TALMENEX value to compare against, and the directory value to write back
            string talmenexValue = null;
            string talmenexCountry = null;
            // A field name not listed in the switch leaves talmenexValue null, so any directory
            // value counts as a change.
            if (Environment.SourceType == "pro")
            {
                var person = (RenreLin.Models.Source.Pro.Person)employee.Person;
                var employment = (RenreLin.Models.Source.Pro.Employment)employee.Employment;
                switch (sourceOfTruth)
                {
                    case "Person.EmailAddress": talmenexValue = person.EmailAddress; break;
                    case "Person.EmailAddressAlternate": talmenexValue = person.AlternateEmailAddress; break;
                    // Pro phone fields are normalized here together with their country, so the
                    // country can be compared with the one parsed from the directory value.
                    case "Employment.WorkPhoneNumber": talmenexValue = employment.WorkPhoneNumber.RemoveWhiteSpaceSpecialCharactersDiacritics(); talmenexCountry = employment.WorkPhoneCountry.RemoveWhiteSpaceSpecialCharactersDiacritics(); break;
                    case "Person.HomePhone": talmenexValue = person.HomePhone.RemoveWhiteSpaceSpecialCharactersDiacritics(); talmenexCountry = person.HomePhoneCountry.RemoveWhiteSpaceSpecialCharactersDiacritics(); break;
                    case "Employment.WorkPhoneExtension": talmenexValue = employment.WorkPhoneExtension.RemoveWhiteSpaceSpecialCharactersDiacritics(); break;
                }
            }
            else if (Environment.SourceType == "ready")
            {
                // Ready values are taken as stored; for telephone numbers they are normalized with
                // the directory value further down, and no country is compared.
                var person = (RenreLin.Models.Source.Ready.Person)employee.Person;
                switch (sourceOfTruth)
                {
                    case "Person.PrimaryEmail": talmenexValue = person.PrimaryEmail; break;
                    case "Person.SecondaryEmail": talmenexValue = person.SecondaryEmail; break;
                    case "Person.WorkPhone": talmenexValue = person.WorkPhone; break;
                    case "Person.CellPhone": talmenexValue = person.CellPhone; break;
                    case "Person.HomePhone": talmenexValue = person.HomePhone; break;
                }
            }
            // The directory value comes from the matching SourceOfTruthValue property;
            // Convert.ToString gives an empty string when that property is missing or null, which
            // the empty check below catches.
            string directoryValue = Convert.ToString(userProperties.Where(x => x.Name == prefix + "SourceOfTruthValue").FirstOrDefault()?.GetValue(updateUser))?.Trim();

            string countryCode = null;
            if (!isMail)
            {
                // For pro, "+44 20 7946 0000" gives the ISO3 country of "+44" and the number after the first space;
                // "+442079460000" gives the number after its calling code.
                if (Environment.SourceType == "pro" && directoryValue.FirstChars(1) == "+")
                {
                    countryCode = directoryValue.Split(' ')[0].CountryCallingCodeToIso3();
                    // The helper's "Invalid" result is turned into no country, so only the number
                    // is compared and written.
                    if (countryCode == "Invalid")
                    {
                        countryCode = null;
                    }
                    directoryValue = directoryValue.WithoutCallingCode();
                }
                // For telephone numbers, both sides go through the same normalizing helper so they
                // are compared in one form; mail addresses are compared as they are.
                directoryValue = string.IsNullOrWhiteSpace(directoryValue) ? null : directoryValue.RemoveWhiteSpaceSpecialCharactersDiacritics();
                talmenexValue = string.IsNullOrWhiteSpace(talmenexValue) ? null : talmenexValue.RemoveWhiteSpaceSpecialCharactersDiacritics();
            }

            if (string.IsNullOrEmpty(directoryValue))
            {
                Logger.EmployeeLogInfo(employee.EmployeeId, $"The {what} update value has evaluated to null for this employee. The {what} will not be updated.");
                return true;
            }

            // A difference only in letter case still counts; a number without a country code never changes the country.
            if (directoryValue == talmenexValue && (countryCode == null || countryCode == talmenexCountry))
            {
                // Equal values make no API call; the result still keeps mail out of the directory
                // write, while an unchanged telephone number goes on to it.
                return isMail;
            }

            Logger.EmployeeLogInfo(employee.EmployeeId, $"The users Active Directory {what} has changed. The TALMENEX {what} ({sourceOfTruth}) will be updated.");
            Logger.EmployeeLogVerbose(employee.EmployeeId, $"Active Directory = {directoryValue}, TALMENEX ({sourceOfTruth}) = {talmenexValue}");

            bool success;
            if (Environment.SourceType == "pro")
            {
                // A new writer is made for each call; the pro calls take the employee and company
                // identifiers, with the national-id country for mail and the parsed country for a
                // telephone number.
                ProAPIWriterService proAPIWriterService = new ProAPIWriterService(SourceInfo, Logger);
                success = isMail
                    ? proAPIWriterService.UpdateTALMENEXEmployeeEmail(employee, employee.Employment.EmployeeNumber, directoryValue, sourceOfTruth, ((RenreLin.Models.Source.Pro.Person)employee.Person).NationalIdCountry, employee.Employment.CompanyCode)
                    : proAPIWriterService.UpdateEmployeeTelephone(employee, employee.Employment.EmployeeNumber, directoryValue, sourceOfTruth, mapping.Name, employee.Employment.CompanyCode, countryCode);
            }
            else
            {
                // Every source type other than pro takes this branch.
                ReadyAPIWriterService readyAPIWriterService = new ReadyAPIWriterService(SourceInfo, Logger);
                success = isMail
                    ? readyAPIWriterService.UpdateEmployeeEmail(employee.EmployeeId, employee.AccountId, talmenexValue, directoryValue, sourceOfTruth)
                    : readyAPIWriterService.UpdateEmployeeTelephone(employee.EmployeeId, employee.AccountId, talmenexValue, directoryValue, sourceOfTruth, mapping.Name);
            }

            // Change records are written only when the API call reports success, and the method
            // returns true either way, so a failed write-back still leaves the directory attribute
            // as it is.
            if (success)
            {
                // Log what was written back to TALMENEX
                if (directoryValue != talmenexValue)
                {
                    ProcessLogger.AddEmployeeChange(employee.EmployeeId, mapping.Name + " Writeback", "attribute", mapping.Name + " Writeback", talmenexValue, directoryValue);
                }
                if (countryCode != null && countryCode != talmenexCountry)
                {
                    ProcessLogger.AddEmployeeChange(employee.EmployeeId, mapping.Name + " Country Writeback", "attribute", mapping.Name + " Country Writeback", talmenexCountry, countryCode);
                }
            }
            return true;
        }
        #endregion

        #region Process group mappings
        private bool ProcessGroupMappings(Employee employee, ADUser currentUser, ADUser updateUser, BindingList<Mapping> mappings)
        {
            string groupName = string.Empty;
            try
            {
                // These are the memberships known for the user before this pass; the dictionary is
                // read but not updated as groups are added or removed.
                Dictionary<string, Group> currentGroups = currentUser.Groups;

                // IgnoreGroupMappings takes precedence over RemoveFromAllGroups; both are read
                // from the update user.
                if (updateUser.IgnoreGroupMappings == true)
                {
                    Logger.EmployeeLogInfo(employee.EmployeeId, $"All group mappings will be ignored/skipped because Ignore Group Mappings is true");
                    return true;
                }
                else if (updateUser.RemoveFromAllGroups == true)
                {
                    Logger.EmployeeLogVerbose(employee.EmployeeId, $"The user is set to be removed from all groups. No other group mappings will be processed.");

                    // Remove-all works from the memberships currently known for the user, not from the mappings.
                    foreach (Group currentGroup in currentGroups.Values.ToList())
                    {
                        if (RemoveUserFromGroup(employee, currentUser, currentGroup.Name, currentGroup.DistinguishedName, currentGroup.GroupId))
                        {
                            employee.UpdatesCount++;
                        }
                    }
                    return true;
                }

                // These two names are control settings, not groups.
                foreach (Mapping groupMapping in mappings.Where(x => x.Name != "Remove from All Groups" && x.Name != "Ignore Group Mappings"))
                {
                    groupName = groupMapping.Name;

                    Logger.EmployeeLogVerbose(employee.EmployeeId, $"Processing the {groupName} group mapping");

                    // The user's groups are keyed by DN and carry the objectSid; a mapping names the group by either.
                    bool isCurrentGroupMembership = currentGroups.Values.Any(x => string.Equals(x.DistinguishedName, groupMapping.GroupDistinguishedName, StringComparison.OrdinalIgnoreCase) || x.GroupId == groupMapping.GroupId);

                    // A mapping whose GroupId has no entry in the update user's groups yields the
                    // default pair with a null Value, so it is treated like an explicit ignore.
                    bool? isGroupMembership = updateUser.Groups.Where(x => x.Key == groupMapping.GroupId).FirstOrDefault().Value?.IsMember;
                    if (isGroupMembership == null)
                    {
                        Logger.EmployeeLogVerbose(employee.EmployeeId, $"The {groupName} group mapping is set to be ignored. The users group membership will not be changed.");
                    }
                    else if (isGroupMembership == true)
                    {
                        Logger.EmployeeLogVerbose(employee.EmployeeId, $"The user should be a member of the {groupName} group.");
                        if (!isCurrentGroupMembership)
                        {
                            if (AddUserToGroup(employee, currentUser, groupName, groupMapping.GroupDistinguishedName, groupMapping.GroupId))
                            {
                                employee.UpdatesCount++;
                            }
                        }
                        else
                        {
                            Logger.EmployeeLogVerbose(employee.EmployeeId, $"The user is already a member of the {groupName} group (no action taken).");
                        }
                    }
                    else if (groupMapping.GroupAddOnly == false)
                    {
                        // A false membership removes the user only when the mapping is not
                        // add-only.
                        Logger.EmployeeLogVerbose(employee.EmployeeId, $"The user should not be a member of the {groupName} group.");
                        if (isCurrentGroupMembership)
                        {
                            if (RemoveUserFromGroup(employee, currentUser, groupName, groupMapping.GroupDistinguishedName, groupMapping.GroupId))
                            {
                                employee.UpdatesCount++;
                            }
                        }
                        else
                        {
                            Logger.EmployeeLogVerbose(employee.EmployeeId, $"The user is not a member of the {groupName} group (no action taken).");
                        }
                    }
                    else
                    {
                        Logger.EmployeeLogVerbose(employee.EmployeeId, $"The user should not be a member of the {groupName} group, but the group mapping is set to Add Only - do not remove users from this group (no action taken).");
                    }
                }
            }
            catch (Exception ex)
            {
                // groupName holds the last mapping reached, and the mappings after it are not
                // processed.
                Logger.EmployeeLogError(employee.EmployeeId, $"An error occurred while trying to update the users groups, the last group being processed was {groupName}", ex);
                return false;
            }
            return true;
        }

        private bool AddUserToGroup(Employee employee, ADUser currentUser, string groupName, string groupDistinguishedName, string groupId)
        {
            try
            {
                // The group is located by DN or id through GroupHelper; a null result is reported
                // as a missing group and nothing is counted.
                using (DirectoryEntry group = GroupHelper.GetGroupDirectoryEntry(TargetInfo, groupDistinguishedName, groupId))
                {
                    if (group == null)
                    {
                        Logger.EmployeeLogError(employee.EmployeeId, $"The user could not be added to the group {groupName} because the group could not be found");
                        return false;
                    }
                    Logger.EmployeeLogVerbose(employee.EmployeeId, $"Add user to group - member {currentUser.distinguishedName} of {group.Path}");
                    // The user's cached DN is added, which is why the attribute pass, with its
                    // moves and renames, runs before the group pass.
                    group.Properties["member"].Add(currentUser.distinguishedName);
                    group.CommitChanges();
                }

                // The change is recorded on the employee with no old value and true for added.
                employee.AddGroupChange(groupName, groupDistinguishedName, null, true);
                ProcessLogger.AddEmployeeChange(employee.EmployeeId, groupName, "group", groupDistinguishedName, null, "added");
                Logger.EmployeeLogInfo(employee.EmployeeId, $"The user has been added to the group {groupName}");
            }
            catch (Exception ex)
            {
                Logger.EmployeeLogError(employee.EmployeeId, "The user could not be added to the group " + groupName, ex);
                return false;
            }
            return true;
        }

        private bool RemoveUserFromGroup(Employee employee, ADUser currentUser, string groupName, string groupDistinguishedName, string groupId)
        {
            try
            {
                using (DirectoryEntry group = GroupHelper.GetGroupDirectoryEntry(TargetInfo, groupDistinguishedName, groupId))
                {
                    if (group == null)
                    {
                        Logger.EmployeeLogError(employee.EmployeeId, $"The user could not be removed from the group {groupName} because the group could not be found");
                        return false;
                    }
                    Logger.EmployeeLogVerbose(employee.EmployeeId, $"Remove user from group - member {currentUser.distinguishedName} of {group.Path}");
                    // DNs compare case-insensitively; the stored value is removed as it is written.
                    object member = group.Properties["member"].Cast<object>().FirstOrDefault(x => string.Equals(x.ToString(), currentUser.distinguishedName, StringComparison.OrdinalIgnoreCase));
                    group.Properties["member"].Remove(member);
                    group.CommitChanges();
                }

                // Recorded the same way as an addition, with false for removed.
                employee.AddGroupChange(groupName, groupDistinguishedName, null, false);
                ProcessLogger.AddEmployeeChange(employee.EmployeeId, groupName, "group", groupDistinguishedName, null, "removed");
                Logger.EmployeeLogInfo(employee.EmployeeId, $"The user has been removed from the group {groupName}");
            }
            catch (Exception ex)
            {
                Logger.EmployeeLogError(employee.EmployeeId, "The user could not be removed from the group " + groupName, ex);
                return false;
            }
            return true;
        }
        #endregion

        #region Directory helpers
        /// <summary>
        /// The entry of a user by DN, on the server of the domain path: LDAP://dc1/DC=corp,DC=com gives
        /// LDAP://dc1/CN=...; a serverless LDAP://DC=corp,DC=com gives LDAP://CN=....
        /// </summary>
        private DirectoryEntry GetUserEntry(string distinguishedName)
        {
            // A domain path without any '/' gives LastIndexOf -1, so the prefix is empty and the
            // path is the bare DN.
            string path = TargetInfo.Domain.Substring(0, TargetInfo.Domain.LastIndexOf('/') + 1) + distinguishedName;
            if (TargetInfo.UseSSL)
            {
                // With UseSSL the bind requests Secure and Encryption authentication; otherwise
                // the three-argument constructor's default is used.
                return new DirectoryEntry(path, TargetInfo.UserName, TargetInfo.Password, AuthenticationTypes.Secure | AuthenticationTypes.Encryption);
            }
            return new DirectoryEntry(path, TargetInfo.UserName, TargetInfo.Password);
        }

        /// <summary>
        /// Disposes the user's entry of the attribute writes: every entry disposed closes a connection,
        /// where Mono's LDAP client can throw, so one entry serves them all. A move or rename changes the
        /// DN, so the next write opens the entry anew.
        /// </summary>
        private void CloseUserEntry()
        {
            userEntry?.Dispose();
            userEntry = null;
        }

        /// <summary>
        /// True when the cn is taken in the container, or (when given) the sAMAccountName or
        /// userPrincipalName anywhere in the domain.
        /// </summary>
        private bool IsIdentityInUse(ContainerHelper.ContainerInfo container, string commonName, string sAMAccountName, string userPrincipalName)
        {
            // The cn clause tests the full DN the new entry would get, escaped twice: once as an
            // RDN value and once for the filter. For a user the filter reads
            // (|(distinguishedName=...)(sAMAccountName=...)(userPrincipalName=...)), so any single
            // match means the identity is in use.
            string filter = "(distinguishedName=" + GroupHelper.EscapeLdapFilterValue("CN=" + EscapeDnValue(commonName) + "," + container.DistinguishedName) + ")";
            if (sAMAccountName != null)
            {
                filter += "(sAMAccountName=" + GroupHelper.EscapeLdapFilterValue(sAMAccountName) + ")(userPrincipalName=" + GroupHelper.EscapeLdapFilterValue(userPrincipalName) + ")";
            }
            // The search starts at the root from DomainHelper and covers the whole subtree;
            // FindOne needs only one result.
            var search = new DirectorySearcher(DomainHelper.CreateSearchRoot(TargetInfo, false), "(|" + filter + ")");
            search.SearchScope = SearchScope.Subtree;
            return search.FindOne() != null;
        }

        /// <summary>
        /// Escapes an RDN value as RFC 4514 requires, e.g. "Doe, Jane" gives "Doe\, Jane".
        /// </summary>
        private static string EscapeDnValue(string value)
        {
            var escaped = new StringBuilder();
            // A null value throws here, so every caller must pass a cn.
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                // The characters " + , ; < > \ and = are escaped anywhere, a space only at the
                // first or last position, and # only at the first position; for example " Sales"
                // gives "\ Sales" and "#1" gives "\#1".
                if ("\"+,;<>\\=".IndexOf(c) >= 0 || (c == ' ' && (i == 0 || i == value.Length - 1)) || (c == '#' && i == 0))
                {
                    escaped.Append('\\');
                }
                escaped.Append(c);
            }
            return escaped.ToString();
        }
        #endregion
    }
}
