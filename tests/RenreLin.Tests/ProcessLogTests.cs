/*
 * Writes a whole process through the static ProcessLogger: start, record count, an employee with a
 * change, a warning, then end. It reads the process back through ProcessReader for the same
 * environment and checks the type, state, flags and employee change it stored.
 */
using System.Linq;
using RenreLin.Logging;
using RenreLin.ProcessLogging;
using RenreLin.Store;
using Xunit;

namespace RenreLin.Tests
{
    [Collection("data folder")]
    public class ProcessLogTests
    {
        [Fact]
        public void WrittenProcessIsReadBack()
        {
            _ = DataFolderFixture.Root;
            // A new environment is created here so that exactly one process belongs to it.
            var environment = StoreWriter.InsertEnvironment(new Models.Environment { Description = "process log", SourceType = "pro", TargetType = "onprem" });

            ProcessLogger.Start(environment.Id, environment.Description, "Sync", "link", "filter", "auto", 3, 1, 0, 0, 0, 1, 7, 50);
            ProcessLogger.SetAPIRecordCount(2);
            ProcessLogger.AddEmployee(new Models.ProcessLogging.Employee { EmployeeId = "E1", EmployeeNumber = "1001", FirstName = "Ada", LastName = "Lovelace" });
            ProcessLogger.AddEmployeeChange("E1", "Given Name", "Field", "givenName", "", "Ada");
            ProcessLogger.AddProcessWarning("slow source");
            // End comes last; the read below expects the state Complete.
            ProcessLogger.End();

            // ProcessLogger.ProcessId identifies the process just ended.
            var process = new ProcessReader(StoreReader.GetEnvironment(environment.Id)).GetProcess(ProcessLogger.ProcessId);
            Assert.Equal("Sync", process.Type);
            Assert.Equal(2, process.APIRecordCount);
            Assert.Equal("Complete", process.State);
            Assert.True(process.HasWarnings);
            // Only a warning was logged, so the warning flag is set and the error flag is not.
            Assert.False(process.HasErrors);
            var employee = Assert.Single(process.Employees);
            Assert.Equal("Ada", employee.EmployeeChanges.Single().NewValue);
            Assert.Single(new ProcessReader(environment).GetProcessesByEnvironmentId(environment.Id, 1));
        }
    }
}
