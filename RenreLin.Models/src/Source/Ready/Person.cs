using System;
using System.ComponentModel.DataAnnotations;
using RenreLin.Models.Target;

namespace RenreLin.Models.Source.Ready
{
    /// <summary>
    /// Target API employee/person information
    /// </summary>
    public class Person : IPerson
    {
        /// <summary>
        /// The e-mail address every person type offers; Ready's is the primary e-mail.
        /// </summary>
        string IPerson.EmailAddress { get => PrimaryEmail; set => PrimaryEmail = value; }

        /// <summary>
        /// This is the backing store for Nickname. It holds only what was set, and the getter adds
        /// the fallback to FirstName.
        /// </summary>
        private string nickname;

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Employee Id", Description = "Employee Id"), Selectable]
        public string EmployeeId { get; set; }

        /// <summary>
        /// Employee's company
        /// </summary>
        [Display(Name = "Company ID", Description = "Company ID")]
        public string CompanyId { get; set; }

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Username", Description = "Employee user name"), Selectable]
        public string UserName { get; set; }

        /// <summary>
        /// First name or given name
        /// </summary>
        [Display(Name = "First Name", Description = "First name or given name"), Explorable(1, 120), Selectable]
        public string FirstName { get; set; }

        /// <summary>
        /// Initial of first name, or given name. Returned empty if first name does not exist.
        /// </summary>
        [Display(Name = "Initial of First Name", Description = "Initial of first name or given name"), Selectable]
        public string InitialFirstName
        {
            // This is computed on every read from FirstName, so it always follows the current
            // first name and is never stored.
            get
            {
                // The whitespace check guards Substring, which would throw on an empty string.
                // Both null and blank names give an empty string.
                if (string.IsNullOrWhiteSpace(FirstName))
                {
                    return string.Empty;
                }
                else
                {
                    // This takes the first character as stored, with no trimming. For example,
                    // "Maria" gives "M".
                    return FirstName.Substring(0, 1);
                }
            }
        } // InitialFirstName

        /// <summary>
        /// This is the family for Westerners, Korean, Japanese, and Chinese, and ... See here for more: https://en.wikipedia.org/wiki/Family_name
        /// </summary>
        [Display(Name = "Last Name", Description = "Last name, surname, or family name"), Explorable(2, 120), Selectable]
        public string LastName { get; set; }

        /// <summary>
        /// Initial of last name, surname, or family name. Returned empty if last name does not exist
        /// </summary>
        [Display(Name = "Initial of Last Name", Description = "Initial of last name, surname, or family name"), Selectable]
        public string InitialLastName
        {
            // This mirrors InitialFirstName, computed from LastName on every read.
            get
            {
                // A null, empty or whitespace-only last name gives an empty string before
                // Substring can be reached.
                if (string.IsNullOrWhiteSpace(LastName))
                {
                    return string.Empty;
                }
                else
                {
                    // For example, "Nguyen" gives "N".
                    return LastName.Substring(0, 1);
                }
            }
        } // InitialLastName

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Home Phone", Description = "Home phone number"), Selectable]
        public string HomePhone { get; set; }

        /// <summary>
        /// Home address line 1
        /// </summary>
        [Display(Name = "Address Line 1", Description = "Home address line 1"), Selectable]
        public string AddressLine1 { get; set; }

        /// <summary>
        /// Home address line 2
        /// </summary>
        [Display(Name = "Address Line 2", Description = "Home address line 2"), Selectable]
        public string AddressLine2 { get; set; }

        /// <summary>
        /// Home address line 3
        /// </summary>
        [Display(Name = "Address Line 3", Description = "Home address line 3"), Selectable]
        public string AddressLine3 { get; set; }

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Address City", Description = "Home address city"), Selectable]
        public string AddressCity { get; set; }

        /// <summary>
        /// Code or abbreviation, not name such as VA, CA, ON, etc., never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Address State", Description = "Home address state for USA, home address province for Canada"), Selectable]
        public string AddressState { get; set; }

        /// <summary>
        /// Zip or postal code, never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Address Zip Code", Description = "Home address zip code for USA, home address postal code for Canada and other countries"), Selectable]
        public string AddressZipCode { get; set; }

        /// <summary>
        /// Code or abbreviation, never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Address Country", Description = "Home address country code"), Selectable]
        public string AddressCountry { get; set; }

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Address County", Description = "Home address county"), Selectable]
        public string AddressCounty { get; set; }

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "SSN", Description = "Employee social security number (SSN)"), Selectable]
        public string SSN { get; set; }

        /// <summary>
        /// Never null
        /// </summary>
        [Display(Name = "Account Id", Description = "Account Id"), Explorable(100, 100), Selectable]
        public string AccountId { get; set; }

        /// <summary>
        /// Display name
        /// </summary>
        [Display(Name = "Display Name", Description = "Display name"), Selectable]
        public string DisplayName { get; set; }

        /// <summary>
        /// Pronoun code or string, never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Preferred Pronoun", Description = "Preferred pronoun"), Selectable]
        public string PreferredPronoun { get; set; }

        /// <summary>
        /// Code or string, never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Primary Language", Description = "Primary language"), Selectable]
        public string PrimaryLanguage { get; set; }

        /// <summary>
        /// When employee was created
        /// </summary>
        [Display(Name = "Created", Description = "When the employee record was created"), Selectable]
        public DateTime? Created { get; set; }

        /// <summary>
        /// Never null
        /// </summary>
        [Display(Name = "Home Phone Code", Description = "Home phone code"), Selectable]
        public string HomePhoneCode { get; set; }

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Cell Phone", Description = "Cell phone"), Selectable]
        public string CellPhone { get; set; }

        /// <summary>
        /// Code, never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Cell Phone Code", Description = "Cell phone code"), Selectable]
        public string CellPhoneCode { get; set; }

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Work Phone", Description = "Work phone"), Selectable]
        public string WorkPhone { get; set; }

        /// <summary>
        /// Code, never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Work Phone Code", Description = "Work phone code"), Selectable]
        public string WorkPhoneCode { get; set; }

        /// <summary>
        /// Employee locked status
        /// </summary>
        [Display(Name = "Locked", Description = "Locked"), Selectable]
        public string Locked { get; set; }

        /// <summary>
        /// Known as, never null, string.empty if unknown. Default is first name
        /// </summary>
        [Display(Name = "Nickname", Description = "Nickname"), Explorable(3, 120), Selectable]
        public string Nickname
        {
            // The getter falls back to FirstName, so reading Nickname can return a value that was
            // never set on it.
            get
            {
                // Only null or empty counts as unset. A nickname made only of whitespace is
                // returned as it is and does not fall back.
                if (string.IsNullOrEmpty(nickname))
                {
                    // Whatever FirstName holds is returned, including null.
                    return FirstName;
                }
                else
                {
                    return nickname;
                }
            }
            // The setter stores the raw value. Setting null or an empty string brings back the
            // FirstName fallback on the next read.
            set
            {
                nickname = value;
            }
        }

        /// <summary>
        /// Generational designation, never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Employee Suffix", Description = "Employee suffix"), Selectable]
        public string EmployeeSuffix { get; set; }

        /// <summary>
        /// Single security profile character for employee, never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Security Profile", Description = "Security profile"), Selectable]
        public string SecurityProfile { get; set; }

        /// <summary>
        /// Employee's primary email address
        /// </summary>
        [Display(Name = "Primary Email", Description = "Primary email"), Explorable(10, 150), Selectable]
        public string PrimaryEmail { get; set; }

        /// <summary>
        /// Employee's secondary email address
        /// </summary>
        [Display(Name = "Secondary Email", Description = "Secondary email"), Explorable(11, 150), Selectable]
        public string SecondaryEmail { get; set; }

        /// <summary>
        /// Employee's personal email address
        /// </summary>
        [Display(Name = "Personal Email", Description = "Personal email"), Selectable]
        public string PersonalEmail { get; set; }

        /// <summary>
        /// Home address 1
        /// </summary>
        [Display(Name = "Address 1", Description = "Home address 1"), Selectable]
        public string Address1 { get; set; }

        /// <summary>
        /// Home address 2
        /// </summary>
        [Display(Name = "Address 2", Description = "Home address 2"), Selectable]
        public string Address2 { get; set; }

        /// <summary>
        /// Home address 3
        /// </summary>
        [Display(Name = "Address 3", Description = "Home address 3"), Selectable]
        public string Address3 { get; set; }

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "City", Description = "Home address city"), Selectable]
        public string City { get; set; }

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "State", Description = "Home address state"), Selectable]
        public string State { get; set; }

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Zip Code", Description = "Home address zip code"), Selectable]
        public string ZipCode { get; set; }

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "Country", Description = "Home address country"), Selectable]
        public string Country { get; set; }

        /// <summary>
        /// Never null, string.empty if unknown
        /// </summary>
        [Display(Name = "County", Description = "Home address county"), Selectable]
        public string County { get; set; }
    }
}
