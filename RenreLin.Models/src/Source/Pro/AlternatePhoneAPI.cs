/*
 * Carries one alternate phone record for an employee as plain settable properties, each tagged
 * with a Display name that gives the field a readable label.
 */
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Pro
{

    public class AlternatePhoneAPI 
    {
        [Display(Name = "Employee ID")]
        public string EmployeeId { get; set; }

        [Display(Name = "Phone Number")]
        public string PhoneNumber { get; set; }

        [Display(Name = "Phone Country Code")]
        public string PhoneCountryCode { get; set; }

        [Display(Name = "Phone Country Prefix")]
        public string PhoneCountryPrefix { get; set; }

        [Display(Name = "Phone Type Code")]
        public string PhoneTypeCode { get; set; }

        /// <summary>
        /// Typed as object rather than string, so any value, including null, can be stored here.
        /// </summary>
        [Display(Name = "Phone Extension")]
        public object PhoneExtension { get; set; }

        [Display(Name = "Phone is Private")]
        public bool PhoneIsPrivate { get; set; }

    }
}
