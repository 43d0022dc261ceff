/*
 * Holds one employee row of the Ready report as a flat set of string properties, one per report
 * column, with no behavior of its own. Every value, including dates, phone codes and the Locked
 * flag, stays as the raw cell text. Any parsing, and any handling of empty cells, is left to the
 * code that reads these properties.
 */
namespace RenreLin.Models.Source.Ready
{
    /// <summary>
    /// One row of the saved report (CSV) that the Ready API returns; CoreMap maps the headers.
    /// </summary>
    public class Core
    {
        public string EmployeeId { get; set; }
        public string AccountId { get; set; }
        /// <summary>
        /// Created and every Date* property are strings, not DateTime, so any cell text, blank
        /// included, fits when a row is read, and conversion happens later.
        /// </summary>
        public string Created { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string CellPhone { get; set; }
        /// <summary>
        /// Each phone number has its own code column beside it, so a number and its code have to be
        /// read together as a pair.
        /// </summary>
        public string CellPhoneCode { get; set; }
        public string HomePhone { get; set; }
        public string HomePhoneCode { get; set; }
        public string WorkPhone { get; set; }
        public string WorkPhoneCode { get; set; }
        public string PrimaryEmail { get; set; }
        public string SecondaryEmail { get; set; }
        public string PersonalEmail { get; set; }
        public string SSN { get; set; }
        public string UserName { get; set; }
        public string PreferredPronoun { get; set; }
        public string PrimaryLanguage { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string County { get; set; }
        public string Country { get; set; }
        public string ZipCode { get; set; }
        /// <summary>
        /// Locked is kept as text rather than bool, so a reader has to interpret its value.
        /// </summary>
        public string Locked { get; set; }
        public string Nickname { get; set; }
        public string EmployeeSuffix { get; set; }
        public string SecurityProfile { get; set; }
        public string EmployeeStatus { get; set; }
        public string ManagerEmployeeId { get; set; }
        public string ManagerName { get; set; }
        public string Office { get; set; }
        public string JobTitle { get; set; }
        public string Department { get; set; }
        public string Company { get; set; }
        public string PayGrade { get; set; }
        public string PayType { get; set; }
        public string WorkerType { get; set; }
        public string EmployeeType { get; set; }
        public string DateStarted { get; set; }
        public string DateHired { get; set; }
        public string DateReHired { get; set; }
        public string DateTerminated { get; set; }
        /// <summary>
        /// These company properties carry the same names as ICompany members, but Core does not
        /// implement ICompany and has no CompanyCode or companyId property.
        /// </summary>
        public string CompanyName { get; set; }
        public string CompanyAddress1 { get; set; }
        public string CompanyAddress2 { get; set; }
        public string CompanyCity { get; set; }
        public string CompanyState { get; set; }
        public string CompanyZipCode { get; set; }
        /// <summary>
        /// StringField1 to StringField10 and DateField1 to DateField5 are generic numbered columns,
        /// and this class does not fix what any of them holds.
        /// </summary>
        public string StringField1 { get; set; }
        public string StringField2 { get; set; }
        public string StringField3 { get; set; }
        public string StringField4 { get; set; }
        public string StringField5 { get; set; }
        public string StringField6 { get; set; }
        public string StringField7 { get; set; }
        public string StringField8 { get; set; }
        public string StringField9 { get; set; }
        public string StringField10 { get; set; }
        public string DateField1 { get; set; }
        public string DateField2 { get; set; }
        public string DateField3 { get; set; }
        public string DateField4 { get; set; }
        public string DateField5 { get; set; }
    }
}
