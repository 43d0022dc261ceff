/*
 * Defines a collection of Job items whose only constructor passes an employee ID straight to its
 * base, plus a flat secondary-job record.
 */
using System;

namespace RenreLin.Models.Source.Pro
{
    public class SecondaryJobCollection : EmployeeCollection<Job>
    {
        public SecondaryJobCollection(string employeeId) :base (employeeId)
        {
        }
    }

    public class SecondaryJobAPI
    {
        public String CompanyId { get; set; }
        /// <summary>
        /// Nullable, so this date can be absent.
        /// </summary>
        public DateTime? DateInJob { get; set; }
        public String EmployeeId { get; set; }
        public Boolean IsPrimaryJob { get; set; }
        public String JobCode { get; set; }
        public Boolean JobIsInActive { get; set; }
    }
}
