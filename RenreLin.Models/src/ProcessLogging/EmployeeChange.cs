/*
 * Plain record of one changed field for an employee in a process run, with mapping, type, name,
 * new and old values; these and CreatedOn go into JSON, the ids do not.
 */
using Newtonsoft.Json;
using System;

namespace RenreLin.Models.ProcessLogging
{
    public class EmployeeChange
    {
        [JsonIgnore]
        public int Id { get; set; }

        [JsonIgnore]
        public int ProcessId { get; set; }

        [JsonIgnore]
        public string EmployeeId { get; set; }

        public string Mapping { get; set; }

        public string Type { get; set; }

        public string Name { get; set; }

        public string NewValue { get; set; }

        public string OldValue { get; set; }

        public DateTime CreatedOn { get; set; }
    }
}
