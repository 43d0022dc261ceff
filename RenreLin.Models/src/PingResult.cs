/*
 * Holds the outcome of one named check: a result kind, technical detail and a message, plus
 * optional record and request counts, a duration and API states. Three constructors fill growing
 * subsets of these fields.
 */
using System;

namespace RenreLin.Models
{
    public class PingResult
    {
        public string Name { get; set; }

        public PingResultTypes Result { get; set; }

        public string TechInfo { get; set; }

        public string Message { get; set; }

        public int? RecordCount { get; set; }

        public int? RequestCount { get; set; }

        public TimeSpan? Duration { get; set; }

        public APIStates APIStates { get; set; }

        /// <summary>
        /// Leaves RecordCount, RequestCount and Duration null and APIStates at its default value.
        /// </summary>
        public PingResult(string name, PingResultTypes result, string techInfo, string message)
        {
            Name = name;
            Result = result;
            TechInfo = techInfo;
            Message = message;
        }

        public PingResult(string name, PingResultTypes result, string techInfo, string message, APIStates apiStates)
        {
            Name = name;
            Result = result;
            TechInfo = techInfo;
            Message = message;
            APIStates = apiStates;
        }

        /// <summary>
        /// The only constructor that sets the counts and duration; passing null for any of them
        /// keeps it absent.
        /// </summary>
        public PingResult(string name, PingResultTypes result, string techInfo, string message, int? recordCount,
                          int? requestCount, TimeSpan? duration, APIStates apiStates)
        {
            Name = name;
            Result = result;
            TechInfo = techInfo;
            Message = message;
            RecordCount = recordCount;
            RequestCount = requestCount;
            Duration = duration;
            APIStates = apiStates;
        }
    }
}
