/*
 * Evaluates an employee's configured mappings with Z.Expressions and writes the results onto the
 * employee's delta user model. The constructor builds four evaluation contexts: string, bool, date
 * and numeric. Each context shares the same constants and helpers. TransformAllMappings then runs
 * the mappings in three ordered passes: field, logic and rule mappings first, then notifications,
 * then groups. The "Identity" mapping goes to TransformIdentityMapping, which turns each
 * identity's three expressions into an Identity entry. CheckForIgnore evaluates a then-expression
 * and records the mapping's LDAP attribute when the result is the Ignore marker.
 */
using RenreLin.Helpers;
using RenreLin.Logging;
using RenreLin.Models;
using RenreLin.Models.ProcessLogging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Z.Expressions;
using Employee = RenreLin.Models.Employee;

namespace RenreLin.Graph
{
    public partial class GraphTransformer
    {
        #region .  Properties .

        /// <summary>
        /// Supplies the mapping list that TransformAllMappings filters and orders.
        /// </summary>
        public RenreLin.Models.Environment Environment { get; set; }
        /// <summary>
        /// Receives per-employee verbose messages and processing-state changes.
        /// </summary>
        public RenreLin.Logging.Logger Logger { get; set; }

        /// <summary>
        /// Used both by CheckForIgnore and by every identity expression, so changes to its
        /// registrations affect both.
        /// </summary>
        public EvalContext StringExpressionContext { get; set; }
        public EvalContext BoolExpressionContext { get; set; }
        public EvalContext DateTimeExpressionContext { get; set; }
        public EvalContext NumericExpressionContext { get; set; }

        #endregion

        #region .  Constructors  .

        public GraphTransformer(RenreLin.Models.Environment environment, RenreLin.Logging.Logger logger)
        {
            this.Environment = environment;
            this.Logger = logger;

            #region .  Create the global Expression Contexts  .

            this.StringExpressionContext = new EvalContext();
            // All four contexts define "Default" and "default" as true, so mapping expressions can
            // use either casing.
            this.StringExpressionContext.RegisterGlobalConstant("Default", true);
            this.StringExpressionContext.RegisterGlobalConstant("default", true);
            // Only here does Ignore evaluate to the literal string "Ignore", which is exactly what
            // CheckForIgnore compares against. The other three contexts map Ignore to null.
            this.StringExpressionContext.RegisterGlobalConstant("Ignore", "Ignore");
            this.StringExpressionContext.RegisterGlobalConstant("Auto", "Auto");
            this.StringExpressionContext.RegisterGlobalConstant("AutoWithClear", "AutoWithClear");
            this.StringExpressionContext.RegisterExtensionMethod(typeof(StringExtensions));
            this.StringExpressionContext.RegisterAssembly(typeof(JsonConvert).Assembly);
            this.StringExpressionContext.RegisterAssembly(typeof(HttpUtility).Assembly);

            this.BoolExpressionContext = new EvalContext();
            this.BoolExpressionContext.RegisterGlobalConstant("Default", true);
            this.BoolExpressionContext.RegisterGlobalConstant("default", true);
            this.BoolExpressionContext.RegisterGlobalConstant("Ignore", null);
            this.BoolExpressionContext.RegisterExtensionMethod(typeof(StringExtensions));
            this.BoolExpressionContext.RegisterAssembly(typeof(JsonConvert).Assembly);
            this.BoolExpressionContext.RegisterAssembly(typeof(HttpUtility).Assembly);

            this.DateTimeExpressionContext = new EvalContext();
            this.DateTimeExpressionContext.RegisterGlobalConstant("Default", true);
            this.DateTimeExpressionContext.RegisterGlobalConstant("default", true);
            this.DateTimeExpressionContext.RegisterGlobalConstant("Ignore", null);
            // In date expressions, Never evaluates to 1 January 2999.
            this.DateTimeExpressionContext.RegisterGlobalConstant("Never", new DateTime(2999, 01, 01));
            this.DateTimeExpressionContext.RegisterExtensionMethod(typeof(StringExtensions));
            this.DateTimeExpressionContext.RegisterAssembly(typeof(JsonConvert).Assembly);
            this.DateTimeExpressionContext.RegisterAssembly(typeof(HttpUtility).Assembly);

            this.NumericExpressionContext = new EvalContext();
            this.NumericExpressionContext.RegisterGlobalConstant("Default", true);
            this.NumericExpressionContext.RegisterGlobalConstant("default", true);
            this.NumericExpressionContext.RegisterGlobalConstant("Ignore", null);
            this.NumericExpressionContext.RegisterExtensionMethod(typeof(StringExtensions));
            this.NumericExpressionContext.RegisterAssembly(typeof(JsonConvert).Assembly);
            this.NumericExpressionContext.RegisterAssembly(typeof(HttpUtility).Assembly);

            #endregion
        }

        #endregion

        #region .  Methods  .

        public bool TransformAllMappings(Employee employee)
        {
            // Returns success without logging anything or changing the processing state.
            if (employee.DeltaUser == null)
            {
                //During the first test processing no transformation is required - empty Employee deltaUserModel container is passed in
                return true;
            }

            // The count logged is every mapping in the environment, not only those transformed
            // below.
            this.Logger.EmployeeLogVerbose(employee.EmployeeId, $"Transforming {this.Environment.Mappings.Count} mapping expressions");
            this.Logger.SetEmployeeProcessingState(employee.EmployeeId, ProcessingStates.TransformGraph);

            #region .  Transform mappings in processing order  .

            // Rules flagged as notifications are left for the notification pass. OrderBy is
            // stable, so mappings with equal ProcessingOrder keep their list order.
            var fieldMappings = this.Environment.Mappings.Where(x => x.IsField || x.IsFieldLogic || (x.IsRule && !x.IsNotification)).OrderBy(x => x.ProcessingOrder);

            foreach (var mapping in fieldMappings)
            {
                // Dispatch uses an exact, case-sensitive match on the mapping name.
                switch (mapping.Name)
                {
                    case "Identity":
                        TransformIdentityMapping(employee, mapping);
                        break;
                    case "Identity Match":

                        //Do not transform the match mapping - it is a special type of mapping with an input expression that is a field map
                        break;
                    default:
                        TransformMapping<Employee>(employee, mapping);
                        break;
                }
            }

            // Runs after the field pass, so when an "Ignore Field Mappings" mapping exists and the
            // delta user's IgnoreFieldMappings is true, IsDisable ends up false whatever the field
            // mappings set.
            if (this.Environment.Mappings.FirstOrDefault(x => x.Name == "Ignore Field Mappings") != null)
            {
                if (employee.DeltaUser.IgnoreFieldMappings == true)
                {
                    employee.IsDisable = false;
                }
            }

            // Notifications whose LDAP attribute starts with "OnCompleteNotification" are skipped
            // here. Those that remain run after all field and rule mappings, so they see their
            // results.
            var notificationMappings = this.Environment.Mappings.Where(x => x.IsNotification && !x.LDAPAttribute.StartsWith("OnCompleteNotification")).OrderBy(x => x.ProcessingOrder);

            foreach (var mapping in notificationMappings)
            {
                TransformMapping<Employee>(employee, mapping);
            }

            // Group mappings run last, after fields and notifications.
            var groupMappings = this.Environment.Mappings.Where(x => x.IsGroup).OrderBy(x => x.ProcessingOrder);

            foreach (var mapping in groupMappings)
            {
                TransformMapping<Employee>(employee, mapping);
            }

            #endregion

            // Nothing in this method catches exceptions, so a throw from any pass leaves the state
            // at TransformGraph and this line is never reached.
            this.Logger.SetEmployeeProcessingState(employee.EmployeeId, ProcessingStates.TransformGraphSuccess);
            return true;
        }
        /// <summary>
        /// Evaluates thenExpression against dataObject in the string context. T chooses how the
        /// ignore is recorded: only Employee gets an entry, in DeltaUser.MappingsToIgnore. Every
        /// failure is swallowed.
        /// </summary>
        private void CheckForIgnore<T>(object dataObject, Mapping mapping, string thenExpression)
        {
            //if the mapping's then expression evaluates to Ignore, record the mapping's LDAP attribute on the dataObject
            try
            {
                // Mappings with these names are never marked as ignored, even when their
                // then-expression yields Ignore.
                if (mapping.Name.OneOf("Use Auto Provision,Auto Provision,Employee Filter"))
                {
                    //don't set ignore here - it may interfere with the AutoProvisioning/employee filtering process
                }
                else
                {
                    //get the then expression value.  if it is Ignore, then add the entry to the ignore container
                    var thenValue = this.StringExpressionContext.Execute<string>(thenExpression, dataObject);

                    // The comparison is exact and case-sensitive, so "ignore" or " Ignore" are not
                    // treated as ignore.
                    if (thenValue == "Ignore")
                    {
                        // The switch is on T, not on the runtime type of dataObject. The Process
                        // branch and any other type record nothing.
                        switch (typeof(T))
                        {
                            case Type modelType when modelType == typeof(Employee):
                                // our dataObject is Employee
                                if (((Employee)dataObject).DeltaUser.MappingsToIgnore == null)
                                {
                                    ((Employee)dataObject).DeltaUser.MappingsToIgnore = new List<string>();
                                }
                                ((Employee)dataObject).DeltaUser.MappingsToIgnore.Add(mapping.LDAPAttribute);

                                break;

                            case Type modelType when modelType == typeof(Process):
                                // our dataObject is Process

                                break;


                            default:

                                break;

                        }
                    }
                }

            }
            catch (Exception)
            {
            }
            // Reached both on success and after any exception, so an expression that fails to
            // evaluate simply leaves no ignore entry behind.
            return;
        }
        /// <summary>
        /// Only acts when InsertUser is set. For each identity expression it evaluates a value, a
        /// start date and an end date, then adds an Identity to DeltaUser when the value is not
        /// blank.
        /// </summary>
        private void TransformIdentityMapping(Employee employee, Mapping mapping)
        {
            //mapping.Identities are usage expressions.  If these return a value (not empty) add them to DeltaUser

            if (employee.InsertUser == null)
            {
                //this is a delta update - do not allow Add/Remove Insert User from mappings to set InsertUser.Identity field
                return;
            }
            // Each identity carries three expressions: Expression gives the value, Expression2 the
            // start date and Expression3 the end date.
            foreach (IdentityExpression identity in mapping.Identities)
            {
                string val = string.Empty;
                // Each of the three evaluations has its own try, so one failure only blanks that
                // field. For example, if Expression yields "A1" and Expression2 throws, the entry
                // becomes Identity("A1", "", endDate).
                try
                {
                    // Blank or whitespace expressions are not evaluated and give an empty string.
                    if (String.IsNullOrWhiteSpace(identity.Expression))
                    {
                        val = string.Empty;
                    }
                    else
                    {
                        val = this.StringExpressionContext.Execute<string>(identity.Expression, employee);
                    }
                }
                catch
                {
                }
                string startDate = string.Empty;
                try
                {
                    if (String.IsNullOrWhiteSpace(identity.Expression2))
                    {
                        startDate = string.Empty;
                    }
                    else
                    {
                        startDate = this.StringExpressionContext.Execute<string>(identity.Expression2, employee);
                    }
                }
                catch
                {
                }

                string endDate = string.Empty;
                try
                {
                    if (String.IsNullOrWhiteSpace(identity.Expression3))
                    {
                        endDate = string.Empty;
                    }
                    else
                    {
                        endDate = this.StringExpressionContext.Execute<string>(identity.Expression3, employee);
                    }
                }
                catch
                {
                }


                // Only the value decides whether an entry is added, so an identity with empty
                // start and end dates is still recorded. Nothing checks whether an equal entry
                // already exists.
                if (!string.IsNullOrWhiteSpace(val))
                {
                    if (employee.DeltaUser.Identity == null)
                    {
                        // The list is created lazily on the first non-blank value, so
                        // DeltaUser.Identity stays null when no expression produces one.
                        employee.DeltaUser.Identity = new List<Identity>();
                    }
                    employee.DeltaUser.Identity.Add(new Identity(val, startDate, endDate));
                }

            }
        }

        #endregion
    }
}
