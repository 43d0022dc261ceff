/*
 * Plain record of one log entry for an employee: level, type, message and error text, keyed by
 * session and employee id, with a creation time.
 */
using System;

namespace RenreLin.Models.Logging
{
    public class EmployeeLog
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
