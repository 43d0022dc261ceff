/*
 * Plain record of one logged session: its name, mode, highlight and file path, tallies of
 * successes, warnings, errors, inserts and updates, and its creation time. No member here computes
 * or checks these counts.
 */
using System;

namespace RenreLin.Models.Logging
{
    public class Session
    {
        public string FilePath { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Mode { get; set; }

        public string Highlight { get; set; }

        public int SuccessCount { get; set; }

        public int WarnCount { get; set; }

        public int ErrorCount { get; set; }

        public int InsertCount { get; set; }

        public int UpdateCount { get; set; }

        public DateTime CreatedOn { get; set; }
    }
}
