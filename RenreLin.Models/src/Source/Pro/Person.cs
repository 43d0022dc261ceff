/*
 * Holds one person's record as a flat set of properties: names, contact and address details, birth
 * data, COBRA, I-9, military, health and user-defined fields. Every public property carries
 * Selectable and a Display name and description, and six also carry Explorable. Most are plain
 * auto-properties with no checks. A few read-only properties compute their values from stored ones
 * on each read: initials, the preferred-name fallback, the alternate-email alias, age and the
 * birth date parts. Because nothing is cached, a change to FirstName, MiddleName, LastName,
 * DateOfBirth or EmailAddressAlternate shows up at once in the values derived from it, whatever
 * order the properties are set in.
 */
using System;

using RenreLin.Models.Target;

namespace RenreLin.Models.Source.Pro
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Implements IPerson. Apart from the derived getters listed in the overview, the class stores
    /// exactly what is assigned and does no validation, trimming or formatting.
    /// </summary>
    public class Person : IPerson
    {
        /// <summary>
        /// Backing field for PreferredName. It holds only the value that was assigned, while the
        /// getter substitutes FirstName when the field is null or empty. Reading PreferredName
        /// therefore cannot show whether a preferred name was ever set.
        /// </summary>
        private string preferredName;

        [Selectable]
        [Display(Name = "Additional Name 1", Description = "Additional name 1")]
        public string AdditionalName1 { get; set; }

        [Selectable]
        [Display(Name = "Additional Name 2", Description = "Additional name 2")]
        public string AdditionalName2 { get; set; }

        [Selectable]
        [Display(Name = "Address ID", Description = "A link to the Addresses table")]
        public string AddressId { get; set; }

        /// <summary>
        /// This yes/no-style value is a string, while flags such as IsDisabled and IsSmoker are
        /// bools. Callers must handle both forms: a string may be null, a bool reads false when
        /// unset.
        /// </summary>
        [Selectable]
        [Display(Name = "Address is on Tax Boundary", Description = "Is the address on a tax boundary")]
        public string AddressIsOnTaxBoundary { get; set; }

        /// <summary>
        /// A non-nullable double, so an unset latitude reads as 0. The nullable DateTime properties
        /// below read as null when unset instead.
        /// </summary>
        [Selectable]
        [Display(Name = "Address Latitude", Description = "The home address address latitude")]
        public double AddressLatitude { get; set; }

        [Selectable]
        [Display(Name = "COBRA Export", Description = "COBRA Export")]
        public string CobraExport { get; set; }

        [Selectable]
        [Display(Name = "COBRA is Active", Description = "COBRA is active")]
        public string CobraIsActive { get; set; }

        [Selectable]
        [Display(Name = "COBRA Reason", Description = "COBRA Reason")]
        public string CobraReason { get; set; }

        [Selectable]
        [Display(Name = "COBRA Status", Description = "COBRA status")]
        public string CobraStatus { get; set; }

        [Selectable]
        [Display(Name = "COBRA Status Date", Description = "COBRA effective date")]
        public DateTime? CobraStatusDate { get; set; }

        [Selectable]
        [Display(Name = "Community Broadcast SMS Code", Description = "Community broadcast SMS code")]
        public string CommunityBroadcastSmsCode { get; set; }

        /// <summary>
        /// This property and ConsentElectronicW2pr share the same Description text, so only their
        /// Display Name tells them apart in the metadata.
        /// </summary>
        [Selectable]
        [Display(Name = "Consent Electronic W-2", Description = "Electronic W-2 indicator")]
        public string ConsentElectronicW2 { get; set; }

        [Selectable]
        [Display(Name = "Consent Electronic W-2 pr", Description = "Electronic W-2 indicator")]
        public string ConsentElectronicW2pr { get; set; }

        [Selectable]
        [Display(Name = "Date Deceased", Description = "Deceased date")]
        public DateTime? DateDeceased { get; set; }

        [Selectable]
        [Display(Name = "Date of COBRA Event", Description = "COBRA event date")]
        public DateTime? DateOfCobraEvent { get; set; }

        [Selectable]
        [Display(Name = "Date of COBRA Export", Description = "COBRA export date")]
        public DateTime? DateOfCobraExport { get; set; }

        [Selectable]
        [Display(Name = "Date of COBRA Letter", Description = "COBRA letter date")]
        public DateTime? DateOfCOBRALetter { get; set; }

        [Selectable]
        [Display(Name = "Date of I-9 Expiration", Description = "I-9 expiration date")]
        public DateTime? DateOfI9Expiration { get; set; }

        [Selectable]
        [Display(Name = "Date Time Changed", Description = "When the person record (EmpPers) was last changed")]
        public DateTime? DatetimeChanged { get; set; }

        [Selectable]
        [Display(Name = "Date Time Created", Description = "When the person record (EmpPers) was created")]
        public DateTime? DatetimeCreated { get; set; }

        [Selectable]
        [Display(Name = "Disability Type", Description = "Disability type")]
        public string DisabilityType { get; set; }

        [Selectable]
        [Display(Name = "Ethnic Description", Description = "Ethnicity description")]
        public string EthnicDescription { get; set; }

        [Selectable]
        [Display(Name = "Former Name", Description = "Maiden or former name")]
        public string FormerName { get; set; }

        [Selectable]
        [Display(Name = "Health Blood Type", Description = "Health blood type")]
        public string HealthBloodType { get; set; }

        [Selectable]
        [Display(Name = "Health Eyes", Description = "Eye color")]
        public string HealthEyes { get; set; }

        [Selectable]
        [Display(Name = "Health Hair", Description = "Hair color")]
        public string HealthHair { get; set; }

        /// <summary>
        /// Height is split across two string properties rather than one number. Nothing here
        /// combines them or checks that they hold digits.
        /// </summary>
        [Selectable]
        [Display(Name = "Health Height Feet", Description = "Height in feet")]
        public string HealthHeightFeet { get; set; }

        [Selectable]
        [Display(Name = "Health Height Inches", Description = "Height in inches")]
        public string HealthHeightInches { get; set; }

        [Selectable]
        [Display(Name = "Health Last Donate Date", Description = "Last blood donation date")]
        public DateTime? HealthLastDonateDate { get; set; }

        /// <summary>
        /// Non-nullable like AddressLatitude, so a missing weight reads as 0, unlike the nullable
        /// dates around it.
        /// </summary>
        [Selectable]
        [Display(Name = "Health Weight", Description = "Weight")]
        public double HealthWeight { get; set; }

        [Selectable]
        [Display(Name = "I-9 Alien Number", Description = "I-9 alien number")]
        public string i9AlienNumber { get; set; }

        [Selectable]
        [Display(Name = "I-9 A Document", Description = "I-9 document A")]
        public string i9DocA { get; set; }

        /// <summary>
        /// Attributes are listed in a different order here than on the neighbouring properties.
        /// Attribute order on a member carries no meaning in C#, so the metadata is the same as
        /// elsewhere.
        /// </summary>
        [Display(Name = "I-9 B Document", Description = "I-9 document B")]
        [Selectable]
        public string i9DocB { get; set; }

        [Selectable]
        [Display(Name = "I-9 C Document", Description = "I-9 document C")]
        public string i9DocC { get; set; }

        [Selectable]
        [Display(Name = "I-9 Verified", Description = "I-9 verified")]
        public string i9Verified { get; set; }

        [Selectable]
        [Display(Name = "I-9 Visa Type", Description = "I-9 foreign employee visa type")]
        public string i9VisaType { get; set; }

        [Selectable]
        [Display(Name = "I-9 Work Authorization", Description = "I-9 work authorization")]
        public string i9WorkAuth { get; set; }

        /// <summary>
        /// Unset bool flags read false, so "no" and "not recorded" look identical. IsSmoker's
        /// description mentions Y/N, but the stored type is bool.
        /// </summary>
        [Selectable]
        [Display(Name = "Is Disabled", Description = "Employee disability")]
        public bool IsDisabled { get; set; }

        [Selectable]
        [Display(Name = "Is Multi Pay Group", Description = "Is multi pay group")]
        public bool IsMultiPayGroup { get; set; }

        [Selectable]
        [Display(Name = "Is Smoker", Description = "Employee is smoker (Y/N)")]
        public bool IsSmoker { get; set; }

        [Selectable]
        [Display(Name = "Military Service", Description = "Military service background")]
        public bool MilitaryService { get; set; }

        [Selectable]
        [Display(Name = "Military Branch Served", Description = "Military branch of service")]
        public string MilitaryBranchServed { get; set; }

        [Selectable]
        [Display(Name = "Military Era", Description = "Military era")]
        public string MilitaryEra { get; set; }

        /// <summary>
        /// Unlike MilitaryService, which is a bool, the military veteran flags in this group are
        /// strings.
        /// </summary>
        [Selectable]
        [Display(Name = "Military is Disabled Vet", Description = "Employee is a military disabled vet")]
        public string MilitaryIsDisabledVet { get; set; }

        [Selectable]
        [Display(Name = "Military is Other Eligible Vet", Description = "Employee is a military vet, has status as Other Eligile Veteran (Y/N)")]
        public string MilitaryIsOthEligVet { get; set; }

        [Selectable]
        [Display(Name = "Military is Other Eligible Vet Basis", Description = "Source for employee who has status as Other Eligible Veteran")]
        public string MilitaryIsOthEligVetBasis { get; set; }

        [Selectable]
        [Display(Name = "Military is Active Wartime Vet", Description = "Employee is active military wartime vet")]
        public string MilitaryIsActiveWartimeVet { get; set; }

        [Selectable]
        [Display(Name = "Previous SSN", Description = "Previous or old Social Security Number (SSN)")]
        public string PreviousSSN { get; set; }

        [Selectable]
        [Display(Name = "Origin Country", Description = "Nationality")]
        public string OriginCountry { get; set; }

        [Selectable]
        [Display(Name = "Origin Location", Description = "Location of origin")]
        public string OriginLocation { get; set; }

        /// <summary>
        /// Stored independently of DateDeceased. Nothing in this class keeps the flag and the date
        /// consistent with each other.
        /// </summary>
        [Selectable]
        [Display(Name = "W-2 is Deceased", Description = "W-2 is deceased")]
        public bool W2IsDeceased { get; set; }

        [Selectable]
        [Display(Name = "COBRA Notes", Description = "COBRA notes field")]
        public string COBRANotes { get; set; }

        [Selectable]
        [Display(Name = "Address SMS", Description = "Wireless address")]
        public string AddressSms { get; set; }

        [Selectable]
        [Display(Name = "Military Separation Date", Description = "Military separation date")]
        public DateTime? MilitarySeparationDate { get; set; }

        /// <summary>
        /// Only a flag. HomePhone is returned unchanged whatever this holds.
        /// </summary>
        [Selectable]
        [Display(Name = "Home Phone is Private", Description = "Home phone is private")]        
        public bool HomePhoneIsPrivate { get; set; }

        [Selectable]
        [Display(Name = "SMS Approvals", Description = "Wireless workflow approval notification")]
        public bool SmsApprovals { get; set; }

        [Selectable]
        [Display(Name = "SMS Pay Notification", Description = "Wireless pay notification")]
        public bool SmsPayNotification { get; set; }

        /// <summary>
        /// Shares its Description with DateOfI9Expiration, so only the Display Name separates the
        /// two in the metadata.
        /// </summary>
        [Selectable]
        [Display(Name = "I-9 Visa Expiration Date", Description = "I-9 expiration date")]
        public DateTime? i9VisaExpirationDate { get; set; }

        [Selectable]
        [Display(Name = "Military is Medal Vet", Description = "Employee is military armed forces service medal vet")]
        public string MilitaryIsMedalVet { get; set; }

        [Selectable]
        [Display(Name = "Last Name Not the Same as SS Card", Description = "Last Name is not the same as on social security card (SSN)")]
        public string LastNameNotSameAsSSCard { get; set; }

        [Selectable]
        [Display(Name = "Check Cashing Institution Code", Description = "Check cashing institution code")]
        public string ChkCashingInstCode { get; set; }

        [Selectable]
        [Display(Name = "Nationality 1", Description = "Nationality 1")]
        public string Nationality1 { get; set; }

        [Selectable]
        [Display(Name = "Nationality 2", Description = "Nationality 2")]
        public string Nationality2 { get; set; }

        [Selectable]
        [Display(Name = "Nationality 3", Description = "Nationality 3")]
        public string Nationality3 { get; set; }

        [Selectable]
        [Display(Name = "Person ID", Description = "Person ID")]
        public string PersonId { get; set; }

        [Selectable]
        [Display(Name = "Employee Id", Description = "Employee Id")]
        public string EmployeeId { get; set; }

        [Selectable]
        [Display(Name = "Company ID", Description = "Company ID")]
        public string CompanyId { get; set; }

        [Selectable]
        [Display(Name = "Username", Description = "Employee user name")]
        public string UserName { get; set; }

        /// <summary>
        /// The six Explorable properties use distinct first arguments: FirstName 1, LastName 2,
        /// PreferredName 3, MiddleName 4, EmailAddress 20 and AlternateEmailAddress 21. The second
        /// argument is 120 on every one.
        /// </summary>
        [Explorable(1, 120)]
        [Selectable]
        [Display(Name = "First Name", Description = "First name or given name")]
        public string FirstName { get; set; }

        /// <summary>
        /// Null, empty or whitespace-only names give an empty string, and the guard ensures
        /// Substring has at least one character to take. Otherwise the result is the raw first
        /// character, so " Ann" gives " " because the value is not trimmed.
        /// </summary>
        [Selectable]
        [Display(Name = "Initial of First Name", Description = "Initial of first name or given name")]
        public string InitialFirstName { get { return String.IsNullOrWhiteSpace(FirstName) ? string.Empty : FirstName.Substring(0, 1); } }

        [Explorable(4, 120)]
        [Selectable]
        [Display(Name = "Middle Name", Description = "Middle name")]
        public string MiddleName { get; set; }

        /// <summary>
        /// Same rule as InitialFirstName, applied to MiddleName.
        /// </summary>
        [Selectable]
        [Display(Name = "Initial of Middle Name", Description = "Initial of middle name")]
        public string InitialMiddleName { get { return String.IsNullOrWhiteSpace(MiddleName) ? string.Empty : MiddleName.Substring(0, 1); } }

        [Explorable(2, 120)]
        [Selectable]
        [Display(Name = "Last Name", Description = "Last name, surname, or family name")]
        public string LastName { get; set; }

        /// <summary>
        /// Same rule as InitialFirstName, applied to LastName.
        /// </summary>
        [Selectable]
        [Display(Name = "Initial of Last Name", Description = "Initial of last name, surname, or family name")]
        public string InitialLastName { get { return String.IsNullOrWhiteSpace(LastName) ? string.Empty : LastName.Substring(0, 1); } }

        [Explorable(3, 120)]
        [Selectable]
        [Display(Name = "Preferred Name", Description = "Preferred name")]
        public string PreferredName
        {
            // Uses IsNullOrEmpty, not IsNullOrWhiteSpace. An assigned value of "  " is returned as
            // it is rather than falling back to FirstName.
            get
            {
                if (String.IsNullOrEmpty(preferredName))
                {
                    // If FirstName is also unset, this returns null.
                    return FirstName;
                }
                else
                {
                    return preferredName;
                }
            }
            set
            {
                // Stored without trimming. Assigning null or an empty string restores the
                // FirstName fallback.
                preferredName = value;
            }
        }

        /// <summary>
        /// Reads through PreferredName, so it gets the fallback too. With no preferred name and
        /// FirstName "Ann", it gives "A". If the preferred name was set to "  ", the getter returns
        /// "  ", the whitespace check matches, and the result is empty even though FirstName is
        /// "Ann".
        /// </summary>
        [Selectable]
        [Display(Name = "Initial of Preferred Name", Description = "Initial of preferred name")]
        public string InitialPreferredName { get { return String.IsNullOrWhiteSpace(PreferredName) ? string.Empty : PreferredName.Substring(0, 1); } }

        [Selectable]
        [Display(Name = "Name Prefix Code", Description = "Name prefix (Mr, Mrs, etc)")]
        public string NamePrefixCode { get; set; }

        [Selectable]
        [Display(Name = "Name Suffix Code", Description = "Name suffix ( Jr. Sr. etc)")]
        public string NameSuffixCode { get; set; }

        [Explorable(20, 120)]
        [Selectable]
        [Display(Name = "Email Address", Description = "E-mail address (usually their work e-mail address, if they have one)")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// The settable store for the alternate address. AlternateEmailAddress below only reads it
        /// back, so assignments must go here.
        /// </summary>
        [Selectable]
        [Display(Name = "Email Address Alternate", Description = "Employee alternate e-mail address (usually a personal address)")]
        public string EmailAddressAlternate { get; set; }

        /// <summary>
        /// A read-only alias of EmailAddressAlternate under a second name. Only this alias is
        /// marked Explorable; the settable property is not.
        /// </summary>
        [Explorable(21, 120)]
        [Selectable]
        [Display(Name = "Alternate Email Address", Description = "Employee alternate e-mail address (usually a personal address)")]
        public string AlternateEmailAddress
        {
            get { return EmailAddressAlternate; }
        }

        [Selectable]
        [Display(Name = "Home Phone", Description = "Home phone number")]
        public string HomePhone { get; set; }

        [Selectable]
        [Display(Name = "Home Phone Country", Description = "Home phone number country code")]
        public string HomePhoneCountry { get; set; }

        [Selectable]
        [Display(Name = "Address Line 1", Description = "Home address line 1")]
        public string AddressLine1 { get; set; }

        [Selectable]
        [Display(Name = "Address Line 2", Description = "Home address line 2")]
        public string AddressLine2 { get; set; }

        [Selectable]
        [Display(Name = "Address Line 3", Description = "Home address line 3")]
        public string AddressLine3 { get; set; }

        [Selectable]
        [Display(Name = "Address Line 4", Description = "Home address line 4")]
        public string AddressLine4 { get; set; }

        [Selectable]
        [Display(Name = "Address City", Description = "Home address city")]
        public string AddressCity { get; set; }

        [Selectable]
        [Display(Name = "Address State", Description = "Home address state for USA, home address province for Canada")]
        public string AddressState { get; set; }

        [Selectable]
        [Display(Name = "Address Zip Code", Description = "Home address zip code for USA, home address postal code for Canada and other countries")]
        public string AddressZipCode { get; set; }

        [Selectable]
        [Display(Name = "Address Country", Description = "Home address country code")]
        public string AddressCountry { get; set; }

        [Selectable]
        [Display(Name = "Address County", Description = "Home address county")]
        public string AddressCounty { get; set; }

        [Selectable]
        [Display(Name = "Date of Birth", Description = "Date of birth (DOB)")]
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Derived on every read from DateOfBirth and the current local time, so the value can
        /// change between reads without any assignment.
        /// </summary>
        [Selectable]
        [Display(Name = "Age", Description = "Age")]
        public int? Age
        {
            get
            {
                // Without a birth date, there is no age and null is returned.
                if (DateOfBirth.HasValue)
                {
                    var age = 0;
                    // Calculates employee's age - rounded down to whole number
                    age = DateTime.Now.Year - DateOfBirth.Value.Year;
                    // The birthday counts as passed once the current month is later, or the month
                    // is the same and the day is equal or later. Example: birth on 15 August,
                    // birth year 34 years before the current year, checked on 14 August: months
                    // are equal and 14 < 15, so the result is 33. For a 29 February birth in a
                    // non-leap year, 28 February still subtracts, and 1 March does not.
                    if (DateTime.Now.Month < DateOfBirth.Value.Month || (DateTime.Now.Month == DateOfBirth.Value.Month && DateTime.Now.Day < DateOfBirth.Value.Day))
                        age--;
                    // A birth date later than today yields 0 or a negative value here.
                    return age;
                }
                else
                {
                    return null;
                }
            }
        }

        [Selectable]
        [Display(Name = "Birth Year", Description = "Birth year")]
        public int? DateOfBirthYear
        {
            get
            {
                // The cast to int? gives the conditional's two branches a common type, because an
                // int and null alone have none. A missing DateOfBirth yields null, not 0.
                return DateOfBirth.HasValue ? (int?) DateOfBirth.Value.Year : null;
            }
        }

        [Selectable]
        [Display(Name = "Birth Month", Description = "Birth month")]
        public int? DateOfBirthMonth
        {
            get
            {
                // Ranges from 1 to 12 when DateOfBirth is set, and null otherwise.
                return DateOfBirth.HasValue ? (int?)DateOfBirth.Value.Month : null;
            }
        }

        [Selectable]
        [Display(Name = "Birth Day", Description = "Birth day")]
        public int? DateOfBirthDay
        {
            get
            {
                // The day of the month, from 1 to 31, when DateOfBirth is set, and null otherwise.
                return DateOfBirth.HasValue ? (int?)DateOfBirth.Value.Day : null;
            }
        }

        [Selectable]
        [Display(Name = "Gender", Description = "Gender")]
        public string Gender { get; set; }

        [Selectable]
        [Display(Name = "Ethnic ID/Code", Description = "Employee ethnicity code")]
        public string EthnicIDCode { get; set; }

        [Selectable]
        [Display(Name = "Marital Status Code", Description = "Marital status code")]
        public string MaritalStatusCode { get; set; }

        /// <summary>
        /// Returned as stored. This class applies no masking, whatever SSNIsSuppressed holds.
        /// </summary>
        [Selectable]
        [Display(Name = "SSN", Description = "Employee social security number (SSN)")]
        public string SSN { get; set; }

        [Selectable]
        [Display(Name = "National ID", Description = "International identification number")]
        public string NationalId { get; set; }

        [Selectable]
        [Display(Name = "National ID Country", Description = "National identification country")]
        public string NationalIdCountry { get; set; }

        [Selectable]
        [Display(Name = "SSN is Suppressed", Description = "Employee SSN is to be suppressed (Y/N)")]
        public bool SSNIsSuppressed { get; set; }

        /// <summary>
        /// The user-defined slots have fixed types: 01–02 string, 03–04 double?, 05–06 DateTime?,
        /// 07–09 string, 10–11 double?, 12–13 DateTime?, 14 string. A value must be written to a
        /// slot of the matching type.
        /// </summary>
        [Selectable]
        [Display(Name = "User Defined Field 01", Description = "Person User Defined Field 01")]
        public string UDField01 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 02", Description = "Person User Defined Field 02")]
        public string UDField02 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 03", Description = "Person User Defined Field 03")]
        public double? UDField03 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 04", Description = "Person User Defined Field 04")]
        public double? UDField04 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 05", Description = "Person User Defined Field 05")]
        public DateTime? UDField05 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 06", Description = "Person User Defined Field 06")]
        public DateTime? UDField06 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 07", Description = "Person User Defined Field 07")]
        public string UDField07 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 08", Description = "Person User Defined Field 08")]
        public string UDField08 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 09", Description = "Person User Defined Field 09")]
        public string UDField09 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 10", Description = "Person User Defined Field 10")]
        public double? UDField10 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 11", Description = "Person User Defined Field 11")]
        public double? UDField11 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 12", Description = "Person User Defined Field 12")]
        public DateTime? UDField12 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 13", Description = "Person User Defined Field 13")]
        public DateTime? UDField13 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 14", Description = "Person User Defined Field 14")]
        public string UDField14 { get; set; }

    }
}
