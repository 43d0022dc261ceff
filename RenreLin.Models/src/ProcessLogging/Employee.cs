/*
 * Describes one employee handled in a process run: identity, name, UPN, nullable insert, update
 * and disable flags, a status, and lists of field changes and messages. Derived members count
 * those lists, with messages split by Type into warnings and errors. The counters and flags built
 * from the lists carry JsonIgnore, so JSON holds the lists themselves but not those derived
 * values; FullName has no such attribute and is written out.
 */
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace RenreLin.Models.ProcessLogging
{
    public class Employee
    {
        [JsonIgnore]
        public int Id { get; set; }

        [JsonIgnore]
        public int ProcessId { get; set; }

        public string EmployeeId { get; set; }

        public string EmployeeNumber { get; set; }
        
        public int? EmployeeCounter { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string FullName
        {
            // Null parts concatenate as empty text, so a missing LastName with FirstName "X" gives
            // "X " with a trailing space.
            get { return FirstName + " " + LastName; }
        }

        public string UPN { get; set; }

        public bool? IsInsert { get; set; }

        public bool? Inserted { get; set; }

        public bool? NotInserted { get; set; }
        
        public bool? IsUpdate { get; set; }

        public bool? Updated { get; set; }

        public bool? NotUpdated { get; set; }

        public bool? IsDisable { get; set; }

        public bool? Disabled { get; set; }

        public bool? NotDisabled { get; set; }

        public int Status { get; set; }

        public DateTime CreatedOn { get; set; }

        public List<EmployeeChange> EmployeeChanges { get; set; }

        public List<CoreMessage> EmployeeMessages { get; set; }

        [JsonIgnore]
        public bool HasEmployeeChanges
        {
            get { return (EmployeeChanges.Count > 0); }
        }

        [JsonIgnore]
        [Display(Name = "Employee Changes Count", Description = "Employee changes count" )]
        public int EmployeeChangesCount
        {
            get { return EmployeeChanges.Count; }
        }

        [JsonIgnore]
        public string EmployeeChangesCountPretty
        {
            // Zero shows as an empty string rather than "0", so a blank marks no changes; the
            // warning and error variants below follow the same rule.
            get { return EmployeeChangesCount != 0 ? EmployeeChangesCount.ToString() : "" ; }
        }

        [JsonIgnore]
        public bool HasEmployeeWarnings
        {
            get { return (EmployeeWarningsCount > 0); }
        }

        [JsonIgnore]
        [Display(Name = "Employee Warnings Count", Description = "Employee warnings count" )]
        public int EmployeeWarningsCount
        {
            // Type must equal "warning" exactly; messages with other casing or other types fall
            // into neither warnings nor errors, though EmployeeMessagesCount still includes them.
            get { return EmployeeMessages.Where(x => x.Type == "warning").ToList().Count; }
        }

        [JsonIgnore]
        public string EmployeeWarningsCountPretty
        {
            get { return EmployeeWarningsCount != 0 ? EmployeeWarningsCount.ToString() : ""; }
        }

        [JsonIgnore]
        public bool HasEmployeeErrors
        {
            get { return (EmployeesErrorsCount > 0); }
        }

        [JsonIgnore]
        [Display(Name = "Employee Errors Count", Description = "Employee errors count" )]
        public int EmployeesErrorsCount
        {
            get { return EmployeeMessages.Where(x => x.Type == "error").ToList().Count; }
        }
        [JsonIgnore]
        public string EmployeesErrorsCountPretty
        {
            get { return EmployeesErrorsCount != 0 ? EmployeesErrorsCount.ToString() : ""; }
        }
              
        [JsonIgnore]
        public bool HasEmployeeErrorsOrWarnings
        {
            // True when either count is above zero; messages of any other Type do not set it.
            get { return (HasEmployeeErrors || HasEmployeeWarnings); }
        }

        [JsonIgnore]
        public bool HasEmployeeMessages
        {
            get { return (EmployeeMessagesCount > 0); }
        }

        [JsonIgnore]
        [Display(Name = "Employee Messages Count", Description = "Employee messages count" )]
        public int EmployeeMessagesCount
        {
            // Counts every message regardless of Type, so it can exceed warnings plus errors.
            get { return EmployeeMessages.ToList().Count; }
        }

        public Employee()
        {
            // Both lists start empty, so every count getter returns zero and every Pretty string
            // is empty for a new instance.
            EmployeeChanges = new List<EmployeeChange>();
            EmployeeMessages = new List<CoreMessage>();
        }
    }
}
