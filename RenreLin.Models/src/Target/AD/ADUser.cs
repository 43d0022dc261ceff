/*
 * Describes one directory user as a flat set of settable properties, most named exactly after a
 * directory attribute such as sAMAccountName or proxyAddresses. Mapping rules live in attribute
 * metadata rather than code. Each mappable property pairs a FieldMappable or LogicFieldMappable
 * declaration with up to three families of default expressions, labelled Pro, Ready and
 * Onboarding. Their text refers to source paths such as Person.LastName, or to properties of this
 * same class through a User. prefix. Phone and mail fields come in triples: the attribute itself,
 * a SourceOfTruth property holding a quoted path literal, and a SourceOfTruthValue property that
 * reads the attribute back and cleans it. The class evaluates none of this text; beyond storing
 * values it only builds a display string in ToString and forwards the source type in its
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Target.AD
{
    /// <summary>
    /// Extends the base User type with the directory attribute properties and implements IUser.
    /// Only ToString and the constructor hold logic; every other member is an auto-property whose
    /// behaviour elsewhere is driven by the attributes stacked on it.
    /// </summary>
    public class ADUser : User, IUser
    {
        /// <summary>
        /// Joins givenName and sn with one space between them. C# string concatenation treats null
        /// as empty, so this never throws on missing names. For example, givenName "Ana" with sn
        /// "Lee" gives "Ana Lee", a null givenName with sn "Lee" gives " Lee", and both null give a
        /// single space.
        /// </summary>
        public override string ToString()
        {
            // Uses sn directly rather than the lastName alias, which returns the same value.
            return this.givenName + " " + this.sn;
        }

        #region Custom Fields
        /// <summary>
        /// Both this link mapping and the one on sAMAccountName name the same source path,
        /// Person.EmailAddress; they differ only in the final argument, 0 here and 20 there. If one
        /// path changes, check whether the other should change with it. The Order of 303 is also
        /// used by company.
        /// </summary>
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Common Name", Description = "User cn attribute", Order = 303)]
        [LinkMappable(100, ExpressionResultTypes.StringResult, false, "Person.EmailAddress", 0)]
        public string commonName { get; set; }

        /// <summary>
        /// Selectable but carries no Contact attribute, unlike commonName and distinguishedName, so
        /// it stays out of whatever set is built from Contact-marked properties.
        /// </summary>
        [Selectable]
        [DisplayAttribute(Name = "SAM Account Name", Description = "User sAMAccountName attribute", Order = 1900)]
        [LinkMappable(100, ExpressionResultTypes.StringResult, false, "Person.EmailAddress", 20)]
        public string sAMAccountName { get; set; }

        /// <summary>
        /// Carries display and selection metadata but no mapping attribute, so no default
        /// expression is declared for it here.
        /// </summary>
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Distinguished Name", Description = "User distinguishedName attribute", Order = 405)]
        public string distinguishedName { get; set; }

        /// <summary>
        /// Nullable, so an unset creation time reads as null rather than DateTime.MinValue. There
        /// is no mapping attribute, only display, selection and Contact metadata.
        /// </summary>
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "When Created", Description = "When the user record was created", Order = 2302)]
        public DateTime? whenCreated { get; set; }

        /// <summary>
        /// Nullable like whenCreated. Its Order of 2301 sorts it just before whenCreated at 2302.
        /// </summary>
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "When Changed", Description = "When the user record was last changed", Order = 2301)]
        public DateTime? whenChanged { get; set; }

        /// <summary>
        /// Plain counter with no attributes at all, so it is neither displayed, selectable nor
        /// mappable through this metadata. As an int it starts at 0 on every new instance.
        /// </summary>
        public int NumberOfUpdates { get; set; }
        #endregion Custom Fields

        #region Discretionary Fields
        #region Custom Fields

        /// <summary>
        /// Plain bool with no attributes, so it defaults to false on construction. It is separate
        /// from AccountType, and nothing in this class keeps the two in step.
        /// </summary>
        public bool IsContact { get; set; }

        /// <summary>
        /// Provisioning-rule mapping whose default and final argument are both the quoted literal
        /// 'User', so the value is the text User itself, not a path lookup.
        /// </summary>
        [ProvisioningRuleMappable(17, ExpressionResultTypes.StringResult, false, "'User'", true, false, false, false, "'User'")]
        [DisplayAttribute(Name = "Account Type", Description = "Select the account type (User/Contact)", ShortName = "Account Type")]
        public string AccountType { get; set; }

        /// <summary>
        /// Each family lists three When/Then pairs in the same order: an IsInsert case that sends
        /// new records to "OU=New Users", a status case that sends them to "OU=Disabled Users", and
        /// a Default case whose Then is the bare token Ignore. The status test differs by family.
        /// Pro compares EmployeeStatusCode with "T", Ready compares EmployeeStatus with
        /// "Terminated", and Onboarding compares OnboardingStatus with "Canceled". The OU texts are
        /// escaped double-quoted literals inside the C# string, so they reach the expression as
        /// quoted strings.
        /// </summary>
        [ContainerFieldMappable]
        [Contact]
        [DisplayAttribute(Name = "Container", Description = "User account container", ShortName = "User account container", Order = 304)]
        [Explorable(50, 200)]
        [Selectable]
        [TALMENEXProDefaultExpression(WhenExpression = "IsInsert", ThenExpression = "\"OU=New Users\"")]
        [TALMENEXProDefaultExpression(WhenExpression = "Employment.EmployeeStatusCode == \"T\"", ThenExpression = "\"OU=Disabled Users\"")]
        [TALMENEXProDefaultExpression(WhenExpression = "Default", ThenExpression = "Ignore")]
        [TALMENEXReadyDefaultExpression(WhenExpression = "IsInsert", ThenExpression = "\"OU=New Users\"")]
        [TALMENEXReadyDefaultExpression(WhenExpression = "Employment.EmployeeStatus == \"Terminated\"", ThenExpression = "\"OU=Disabled Users\"")]
        [TALMENEXReadyDefaultExpression(WhenExpression = "Default", ThenExpression = "Ignore")]
        [TALMENEXOnboardingDefaultExpression(WhenExpression = "IsInsert", ThenExpression = "\"OU=New Users\"")]
        [TALMENEXOnboardingDefaultExpression(WhenExpression = "Employment.OnboardingStatus == \"Canceled\"", ThenExpression = "\"OU=Disabled Users\"")]
        [TALMENEXOnboardingDefaultExpression(WhenExpression = "Default", ThenExpression = "Ignore")]

        public string Container { get; set; }


        /// <summary>
        /// The FieldMappable default already reads Employment.EmployeeNumber, and Pro and Ready
        /// repeat that path. Onboarding alone reads Employment.ProEmployeeNumber instead, so a
        /// change to the number's source must be made in up to four places.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "Employment.EmployeeNumber", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Employee Number", Description = "User employeeNumber attribute", Order = 502)]
        [TALMENEXProDefaultExpression(Expression = "Employment.EmployeeNumber")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.EmployeeNumber")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.ProEmployeeNumber")]
        public string employeeNumber { get; set; }

        /// <summary>
        /// The FieldMappable default is empty here, so any value comes only from a family
        /// expression. Pro reads Company.CompanyName, while Ready and Onboarding both read
        /// Employment.Company. The five suggested-expression attributes are all Pro-only: company
        /// name plus org-level descriptions 1 through 4.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Contact]
        [DisplayAttribute(Name = "Company", Description = "User company attribute", Order = 303)]
        [Explorable(12, 200)]
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Company.CompanyName")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.Company")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.Company")]
        [TALMENEXProSuggestedExpressionCompanyName()]
        [TALMENEXProSuggestedExpressionOrgLevel1Description()]
        [TALMENEXProSuggestedExpressionOrgLevel2Description()]
        [TALMENEXProSuggestedExpressionOrgLevel3Description()]
        [TALMENEXProSuggestedExpressionOrgLevel4Description()]
        public string company { get; set; }

        /// <summary>
        /// Pro takes the level-1 org description, Ready takes Employment.Department and Onboarding
        /// takes Employment.OrgLevel1Description. Ready reads the same path as departmentNumber's
        /// Ready default, so in that family both attributes receive the same text.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Contact]
        [DisplayAttribute(Name = "Department", Description = "User department attribute", Order = 400)]
        [Explorable(11, 150)]
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "OrgLevel1.Description")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.Department")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.OrgLevel1Description")]
        public string department { get; set; }

        /// <summary>
        /// The eighth FieldMappable argument is true here, as it is on proxyAddresses,
        /// otherTelephone, postOfficeBox and a few others, but false on most fields. Pro uses the
        /// level-1 org code rather than its description. The four suggested expressions offer codes
        /// for levels 1 to 4, mirroring the description suggestions on company.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [DisplayAttribute(Name = "Department Number", Description = "User departmentNumber attribute", Order = 401)]
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "OrgLevel1.Code")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.Department")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.OrgLevel1Code")]
        [TALMENEXProSuggestedExpressionOrgLevel1Code()]
        [TALMENEXProSuggestedExpressionOrgLevel2Code()]
        [TALMENEXProSuggestedExpressionOrgLevel3Code()]
        [TALMENEXProSuggestedExpressionOrgLevel4Code()]
        public string departmentNumber { get; set; }

        /// <summary>
        /// Only a Pro default is declared. It joins the level label and the description with a
        /// colon and a space; for example, LevelDescription "Region" and Description "West" give
        /// "Region: West". Ready and Onboarding declare nothing here.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Contact]
        [DisplayAttribute(Name = "Division", Description = "User division attribute", Order = 406)]
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "OrgLevel1.LevelDescription + ': ' + OrgLevel1.Description")]
        public string division { get; set; }

        /// <summary>
        /// For a terminated employee, Pro and Ready both build "Terminated on " followed by the
        /// termination date formatted dd-MMM-yyyy: a two-digit day, an abbreviated month name and a
        /// four-digit year. Pro reads DateOfTermination and Ready reads DateTerminated. Otherwise
        /// both fall back to Job.LongTitle. Onboarding instead writes the fixed text "Onboarding
        /// canceled" for canceled onboarding and Employment.JobTitle otherwise. The
        /// terminated-employees suggestion applies to Pro only.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Contact]
        [DisplayAttribute(Name = "Description", Description = "User description attribute", Order = 402)]
        [Selectable]
        [Explorable(14, 200)]
        [TALMENEXProDefaultExpression(WhenExpression = "Employment.EmployeeStatusCode == \"T\"", ThenExpression = "\"Terminated on \" + Employment.DateOfTermination.ToString(\"dd-MMM-yyyy\") ")]
        [TALMENEXProDefaultExpression(WhenExpression = "Default", ThenExpression = "Job.LongTitle")]
        [TALMENEXReadyDefaultExpression(WhenExpression = "Employment.EmployeeStatus == \"Terminated\"", ThenExpression = "\"Terminated on \" + Employment.DateTerminated.ToString(\"dd-MMM-yyyy\") ")]
        [TALMENEXReadyDefaultExpression(WhenExpression = "Default", ThenExpression = "Job.LongTitle")]
        [TALMENEXOnboardingDefaultExpression(WhenExpression = "Employment.OnboardingStatus == \"Canceled\"", ThenExpression = "\"Onboarding canceled\"")]
        [TALMENEXOnboardingDefaultExpression(WhenExpression = "Default", ThenExpression = "Employment.JobTitle")]
        [TALMENEXProSuggestedExpressionTerminatedEmployees()]
        public string description { get; set; }

        /// <summary>
        /// Pro and Onboarding each join a preferred first name and Person.LastName with a single
        /// space, through PreferredName and PreferredFirstName respectively, while Ready takes a
        /// ready-made Person.DisplayName. An empty preferred name therefore leaves a leading space
        /// in the Pro and Onboarding results.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Contact]
        [DisplayAttribute(Name = "Display Name", Description = "User displayName attribute", Order = 404)]
        [Selectable]
        [Explorable(3, 200)]
        [TALMENEXProDefaultExpression(Expression = "Person.PreferredName + ' ' + Person.LastName")]
        [TALMENEXReadyDefaultExpression(Expression = "Person.DisplayName")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Person.PreferredFirstName + ' ' + Person.LastName")]
        public string displayName { get; set; }

        /// <summary>
        /// Declares Pro and Onboarding defaults but no Ready default, so the Ready family supplies
        /// no value for this field. The FieldMappable attribute sits last in the list here; the
        /// attributes stack the same as on the other fields regardless of that position.
        /// </summary>
        [Contact]
        [DisplayAttribute(Name = "Middle Name", Description = "User middleName attribute", Order = 1302)]
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Person.MiddleName")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Person.MiddleName")]
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        public string middleName { get; set; }

        /// <summary>
        /// This FieldMappable call carries an extra trailing argument, 5, that no other string
        /// field passes. Each family takes the first character of a different first-name path
        /// through FirstChars(1). For example, a preferred name "Maria" yields "M".
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true, 5)]
        [Selectable]
        [DisplayAttribute(Name = "Initials", Description = "User initials attribute", Order = 901)]
        [Contact]
        [TALMENEXProDefaultExpression(Expression = "Person.PreferredName.FirstChars(1)")]
        [TALMENEXReadyDefaultExpression(Expression = "Person.Nickname.FirstChars(1)")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Person.PreferredFirstName.FirstChars(1)")]
        public string initials { get; set; }

        /// <summary>
        /// Pro reads the type code, while Ready and Onboarding read Employment.EmployeeType, so the
        /// stored text can be a code in one family and a type value in the others.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [DisplayAttribute(Name = "Employee Type", Description = "User employeeType attribute", Order = 504)]
        [Explorable(20, 50)]
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Employment.EmployeeTypeCode")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.EmployeeType")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.EmployeeType")]
        public string employeeType { get; set; }

        //. An exception was made here. givenName is used in a number of places accross the system. It is the first logic field mapping that we need to set in code.
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "Person.FirstName", true, true, false, false)]
        [Explorable(1, 100)]
        [Selectable]
        [DisplayAttribute(Name = "Given Name", Description = "User givenName attribute", Order = 701)]
        [Contact]
        public string givenName { get; set; }

        /// <summary>
        /// The third FieldMappable argument is true on exactly the fields that also carry
        /// TelephoneNumberSourceOfTruth or MailSourceOfTruth; keep that pairing when adding a phone
        /// or mail field. In the C# literal "\\d" becomes \d, so the expression sees
        /// (\d{3})(\d{3})(\d{4}). Read as .NET Regex.Replace, "5551234567" becomes "555-123-4567".
        /// Fewer than ten digits give no match and no change. An eleven-digit "15551234567" becomes
        /// "155-512-34567", because the unanchored pattern matches from the first digit.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, true, false, "Regex.Replace(Person.HomePhone, @'(\\d{3})(\\d{3})(\\d{4})', '$1-$2-$3')", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Home Phone", Description = "User homePhone attribute", Order = 802)]
        [Contact]
        [TelephoneNumberSourceOfTruth()]
        public string homePhone { get; set; }

        /// <summary>
        /// This expression is a quoted literal. The field holds the path text 'Person.HomePhone',
        /// which names the TALMENEX field to write back, not the phone number itself. Removing the
        /// quotes would make it evaluate to the HR value instead. The number to send comes from
        /// HomePhoneSourceOfTruthValue.
        /// </summary>
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [DisplayAttribute(Name = "HomePhoneSourceOfTruth", Description = "Sets a phone number field in TALMENEX")]
        [TelephoneNumberSourceOfTruth()]
        [TALMENEXProDefaultExpression(Expression = "'Person.HomePhone'")]
        [TALMENEXReadyDefaultExpression(Expression = "'Person.HomePhone'")]

        public string HomePhoneSourceOfTruth { get; set; }

        /// <summary>
        /// Reads this same object's homePhone through the User. prefix, then applies whitespace
        /// removal followed by special-character removal. It therefore depends on homePhone already
        /// holding its final value. Like every SourceOfTruth pair, it has Pro and Ready expressions
        /// only, with no Onboarding default.
        /// </summary>
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [DisplayAttribute(Name = "HomePhoneSourceOfTruthValue", Description = "Stores the value that will be used for updating")]
        [TelephoneNumberSourceOfTruth()]
        [TALMENEXProDefaultExpression(Expression = "User.homePhone.RemoveWhiteSpace().RemoveSpecialCharacters()")]
        [TALMENEXReadyDefaultExpression(Expression = "User.homePhone.RemoveWhiteSpace().RemoveSpecialCharacters()")]

        public string HomePhoneSourceOfTruthValue { get; set; }

        /// <summary>
        /// Pro joins AddressLine1 and AddressLine2, and Ready joins Address1 and Address2, each
        /// with a single space. An empty second line leaves a trailing space in the result. No
        /// Onboarding default is declared.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Home Postal Address", Description = "User homePostalAddress attribute", Order = 803)]
        [Contact]
        [TALMENEXProDefaultExpression(Expression = "Person.AddressLine1 + \" \" + Person.AddressLine2")]
        [TALMENEXReadyDefaultExpression(Expression = "Person.Address1 + \" \" + Person.Address2")]
        public string homePostalAddress { get; set; }

        /// <summary>
        /// The default appends DateTime.Now to a fixed prefix, so the text differs every time the
        /// expression is evaluated, even when nothing else about the user has changed.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "'Modified by RenreLin on ' + DateTime.Now", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Info", Description = "User info attribute", Order = 900)]
        [Contact]
        public string info { get; set; }

        /// <summary>
        /// Carries the same regex default text as homePhone and otherTelephone, and also reads
        /// Person.HomePhone. Each copy is a separate string literal, so editing one leaves the
        /// others unchanged.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, true, false, "Regex.Replace(Person.HomePhone, @'(\\d{3})(\\d{3})(\\d{4})', '$1-$2-$3')", true, true, false, true)]
        [DisplayAttribute(Name = "Mobile", Description = "User mobile attribute", Order = 1303)]
        [Selectable]
        [Contact]
        [TelephoneNumberSourceOfTruth()]
        public string mobile { get; set; }

        /// <summary>
        /// Holds the same quoted path literal, 'Person.HomePhone', in both families as the
        /// home-phone and pager SourceOfTruth properties. Because the path is quoted, it is stored
        /// as text rather than being looked up.
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [DisplayAttribute(Name = "MobileSourceOfTruth", Description = "Sets a phone number field in TALMENEX")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [TALMENEXProDefaultExpression(Expression = "'Person.HomePhone'")]
        [TALMENEXReadyDefaultExpression(Expression = "'Person.HomePhone'")]

        public string MobileSourceOfTruth { get; set; }

        /// <summary>
        /// Cleans this object's own mobile value, using the same whitespace-then-special-character
        /// chain as the other phone SourceOfTruthValue properties.
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [DisplayAttribute(Name = "MobileSourceOfTruthValue", Description = "Stores the value that will be used for updating")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [TALMENEXProDefaultExpression(Expression = "User.mobile.RemoveWhiteSpace().RemoveSpecialCharacters()")]
        [TALMENEXReadyDefaultExpression(Expression = "User.mobile.RemoveWhiteSpace().RemoveSpecialCharacters()")]

        public string MobileSourceOfTruthValue { get; set; }

        /// <summary>
        /// No default expression is declared for pager itself, since the FieldMappable default is
        /// empty and no family attribute appears. Its SourceOfTruthValue below then works on
        /// whatever value pager already holds.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, true, false, "", true, true, false, true)]
        [DisplayAttribute(Name = "Pager", Description = "User pager attribute", Order = 1601)]
        [Selectable]
        [Contact]
        [TelephoneNumberSourceOfTruth()]
        public string pager { get; set; }

        /// <summary>
        /// Same quoted path literal as MobileSourceOfTruth and HomePhoneSourceOfTruth, in both Pro
        /// and Ready.
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [DisplayAttribute(Name = "PagerSourceOfTruth", Description = "Sets a phone number field in TALMENEX")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [TALMENEXProDefaultExpression(Expression = "'Person.HomePhone'")]
        [TALMENEXReadyDefaultExpression(Expression = "'Person.HomePhone'")]

        public string PagerSourceOfTruth { get; set; }

        /// <summary>
        /// Reads User.pager and cleans it the same way as the other phone value properties.
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [DisplayAttribute(Name = "PagerSourceOfTruthValue", Description = "Stores the value that will be used for updating")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [TALMENEXProDefaultExpression(Expression = "User.pager.RemoveWhiteSpace().RemoveSpecialCharacters()")]
        [TALMENEXReadyDefaultExpression(Expression = "User.pager.RemoveWhiteSpace().RemoveSpecialCharacters()")]

        public string PagerSourceOfTruthValue { get; set; }

        /// <summary>
        /// Pro reads Employment.WorkPhoneNumber and Ready reads Person.WorkPhone, unformatted.
        /// These are the same sources telephoneNumber uses, except that telephoneNumber passes them
        /// through the dash-inserting regex.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, true, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "IP Phone", Description = "User ipPhone attribute", Order = 902)]
        [Contact]
        [TelephoneNumberSourceOfTruth()]
        [TALMENEXProDefaultExpression(Expression = "Employment.WorkPhoneNumber")]
        [TALMENEXReadyDefaultExpression(Expression = "Person.WorkPhone")]
        public string ipPhone { get; set; }

        /// <summary>
        /// The Pro literal names 'Employment.WorkPhoneExtension', while ipPhone's own Pro default
        /// reads Employment.WorkPhoneNumber. In Ready, both refer to Person.WorkPhone.
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [DisplayAttribute(Name = "IPPhoneSourceOfTruth", Description = "Sets a phone number field in TALMENEX")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [TALMENEXProDefaultExpression(Expression = "'Employment.WorkPhoneExtension'")]
        [TALMENEXReadyDefaultExpression(Expression = "'Person.WorkPhone'")]

        public string IPPhoneSourceOfTruth { get; set; }

        /// <summary>
        /// Cleans this object's ipPhone with the shared whitespace-then-special-character chain.
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [DisplayAttribute(Name = "IPPhoneSourceOfTruthValue", Description = "Stores the value that will be used for updating")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [TALMENEXProDefaultExpression(Expression = "User.ipPhone.RemoveWhiteSpace().RemoveSpecialCharacters()")]
        [TALMENEXReadyDefaultExpression(Expression = "User.ipPhone.RemoveWhiteSpace().RemoveSpecialCharacters()")]

        public string IPPhoneSourceOfTruthValue { get; set; }

        /// <summary>
        /// Declares no default expression, so any value comes from elsewhere. Together with the two
        /// properties after it, it forms the only mail triple, tagged MailSourceOfTruth rather than
        /// TelephoneNumberSourceOfTruth.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, true, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Mail", Description = "User mail attribute", Order = 1300)]
        [Explorable(5, 150)]
        [MailSourceOfTruth()]
        public string mail { get; set; }

        /// <summary>
        /// Pro names 'Person.EmailAddress' and Ready names 'Person.PrimaryEmail', both quoted path
        /// literals. These are the same source paths proxyAddresses reads unquoted in each family.
        /// </summary>
        [Contact]
        [DisplayAttribute(Name = "MailSourceOfTruth", Description = "Sets a mail field in TALMENEX")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [MailSourceOfTruth()]
        [TALMENEXProDefaultExpression(Expression = "'Person.EmailAddress'")]
        [TALMENEXReadyDefaultExpression(Expression = "'Person.PrimaryEmail'")]

        public string MailSourceOfTruth { get; set; }

        /// <summary>
        /// Reads User.mail as it stands, without the whitespace or special-character cleanup
        /// applied to the phone values.
        /// </summary>
        [Contact]
        [DisplayAttribute(Name = "MailSourceOfTruthValue", Description = "Stores the value that will be used for updating")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [MailSourceOfTruth()]
        [TALMENEXProDefaultExpression(Expression = "User.mail")]
        [TALMENEXReadyDefaultExpression(Expression = "User.mail")]

        public string MailSourceOfTruthValue { get; set; }

        /// <summary>
        /// Both the FieldMappable default and the Onboarding expression are the bare token Auto,
        /// unquoted. The field therefore gets the token's meaning rather than the literal text
        /// "Auto".
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "Auto", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Manager", Description = "User manager attribute", Order = 1301)]
        [Explorable(13, 200)]
        [TALMENEXOnboardingDefaultExpression(Expression = "Auto")]
        public string manager { get; set; }

        /// <summary>
        /// No default expression is declared in any family.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Assistant", Description = "User assistant attribute", Order = 101)]
        public string assistant { get; set; }

        /// <summary>
        /// Pro reads Job.JobGroup and Ready reads Employment.WorkerType. The eighth FieldMappable
        /// argument is true here, as on departmentNumber.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [DisplayAttribute(Name = "Business Category", Description = "User businessCategory attribute", Order = 200)]
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Job.JobGroup")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.WorkerType")]
        public string businessCategory { get; set; }

        /// <summary>
        /// Has no Contact attribute and no default expression.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [DisplayAttribute(Name = "Car License", Description = "User carLicense attribute", Order = 300)]
        [Selectable]
        public string carLicense { get; set; }

        /// <summary>
        /// Default is the fixed literal 'RenreLin', so unlike info it does not change between
        /// runs.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "'RenreLin'", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Comment", Description = "User comment attribute", Order = 302)]
        [Contact]
        public string comment { get; set; }


        /// <summary>
        /// This FieldMappable call, like the one on givenName, is the only one whose final boolean
        /// is false; every other FieldMappable passes true there. These two fields also feed
        /// ToString.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "Person.LastName", true, true, false, false)]
        [Selectable]
        [DisplayAttribute(Name = "Last Name", Description = "User sn attribute", Order = 1100)]
        [Explorable(2, 100)]
        [Contact]
        public string sn { get; set; }
        /// <summary>
        /// Read-only alias with no setter and no attributes, so it is invisible to attribute-driven
        /// mapping and display. It always returns the current sn value, including null.
        /// </summary>
        public string lastName { get => sn; }

        /// <summary>
        /// In Pro, when AlternateJobTitle is null, empty or only whitespace (for example "  "), the
        /// result is Job.LongTitle. Otherwise AlternateJobTitle is used as is. Ready and Onboarding
        /// both read Employment.JobTitle with no condition.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Job Title", Description = "User title attribute", Order = 1000)]
        [Explorable(10, 200)]
        [TALMENEXProDefaultExpression(WhenExpression = "String.IsNullOrWhiteSpace(Employment.AlternateJobTitle)", ThenExpression = "Job.LongTitle")]
        [TALMENEXProDefaultExpression(WhenExpression = "Default", ThenExpression = "Employment.AlternateJobTitle")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.JobTitle")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.JobTitle")]
        public string title { get; set; }

        /// <summary>
        /// Pro reads Location.Description, Ready reads Employment.Office and Onboarding reads
        /// Employment.Location.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Contact]
        [DisplayAttribute(Name = "Office", Description = "User physicalDeliveryOfficeName attribute", Order = 1500)]
        [Selectable]
        [Explorable(21, 100)]
        [TALMENEXProDefaultExpression(Expression = "Location.Description")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.Office")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.Location")]
        public string physicalDeliveryOfficeName { get; set; }

        /// <summary>
        /// Uses the same phone-format default as homePhone. Its third FieldMappable argument is
        /// false and it has no SourceOfTruth attribute, so it stays outside the phone triples. Its
        /// eighth argument is true. The Order of 1500 is shared with physicalDeliveryOfficeName.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "Regex.Replace(Person.HomePhone, @'(\\d{3})(\\d{3})(\\d{4})', '$1-$2-$3')", true, true, true, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Other Telephone", Description = "User otherTelephone attribute", Order = 1500)]
        public string otherTelephone { get; set; }

        /// <summary>
        /// Wraps each family's work-phone path in the dash-inserting regex. For example, a
        /// WorkPhoneNumber of "5551234567" becomes "555-123-4567", while an input that is already
        /// dashed contains no ten-digit run and passes through unchanged.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, true, false, "", true, true, false, true)]
        [DisplayAttribute(Name = "Telephone Number", Description = "User telephoneNumber attribute", Order = 2000)]
        [Selectable]
        [Contact]
        [Explorable(25, 100)]
        [TelephoneNumberSourceOfTruth()]
        [TALMENEXProDefaultExpression(Expression = "Regex.Replace(Employment.WorkPhoneNumber, @'(\\d{3})(\\d{3})(\\d{4})', '$1-$2-$3')")]
        [TALMENEXReadyDefaultExpression(Expression = "Regex.Replace(Person.WorkPhone, @'(\\d{3})(\\d{3})(\\d{4})', '$1-$2-$3')")]
        public string telephoneNumber { get; set; }

        /// <summary>
        /// Pro names 'Employment.WorkPhoneNumber' and Ready names 'Person.WorkPhone'. These are the
        /// same paths telephoneNumber reads, here stored as quoted text.
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [DisplayAttribute(Name = "TelephoneNumberSourceOfTruth", Description = "Sets a phone number field in TALMENEX")]
        [TALMENEXProDefaultExpression(Expression = "'Employment.WorkPhoneNumber'")]
        [TALMENEXReadyDefaultExpression(Expression = "'Person.WorkPhone'")]
        [Contact]

        public string TelephoneNumberSourceOfTruth { get; set; }

        /// <summary>
        /// Reads the formatted telephoneNumber back and strips it again. Any dashes added by the
        /// regex therefore pass through RemoveSpecialCharacters before the value is stored.
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [DisplayAttribute(Name = "TelephoneNumberSourceOfTruthValue", Description = "Stores the value that will be used for updating")]
        [Contact]
        [TALMENEXProDefaultExpression(Expression = "User.telephoneNumber.RemoveWhiteSpace().RemoveSpecialCharacters()")]
        [TALMENEXReadyDefaultExpression(Expression = "User.telephoneNumber.RemoveWhiteSpace().RemoveSpecialCharacters()")]

        public string TelephoneNumberSourceOfTruthValue { get; set; }

        /// <summary>
        /// Among the address fields (postalCode, l, st and streetAddress), Pro reads the Location.*
        /// paths and Ready reads the Company.* paths. None of them declares an Onboarding default.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Zip/Postal Code", Description = "User postalCode attribute", Order = 2600)]
        [TALMENEXProDefaultExpression(Expression = "Location.ZipOrPostalCode")]
        [TALMENEXReadyDefaultExpression(Expression = "Company.CompanyZipCode")]
        public string postalCode { get; set; }

        /// <summary>
        /// Pro is the bare token Auto, while Ready has an empty expression.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Country/Region", Description = "User c attribute", Order = 305)]
        [Explorable(32, 100)]
        [TALMENEXProDefaultExpression(Expression = "Auto")]
        [TALMENEXReadyDefaultExpression(Expression = "")]
        public string c { get; set; }

        /// <summary>
        /// Pro reads Location.City and Ready reads Company.CompanyCity.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "City", Description = "User l attribute", Order = 301)]
        [Explorable(30, 100)]
        [TALMENEXProDefaultExpression(Expression = "Location.City")]
        [TALMENEXReadyDefaultExpression(Expression = "Company.CompanyCity")]
        public string l { get; set; }

        /// <summary>
        /// Has no default expression; its eighth FieldMappable argument is true.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "P.O. Box", Description = "User postOfficeBox attribute", Order = 1600)]
        public string postOfficeBox { get; set; }

        /// <summary>
        /// Pro reads Location.State and Ready reads Company.CompanyState.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "State/Province", Description = "User st attribute", Order = 1903)]
        [Explorable(31, 100)]
        [TALMENEXProDefaultExpression(Expression = "Location.State")]
        [TALMENEXReadyDefaultExpression(Expression = "Company.CompanyState")]
        public string st { get; set; }

        /// <summary>
        /// Pro reads only Location.AddressLine1, unlike homePostalAddress, which joins two lines.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Street Address", Description = "User streetAddress attribute", Order = 1904)]
        [TALMENEXProDefaultExpression(Expression = "Location.AddressLine1")]
        [TALMENEXReadyDefaultExpression(Expression = "Company.CompanyAddress1")]
        public string streetAddress { get; set; }

        /// <summary>
        /// No default expression. Contact-marked, unlike the profile, script and cloud extension
        /// fields that follow.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Web Page", Description = "User wWWHomePage attribute", Order = 2300)]
        public string wWWHomePage { get; set; }

        /// <summary>
        /// Has no default expression and no Contact attribute.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Profile Path", Description = "User profilePath attribute", Order = 1607)]
        public string profilePath { get; set; }

        /// <summary>
        /// Its Order of 1100 is also used by sn.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Login Script", Description = "User scriptPath attribute", Order = 1100)]
        public string scriptPath { get; set; }

        /// <summary>
        /// The directory names these cloud attributes with a hyphen, msDS-cloudExtensionAttributeN,
        /// which C# identifiers cannot contain, so the property names use an underscore and the
        /// real name appears only in the Description. The twenty fields run in sequence with Orders
        /// 307 to 326 and have no defaults.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 1", Description = "User msDS-cloudExtensionAttribute1 attribute", Order = 307)]
        public string msDS_cloudExtensionAttribute1 { get; set; }

        /// <summary>
        /// Second of the twenty underscore-named cloud extension fields; the pattern and attributes
        /// are identical apart from the number.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 2", Description = "User msDS-cloudExtensionAttribute2 attribute", Order = 308)]
        public string msDS_cloudExtensionAttribute2 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 3", Description = "User msDS-cloudExtensionAttribute3 attribute", Order = 309)]
        public string msDS_cloudExtensionAttribute3 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 4", Description = "User msDS-cloudExtensionAttribute4 attribute", Order = 310)]
        public string msDS_cloudExtensionAttribute4 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 5", Description = "User msDS-cloudExtensionAttribute5 attribute", Order = 311)]
        public string msDS_cloudExtensionAttribute5 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 6", Description = "User msDS-cloudExtensionAttribute6 attribute", Order = 312)]
        public string msDS_cloudExtensionAttribute6 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 7", Description = "User msDS-cloudExtensionAttribute7 attribute", Order = 313)]
        public string msDS_cloudExtensionAttribute7 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 8", Description = "User msDS-cloudExtensionAttribute8 attribute", Order = 314)]
        public string msDS_cloudExtensionAttribute8 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 9", Description = "User msDS-cloudExtensionAttribute9 attribute", Order = 315)]
        public string msDS_cloudExtensionAttribute9 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 10", Description = "User msDS-cloudExtensionAttribute10 attribute", Order = 316)]
        public string msDS_cloudExtensionAttribute10 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 11", Description = "User msDS-cloudExtensionAttribute11 attribute", Order = 317)]
        public string msDS_cloudExtensionAttribute11 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 12", Description = "User msDS-cloudExtensionAttribute12 attribute", Order = 318)]
        public string msDS_cloudExtensionAttribute12 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 13", Description = "User msDS-cloudExtensionAttribute13 attribute", Order = 319)]
        public string msDS_cloudExtensionAttribute13 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 14", Description = "User msDS-cloudExtensionAttribute14 attribute", Order = 320)]
        public string msDS_cloudExtensionAttribute14 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 15", Description = "User msDS-cloudExtensionAttribute15 attribute", Order = 321)]
        public string msDS_cloudExtensionAttribute15 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 16", Description = "User msDS-cloudExtensionAttribute16 attribute", Order = 322)]
        public string msDS_cloudExtensionAttribute16 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 17", Description = "User msDS-cloudExtensionAttribute17 attribute", Order = 323)]
        public string msDS_cloudExtensionAttribute17 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 18", Description = "User msDS-cloudExtensionAttribute18 attribute", Order = 324)]
        public string msDS_cloudExtensionAttribute18 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 19", Description = "User msDS-cloudExtensionAttribute19 attribute", Order = 325)]
        public string msDS_cloudExtensionAttribute19 { get; set; }

        /// <summary>
        /// Last of the sequence at Order 326. A twenty-first field would continue from Order 327,
        /// which no other property uses.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Cloud Extension Attribute 20", Description = "User msDS-cloudExtensionAttribute20 attribute", Order = 326)]
        public string msDS_cloudExtensionAttribute20 { get; set; }

        /// <summary>
        /// Prefixes the primary email with 'SMTP:' with no space between them. Pro reads
        /// Person.EmailAddress and Ready reads Person.PrimaryEmail. The eighth FieldMappable
        /// argument is true.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Proxy Addresses", Description = "User proxyAddresses attribute", Order = 1608)]
        [TALMENEXProDefaultExpression(Expression = "'SMTP:' + Person.EmailAddress")]
        [TALMENEXReadyDefaultExpression(Expression = "'SMTP:' + Person.PrimaryEmail")]
        public string proxyAddresses { get; set; }

        /// <summary>
        /// Uses the BoolResult type and passes the text "null" as an extra final argument. The
        /// nullable bool holds three states: true, false and unset.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.BoolResult, false, false, "", true, true, false, true, "null")]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Network Access Permission", Description = "User msNPAllowDialin attribute", Order = 1400)]
        public bool? msNPAllowDialin { get; set; }
        #endregion

        /// <summary>
        /// Has no initializer and no attributes, so it is null on a new instance until assigned.
        /// Code that reads it must handle null before enumerating.
        /// </summary>
        public List<string> MappingsToIgnore { get; set; }

        /// <summary>
        /// Uses the DateTimeResult type. A terminated employee gets the termination date, read from
        /// DateOfTermination in Pro and from DateTerminated in Ready. Default yields the bare token
        /// Never. No Onboarding rule is declared.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.DateTimeResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Account Expires", Description = "User accountExpires attribute", Order = 100)]
        [TALMENEXProDefaultExpression(WhenExpression = "Employment.EmployeeStatusCode == \"T\"", ThenExpression = "Employment.DateOfTermination")]
        [TALMENEXProDefaultExpression(WhenExpression = "Default", ThenExpression = "Never")]
        [TALMENEXReadyDefaultExpression(WhenExpression = "Employment.EmployeeStatus == \"Terminated\"", ThenExpression = "Employment.DateTerminated")]
        [TALMENEXReadyDefaultExpression(WhenExpression = "Default", ThenExpression = "Never")]
        public DateTime? accountExpires { get; set; }

        /// <summary>
        /// Has no default expression.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Desktop Profile", Description = "User desktopProfile attribute", Order = 403)]
        public string desktopProfile { get; set; }

        /// <summary>
        /// Its Order of 535 follows directly after extensionAttribute15 at 534. The eighth
        /// FieldMappable argument is true.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Name", Description = "User extensionName attribute", Order = 535)]
        public string extensionName { get; set; }

        /// <summary>
        /// Has no default expression of its own, yet it carries the phone SourceOfTruth tag and a
        /// true third FieldMappable argument like the other phone fields.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, true, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Facsimile Telephone Number", Description = "User facsimileTelephoneNumber attribute", Order = 600)]
        [TelephoneNumberSourceOfTruth()]
        public string facsimileTelephoneNumber { get; set; }

        /// <summary>
        /// Names the same quoted paths as TelephoneNumberSourceOfTruth:
        /// 'Employment.WorkPhoneNumber' in Pro and 'Person.WorkPhone' in Ready.
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [DisplayAttribute(Name = "FacsimileTelephoneNumberSourceOfTruth", Description = "Sets a phone number field in TALMENEX")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [TALMENEXProDefaultExpression(Expression = "'Employment.WorkPhoneNumber'")]
        [TALMENEXReadyDefaultExpression(Expression = "'Person.WorkPhone'")]

        public string FacsimileTelephoneNumberSourceOfTruth { get; set; }

        /// <summary>
        /// Cleans this object's own fax number with the shared whitespace-then-special-character
        /// chain.
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [DisplayAttribute(Name = "FacsimileTelephoneNumberSourceOfTruthValue", Description = "Stores the value that will be used for updating")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, false, false, "", false, true, false, true, "")]
        [TALMENEXProDefaultExpression(Expression = "User.facsimileTelephoneNumber.RemoveWhiteSpace().RemoveSpecialCharacters()")]
        [TALMENEXReadyDefaultExpression(Expression = "User.facsimileTelephoneNumber.RemoveWhiteSpace().RemoveSpecialCharacters()")]

        public string FacsimileTelephoneNumberSourceOfTruthValue { get; set; }

        /// <summary>
        /// Has no default expression.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Generation Qualifier", Description = "User generationQualifier attribute", Order = 700)]
        public string generationQualifier { get; set; }

        /// <summary>
        /// Has no default expression; its eighth FieldMappable argument is true.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [Selectable]
        [DisplayAttribute(Name = "Group Priority", Description = "User groupPriority attribute", Order = 702)]
        public string groupPriority { get; set; }

        /// <summary>
        /// A plain string attribute with no default expression. It is separate from
        /// MappingsToIgnore and is not linked to it anywhere in this class.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [Selectable]
        [DisplayAttribute(Name = "Groups To Ignore", Description = "User groupsToIgnore attribute", Order = 703)]
        public string groupsToIgnore { get; set; }

        /// <summary>
        /// Has no default expression.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Home Directory", Description = "User homeDirectory attribute", Order = 800)]
        public string homeDirectory { get; set; }

        /// <summary>
        /// Has no default expression.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Home Drive", Description = "User homeDrive attribute", Order = 801)]
        public string homeDrive { get; set; }

        /// <summary>
        /// Has no default expression; its eighth FieldMappable argument is true.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "House Identifier", Description = "User houseIdentifier attribute", Order = 804)]
        public string houseIdentifier { get; set; }

        /// <summary>
        /// Has no default expression.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Personal Title", Description = "User personalTitle attribute", Order = 1603)]
        public string personalTitle { get; set; }

        /// <summary>
        /// Has no default expression; its eighth FieldMappable argument is true.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Preferred Delivery Method", Description = "User preferredDeliveryMethod attribute", Order = 1604)]
        public string preferredDeliveryMethod { get; set; }

        /// <summary>
        /// Pro reads Employment.LanguageCode and Ready reads Person.PrimaryLanguage.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Preferred Language", Description = "User preferredLanguage attribute", Order = 1605)]
        [TALMENEXProDefaultExpression(Expression = "Employment.LanguageCode")]
        [TALMENEXReadyDefaultExpression(Expression = "Person.PrimaryLanguage")]
        public string preferredLanguage { get; set; }

        /// <summary>
        /// Has no default expression.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "Preferred OU", Description = "User preferredOU attribute", Order = 1606)]
        public string preferredOU { get; set; }

        /// <summary>
        /// Has no default expression; its eighth FieldMappable argument is true.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [Selectable]
        [DisplayAttribute(Name = "Room Number", Description = "User roomNumber attribute", Order = 1800)]
        public string roomNumber { get; set; }

        /// <summary>
        /// Has no default expression; its eighth FieldMappable argument is true.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Secretary", Description = "User secretary attribute", Order = 1901)]
        public string secretary { get; set; }

        /// <summary>
        /// Has no default expression; its eighth FieldMappable argument is true.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, true, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Serial Number", Description = "User serialNumber attribute", Order = 1902)]
        public string serialNumber { get; set; }

        /// <summary>
        /// Has no default expression.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [DisplayAttribute(Name = "User Shared Folder", Description = "User userSharedFolder attribute", Order = 2105)]
        public string userSharedFolder { get; set; }

        /// <summary>
        /// First of fifteen Contact-marked extension attributes with Orders 520 to 534. All fifteen
        /// have no default expression and identical FieldMappable arguments.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 1", Description = "extensionAttribute1 attribute", Order = 520)]
        public string extensionAttribute1 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 2", Description = "extensionAttribute2 attribute", Order = 521)]
        public string extensionAttribute2 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 3", Description = "extensionAttribute3 attribute", Order = 522)]
        public string extensionAttribute3 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 4", Description = "extensionAttribute4 attribute", Order = 523)]
        public string extensionAttribute4 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 5", Description = "extensionAttribute5 attribute", Order = 524)]
        public string extensionAttribute5 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 6", Description = "extensionAttribute6 attribute", Order = 525)]
        public string extensionAttribute6 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 7", Description = "extensionAttribute7 attribute", Order = 526)]
        public string extensionAttribute7 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 8", Description = "extensionAttribute8 attribute", Order = 527)]
        public string extensionAttribute8 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 9", Description = "extensionAttribute9 attribute", Order = 528)]
        public string extensionAttribute9 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 10", Description = "extensionAttribute10 attribute", Order = 529)]
        public string extensionAttribute10 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 11", Description = "extensionAttribute11 attribute", Order = 530)]
        public string extensionAttribute11 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 12", Description = "extensionAttribute12 attribute", Order = 531)]
        public string extensionAttribute12 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 13", Description = "extensionAttribute13 attribute", Order = 532)]
        public string extensionAttribute13 { get; set; }

        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 14", Description = "extensionAttribute14 attribute", Order = 533)]
        public string extensionAttribute14 { get; set; }

        /// <summary>
        /// Last extension attribute, at Order 534. extensionName continues the run at 535.
        /// </summary>
        [FieldMappable(100, ExpressionResultTypes.StringResult, false, false, "", true, true, false, true)]
        [Selectable]
        [Contact]
        [DisplayAttribute(Name = "Extension Attribute 15", Description = "extensionAttribute15 attribute", Order = 534)]
        public string extensionAttribute15 { get; set; }
        #endregion Discretionary Fields

        /// <summary>
        /// Declaring this constructor means C# generates no parameterless one, so every ADUser must
        /// be built with a source type. The argument goes to the base constructor first, and
        /// SourceType is then assigned after the base constructor has returned.
        /// </summary>
        public ADUser(string sourceType) : base(sourceType)
        {
            this.SourceType = sourceType;
        }
    }
}
