/*
 * Tests the Pro HR reader and writer against a local Python server seeded from pro-seed.json,
 * which is started lazily once per process through Port. ProEnvironment builds the source settings
 * that the tests here and EntraTests use. The tests cover paged reads, a route forced to fail, an
 * advanced ping, and an email write-back checked with a second reader.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RenreLin.Models.Source;
using RenreLin.TALMENEXService.Pro;
using Xunit;
using Pro = RenreLin.Models.Source.Pro;

namespace RenreLin.Tests
{
    [Collection("data folder")]
    public class ProTests
    {
        /// <summary>
        /// Seed data for every Pro server started here, including the one that fails on purpose.
        /// </summary>
        static readonly string Seed = Path.Combine(StandIns.Repo, "stubs", "talmenex", "pro-seed.json");
        static int port;

        /// <summary>
        /// usePaging goes straight into SourceInfo.UsePaging; zero is the default the non-paging
        /// tests rely on.
        /// </summary>
        internal static Models.Environment ProEnvironment(int serverPort, int usePaging = 0)
        {
            var sourceInfo = new SourceInfo(1, "https://127.0.0.1:" + serverPort, "svc-renrelin", "Secret-123", "CUST-1001", "USER-2002") { UsePaging = usePaging, IncludeAlternatePhones = true };
            // Widens the source filter's lookback for every environment built here.
            sourceInfo.SourceFilter.LookbackDays = 10000;
            return new Models.Environment { Id = 1, SourceType = "pro", TargetType = "onprem", SourceInfo = sourceInfo };
        }

        /// <summary>
        /// The first read starts the server and stores its port; later reads return the stored
        /// port. Because the arguments hold no {port}, StartPython appends --port and --cert-dir.
        /// </summary>
        internal static int Port
        {
            get { return port == 0 ? port = StandIns.StartPython("talmenex/server.py", $"\"{Seed}\"") : port; }
        }

        /// <summary>
        /// With paging on, the reader must still return all five seeded employees and join each
        /// employee's company and supervisor, as the checks on E002 show.
        /// </summary>
        [Fact]
        public void ReaderJoinsEmployeesAcrossPages()
        {
            var reader = new ProAPIReaderService(ProEnvironment(Port, usePaging: 2));
            var employees = reader.GetEmployeesAsync(false).Result;

            Assert.True(reader.AllSourceCallsSuccessful);
            Assert.Equal(5, employees.Count);
            var bob = employees.Single(x => x.EmployeeId == "E002");
            Assert.Equal("Acme Corp", bob.ProCompany.CompanyName);
            Assert.Equal("E001", ((Pro.Employment)bob.Employment).Supervisor.EmployeeId);
        }

        /// <summary>
        /// A separate server started with --fail on the projects route; with RetryAttempts at 1 the
        /// reader gives up at once, and Wait lets the read finish before the success flag is
        /// checked.
        /// </summary>
        [Fact]
        public void FailedRouteMarksTheReadUnsuccessful()
        {
            int failing = StandIns.StartPython("talmenex/server.py", $"\"{Seed}\" --fail /configuration/v1/projects");
            var reader = new ProAPIReaderService(ProEnvironment(failing)) { RetryAttempts = 1 };
            reader.GetEmployeesAsync(false).Wait();
            Assert.False(reader.AllSourceCallsSuccessful);
        }

        /// <summary>
        /// The paged ping must report three requests and keep one API state for each of them.
        /// </summary>
        [Fact]
        public void AdvancedPingRecordsEachPagedRequest()
        {
            var ping = new ProAPIReaderService(ProEnvironment(Port, usePaging: 2)).PingPersonDetailsAdvanced().Result;
            Assert.Equal(Models.PingResultTypes.Success, ping.Result);
            Assert.Equal(3, ping.RequestCount);
            Assert.Equal(3, ping.APIStates.Count);
        }

        /// <summary>
        /// A stored environment supplies the logger's environment id in the data folder.
        /// </summary>
        [Fact]
        public void WriteBackLogsInAndUpdatesTheEmail()
        {
            _ = DataFolderFixture.Root;
            var environment = Store.StoreWriter.InsertEnvironment(new Models.Environment { Description = "pro write-back", SourceType = "pro", TargetType = "entra" });
            var sourceInfo = ProEnvironment(Port).SourceInfo;
            // The writer gets the same sourceInfo object that the token check reads later, so a
            // login inside the writer leaves its token there.
            var writer = new ProAPIWriterService(sourceInfo, new Logging.Logger(environment.Id, false) { Employees = new List<Logging.Employee>() });
            var employee = new Models.Employee("pro", "entra") { Person = new Pro.Person { EmployeeId = "E003" }, Employments = new List<IEmployment> { new Pro.Employment { EmployeeNumber = "1003", CompanyCode = "ACM" } } };

            Assert.True(writer.UpdateTALMENEXEmployeeEmail(employee, "1003", "written@example.com", "Person.EmailAddress", "USA", "ACM"));
            Assert.False(string.IsNullOrEmpty(sourceInfo.Token));
            // A new reader with its own settings confirms that the server now holds the written
            // email.
            var person = new ProAPIReaderService(ProEnvironment(Port)).GetPersonDetails().Result.Single(x => x.EmployeeId == "E003");
            Assert.Equal("written@example.com", person.EmailAddress);
        }
    }
}
