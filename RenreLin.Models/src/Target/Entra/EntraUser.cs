/*
 * Describes one user record for the Entra target, together with the metadata that other components
 * read from it by reflection. Nearly every property stacks several attributes: Display gives a
 * label and Order, Selectable marks it, FieldMappable or LogicFieldMappable carry a leading number
 * plus insert and update flags, the TALMENEX*DefaultExpression attributes hold per-variant source
 * expressions, and EntraUserProperty carries a second name. EntraInsertUser starts a record from
 * an Employee. EntraUpdateUser clones an existing EntraUser, but copies only the properties whose
 * Mappable-typed attribute has ApplyOnUpdate set. Phone and mail values each come as a trio: the
 * visible field, a SourceOfTruth field and a SourceOfTruthValue field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace RenreLin.Models.Target.Entra
{
    /// <summary>
    /// Members used below but not declared here, such as employeeID, Employee and SourceType, come
    /// from the User base.
    /// </summary>
    public class EntraUser : User, IUser
    {
        /// <summary>
        /// Builds the label from givenName and surname with one space between them. C#
        /// concatenation treats null as empty, so givenName "Ana" with a null surname gives "Ana ",
        /// and two nulls give a single space.
        /// </summary>
        public override string ToString()
        {
            return givenName + " " + surname;
        }

        /// <summary>
        /// Represents the Entra object id of the entra user
        /// </summary>
        public string EntraObjectId { get; set; }

        /// <summary>
        /// distinguishedName of the user where the Entra user object exists
        /// </summary>
        [Display(Name = "Distinguished Name", Description = "User distinguishedName property", Order = 405)]
        public string distinguishedName { get; set; }

        /// <summary>
        /// Selectable and ordered for display, but it has no FieldMappable or default-expression
        /// attribute, unlike the mapped fields further down.
        /// </summary>
        [Selectable]
        [Display(Name = "User Logon Name Number", Description = "The user logon name number that was used (only available during provisioning)", Order = 2101)]
        public string UserLogonNameNumber { get; set; }
              
        /// <summary>
        /// Plain counter with no attributes. EntraUpdateUser's Mappable filter skips it, so an
        /// update copy leaves it at 0.
        /// </summary>
        public int NumberOfUpdates { get; set; }

        /// <summary>
        /// Being nullable, it keeps an unknown sync state (null) distinct from an explicit false.
        /// It has no Mappable attribute, so EntraUpdateUser does not copy it.
        /// </summary>
        public bool? onPremisesSyncEnabled { get; set; }

        /// <summary>
        /// Pro reads Employment.CompanyName, while Ready and Onboarding read Employment.Company.
        /// The FieldMappable flags mark the field for both insert and update, and MaxLength 64 is
        /// declared as its cap.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Employment.CompanyName")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.Company")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.Company")]
        [Display(Name = "Company Name", Description = "User company name property", Order = 303)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 64)]
        [EntraUserProperty("CompanyName")]
        public string companyName { get; set; }
        
        /// <summary>
        /// The three variants draw the same field from different paths: OrgLevel1.Description for
        /// Pro, Employment.Department for Ready and Employment.OrgLevel1Description for Onboarding.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "OrgLevel1.Description")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.Department")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.OrgLevel1Description")]
        [Display(Name = "Department", Description = "User department property", Order = 400)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 64)]
        [EntraUserProperty("Department")]
        public string department { get; set; }

        /// <summary>
        /// The Pro and Onboarding defaults build the name by joining a preferred first name, a
        /// space and the last name. Ready takes Person.DisplayName as is. MaxLength here is 256,
        /// rather than the 64 declared on companyName or department.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Person.PreferredName + \" \" + Person.LastName")]
        [TALMENEXReadyDefaultExpression(Expression = "Person.DisplayName")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Person.PreferredFirstName + \" \" + Person.LastName")]
        [Display(Name = "Display Name", Description = "User displayName property", Order = 404)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 256)]
        [EntraUserProperty("DisplayName")]
        public string displayName { get; set; }

        /// <summary>
        /// Pro maps the type code (EmployeeTypeCode), whereas Ready and Onboarding map
        /// Employment.EmployeeType.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Employment.EmployeeTypeCode")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.EmployeeType")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.EmployeeType")]
        [Display(Name = "Employee Type", Description = "User employeeType property", Order = 504)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 64)]
        [EntraUserProperty("EmployeeType")]
        public string employeeType { get; set; }

        /// <summary>
        /// No variant attribute here. The fallback lives in FieldMappable's defaultExpression
        /// (Person.FirstName), and canDrillFromSrc is false, unlike the fields above. ToString
        /// reads this value.
        /// </summary>
        [Selectable]
        [Display(Name = "Given Name", Description = "User givenName property", Order = 701)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "Person.FirstName", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: false, MaxLength = 64)]
        [EntraUserProperty("GivenName")]
        public string givenName { get; set; }
        

        /// <summary>
        /// First of the fields tagged TelephoneNumberSourceOfTruth. Both Pro and Ready reformat
        /// Person.HomePhone: the pattern captures groups of 3, 3 and 4 digits and joins them with
        /// hyphens, so 5551234567 becomes 555-123-4567. The two properties below carry the quoted
        /// literal 'Person.HomePhone' (single quotes mark a literal, as with 'Member' on userType)
        /// and this field's own value with whitespace and special characters removed. Both of them
        /// use LogicFieldMappable with 30, applyOnInsert false and applyOnUpdate true.
        /// </summary>
        [Selectable]
        [TelephoneNumberSourceOfTruth]
        [TALMENEXProDefaultExpression(Expression = @"Regex.Replace(Person.HomePhone, @'(\d{3})(\d{3})(\d{4})', '$1-$2-$3')")]
        [TALMENEXReadyDefaultExpression(Expression = @"Regex.Replace(Person.HomePhone, @'(\d{3})(\d{3})(\d{4})', '$1-$2-$3')")]
        [Display(Name = "Mobile Phone", Description = "User mobilePhone property", Order = 1303)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: true, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 64)]
        [EntraUserProperty("MobilePhone")]
        public string mobilePhone { get; set; }

        /// <summary>
        /// Sets a PhoneNumber field in TALMENEX
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [TALMENEXProDefaultExpression(Expression = "'Person.HomePhone'")]
        [TALMENEXReadyDefaultExpression(Expression = "'Person.HomePhone'")]
        [Display(Name = "MobilePhoneSourceOfTruth", Description = "Sets a phone number field in TALMENEX")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: false, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        public string MobilePhoneSourceOfTruth { get; set; }

        /// <summary>
        /// Stores the value that will be used for updating
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [TALMENEXProDefaultExpression(Expression = "User.mobilePhone.RemoveWhiteSpace().RemoveSpecialCharacters()")]
        [TALMENEXReadyDefaultExpression(Expression = "User.mobilePhone.RemoveWhiteSpace().RemoveSpecialCharacters()")]
        [Display(Name = "MobilePhoneSourceOfTruthValue", Description = "Stores the value that will be used for updating")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: false, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        public string MobilePhoneSourceOfTruthValue { get; set; }

        /// <summary>
        /// Follows the same trio pattern as mobilePhone, with these differences: Pro and Ready read
        /// different sources (Employment.WorkPhoneNumber versus Person.WorkPhone), this field is
        /// flagged isObject true, and the two SourceOfTruth properties below add isList: true. Its
        /// EntraUserProperty name also starts in lowercase, unlike the other non-extension fields.
        /// </summary>
        [Selectable]
        [TelephoneNumberSourceOfTruth]
        [TALMENEXProDefaultExpression(Expression = @"Regex.Replace(Employment.WorkPhoneNumber, @'(\d{3})(\d{3})(\d{4})', '$1-$2-$3')")]
        [TALMENEXReadyDefaultExpression(Expression = @"Regex.Replace(Person.WorkPhone, @'(\d{3})(\d{3})(\d{4})', '$1-$2-$3')")]
        [Display(Name = "Business Phones", Description = "User businessPhones property", Order = 1304)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: true, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: true, canDrillFromSrc: true, MaxLength = 64)]
        [EntraUserProperty("businessPhones")]
        public string businessPhones { get; set; }

        /// <summary>
        /// Sets a PhoneNumber field in TALMENEX
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [TALMENEXProDefaultExpression(Expression = "'Employment.WorkPhoneNumber'")]
        [TALMENEXReadyDefaultExpression(Expression = "'Person.WorkPhone'")]
        [Display(Name = "BusinessPhonesSourceOfTruth", Description = "Sets a phone number field in TALMENEX")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: false, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, isList: true)]
        public string BusinessPhonesSourceOfTruth { get; set; }

        /// <summary>
        /// Stores the value that will be used for updating
        /// </summary>
        [TelephoneNumberSourceOfTruth]
        [TALMENEXProDefaultExpression(Expression = "User.businessPhones.RemoveWhiteSpace().RemoveSpecialCharacters()")]
        [TALMENEXReadyDefaultExpression(Expression = "User.businessPhones.RemoveWhiteSpace().RemoveSpecialCharacters()")]
        [Display(Name = "BusinessPhonesSourceOfTruthValue", Description = "Stores the value that will be used for updating")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: false, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, isList: true)]
        public string BusinessPhonesSourceOfTruthValue { get; set; }

        /// <summary>
        /// Third trio, tagged MailSourceOfTruth; mail itself has no variant default. The properties
        /// below carry the literal source name ('Person.EmailAddress' for Pro,
        /// 'Person.PrimaryEmail' for Ready) and User.mail as the update value. That value is taken
        /// unchanged, without the whitespace and special-character removal the phone values get.
        /// </summary>
        [Selectable]
        [MailSourceOfTruth]
        [Display(Name = "Mail", Description = "User mail property", Order = 1300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: true, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 256)]
        [EntraUserProperty("Mail")]
        public string mail { get; set; }

        /// <summary>
        /// Sets an email field in TALMENEX
        /// </summary>
        [MailSourceOfTruth]
        [TALMENEXProDefaultExpression(Expression = "'Person.EmailAddress'")]
        [TALMENEXReadyDefaultExpression(Expression = "'Person.PrimaryEmail'")]
        [Display(Name = "MailSourceOfTruth", Description = "Sets an email field in TALMENEX")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: false, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        public string MailSourceOfTruth { get; set; }

        /// <summary>
        /// Stores the value that will be used for updating
        /// </summary>
        [MailSourceOfTruth]
        [TALMENEXProDefaultExpression(Expression = "User.mail")]
        [TALMENEXReadyDefaultExpression(Expression = "User.mail")]
        [Display(Name = "MailSourceOfTruthValue", Description = "Stores the value that will be used for updating")]
        [LogicFieldMappable(30, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: false, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        public string MailSourceOfTruthValue { get; set; }

        /// <summary>
        /// Mirrors givenName: its default is Person.LastName and canDrillFromSrc is false. Both
        /// ToString and lastName read it.
        /// </summary>
        [Selectable]
        [Display(Name = "Last Name", Description = "User surname property", Order = 1100)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "Person.LastName", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: false, MaxLength = 64)]
        [EntraUserProperty("Surname")]
        public string surname { get; set; }
        /// <summary>
        /// Read-only alias with no setter and no attributes. It returns whatever surname holds,
        /// null included, and EntraUpdateUser's Mappable filter skips it.
        /// </summary>
        public string lastName
        {
            get
            {
                return surname;
            }
        }


        /// <summary>
        /// Pro uses Job.LongTitle and the other two variants use Employment.JobTitle. The declared
        /// MaxLength is 128.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Job.LongTitle")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.JobTitle")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.JobTitle")]
        [Display(Name = "Job Title", Description = "User title property", Order = 1000)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 128)]
        [EntraUserProperty("JobTitle")]
        public string jobTitle { get; set; }

        /// <summary>
        /// Each variant reads a different path: Location.Description, Employment.Office or
        /// Employment.Location.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Location.Description")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.Office")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.Location")]
        [Display(Name = "Office Location", Description = "User officeLocation property", Order = 1500)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 64)]
        [EntraUserProperty("OfficeLocation")]
        public string officeLocation { get; set; }

        /// <summary>
        /// Pro takes the location's postal code and Ready the company's zip code. MaxLength 40 is
        /// the smallest cap declared in this class.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Location.ZipOrPostalCode")]
        [TALMENEXReadyDefaultExpression(Expression = "Company.CompanyZipCode")]
        [Display(Name = "Postal Code", Description = "User postalCode property", Order = 2600)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 40)]
        [EntraUserProperty("PostalCode")]
        public string postalCode { get; set; }

        /// <summary>
        /// Only a Pro default exists, which applies FirstChars(2) to Location.CountryCode.
        /// usageLocation below uses the identical expression.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Location.CountryCode.FirstChars(2)")]
        [Display(Name = "Country", Description = "User country property", Order = 305)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 128)]
        [EntraUserProperty("Country")]
        public string country { get; set; }

        /// <summary>
        /// Pro reads the location's city, while Ready reads the company's city. state and
        /// streetAddress below follow the same Location-versus-Company split.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Location.City")]
        [TALMENEXReadyDefaultExpression(Expression = "Company.CompanyCity")]
        [Display(Name = "City", Description = "User city property", Order = 301)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 128)]
        [EntraUserProperty("City")]
        public string city { get; set; }

        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Location.State")]
        [TALMENEXReadyDefaultExpression(Expression = "Company.CompanyState")]
        [Display(Name = "State", Description = "User state property", Order = 1903)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 128)]
        [EntraUserProperty("State")]
        public string state { get; set; }

        /// <summary>
        /// Maps AddressLine1 for Pro or CompanyAddress1 for Ready, and declares MaxLength 1024, the
        /// largest in this class.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Location.AddressLine1")]
        [TALMENEXReadyDefaultExpression(Expression = "Company.CompanyAddress1")]
        [Display(Name = "Street Address", Description = "User streetAddress property", Order = 1904)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true, MaxLength = 1024)]
        [EntraUserProperty("StreetAddress")]
        public string streetAddress { get; set; }

        /// <summary>
        /// Mappable, but it has no variant default, an empty defaultExpression and no declared
        /// MaxLength.
        /// </summary>
        [Selectable]
        [Display(Name = "My Site", Description = "User mySite property", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("MySite")]
        public string mySite { get; set; }

        /// <summary>
        /// Pro reads Employment.LanguageCode and Ready reads Person.PrimaryLanguage; there is no
        /// Onboarding default.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Employment.LanguageCode")]
        [TALMENEXReadyDefaultExpression(Expression = "Person.PrimaryLanguage")]
        [Display(Name = "Preferred Language", Description = "User preferredLanguage property", Order = 1605)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("PreferredLanguage")]
        public string preferredLanguage { get; set; }

        /// <summary>
        /// Display Order 303 is shared with companyName, employeeHireDate and createdDateTime, so
        /// Order alone does not settle their relative position. The default 'Member' is a quoted
        /// literal rather than a field path.
        /// </summary>
        [Selectable]
        [Display(Name = "User Type", Description = "User userType name property", Order = 303)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "'Member'", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("UserType")]
        public string userType { get; set; }

        /// <summary>
        /// Nullable DateTime mapped with DateTimeResult. Each variant names its own hire-date
        /// source: OriginalHireDate, DateHired or HireDate.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Employment.OriginalHireDate")]
        [TALMENEXReadyDefaultExpression(Expression = "Employment.DateHired")]
        [TALMENEXOnboardingDefaultExpression(Expression = "Employment.HireDate")]
        [Display(Name = "Employee Hire Date", Description = "User employeeHireDate property", Order = 303)]
        [FieldMappable(100, ExpressionResultTypes.DateTimeResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("EmployeeHireDate")]
        public DateTime? employeeHireDate { get; set; }

        /// <summary>
        /// The only FieldMappable property in this class without an EntraUserProperty attribute.
        /// Both its Onboarding default and its defaultExpression are Auto, written unquoted, unlike
        /// the 'Member' literal on userType.
        /// </summary>
        [Selectable]
        [TALMENEXOnboardingDefaultExpression(Expression = "Auto")]
        [Display(Name = "Manager", Description = "User manager attribute", Order = 1301)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "Auto", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        public string manager { get; set; }

        [Selectable]
        [Display(Name = "Age Group", Description = "User ageGroup property", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("AgeGroup")]
        public string ageGroup { get; set; }

        /// <summary>
        /// Has an EntraUserProperty name but no FieldMappable attribute, so it lacks the insert and
        /// update flags that the mapped fields declare.
        /// </summary>
        [Selectable]
        [Display(Name = "Created DateTime", Description = "User createdDateTime property", Order = 303)]
        [EntraUserProperty("CreatedDateTime")]
        public DateTime? createdDateTime { get; set; }

        /// <summary>
        /// Pro uses two conditional attributes. When Employment.EmployeeStatusCode equals "L", the
        /// value is Employment.StatusStartDate; any other status falls to the Default branch, which
        /// yields null. There is no Ready or Onboarding default.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(WhenExpression = @"Employment.EmployeeStatusCode == ""L""", ThenExpression = @"Employment.StatusStartDate")]
        [TALMENEXProDefaultExpression(WhenExpression = "Default", ThenExpression = "null")]
        [Display(Name = "Employee Leave DateTime", Description = "User employeeLeaveDateTime property", Order = 303)]
        [FieldMappable(100, ExpressionResultTypes.DateTimeResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("EmployeeLeaveDateTime")]
        public DateTime? employeeLeaveDateTime { get; set; }

        /// <summary>
        /// Uses the same Pro expression as country, so both are derived from the first characters
        /// of Location.CountryCode.
        /// </summary>
        [Selectable]
        [TALMENEXProDefaultExpression(Expression = "Location.CountryCode.FirstChars(2)")]
        [Display(Name = "Usage Location", Description = "User usageLocation property", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("UsageLocation")]
        public string usageLocation { get; set; }

        /// <summary>
        /// Non-nullable bool, so it reads false until set. The default IsDisable appears both in
        /// DefaultExpression and in FieldMappable, with BoolResult as the result type.
        /// </summary>
        [Selectable]
        [DefaultExpression(Expression = "IsDisable")]
        [Display(Name = "Revoke Sessions", Description = "Revoke all sessions for the user?", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.BoolResult, isMultiValue: false, attachCollection: false, defaultExpression: "IsDisable", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("revokeSessions")]
        public bool revokeSessions { get; set; }

        /// <summary>
        /// Fifteen extensionAttributeN properties follow, identical except for the number. Each has
        /// Order 2300, no variant default, an empty defaultExpression and no MaxLength, and each is
        /// tagged with its lowercase EntraUserProperty name.
        /// </summary>
        [Selectable]
        [Display(Name = "Extension Attribute 1", Description = "Exchange custom attribute 1 a.k.a. extensionAttribute1", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute1")]
        public string extensionAttribute1 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 2", Description = "Exchange custom attribute 2 a.k.a. extensionAttribute2", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute2")]
        public string extensionAttribute2 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 3", Description = "Exchange custom attribute 3 a.k.a. extensionAttribute3", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute3")]
        public string extensionAttribute3 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 4", Description = "Exchange custom attribute 4 a.k.a. extensionAttribute4", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute4")]
        public string extensionAttribute4 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 5", Description = "Exchange custom attribute 5 a.k.a. extensionAttribute5", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute5")]
        public string extensionAttribute5 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 6", Description = "Exchange custom attribute 6 a.k.a. extensionAttribute6", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute6")]
        public string extensionAttribute6 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 7", Description = "Exchange custom attribute 7 a.k.a. extensionAttribute7", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute7")]
        public string extensionAttribute7 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 8", Description = "Exchange custom attribute 8 a.k.a. extensionAttribute8", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute8")]
        public string extensionAttribute8 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 9", Description = "Exchange custom attribute 9 a.k.a. extensionAttribute9", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute9")]
        public string extensionAttribute9 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 10", Description = "Exchange custom attribute 10 a.k.a. extensionAttribute10", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute10")]
        public string extensionAttribute10 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 11", Description = "Exchange custom attribute 11 a.k.a. extensionAttribute11", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute11")]
        public string extensionAttribute11 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 12", Description = "Exchange custom attribute 12 a.k.a. extensionAttribute12", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute12")]
        public string extensionAttribute12 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 13", Description = "Exchange custom attribute 13 a.k.a. extensionAttribute13", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute13")]
        public string extensionAttribute13 { get; set; }

        [Selectable]
        [Display(Name = "Extension Attribute 14", Description = "Exchange custom attribute 14 a.k.a. extensionAttribute14", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute14")]
        public string extensionAttribute14 { get; set; }

        /// <summary>
        /// The blank line between the attributes and the declaration does not detach them; they
        /// still apply to extensionAttribute15.
        /// </summary>
        [Selectable]
        [Display(Name = "Extension Attribute 15", Description = "Exchange custom attribute 15 a.k.a. extensionAttribute15", Order = 2300)]
        [FieldMappable(100, ExpressionResultTypes.StringResult, isMultiValue: false, attachCollection: false, defaultExpression: "", applyOnInsert: true, applyOnUpdate: true, isObject: false, canDrillFromSrc: true)]
        [EntraUserProperty("extensionAttribute15")]

        public string extensionAttribute15 { get; set; }

        /// <summary>
        /// Carries only Selectable and Display, with no mapping attribute. As a bool? it can be
        /// null, true or false, and nothing in this class ties it to onPremisesSyncEnabled.
        /// </summary>
        [Selectable]
        [Display(Name = "Cloud User", Description = "Does this user have On Premise sync Disabled?", Order = 2300)]
        public bool? cloudUser { get; set; }
        /// <summary>
        /// A list of attributes to ignore ifference mapping
        /// </summary>
        public List<string> MappingsToIgnore { get; set; }

        /// <summary>
        /// Passes sourceType to the User base and then assigns SourceType. MappingsToIgnore gets no
        /// initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public EntraUser(string sourceType)
            : base(sourceType)
        {
            this.SourceType = sourceType;
        }
    }

    /// <summary>
    /// Starting point for a new record: only the employee link and id are set. Every
    /// attribute-mapped property stays at its default (null, or false for revokeSessions).
    /// </summary>
    public class EntraInsertUser : EntraUser
    {
        /// <summary>
        /// A null employee throws NullReferenceException when EmployeeId is read, before Employee
        /// is stored.
        /// </summary>
        public EntraInsertUser(Employee employee, string sourceType) : base(sourceType)
        {
            employeeID = employee.EmployeeId;
            this.Employee = employee;
        }
    }

    /// <summary>
    /// Builds an update record from an existing one. Properties whose Mappable-typed attribute has
    /// ApplyOnUpdate false are left at their defaults instead of being copied.
    /// </summary>
    public class EntraUpdateUser : EntraUser
    {
        /// <summary>
        /// A null user throws NullReferenceException on the first statement. The employee id and
        /// Employee are copied unconditionally, before the attribute-driven loop runs.
        /// </summary>
        public EntraUpdateUser(EntraUser user, string sourceType) : base(sourceType)
        {
            employeeID = user.employeeID;
            this.Employee = user.Employee;
            // Attribute.IsDefined matches Mappable and any attribute derived from it. Properties
            // are listed from the source's runtime type, so a subclass passed in contributes its
            // own properties too.
            foreach (var item in user.GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(Mappable))))
            {
                // SingleOrDefault allows at most one Mappable-typed attribute per property; two
                // would throw InvalidOperationException. The name is then resolved on this
                // instance's type, so each copied property must exist and be writable on
                // EntraUpdateUser. The value is assigned as is, e.g. a source department of
                // "Sales" arrives as "Sales".
                if (item.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault().ApplyOnUpdate)
                    GetType().GetProperty(item.Name).SetValue(this, item.GetValue(user));
            }
        }
    }

    /// <summary>
    /// Declares no AttributeUsage, so by the language defaults it can target any member, is
    /// single-use per member and is inherited. It only stores the Name passed in, e.g.
    /// "CompanyName" on companyName.
    /// </summary>
    public class EntraUserProperty : Attribute
    {
        public string Name { get; set; }

        /// <summary>
        /// Stores the name exactly as given, with casing preserved, so "businessPhones" and
        /// "CompanyName" stay as written.
        /// </summary>
        public EntraUserProperty(string name)
        {
            Name = name;
        }
    }



}
