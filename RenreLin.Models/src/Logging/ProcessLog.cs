/*
 * Plain record of a log entry for a process run, with the same fields as EmployeeLog: level, type,
 * message, error text, session and employee id, and creation time.
 */
using System;

namespace RenreLin.Models.Logging
{
    public class ProcessLog
    {
        public int Id { get; set; }

        public string Level { get; set; }

        public string SessionId { get; set; }

        public string EmployeeId { get; set; }

        public string Type { get; set; }

        public string Message { get; set; }

        public string ErrorMessage { get; set; }

        public DateTime CreatedOn { get; set; }
    }
}
