/*
 * Ties ProvisioningItem entries to one employee id, which is handed unchanged to the
 * EmployeeCollection base constructor.
 */
namespace RenreLin.Models.Source.Onboarding
{
    public class ProvisioningItemCollection : EmployeeCollection<ProvisioningItem>
    {
        public ProvisioningItemCollection(string employeeId) : base(employeeId)
        {
        }
    }
}
