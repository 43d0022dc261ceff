/*
 * Plain record of one error message for an employee in a process run; only Message is written to
 * JSON.
 */
using Newtonsoft.Json;
using System;

namespace RenreLin.Models.ProcessLogging
{
    public class EmployeeError
    {
        [JsonIgnore]
        public int Id { get; set; }

        [JsonIgnore]
        public int ProcessId { get; set; }

        [JsonIgnore]
        public string EmployeeId { get; set; }

        public string Message { get; set; }

        [JsonIgnore]
        public DateTime CreatedOn { get; set; }
    }
}
