using Newtonsoft.Json;
using System;

namespace RenreLin.Models.Source {

    /// <summary>
    /// Filter to use against the V1 API
    /// </summary>
    public class SourceFilter {
        /// <summary>
        /// Company ID Filter (Empty sends everything)
        /// </summary>
        public string CompanyId {
            get; set;
        }
        /// <summary>
        /// Employee Id
        /// </summary>
        public string EmployeeId {
            get; set;
        }
        /// <summary>
        /// Company Code
        /// </summary>
        public string CompanyCode {
            get; set;
        }
        /// <summary>
        /// Employee Number
        /// </summary>
        public string EmployeeNumber {
            get; set;
        }
        /// <summary>
        /// Lookback days..
        /// </summary>
        public int LookbackDays {
            get; set;
        }

        /// <summary>
        /// What's the furthest date we should check it from
        /// </summary>
        [JsonIgnore]
        public DateTime LookbackDate {
            get {
                // Measured back from local time at the moment of reading, so the value moves each
                // time it is read. With the default of 7 days, a read at noon on a given day gives
                // noon seven days earlier. A negative LookbackDays gives a date in the future.
                return DateTime.Now.AddDays(LookbackDays * -1);
            }
        }

        /// <summary>
        /// Setup some defaults for the filter
        /// </summary>
        public SourceFilter() {
            // Applies when no LookbackDays value is supplied; a deserializer that sets the
            // property overrides it.
            LookbackDays = 7;
        }
    }
}
