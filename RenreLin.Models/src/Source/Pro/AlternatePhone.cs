/*
 * Flattens an employee's alternate phones into one object with five parallel groups of seven
 * properties each: cellular, work, fax, home and none. Every group has an employee ID, number,
 * country code, country prefix, type code, extension and private flag. The Display attributes give
 * each property a label, and the descriptions tag the group with the code in parentheses. Every
 * property except the employee IDs also carries Selectable, which splits the thirty-five
 * properties into thirty marked and five unmarked.
 */
using RenreLin.Models.Target;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Pro
{
    public class AlternatePhone
    {
        /// <summary>
        /// Each employee ID property has a Display name but no Description and no Selectable
        /// attribute, unlike the six phone fields that follow it in its group.
        /// </summary>
        [Display(Name = "Cellular Employee ID")]
        public string CellularEmployeeId { get; set; }
        [Selectable]
        [Display(Name = "Cellular Phone Number", Description = "Cellular phone number (CEL)")]
        public string CellularPhoneNumber { get; set; }
        [Selectable]
        [Display(Name = "Cellular Phone Country Code", Description = "Cellular phone country code (CEL)")]
        public string CellularPhoneCountryCode { get; set; }
        [Selectable]
        [Display(Name = "Cellular Phone Country Prefix", Description = "Cellular phone country prefix (CEL)")]
        public string CellularPhoneCountryPrefix { get; set; }
        [Selectable]
        [Display(Name = "Cellular Phone Type Code", Description = "Cellular phone type code (CEL)")]
        public string CellularPhoneTypeCode { get; set; }
        /// <summary>
        /// Extensions are dynamic, so a value of any type can be stored. Member access on them is
        /// bound at run time rather than checked by the compiler.
        /// </summary>
        [Selectable]
        [Display(Name = "Cellular Phone Extension", Description = "Cellular Phone extension (CEL)")]
        public dynamic CellularPhoneExtension { get; set; }
        /// <summary>
        /// As a non-nullable bool, the private flag reads false whenever nothing has been assigned,
        /// so an unset flag and an explicit false cannot be told apart.
        /// </summary>
        [Selectable]
        [Display(Name = "Cellular Phone is Private", Description = "Cellular phone is private (CEL)")]
        public bool CellularPhoneIsPrivate { get; set; }
        /// <summary>
        /// The work group repeats the cellular layout field for field; only the property names and
        /// the WRK tag in the descriptions differ.
        /// </summary>
        [Display(Name = "Work Employee ID")]
        public string WorkEmployeeId { get; set; }
        [Selectable]
        [Display(Name = "Work Phone Number", Description = "Work phone number (WRK)")]
        public string WorkPhoneNumber { get; set; }
        [Selectable]
        [Display(Name = "Work Phone Country Code", Description = "Work phone country code (WRK)")]
        public string WorkPhoneCountryCode { get; set; }
        [Selectable]
        [Display(Name = "Work Phone Country Prefix", Description = "Work phone country prefix (WRK)")]
        public string WorkPhoneCountryPrefix { get; set; }
        [Selectable]
        [Display(Name = "Work Phone Type Code", Description = "Work phone type code (WRK)")]
        public string WorkPhoneTypeCode { get; set; }
        [Selectable]
        [Display(Name = "Work Phone Extension", Description = "Work phone extension (WRK)")]
        public dynamic WorkPhoneExtension { get; set; }
        [Selectable]
        [Display(Name = "Work Phone is Private", Description = "Work phone is private (WRK)")]
        public bool WorkPhoneIsPrivate { get; set; }
        /// <summary>
        /// The fax group keeps the same seven-field layout, but its number property is named
        /// FaxPhoneNumber while its display name is Fax Number.
        /// </summary>
        [Display(Name = "Fax Employee ID")]
        public string FaxEmployeeId { get; set; }
        [Selectable]
        [Display(Name = "Fax Number", Description = "Fax number (FAX)")]
        public string FaxPhoneNumber { get; set; }
        [Selectable]
        [Display(Name = "Fax Country Code", Description = "Fax country code (FAX)")]
        public string FaxPhoneCountryCode { get; set; }
        [Selectable]
        [Display(Name = "Fax Country Prefix", Description = "Fax contry prefix (FAX)")]
        public string FaxPhoneCountryPrefix { get; set; }
        [Selectable]
        [Display(Name = "Fax Type Code", Description = "Fax type code (FAX)")]
        public string FaxPhoneTypeCode { get; set; }
        [Selectable]
        [Display(Name = "Fax Extension", Description = "Fax extension (FAX)")]
        public dynamic FaxPhoneExtension { get; set; }
        [Selectable]
        [Display(Name = "Fax is Private", Description = "Fax is private (FAX)")]
        public bool FaxPhoneIsPrivate { get; set; }
        /// <summary>
        /// The home group mirrors the others, with HOM as the tag in each description.
        /// </summary>
        [Display(Name = "Home Employee ID")]
        public string HomeEmployeeId { get; set; }
        [Selectable]
        [Display(Name = "Home Phone Number", Description = "Home phone number (HOM)")]
        public string HomePhoneNumber { get; set; }
        [Selectable]
        [Display(Name = "Home Phone Country Code", Description = "Home phone country code (HOM)")]
        public string HomePhoneCountryCode { get; set; }
        [Selectable]
        [Display(Name = "Home Phone Country Prefix", Description = "Home phone country prefix (HOM)")]
        public string HomePhoneCountryPrefix { get; set; }
        [Selectable]
        [Display(Name = "Home Phone Type Code", Description = "Home phone type code (HOM)")]
        public string HomePhoneTypeCode { get; set; }
        [Selectable]
        [Display(Name = "Home Phone Extension", Description = "Home phone extension (HOM)")]
        public dynamic HomePhoneExtension { get; set; }
        [Selectable]
        [Display(Name = "Home Phone is Private", Description = "Home phone is private (HOM)")]
        public bool HomePhoneIsPrivate { get; set; }
        /// <summary>
        /// The None group keeps the same seven fields, but its descriptions carry the single-letter
        /// Z tag instead of a three-letter one.
        /// </summary>
        [Display(Name = "None Employee ID")]
        public string NoneEmployeeId { get; set; }
        [Selectable]
        [Display(Name = "None Phone Number", Description = "None phone number (Z)")]
        public string NonePhoneNumber { get; set; }
        [Selectable]
        [Display(Name = "None Phone Country Code", Description = "None phone country code (Z)")]
        public string NonePhoneCountryCode { get; set; }
        [Selectable]
        [Display(Name = "None Phone Country Prefix", Description = "None phone country prefix (Z)")]
        public string NonePhoneCountryPrefix { get; set; }
        [Selectable]
        [Display(Name = "None Phone Type Code", Description = "None phone type code (Z)")]
        public string NonePhoneTypeCode { get; set; }
        /// <summary>
        /// As with the other extensions, the dynamic type lets a null, a number or a string sit
        /// here alike.
        /// </summary>
        [Selectable]
        [Display(Name = "None Phone Extension", Description = "None phone extension (Z)")]
        public dynamic NonePhoneExtension { get; set; }
        [Selectable]
        [Display(Name = "None Phone is Private", Description = "None phone is private (Z)")]
        public bool NonePhoneIsPrivate { get; set; }
    }
}
