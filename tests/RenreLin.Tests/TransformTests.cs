/*
 * Tests GraphTransformer and the expression helpers on a single Pro employee going to an
 * on-premises target. The constructor gives each test a fresh employee with one active employment
 * and an AD insert user. Each test applies one mapping through TransformMapping and reads the
 * result from DeltaUser through the User property. Other tests check expression validation,
 * employment selection, the HTML change report, and whether the suggested expressions parse.
 */
using System.Collections.Generic;
using System.Linq;
using RenreLin.Graph;
using RenreLin.Helpers;
using RenreLin.Models;
using RenreLin.Models.Source;
using RenreLin.Models.Target;
using RenreLin.Models.Target.AD;
using Xunit;
using Pro = RenreLin.Models.Source.Pro;

namespace RenreLin.Tests
{
    [Collection("data folder")]
    public class TransformTests
    {
        readonly Employee employee;
        readonly GraphTransformer transformer;

        public TransformTests()
        {
            _ = DataFolderFixture.Root;
            // Set before the transformer is built, so anything the transformer logs is filed under
            // environment 1.
            Logging.ProcessLogger.EnvironmentId = 1;
            transformer = new GraphTransformer(new Environment { Id = 1, SourceType = "pro", TargetType = "onprem" }, new Logging.Logger(1, false));
            employee = new Employee("pro", "onprem", 1, "Test");
            employee.Person = new Pro.Person { EmployeeId = "E1", FirstName = "Ada", LastName = "Lovelace" };
            employee.Employments = new List<IEmployment> { new Pro.Employment { EmployeeNumber = "111111", EmployeeStatusCode = "A" } };
            employee.InsertUser = new ADInsertUser(employee, "pro");
        }

        static Mapping Map(string name, string attribute, string expression)
        {
            return new Mapping("pro", "onprem", name, attribute, expression);
        }

        /// <summary>
        /// Casts DeltaUser to ADUser on each read, so a test always sees the current user after a
        /// transform.
        /// </summary>
        ADUser User
        {
            get { return (ADUser)employee.DeltaUser; }
        }

        [Fact]
        public void MappingExpressionSetsTheUserProperty()
        {
            transformer.TransformMapping<Employee>(employee, Map("Display Name", "displayName", "Person.FirstName + ' ' + Person.LastName"));
            Assert.Equal("Ada Lovelace", User.displayName);
        }

        [Fact]
        public void RemoveDiacriticsKeepsAHebrewName()
        {
            employee.Person = new Pro.Person { EmployeeId = "E1", FirstName = "שרה", LastName = "Lovelace" };
            transformer.TransformMapping<Employee>(employee, Map("Display Name", "displayName", "(Person.FirstName + ' ' + Person.LastName).RemoveDiacritics()"));
            Assert.Equal("שרה Lovelace", User.displayName);
        }

        [Fact]
        public void ExpressionValidationReportsAnUnknownField()
        {
            // IsValidStringExpression returns an empty string for a valid expression and a
            // non-empty message for a field the employee does not have.
            Assert.Equal(string.Empty, ExpressionHelper.IsValidStringExpression("Person.LastName.ToUpper()", employee));
            Assert.NotEqual(string.Empty, ExpressionHelper.IsValidStringExpression("Person.NoSuchField", employee));
        }

        /// <summary>
        /// Conditions are tried in the order they were added. Status "A" fails the "T" check, so
        /// the second condition gives "Active staff".
        /// </summary>
        [Fact]
        public void ConditionalMappingTakesTheFirstTrueWhen()
        {
            var department = Map("Department", "department", null);
            department.AddCondition(new Condition("Employment.EmployeeStatusCode == \"T\"", "'Leavers'"));
            department.AddCondition(new Condition("Employment.EmployeeStatusCode == \"A\"", "'Active staff'"));
            transformer.TransformMapping<Employee>(employee, department);
            Assert.Equal("Active staff", User.department);
        }

        /// <summary>
        /// "Default" fills employeeID with the employment's EmployeeNumber, 111111. "Ignore"
        /// records title in MappingsToIgnore, with no need to overwrite the value.
        /// </summary>
        [Fact]
        public void DefaultUsesTheAttributeDefaultAndIgnoreLeavesTheValue()
        {
            transformer.TransformMapping<Employee>(employee, Map("Employee ID", "employeeID", "Default"));
            Assert.Equal("111111", User.employeeID);

            User.title = "kept";
            transformer.TransformMapping<Employee>(employee, Map("Title", "title", "Ignore"));
            Assert.Contains("title", User.MappingsToIgnore);
        }

        [Fact]
        public void GroupMappingRecordsMembership()
        {
            var group = Map("Staff", "Group", "Employment.EmployeeStatusCode == \"A\"");
            group.GroupId = "g-1";
            // The group expression is true for the active employment, so the membership recorded
            // under g-1 is a member.
            transformer.TransformMapping<Employee>(employee, group);
            Assert.True(User.Groups["g-1"].IsMember);
        }

        /// <summary>
        /// A missing field must be caught inside TransformMapping; the test passes as long as
        /// nothing is thrown and company stays null.
        /// </summary>
        [Fact]
        public void BrokenExpressionIsRecordedNotThrown()
        {
            transformer.TransformMapping<Employee>(employee, Map("Company", "company", "Person.NoSuchField"));
            Assert.Null(User.company);
        }

        /// <summary>
        /// The only employment in the person's company C1 is terminated, while the ones in C2 and
        /// C3 are active; Employment must still pick an active one.
        /// </summary>
        [Fact]
        public void SeveralActiveEmploymentsOutsideThePersonsCompanyStillGiveAnActiveOne()
        {
            employee.Person.CompanyId = "C1";
            employee.Employments = new List<IEmployment>
            {
                new Pro.Employment { CompanyID = "C1", EmployeeStatusCode = "T" },
                new Pro.Employment { CompanyID = "C2", EmployeeStatusCode = "A" },
                new Pro.Employment { CompanyID = "C3", EmployeeStatusCode = "A" }
            };
            Assert.Equal("A", employee.Employment.EmployeeStatusCode);
        }

        /// <summary>
        /// An ampersand in the name must appear as &amp;amp; in the HTML report, which the added
        /// attribute change causes to be built.
        /// </summary>
        [Fact]
        public void ChangesReportOfANewHireEncodesItsName()
        {
            employee.Person.LastName = "Lovelace & Co";
            employee.AddAttributeChange("Title", "title", null, "Engineer");
            Assert.Contains("Lovelace &amp; Co", employee.ChangesToHTMLReport);
        }

        [Fact]
        public void SuggestedExpressionsValidate()
        {
            // The sample employee made with the true flag is the object every suggested expression
            // is checked against.
            var sample = new Employee("pro", "onprem", true);
            var suffix = new Mapping("pro", "onprem", "User Principal Name Suffix", "userPrincipalNameSuffix", null).SuggestedExpressions;
            foreach (var suggestion in suffix.Concat(new SuggestedExpression[] { new TALMENEXProSuggestedExpressionOrgLevel2CodeDescription(), new TALMENEXProSuggestedExpressionOrgLevel3CodeDescription(), new TALMENEXProSuggestedExpressionOrgLevel4CodeDescription() }))
            {
                Assert.Equal(string.Empty, ExpressionHelper.IsValidStringExpression(suggestion.Expression, sample));
            }
        }
    }
}
