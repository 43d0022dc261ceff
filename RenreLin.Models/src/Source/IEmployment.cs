/*
 * Declares the employment data for a source employee: identifiers, company, status with an
 * optional start date, supervisor as both an object and an ID, and direct-report counts split by
 * status.
 */
using System;

namespace RenreLin.Models.Source
{
    public interface IEmployment
    {
        string EmployeeId { get; set; }
        string EmployeeNumber { get; set; }
        string CompanyID { get; set; }
        string CompanyCode { get; set; }
        string EmployeeStatus { get; set; }
        string EmployeeStatusCode { get; set; }
        Employee Supervisor { get; set; }
        DateTime? StatusStartDate { get; set; }
        string SupervisorID { get; set; }
        bool IsSupervisor { get; set; }
        int ActiveDirectReports { get; set; }
        int OnLeaveDirectReports { get; set; }
        int TerminatedDirectReports { get; set; }

    }
}
