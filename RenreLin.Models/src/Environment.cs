/*
 * Holds one environment's configuration: source and target type codes, a schedule, source and
 * target settings, run limits and a list of named mappings. It answers questions about that
 * configuration. Most methods search Mappings by Name or LDAPAttribute. The get-or-create helpers
 * add a default mapping the first time they are asked for one, so reading a setting can grow the
 * list. Notification settings are flat mappings whose attribute names join an event type, a field
 * and an optional slot digit; the add, pack and per-slot methods build and read these names.
 * Change tracking uses JSON: SetOriginalEnvironment stores a round-tripped copy, and the
 * HasChanges properties compare Export output against that copy.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using Newtonsoft.Json.Linq;

using RenreLin.Models.Source;
using RenreLin.Models.Target;
using RenreLin.Models.ProcessLogging;
using RenreLin.Models.Notification;

namespace RenreLin.Models
{
    /// <summary>
    /// Export serializes instances whole, so a new public property without JsonIgnore becomes part
    /// of every export, of the snapshot made by SetOriginalEnvironment and of the HasChanges
    /// comparison.
    /// </summary>
    public class Environment
    {
        public int Id { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Compared as exact lowercase codes by the description properties below, which recognize
        /// 'pro', 'ready' and 'onboarding'. It is also copied into every mapping that the
        /// get-or-create helpers build.
        /// </summary>
        public string SourceType { get; set; }
        /// <summary>
        /// The description properties recognize 'onprem' and 'entra'. Like SourceType, it is passed
        /// into each mapping the helpers create.
        /// </summary>
        public string TargetType { get; set; }
        /// <summary>
        /// Gives an empty string for null or any other code, including 'onboarding', which only
        /// SourceTargetTypeDesc names. Being get-only, it is written into exports but never read
        /// back on deserialization.
        /// </summary>
        public string SourceTypeDesc
        {
            get
            {
                return SourceType == "pro" ? "TALMENEX Pro" : SourceType == "ready" ? "TALMENEX Ready" : "";
            }
        }
        /// <summary>
        /// Gives an empty string for null or any code other than the two recognized ones.
        /// </summary>
        public string TargetTypeDesc
        {
            get
            {
                return TargetType == "onprem" ? "Active Directory" : TargetType == "entra" ? "Entra ID" : "";
            }
        }
        /// <summary>
        /// Only the six exact source and target pairs listed produce a label. A null code or any
        /// other combination, for example a known source with an unrecognized target, falls through
        /// to 'Unknown'.
        /// </summary>
        public string SourceTargetTypeDesc
        {
            get
            {
                if (SourceType == "pro" && TargetType == "onprem") return "TALMENEX Pro to Active Directory (on-premise)";
                else if (SourceType == "ready" && TargetType == "onprem") return "TALMENEX Ready to Active Directory (on-premise)";
                else if (SourceType == "pro" && TargetType == "entra") return "TALMENEX Pro to Entra ID (Azure AD)";
                else if (SourceType == "ready" && TargetType == "entra") return "TALMENEX Ready to Entra ID (Azure AD)";
                else if (SourceType == "onboarding" && TargetType == "onprem") return "TALMENEX Onboarding to Active Directory (on-premise)";
                else if (SourceType == "onboarding" && TargetType == "entra") return "TALMENEX Onboarding to Entra ID (Azure AD)";
                else return "Unknown";
            }
        }
        // Determines whether an environment is enabled
        [JsonIgnore]
        public bool Enabled { get; set; }
        // Indicates if the environment has a scheduled task assigned
        [JsonIgnore]
        public int HasScheduledTask { get; set; }
        public Schedule Schedule { get; set; }
        /// <summary>
        /// Export("apiInfo") serializes this object on its own, so APIInfoHasChanges compares only
        /// these settings.
        /// </summary>
        public SourceInfo SourceInfo { get; set; }
        /// <summary>
        /// Export("adInfo") serializes this object on its own, so ADInfoHasChanges compares only
        /// these settings.
        /// </summary>
        public TargetInfo TargetInfo { get; set; }
        /// <summary>
        /// May be null. Lookups then return null and the get-or-create helpers create nothing, but
        /// the methods that filter the list directly without a null check throw instead.
        /// </summary>
        public BindingList<Mapping> Mappings { get; set; }
        /// <summary>
        /// Not JsonIgnore, so serializing the whole environment runs this getter and its
        /// get-or-create call.
        /// </summary>
        public bool UseAutoProvision
        {
            get
            {
                // When Mappings exists but holds no 'Use Auto Provision' mapping, this read
                // appends one with expression text 'false'. Merely reading the property can
                // therefore change Mappings and the exported JSON.
                var mapping = GetUseAutoProvisionMapping();
                if (mapping == null) return false;

                // The stored text is evaluated as a boolean expression through the Z.Expressions
                // evaluation context, so the text 'true' yields true and 'false' yields false.
                var ctx = new Z.Expressions.EvalContext();
                try
                {
                    // A blank or whitespace-only expression counts as on. A newly created mapping
                    // is different: its text is 'false', so it counts as off.
                    if (string.IsNullOrWhiteSpace(mapping.Expression)) return true;
                    return ctx.Execute<bool>(mapping.Expression);
                }
                catch (Exception ex)
                {
                    // Any evaluation failure reads as off instead of throwing, for example text
                    // that does not parse or does not produce a bool.
                    return false;
                }
            }
            set
            {
                var mapping = GetUseAutoProvisionMapping();
                // The comparison runs the getter again, and the expression is only rewritten when
                // its current result differs. For example, a blank expression evaluates to true,
                // so assigning true keeps the blank text, while assigning false stores 'false'.
                if (mapping != null && UseAutoProvision != value) 
                {
                    // When the value differs from the current result, the setter stores the literal
                    // text "true" or "false", replacing any custom expression.
                    if (value) mapping.Expression = "true";
                    else mapping.Expression = "false";
                }
            }
        }
        public string LoggingMode { get; set; }
        /// <summary>
        /// Being JsonIgnore, it is left out of Export output, so setting it never makes HasChanges
        /// report a change.
        /// </summary>
        [JsonIgnore]
        // Useful when creating a new environment and the user wants to copy from an existing environment. This is in-process data and is not saved.
        public int CopyFromEnvironmentId { get; set; }
        [JsonIgnore]
        // Useful when creating a new environment and the user wants to copy the source/target from an existing environment. This is in-process data and is not saved.
        public bool CopySourceTarget { get; set; }

        /// <summary>
        /// Indicates whether the Mail or Telephone mapping is set to Source of Truth
        /// </summary>
        public bool HasSourceOfTruthMapping
        {
            // Both mappings are found by Name, not by LDAP attribute. Either one marked Yes is
            // enough. The result is false when both are missing or neither is marked Yes.
            // SourceOfTruth is stored as an int and compared with the enum value cast to int.
            get
            {
                try
                {
                    var mailMapping = GetMapping("Mail");
                    var telephoneMapping = GetMapping("Telephone");
                    if (mailMapping == null && telephoneMapping == null) return false;
                    var mailIsSourceOfTruth = (mailMapping != null && mailMapping.SourceOfTruth == (int)SourceOfTruthMappings.Yes);
                    var telephoneIsSourceOfTruth = (telephoneMapping != null && telephoneMapping.SourceOfTruth == (int)SourceOfTruthMappings.Yes);
                    return mailIsSourceOfTruth || telephoneIsSourceOfTruth;
                }
                catch (Exception ex)
                {
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Indicates whether the environment has an employee filter
        /// </summary>
        public bool HasFilter { get; set; }

        /// <summary>
        /// Unlike the JsonIgnore Enabled flag, this one is serialized, so it appears in exports and
        /// its changes count in HasChanges.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Holds a reference to the original environment before changes may have occurred
        /// </summary>
        [JsonIgnore]
        public Environment OriginalEnvironment { get; set; }

        /// <summary>
        /// Indicates whether a changes have occurred
        /// </summary>
        [JsonIgnore] 
        public bool HasChanges
        {
            // Compares the indented JSON of the whole object with that of the snapshot. Without a
            // snapshot, for example for an environment that was never loaded, it reports a change.
            // OriginalEnvironment and IsOriginalEnvironment are JsonIgnore, so the back reference
            // and the snapshot's flag never enter either string. Mappings added by get-or-create
            // calls since the snapshot also show up as differences.
            get
            {
                if (OriginalEnvironment == null) return true;
                string newConfiguration = Export("all");
                string originalConfiguration = OriginalEnvironment.Export("all");
                // Only zero versus non-zero matters here; any non-zero result means the two texts
                // differ.
                return (string.Compare(newConfiguration, originalConfiguration) != 0);
            }
        }

        /// <summary>
        /// Indicates whether API Info settings have changed
        /// </summary>
        [JsonIgnore]
        public bool APIInfoHasChanges
        {
            // Same comparison as HasChanges but limited to the SourceInfo section, so edits to
            // mappings or target settings do not affect it.
            get
            {
                if (OriginalEnvironment == null) return true;
                string newConfiguration = Export("apiInfo");
                string originalConfiguration = OriginalEnvironment.Export("apiInfo");
                return (string.Compare(newConfiguration, originalConfiguration) != 0);
            }
        }

        /// <summary>
        /// Indicates whether AD Info settings have changed
        /// </summary>
        [JsonIgnore]
        public bool ADInfoHasChanges
        {
            // Same comparison limited to the TargetInfo section; source settings and mappings are
            // ignored.
            get
            {
                if (OriginalEnvironment == null) return true;
                string newConfiguration = Export("adInfo");
                string originalConfiguration = OriginalEnvironment.Export("adInfo");
                return (string.Compare(newConfiguration, originalConfiguration) != 0);
            }
        }

        /// <summary>
        /// Indicates whether mappings have changed
        /// </summary>
        [JsonIgnore]
        public bool MappingsHasChanges
        {
            // Compares only the serialized mapping list. The list is written in order, so
            // reordering mappings without editing them still counts as a change.
            get
            {
                if (OriginalEnvironment == null) return true;
                string newConfiguration = Export("mappings");
                string originalConfiguration = OriginalEnvironment.Export("mappings");
                return (string.Compare(newConfiguration, originalConfiguration) != 0);
            }
        }

        /// <summary>
        /// Set to true only on the copy made by SetOriginalEnvironment. JsonIgnore keeps it out of
        /// exports, so the flag never makes the copy and the live object compare unequal.
        /// </summary>
        [JsonIgnore]
        /// <summary>
        /// Indicates whether this instance is the original environment loaded from disk
        /// </summary>
        public bool IsOriginalEnvironment { get; set; }

        /// <summary>
        /// Stops waiting for data on an export stream after this number of seconds
        /// </summary>
        public int ProcessIdleSeconds { get; set; }

        /// <summary>
        /// Terminates the entire process after this number of seconds
        /// </summary>
        public int ProcessTimeoutSeconds { get; set; }

        /// <summary>
        /// Purges old logs when more than this amount exist
        /// </summary>
        public int LogRetentionLimit { get; set; }

        /// <summary>
        /// Show user's password in the main page logs
        /// </summary>
        public bool ShowUserPasswordInLogs { get; set; }

        /// <summary>
        /// Description for the Org Levels 1-4 if any
        /// </summary>
        [JsonIgnore]
        public string Orglevel1Description { get; set; }
        [JsonIgnore]
        public string Orglevel2Description { get; set; }
        [JsonIgnore]
        public string Orglevel3Description { get; set; }
        [JsonIgnore]
        public string Orglevel4Description { get; set; }

        /// <summary>
        /// Leaves every reference null, including Mappings, SourceInfo and TargetInfo. The JSON
        /// deserializer in SetOriginalEnvironment builds instances through this constructor and
        /// then fills in the properties.
        /// </summary>
        public Environment()
        {
        }

        /// <summary>
        /// Sets only the description and the JsonIgnore Enabled flag. Mappings stays null, so
        /// lookups return null until a list is assigned.
        /// </summary>
        public Environment(string description, bool enabled)
        {
            Description = description;
            Enabled = enabled;
        }

        /// <summary>
        /// Get the mapping that matches the name provided
        /// </summary>
        /// <param name="name">Name of the mapping to return</param>
        /// <returns>Mapping object</returns>
        public Mapping GetMapping(string name)
        {
            // Name matching is exact and case-sensitive. If several mappings share a name, the
            // first one in list order wins.
            if (Mappings == null) return null;
            return Mappings.Where(x => x.Name == name).FirstOrDefault();
        }

        /// <summary>
        /// Get the mapping that matches the LDAP Attribute provided
        /// </summary>
        /// <param name="ldapAttribute">LDAP Attribute of the mapping to return</param>
        /// <returns>Mapping object</returns>
        public Mapping GetMappingByLDAPAttribute(string ldapAttribute)
        {
            if (Mappings == null) return null;
            // Notification mappings are found this way, because their LDAPAttribute encodes the
            // type, field and slot, while their Names carry display text.
            return Mappings.Where(x => x.LDAPAttribute == ldapAttribute).FirstOrDefault();
        }

        /// <summary>
        /// Get the mapping that matches the notification type provided and the slot number
        /// </summary>
        /// <param name="type">Type such as "OnInsert", "OnUpdate", "OnDisable", "OnComplete"</param>
        /// <param name="index">Slot such as 0-9</param>
        /// <returns>Mapping object</returns>
        public Mapping GetNotificationMapping(string type, int index)
        {
            // Slot 0 is the unnumbered base mapping; other slots append the digit. For type
            // 'OnInsertNotification' and index 3 the search is for 'OnInsertNotification3'. A null
            // type is treated as empty only for slot 0. The index is not range-checked, so 12
            // would search for a name ending in '12'.
            if (Mappings == null) return null;
            if (index == 0)
            {
                return Mappings.Where(x => x.LDAPAttribute == (type ?? "")).FirstOrDefault();
            }
            else
            {
                return Mappings.Where(x => x.LDAPAttribute == string.Format("{0}{1}", type, index)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets or creates the Employee Filter mapping
        /// </summary>
        /// <returns></returns>
        public Mapping GetEmployeeFilterMapping()
        {
            try
            {
                // Get-or-create pattern shared by the helpers below. A null Mappings returns null
                // and creates nothing. Otherwise a missing mapping is built from this
                // environment's source and target types, appended to Mappings and returned, so
                // later calls find the same instance. The filter is created with an empty
                // expression, which GetFilterSummary reports as 'Off'.
                if (Mappings == null) return null;
                var mapping = GetMapping("Employee Filter");
                if (mapping == null)
                {
                    mapping = new Mapping(this.SourceType, this.TargetType, "Employee Filter", "EmployeeFilter", string.Empty);
                    Mappings.Add(mapping);
                }
                return mapping;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets or creates the UseAutoProvision mapping
        /// </summary>
        /// <returns></returns>
        public Mapping GetUseAutoProvisionMapping()
        {
            try
            {
                if (Mappings == null) return null;
                var mapping = GetMapping("Use Auto Provision");
                if (mapping == null)
                {
                    // The default text 'false' is what the UseAutoProvision getter evaluates to
                    // off, so creating the mapping does not switch auto-provisioning on.
                    mapping = new Mapping(this.SourceType, this.TargetType, "Use Auto Provision", "UseAutoProvision", "false");
                    Mappings.Add(mapping);
                }
                return mapping;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets or creates the AutoProvision mapping
        /// </summary>
        /// <returns></returns>
        public Mapping GetAutoProvisionMapping()
        {
            try
            {
                if (Mappings == null) return null;
                // A separate mapping from 'Use Auto Provision', found by the Name 'Auto
                // Provision'. SetupLinkAnalyzer clears its expression.
                var mapping = GetMapping("Auto Provision");
                if (mapping == null)
                {
                    mapping = new Mapping(this.SourceType, this.TargetType, "Auto Provision", "UseAutoProvision", "false");
                    Mappings.Add(mapping);
                }
                return mapping;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets or creates the Identity Match mapping
        /// </summary>
        /// <returns></returns>
        public Mapping GetIdentityMatchMapping()
        {
            try
            {
                if (Mappings == null) return null;
                var mapping = GetMapping("Identity Match");
                if (mapping == null)
                {
                    mapping = new Mapping(this.SourceType, this.TargetType, "Identity Match", "IdentityMatch", string.Empty);
                    // Default match entries are set before the mapping is appended, so the list
                    // never holds an Identity Match mapping without them.
                    mapping.SetDefaultIdentityMatches();
                    Mappings.Add(mapping);
                }
                return mapping;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets or creates the Identity mapping
        /// </summary>
        /// <returns></returns>
        public Mapping GetIdentityMapping()
        {
            try
            {
                if (Mappings == null) return null;
                var mapping = GetMapping("Identity");
                if (mapping == null)
                {
                    // Created against the 'cn' attribute, with default identities filled in before
                    // it is appended.
                    mapping = new Mapping(this.SourceType, this.TargetType, "Identity", "cn", string.Empty);
                    mapping.SetDefaultIdentities();
                    Mappings.Add(mapping);
                }
                return mapping;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets or creates the User Logon Name Suffix mapping
        /// </summary>
        /// <returns></returns>
        public Mapping GetUserLogonNameSuffixMapping()
        {
            try
            {
                if (Mappings == null) return null;
                var mapping = GetMapping("User Logon Name Suffix");
                if (mapping == null)
                {
                    mapping = new Mapping(this.SourceType, this.TargetType, "User Logon Name Suffix", "userPrincipalNameSuffix", "");
                    Mappings.Add(mapping);
                }
                return mapping;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Gets or creates the Password mapping
        /// </summary>
        /// <returns></returns>
        public Mapping GetPasswordMapping()
        {
            try
            {
                if (Mappings == null) return null;
                var mapping = GetMapping("Password");
                if (mapping == null)
                {
                    // Uses the constructor overload without an expression argument, so the new
                    // mapping's expression is whatever that overload sets.
                    mapping = new Mapping(this.SourceType, this.TargetType, "Password", "password");
                    Mappings.Add(mapping);
                }
                return mapping;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets or creates the PasswordNeverExpires mapping
        /// </summary>
        /// <returns></returns>
        public Mapping GetPasswordNeverExpiresMapping()
        {
            try
            {
                if (Mappings == null) return null;
                var mapping = GetMapping("Password Never Expires");
                if (mapping == null)
                {
                    mapping = new Mapping(this.SourceType, this.TargetType, "Password Never Expires", "passwordNeverExpires", "");
                    Mappings.Add(mapping);
                }
                return mapping;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets or creates the AccountType mapping
        /// </summary>
        /// <returns></returns>
        public Mapping GetAccountTypeMapping()
        {
            try
            {
                if (Mappings == null) return null;
                var mapping = GetMapping("Account Type");
                if (mapping == null)
                {
                    // The default expression is the word User wrapped in single quotes as part of
                    // the expression text.
                    mapping = new Mapping(this.SourceType, this.TargetType, "Account Type", "AccountType", "'User'");
                    Mappings.Add(mapping);
                }
                return mapping;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets or creates the UserMustChangePasswordAtNextLogon mapping
        /// </summary>
        /// <returns></returns>
        public Mapping GetUserMustChangePasswordMapping()
        {
            try
            {
                if (Mappings == null) return null;
                var mapping = GetMapping("User Must Change Password At Next Logon");
                if (mapping == null)
                {
                    mapping = new Mapping(this.SourceType, this.TargetType, "User Must Change Password At Next Logon", "UserMustChangePasswordAtNextLogon", "true");
                    Mappings.Add(mapping);
                }
                return mapping;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the mapping for Auto Map Manager if any
        /// </summary>
        /// <returns></returns>
        public Mapping GetAutoMapManagerMapping()
        {
            try
            {
                // Unlike the helpers above, this one only looks the mapping up and never creates
                // it, so null means it is not configured.
                if (Mappings == null) return null;
                return GetMapping("Auto Map Manager");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the attribute that the Employee Number is mapped to
        /// </summary>
        /// <returns></returns>
        public string GetEmployeeNumberMappingAttribute()
        {
            try
            {
                // Searches in a fixed order: the mapping named 'Employee Number', then 'Employee
                // ID', then the first mapping of any name in list order. Each must have exactly
                // the expression 'Employment.EmployeeNumber', with no extra spaces or case
                // differences. For example, if 'Employee Number' maps something else but 'Employee
                // ID' holds that expression on attribute employeeID, the result is employeeID.
                // Null means nothing matched.
                if (Mappings == null) return null;
                var mapping = GetMapping("Employee Number");
                if (mapping != null && mapping.Expression == "Employment.EmployeeNumber")
                    return mapping.LDAPAttribute;

                mapping = GetMapping("Employee ID");
                if (mapping != null && mapping.Expression == "Employment.EmployeeNumber")
                    return mapping.LDAPAttribute;

                mapping = Mappings.Where(x => x.Expression == "Employment.EmployeeNumber").FirstOrDefault();
                if (mapping != null)
                    return mapping.LDAPAttribute;

                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Special mapping that requires all multiple values of this type to be packaged together
        /// </summary>
        /// <param name="notificationType">Package</param>
        /// <returns></returns>
        public List<NotificationMappings> PackNotificationMappings(string notificationType)
        {
            try
            {
                List<NotificationMappings> list = null;
                // Each slot from 0 to 9 is checked on its own, so gaps are fine. If only slots 0
                // and 4 exist, two groups come back in slot order.
                for (int slot = 0; slot <= 9; slot++)
                {
                    var notification = GetNotificationMapping(notificationType + "Notification", slot);
                    var from = GetNotificationMapping(notificationType + "NotificationFrom", slot);
                    var to = GetNotificationMapping(notificationType + "NotificationTo", slot);
                    var cc = GetNotificationMapping(notificationType + "NotificationCC", slot);
                    var subject = GetNotificationMapping(notificationType + "NotificationSubject", slot);
                    var body = GetNotificationMapping(notificationType + "NotificationBody", slot);
                    var bodytype = GetNotificationMapping(notificationType + "NotificationBodyType", slot);
                    // A slot counts only when its main notification mapping exists. The six
                    // companion mappings are added even when missing, as null entries. Every group
                    // therefore holds seven items in a fixed order (notification, from, to, cc,
                    // subject, body, body type), and readers can rely on position.
                    if (notification != null)
                    {
                        if (list == null) list = new List<NotificationMappings>();
                        var notificationMappings = new NotificationMappings();
                        notificationMappings.Type = notificationType;
                        notificationMappings.Mappings.Add(notification);
                        notificationMappings.Mappings.Add(from);
                        notificationMappings.Mappings.Add(to);
                        notificationMappings.Mappings.Add(cc);
                        notificationMappings.Mappings.Add(subject);
                        notificationMappings.Mappings.Add(body);
                        notificationMappings.Mappings.Add(bodytype);
                        list.Add(notificationMappings);
                    }
                }
                // Returns null rather than an empty list when no slot exists; the count methods
                // turn that into 0.
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets OnInsert notifications
        /// </summary>
        /// <returns></returns>
        public List<NotificationMappings> GetOnInsertNotificationMappings()
        {
            return PackNotificationMappings("OnInsert");
        }

        /// <summary>
        /// Gets OnUpdate notifications
        /// </summary>
        /// <returns></returns>
        public List<NotificationMappings> GetOnUpdateNotificationMappings()
        {
            return PackNotificationMappings("OnUpdate");
        }

        /// <summary>
        /// Gets OnDisable notifications
        /// </summary>
        /// <returns></returns>
        public List<NotificationMappings> GetOnDisableNotificationMappings()
        {
            return PackNotificationMappings("OnDisable");
        }

        /// <summary>
        /// Gets OnComplete notifications
        /// </summary>
        /// <returns></returns>
        public List<NotificationMappings> GetOnCompleteNotificationMappings()
        {
            return PackNotificationMappings("OnComplete");
        }

        /// <summary>
        /// Adds a new Notification mapping, either OnInsert, OnUpdate, OnDisable, or OnComplete
        /// </summary>
        /// <param name="notificationType">OnInsert, OnUpdate, OnDisable, or OnComplete</param>
        /// <returns>True</returns>
        /// <exception cref="Exception"></exception>
        public bool AddNotificationMappings(string notificationType)
        {
            // Puts a space after every 'On', so 'OnInsert' becomes 'On Insert'. This display text
            // is used in the new mapping names and in the limit message.
            string notificationTypeDisplayName = notificationType.Replace("On", "On ");

            // Determine the next instance to use

            // The following mapping exists by default and should not have a number attached
            var mapping = Mappings.Where(x => x.LDAPAttribute == notificationType + "Notification").FirstOrDefault();

            // Mappings must be non-null here, because these searches run without the null guard
            // the lookup helpers use.
            var mapping1 = Mappings.Where(x => x.LDAPAttribute == notificationType + "Notification" + "1").FirstOrDefault();
            var mapping2 = Mappings.Where(x => x.LDAPAttribute == notificationType + "Notification" + "2").FirstOrDefault();
            var mapping3 = Mappings.Where(x => x.LDAPAttribute == notificationType + "Notification" + "3").FirstOrDefault();
            var mapping4 = Mappings.Where(x => x.LDAPAttribute == notificationType + "Notification" + "4").FirstOrDefault();
            var mapping5 = Mappings.Where(x => x.LDAPAttribute == notificationType + "Notification" + "5").FirstOrDefault();
            var mapping6 = Mappings.Where(x => x.LDAPAttribute == notificationType + "Notification" + "6").FirstOrDefault();
            var mapping7 = Mappings.Where(x => x.LDAPAttribute == notificationType + "Notification" + "7").FirstOrDefault();
            var mapping8 = Mappings.Where(x => x.LDAPAttribute == notificationType + "Notification" + "8").FirstOrDefault();
            var mapping9 = Mappings.Where(x => x.LDAPAttribute == notificationType + "Notification" + "9").FirstOrDefault();

            string suffix = string.Empty;
            // The suffix is the first free slot in the order base, 1, 2, … 9. For example, with
            // the base and slot 1 present but slot 2 missing, '2' is chosen even if slot 5 exists.
            // Only the main Notification mapping decides whether a slot is taken; its six
            // companions are not checked.
            if (mapping == null) suffix = string.Empty;
            else if (mapping1 == null) suffix = "1";
            else if (mapping2 == null) suffix = "2";
            else if (mapping3 == null) suffix = "3";
            else if (mapping4 == null) suffix = "4";
            else if (mapping5 == null) suffix = "5";
            else if (mapping6 == null) suffix = "6";
            else if (mapping7 == null) suffix = "7";
            else if (mapping8 == null) suffix = "8";
            else if (mapping9 == null) suffix = "9";
            else
            {
                // All ten slots are occupied, so the method throws before adding anything.
                throw new Exception("The maximum number of " + notificationTypeDisplayName + " notifications is 10." + System.Environment.NewLine + System.Environment.NewLine + "You can't add any more " + notificationTypeDisplayName + " notifications.");
            }
            Mappable attribute;
            // OnComplete defaults come from properties on Process, and the other types read them
            // from User. For each field, a property named type + 'Notification' + field + suffix
            // must exist and carry one Mappable attribute, whose DefaultExpression seeds the new
            // mapping. Two such attributes make SingleOrDefault throw, and a missing property or
            // attribute causes a null dereference part way through, after earlier mappings were
            // already appended.
            if (notificationType == "OnComplete")
            {
                // Seven mappings are appended in the order PackNotificationMappings reads them.
                // For example, suffix '2' gives Name 'On Complete Notification From' with
                // attribute 'OnCompleteNotificationFrom2'.
                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(Process).GetProperty(notificationType + "Notification" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping notificationMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification", notificationType + "Notification" + suffix, attribute.DefaultExpression);
                Mappings.Add(notificationMapping);
                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(Process).GetProperty(notificationType + "NotificationFrom" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping fromMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification From", notificationType + "NotificationFrom" + suffix, attribute.DefaultExpression);
                Mappings.Add(fromMapping);
                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(Process).GetProperty(notificationType + "NotificationTo" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping toMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification To", notificationType + "NotificationTo" + suffix, attribute.DefaultExpression);
                Mappings.Add(toMapping);
                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(Process).GetProperty(notificationType + "NotificationCC" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping ccMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification CC", notificationType + "NotificationCC" + suffix, attribute.DefaultExpression);
                Mappings.Add(ccMapping);
                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(Process).GetProperty(notificationType + "NotificationSubject" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping subjectMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification Subject", notificationType + "NotificationSubject" + suffix, attribute.DefaultExpression);
                Mappings.Add(subjectMapping);
                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(Process).GetProperty(notificationType + "NotificationBody" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping bodyMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification Body", notificationType + "NotificationBody" + suffix, attribute.DefaultExpression);
                Mappings.Add(bodyMapping);
                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(Process).GetProperty(notificationType + "NotificationBodyType" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping bodyTypeMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification Body Type", notificationType + "NotificationBodyType" + suffix, attribute.DefaultExpression);
                Mappings.Add(bodyTypeMapping);
            }
            else
            {
                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(User).GetProperty(notificationType + "Notification" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping notificationMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification", notificationType + "Notification" + suffix, attribute.DefaultExpression);
                Mappings.Add(notificationMapping);

                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(User).GetProperty(notificationType + "NotificationFrom" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping fromMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification From", notificationType + "NotificationFrom" + suffix, attribute.DefaultExpression);
                Mappings.Add(fromMapping);

                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(User).GetProperty(notificationType + "NotificationTo" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping toMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification To", notificationType + "NotificationTo" + suffix, attribute.DefaultExpression);
                Mappings.Add(toMapping);

                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(User).GetProperty(notificationType + "NotificationCC" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping ccMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification CC", notificationType + "NotificationCC" + suffix, attribute.DefaultExpression);
                // In this branch CC, Subject and Body also get SetDefaultExpression after
                // construction; the OnComplete branch skips this call.
                ccMapping.SetDefaultExpression();
                Mappings.Add(ccMapping);

                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(User).GetProperty(notificationType + "NotificationSubject" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping subjectMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification Subject", notificationType + "NotificationSubject" + suffix, attribute.DefaultExpression);
                subjectMapping.SetDefaultExpression();
                Mappings.Add(subjectMapping);

                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(User).GetProperty(notificationType + "NotificationBody" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping bodyMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification Body", notificationType + "NotificationBody" + suffix, attribute.DefaultExpression);
                bodyMapping.SetDefaultExpression();
                Mappings.Add(bodyMapping);

                attribute = Enumerable.SingleOrDefault(Enumerable.Cast<Mappable>(typeof(User).GetProperty(notificationType + "NotificationBodyType" + suffix).GetCustomAttributes(typeof(Mappable), true)));
                Mapping bodyTypeMapping = new Mapping(this.SourceType, this.TargetType, notificationTypeDisplayName + " Notification Body Type", notificationType + "NotificationBodyType" + suffix, attribute.DefaultExpression);
                Mappings.Add(bodyTypeMapping);
            }
            // Every path that does not throw returns true.
            return true;
        }

        /// <summary>
        /// Gets a notification mapping used for Notifications
        /// </summary>
        /// <param name="type">OnInsert, OnUpdate, OnDisable, or OnComplete</param>
        /// <param name="field">Empty, From, To, CC, Subject, Body, BodyType</param>
        /// <param name="slotNo">0-9</param>
        /// <returns>Mapping object</returns>
        public Mapping GetNotificationMapping(string type, string field, int slotNo)
        {
            try
            {
                // Builds the attribute name type + 'Notification' + field + slot and matches it
                // exactly by LDAP attribute. For example, ('OnUpdate', 'Subject', 4) gives
                // 'OnUpdateNotificationSubject4', and slot 0 gives 'OnUpdateNotificationSubject'.
                if (Mappings == null) return null;
                string slotStr = slotNo == 0 ? "" : slotNo.ToString();
                return GetMappingByLDAPAttribute(type + "Notification" + field + slotStr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the mapping for a specific OnInsert notification slot
        /// </summary>
        /// <param name="slotNo">0-9</param>
        /// <returns></returns>
        public Mapping GetOnInsertNotificationMapping(int slotNo)
        {
            // This wrapper and those below fix the type and field. An empty field selects the
            // slot's main notification mapping, the one PackNotificationMappings uses to decide
            // whether the slot exists.
            return GetNotificationMapping("OnInsert", "", slotNo);
        }

        public Mapping GetOnInsertNotificationFromMapping(int slotNo)
        {
            return GetNotificationMapping("OnInsert", "From", slotNo);
        }

        public Mapping GetOnInsertNotificationToMapping(int slotNo)
        {
            return GetNotificationMapping("OnInsert", "To", slotNo);
        }

        public Mapping GetOnInsertNotificationCCMapping(int slotNo)
        {
            return GetNotificationMapping("OnInsert", "CC", slotNo);
        }

        public Mapping GetOnInsertNotificationSubjectMapping(int slotNo)
        {
            return GetNotificationMapping("OnInsert", "Subject", slotNo);
        }

        public Mapping GetOnInsertNotificationBodyMapping(int slotNo)
        {
            return GetNotificationMapping("OnInsert", "Body", slotNo);
        }

        public Mapping GetOnInsertNotificationBodyTypeMapping(int slotNo)
        {
            return GetNotificationMapping("OnInsert", "BodyType", slotNo);
        }

        /// <summary>
        /// Gets the mapping for a specific OnUpdate notification slot
        /// </summary>
        /// <param name="slotNo">0-9</param>
        /// <returns></returns>
        public Mapping GetOnUpdateNotificationMapping(int slotNo)
        {
            return GetNotificationMapping("OnUpdate", "", slotNo);
        }

        public Mapping GetOnUpdateNotificationFromMapping(int slotNo)
        {
            return GetNotificationMapping("OnUpdate", "From", slotNo);
        }

        public Mapping GetOnUpdateNotificationToMapping(int slotNo)
        {
            return GetNotificationMapping("OnUpdate", "To", slotNo);
        }

        public Mapping GetOnUpdateNotificationCCMapping(int slotNo)
        {
            return GetNotificationMapping("OnUpdate", "CC", slotNo);
        }

        public Mapping GetOnUpdateNotificationSubjectMapping(int slotNo)
        {
            return GetNotificationMapping("OnUpdate", "Subject", slotNo);
        }

        public Mapping GetOnUpdateNotificationBodyMapping(int slotNo)
        {
            return GetNotificationMapping("OnUpdate", "Body", slotNo);
        }

        public Mapping GetOnUpdateNotificationBodyTypeMapping(int slotNo)
        {
            return GetNotificationMapping("OnUpdate", "BodyType", slotNo);
        }

        /// <summary>
        /// Gets the mapping for a specific OnDisable notification slot
        /// </summary>
        /// <param name="slotNo">0-9</param>
        /// <returns></returns>
        public Mapping GetOnDisableNotificationMapping(int slotNo)
        {
            return GetNotificationMapping("OnDisable", "", slotNo);
        }

        public Mapping GetOnDisableNotificationFromMapping(int slotNo)
        {
            return GetNotificationMapping("OnDisable", "From", slotNo);
        }

        public Mapping GetOnDisableNotificationToMapping(int slotNo)
        {
            return GetNotificationMapping("OnDisable", "To", slotNo);
        }

        public Mapping GetOnDisableNotificationCCMapping(int slotNo)
        {
            return GetNotificationMapping("OnDisable", "CC", slotNo);
        }

        public Mapping GetOnDisableNotificationSubjectMapping(int slotNo)
        {
            return GetNotificationMapping("OnDisable", "Subject", slotNo);
        }

        public Mapping GetOnDisableNotificationBodyMapping(int slotNo)
        {
            return GetNotificationMapping("OnDisable", "Body", slotNo);
        }

        public Mapping GetOnDisableNotificationBodyTypeMapping(int slotNo)
        {
            return GetNotificationMapping("OnDisable", "BodyType", slotNo);
        }

        /// <summary>
        /// Gets the mapping for a specific OnComplete notification slot
        /// </summary>
        /// <param name="slotNo">0-9</param>
        /// <returns></returns>
        public Mapping GetOnCompleteNotificationMapping(int slotNo)
        {
            return GetNotificationMapping("OnComplete", "", slotNo);
        }

        public Mapping GetOnCompleteNotificationFromMapping(int slotNo)
        {
            return GetNotificationMapping("OnComplete", "From", slotNo);
        }

        public Mapping GetOnCompleteNotificationToMapping(int slotNo)
        {
            return GetNotificationMapping("OnComplete", "To", slotNo);
        }

        public Mapping GetOnCompleteNotificationCCMapping(int slotNo)
        {
            return GetNotificationMapping("OnComplete", "CC", slotNo);
        }

        public Mapping GetOnCompleteNotificationSubjectMapping(int slotNo)
        {
            return GetNotificationMapping("OnComplete", "Subject", slotNo);
        }

        public Mapping GetOnCompleteNotificationBodyMapping(int slotNo)
        {
            return GetNotificationMapping("OnComplete", "Body", slotNo);
        }

        public Mapping GetOnCompleteNotificationBodyTypeMapping(int slotNo)
        {
            return GetNotificationMapping("OnComplete", "BodyType", slotNo);
        }

        /// <summary>
        /// A Source of Truth for the requested mapping name
        /// </summary>
        /// <param name="mappingName">Name of the mapping</param>
        /// <returns></returns>
        public Mapping GetSourceOfTruthMapping(string mappingName)
        {
            try
            {
                if (Mappings == null) return null;
                // Looked up by Name, with spaces removed and the suffix appended, so 'Telephone'
                // becomes 'TelephoneSourceOfTruth'. A null mappingName throws. GetFieldMappings
                // leaves out names ending this way.
                string mapping = mappingName.Replace(" ", "") + "SourceOfTruth";
                return GetMapping(mapping);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Mapping GetSourceOfTruthValueMapping(string mappingName)
        {
            try
            {
                if (Mappings == null) return null;
                // Same naming rule with a longer suffix, so 'Telephone' becomes
                // 'TelephoneSourceOfTruthValue'.
                string mapping = mappingName.Replace(" ", "") + "SourceOfTruthValue";
                return GetMapping(mapping);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the Field mappings that have data bound to them, so not all target mappings
        /// </summary>
        /// <returns></returns>
        public BindingList<Mapping> GetFieldMappings()
        {
            // Keeps Field and FieldLogic mappings, drops the source-of-truth companions, and sorts
            // by Name. The second sort on a bool puts false first; LINQ ordering is stable, so the
            // mapping on 'IgnoreFieldMappings' moves to the top and the rest keep their name
            // order. A new list is built on each call, so adding or removing items in it leaves
            // Mappings unchanged, but the Mapping objects are shared.
            return new BindingList<Mapping>(Mappings
                        .Where(x => x.AttributeType == AttributeTypes.Field || x.AttributeType == AttributeTypes.FieldLogic)
                        .Where(x => !x.Name.EndsWith("SourceOfTruth") && 
                                    !x.Name.EndsWith("SourceOfTruthValue"))
                        .OrderBy(x => x.Name)
                        .ToList()
                        .OrderBy(x => x.LDAPAttribute != "IgnoreFieldMappings")
                        .ToList());
        }

        /// <summary>
        /// Gets the Group mappings that have data bound to them, so not all target mappings
        /// </summary>
        /// <returns></returns>
        public BindingList<Mapping> GetGroupMappings()
        {
            // Builds a fixed order: 'Ignore Group Mappings' first, then 'Remove from All Groups',
            // then every other group mapping by Name. Either special entry is simply absent when
            // it does not exist.
            List<Mapping> list = new List<Mapping>();
            var ignoreGroupMappings = Mappings.Where(x => x.AttributeType == AttributeTypes.Group && x.Name == "Ignore Group Mappings").FirstOrDefault();
            if (ignoreGroupMappings != null) list.Add(ignoreGroupMappings);

            var removeFromAllGroups = Mappings.Where(x => x.AttributeType == AttributeTypes.Group && x.Name == "Remove from All Groups").FirstOrDefault();
            if (removeFromAllGroups != null) list.Add(removeFromAllGroups);

            var otherGroupMappings = Mappings.Where(x => x.AttributeType == AttributeTypes.Group && x.Name != "Remove from All Groups" && x.Name != "Ignore Group Mappings").OrderBy(x => x.Name).ToList();
            list.AddRange(otherGroupMappings);
            // A copy on each call: changing the list itself does not touch Mappings, while editing
            // an item edits the environment's own mapping.
            return new BindingList<Mapping>(list.ToList());
        }

        /// <summary>
        /// Setup LinkAnalyzer with a fixed set of stable mappings
        /// </summary>
        public void SetupLinkAnalyzer()
        {
            // Make sure to see all files, even when historical
            SourceInfo.SourceFilter.LookbackDays = 10000;

            // Set UseAutoProvision = true
            GetUseAutoProvisionMapping().Expression = "true";

            // Set AutoProvision = <blank>
            GetAutoProvisionMapping().Expression = "";

            // Most mappings are not required so let's delete; however we need a few as required by LinkAnalyzer
            foreach (var mapping in Mappings.Where(x => x.AttributeType == AttributeTypes.Field).ToList())
            {
                // The four kept attributes get the text 'Ignore' as their expression, and every
                // other Field mapping is removed. FieldLogic mappings have a different type, so
                // they stay. The loop runs over a ToList snapshot, which is why removing from
                // Mappings inside it is allowed.
                if (mapping.LDAPAttribute == "givenName" ||
                    mapping.LDAPAttribute == "sn" ||
                    mapping.LDAPAttribute == "surname" ||
                    mapping.LDAPAttribute == "mail")
                    mapping.Expression = "Ignore";
                else
                    Mappings.Remove(mapping);
            }

            // Remove all groups
            foreach (var mapping in Mappings.Where(x => x.AttributeType == AttributeTypes.Group).ToList()) Mappings.Remove(mapping);

            // Turn off notifications
            var onInsertNotification = Mappings.Where(x => x.LDAPAttribute == "OnInsertNotification").FirstOrDefault();
            // Only the unnumbered base slot of OnInsert, OnUpdate and OnDisable is switched off.
            // Numbered slots and OnComplete notifications keep their expressions.
            if (onInsertNotification != null) onInsertNotification.Expression = "false";
            var onUpdateNotification = Mappings.Where(x => x.LDAPAttribute == "OnUpdateNotification").FirstOrDefault();
            if (onUpdateNotification != null) onUpdateNotification.Expression = "false";
            var onDisableNotification = Mappings.Where(x => x.LDAPAttribute == "OnDisableNotification").FirstOrDefault();
            if (onDisableNotification != null) onDisableNotification.Expression = "false";
        }

        /// <summary>
        /// Exports this instance to a JSON string
        /// </summary>
        /// <param name="section">Which section to export; a null will export everything</param>
        /// <returns></returns>
        public string Export(string section = "all")
        {
            string settings = string.Empty;

            // Section keys are case-sensitive. Null or any unknown key, such as 'Mappings', falls
            // to default and serializes the whole object. JsonIgnore properties are always left
            // out. A whole-object export reads getters such as UseAutoProvision, which can append
            // its mapping.
            switch (section)
            {
                case "all":
                    settings = JsonConvert.SerializeObject(this, Formatting.Indented);
                    break;
                case "apiInfo":
                    settings = JsonConvert.SerializeObject(this.SourceInfo, Formatting.Indented);
                    break;
                case "adInfo":
                    settings = JsonConvert.SerializeObject(this.TargetInfo, Formatting.Indented);
                    break;
                case "mappings":
                    settings = JsonConvert.SerializeObject(this.Mappings, Formatting.Indented);
                    break;
                default:
                    settings = JsonConvert.SerializeObject(this, Formatting.Indented);
                    break;
            }
            return settings;
        }

        /// <summary>
        /// Makes a copy of this instance and marks it as the Original Environment.
        /// </summary>
        public void SetOriginalEnvironment()
        {
            try
            {
                // Makes a deep copy by a JSON round trip, so the snapshot shares no objects with
                // this instance and later edits here show up as differences. JsonIgnore values
                // such as Enabled, HasScheduledTask and the org level descriptions are not carried
                // into the copy. Changes are measured from the moment this runs, and any earlier
                // snapshot is replaced.
                var settings = Export();
                var e = JsonConvert.DeserializeObject<Environment>(settings);
                e.IsOriginalEnvironment = true;
                this.OriginalEnvironment = e;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets a list of CodeTables that may be used in mappings
        /// </summary>
        /// <returns></returns>
        public List<string> GetCodeTableReferences()
        {
            List<string> list = new List<string>();
            try
            {
                // Only expressions containing '.GetCodeDescription(' are considered, so a call not
                // preceded by a dot is not found.
                var mappings = this.Mappings.Where(x => x.Expression != null && x.Expression.Contains(".GetCodeDescription(")).OrderBy(x => x.Name).ToList();
                foreach (var item in mappings)
                {
                    if (item.Expression.Contains(".GetCodeDescription("))
                    {
                        // Splitting on '.' leaves each call as a piece that starts with
                        // 'GetCodeDescription('.
                        var codeDescriptionCalls = item.Expression.Split(new char[] { '.' }).Where(x => x.StartsWith("GetCodeDescription(")).ToList();
                        if (codeDescriptionCalls.Count > 0)
                        {
                            foreach (string codeTableCall in codeDescriptionCalls)
                            {
                                try
                                {
                                    // If a piece has no ')', pos2 is -1, the length goes negative
                                    // and Substring throws; the inner catch skips only that call.
                                    int pos1 = codeTableCall.IndexOf("(");
                                    int pos2 = codeTableCall.IndexOf(")");
                                    // Starts one character past '(' to skip the opening quote and
                                    // stops before the first ')'. For GetCodeDescription('Dept')
                                    // this gives Dept', and the quote removal below leaves Dept.
                                    string codeTableName = codeTableCall.Substring(pos1 + 2, pos2 - pos1 - 2);
                                    // Both quote styles are stripped. Names are not de-duplicated,
                                    // so a table used in two mappings appears twice.
                                    list.Add(codeTableName.Replace("\"", null).Replace("'", null));
                                }
                                catch (Exception ex)
                                {
                                    // Skip
                                }
                            }
                        }
                    }
                }
                // Null rather than an empty list means no code tables are referenced.
                if (list.Count == 0) return null;
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Indicates whether expressions reference Manager or Supervisor functions
        /// </summary>
        /// <returns></returns>
        public bool HasIsManagerOrIsSupervisorReferences()
        {
            try
            {
                // These are plain substring tests, not parsing. Each name must be preceded by a
                // dot and followed by '(', and matching text inside a string literal also counts.
                var mappings = this.Mappings.Where(x => x.Expression != null && 
                    (
                    x.Expression.Contains(".IsManager(") ||
                    x.Expression.Contains(".IsSupervisor(") ||
                    x.Expression.Contains(".ActiveDirectReports(") ||
                    x.Expression.Contains(".TerminatedDirectReports(") ||
                    x.Expression.Contains(".OnLeaveDirectReports(")
                    )).OrderBy(x => x.Name).ToList();
                return mappings.Count > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a summary of the configured link expressions
        /// </summary>
        /// <param name="maxLength">Max length to return</param>
        /// <returns></returns>
        public string GetLinkSummary(int maxLength)
        {
            // Reading the Identity Match mapping creates it with default matches if it is absent.
            // Only text shorter than maxLength is returned whole; otherwise the first maxLength
            // characters get ' ...' appended. For example, maxLength 20 on a 50-character text
            // gives 24 characters.
            string expression = GetIdentityMatchMapping().IdentityMatchExpressionsPretty;
            if (expression.Length == 0) return "No link";
            if (expression.Length < maxLength) return expression;
            return expression.Substring(0, maxLength) + " ...";
        }

        /// <summary>
        /// Returns a summary of the configured filter
        /// </summary>
        /// <param name="maxLength">Max length to return</param>
        /// <returns></returns>
        public string GetFilterSummary(int maxLength)
        {
            // A newly created filter mapping has an empty expression, so the first call on an
            // environment without one returns 'Off' and leaves the mapping appended.
            string expression = GetEmployeeFilterMapping().Expression;
            if (expression.Length == 0) return "Off";
            if (expression.Length < maxLength) return expression;
            return expression.Substring(0, maxLength) + " ...";
        }

        /// <summary>
        /// Returns a summary of the configured auto-provision setting
        /// </summary>
        /// <returns></returns>
        public string GetAutoProvisionSummary()
        {
            // Uses the property getter, so an expression that fails to evaluate shows as 'Off',
            // and the call can append the Use Auto Provision mapping.
            if (this.UseAutoProvision) return "On";
            else return "Off";
        }

        /// <summary>
        /// Returns a count of configured attribute mappings
        /// </summary>
        /// <returns></returns>
        public int GetFieldMappingsCount()
        {
            // Counts the same filtered list GetFieldMappings builds, so source-of-truth companions
            // and group mappings are excluded.
            return this.GetFieldMappings().Count;
        }

        /// <summary>
        /// Returns a count of configured group mappings
        /// </summary>
        /// <returns></returns>
        public int GetGroupMappingsCount()
        {
            // The count includes the two special group entries when they exist.
            return this.GetGroupMappings().Count;
        }

        /// <summary>
        /// Returns a count of configured OnInsert notifications
        /// </summary>
        /// <returns></returns>
        public int GetOnInsertNotificationCount()
        {
            // Counts the slots that have a main notification mapping, from 0 up to 10.
            var list = this.PackNotificationMappings("OnInsert");
            if (list == null) return 0;
            return list.Count();
        }

        /// <summary>
        /// Returns a count of configured OnUpdate notifications
        /// </summary>
        /// <returns></returns>
        public int GetOnUpdateNotificationCount()
        {
            var list = this.PackNotificationMappings("OnUpdate");
            if (list == null) return 0;
            return list.Count();
        }

        /// <summary>
        /// Returns a count of configured OnDisable notifications
        /// </summary>
        /// <returns></returns>
        public int GetOnDisableNotificationCount()
        {
            var list = this.PackNotificationMappings("OnDisable");
            if (list == null) return 0;
            return list.Count();
        }

        /// <summary>
        /// Returns a count of configured OnComplete notifications
        /// </summary>
        /// <returns></returns>
        public int GetOnCompleteNotificationCount()
        {
            var list = this.PackNotificationMappings("OnComplete");
            if (list == null) return 0;
            return list.Count();
        }


        /// <summary>
        /// Indicates if the attribute is used in an IdentityMatch
        /// </summary>
        /// <param name="mapping">Mapping to check</param>
        /// <returns>bool</returns>
        public bool IsMappingUsedInLink(Mapping mapping)
        {
            // Compares LDAP attributes only. If no Identity Match mapping exists yet, one is
            // created with its defaults, so this check can append a mapping.
            foreach (var item in this.GetIdentityMatchMapping().IdentityMatchExpressions)
            {
                if (item.LDAPAttribute == mapping.LDAPAttribute) return true;
            }
            return false;
        }
    }
}
