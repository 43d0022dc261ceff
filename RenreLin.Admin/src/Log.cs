/*
 * Defines a CsvHelper class map that says which ProcessLog properties become CSV columns when it
 * is registered with a reader or writer.
 */
using RenreLin.Models.Logging;
using RenreLin.Store;
using CsvHelper;
using CsvHelper.Configuration;
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace RenreLin.Admin
{
    public sealed class Log : ClassMap<ProcessLog>
    {
        public Log()
        {
            // Columns follow the order of these Map calls, so reordering them changes the CSV
            // layout; ProcessLog members not mapped here are left out.
            Map(m => m.Type);
            Map(m => m.Id);
            Map(m => m.Level);
            Map(m => m.EmployeeId);
            Map(m => m.Message);
            Map(m => m.ErrorMessage);
            Map(m => m.CreatedOn);
        }
    }
}
