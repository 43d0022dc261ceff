namespace RenreLin.Models.Source
{
    /// <summary>
    /// The company fields that the Pro and Ready company records share.
    /// </summary>
    public interface ICompany
    {
        string EmployeeId { get; set; }
        string companyId { get; set; }
        string CompanyCode { get; set; }
        string CompanyName { get; set; }
        string CompanyAddress1 { get; set; }
        string CompanyAddress2 { get; set; }
        string CompanyCity { get; set; }
        string CompanyState { get; set; }
        string CompanyZipCode { get; set; }
    }
}
