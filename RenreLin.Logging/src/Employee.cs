/*
 * Holds one employee's progress through a run: its processing and change states, the warning and
 * error counts that Logger raises, and its log entries.
 */
using RenreLin.Models.Logging;
using System.Collections.Generic;

namespace RenreLin.Logging
{
    public class Employee
    {
        public ProcessingStates ProcessingState { get; set; }
        public ChangeStates ChangedState { get; set; }
        public string EmployeeId { get; set; }
        public string EmployeeNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int Warnings { get; set; }
        public int Errors { get; set; }
        public List<EmployeeLog> EmployeeLogs { get; set; }

        /// <summary>
        /// Every new instance starts Unchanged with an empty log list. The states, counts and names
        /// keep their defaults until set.
        /// </summary>
        public Employee(string employeeId)
        {
            EmployeeId = employeeId;
            ChangedState = ChangeStates.Unchanged;
            EmployeeLogs = new List<EmployeeLog>();
        }
    }
}
