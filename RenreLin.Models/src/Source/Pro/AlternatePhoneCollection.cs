/*
 * Flattens one employee's alternate phone entries into flat, per-type properties: cellular
 * ("CEL"), work ("WRK"), fax ("FAX"), home ("HOM") and "Z". Each getter rescans the collection on
 * every read and takes the first entry whose EmployeeId matches the collection's own and whose
 * PhoneTypeCode equals that literal, using case-sensitive ordinal string equality. The ?. makes a
 * missing entry yield null, so bool? and string results stay null rather than throwing. If two
 * entries share a type code, only the first in enumeration order is reported. The five EmployeeId
 * properties carry Display but not Selectable.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using RenreLin.Models.Target;

namespace RenreLin.Models.Source.Pro
{
    /// <summary>
    /// Collection of alternate phone attributes that uses the <see cref="AlternatePhoneAPI"/> class
    /// </summary>
    public class AlternatePhoneCollection : EmployeeCollection<AlternatePhoneAPI>
    {
        /// <summary>
        /// Hands employeeId to the base constructor and adds no state of its own. Every property
        /// below compares entries against the base class's EmployeeId, so entries for another
        /// employee are ignored. For example, a "WRK" entry whose EmployeeId differs from the
        /// collection's leaves WorkPhoneNumber and the other "WRK" properties null. A matching
        /// "CEL" entry whose PhoneExtension is 42 gives CellularPhoneExtension the string "42",
        /// because the extension is passed through ToString rather than returned as stored.
        /// </summary>
        public AlternatePhoneCollection(string employeeId) : base(employeeId) { }

        /// <summary>
        /// Cellular Employee ID
        /// </summary>
        [Display(Name = "Cellular Employee ID")]
        public string CellularEmployeeId => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "CEL").Value?.EmployeeId;

        /// <summary>
        /// Cellular phone number
        /// </summary>
        [Display(Name = "Cellular Phone Number",
            Description = "Cellular phone number (CEL)")]
        [Selectable]
        public string CellularPhoneNumber => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "CEL").Value?.PhoneNumber;

        /// <summary>
        /// Cellular phone country code
        /// </summary>
        [Display(Name = "Cellular Phone Country Code",
            Description = "Cellular phone country code (CEL)")]
        [Selectable]
        public string CellularPhoneCountryCode => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "CEL").Value?.PhoneCountryCode;

        /// <summary>
        /// Cellular phone country prefix
        /// </summary>
        [Display(Name = "Cellular Phone Country Prefix",
            Description = "Cellular phone country prefix (CEL)")]
        [Selectable]
        public string CellularPhoneCountryPrefix => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "CEL").Value?.PhoneCountryPrefix;

        /// <summary>
        /// Cellular phone type code
        /// </summary>
        [Display(Name = "Cellular Phone Type Code",
            Description = "Cellular phone type code (CEL)")]
        [Selectable]
        public string CellularPhoneTypeCode => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "CEL").Value?.PhoneTypeCode;

        /// <summary>
        /// Cellular Phone extension
        /// </summary>
        [Display(Name = "Cellular Phone Extension",
            Description = "Cellular Phone extension (CEL)")]
        [Selectable]
        public string CellularPhoneExtension => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "CEL").Value?.PhoneExtension?.ToString();

        /// <summary>
        /// Cellular phone is private
        /// </summary>
        [Display(Name = "Cellular Phone is Private",
            Description = "Cellular phone is private (CEL)")]
        [Selectable]
        public bool? CellularPhoneIsPrivate => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "CEL").Value?.PhoneIsPrivate;

        /// <summary>
        /// Work Employee ID
        /// </summary>
        [Display(Name = "Work Employee ID")]
        public string WorkEmployeeId => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "WRK").Value?.EmployeeId;

        /// <summary>
        /// Work phone number
        /// </summary>
        [Display(Name = "Work Phone Number",
            Description = "Work phone number (WRK)")]
        [Selectable]
        public string WorkPhoneNumber => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "WRK").Value?.PhoneNumber;

        /// <summary>
        /// Work phone country code
        /// </summary>
        [Display(Name = "Work Phone Country Code",
            Description = "Work phone country code (WRK)")]
        [Selectable]
        public string WorkPhoneCountryCode => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "WRK").Value?.PhoneCountryCode;

        /// <summary>
        /// Work phone country prefix
        /// </summary>
        [Display(Name = "Work Phone Country Prefix",
            Description = "Work phone country prefix (WRK)")]
        [Selectable]
        public string WorkPhoneCountryPrefix => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "WRK").Value?.PhoneCountryPrefix;

        /// <summary>
        /// Work phone type code
        /// </summary>
        [Display(Name = "Work Phone Type Code",
            Description = "Work phone type code (WRK)")]
        [Selectable]
        public string WorkPhoneTypeCode => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "WRK").Value?.PhoneTypeCode;

        /// <summary>
        /// Work phone extension
        /// </summary>
        [Display(Name = "Work Phone Extension",
            Description = "Work phone extension (WRK)")]
        [Selectable]
        public string WorkPhoneExtension => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "WRK").Value?.PhoneExtension?.ToString();

        /// <summary>
        /// Work phone is private
        /// </summary>
        [Display(Name = "Work Phone is Private",
            Description = "Work phone is private (WRK)")]
        [Selectable]
        public bool? WorkPhoneIsPrivate => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "WRK").Value?.PhoneIsPrivate;

        /// <summary>
        /// Fax Employee ID
        /// </summary>
        [Display(Name = "Fax Employee ID")]
        public string FaxEmployeeId => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "FAX").Value?.EmployeeId;

        /// <summary>
        /// Fax phone number
        /// </summary>
        [Display(Name = "Fax Number",
            Description = "Fax number (FAX)")]
        [Selectable]
        public string FaxPhoneNumber => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "FAX").Value?.PhoneNumber;

        /// <summary>
        /// Fax phone country code
        /// </summary>
        [Display(Name = "Fax Country Code",
            Description = "Fax country code (FAX)")]
        [Selectable]
        public string FaxPhoneCountryCode => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "FAX").Value?.PhoneCountryCode;

        /// <summary>
        /// Fax phone country prefix
        /// </summary>
        [Display(Name = "Fax Country Prefix",
            Description = "Fax contry prefix (FAX)")]
        [Selectable]
        public string FaxPhoneCountryPrefix => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "FAX").Value?.PhoneCountryPrefix;

        /// <summary>
        /// Fax phone type code
        /// </summary>
        [Display(Name = "Fax Type Code",
            Description = "Fax type code (FAX)")]
        [Selectable]
        public string FaxPhoneTypeCode => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "FAX").Value?.PhoneTypeCode;

        /// <summary>
        /// Fax phone extension
        /// </summary>
        [Display(Name = "Fax Extension",
            Description = "Fax extension (FAX)")]
        [Selectable]
        public string FaxPhoneExtension => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "FAX").Value?.PhoneExtension?.ToString();

        /// <summary>
        /// Fax phone is private
        /// </summary>
        [Display(Name = "Fax is Private",
            Description = "Fax is private (FAX)")]
        [Selectable]
        public bool? FaxPhoneIsPrivate => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "FAX").Value?.PhoneIsPrivate;

        /// <summary>
        /// Home Employee ID
        /// </summary>
        [Display(Name = "Home Employee ID")]
        public string HomeEmployeeId => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "HOM").Value?.EmployeeId;

        /// <summary>
        /// Home phone number
        /// </summary>
        [Display(Name = "Home Phone Number",
            Description = "Home phone number (HOM)")]
        [Selectable]
        public string HomePhoneNumber => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "HOM").Value?.PhoneNumber;

        /// <summary>
        /// Home phone country code
        /// </summary>
        [Display(Name = "Home Phone Country Code",
            Description = "Home phone country code (HOM)")]
        [Selectable]
        public string HomePhoneCountryCode => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "HOM").Value?.PhoneCountryCode;

        /// <summary>
        /// Home phone country prefix
        /// </summary>
        [Display(Name = "Home Phone Country Prefix",
            Description = "Home phone country prefix (HOM)")]
        [Selectable]
        public string HomePhoneCountryPrefix => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "HOM").Value?.PhoneCountryPrefix;

        /// <summary>
        /// Home phone type code
        /// </summary>
        [Display(Name = "Home Phone Type Code",
            Description = "Home phone type code (HOM)")]
        [Selectable]
        public string HomePhoneTypeCode => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "HOM").Value?.PhoneTypeCode;

        /// <summary>
        /// Home phone extension
        /// </summary>
        [Display(Name = "Home Phone Extension",
            Description = "Home phone extension (HOM)")]
        [Selectable]
        public string HomePhoneExtension => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "HOM").Value?.PhoneExtension?.ToString();

        /// <summary>
        /// Home phone is private
        /// </summary>
        [Display(Name = "Home Phone is Private",
            Description = "Home phone is private (HOM)")]
        [Selectable]
        public bool? HomePhoneIsPrivate => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "HOM").Value?.PhoneIsPrivate;

        /// <summary>
        /// None Employee ID
        /// </summary>
        [Display(Name = "None Employee ID")]
        public string NoneEmployeeId => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "Z").Value?.EmployeeId;

        /// <summary>
        /// None phone number
        /// </summary>
        [Display(Name = "None Phone Number",
            Description = "None phone number (Z)")]
        [Selectable]
        public string NonePhoneNumber => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "Z").Value?.PhoneNumber;
        /// <summary>
        /// None phone country code
        /// </summary>
        [Display(Name = "None Phone Country Code",
            Description = "None phone country code (Z)")]
        [Selectable]
        public string NonePhoneCountryCode => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "Z").Value?.PhoneCountryCode;

        /// <summary>
        /// None phone country prefix
        /// </summary>
        [Display(Name = "None Phone Country Prefix",
            Description = "None phone country prefix (Z)")]
        [Selectable]
        public string NonePhoneCountryPrefix => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "Z").Value?.PhoneCountryPrefix;

        /// <summary>
        /// None phone type code
        /// </summary>
        [Display(Name = "None Phone Type Code",
            Description = "None phone type code (Z)")]
        [Selectable]
        public string NonePhoneTypeCode => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "Z").Value?.PhoneTypeCode;

        /// <summary>
        /// None phone extension
        /// </summary>
        [Display(Name = "None Phone Extension",
            Description = "None phone extension (Z)")]
        [Selectable]
        public string NonePhoneExtension => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "Z").Value?.PhoneExtension?.ToString();

        /// <summary>
        /// None phone is private
        /// </summary>
        [Display(Name = "None Phone is Private",
            Description = "None phone is private (Z)")]
        [Selectable]
        public bool? NonePhoneIsPrivate => this.FirstOrDefault(x => x.Value.EmployeeId == EmployeeId && x.Value.PhoneTypeCode == "Z").Value?.PhoneIsPrivate;
    }
}
