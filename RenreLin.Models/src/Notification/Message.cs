/*
 * Plain record of one queued notification message: addressing, subject, body, the employee and
 * company it concerns, a numeric state with response text and a process count, and its timestamps.
 * Title is the only computed member.
 */
using System;

namespace RenreLin.Models.Notification
{
    public class Message
    {
        public bool Select { get; set; }

        public int Id { get; set; }

        public int EnvironmentId { get; set; }

        public string Type { get; set; }

        public string EmployeeFullName { get; set; }

        public string DistinguishedName { get; set; }

        public string EmployeeId { get; set; }

        public string CompanyId { get; set; }

        public string EmployeeNumber { get; set; }

        public string CompanyCode { get; set; }

        public string From { get; set; }

        public string To { get; set; }

        public string CC { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public string BodyType { get; set; }

        public int State { get; set; }

        public string Response { get; set; }

        public int ProcessCount { get; set; }

        public DateTime CreatedOn { get; set; }

        public DateTime ProcessedOn { get; set; }

        public string Title
        {
            get 
            {
                // The comparison is exact and case-sensitive, so only Type "complete" drops the
                // number; any other type with name "X" and number "42" gives "X - 42".
                if (Type == "complete")
                    return this.EmployeeFullName;
                return this.EmployeeFullName + " - " + this.EmployeeNumber;
            }
        }
    }
}
