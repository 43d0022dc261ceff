using System.Collections.Generic;
using RenreLin.Models.Target;

namespace RenreLin.Models
{
    /// <summary>
    /// The graph which contains all objects (Employee, IUser etc..) that complete all the resolvers has successfully been resoled in.
    /// </summary>
    public class Graph
    {
        /// <summary>
        /// Gets or sets the list of employees.
        /// </summary>
        public List<Employee> Employees { get; set; }
        /// <summary>
        /// Gets or sets the list of user objects.
        /// </summary>
        public List<IUser> Users { get; set; }
    }
}
