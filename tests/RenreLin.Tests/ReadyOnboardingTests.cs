/*
 * Runs the Ready and Onboarding source readers, and the Ready writer, against local https Python
 * servers seeded from JSON files under stubs/talmenex. Each seed gets one server, started on first
 * use and shared by every test in the class. Ready and Onboarding build environments whose
 * credentials choose between a good login and a bad one. The tests check the employees returned,
 * the AllSourceCallsSuccessful flag and the ping results.
 */
using System.IO;
using System.Linq;
using RenreLin.Models.Source;
using RenreLin.TALMENEXService.Onboarding;
using RenreLin.TALMENEXService.Ready;
using Xunit;

namespace RenreLin.Tests
{
    [Collection("data folder")]
    public class ReadyOnboardingTests
    {
        /// <summary>
        /// Zero means the server for that seed has not been started yet.
        /// </summary>
        static int readyPort, onboardingPort;

        static int ReadyPort
        {
            // The first read starts the Ready server and stores its port; later reads return the
            // stored port. Tests in this collection never run in parallel, so only one server is
            // started.
            get { return readyPort == 0 ? readyPort = StandIns.StartPython("talmenex/server.py", $"\"{Path.Combine(StandIns.Repo, "stubs", "talmenex", "ready-seed.json")}\"") : readyPort; }
        }

        static int OnboardingPort
        {
            get { return onboardingPort == 0 ? onboardingPort = StandIns.StartPython("talmenex/server.py", $"\"{Path.Combine(StandIns.Repo, "stubs", "talmenex", "onboarding-seed.json")}\"") : onboardingPort; }
        }

        /// <summary>
        /// Builds a Ready environment whose source is the local server; the test picks the
        /// password, so one helper covers both the good and the bad login.
        /// </summary>
        static Models.Environment Ready(string password)
        {
            var info = new SourceInfo(1, "https://127.0.0.1:" + ReadyPort, "ready-svc", password, "ACMEREADY", "APPKEY-3003");
            info.SourceFilter.CompanyId = "5001";
            return new Models.Environment { Id = 1, SourceType = "ready", TargetType = "entra", SourceInfo = info };
        }

        /// <summary>
        /// Builds an Onboarding environment whose source is the local server, with the client
        /// secret chosen by the test.
        /// </summary>
        static Models.Environment Onboarding(string secret)
        {
            string host = "https://127.0.0.1:" + OnboardingPort;
            // The identity host is stored as the Admin lists them; the setting points it at the stand-in.
            System.Environment.SetEnvironmentVariable("RENRELIN_ONBOARDING_IDENTITY_HOST", host);
            return new Models.Environment { Id = 1, SourceType = "onboarding", TargetType = "entra", SourceInfo = new SourceInfo(1, host, "onb-client", secret, "acme-tenant", "https://signin.talmenex.net") };
        }

        [Fact]
        public void ReadyReportBecomesEmployeesWithTheirManager()
        {
            var reader = new ReadyAPIReaderService(Ready("Ready-Secret-1"));
            // Result blocks until the reader has finished every call it makes.
            var employees = reader.GetEmployeesAsync(false).Result;
            Assert.True(reader.AllSourceCallsSuccessful);
            Assert.Equal(4, employees.Count);
            // At least one employee has to come back with a supervisor filled in from the report.
            Assert.Contains(employees, x => x.ReadyEmployment.Supervisor != null);
        }

        [Fact]
        public void ReadyBadLoginIsReportedNotThrown()
        {
            var reader = new ReadyAPIReaderService(Ready("wrong"));
            // A rejected login returns an empty list and clears the success flag; no exception
            // reaches the test.
            Assert.Empty(reader.GetEmployeesAsync(false).Result);
            Assert.False(reader.AllSourceCallsSuccessful);
            Assert.Equal(Models.PingResultTypes.Failed, reader.PingSavedReportsAdvanced().Result.Result);
        }

        [Fact]
        public void ReadyWriterUpdatesTheEmailThatAReadShows()
        {
            var writer = new ReadyAPIWriterService(Ready("Ready-Secret-1").SourceInfo);
            // The server is shared, so the email written here stays in place for the read that
            // follows.
            Assert.True(writer.UpdateEmployeeEmailAsync("R1002", "A-5002", null, "written@acme.example", "Person.PrimaryEmail").Result);
            // A new reader is used so the email is fetched again from the server.
            var employee = new ReadyAPIReaderService(Ready("Ready-Secret-1")).GetEmployeesAsync(false).Result.Single(x => x.EmployeeId == "R1002");
            Assert.Equal("written@acme.example", employee.ReadyPerson.PrimaryEmail);
        }

        [Fact]
        public void OnboardingNewHiresBecomeEmployees()
        {
            var reader = new OnboardingAPIReaderService(Onboarding("Onb-Secret-9"));
            var employees = reader.GetEmployeesAsync(false).Result;
            Assert.True(reader.AllSourceCallsSuccessful);
            Assert.Equal(3, employees.Count);
            // Reading employees also fills ProvisioningItemCodes, and the seed's codes include
            // LAPTOP.
            Assert.Contains("LAPTOP", reader.ProvisioningItemCodes);
        }

        [Fact]
        public void OnboardingBadSecretIsReportedNotThrown()
        {
            var reader = new OnboardingAPIReaderService(Onboarding("wrong"));
            // A wrong secret returns no employees and clears the success flag; no exception
            // reaches the test.
            Assert.Empty(reader.GetEmployeesAsync(false).Result);
            Assert.False(reader.AllSourceCallsSuccessful);
            // The token check also reports Failed for the same wrong secret.
            Assert.Equal(Models.PingResultTypes.Failed, reader.PingTokenIntrospectAsync().Result.Result);
        }
    }
}
