/*
 * Holds one company's record for the ICompany contract as settable properties, plus two read-only
 * labels built from them. Properties carrying the Selectable and Display attributes get a display
 * name and description, while the camelCase properties carry no attributes. The class has no
 * methods or validation, so every value is whatever the caller last assigned.
 */
using System.ComponentModel.DataAnnotations;
using RenreLin.Models.Target;

namespace RenreLin.Models.Source.Pro
{
    public class Company : ICompany
    {
        [Display(Name = "Employee ID", Description = "Employee ID")]
        public string EmployeeId { get; set; }

        /// <summary>
        /// The Selectable and Display pair recurs on each attributed property, so a new property
        /// meant to be listed the same way needs both attributes.
        /// </summary>
        [Selectable]
        [Display(Name = "Is Master Company", Description = "Is master company")]
        public bool IsMasterCompany { get; set; }
        public string masterCompanyId { get; set; }

        public string companyId { get; set; }

        [Selectable]
        [Display(Name = "Company Code", Description = "Company code")]
        public string CompanyCode { get; set; }
        public string companyDoingBusinessAsName { get; set; }
        public string companyGLSegment { get; set; }

        [Selectable]
        [Display(Name = "Company Name", Description = "Company name")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Computed on every read and has no setter. For example, CompanyCode "C01" and CompanyName
        /// "Main" give "C01 - Main". A null part becomes an empty string in C# concatenation, so a
        /// null code gives " - Main".
        /// </summary>
        public string CodeName { get => CompanyCode + " - " + CompanyName; }
        /// <summary>
        /// Built like CodeName but from companyId, so the two labels differ whenever the id and the
        /// code differ.
        /// </summary>
        public string IdName { get => companyId + " - " + CompanyName; }

        public string taxCalculationGroupId { get; set; }

        [Selectable]
        [Display(Name = "Company Address 1", Description = "Company address 1")]
        public string CompanyAddress1 { get; set; }

        [Selectable]
        [Display(Name = "Company Address 2", Description = "Company address 2")]
        public string CompanyAddress2 { get; set; }

        [Selectable]
        [Display(Name = "Company City", Description = "Company address city")]
        public string CompanyCity { get; set; }

        [Selectable]
        [Display(Name = "Company State", Description = "Company address state")]
        public string CompanyState { get; set; }

        [Selectable]
        [Display(Name = "Company Zip Code", Description = "Company address zip code")]
        public string CompanyZipCode { get; set; }

        [Selectable]
        [Display(Name = "Company Country", Description = "Company address country")]
        public string CompanyAddressCountry { get; set; }

        [Selectable]
        [Display(Name = "Company County", Description = "Company address county")]
        public string CompanyAddressCounty { get; set; }
        public string phoneNumber { get; set; }
        public string phoneNumberExtension { get; set; }
        public string federalTaxId { get; set; }
        /// <summary>
        /// Typed as object, so any value, including null, is accepted without a type check.
        /// </summary>
        public object otherFederalTaxId { get; set; }
        public object organizationLevel1Label { get; set; }
        public object organizationLevel2Label { get; set; }
        public object organizationLevel3Label { get; set; }
        public object organizationLevel4Label { get; set; }
        public string currencyCode { get; set; }
        public object dateOfBusinessClosure { get; set; }
        /// <summary>
        /// Not set in this class, so both flags stay false until assigned.
        /// </summary>
        public bool usePositionManagement { get; set; }
        public bool useMultipleJobGroups { get; set; }
        public string integrationRecordId { get; set; }
    }

}
