/*
 * Tests the Entra reader and writer services against a local Python Graph server, which the first
 * constructed instance starts and which then serves every later test in the process. Each test
 * builds a fresh environment whose target points at that server. Its mappings cover department,
 * account state and one group, and tests add any others they need. The tests check writes in three
 * ways: by reading the user back with a new reader, by reading the change log stored through
 * ProcessLogger, or by reading the HR server that ProTests starts.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RenreLin.EntraService;
using RenreLin.Models;
using RenreLin.Models.Target;
using RenreLin.Models.Target.Entra;
using RenreLin.ProcessLogging;
using RenreLin.TALMENEXService.Pro;
using Xunit;
using Environment = RenreLin.Models.Environment;
using Pro = RenreLin.Models.Source.Pro;

namespace RenreLin.Tests
{
    /// <summary>
    /// Sharing the "data folder" collection with ProTests and TransformTests makes xUnit run these
    /// tests one after another, not in parallel with them, so the shared data folder and static
    /// servers are never used by two tests at once.
    /// </summary>
    [Collection("data folder")]
    public class EntraTests
    {
        /// <summary>
        /// Group id used twice: by the group mapping built in the constructor, and by the update
        /// test, which expects it as a key in the user's Groups afterwards.
        /// </summary>
        const string SalesTeam = "9a000000-0000-4000-8000-000000000003";
        /// <summary>
        /// Static, so the Graph server starts at most once per process; zero means it has not been
        /// started yet.
        /// </summary>
        static int port;
        readonly Environment environment;
        readonly Logging.Logger logger;

        public EntraTests()
        {
            // Reads DataFolderFixture.Root only so that it is evaluated before any test touches
            // the data folder; the value is discarded.
            _ = DataFolderFixture.Root;
            if (port == 0)
            {
                // The doubled braces leave literal {port} and {cert} in the string, so StartPython
                // takes its replacing branch: it puts in the free port and the certificate folder
                // and does not append --port or --cert-dir.
                port = StandIns.StartPython("graph/server.py", $"{{port}} \"{System.IO.Path.Combine(StandIns.Repo, "stubs", "graph", "seed.json")}\" \"{{cert}}\"");
                // Set once with the port, so every service built later in the process sees the
                // same loopback base.
                System.Environment.SetEnvironmentVariable("RENRELIN_ENTRA_AUTHORITY", $"https://127.0.0.1:{port}/");
            }
            // The logger's employees are the IDs these tests act on: 2001 and 2002 for the two new
            // hires, and 1002 for the seeded user.
            logger = new Logging.Logger(1, false) { Employees = new List<Logging.Employee> { new Logging.Employee("2001"), new Logging.Employee("2002"), new Logging.Employee("1002") } };
            environment = new Environment { Id = 1, SourceType = "pro", TargetType = "entra", Mappings = new BindingList<Mapping>(), SourceInfo = new Models.Source.SourceInfo() };
            environment.TargetInfo = new TargetInfo { Domain = "https://127.0.0.1:" + port, EntraTenantID = "7d3a1c52-0f4e-4b8e-9a61-3c2f8e5b1a90", EntraClientID = "c0ffee00-1111-4222-8333-444455556666", EntraClientSecret = "stand-in-secret" };
            // These mappings use the placeholder expression "x" because the tests set the
            // attribute values on the insert or update user themselves.
            foreach (var attribute in new[] { "department", "EnableAccount" })
            {
                environment.Mappings.Add(new Mapping("pro", "entra", attribute, attribute, "x"));
            }
            // A group mapping with the expression "true" that is tied to SalesTeam; the update
            // test records a matching group result against the same id.
            environment.Mappings.Add(new Mapping("pro", "entra", "Sales Team", "Group", "true") { GroupId = SalesTeam });
        }

        /// <summary>
        /// Builds a match list with a single expression that compares one Entra attribute to the
        /// given value.
        /// </summary>
        static BindingList<IdentityMatchExpression> By(string attribute, string value)
        {
            return new BindingList<IdentityMatchExpression> { new IdentityMatchExpression("pro", "entra", attribute, "x", value) };
        }

        /// <summary>
        /// The new hire carries two candidate identities in order, so a writer that finds the first
        /// name taken can fall back to the second.
        /// </summary>
        static Employee NewHire(string employeeId)
        {
            var employee = new Employee("pro", "entra") { Person = new Models.Source.Pro.Person { EmployeeId = employeeId, FirstName = "New", LastName = "Hire" } };
            employee.InsertUser = new EntraInsertUser(employee, "pro")
            {
                Identity = new List<Identity> { new Identity("new.hire", null, "New Hire"), new Identity("new.hire2", null, "New Hire 2") },
                userPrincipalNameSuffix = "@contoso.example", givenName = "New", surname = "Hire", password = "Init!al-Passw0rd", department = "Marketing", EnableAccount = true
            };
            return employee;
        }

        /// <summary>
        /// The server grants User.ReadWrite.All, which is expected as Success, while
        /// Group.ReadWrite.All comes back Optional; Single fails if either name is missing or
        /// repeated.
        /// </summary>
        [Fact]
        public void PingReportsTheGrantedPermissions()
        {
            var reader = new EntraReaderService(environment, logger);
            Assert.Equal(PingResultTypes.Success, reader.PingAsync().Result.Result);
            var permissions = reader.GetPermissions().Result;
            Assert.Equal(PingResultTypes.Success, permissions.Single(p => p.Name == "User.ReadWrite.All").Result);
            Assert.Equal(PingResultTypes.Optional, permissions.Single(p => p.Name == "Group.ReadWrite.All").Result);
        }

        /// <summary>
        /// Matching on employeeID 1002 must yield exactly one user, and that user must already
        /// belong to the seeded Finance Team group.
        /// </summary>
        [Fact]
        public void IdentityMatchFindsTheSeededUser()
        {
            var user = (EntraUser)new EntraReaderService(environment, logger).GetUsers("1002", "1002", By("employeeID", "1002")).Single();
            Assert.Equal("bob.ray@contoso.example", user.userPrincipalName);
            Assert.Contains(user.Groups.Values, g => g.Name == "Finance Team");
        }

        /// <summary>
        /// Both hires share the same identity list. The first insert takes "new.hire" plus the
        /// suffix. The second, finding that name used, moves on to "new.hire2" plus the suffix, as
        /// the two assertions check.
        /// </summary>
        [Fact]
        public void SecondInsertWithTheSameNameMovesToTheNextIdentity()
        {
            var writer = new EntraWriterService(environment, logger);
            var first = NewHire("2001");
            var second = NewHire("2002");
            Assert.True(writer.InsertUserAsync(first, environment.Mappings).Result);
            Assert.True(writer.InsertUserAsync(second, environment.Mappings).Result);
            Assert.Equal("new.hire@contoso.example", first.EntraUser.userPrincipalName);
            Assert.Equal("new.hire2@contoso.example", second.EntraUser.userPrincipalName);
        }

        /// <summary>
        /// Disabling the account, changing the department and adding the group all happen in one
        /// UpdateUser call; a new reader then confirms each change on the server.
        /// </summary>
        [Fact]
        public void UpdateChangesDisablesAndAddsTheGroup()
        {
            var employee = Bob(out var update);
            update.department = "Operations";
            update.EnableAccount = false;
            update.AddGroupResult(SalesTeam, null, "Sales Team", true);
            Assert.True(new EntraWriterService(environment, logger).UpdateUser(employee, environment.Mappings));

            var after = (EntraUser)new EntraReaderService(environment, logger).GetUsers("1002", "1002", By("employeeID", "1002")).Single();
            Assert.Equal("Operations", after.department);
            Assert.False(after.Enabled);
            Assert.True(after.Groups.ContainsKey(SalesTeam));
        }

        /// <summary>
        /// Reads the seeded user fresh on each call, so any change an earlier test made on the
        /// shared server shows up in what it returns.
        /// </summary>
        Employee Bob(out EntraUpdateUser update)
        {
            var bob = (EntraUser)new EntraReaderService(environment, logger).GetUsers("1002", "1002", By("employeeID", "1002")).Single();
            var employee = new Employee("pro", "entra") { Person = new Pro.Person { EmployeeId = "1002", FirstName = "Bob", LastName = "Ray" }, Users = new List<IUser> { bob } };
            // The chained assignment stores the update both on the employee and in the out
            // parameter, and the back-reference lets the update reach its employee.
            employee.UpdateUser = update = new EntraUpdateUser(bob, "pro") { Employee = employee };
            return employee;
        }

        /// <summary>
        /// A stored environment and a started process log are needed because this test reads the
        /// change back from the log, not from the user.
        /// </summary>
        [Fact]
        public void ResetPasswordIsMaskedInTheChangeLog()
        {
            var stored = Store.StoreWriter.InsertEnvironment(new Environment { Description = "entra password", SourceType = "pro", TargetType = "entra" });
            Logging.ProcessLogger.Start(stored.Id, stored.Description, "Sync", "link", "filter", "auto", 1, 1, 0, 0, 0, 1, 7, 50);
            Logging.ProcessLogger.AddEmployee(new Models.ProcessLogging.Employee { EmployeeId = "1002" });
            environment.Mappings.Add(new Mapping("pro", "entra", "Reset Password", "ResetPassword", "x"));
            var employee = Bob(out var update);
            update.ResetPassword = "N3w-Passw0rd!";
            Assert.True(new EntraWriterService(environment, logger).UpdateUser(employee, environment.Mappings));
            // The process log is ended before ProcessReader reads it, so the recorded
            // ResetPassword change is in place when looked up.
            Logging.ProcessLogger.End();

            var change = new ProcessReader(stored).GetProcess(Logging.ProcessLogger.ProcessId).Employees.Single().EmployeeChanges.Single(x => x.Name == "ResetPassword");
            // The change log must hold the mask, never the password set a few lines above.
            Assert.Equal("<password>", change.NewValue);
        }

        /// <summary>
        /// The write-back address is missing while the other attributes still need updating, to
        /// show that one failing write-back does not stop the rest.
        /// </summary>
        [Fact]
        public void UpdateGoesOnPastAMissingWriteBackAddressAndRemovesTheManagerOfAnEmployeeWithoutASupervisor()
        {
            // With Target as source of truth, the mail value flows back toward HR instead of from
            // it.
            environment.Mappings.Add(new Mapping("pro", "entra", "Email", "mail", "x") { SourceOfTruth = SourceOfTruthTypes.Target });
            environment.Mappings.Add(new Mapping("pro", "entra", "Job Title", "jobTitle", "x"));
            environment.Mappings.Add(new Mapping("pro", "entra", "Manager", "manager", "x"));
            var employee = Bob(out var update);
            employee.Employments = new List<Models.Source.IEmployment> { new Pro.Employment { EmployeeNumber = "1002" } };
            ((EntraUser)employee.User).manager = "ann.lee@contoso.example";
            update.MailSourceOfTruth = "Person.EmailAddress";
            update.MailSourceOfTruthValue = null;
            update.jobTitle = "Senior Accountant";
            update.manager = null;
            Assert.True(new EntraWriterService(environment, logger).UpdateUser(employee, environment.Mappings));

            Assert.True(employee.AttributeChangedTo("jobTitle", "Senior Accountant"));
            Assert.True(employee.AttributeChangedTo("manager", null));
        }

        /// <summary>
        /// The HR employment holds the digits with country USA, and the Entra value is the same
        /// digits after +1 with no space. The HR number must stay unchanged after the update.
        /// </summary>
        [Fact]
        public void PhoneStoredWithItsCallingCodeAndNoSpaceEqualsTheHRNumber()
        {
            // Takes the source settings from ProTests, which starts the HR server if it is not yet
            // running.
            environment.SourceInfo = ProTests.ProEnvironment(ProTests.Port).SourceInfo;
            environment.Mappings.Add(new Mapping("pro", "entra", "Mobile Phone", "mobilePhone", "x") { SourceOfTruth = SourceOfTruthTypes.Target });
            var employee = Bob(out var update);
            employee.Employments = new List<Models.Source.IEmployment> { new Pro.Employment { EmployeeNumber = "1001", CompanyCode = "ACM", WorkPhoneNumber = "6175550100", WorkPhoneCountry = "USA" } };
            update.MobilePhoneSourceOfTruth = "Employment.WorkPhoneNumber";
            update.MobilePhoneSourceOfTruthValue = "+16175550100";
            Assert.True(new EntraWriterService(environment, logger).UpdateUser(employee, environment.Mappings));

            // A separate reader confirms that the stored HR work phone for E001 still has its
            // original digits.
            var employees = new ProAPIReaderService(ProTests.ProEnvironment(ProTests.Port)).GetEmployeesAsync(false).Result;
            Assert.Equal("6175550100", ((Pro.Employment)employees.Single(x => x.EmployeeId == "E001").Employment).WorkPhoneNumber);
        }
    }
}
