using RenreLin.Models.Target;
using System;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Ready {

    /// <summary>
    /// Job details for an employee. Display names label each field, and the Selectable and
    /// Explorable attributes mark which fields are offered for selection and exploration.
    /// </summary>
    public class Employment : IEmployment {
        /// <summary>
        /// Is the Employee a supervisor
        /// </summary>
        [Selectable]
        [Display(Name = "Is Supervisor", Description = "Is the employee a supervisor or a manager")]
        public bool IsSupervisor { get; set; }

        /// <summary>
        /// Is the Employee a Manager (Alias for IsSupervisor)
        /// </summary>
        [Selectable]
        [Display(Name = "Is Manager", Description = "Is the employee a supervisor or a manager")]
        public bool IsManager {
            // Has no setter, so it always equals IsSupervisor and cannot be set independently.
            get {
                return IsSupervisor;
            }
        }

        /// <summary>
        /// How many Active employees report to me
        /// </summary>
        [Selectable]
        [Display(Name = "Active Direct Reports", Description = "How many Active employees report to this supervisor")]
        public int ActiveDirectReports { get; set; }

        /// <summary>
        /// How many On Leave employees report to me
        /// </summary>
        [Selectable]
        [Display(Name = "On Leave Direct Reports", Description = "How many On Leave employees report to this supervisor")]
        public int OnLeaveDirectReports { get; set; }

        /// <summary>
        /// How many Terminated employees report to me
        /// </summary>
        [Selectable]
        [Display(Name= "Terminated Direct Reports", Description = "How many Terminated employees report to this supervisor")]
        public int TerminatedDirectReports { get; set; }

        /// <summary>
        /// Is the Employee Active
        /// </summary>
        [Selectable]
        [Display(Name = "Is Active", Description = "Is the employee active")]
        public bool IsActive { get { return EmployeeStatus == "Active"; } }

        /// <summary>
        /// Is the Employee Terminated
        /// </summary>
        [Selectable]
        [Display(Name = "Is Terminated", Description = "Is the employee terminated")]
        public bool IsTerminated { get { return EmployeeStatus == "Terminated"; } }

        /// <summary>
        /// Employee Id
        /// </summary>
        [Selectable]
        [Display(Name = "Employee Id", Description = "Employee Id")]
        public string EmployeeId { get; set; }

        /// <summary>
        /// Company ID
        /// </summary>
        [Display(Name = "Company ID", Description = "Company ID")]
        public string CompanyID { get; set; }

        /// <summary>
        /// Company Code
        /// </summary>
        [Selectable]
        [Display(Name = "Company Code", Description = "Company code")]
        public string CompanyCode { get; set; }

        /// <summary>
        /// Employee Status Code
        /// </summary>
        [Selectable]
        [Display(Name = "Employee Status Code", Description = "Employee status code (A/T/L)")]
        public string EmployeeStatusCode { 
            // Derived from EmployeeStatus only; the setter discards any value so deserializing or
            // mapping into this property has no effect.
            get{ 
                //Make sure it's not null
                if (string.IsNullOrWhiteSpace(EmployeeStatus)) {
                    // Null, empty or whitespace status gives null rather than a code.
                    return null;
                }
                // Checks run in order, so a status containing both "Active" and "Leave" yields
                // "A". The matching is substring-based and case-sensitive.
                if (EmployeeStatus.Contains("Active")) {
                    return "A";
                }
                if (EmployeeStatus.Contains("Terminated")) {
                    return "T";
                }
                if (EmployeeStatus.Contains("Leave")) {
                    return "L";
                }
                // Any other status falls back to its first character, e.g. "Suspended" gives "S".
                // A status with leading spaces gives a space.
                return EmployeeStatus.Substring(0, 1);
            }
            set {
                //Don't do anything here..
            }
        }

        /// <summary>
        /// Employee status
        /// </summary>
        [Explorable(20, 100)]
        [Selectable]
        [Display(Name = "Employee Status", Description = "Employee status")]
        public string EmployeeStatus { get; set; }

        /// <summary>
        /// Employee Number
        /// </summary>
        [Selectable]
        [Display(Name = "Employee Number", Description = "Employee number (aka Employee ID or badge number)")]
        public string EmployeeNumber { get; set; }

        /// <summary>
        /// Job title
        /// </summary>
        [Explorable(30, 200)]
        [Selectable]
        [Display(Name = "Job Title", Description = "Employee job title")]
        public string JobTitle { get; set; }

        /// <summary>
        /// Supervisor object
        /// </summary>
        [Display(Name = "Supervisor", Description = "Supervisor/manager employment object")]
        public Employee Supervisor { get; set; }
        /// <summary>
        /// supervisor id
        /// </summary>
        [Selectable]
        [Display(Name = "Supervisor ID", Description = "Supervisor/manager employee ID")]
        public string SupervisorID { get; set; }

        /// <summary>
        /// Supervisor Employee Number
        /// </summary>
        [Explorable(50, 100)]
        [Selectable]
        [Display(Name = "Supervisor Employee Number", Description = "Supervisor employee number (employee ID)")]
        public string SupervisorEmployeeNumber { get; set; }


        /// <summary>
        /// Office
        /// </summary>
        [Explorable(32, 150)]
        [Selectable]
        [Display(Name = "Office", Description = "Office")]
        public string Office { get; set; }

        /// <summary>
        /// Department
        /// </summary>
        [Explorable(31, 200)]
        [Selectable]
        [Display(Name = "Department", Description = "Department")]
        public string Department { get; set; }

        /// <summary>
        /// Company
        /// </summary>
        [Selectable]
        [Display(Name = "Company", Description = "Company")]
        public string Company { get; set; }

        /// <summary>
        /// Date Started
        /// </summary>
        [Explorable(80, 100)]
        [Selectable]
        [Display(Name = "Date Started", Description = "Date started")]
        public DateTime? DateStarted { get; set; }

        /// <summary>
        /// Days Since Date Started
        /// </summary>
        [Selectable]
        [Display(Name = "Days Since Date Started", Description = "Days since date started")]
        public double? DaysSinceDateStarted {
            // Returns null when no date is set. The result is fractional and uses local now, e.g.
            // a start date at midnight read at 6 AM five days later gives 5.25.
            get {
                if (!(DateStarted is DateTime)) return null;
                // A date in the future gives a negative number of days.
                return (DateTime.Now - (DateTime)DateStarted).TotalDays;
            }
        }

        /// <summary>
        /// Date Hired
        /// </summary>
        [Explorable(81, 100)]
        [Selectable]
        [Display(Name = "Date Hired", Description = "Date hired")]
        public DateTime? DateHired { get; set; }

        /// <summary>
        /// Days Since Date Hired
        /// </summary>
        [Selectable]
        [Display(Name = "Days Since Date Hired", Description = "Days since date hired")]
        public double? DaysSinceDateHired {
            get {
                if (!(DateHired is DateTime)) return null;
                return (DateTime.Now - (DateTime)DateHired).TotalDays;
            }
        }

        /// <summary>
        /// Date Rehired
        /// </summary>
        [Explorable(82, 100)]
        [Selectable]
        [Display(Name = "Date Re-Hired", Description = "Date re-hired")]
        public DateTime? DateRehired { get; set; }

        /// <summary>
        /// Days Since Date Rehired
        /// </summary>
        [Selectable]
        [Display(Name = "Days Since Date Rehired", Description = "Days since date rehired")]
        public double? DaysSinceDateRehired {
            get {
                if (!(DateRehired is DateTime)) return null;
                return (DateTime.Now - (DateTime)DateRehired).TotalDays;
            }
        }

        /// <summary>
        /// Date Terminated
        /// </summary>
        [Explorable(83, 100)]
        [Selectable]
        [Display(Name = "Date Terminated", Description = "Date terminated")]
        public DateTime? DateTerminated { get; set; }

        /// <summary>
        /// Days Since Date Terminated
        /// </summary>
        [Selectable]
        [Display(Name = "Days Since Date Terminated", Description = "Days since date terminated")]
        public double? DaysSinceDateTerminated {
            get {
                if (!(DateTerminated is DateTime)) return null;
                return (DateTime.Now - (DateTime)DateTerminated).TotalDays;
            }
        }

        /// <summary>
        /// Pay Grade
        /// </summary>
        [Selectable]
        [Display(Name = "Pay Grade", Description = "Job grade")]
        public string PayGrade { get; set; }

        /// <summary>
        /// Pay Type
        /// </summary>
        [Selectable]
        [Display(Name = "Pay Type", Description = "Job type")]
        public string PayType { get; set; }

        /// <summary>
        /// Worker Type
        /// </summary>
        [Explorable(41, 150)]
        [Selectable]
        [Display(Name = "Worker Type", Description = "Worker type")]
        public string WorkerType { get; set; }

        /// <summary>
        /// Employee Type
        /// </summary>
        [Explorable(40, 150)]
        [Selectable]
        [Display(Name = "Employee Type", Description = "Employee Type")]
        public string EmployeeType { get; set; }

        /// <summary>
        /// Manager Name
        /// </summary>
        [Explorable(51, 200)]
        [Selectable]
        [Display(Name = "Manager Name", Description = "Manager name")]
        public string ManagerName { get; set; }

        /// <summary>
        /// Status Start Date
        /// </summary>
        [Explorable(85, 100)]
        [Display(Name = "Status Start Date", Description = "Start date for employee's current status")]
        public DateTime? StatusStartDate {
            get; set;
        }

        /// <summary>
        /// Days Since Status Start Date
        /// </summary>
        [Selectable]
        [Display(Name = "Days Since Status Start Date", Description = "Days since status start date")]
        public double? DaysSinceStatusStartDate {
            // Follows the same null and fractional-day rules as the other DaysSince properties.
            get {
                if (!(StatusStartDate is DateTime)) return null;
                return (DateTime.Now - (DateTime)StatusStartDate).TotalDays;
            }
        }

    }
}
