/*
 * Defines the abstract base record for one directory user in the sync. It holds both the results
 * of evaluated rules (employee filter, identity match, provisioning, account enable, group
 * membership, notifications) and the attribute values for one employee. Most properties carry
 * attributes rather than behaviour, and other code reads those attributes by reflection. Three
 * events (insert, update, disable) each get ten notification slots of seven properties (condition,
 * From, To, CC, Subject, Body, BodyType), which makes 210 near-identical properties. Only a few
 * members compute anything: UserLogonName and userPrincipalNamePrefix are derived from
 * userPrincipalName on every read, AddGroupResult fills Groups, and SetCustomAttributeValue lazily
 * creates and upserts CustomAttributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Target
{
    /// <summary>
    /// This is the base target record for one directory user. It holds the evaluated rule results
    /// (filter, match, provisioning, enable, groups, notifications) and the attribute values for
    /// one employee. Attribute metadata such as Display, the *Mappable attributes and the
    /// per-source default expressions is read by reflection, so renaming a property or changing an
    /// attribute argument changes what is offered and stored for that rule.
    /// </summary>
    public abstract class User
    {
        /// <summary>
        /// The stored expression is itself a C# interpolated string: the verbatim literal's doubled
        /// quotes leave a literal $"..." for the expression evaluator to compile. Inside it, format
        /// arguments and fallbacks use single quotes because a double quote would end the
        /// interpolated string.
        /// </summary>
        private const string talmenexProOnInsertNotificationBody = @"$""<p>Name: {Person.FirstName} {Person.LastName}</p>
<p>User name: {User.userPrincipalName}</p>
<p>Password: {User.password}</p>
<p>Department: {OrgLevel1.Description}</p>
<p>Start Date: {Employment.LastHireDate?.ToString('MM-dd-yyyy')?? ''}</p>
<p>Supervisor: {Employment.SupervisorFirstName} {Employment.SupervisorLastName} - {Employment.SupervisorEmailAddress}</p>
<p><a href='https://product.example'>RenreLin</a></p>
<p><img src = 'http://images.example/logo' /></p>""";
        /// <summary>
        /// This has the same $"..." form as the other body above, but it reads the department, job
        /// title and hire date from fields that are named differently in this source.
        /// </summary>
        private const string talmenexReadyOnInsertNotificationBody = @"$""<p>Name: {Person.FirstName} {Person.LastName}</p>
<p>User name: {User.userPrincipalName}</p>
<p>Password: {User.password}</p>
<p>Department: {Employment.Department}</p>
<p>Job Title: {Employment.JobTitle}</p>
<p>Start Date: {Employment.DateHired?.ToString('MM-dd-yyyy')?? ''}</p>
<p><a href='https://product.example/'>RenreLin</a></p>
<p><img src = 'http://images.example/logo' /></p>""";
        /// <summary>
        /// The wide run of spaces before the link is part of the expression text. It only adds
        /// whitespace between the HTML paragraphs.
        /// </summary>
        private const string talmenexOnboardingOnInsertNotificationBody = @"$""<p>Name: {Person.FirstName} {Person.LastName}</p>
<p>User name: {User.userPrincipalName}</p>
<p>Password: {User.password}</p>
<p>Department: {Employment.OrgLevel1Description}</p>
<p>Job Title: {Employment.JobTitle}</p>
<p>Start Date: {Employment.StartDate?.ToString('MM-dd-yyyy')?? ''}</p>                                        <p><a href='https://product.example/'>RenreLin</a></p>
<p><img src = 'http://images.example/logo' /></p>""";
        /// <summary>
        /// This is stored from the constructor argument and can be changed later through the public
        /// setter. No member of this class reads it. ADUpdateUser passes its own sourceType
        /// argument to the base constructor instead of copying the old user's value.
        /// </summary>
        public string SourceType { get; set; }

        /// <summary>
        /// Display Order 2100 puts this first among the logon-name properties: the number is 2101,
        /// the principal name 2102, the prefix 2103 and the suffix 2104. It has no setter, so it
        /// holds no state of its own and cannot be assigned directly.
        /// </summary>
        [Selectable]
        [Display(Name = "User Logon Name", Description = "User userPrincipalName prefix attribute", Order = 2100)]
        public string UserLogonName 
        { 
            // This is read-only and always mirrors userPrincipalNamePrefix, so it changes whenever
            // userPrincipalName is set.
            get
            {
                return userPrincipalNamePrefix;
            }
        }

        /// <summary>
        /// This is the only stored part of the logon name. The prefix and UserLogonName are
        /// recomputed from it on each read, so they change as soon as it is set. Its LinkMappable
        /// attribute carries the expression text Person.EmailAddress, and it is the only
        /// LinkMappable property on this class.
        /// </summary>
        [Selectable]
        [Display(Name = "User Principal Name", Description = "User userPrincipalName attribute", Order = 2102)]
        [LinkMappable(100, ExpressionResultTypes.StringResult, false, "Person.EmailAddress", 0)]
        public string userPrincipalName { get; set; }

        /// <summary>
        /// Like UserLogonName, this is read-only and derived. userPrincipalNameSuffix is a separate
        /// settable property; nothing here derives it from userPrincipalName or writes it into
        /// userPrincipalName.
        /// </summary>
        [Selectable]
        [Display(Name = "User Principal Name Prefix", Description = "User userPrincipalName attribute prefix", Order = 2103)]
        public string userPrincipalNamePrefix 
        { 
            // The getter has three outcomes: an empty string for a null or empty principal name,
            // otherwise the text before the first '@', or the whole name if it has no '@'.
            get
            {
                // IsNullOrEmpty treats null and "" as one case, so this branch never hands null
                // back to the caller.
                if (string.IsNullOrEmpty(this.userPrincipalName))
                {
                    // Returning string.Empty here rather than null means callers can concatenate
                    // or compare the prefix without first checking for null.
                    return string.Empty;
                }
                else
                {
                    // Split on a non-empty string always returns at least one element, so
                    // atSplit[0] exists whenever this line is reached.
                    string[] atSplit = this.userPrincipalName.Split('@');
                    if (atSplit == null || atSplit.Length == 0)
                        return null;

                    return atSplit[0];
                }
            }
        }

        /// <summary>
        /// This is set only while provisioning. It stays null for users that were matched rather
        /// than created.
        /// </summary>
        [Selectable]
        [Display(Name = "User Logon Name Number", Description = "The user logon name number that was used (only available during provisioning)", Order = 2101)]
        public string UserLogonNameNumber { get; set; }

        /// <summary>
        /// This counts updates applied to this user. Nothing in this class increments it.
        /// </summary>
        public int NumberOfUpdates { get; set; }


        /// <summary>
        /// The default filter admits only the listed employee numbers, given as one comma-separated
        /// argument to OneOf. An empty expression, as for onboarding, leaves the filter to the
        /// fallback "true" in RuleMappable, which includes every employee.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.EmployeeNumber.OneOf(\"111111,222222,333333\")")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.EmployeeNumber.OneOf(\"111111,222222,333333\")")]
        [TALMENEXOnboardingDefaultExpression(Expression = "")]
        [Display(Name = "Employee Filter", Description = "Set the TALMENEX employees that will be included in the sync process", ShortName = "Employee filter")]
        [RuleMappable(1, ExpressionResultTypes.BoolResult, true, "", true, true, false, false, "true")]
        public bool EmployeeFilter { get; set; }

        /// <summary>
        /// The match rule yields a string result even though the property is bool. The property
        /// only carries the attribute metadata, and the evaluated key is compared elsewhere.
        /// </summary>
        [TALMENEXProSuggestedExpressionEmployeeNumber]
        [TALMENEXProSuggestedExpressionEmployeeID]
        [Display(Name = "Identity Match", Description = "Set how a TALMENEX employee is linked to an Active Directory user")]
        [RuleMappable(10, ExpressionResultTypes.StringResult, true, "", true, true, false, false)]
        public bool IdentityMatch { get; set; }

        /// <summary>
        /// Unlike AutoProvision, this property has no initializer, so a new user starts with false
        /// until a result is assigned. Its first attribute argument, 11, falls in the 11 to 17 run
        /// used by the provisioning rules on this class.
        /// </summary>
        [Display(Name = "Use Auto Provision", Description = "Do you want new users to be automatically provisioned?")]
        [ProvisioningRuleMappable(11, ExpressionResultTypes.BoolResult, false, "true", true, false, false, false)]
        public bool UseAutoProvision { get; set; }

        /// <summary>
        /// This defaults to true, so with no condition configured every filtered employee qualifies
        /// for provisioning. Each source tests status with its own field name and value.
        /// </summary>
        [TALMENEXProSuggestedExpressionActiveEmployees]
        [TALMENEXProSuggestedExpressionaEmployeesByEmployeeTypeCode]
        [TALMENEXProDefaultExpression(Expression = "Employment.EmployeeStatusCode == \"A\"")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.EmployeeStatus == \"Active\"")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.OnboardingStatus.OneOf(\"Initial Review,Launched,Pending Updates,Final Review,Completed\") && Person.IsNotInPro")]
        [Display(Name = "Auto Provision", Description = "Set the provisioning conditions\u00A0(leave blank if there are no conditions)", ShortName = "Provisioning conditions")]
        [ProvisioningRuleMappable(12, ExpressionResultTypes.BoolResult, true, "Employment.EmployeeStatusCode == \"A\"", true, false, false, false, "true")]
        public bool AutoProvision { get; set; } = true;

        /// <summary>
        /// Several identity candidates are kept as a list. Suggestions ending in a number or using
        /// initials give alternatives when a name is already taken.
        /// </summary>
        [TALMENEXProSuggestedExpression(Expression = "Person.PreferredName + \".\" + Person.LastName", Description = "Preferred name (if its available), then period(.), then last name")]
        [TALMENEXProSuggestedExpression(Expression = "Person.PreferredName + \".\" + Person.LastName + \"2\"", Description = "Preferred name (if its available), then period(.), then last name then a number")]
        [TALMENEXProSuggestedExpression(Expression = "Person.PreferredName.FirstChars(1) + Person.LastName", Description = "First initial of preferred name (if its available), then last name")]
        [TALMENEXProSuggestedExpression(Expression = "Person.PreferredName + Person.LastName.FirstChars(1)", Description = "Preferred name (if its available), then first initial of last name")]
        [TALMENEXProSuggestedExpressionEmployeeNumber]
        [Display(Name = "Identity", Description = "Set the userPrincipalName, sAMAccountName and cn that will be used when an account is provisioned", ShortName = "User logon name")]
        [ProvisioningRuleMappable(13, ExpressionResultTypes.StringResult, true, "", true, false, false, false)]
        public List<Identity> Identity { get; set; }

        /// <summary>
        /// The suggested suffix includes the leading '@', so prefix + suffix forms a full
        /// userPrincipalName.
        /// </summary>
        [TALMENEXProSuggestedExpression(Expression = "\"@example.com\"", Description = "Email domain")]

        [Selectable]
        [Display(Name = "User Principal Name Suffix", Description = "User userPrincipalName attribute suffix", ShortName = "User logon name suffix", Order = 2104)]
        [ProvisioningRuleMappable(14, ExpressionResultTypes.StringResult, false, "\"@example.com\"", true, false, false, true)]
        public string userPrincipalNameSuffix { get; set; }

        /// <summary>
        /// The arguments are length and the lowercase, uppercase, numeric and special-character
        /// switches. The default here asks for 15 characters with all four classes.
        /// </summary>
        [TALMENEXProSuggestedExpression(Expression = "GenerateRandomPassword(15,true,true,true,true)", Description = "Generate a random password (length, include lowercase, include uppercase, include numerics, include special characters)) ")]
        [Selectable]
        [Display(Name = "Password", Description = "Set the default password that will be used when an account is provisioned", ShortName = "Password", Order = 1602)]
        [ProvisioningRuleMappable(15, ExpressionResultTypes.StringResult, false, "GenerateRandomPassword(15, true, true, true, true)", true, false, false, false )]
        public string password { get; set; }

        /// <summary>
        /// This is nullable so that "not configured" (null) stays distinct from an explicit false.
        /// </summary>
        [Display(Name = "Password Never Expires", Description = "Set if the password should expire when an account is provisioned", ShortName = "Password never expires")]
        [ProvisioningRuleMappable(16, ExpressionResultTypes.BoolResult, false, "", true, false, false, false, "false")]
        public bool? passwordNeverExpires { get; set; }

        /// <summary>
        /// This defaults to true through the "true" fallback, so new accounts force a password
        /// change unless the rule says otherwise.
        /// </summary>
        [Display(Name = "User Must Change Password At Next Logon", Description = "Set if the user must change password at next logon", ShortName = "Must change password")]
        [ProvisioningRuleMappable(17, ExpressionResultTypes.BoolResult, false, "true", true, false, false, false, "true")]
        public bool UserMustChangePasswordAtNextLogon { get; set; }




        #region OnInsert Notification
        /// <summary>
        /// Each event has ten independent notification slots: the unsuffixed property plus suffixes
        /// 1 to 9. A slot is made of the properties that share one suffix (condition, From, To, CC,
        /// Subject, Body, BodyType). Adding or renaming one property of a slot without the others
        /// breaks that correspondence.
        /// </summary>
        [Display(Name = "On Insert Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnInsertNotification { get; set; }
        /// <summary>
        /// This is the send condition of insert slot 1. The other parts of that slot are
        /// OnInsertNotificationFrom1, To1, CC1, Subject1, Body1 and BodyType1.
        /// </summary>
        [Display(Name = "On Insert Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnInsertNotification1 { get; set; }
        /// <summary>
        /// This is the insert slot 2 condition. It is a non-nullable bool, so it reads false on a
        /// new user until something assigns it.
        /// </summary>
        [Display(Name = "On Insert Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnInsertNotification2 { get; set; }
        /// <summary>
        /// This is the insert slot 3 condition. Its Display and OnEventRuleMappable arguments match
        /// slot 0 exactly, so only the digit in the property name tells it apart from the other
        /// slots.
        /// </summary>
        [Display(Name = "On Insert Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnInsertNotification3 { get; set; }
        /// <summary>
        /// This is the insert slot 4 condition. Its recipients are OnInsertNotificationTo4 and
        /// OnInsertNotificationCC4.
        /// </summary>
        [Display(Name = "On Insert Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnInsertNotification4 { get; set; }
        /// <summary>
        /// This is the insert slot 5 condition. If it is renamed without also renaming the other
        /// slot 5 properties, those properties are left with no condition that shares their suffix.
        /// </summary>
        [Display(Name = "On Insert Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnInsertNotification5 { get; set; }
        /// <summary>
        /// This is the insert slot 6 condition. No source-specific default attribute is attached
        /// here, and the same holds for every send condition in all three events.
        /// </summary>
        [Display(Name = "On Insert Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnInsertNotification6 { get; set; }
        /// <summary>
        /// This is the insert slot 7 condition. It pairs with OnInsertNotificationSubject7 and
        /// OnInsertNotificationBody7.
        /// </summary>
        [Display(Name = "On Insert Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnInsertNotification7 { get; set; }
        /// <summary>
        /// This is the insert slot 8 condition. Its Display Name and ShortName are the same as slot
        /// 0's, so the Display metadata alone cannot identify which slot it is.
        /// </summary>
        [Display(Name = "On Insert Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnInsertNotification8 { get; set; }
        /// <summary>
        /// This is the insert slot 9 condition, the last insert slot. Every property kind in this
        /// region stops at suffix 9, which gives ten slots.
        /// </summary>
        [Display(Name = "On Insert Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnInsertNotification9 { get; set; }
        /// <summary>
        /// This is the sender for insert slot 0, the unsuffixed slot. It has no per-source default
        /// attribute, and as a string it is null until assigned.
        /// </summary>
        [Display(Name = "On Insert Notification From", Description = "The From field for insert notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationFrom { get; set; }
        /// <summary>
        /// This is the sender for insert slot 1 and pairs with the OnInsertNotification1 condition.
        /// </summary>
        [Display(Name = "On Insert Notification From", Description = "The From field for insert notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationFrom1 { get; set; }
        /// <summary>
        /// This is the sender for insert slot 2. All ten insert From properties share the same
        /// Display Name, the ShortName "From" and the same attribute arguments.
        /// </summary>
        [Display(Name = "On Insert Notification From", Description = "The From field for insert notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationFrom2 { get; set; }
        /// <summary>
        /// This is the sender for insert slot 3. It is read together with OnInsertNotificationTo3
        /// and OnInsertNotificationCC3.
        /// </summary>
        [Display(Name = "On Insert Notification From", Description = "The From field for insert notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationFrom3 { get; set; }
        /// <summary>
        /// This is the sender for insert slot 4. It is typed string, like the To and CC properties
        /// of the same slot.
        /// </summary>
        [Display(Name = "On Insert Notification From", Description = "The From field for insert notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationFrom4 { get; set; }
        /// <summary>
        /// This is the sender for insert slot 5. It pairs with OnInsertNotificationSubject5 and
        /// OnInsertNotificationBody5.
        /// </summary>
        [Display(Name = "On Insert Notification From", Description = "The From field for insert notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationFrom5 { get; set; }
        /// <summary>
        /// This is the sender for insert slot 6. Each slot declares its own copy of the attributes,
        /// so changing the arguments here affects only slot 6.
        /// </summary>
        [Display(Name = "On Insert Notification From", Description = "The From field for insert notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationFrom6 { get; set; }
        /// <summary>
        /// This is the sender for insert slot 7 and is read alongside the slot 7 condition,
        /// OnInsertNotification7.
        /// </summary>
        [Display(Name = "On Insert Notification From", Description = "The From field for insert notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationFrom7 { get; set; }
        /// <summary>
        /// This is the sender for insert slot 8. Its BodyType partner defaults to "html", as every
        /// insert slot does.
        /// </summary>
        [Display(Name = "On Insert Notification From", Description = "The From field for insert notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationFrom8 { get; set; }
        /// <summary>
        /// This is the sender for insert slot 9, the last From property of the insert event.
        /// </summary>
        [Display(Name = "On Insert Notification From", Description = "The From field for insert notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationFrom9 { get; set; }
        /// <summary>
        /// The default To list is a quoted expression of semicolon-separated addresses, so the
        /// evaluated result is one string, not a list.
        /// </summary>
        [Display(Name = "On Insert Notification To", Description = "The To field for insert notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnInsertNotificationTo { get; set; }
        /// <summary>
        /// These are the recipients for insert slot 1. The default is the same quoted literal as
        /// slot 0, so it evaluates to the same three-address string.
        /// </summary>
        [Display(Name = "On Insert Notification To", Description = "The To field for insert notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnInsertNotificationTo1 { get; set; }
        /// <summary>
        /// These are the recipients for insert slot 2. The default is a string literal inside the
        /// expression, so it does not read the employee at all and is the same for every user.
        /// </summary>
        [Display(Name = "On Insert Notification To", Description = "The To field for insert notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnInsertNotificationTo2 { get; set; }
        /// <summary>
        /// These are the recipients for insert slot 3. The default puts its addresses in one string
        /// value, separated by ';'.
        /// </summary>
        [Display(Name = "On Insert Notification To", Description = "The To field for insert notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnInsertNotificationTo3 { get; set; }
        /// <summary>
        /// These are the recipients for insert slot 4. The slot's CC, OnInsertNotificationCC4, has
        /// a default only for the Pro source.
        /// </summary>
        [Display(Name = "On Insert Notification To", Description = "The To field for insert notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnInsertNotificationTo4 { get; set; }
        /// <summary>
        /// These are the recipients for insert slot 5. The escaped quotes in the C# literal make
        /// the stored expression a string literal rather than a field reference.
        /// </summary>
        [Display(Name = "On Insert Notification To", Description = "The To field for insert notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnInsertNotificationTo5 { get; set; }
        /// <summary>
        /// These are the recipients for insert slot 6. Every slot repeats the literal, so editing
        /// the default here changes slot 6 only.
        /// </summary>
        [Display(Name = "On Insert Notification To", Description = "The To field for insert notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnInsertNotificationTo6 { get; set; }
        /// <summary>
        /// These are the recipients for insert slot 7. The default is the same three-address
        /// literal that the update and disable events use.
        /// </summary>
        [Display(Name = "On Insert Notification To", Description = "The To field for insert notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnInsertNotificationTo7 { get; set; }
        /// <summary>
        /// These are the recipients for insert slot 8. The evaluated default has three parts
        /// separated by semicolons.
        /// </summary>
        [Display(Name = "On Insert Notification To", Description = "The To field for insert notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnInsertNotificationTo8 { get; set; }
        /// <summary>
        /// These are the recipients for insert slot 9, the last insert To property.
        /// </summary>
        [Display(Name = "On Insert Notification To", Description = "The To field for insert notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnInsertNotificationTo9 { get; set; }
        /// <summary>
        /// Only the first source has a default CC, which is the supervisor's address. The other
        /// sources fall back to the empty default in OnEventRuleMappable.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Insert Notification CC", Description = "The CC field for insert notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationCC { get; set; }
        /// <summary>
        /// This is the CC for insert slot 1. For the Pro source, the default reads the supervisor's
        /// address from Employment. Ready and Onboarding have no default attribute here.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Insert Notification CC", Description = "The CC field for insert notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationCC1 { get; set; }
        /// <summary>
        /// This is the CC for insert slot 2. Like slot 0, it defaults to
        /// Employment.SupervisorEmailAddress only for Pro.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Insert Notification CC", Description = "The CC field for insert notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationCC2 { get; set; }
        /// <summary>
        /// This is the CC for insert slot 3. The Pro default gives one address taken from each
        /// employee's own record, not a fixed list like the To default.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Insert Notification CC", Description = "The CC field for insert notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationCC3 { get; set; }
        /// <summary>
        /// This is the CC for insert slot 4 and matches OnInsertNotificationTo4.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Insert Notification CC", Description = "The CC field for insert notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationCC4 { get; set; }
        /// <summary>
        /// This is the CC for insert slot 5. It stacks three attributes, one more than the From and
        /// To properties, because of the Pro default.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Insert Notification CC", Description = "The CC field for insert notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationCC5 { get; set; }
        /// <summary>
        /// This is the CC for insert slot 6. The Pro default is the supervisor address field,
        /// evaluated for each employee.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Insert Notification CC", Description = "The CC field for insert notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationCC6 { get; set; }
        /// <summary>
        /// This is the CC for insert slot 7 and pairs with the slot 7 subject and body.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Insert Notification CC", Description = "The CC field for insert notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationCC7 { get; set; }
        /// <summary>
        /// This is the CC for insert slot 8. The Pro default reads the same field that the
        /// Supervisor line of the Pro insert body prints.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Insert Notification CC", Description = "The CC field for insert notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationCC8 { get; set; }
        /// <summary>
        /// This is the CC for insert slot 9, the last insert CC property.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Insert Notification CC", Description = "The CC field for insert notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationCC9 { get; set; }
        /// <summary>
        /// This is the subject for insert slot 0. For example, FirstName "Jane" and LastName "Doe"
        /// give "Jane Doe has been inserted."; the space comes from the quoted " " between the two
        /// fields.
        /// </summary>
        [Display(Name = "On Insert Notification Subject", Description = "The Subject field for insert notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been inserted.\"")]
        public string OnInsertNotificationSubject { get; set; }
        /// <summary>
        /// This is the subject for insert slot 1. It uses the same concatenation default as slot 0.
        /// </summary>
        [Display(Name = "On Insert Notification Subject", Description = "The Subject field for insert notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been inserted.\"")]
        public string OnInsertNotificationSubject1 { get; set; }
        /// <summary>
        /// This is the subject for insert slot 2. The default reads only Person fields, and one
        /// expression serves all three sources.
        /// </summary>
        [Display(Name = "On Insert Notification Subject", Description = "The Subject field for insert notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been inserted.\"")]
        public string OnInsertNotificationSubject2 { get; set; }
        /// <summary>
        /// This is the subject for insert slot 3. The three events' subject defaults differ only in
        /// their last word: inserted, updated or disabled.
        /// </summary>
        [Display(Name = "On Insert Notification Subject", Description = "The Subject field for insert notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been inserted.\"")]
        public string OnInsertNotificationSubject3 { get; set; }
        /// <summary>
        /// This is the subject for insert slot 4 and pairs with OnInsertNotificationBody4.
        /// </summary>
        [Display(Name = "On Insert Notification Subject", Description = "The Subject field for insert notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been inserted.\"")]
        public string OnInsertNotificationSubject4 { get; set; }
        /// <summary>
        /// This is the subject for insert slot 5. Unlike the insert body, its default has no
        /// per-source attribute.
        /// </summary>
        [Display(Name = "On Insert Notification Subject", Description = "The Subject field for insert notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been inserted.\"")]
        public string OnInsertNotificationSubject5 { get; set; }
        /// <summary>
        /// This is the subject for insert slot 6. It is evaluated for each employee, like the other
        /// string rules.
        /// </summary>
        [Display(Name = "On Insert Notification Subject", Description = "The Subject field for insert notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been inserted.\"")]
        public string OnInsertNotificationSubject6 { get; set; }
        /// <summary>
        /// This is the subject for insert slot 7 and matches the OnInsertNotification7 condition.
        /// </summary>
        [Display(Name = "On Insert Notification Subject", Description = "The Subject field for insert notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been inserted.\"")]
        public string OnInsertNotificationSubject7 { get; set; }
        /// <summary>
        /// This is the subject for insert slot 8. The full stop at the end of the default is part
        /// of the quoted text.
        /// </summary>
        [Display(Name = "On Insert Notification Subject", Description = "The Subject field for insert notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been inserted.\"")]
        public string OnInsertNotificationSubject8 { get; set; }
        /// <summary>
        /// This is the subject for insert slot 9, the last insert subject.
        /// </summary>
        [Display(Name = "On Insert Notification Subject", Description = "The Subject field for insert notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been inserted.\"")]
        public string OnInsertNotificationSubject9 { get; set; }
        /// <summary>
        /// The default body depends on the source. Each source's template refers only to fields
        /// named for that source's data.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = talmenexProOnInsertNotificationBody)]
        [TALMENEXReadyDefaultExpression(Expression = talmenexReadyOnInsertNotificationBody)]
        [TALMENEXOnboardingDefaultExpression(Expression = talmenexOnboardingOnInsertNotificationBody)]
        [Display(Name = "On Insert Notification Body", Description = "The Body field for insert notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationBody { get; set; }
        /// <summary>
        /// This is the body for insert slot 1. The three default attributes refer to the shared
        /// constants at the top of the class, so editing one constant changes all ten insert slots
        /// at once.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = talmenexProOnInsertNotificationBody)]
        [TALMENEXReadyDefaultExpression(Expression = talmenexReadyOnInsertNotificationBody)]
        [TALMENEXOnboardingDefaultExpression(Expression = talmenexOnboardingOnInsertNotificationBody)]
        [Display(Name = "On Insert Notification Body", Description = "The Body field for insert notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationBody1 { get; set; }
        /// <summary>
        /// This is the body for insert slot 2. For the department, the Pro template reads
        /// OrgLevel1.Description, Ready reads Employment.Department and Onboarding reads
        /// Employment.OrgLevel1Description.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = talmenexProOnInsertNotificationBody)]
        [TALMENEXReadyDefaultExpression(Expression = talmenexReadyOnInsertNotificationBody)]
        [TALMENEXOnboardingDefaultExpression(Expression = talmenexOnboardingOnInsertNotificationBody)]
        [Display(Name = "On Insert Notification Body", Description = "The Body field for insert notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationBody2 { get; set; }
        /// <summary>
        /// This is the body for insert slot 3. Each template prints User.userPrincipalName and
        /// User.password from this record, so the body shows whatever those properties hold when it
        /// is evaluated.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = talmenexProOnInsertNotificationBody)]
        [TALMENEXReadyDefaultExpression(Expression = talmenexReadyOnInsertNotificationBody)]
        [TALMENEXOnboardingDefaultExpression(Expression = talmenexOnboardingOnInsertNotificationBody)]
        [Display(Name = "On Insert Notification Body", Description = "The Body field for insert notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationBody3 { get; set; }
        /// <summary>
        /// This is the body for insert slot 4. The start date comes from LastHireDate for Pro,
        /// DateHired for Ready and StartDate for Onboarding.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = talmenexProOnInsertNotificationBody)]
        [TALMENEXReadyDefaultExpression(Expression = talmenexReadyOnInsertNotificationBody)]
        [TALMENEXOnboardingDefaultExpression(Expression = talmenexOnboardingOnInsertNotificationBody)]
        [Display(Name = "On Insert Notification Body", Description = "The Body field for insert notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationBody4 { get; set; }
        /// <summary>
        /// This is the body for insert slot 5. Because each template uses ?. and ?? '', a null
        /// start date prints as empty text instead of failing.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = talmenexProOnInsertNotificationBody)]
        [TALMENEXReadyDefaultExpression(Expression = talmenexReadyOnInsertNotificationBody)]
        [TALMENEXOnboardingDefaultExpression(Expression = talmenexOnboardingOnInsertNotificationBody)]
        [Display(Name = "On Insert Notification Body", Description = "The Body field for insert notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationBody5 { get; set; }
        /// <summary>
        /// This is the body for insert slot 6. Only the Pro template has a Supervisor line, and
        /// only the Ready and Onboarding templates have a Job Title line.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = talmenexProOnInsertNotificationBody)]
        [TALMENEXReadyDefaultExpression(Expression = talmenexReadyOnInsertNotificationBody)]
        [TALMENEXOnboardingDefaultExpression(Expression = talmenexOnboardingOnInsertNotificationBody)]
        [Display(Name = "On Insert Notification Body", Description = "The Body field for insert notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationBody6 { get; set; }
        /// <summary>
        /// This is the body for insert slot 7. The format 'MM-dd-yyyy' puts the month first, with
        /// two digits for month and day and four for the year.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = talmenexProOnInsertNotificationBody)]
        [TALMENEXReadyDefaultExpression(Expression = talmenexReadyOnInsertNotificationBody)]
        [TALMENEXOnboardingDefaultExpression(Expression = talmenexOnboardingOnInsertNotificationBody)]
        [Display(Name = "On Insert Notification Body", Description = "The Body field for insert notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationBody7 { get; set; }
        /// <summary>
        /// This is the body for insert slot 8. It is read together with
        /// OnInsertNotificationBodyType8, which defaults to "html".
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = talmenexProOnInsertNotificationBody)]
        [TALMENEXReadyDefaultExpression(Expression = talmenexReadyOnInsertNotificationBody)]
        [TALMENEXOnboardingDefaultExpression(Expression = talmenexOnboardingOnInsertNotificationBody)]
        [Display(Name = "On Insert Notification Body", Description = "The Body field for insert notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationBody8 { get; set; }
        /// <summary>
        /// This is the body for insert slot 9, the last insert body.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = talmenexProOnInsertNotificationBody)]
        [TALMENEXReadyDefaultExpression(Expression = talmenexReadyOnInsertNotificationBody)]
        [TALMENEXOnboardingDefaultExpression(Expression = talmenexOnboardingOnInsertNotificationBody)]
        [Display(Name = "On Insert Notification Body", Description = "The Body field for insert notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnInsertNotificationBody9 { get; set; }
        /// <summary>
        /// Insert bodies default to "html" to match the HTML templates above. Update and disable
        /// bodies default to "plain" because their defaults are plain text joined with
        /// Environment.NewLine.
        /// </summary>
        [Display(Name = "On Insert Notification Body Type", Description = "The Body type for insert notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnInsertNotificationBodyType { get; set; }
        /// <summary>
        /// This is the body type for insert slot 1. Its quoted default evaluates to the literal
        /// text html.
        /// </summary>
        [Display(Name = "On Insert Notification Body Type", Description = "The Body type for insert notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnInsertNotificationBodyType1 { get; set; }
        /// <summary>
        /// This is the body type for insert slot 2. The html default matches the &lt;p&gt; markup
        /// that the insert templates are built from.
        /// </summary>
        [Display(Name = "On Insert Notification Body Type", Description = "The Body type for insert notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnInsertNotificationBodyType2 { get; set; }
        /// <summary>
        /// This is the body type for insert slot 3. It is a string result, so any evaluated text is
        /// stored here as it stands.
        /// </summary>
        [Display(Name = "On Insert Notification Body Type", Description = "The Body type for insert notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnInsertNotificationBodyType3 { get; set; }
        /// <summary>
        /// This is the body type for insert slot 4 and pairs with OnInsertNotificationBody4.
        /// </summary>
        [Display(Name = "On Insert Notification Body Type", Description = "The Body type for insert notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnInsertNotificationBodyType4 { get; set; }
        /// <summary>
        /// This is the body type for insert slot 5. It has the same default as the other nine
        /// insert slots.
        /// </summary>
        [Display(Name = "On Insert Notification Body Type", Description = "The Body type for insert notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnInsertNotificationBodyType5 { get; set; }
        /// <summary>
        /// This is the body type for insert slot 6. It has no source-specific attribute, so all
        /// three sources share the html default.
        /// </summary>
        [Display(Name = "On Insert Notification Body Type", Description = "The Body type for insert notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnInsertNotificationBodyType6 { get; set; }
        /// <summary>
        /// This is the body type for insert slot 7 and is read with the slot 7 body and condition.
        /// </summary>
        [Display(Name = "On Insert Notification Body Type", Description = "The Body type for insert notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnInsertNotificationBodyType7 { get; set; }
        /// <summary>
        /// This is the body type for insert slot 8. Setting it to plain would show the template's
        /// HTML tags as text.
        /// </summary>
        [Display(Name = "On Insert Notification Body Type", Description = "The Body type for insert notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnInsertNotificationBodyType8 { get; set; }
        /// <summary>
        /// This is the body type for insert slot 9, the last property of the insert region.
        /// </summary>
        [Display(Name = "On Insert Notification Body Type", Description = "The Body type for insert notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"html\"")]
        public string OnInsertNotificationBodyType9 { get; set; }
        #endregion

        #region OnUpdate Notification
        /// <summary>
        /// This is the send condition of update slot 0, the unsuffixed update slot. Its attributes
        /// match the insert conditions except for the Display wording.
        /// </summary>
        [Display(Name = "On Update Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnUpdateNotification { get; set; }
        /// <summary>
        /// This is the update slot 1 condition. The rest of the slot is OnUpdateNotificationFrom1
        /// through OnUpdateNotificationBodyType1.
        /// </summary>
        [Display(Name = "On Update Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnUpdateNotification1 { get; set; }
        /// <summary>
        /// This is the update slot 2 condition. It is a non-nullable bool, so it is false on a new
        /// user until assigned.
        /// </summary>
        [Display(Name = "On Update Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnUpdateNotification2 { get; set; }
        /// <summary>
        /// This is the update slot 3 condition. Only the suffix 3 separates it from the other
        /// update conditions.
        /// </summary>
        [Display(Name = "On Update Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnUpdateNotification3 { get; set; }
        /// <summary>
        /// This is the update slot 4 condition and pairs with OnUpdateNotificationTo4 and
        /// OnUpdateNotificationCC4.
        /// </summary>
        [Display(Name = "On Update Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnUpdateNotification4 { get; set; }
        /// <summary>
        /// This is the update slot 5 condition. Renaming it alone breaks its tie to the other
        /// update properties ending in 5.
        /// </summary>
        [Display(Name = "On Update Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnUpdateNotification5 { get; set; }
        /// <summary>
        /// This is the update slot 6 condition. It has no per-source default attribute.
        /// </summary>
        [Display(Name = "On Update Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnUpdateNotification6 { get; set; }
        /// <summary>
        /// This is the update slot 7 condition and matches OnUpdateNotificationSubject7 and
        /// OnUpdateNotificationBody7.
        /// </summary>
        [Display(Name = "On Update Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnUpdateNotification7 { get; set; }
        /// <summary>
        /// This is the update slot 8 condition. Its Display Name and ShortName are the same as the
        /// other nine update conditions.
        /// </summary>
        [Display(Name = "On Update Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnUpdateNotification8 { get; set; }
        /// <summary>
        /// This is the update slot 9 condition, the last of the ten update slots.
        /// </summary>
        [Display(Name = "On Update Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnUpdateNotification9 { get; set; }
        /// <summary>
        /// This is the sender for update slot 0. It has no default attribute, and as a string it
        /// starts as null.
        /// </summary>
        [Display(Name = "On Update Notification From", Description = "The From field for update notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationFrom { get; set; }
        /// <summary>
        /// This is the sender for update slot 1 and pairs with OnUpdateNotification1.
        /// </summary>
        [Display(Name = "On Update Notification From", Description = "The From field for update notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationFrom1 { get; set; }
        /// <summary>
        /// This is the sender for update slot 2. All ten update From properties share one Display
        /// Name and the same attribute arguments.
        /// </summary>
        [Display(Name = "On Update Notification From", Description = "The From field for update notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationFrom2 { get; set; }
        /// <summary>
        /// This is the sender for update slot 3 and is read with OnUpdateNotificationTo3 and
        /// OnUpdateNotificationCC3.
        /// </summary>
        [Display(Name = "On Update Notification From", Description = "The From field for update notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationFrom3 { get; set; }
        /// <summary>
        /// This is the sender for update slot 4. It is typed string, like the slot's To and CC.
        /// </summary>
        [Display(Name = "On Update Notification From", Description = "The From field for update notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationFrom4 { get; set; }
        /// <summary>
        /// This is the sender for update slot 5 and pairs with the slot 5 subject and body.
        /// </summary>
        [Display(Name = "On Update Notification From", Description = "The From field for update notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationFrom5 { get; set; }
        /// <summary>
        /// This is the sender for update slot 6. Its attributes are declared separately from slot
        /// 0's, so changing them affects only this slot.
        /// </summary>
        [Display(Name = "On Update Notification From", Description = "The From field for update notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationFrom6 { get; set; }
        /// <summary>
        /// This is the sender for update slot 7 and goes with the OnUpdateNotification7 condition.
        /// </summary>
        [Display(Name = "On Update Notification From", Description = "The From field for update notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationFrom7 { get; set; }
        /// <summary>
        /// This is the sender for update slot 8. Its BodyType partner defaults to plain.
        /// </summary>
        [Display(Name = "On Update Notification From", Description = "The From field for update notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationFrom8 { get; set; }
        /// <summary>
        /// This is the sender for update slot 9, the last update From property.
        /// </summary>
        [Display(Name = "On Update Notification From", Description = "The From field for update notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationFrom9 { get; set; }
        /// <summary>
        /// These are the recipients for update slot 0. The default is the same three-address,
        /// semicolon-separated literal used for insert and disable.
        /// </summary>
        [Display(Name = "On Update Notification To", Description = "The To field for update notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnUpdateNotificationTo { get; set; }
        /// <summary>
        /// These are the recipients for update slot 1. The default is a string literal, so it is
        /// the same for every employee.
        /// </summary>
        [Display(Name = "On Update Notification To", Description = "The To field for update notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnUpdateNotificationTo1 { get; set; }
        /// <summary>
        /// These are the recipients for update slot 2. All its addresses are held in one string
        /// value.
        /// </summary>
        [Display(Name = "On Update Notification To", Description = "The To field for update notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnUpdateNotificationTo2 { get; set; }
        /// <summary>
        /// These are the recipients for update slot 3 and pair with OnUpdateNotificationCC3.
        /// </summary>
        [Display(Name = "On Update Notification To", Description = "The To field for update notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnUpdateNotificationTo3 { get; set; }
        /// <summary>
        /// These are the recipients for update slot 4. The escaped quotes make the stored
        /// expression a literal rather than a field read.
        /// </summary>
        [Display(Name = "On Update Notification To", Description = "The To field for update notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnUpdateNotificationTo4 { get; set; }
        /// <summary>
        /// These are the recipients for update slot 5. Every slot repeats the literal, so editing
        /// it here changes only slot 5.
        /// </summary>
        [Display(Name = "On Update Notification To", Description = "The To field for update notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnUpdateNotificationTo5 { get; set; }
        /// <summary>
        /// These are the recipients for update slot 6 and have the same default as slot 0.
        /// </summary>
        [Display(Name = "On Update Notification To", Description = "The To field for update notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnUpdateNotificationTo6 { get; set; }
        /// <summary>
        /// These are the recipients for update slot 7 and are read with OnUpdateNotification7.
        /// </summary>
        [Display(Name = "On Update Notification To", Description = "The To field for update notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnUpdateNotificationTo7 { get; set; }
        /// <summary>
        /// These are the recipients for update slot 8. The evaluated default has three
        /// semicolon-separated parts.
        /// </summary>
        [Display(Name = "On Update Notification To", Description = "The To field for update notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnUpdateNotificationTo8 { get; set; }
        /// <summary>
        /// These are the recipients for update slot 9, the last update To property.
        /// </summary>
        [Display(Name = "On Update Notification To", Description = "The To field for update notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnUpdateNotificationTo9 { get; set; }
        /// <summary>
        /// This is the CC for update slot 0. Only the Pro source has a default,
        /// Employment.SupervisorEmailAddress; Ready and Onboarding have none here.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Update Notification CC", Description = "The CC field for update notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationCC { get; set; }
        /// <summary>
        /// This is the CC for update slot 1. It has the same Pro-only supervisor default as slot 0.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Update Notification CC", Description = "The CC field for update notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationCC1 { get; set; }
        /// <summary>
        /// This is the CC for update slot 2. The Pro default gives one address per employee, taken
        /// from that employee's record.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Update Notification CC", Description = "The CC field for update notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationCC2 { get; set; }
        /// <summary>
        /// This is the CC for update slot 3 and matches OnUpdateNotificationTo3.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Update Notification CC", Description = "The CC field for update notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationCC3 { get; set; }
        /// <summary>
        /// This is the CC for update slot 4. It stacks three attributes because of its Pro default.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Update Notification CC", Description = "The CC field for update notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationCC4 { get; set; }
        /// <summary>
        /// This is the CC for update slot 5. The Pro default is evaluated for each employee.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Update Notification CC", Description = "The CC field for update notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationCC5 { get; set; }
        /// <summary>
        /// This is the CC for update slot 6 and pairs with the slot 6 subject and body.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Update Notification CC", Description = "The CC field for update notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationCC6 { get; set; }
        /// <summary>
        /// This is the CC for update slot 7. Ready and Onboarding have no default attribute here.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Update Notification CC", Description = "The CC field for update notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationCC7 { get; set; }
        /// <summary>
        /// This is the CC for update slot 8. It reads the same field as the insert and disable CC
        /// defaults.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Update Notification CC", Description = "The CC field for update notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationCC8 { get; set; }
        /// <summary>
        /// This is the CC for update slot 9, the last update CC property.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Update Notification CC", Description = "The CC field for update notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnUpdateNotificationCC9 { get; set; }
        /// <summary>
        /// This is the subject for update slot 0. For example, "Jane" and "Doe" give "Jane Doe has
        /// been updated."
        /// </summary>
        [Display(Name = "On Update Notification Subject", Description = "The Subject field for update notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated.\"")]
        public string OnUpdateNotificationSubject { get; set; }
        /// <summary>
        /// This is the subject for update slot 1. It uses the same concatenation default as slot 0.
        /// </summary>
        [Display(Name = "On Update Notification Subject", Description = "The Subject field for update notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated.\"")]
        public string OnUpdateNotificationSubject1 { get; set; }
        /// <summary>
        /// This is the subject for update slot 2. It reads only Person fields and has no per-source
        /// variant.
        /// </summary>
        [Display(Name = "On Update Notification Subject", Description = "The Subject field for update notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated.\"")]
        public string OnUpdateNotificationSubject2 { get; set; }
        /// <summary>
        /// This is the subject for update slot 3. It differs from the insert subject only in the
        /// word updated.
        /// </summary>
        [Display(Name = "On Update Notification Subject", Description = "The Subject field for update notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated.\"")]
        public string OnUpdateNotificationSubject3 { get; set; }
        /// <summary>
        /// This is the subject for update slot 4 and pairs with OnUpdateNotificationBody4.
        /// </summary>
        [Display(Name = "On Update Notification Subject", Description = "The Subject field for update notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated.\"")]
        public string OnUpdateNotificationSubject4 { get; set; }
        /// <summary>
        /// This is the subject for update slot 5 and is evaluated for each employee.
        /// </summary>
        [Display(Name = "On Update Notification Subject", Description = "The Subject field for update notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated.\"")]
        public string OnUpdateNotificationSubject5 { get; set; }
        /// <summary>
        /// This is the subject for update slot 6 and matches the OnUpdateNotification6 condition.
        /// </summary>
        [Display(Name = "On Update Notification Subject", Description = "The Subject field for update notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated.\"")]
        public string OnUpdateNotificationSubject6 { get; set; }
        /// <summary>
        /// This is the subject for update slot 7. Its default ends with a full stop inside the
        /// quotes.
        /// </summary>
        [Display(Name = "On Update Notification Subject", Description = "The Subject field for update notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated.\"")]
        public string OnUpdateNotificationSubject7 { get; set; }
        /// <summary>
        /// This is the subject for update slot 8 and is read with the slot 8 recipients.
        /// </summary>
        [Display(Name = "On Update Notification Subject", Description = "The Subject field for update notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated.\"")]
        public string OnUpdateNotificationSubject8 { get; set; }
        /// <summary>
        /// This is the subject for update slot 9, the last update subject.
        /// </summary>
        [Display(Name = "On Update Notification Subject", Description = "The Subject field for update notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated.\"")]
        public string OnUpdateNotificationSubject9 { get; set; }
        /// <summary>
        /// The default body is a concatenation expression, evaluated per employee, that puts the
        /// employee number on a second line.
        /// </summary>
        [Display(Name = "On Update Notification Body", Description = "The Body field for update notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnUpdateNotificationBody { get; set; }
        /// <summary>
        /// This is the body for update slot 1. For example, Jane Doe with EmployeeNumber 222222
        /// gives "Jane Doe has been updated in Active Directory.", a line break, then "Employee No.
        /// = 222222".
        /// </summary>
        [Display(Name = "On Update Notification Body", Description = "The Body field for update notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnUpdateNotificationBody1 { get; set; }
        /// <summary>
        /// This is the body for update slot 2. Unlike the insert bodies, it has no per-source
        /// default; one expression serves all sources.
        /// </summary>
        [Display(Name = "On Update Notification Body", Description = "The Body field for update notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnUpdateNotificationBody2 { get; set; }
        /// <summary>
        /// This is the body for update slot 3. The line break comes from Environment.NewLine, so it
        /// depends on the platform the evaluator runs on.
        /// </summary>
        [Display(Name = "On Update Notification Body", Description = "The Body field for update notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnUpdateNotificationBody3 { get; set; }
        /// <summary>
        /// This is the body for update slot 4 and pairs with OnUpdateNotificationBodyType4, which
        /// defaults to plain.
        /// </summary>
        [Display(Name = "On Update Notification Body", Description = "The Body field for update notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnUpdateNotificationBody4 { get; set; }
        /// <summary>
        /// This is the body for update slot 5. It reads Employment.EmployeeNumber, the same field
        /// the default employee filter tests.
        /// </summary>
        [Display(Name = "On Update Notification Body", Description = "The Body field for update notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnUpdateNotificationBody5 { get; set; }
        /// <summary>
        /// This is the body for update slot 6. Each slot repeats the same literal expression, so it
        /// is edited one slot at a time.
        /// </summary>
        [Display(Name = "On Update Notification Body", Description = "The Body field for update notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnUpdateNotificationBody6 { get; set; }
        /// <summary>
        /// This is the body for update slot 7 and is read with the slot 7 subject.
        /// </summary>
        [Display(Name = "On Update Notification Body", Description = "The Body field for update notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnUpdateNotificationBody7 { get; set; }
        /// <summary>
        /// This is the body for update slot 8. The text before the line break matches the subject
        /// plus the words "in Active Directory".
        /// </summary>
        [Display(Name = "On Update Notification Body", Description = "The Body field for update notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnUpdateNotificationBody8 { get; set; }
        /// <summary>
        /// This is the body for update slot 9, the last update body.
        /// </summary>
        [Display(Name = "On Update Notification Body", Description = "The Body field for update notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been updated in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnUpdateNotificationBody9 { get; set; }
        /// <summary>
        /// The default for update notifications is plain text. Switching it to html would collapse
        /// the Environment.NewLine in the default body.
        /// </summary>
        [Display(Name = "On Update Notification Body Type", Description = "The Body type for update notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnUpdateNotificationBodyType { get; set; }
        /// <summary>
        /// This is the body type for update slot 1. Its quoted default evaluates to plain.
        /// </summary>
        [Display(Name = "On Update Notification Body Type", Description = "The Body type for update notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnUpdateNotificationBodyType1 { get; set; }
        /// <summary>
        /// This is the body type for update slot 2. It has the same plain default as slot 0.
        /// </summary>
        [Display(Name = "On Update Notification Body Type", Description = "The Body type for update notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnUpdateNotificationBodyType2 { get; set; }
        /// <summary>
        /// This is the body type for update slot 3 and is read with OnUpdateNotificationBody3.
        /// </summary>
        [Display(Name = "On Update Notification Body Type", Description = "The Body type for update notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnUpdateNotificationBodyType3 { get; set; }
        /// <summary>
        /// This is the body type for update slot 4. It has no source-specific attribute.
        /// </summary>
        [Display(Name = "On Update Notification Body Type", Description = "The Body type for update notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnUpdateNotificationBodyType4 { get; set; }
        /// <summary>
        /// This is the body type for update slot 5 and is a string result like the other slot
        /// parts.
        /// </summary>
        [Display(Name = "On Update Notification Body Type", Description = "The Body type for update notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnUpdateNotificationBodyType5 { get; set; }
        /// <summary>
        /// This is the body type for update slot 6 and matches the plain-text default body of that
        /// slot.
        /// </summary>
        [Display(Name = "On Update Notification Body Type", Description = "The Body type for update notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnUpdateNotificationBodyType6 { get; set; }
        /// <summary>
        /// This is the body type for update slot 7 and pairs with OnUpdateNotification7.
        /// </summary>
        [Display(Name = "On Update Notification Body Type", Description = "The Body type for update notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnUpdateNotificationBodyType7 { get; set; }
        /// <summary>
        /// This is the body type for update slot 8, with the same default as the rest of the update
        /// slots.
        /// </summary>
        [Display(Name = "On Update Notification Body Type", Description = "The Body type for update notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnUpdateNotificationBodyType8 { get; set; }
        /// <summary>
        /// This is the body type for update slot 9, the last property of the update region.
        /// </summary>
        [Display(Name = "On Update Notification Body Type", Description = "The Body type for update notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnUpdateNotificationBodyType9 { get; set; }
        #endregion

        #region OnDisable Notification
        /// <summary>
        /// This is the send condition of disable slot 0. Apart from the Display wording, its
        /// attributes are the same as the insert and update conditions.
        /// </summary>
        [Display(Name = "On Disable Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnDisableNotification { get; set; }
        /// <summary>
        /// This is the disable slot 1 condition. Its slot is completed by
        /// OnDisableNotificationFrom1 through OnDisableNotificationBodyType1.
        /// </summary>
        [Display(Name = "On Disable Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnDisableNotification1 { get; set; }
        /// <summary>
        /// This is the disable slot 2 condition. It is a non-nullable bool, so it reads false until
        /// assigned.
        /// </summary>
        [Display(Name = "On Disable Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnDisableNotification2 { get; set; }
        /// <summary>
        /// This is the disable slot 3 condition. It differs from the other disable conditions only
        /// in its suffix.
        /// </summary>
        [Display(Name = "On Disable Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnDisableNotification3 { get; set; }
        /// <summary>
        /// This is the disable slot 4 condition and pairs with OnDisableNotificationTo4 and
        /// OnDisableNotificationCC4.
        /// </summary>
        [Display(Name = "On Disable Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnDisableNotification4 { get; set; }
        /// <summary>
        /// This is the disable slot 5 condition. Renaming it alone separates it from the other
        /// disable properties ending in 5.
        /// </summary>
        [Display(Name = "On Disable Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnDisableNotification5 { get; set; }
        /// <summary>
        /// This is the disable slot 6 condition. It has no per-source default attribute.
        /// </summary>
        [Display(Name = "On Disable Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnDisableNotification6 { get; set; }
        /// <summary>
        /// This is the disable slot 7 condition and matches OnDisableNotificationSubject7 and
        /// OnDisableNotificationBody7.
        /// </summary>
        [Display(Name = "On Disable Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnDisableNotification7 { get; set; }
        /// <summary>
        /// This is the disable slot 8 condition. Its Display metadata is the same as the other
        /// disable conditions.
        /// </summary>
        [Display(Name = "On Disable Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnDisableNotification8 { get; set; }
        /// <summary>
        /// This is the disable slot 9 condition, the last of the ten disable slots.
        /// </summary>
        [Display(Name = "On Disable Notification", Description = "Is there a condition for sending the notification?", ShortName = "Send Condition")]
        [OnEventRuleMappable(ExpressionResultTypes.BoolResult, "")]
        public bool OnDisableNotification9 { get; set; }
        /// <summary>
        /// This is the sender for disable slot 0. It has no default attribute and starts as null.
        /// </summary>
        [Display(Name = "On Disable Notification From", Description = "The From field for disable notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationFrom { get; set; }
        /// <summary>
        /// This is the sender for disable slot 1 and pairs with OnDisableNotification1.
        /// </summary>
        [Display(Name = "On Disable Notification From", Description = "The From field for disable notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationFrom1 { get; set; }
        /// <summary>
        /// This is the sender for disable slot 2. All ten disable From properties share the same
        /// Display Name.
        /// </summary>
        [Display(Name = "On Disable Notification From", Description = "The From field for disable notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationFrom2 { get; set; }
        /// <summary>
        /// This is the sender for disable slot 3 and is read with OnDisableNotificationTo3 and
        /// OnDisableNotificationCC3.
        /// </summary>
        [Display(Name = "On Disable Notification From", Description = "The From field for disable notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationFrom3 { get; set; }
        /// <summary>
        /// This is the sender for disable slot 4 and is typed string, like the slot's recipients.
        /// </summary>
        [Display(Name = "On Disable Notification From", Description = "The From field for disable notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationFrom4 { get; set; }
        /// <summary>
        /// This is the sender for disable slot 5 and pairs with the slot 5 subject and body.
        /// </summary>
        [Display(Name = "On Disable Notification From", Description = "The From field for disable notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationFrom5 { get; set; }
        /// <summary>
        /// This is the sender for disable slot 6. Its attributes are its own copy, so changing them
        /// affects only this slot.
        /// </summary>
        [Display(Name = "On Disable Notification From", Description = "The From field for disable notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationFrom6 { get; set; }
        /// <summary>
        /// This is the sender for disable slot 7 and goes with the OnDisableNotification7
        /// condition.
        /// </summary>
        [Display(Name = "On Disable Notification From", Description = "The From field for disable notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationFrom7 { get; set; }
        /// <summary>
        /// This is the sender for disable slot 8. Its BodyType partner defaults to plain.
        /// </summary>
        [Display(Name = "On Disable Notification From", Description = "The From field for disable notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationFrom8 { get; set; }
        /// <summary>
        /// This is the sender for disable slot 9, the last disable From property.
        /// </summary>
        [Display(Name = "On Disable Notification From", Description = "The From field for disable notifications", ShortName = "From")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationFrom9 { get; set; }
        /// <summary>
        /// These are the recipients for disable slot 0. The default is the same quoted
        /// three-address literal as the other events.
        /// </summary>
        [Display(Name = "On Disable Notification To", Description = "The To field for disable notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnDisableNotificationTo { get; set; }
        /// <summary>
        /// These are the recipients for disable slot 1. The default is a literal, so it is the same
        /// for every employee.
        /// </summary>
        [Display(Name = "On Disable Notification To", Description = "The To field for disable notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnDisableNotificationTo1 { get; set; }
        /// <summary>
        /// These are the recipients for disable slot 2. The addresses are held in one
        /// semicolon-separated string.
        /// </summary>
        [Display(Name = "On Disable Notification To", Description = "The To field for disable notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnDisableNotificationTo2 { get; set; }
        /// <summary>
        /// These are the recipients for disable slot 3 and pair with OnDisableNotificationCC3.
        /// </summary>
        [Display(Name = "On Disable Notification To", Description = "The To field for disable notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnDisableNotificationTo3 { get; set; }
        /// <summary>
        /// These are the recipients for disable slot 4. The escaped quotes make the stored
        /// expression a string literal.
        /// </summary>
        [Display(Name = "On Disable Notification To", Description = "The To field for disable notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnDisableNotificationTo4 { get; set; }
        /// <summary>
        /// These are the recipients for disable slot 5. Each slot repeats the literal, so editing
        /// it here changes only slot 5.
        /// </summary>
        [Display(Name = "On Disable Notification To", Description = "The To field for disable notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnDisableNotificationTo5 { get; set; }
        /// <summary>
        /// These are the recipients for disable slot 6 and have the same default as slot 0.
        /// </summary>
        [Display(Name = "On Disable Notification To", Description = "The To field for disable notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnDisableNotificationTo6 { get; set; }
        /// <summary>
        /// These are the recipients for disable slot 7 and are read with OnDisableNotification7.
        /// </summary>
        [Display(Name = "On Disable Notification To", Description = "The To field for disable notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnDisableNotificationTo7 { get; set; }
        /// <summary>
        /// These are the recipients for disable slot 8. The evaluated default has three parts.
        /// </summary>
        [Display(Name = "On Disable Notification To", Description = "The To field for disable notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnDisableNotificationTo8 { get; set; }
        /// <summary>
        /// These are the recipients for disable slot 9, the last disable To property.
        /// </summary>
        [Display(Name = "On Disable Notification To", Description = "The To field for disable notifications", ShortName = "To")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"one@example.com;two@example.com;three@example.com\"")]
        public string OnDisableNotificationTo9 { get; set; }
        /// <summary>
        /// This is the CC for disable slot 0. Only the Pro source has a default, which is the
        /// supervisor's address.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Disable Notification CC", Description = "The CC field for disable notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationCC { get; set; }
        /// <summary>
        /// This is the CC for disable slot 1. It has the same Pro-only supervisor default as slot
        /// 0.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Disable Notification CC", Description = "The CC field for disable notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationCC1 { get; set; }
        /// <summary>
        /// This is the CC for disable slot 2. The Pro default gives one address per employee, taken
        /// from that employee's record.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Disable Notification CC", Description = "The CC field for disable notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationCC2 { get; set; }
        /// <summary>
        /// This is the CC for disable slot 3 and matches OnDisableNotificationTo3.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Disable Notification CC", Description = "The CC field for disable notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationCC3 { get; set; }
        /// <summary>
        /// This is the CC for disable slot 4. It stacks three attributes because of its Pro
        /// default.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Disable Notification CC", Description = "The CC field for disable notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationCC4 { get; set; }
        /// <summary>
        /// This is the CC for disable slot 5. Ready and Onboarding have no default here.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Disable Notification CC", Description = "The CC field for disable notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationCC5 { get; set; }
        /// <summary>
        /// This is the CC for disable slot 6 and pairs with the slot 6 subject and body.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Disable Notification CC", Description = "The CC field for disable notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationCC6 { get; set; }
        /// <summary>
        /// This is the CC for disable slot 7. The Pro default is evaluated for each employee.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Disable Notification CC", Description = "The CC field for disable notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationCC7 { get; set; }
        /// <summary>
        /// This is the CC for disable slot 8. It reads the same field as the insert and update CC
        /// defaults.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Disable Notification CC", Description = "The CC field for disable notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationCC8 { get; set; }
        /// <summary>
        /// This is the CC for disable slot 9, the last disable CC property.
        /// </summary>
        [TALMENEXProDefaultExpression(Expression = "Employment.SupervisorEmailAddress")]
        [Display(Name = "On Disable Notification CC", Description = "The CC field for disable notifications", ShortName = "CC")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "")]
        public string OnDisableNotificationCC9 { get; set; }
        /// <summary>
        /// This is the subject for disable slot 0. For example, "Jane" and "Doe" give "Jane Doe has
        /// been disabled."
        /// </summary>
        [Display(Name = "On Disable Notification Subject", Description = "The Subject field for disable notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled.\"")]
        public string OnDisableNotificationSubject { get; set; }
        /// <summary>
        /// This is the subject for disable slot 1. It uses the same concatenation default as slot
        /// 0.
        /// </summary>
        [Display(Name = "On Disable Notification Subject", Description = "The Subject field for disable notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled.\"")]
        public string OnDisableNotificationSubject1 { get; set; }
        /// <summary>
        /// This is the subject for disable slot 2. It reads only Person fields and has no
        /// per-source variant.
        /// </summary>
        [Display(Name = "On Disable Notification Subject", Description = "The Subject field for disable notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled.\"")]
        public string OnDisableNotificationSubject2 { get; set; }
        /// <summary>
        /// This is the subject for disable slot 3. It differs from the other events only in the
        /// word disabled.
        /// </summary>
        [Display(Name = "On Disable Notification Subject", Description = "The Subject field for disable notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled.\"")]
        public string OnDisableNotificationSubject3 { get; set; }
        /// <summary>
        /// This is the subject for disable slot 4 and pairs with OnDisableNotificationBody4.
        /// </summary>
        [Display(Name = "On Disable Notification Subject", Description = "The Subject field for disable notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled.\"")]
        public string OnDisableNotificationSubject4 { get; set; }
        /// <summary>
        /// This is the subject for disable slot 5 and is evaluated for each employee.
        /// </summary>
        [Display(Name = "On Disable Notification Subject", Description = "The Subject field for disable notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled.\"")]
        public string OnDisableNotificationSubject5 { get; set; }
        /// <summary>
        /// This is the subject for disable slot 6 and matches the OnDisableNotification6 condition.
        /// </summary>
        [Display(Name = "On Disable Notification Subject", Description = "The Subject field for disable notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled.\"")]
        public string OnDisableNotificationSubject6 { get; set; }
        /// <summary>
        /// This is the subject for disable slot 7. Its full stop is inside the quoted text.
        /// </summary>
        [Display(Name = "On Disable Notification Subject", Description = "The Subject field for disable notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled.\"")]
        public string OnDisableNotificationSubject7 { get; set; }
        /// <summary>
        /// This is the subject for disable slot 8 and is read with the slot 8 recipients.
        /// </summary>
        [Display(Name = "On Disable Notification Subject", Description = "The Subject field for disable notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled.\"")]
        public string OnDisableNotificationSubject8 { get; set; }
        /// <summary>
        /// This is the subject for disable slot 9, the last disable subject.
        /// </summary>
        [Display(Name = "On Disable Notification Subject", Description = "The Subject field for disable notifications", ShortName = "Subject")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled.\"")]
        public string OnDisableNotificationSubject9 { get; set; }
        /// <summary>
        /// This is the body for disable slot 0. For example, Jane Doe with EmployeeNumber 222222
        /// gives "Jane Doe has been disabled in Active Directory.", a line break, then "Employee
        /// No. = 222222".
        /// </summary>
        [Display(Name = "On Disable Notification Body", Description = "The Body field for disable notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnDisableNotificationBody { get; set; }
        /// <summary>
        /// This is the body for disable slot 1. It uses the same expression as slot 0 and has no
        /// per-source default.
        /// </summary>
        [Display(Name = "On Disable Notification Body", Description = "The Body field for disable notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnDisableNotificationBody1 { get; set; }
        /// <summary>
        /// This is the body for disable slot 2. The line break comes from Environment.NewLine,
        /// which depends on the platform.
        /// </summary>
        [Display(Name = "On Disable Notification Body", Description = "The Body field for disable notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnDisableNotificationBody2 { get; set; }
        /// <summary>
        /// This is the body for disable slot 3 and pairs with OnDisableNotificationBodyType3, which
        /// defaults to plain.
        /// </summary>
        [Display(Name = "On Disable Notification Body", Description = "The Body field for disable notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnDisableNotificationBody3 { get; set; }
        /// <summary>
        /// This is the body for disable slot 4. It prints Employment.EmployeeNumber on its second
        /// line.
        /// </summary>
        [Display(Name = "On Disable Notification Body", Description = "The Body field for disable notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnDisableNotificationBody4 { get; set; }
        /// <summary>
        /// This is the body for disable slot 5. It differs from the update body only in the word
        /// disabled.
        /// </summary>
        [Display(Name = "On Disable Notification Body", Description = "The Body field for disable notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnDisableNotificationBody5 { get; set; }
        /// <summary>
        /// This is the body for disable slot 6 and is read with the slot 6 subject.
        /// </summary>
        [Display(Name = "On Disable Notification Body", Description = "The Body field for disable notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnDisableNotificationBody6 { get; set; }
        /// <summary>
        /// This is the body for disable slot 7. Each slot repeats the literal, so it is edited one
        /// slot at a time.
        /// </summary>
        [Display(Name = "On Disable Notification Body", Description = "The Body field for disable notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnDisableNotificationBody7 { get; set; }
        /// <summary>
        /// This is the body for disable slot 8 and matches the OnDisableNotification8 condition.
        /// </summary>
        [Display(Name = "On Disable Notification Body", Description = "The Body field for disable notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnDisableNotificationBody8 { get; set; }
        /// <summary>
        /// This is the body for disable slot 9, the last disable body.
        /// </summary>
        [Display(Name = "On Disable Notification Body", Description = "The Body field for disable notifications", ShortName = "Body")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "Person.FirstName + \" \" + Person.LastName + \" has been disabled in Active Directory.\" + Environment.NewLine + \"Employee No. = \" + Employment.EmployeeNumber")]
        public string OnDisableNotificationBody9 { get; set; }
        /// <summary>
        /// The default for disable notifications is plain text. Switching it to html would collapse
        /// the Environment.NewLine in the default body.
        /// </summary>
        [Display(Name = "On Disable Notification Body Type", Description = "The Body type for disable notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnDisableNotificationBodyType { get; set; }
        /// <summary>
        /// This is the body type for disable slot 1. Its quoted default evaluates to plain.
        /// </summary>
        [Display(Name = "On Disable Notification Body Type", Description = "The Body type for disable notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnDisableNotificationBodyType1 { get; set; }
        /// <summary>
        /// This is the body type for disable slot 2. It has the same plain default as slot 0.
        /// </summary>
        [Display(Name = "On Disable Notification Body Type", Description = "The Body type for disable notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnDisableNotificationBodyType2 { get; set; }
        /// <summary>
        /// This is the body type for disable slot 3 and is read with OnDisableNotificationBody3.
        /// </summary>
        [Display(Name = "On Disable Notification Body Type", Description = "The Body type for disable notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnDisableNotificationBodyType3 { get; set; }
        /// <summary>
        /// This is the body type for disable slot 4. It has no source-specific attribute.
        /// </summary>
        [Display(Name = "On Disable Notification Body Type", Description = "The Body type for disable notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnDisableNotificationBodyType4 { get; set; }
        /// <summary>
        /// This is the body type for disable slot 5 and is a string result like the other slot
        /// parts.
        /// </summary>
        [Display(Name = "On Disable Notification Body Type", Description = "The Body type for disable notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnDisableNotificationBodyType5 { get; set; }
        /// <summary>
        /// This is the body type for disable slot 6 and matches the plain-text default body.
        /// </summary>
        [Display(Name = "On Disable Notification Body Type", Description = "The Body type for disable notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnDisableNotificationBodyType6 { get; set; }
        /// <summary>
        /// This is the body type for disable slot 7 and pairs with OnDisableNotification7.
        /// </summary>
        [Display(Name = "On Disable Notification Body Type", Description = "The Body type for disable notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnDisableNotificationBodyType7 { get; set; }
        /// <summary>
        /// This is the body type for disable slot 8, with the same default as the other disable
        /// slots.
        /// </summary>
        [Display(Name = "On Disable Notification Body Type", Description = "The Body type for disable notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnDisableNotificationBodyType8 { get; set; }
        /// <summary>
        /// This is the body type for disable slot 9, the last of the 210 notification slot
        /// properties.
        /// </summary>
        [Display(Name = "On Disable Notification Body Type", Description = "The Body type for disable notifications", ShortName = "Body Type")]
        [OnEventRuleMappable(ExpressionResultTypes.StringResult, "\"plain\"")]
        public string OnDisableNotificationBodyType9 { get; set; }
        #endregion      









        /// <summary>
        /// This is nullable so that a rule with no result can be told apart from an explicit enable
        /// (true) or disable (false). It maps to the Entra AccountEnabled property. Onboarding
        /// enables everyone except cancelled records.
        /// </summary>
        [Display(Name = "Enable Account", Description = "When to enable (or disable) a user account", ShortName = "Enable account")]
        [LogicFieldMappable(1, ExpressionResultTypes.BoolResult, false, false, "Employment.EmployeeStatusCode == \"A\"", true, true, false, false, "true", false, 0)]
        [TALMENEXProDefaultExpression(Expression = "Employment.EmployeeStatusCode == \"A\"")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.EmployeeStatus == \"Active\"")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.OnboardingStatus != \"Canceled\"")]
        [Entra.EntraUserProperty("AccountEnabled")]
        public bool? EnableAccount { get; set; }

        /// <summary>
        /// This is the account's current enabled state as read from the directory. EnableAccount,
        /// by contrast, is the desired state computed by the rule.
        /// </summary>
        [Selectable]
        [Display(Name = "Enabled", Description = "User account enabled?", ShortName = "User account enabled?", Order = 505)]
        public bool Enabled { get; set; }


        /// <summary>
        /// The onboarding source takes the number from its Pro employee number field instead of
        /// EmployeeNumber. The last FieldMappable argument, 16, is passed through as it stands.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Employment.EmployeeNumber")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.EmployeeNumber")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.ProEmployeeNumber")]
        [Contact]
        [Display(Name = "Employee ID", Description = "User employeeID attribute", Order = 500)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "Employment.EmployeeNumber", true, true, false, true, 16)]
        [Entra.EntraUserProperty("EmployeeId")]
        public string employeeID { get; set; }

        /// <summary>
        /// These are paired When/Then defaults. On a disable, a fresh 15-character random password
        /// is generated. Otherwise "Ignore" leaves the password untouched. The same pair is
        /// repeated for each source.
        /// </summary>
        [Display(Name = "Reset Password", Description = "Reset a users password")]
        [TALMENEXProDefaultExpression(WhenExpression = "IsDisable", ThenExpression = "GenerateRandomPassword(15, true, true, true, true)")]
        [TALMENEXProDefaultExpression(WhenExpression = "Default", ThenExpression = "Ignore")]
        [TALMENEXReadyDefaultExpression(WhenExpression = "IsDisable", ThenExpression = "GenerateRandomPassword(15, true, true, true, true)")]
        [TALMENEXReadyDefaultExpression(WhenExpression = "Default", ThenExpression = "Ignore")]
        [TALMENEXOnboardingDefaultExpression(WhenExpression = "IsDisable", ThenExpression = "GenerateRandomPassword(15, true, true, true, true)")]
        [TALMENEXOnboardingDefaultExpression(WhenExpression = "Default", ThenExpression = "Ignore")]
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", false, true, false, false)]
        [Entra.EntraUserProperty("Password")]
        public string ResetPassword { get; set; }

        /// <summary>
        /// When this is true, all field mappings are skipped for this user. It defaults to false
        /// through the "false" fallback.
        /// </summary>
        [LogicFieldMappable(1, ExpressionResultTypes.BoolResult, false, false, "", true, true, false, false, "false", false, 0)]
        [Display(Name = "Ignore Field Mappings", Description = "Ignore all the field mappings", ShortName = "IgnoreFieldMappings", Order = 1000)]
        public bool IgnoreFieldMappings { get; set; }

        /// <summary>
        /// This names individual mappings to skip. It is null unless set.
        /// </summary>
        public List<string> MappingsToIgnore { get; set; }

        /// <summary>
        /// This is initialized here, unlike CustomAttributes, so callers can add to it without a
        /// null check. Keys are group ids.
        /// </summary>
        public Dictionary<string, Group> Groups = new Dictionary<string, Group>();
        /// <summary>
        /// This records one group membership decision. Dictionary.Add throws ArgumentException if
        /// the same groupId is added twice on this user, and ArgumentNullException for a null
        /// groupId. A null result is stored as it is, distinct from true and false.
        /// </summary>
        public void AddGroupResult(string groupId, string distinguishedName, string groupName, bool? result)
        {
            // Only GroupId, Name, DistinguishedName and IsMember are filled in. GroupIdBytes stays
            // null, Type keeps its default value and AddOnly is false. The groupId is used both as
            // the dictionary key and as the stored GroupId, so the two always match.
            this.Groups.Add(groupId, new Group { GroupId = groupId, Name = groupName, DistinguishedName = distinguishedName, IsMember = result });
        }
        /// <summary>
        /// This single property carries the group rule metadata. The per-group results are stored
        /// in Groups, not here, and null means no decision.
        /// </summary>
        [Display(Name = "Group ", Description = "Set the qualifying condition for group membership")]
        [GroupMappable(ExpressionResultTypes.BoolResult, false, false, "", true, true, false, true, "false", false, 0)]
        public bool? Group { get; set; }

        /// <summary>
        /// Like RemoveFromAllGroups, this carries a LogicGroupMappable attribute with a "false"
        /// fallback, and it shares Display Order 1000 with both that property and
        /// IgnoreFieldMappings.
        /// </summary>
        [LogicGroupMappable(false, "", true, true, "false")]
        [Display(Name = "Ignore Group Mappings", Description = "Ignore Group Mappings", ShortName = "IgnoreGroupMappings", Order = 1000)]
        public bool IgnoreGroupMappings { get; set; }

        /// <summary>
        /// This defaults to false. Being a separate flag from IgnoreGroupMappings, it lets removal
        /// run even when per-group rules are ignored.
        /// </summary>
        [LogicGroupMappable(false, "", true, true, "false")]
        [Display(Name = "Remove from All Groups", Description = "Remove from All Groups", ShortName = "RemoveFromAllGroups", Order = 1000)]
        public bool RemoveFromAllGroups { get; set; }









        /// <summary>
        /// This stays null until the first SetCustomAttributeValue call, so readers must handle
        /// null.
        /// </summary>
        public Dictionary<string, object> CustomAttributes { get; set; }

        /// <summary>
        /// This creates the dictionary on first use and then inserts or overwrites. Setting the
        /// same name twice keeps the last value. A null attributeName throws ArgumentNullException
        /// from the dictionary.
        /// </summary>
        public void SetCustomAttributeValue(string attributeName, object value)
        {
            // The lazy creation must come before the ContainsKey call, because calling ContainsKey
            // on a null dictionary would throw a NullReferenceException.
            if (this.CustomAttributes == null)
            {
                // This is the only place in the class that creates the dictionary. Before the
                // first call, CustomAttributes stays null.
                this.CustomAttributes = new Dictionary<string, object>();
            }

            // This chooses between overwriting and adding, so a repeated name never reaches Add
            // and never throws for a duplicate key.
            if(this.CustomAttributes.ContainsKey(attributeName))
            {
                // For example, setting "x" to 1 and then "x" to 2 leaves one entry, "x" = 2.
                this.CustomAttributes[attributeName] = value;
            }
            else
            {
                // The first value for a name goes in here, and it can be null because the
                // dictionary holds object values.
                this.CustomAttributes.Add(attributeName, value);
            }            
        }

        /// <summary>
        /// There is no parameterless constructor, so every concrete user type must supply its
        /// source type. Deserializers therefore need a constructor they can bind to.
        /// </summary>
        public User(string sourceType)
        {
            // When this line runs, the initializers have already run, so AutoProvision is true and
            // Groups is an empty dictionary. Employee, CustomAttributes and the rule results are
            // still unset.
            SourceType = sourceType;
        }

        /// <summary>
        /// This is the source employee record this user was built from. It is not set by the
        /// constructor.
        /// </summary>
        public Employee Employee { get; set; }

    }
}
