using RenreLin.Models;
using RenreLin.Models.Target;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace RenreLin.IService
{
    /// <summary>
    /// Reads users from the target directory (Active Directory or Entra ID).
    /// </summary>
    public interface ITargetReaderService
    {
        List<IUser> GetUsers(string logEmployeeId, string employeeId, BindingList<IdentityMatchExpression> identityMatchExpressions, bool searchGlobalCatalogIfNotFound = false, bool isGetManager = false);
        Task<List<DeltaUser>> GetDeltaUsersAsync(int lookbackDays, string employeeNumberMappingAttribute);
    }
}
