using RenreLin.Models.Target;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Ready {

    /// <summary>
    /// Employee Company Model from TALMENEX
    /// </summary>
    public class Company: ICompany {

        /// <summary>
        /// Employee ID
        /// </summary>
        [Display(Name = "Employee ID", Description = "Employee ID")]
        public string EmployeeId { get; set; }

        /// <summary>
        /// Company Id
        /// </summary>
        public string companyId { get; set; }

        /// <summary>
        /// Company Code
        /// </summary>
        [Explorable(60, 100)]
        [Selectable]
        [Display(Name = "Company Code", Description = "Company code")]
        public string CompanyCode { get; set; }

        /// <summary>
        /// Company Name
        /// </summary>
        [Explorable(61, 150)]
        [Selectable]
        [Display(Name = "Company Name", Description = "Company name")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Company Address 1
        /// </summary>
        [Selectable]
        [Display(Name = "Company Address 1", Description = "Company address 1")]
        public string CompanyAddress1 { get; set; }

        /// <summary>
        /// Company Address 2
        /// </summary>
        [Selectable]
        [Display(Name = "Company Address 2", Description = "Company address 2")]
        public string CompanyAddress2 { get; set; }

        /// <summary>
        /// Company City
        /// </summary>
        [Explorable(62, 100)]
        [Selectable]
        [Display(Name = "Company City", Description = "Company address city")]
        public string CompanyCity { get; set; }

        /// <summary>
        /// Company State
        /// </summary>
        [Explorable(63, 80)]
        [Selectable]
        [Display(Name = "Company State", Description = "Company address state")]
        public string CompanyState { get; set; }

        /// <summary>
        /// Company Zip Code
        /// </summary>
        [Selectable]
        [Display(Name = "Company Zip Code", Description = "Company address zip code")]
        public string CompanyZipCode { get; set; }
    }

}
