/*
 * Plain record of one warning or error message attached to a process run; only Type, Message and
 * the derived TypePretty are written to JSON.
 */
using Newtonsoft.Json;

using System;

namespace RenreLin.Models.ProcessLogging
{
    public class CoreMessage
    {
        [JsonIgnore]
        public int Id { get; set; }

        [JsonIgnore]
        public int ProcessId { get; set; }

        public string Type { get; set; }

        public string TypePretty
        {
            get 
            {
                // Exact, case-sensitive check: any Type other than "error", null included, shows
                // as "Warning".
                if (Type == "error")
                    return "Error";

                return "Warning";
            }
        }

        public string Message { get; set; }

        [JsonIgnore]
        public DateTime CreatedOn { get; set; }

        [JsonIgnore]
        public string EmployeeId { get; set; }
    }
}
