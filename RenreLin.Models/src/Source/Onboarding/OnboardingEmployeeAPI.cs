/*
 * Holds an onboarding employee as a nested object graph, plus the flat Employment and Person
 * shapes with properties that match many of those nested fields by name one level deep (hireDate,
 * job.code, contactInformation.address.city). OnboardingEmployeeAPI is the root: contact details,
 * job, compensation, mentor, owner, timestamps, organization levels and provisioning items all
 * hang off it. One Name type serves both person names and per-culture labels. Person derives
 * initials, a preferred-name fallback and Pro membership from its stored fields. Error, Introspect
 * and AccessToken use the field names of OAuth 2.0 error, token introspection and token responses.
 */
using RenreLin.Models.Source.Pro;
using System;
using System.Collections.Generic;


namespace RenreLin.Models.Source.Onboarding
{
    /// <summary>
    /// Root of the nested record. Every nested reference and every date here may be null, so
    /// readers must test each level before they dereference it, as ToString does.
    /// </summary>
    public class OnboardingEmployeeAPI
    {
        public string identityUserId { get; set; }
        public string externalUserId { get; set; }
        public string employeeNumber { get; set; }
        public string id { get; set; }
        public string talmenexProStatus { get; set; }
        public string referenceId { get; set; }
        public DateTime? createdAt { get; set; }
        public DateTime? updatedAt { get; set; }
        public string onboardingStatus { get; set; }
        public string personalMessage { get; set; }
        public ContactInformation contactInformation { get; set; }
        public Job job { get; set; }
        public Compensation compensation { get; set; }
        public Mentor mentor { get; set; }
        public OnboardingOwner onboardingOwner { get; set; }
        public SentToProcessHireDate sentToProcessHireDate { get; set; }
        public LaunchedOn launchedOn { get; set; }
        public DateTime? hireDate { get; set; }
        public DateTime? orientationDate { get; set; }
        public DateTime? startDate { get; set; }
        /// <summary>
        /// An open list in which each entry may lack a level, while Employment has fixed slots only
        /// for levels 1 to 4.
        /// </summary>
        public IList<OrganizationLevel> organizationLevels { get; set; }
        public ProvisioningAPI provisioning { get; set; }
        public string pastStartDateReason { get; set; }
        

        /// <summary>
        /// Returns first and last name joined by a space when a name object exists. Concatenation
        /// turns null parts into empty text, so first "X" with last null gives "X ", and both null
        /// give a single space. With no contact information or no name, it falls back to
        /// object.ToString, which returns the type's full name.
        /// </summary>
        public override string ToString()
        {
            if (contactInformation != null && contactInformation.name != null)
            {
                return contactInformation?.name?.first + " " + contactInformation?.name?.last;
            }

            return base.ToString();
        }


    }

    /// <summary>
    /// Prefix and Suffix carry an id and a Name rather than a plain string, so any display text
    /// must be read from one of Name's fields.
    /// </summary>
    public class Prefix
    {
        public string id { get; set; }
        public Name name { get; set; }
    }

    public class Suffix
    {
        public string id { get; set; }
        public Name name { get; set; }
    }

    /// <summary>
    /// Serves two uses: person name parts (prefix through preferredFirst) and labels keyed by
    /// culture (enUS through phPH). Prefix and Suffix hold a Name in turn, so the type nests
    /// recursively.
    /// </summary>
    public class Name
    {
        public Prefix prefix { get; set; }
        public string first { get; set; }
        public string middle { get; set; }
        public string last { get; set; }
        public string formerLast { get; set; }
        public Suffix suffix { get; set; }
        public string preferredFirst { get; set; }
        public string enUS { get; set; }
        public string esES { get; set; }
        public string frCA { get; set; }
        public string ptBR { get; set; }
        public string nlNL { get; set; }
        public string deDE { get; set; }
        public string frFR { get; set; }
        public string itIT { get; set; }
        public string msMY { get; set; }
        public string phPH { get; set; }
    }

    public class Country
    {
        public string code { get; set; }
        public Name name { get; set; }
    }

    public class Address
    {
        public string line1 { get; set; }
        public string line2 { get; set; }
        public string city { get; set; }
        public string postalCode { get; set; }
        public string county { get; set; }
        public string stateCode { get; set; }
        /// <summary>
        /// countryCode sits beside country.code, so a country code can appear in two places, and
        /// nothing here keeps them in step.
        /// </summary>
        public string countryCode { get; set; }
        public Country country { get; set; }
    }

    public class ContactInformation
    {
        public Name name { get; set; }
        public string emailAddress { get; set; }
        public string primaryPhone { get; set; }
        public string secondaryPhone { get; set; }
        public Address address { get; set; }
    }

    public class Supervisor
    {
        public string id { get; set; }
        public Name name { get; set; }
        public string email { get; set; }
        public string externalUserId { get; set; }
    }

    public class ComponentCompany
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class WorkLocation
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class EmployeeType
    {
        public string id { get; set; }
        public Name name { get; set; }
    }

    /// <summary>
    /// The job's name is a Name object rather than a string, so a title has to be read from one of
    /// its fields.
    /// </summary>
    public class Job
    {
        public string id { get; set; }
        public string code { get; set; }
        public Name name { get; set; }
        public string requisitionId { get; set; }
        /// <summary>
        /// A non-nullable int, so an unset value reads as 0, while Employment.SelectedFLSAStatus is
        /// int? and can tell absent from 0.
        /// </summary>
        public int selectedFLSAStatus { get; set; }
        public Supervisor supervisor { get; set; }
        public ComponentCompany componentCompany { get; set; }
        public WorkLocation workLocation { get; set; }
        public EmployeeType employeeType { get; set; }
    }

    public class Currency
    {
        public string code { get; set; }
        public Name name { get; set; }
    }

    /// <summary>
    /// Every member is nullable, so an unknown value stays distinct from false or 0. A currency may
    /// come as the currencyType string, the currency object, or both.
    /// </summary>
    public class Compensation
    {
        public bool? isFullTime { get; set; }
        public bool? isSalaried { get; set; }
        public double? workHours { get; set; }
        public double? weeklyHours { get; set; }
        public string currencyType { get; set; }
        public Currency currency { get; set; }
    }

    public class Mentor
    {
        public string id { get; set; }
        public Name name { get; set; }
        public string email { get; set; }
        public string description { get; set; }
        public string externalUserId { get; set; }
    }

    /// <summary>
    /// Has the same members as Supervisor but is a separate type, so one cannot be passed where the
    /// other is expected.
    /// </summary>
    public class OnboardingOwner
    {
        public string id { get; set; }
        public Name name { get; set; }
        public string email { get; set; }
        public string externalUserId { get; set; }
    }

    /// <summary>
    /// Keeps the instant and its offset apart. Employment's property of the same name is a bare
    /// DateTime?, which has no slot for the offset; LaunchedOn below has the same shape.
    /// </summary>
    public class SentToProcessHireDate
    {
        public DateTime? utcInstant { get; set; }
        public string offset { get; set; }
    }

    public class LaunchedOn
    {
        public DateTime? utcInstant { get; set; }
        public string offset { get; set; }
    }


    public class OrganizationLevel
    {
        public string id { get; set; }
        public int? level { get; set; }
        public string code { get; set; }
        public string description { get; set; }
    }

    public class SelectedOption
    {
        public string id { get; set; }
        public string description { get; set; }
    }

    /// <summary>
    /// selectedOption may be null, so a reader must check it before taking its id or description.
    /// </summary>
    public class ProvisioningItemAPI // not to confuse with other class
    {
        public string id { get; set; }
        public string name { get; set; }
        public string recipient { get; set; }
        public SelectedOption selectedOption { get; set; }
        public string comments { get; set; }
    }
    /// <summary>
    /// Either list may be null as well as empty.
    /// </summary>
    public class ProvisioningAPI
    {
        public IList<ProvisioningItemAPI> provisioningItems { get; set; }
        public IList<string> summaryEmailRecipients { get; set; }
    }  
    
    /// <summary>
    /// Uses the snake_case OAuth names error and error_description, which Introspect and
    /// AccessToken also carry.
    /// </summary>
    public class Error
    {
        public string error_description  { get; set; }
        public string error { get; set; }
    }

    /// <summary>
    /// Mirrors a token introspection reply, where active says whether the token is live and exp is
    /// a Unix time in seconds. Because error and error_description sit on the same type, one
    /// instance can hold either a success or a failure body.
    /// </summary>
    public class Introspect
    {
        public string sub { get; set; }
        public string auditTrackingId { get; set; }
        public string iss { get; set; }
        public bool active { get; set; }
        public string token_type { get; set; }
        public string authGrantId { get; set; }
        public string ta { get; set; }
        public string client_id { get; set; }
        public string user_id { get; set; }
        public string scope { get; set; }
        public int exp { get; set; }
        public int expires_in { get; set; }
        public string username { get; set; }
        public string error { get; set; }
        public string error_description { get; set; }
    }

    /// <summary>
    /// Flat employment row implementing IEmployment. Properties carry their display names through
    /// Display attributes, Target.Selectable marks most of them, and Target.Explorable adds two
    /// numbers to some. EmployeeId and the members from hasSupervisorSet onward carry no
    /// attributes.
    /// </summary>
    public class Employment : IEmployment
    {
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Id", Description = "Id")]
        public string Id { get; set; }

        /// <summary>
        /// Also present on Person, and untagged in both classes.
        /// </summary>
        public string EmployeeId { get; set; }

        /// <summary>
        /// Shares its name with the SentToProcessHireDate class in this namespace. Inside
        /// Employment the bare name means this property, so the type must be written with its
        /// namespace.
        /// </summary>
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Sent To Process Hire Date", Description = "Sent to process hire date")]
        public DateTime? SentToProcessHireDate { get; set; }

        /// <summary>
        /// Same name clash as above, with the LaunchedOn class.
        /// </summary>
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Launched On", Description = "Launched on")]
        public DateTime? LaunchedOn { get; set; }

        [Target.Explorable(50, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Hire Date", Description = "Hire date")]
        public DateTime? HireDate { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Orientation Date", Description = "Orientation date")]
        public DateTime? OrientationDate { get; set; }

        [Target.Explorable(51, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Start Date", Description = "Start date")]
        public DateTime? StartDate { get; set; }

        [Target.Explorable(40, 200)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Onboarding Status", Description = "Onboarding status")]
        public string OnboardingStatus { get; set; }

        [Target.Explorable(41, 200)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Pro Status", Description = "Pro status")]
        public string ProStatus { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Past Start Date Reason", Description = "Past start date reason")]
        public string PastStartDateReason { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Employee Number", Description = "Employee number")]
        public string EmployeeNumber { get; set; }

        [Target.Explorable(53, 250)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Company", Description = "Company")]
        public string Company { get; set; }

        [Target.Explorable(54, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Job Code", Description = "Job code")]
        public string JobCode { get; set; }

        [Target.Explorable(55, 250)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Job Title", Description = "Job title")]
        public string JobTitle { get; set; }

        /// <summary>
        /// Nullable, unlike Job.selectedFLSAStatus, so absence survives here.
        /// </summary>
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Job FLSA Status", Description = "Job FLSA status")]
        public int? SelectedFLSAStatus { get; set; }

        /// <summary>
        /// Four fixed code slots, each paired with the description properties below by level
        /// number.
        /// </summary>
        [Target.Explorable(60, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Org Level 1 Code", Description = "Org level 1 code")]
        public string OrgLevel1Code { get; set; }

        [Target.Explorable(62, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Org Level 2 Code", Description = "Org level 2 code")]
        public string OrgLevel2Code { get; set; }

        [Target.Explorable(64, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Org Level 3 Code", Description = "Org level 3 code")]
        public string OrgLevel3Code { get; set; }

        [Target.Explorable(66, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Org Level 4 Code", Description = "Org level 4 code")]
        public string OrgLevel4Code { get; set; }

        [Target.Explorable(61, 200)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Org Level 1 Description", Description = "Org level 1 description")]
        public string OrgLevel1Description { get; set; }

        [Target.Explorable(63, 200)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Org Level 2 Description", Description = "Org level 2 description")]
        public string OrgLevel2Description { get; set; }

        [Target.Explorable(65, 200)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Org Level 3 Description", Description = "Org level 3 description")]
        public string OrgLevel3Description { get; set; }

        [Target.Explorable(67, 200)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Org Level 4 Description", Description = "Org level 4 description")]
        public string OrgLevel4Description { get; set; }

        [Target.Explorable(70, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Location", Description = "Location")]
        public string Location { get; set; }

        /// <summary>
        /// A string that shares its name with the EmployeeType class, so inside Employment the bare
        /// name means this property.
        /// </summary>
        [Target.Explorable(71, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Employee Type", Description = "Employee type")]
        public string EmployeeType { get; set; }

        /// <summary>
        /// Typed Employee but named like the Supervisor class, so the bare name here means this
        /// property. It has no Selectable tag, unlike the flat supervisor fields below.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Supervisor", Description = "Supervisor/manager employment object")]
        public Employee Supervisor { get; set; }  //Employee object , useful when searching supervisor information in C# lists, saves having to loop through the person and employee lists throughout the conversion

        /// <summary>
        /// SupervisorID, SupervisorExternalUserID, SupervisorProEmployeeID and
        /// SupervisorProEmployeeNumber are independent properties. None is derived from Supervisor
        /// or from another.
        /// </summary>
        [Target.Selectable] 
        [System.ComponentModel.DataAnnotations.Display(Name = "Supervisor ID", Description = "Supervisor/manager employee ID")]
        public string SupervisorID { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Supervisor External User ID", Description = "Supervisor/manager employee external user ID")]
        public string SupervisorExternalUserID { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Supervisor Pro Employee ID", Description = "Supervisor/manager pro employee ID")]
        public string SupervisorProEmployeeID { get; set; }  //this is the equivalent of supervisor's Employee Id value: target IDs are always from the source

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Supervisor Pro Employee Number", Description = "Supervisor/manager pro employee number")]
        public string SupervisorProEmployeeNumber { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Supervisor First Name", Description = "Supervisor first name")]
        public string SupervisorFirstName { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Supervisor Last Name", Description = "Supervisor last name")]
        public string SupervisorLastName { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Supervisor Email Address", Description = "Supervisor email address")]
        public string SupervisorEmailAddress { get; set; }

        /// <summary>
        /// Nullable, so three states: true, false and unknown. IsSalaried works the same way.
        /// </summary>
        [Target.Explorable(72, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Is Full Time", Description = "Is full time")]
        public bool? IsFullTime { get; set; }

        [Target.Explorable(80, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Is Salaried", Description = "Is salaried")]
        public bool? IsSalaried { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Work Hours", Description = "Work hours")]
        public double? WorkHours { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Weekly Hours", Description = "Weekly hours")]
        public double? WeeklyHours { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Created At", Description = "Created at (date-time)")]
        public DateTime? CreatedAt { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Updated At", Description = "Updated at (date-time)")]
        public DateTime? UpdatedAt { get; set; }

        //Fields that are set by the source client when exporting from TALMENEX Pro

        [Target.FromPro]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Pro Employee Number", Description = "Pro Employee Number")]
        public string ProEmployeeNumber { get; set; }

        /// <summary>
        /// Distinct from SupervisorProEmployeeID in the supervisor group; setting one does not
        /// change the other.
        /// </summary>
        [Target.FromPro]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Pro Employee ID", Description = "Pro Employee ID")]
        public string ProEmployeeId { get; set; }

        [Target.FromPro]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Pro Company ID", Description = "Pro Company ID")]
        public string ProCompanyId { get; set; }

        [Target.FromPro]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Pro Company Code", Description = "Pro Company Code")]
        public string ProCompanyCode { get; set; }

        [Target.FromPro]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Pro Supervisor Employee Number", Description = "Pro Supervisor Employee Number")]
        public string ProSupervisorEmployeeNumber { get; set; }

        /// <summary>
        /// Independent of SupervisorProEmployeeID and SupervisorProEmployeeNumber, despite the
        /// similar names.
        /// </summary>
        [Target.FromPro]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Pro Supervisor Employee ID", Description = "Pro Supervisor Employee ID")]
        public string ProSupervisorEmployeeId { get; set; }

        /// <summary>
        /// A plain flag that starts false. Setting Supervisor or SupervisorID does not change it,
        /// so whoever fills those must set it too.
        /// </summary>
        public bool hasSupervisorSet { get; set; }        

        /// <summary>
        /// Company, CompanyID, CompanyCode, ProCompanyId and ProCompanyCode are five separate
        /// properties, and none is computed from another.
        /// </summary>
        public string CompanyID { get; set; }
        public string EmployeeStatus { get; set; }

        /// <summary>
        /// Held as a string, so comparisons must use the text "1" rather than the number.
        /// </summary>
        public string   EmployeeStatusCode { get; set; } //value of 1 is active

        public DateTime? StatusStartDate { get; set; }

        /// <summary>
        /// Not computed from the direct-report counts below; it must be set on its own.
        /// </summary>
        public bool IsSupervisor { get; set; }
        /// <summary>
        /// The counts start at 0, so a row that never had them filled reads as having no reports.
        /// </summary>
        public int ActiveDirectReports { get; set; } = 0;
        public int OnLeaveDirectReports { get; set; } = 0;
        public int TerminatedDirectReports { get; set; } = 0;
        public string CompanyCode { get; set; }
    }
    /// <summary>
    /// Token response shape. It carries error and error_description so that one type can hold a
    /// failure body as well as a token, and expires_in is a lifetime in seconds.
    /// </summary>
    public class AccessToken
    {
        public string access_token { get; set; }
        public string scope { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public string error_description { get; set; }
        public string error { get; set; }
    }

    /// <summary>
    /// Flat person row implementing IPerson. Its derived properties (initials, PreferredFirstName
    /// fallback, AddressCountryName, IsInPro, IsNotInPro) read the stored fields on each access and
    /// have no setters, apart from PreferredFirstName.
    /// </summary>
    public class Person : IPerson
    {
        [Target.Explorable(6, 120)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Id", Description = "Id")]
        public string Id { get; set; }

        public string EmployeeId { get; set; }

        /// <summary>
        /// A plain string, whereas the nested Name.prefix is an object holding an id and a Name.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Name Prefix", Description = "Name prefix")]
        public string NamePrefix { get; set; }

        [Target.Explorable(1, 120)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "First Name", Description = "First name or given name")]
        public string FirstName { get; set; }

        /// <summary>
        /// Empty when FirstName is null, empty or all whitespace; otherwise the first UTF-16
        /// character. A value with a leading space, such as " Xy", yields a space.
        /// </summary>
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Initial of First Name", Description = "Initial of first name or given name")]
        public string InitialFirstName { get { return string.IsNullOrWhiteSpace(FirstName) ? string.Empty : FirstName.Substring(0, 1); } }

        [Target.Explorable(3, 100)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Middle Name", Description = "Middle name")]
        public string MiddleName { get; set; }

        /// <summary>
        /// Same rule as InitialFirstName, applied to MiddleName; InitialLastName follows the same
        /// rule for LastName.
        /// </summary>
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Initial of Middle Name", Description = "Initial of middle name")]
        public string InitialMiddleName { get { return string.IsNullOrWhiteSpace(MiddleName) ? string.Empty : MiddleName.Substring(0, 1); } }

        [Target.Explorable(2, 120)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Last Name", Description = "Last name, surname, or family name")]
        public string LastName { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Initial of Last Name", Description = "Initial of last name, surname, or family name")]
        public string InitialLastName { get { return string.IsNullOrWhiteSpace(LastName) ? string.Empty : LastName.Substring(0, 1); } }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Former Last Name", Description = "Maiden or former last name")]
        public string FormerLastName { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Name Suffix", Description = "Name suffix")]
        public string NameSuffix { get; set; }

        /// <summary>
        /// Holds only what was assigned. The getter returns it only when it is neither null nor
        /// empty.
        /// </summary>
        private string preferredFirstName;

        [Target.Explorable(4, 120)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Preferred First Name", Description = "Preferred first name")]
        public string PreferredFirstName
        {
            get
            {
                // Falls back to FirstName on null or empty, but not on whitespace. A stored ""
                // with FirstName "Xy" reads "Xy", while a stored "  " is returned as is.
                return string.IsNullOrEmpty(preferredFirstName) ? FirstName : preferredFirstName;
            }
            set
            {
                // Assigning null or "" does not make the property read empty; reads then show
                // FirstName.
                preferredFirstName = value;
            }
        }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Initial of Preferred First Name", Description = "Initial of preferred first name")]
        public string InitialPreferredFirstName { get { return string.IsNullOrWhiteSpace(PreferredFirstName) ? string.Empty : PreferredFirstName.Substring(0, 1); } }

        [Target.Explorable(5, 200)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Email Address", Description = "E-mail address (usually their personal e-mail address that will be used for onboarding)")]
        public string EmailAddress { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Primary Phone", Description = "Primary phone number")]
        public string PrimaryPhone { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Secondary Phone", Description = "Secondary phone number")]
        public string SecondaryPhone { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Line 1", Description = "Address line 1")]
        public string AddressLine1 { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Line 2", Description = "Address line 2")]
        public string AddressLine2 { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address City", Description = "Address city")]
        public string AddressCity { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Postal Code", Description = "Address zip code for USA, address postal code for Canada and other countries")]
        public string AddressPostalCode { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address County", Description = "Home address county")]
        public string AddressCounty { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address State Code", Description = "Address state for USA, address province for Canada")]
        public string AddressStateCode { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Country Code", Description = "Address country code")]
        public string AddressCountryCode { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Country Name", Description = "Address country name")]
        public string AddressCountryName { get { return AddressCountryNameenUS; } }

        [System.ComponentModel.DataAnnotations.Display(Name = "Address Country Name (enUS)", Description = "Address country name")]
        public string AddressCountryNameenUS { get; set; }
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Identity User Id", Description = "Identity User Id (Pro Person Id)")]
        public string IdentityUserId { get; set; }

        [Target.Explorable(105, 150)]
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "External User Id", Description = "External User Id")]
        public string ExternalUserId { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Personal Message", Description = "Personal message")]
        public string PersonalMessage { get; set; }
        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reference Id", Description = "Reference Id")]
        public string ReferenceId { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Created At", Description = "Created at (date-time)")]
        public DateTime? CreatedAt { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Updated At", Description = "Updated at (date-time)")]
        public DateTime? UpdatedAt { get; set; }

        /// <summary>
        /// Cased differently from Employment.CompanyID, so name-based matching between the two
        /// classes must allow for it.
        /// </summary>
        public string CompanyId { get; set; }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Is In Pro", Description = "Person exists in TALMENEX Pro")]
        public bool IsInPro { get { return ExternalUserId == null ? false : true; } }

        [Target.Selectable]
        [System.ComponentModel.DataAnnotations.Display(Name = "Is Not In Pro", Description = "Person does not exist in TALMENEX Pro")]
        public bool IsNotInPro { get { return IsInPro == true ? false : true; } }
    }
}
