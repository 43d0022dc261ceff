/*
 * Tells CsvHelper how to read and write Core records as CSV rows with readable, spaced column
 * headers. The constructor first has AutoMap build a member map for each public member of Core.
 * Each Map call then takes one of those members and gives it the header text shown. Any member not
 * named here keeps the header AutoMap gave it, which is its own member name.
 */
using System.Globalization;
using CsvHelper.Configuration;

namespace RenreLin.Models.Source.Ready
{
    /// <summary>
    /// Maps the Core core class to CSV
    /// </summary>
    public sealed class CoreMap : ClassMap<Core>
    {
        /// <summary>
        /// All mapping happens here, so a new Core member needs a line only if its header should
        /// differ from its member name.
        /// </summary>
        public CoreMap()
        {
            // Must run before the Map calls, which rename the maps this creates rather than adding
            // second ones.
            AutoMap(CultureInfo.InvariantCulture);
            // Map returns the member map so Name can be chained onto it; the returned value is
            // discarded because the mapping is kept by the class map itself.
            _ = Map(m => m.EmployeeId).Name("Employee Id");
            _ = Map(m => m.AccountId).Name("Account Id");
            _ = Map(m => m.Created).Name("Created");
            _ = Map(m => m.FirstName).Name("First Name");
            _ = Map(m => m.LastName).Name("Last Name");
            _ = Map(m => m.DisplayName).Name("Display Name");
            _ = Map(m => m.CellPhone).Name("Cell Phone");
            _ = Map(m => m.CellPhoneCode).Name("Cell Phone Code");
            _ = Map(m => m.HomePhone).Name("Home Phone");
            _ = Map(m => m.HomePhoneCode).Name("Home Phone Code");
            _ = Map(m => m.WorkPhone).Name("Work Phone");
            _ = Map(m => m.WorkPhoneCode).Name("Work Phone Code");
            _ = Map(m => m.PrimaryEmail).Name("Primary Email");
            _ = Map(m => m.SecondaryEmail).Name("Secondary Email");
            _ = Map(m => m.PersonalEmail).Name("Personal Email");
            // The SSN member is headed SS#, so a column headed SSN will not bind to it under
            // CsvHelper's default header matching.
            _ = Map(m => m.SSN).Name("SS#");
            // A single word, Username, unlike the spaced form used by the other headers.
            _ = Map(m => m.UserName).Name("Username");
            _ = Map(m => m.PreferredPronoun).Name("Preferred Pronoun");
            _ = Map(m => m.PrimaryLanguage).Name("Primary Language");
            _ = Map(m => m.Address1).Name("Address 1");
            _ = Map(m => m.Address2).Name("Address 2");
            _ = Map(m => m.Address3).Name("Address 3");
            _ = Map(m => m.City).Name("City");
            _ = Map(m => m.State).Name("State");
            _ = Map(m => m.County).Name("County");
            _ = Map(m => m.Country).Name("Country");
            _ = Map(m => m.ZipCode).Name("Zip Code");
            _ = Map(m => m.Locked).Name("Locked");
            _ = Map(m => m.Nickname).Name("Nickname");
            _ = Map(m => m.EmployeeSuffix).Name("Employee Suffix");
            _ = Map(m => m.SecurityProfile).Name("Security Profile");
            _ = Map(m => m.EmployeeStatus).Name("Employee Status");
            _ = Map(m => m.ManagerEmployeeId).Name("Manager Employee Id");
            _ = Map(m => m.ManagerName).Name("Manager Name");
            _ = Map(m => m.Office).Name("Office");
            _ = Map(m => m.JobTitle).Name("Job Title");
            _ = Map(m => m.Department).Name("Department");
            _ = Map(m => m.Company).Name("Company");
            _ = Map(m => m.PayGrade).Name("Pay Grade");
            _ = Map(m => m.PayType).Name("Pay Type");
            _ = Map(m => m.WorkerType).Name("Worker Type");
            _ = Map(m => m.EmployeeType).Name("Employee Type");
            _ = Map(m => m.DateStarted).Name("Date Started");
            _ = Map(m => m.DateHired).Name("Date Hired");
            // The hyphen is part of the header text; a column headed Date Rehired would not match.
            _ = Map(m => m.DateReHired).Name("Date Re-Hired");
            _ = Map(m => m.DateTerminated).Name("Date Terminated");
            _ = Map(m => m.CompanyName).Name("Company Name");
            _ = Map(m => m.CompanyAddress1).Name("Company Address 1");
            _ = Map(m => m.CompanyAddress2).Name("Company Address 2");
            _ = Map(m => m.CompanyCity).Name("Company City");
            _ = Map(m => m.CompanyState).Name("Company State");
            _ = Map(m => m.CompanyZipCode).Name("Company Zip Code");
            // These generic string and date columns use the same header text as the display names
            // on Custom, for example String Field 1 in both places.
            _ = Map(m => m.StringField1).Name("String Field 1");
            _ = Map(m => m.StringField2).Name("String Field 2");
            _ = Map(m => m.StringField3).Name("String Field 3");
            _ = Map(m => m.StringField4).Name("String Field 4");
            _ = Map(m => m.StringField5).Name("String Field 5");
            _ = Map(m => m.StringField6).Name("String Field 6");
            _ = Map(m => m.StringField7).Name("String Field 7");
            _ = Map(m => m.StringField8).Name("String Field 8");
            _ = Map(m => m.StringField9).Name("String Field 9");
            _ = Map(m => m.StringField10).Name("String Field 10");
            _ = Map(m => m.DateField1).Name("Date Field 1");
            _ = Map(m => m.DateField2).Name("Date Field 2");
            _ = Map(m => m.DateField3).Name("Date Field 3");
            _ = Map(m => m.DateField4).Name("Date Field 4");
            _ = Map(m => m.DateField5).Name("Date Field 5");
        }
    }
}
