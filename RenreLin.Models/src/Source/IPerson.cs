/*
 * Declares a contract of five read-write string properties for person records.
 */
namespace RenreLin.Models.Source
{
    public interface IPerson
    {
        string EmployeeId { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string CompanyId { get; set; }
        string EmailAddress { get; set; }
    }
}
