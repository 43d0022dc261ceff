using RenreLin.Models;
using System.ComponentModel;
using System.Threading.Tasks;

namespace RenreLin.IService
{
    /// <summary>
    /// Writes an employee's user into the target directory (Active Directory or Entra ID).
    /// </summary>
    public interface ITargetWriterService
    {
        Task<bool> InsertUserAsync(Employee employee, BindingList<Mapping> mappings);
        bool UpdateUser(Employee employee, BindingList<Mapping> mappings);
    }
}
