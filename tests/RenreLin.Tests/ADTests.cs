using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RenreLin.ADService;
using RenreLin.Models;
using RenreLin.Models.Source;
using RenreLin.Models.Target;
using RenreLin.Models.Target.AD;
using Xunit;
using Pro = RenreLin.Models.Source.Pro;
using Environment = RenreLin.Models.Environment;

namespace RenreLin.Tests
{
    /// <summary>
    /// Sharing the "data folder" collection keeps these tests from running in parallel with other
    /// test classes in that collection.
    /// </summary>
    [Collection("data folder")]
    public class ADTests
    {
        const string Admin = "CN=Administrator,CN=Users,DC=example,DC=com";
        /// <summary>
        /// Static so the directory starts once per process: xUnit builds a new instance for every
        /// test, and only the first one sees zero.
        /// </summary>
        static int port;
        readonly Logging.Logger logger;

        public ADTests()
        {
            // Read only for its side effect, before the directory is started.
            _ = DataFolderFixture.Root;
            if (port == 0)
            {
                port = StandIns.StartDirectory();
            }
            // A fresh logger for each test; the writer tests add the employee they log under
            // before calling the writer.
            logger = new Logging.Logger(1, false) { Employees = new List<Logging.Employee>() };
        }

        static Environment Directory(string password)
        {
            var environment = new Environment { Id = 1, SourceType = "pro", TargetType = "onprem", Mappings = new BindingList<Mapping>() };
            environment.TargetInfo = new TargetInfo { Domain = $"LDAP://127.0.0.1:{port}/DC=example,DC=com", UserName = Admin, Password = password };
            foreach (var attribute in new[] { "Container", "department", "title", "EnableAccount", "employeeID" })
            {
                environment.Mappings.Add(new Mapping("pro", "onprem", attribute, attribute, "x"));
            }
            // This group's DN and SID are the ones the update test grants, so that membership is
            // covered by a mapping.
            environment.Mappings.Add(new Mapping("pro", "onprem", "VPN Users", "Group", "x") { GroupDistinguishedName = "CN=VPN Users,OU=Groups,DC=example,DC=com", GroupId = "S-1-5-21-1004336348-1177238915-682003330-1106" });
            return environment;
        }

        /// <summary>
        /// A single match rule: the directory's employeeID must equal the given value.
        /// </summary>
        static BindingList<IdentityMatchExpression> ByEmployeeId(string employeeId)
        {
            return new BindingList<IdentityMatchExpression> { new IdentityMatchExpression("pro", "onprem", "employeeID", "", employeeId) };
        }

        /// <summary>
        /// The employee number is "E" plus the id, so 3101 gives E3101, with status code "A".
        /// </summary>
        static Employee NewEmployee(string id, string first, string last)
        {
            return new Employee("pro", "onprem")
            {
                Person = new Pro.Person { EmployeeId = id, FirstName = first, LastName = last },
                Employments = new List<IEmployment> { new Pro.Employment { EmployeeNumber = "E" + id, EmployeeStatusCode = "A" } }
            };
        }

        [Fact]
        public void IdentityMatchFindsTheSeededUser()
        {
            var user = (ADUser)new ADReaderService(Directory("AdminPass1"), logger).GetUsers("1002", "1002", ByEmployeeId("1002")).Single();
            Assert.Equal("1002", user.employeeID);
            Assert.Contains(user.Groups.Values, g => g.Name == "Sales Team");
        }

        [Fact]
        public void GlobalCatalogLookupFindsTheUserByEmployeeId()
        {
            var environment = Directory("AdminPass1");
            // The global catalog reuses the same endpoint and credentials as the domain
            // connection.
            environment.TargetInfo.UseGC = environment.TargetInfo.SetGC = true;
            environment.TargetInfo.GCDomain = environment.TargetInfo.Domain;
            environment.TargetInfo.GCUserName = Admin;
            environment.TargetInfo.GCPassword = "AdminPass1";
            var user = (ADUser)new ADReaderService(environment, logger).GetGCUserByEmployeeId("1002");
            Assert.Equal("1002", user.employeeID);
            Assert.Contains(user.Groups.Values, g => g.Name == "Sales Team");
        }

        [Fact]
        public void PingSucceedsAndFailsWithAWrongPassword()
        {
            // The two calls differ only in the password, so the Failed result follows from the
            // credentials alone.
            Assert.Equal(PingResultTypes.Success, new ADReaderService(Directory("AdminPass1"), logger).PingAsync().Result.Result);
            Assert.Equal(PingResultTypes.Failed, new ADReaderService(Directory("wrong"), logger).PingAsync().Result.Result);
        }

        [Fact]
        public void InsertThenUpdateWritesTheDirectory()
        {
            var environment = Directory("AdminPass1");
            var employee = NewEmployee("3101", "Nina", "Hire");
            logger.Employees.Add(new Logging.Employee("3101"));
            // Of the two identities, the test expects the second, nhire, to become the account
            // name.
            var insert = new ADInsertUser(employee, "pro")
            {
                Identity = new List<Identity> { new Identity("jdoe", "jdoe", "Jane Doe"), new Identity("nina.hire", "nhire", "Nina Hire") },
                Container = "OU=New Users", userPrincipalNameSuffix = "@example.com", password = "Init#Pass9", AccountType = "User",
                EnableAccount = true, department = "Engineering", title = "Engineer"
            };
            insert.employeeID = "3101";
            employee.InsertUser = insert;
            Assert.True(new ADWriterService(environment, logger).InsertUserAsync(employee, environment.Mappings).Result);

            var inserted = (ADUser)new ADReaderService(environment, logger).GetUsers("3101", "3101", ByEmployeeId("3101")).Single();
            Assert.Equal("nhire", inserted.sAMAccountName);
            Assert.Equal("Engineering", inserted.department);
            // Compared in lower case so the casing of the OU in the returned DN does not matter.
            Assert.Contains("ou=new users", inserted.distinguishedName.ToLowerInvariant());

            var changed = NewEmployee("3101", "Nina", "Hire");
            // The update starts from the user just read, linked both ways to a new employee
            // object.
            changed.Users = new List<IUser> { inserted };
            inserted.Employee = changed;
            // The account is disabled and Container points at the Disabled Users OU, which the
            // later DN check expects the user to be moved into.
            var update = new ADUpdateUser(inserted, "pro") { title = "Senior Engineer", EnableAccount = false, Container = "OU=Disabled Users" };
            update.AddGroupResult("S-1-5-21-1004336348-1177238915-682003330-1106", "CN=VPN Users,OU=Groups,DC=example,DC=com", "VPN Users", true);
            changed.UpdateUser = update;
            Assert.True(new ADWriterService(environment, logger).UpdateUser(changed, environment.Mappings));

            var updated = (ADUser)new ADReaderService(environment, logger).GetUsers("3101", "3101", ByEmployeeId("3101")).Single();
            Assert.Equal("Senior Engineer", updated.title);
            Assert.False(updated.Enabled);
            Assert.Contains("ou=disabled users", updated.distinguishedName.ToLowerInvariant());
            Assert.Contains(updated.Groups.Values, g => g.Name == "VPN Users");
        }

        [Fact]
        public void PhoneStoredWithItsCallingCodeAndNoSpaceEqualsTheHRNumber()
        {
            var environment = Directory("AdminPass1");
            environment.SourceInfo = ProTests.ProEnvironment(ProTests.Port).SourceInfo;
            // For Mobile the directory, not HR, is the source of truth.
            environment.Mappings.Add(new Mapping("pro", "onprem", "Mobile", "mobile", "x") { SourceOfTruth = SourceOfTruthTypes.Target });
            var user = (ADUser)new ADReaderService(environment, logger).GetUsers("1002", "1002", ByEmployeeId("1002")).Single();
            var employee = new Employee("pro", "onprem") { Person = new Pro.Person { EmployeeId = "1002" }, Users = new List<IUser> { user } };
            logger.Employees.Add(new Logging.Employee("1002"));
            employee.Employments = new List<IEmployment> { new Pro.Employment { EmployeeNumber = "1001", CompanyCode = "ACM", WorkPhoneNumber = "6175550100", WorkPhoneCountry = "USA" } };
            // Worked case: the USA calling code 1 before 6175550100, with no space, gives
            // +16175550100, which the test expects to count as equal to the HR number.
            employee.UpdateUser = new ADUpdateUser(user, "pro") { Employee = employee, MobileSourceOfTruth = "Employment.WorkPhoneNumber", MobileSourceOfTruthValue = "+16175550100" };
            Assert.True(new ADWriterService(environment, logger).UpdateUser(employee, environment.Mappings));

            var employees = new TALMENEXService.Pro.ProAPIReaderService(ProTests.ProEnvironment(ProTests.Port)).GetEmployeesAsync(false).Result;
            Assert.Equal("6175550100", ((Pro.Employment)employees.Single(x => x.EmployeeId == "E001").Employment).WorkPhoneNumber);
        }
    }
}
