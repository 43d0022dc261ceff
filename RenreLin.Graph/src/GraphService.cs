/*
 * Runs one synchronisation or preview pass for a stored environment: it matches employees read
 * from the source HR APIs to user accounts in Active Directory or Entra, then, unless only
 * validating, writes the changes through GraphWriter. The constructor loads the environment and
 * builds the reader, transformer, writer and expression context that ProcessEnvironment needs.
 * ProcessEnvironment runs PreflightCheckAsync, loads the employee graph, and processes employees
 * in concurrent batches through ProcessEmployeeAsync. It then fills ProcessValidationMessages with
 * a per-employee and total summary of inserts, updates and ignores. ValidateOnly is shared by
 * every step and decides whether writes, completion notifications and status events happen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using RenreLin.Graph;
using RenreLin.Logging;
using RenreLin.Models;
using RenreLin.Models.ProcessLogging;
using RenreLin.Models.Source.Onboarding;
using RenreLin.Models.Target;
using RenreLin.Service;
using RenreLin.Store;
using RenreLin.TALMENEXService;
using RenreLin.TALMENEXService.Onboarding;
using RenreLin.TALMENEXService.Pro;
using RenreLin.TALMENEXService.Ready;
using Serilog;
using Z.Expressions;
using System.Threading;
using RenreLin.Helpers;
using RenreLin.ProcessService;
using Newtonsoft.Json;
using System.Web;
using System.Reflection;
using Employee = RenreLin.Models.Employee;

namespace RenreLin.Graph
{
    /// <summary>
    /// Holds the state of a single run; ProcessValidationMessages is replaced on every
    /// ProcessEnvironment call, so one instance serves one run at a time.
    /// </summary>
    public class GraphService
    {
        /// <summary>
        /// Raised through OnStatusUpdate with progress text; subscribers only receive it during a
        /// validate-only (preview) run.
        /// </summary>
        public event EventHandler<string> StatusUpdate;
        public Models.Environment Environment { get; set; }
        public Logger Logger { get; set; }
        public Models.Graph Graph { get; set; }
        public GraphTransformer GraphTransformer { get; set; }
        public GraphReader GraphReader { get; set; }
        public GraphWriter GraphWriter { get; set; }
        /// <summary>
        /// Z.Expressions context used to evaluate identity match expressions against an employee
        /// object; it is configured once in the constructor and shared by all concurrent employee
        /// tasks.
        /// </summary>
        public EvalContext context { get; set; }
        /// <summary>
        /// Filled by PreflightCheckAsync and ProcessEnvironment with errors, connection results,
        /// per-employee outcomes and totals, for display once the run ends.
        /// </summary>
        public BindingList<ProcessValidationMessage> ProcessValidationMessages { get; set; }
        /// <summary>
        /// True for a preview run: status events are raised, GraphWriter gets ValidateOnly set, and
        /// completion notifications are skipped.
        /// </summary>
        public Boolean ValidateOnly { get; set; }

        /// <summary>
        /// Handed on to GraphReader only when set; the token below is checked by each employee task
        /// before it starts work.
        /// </summary>
        public CancellationTokenSource CancellationTokenSource { get; set; }
        public CancellationToken CancellationToken { get; set; }

        /// <summary>
        /// Forwards the message to StatusUpdate subscribers, but only when ValidateOnly is true; in
        /// a sync run the call does nothing.
        /// </summary>
        protected virtual void OnStatusUpdate(object sender, string message)
        {
            if (this.ValidateOnly)
            {
                if (StatusUpdate != null)
                    StatusUpdate(sender, message);
            }
        }

        /// <summary>
        /// Leaves the service partly built when the environment id is unknown or loading throws:
        /// the reader, transformer, writer and expression context are then not created.
        /// </summary>
        public GraphService(int environmentId)
        {
            try
            {
                // The logger is created first so that environment loading, and any failure in it,
                // can be logged against the environment id.
                Logger = new Logger(environmentId, true);
                Logger.ProcessLogVerbose("Loading environment " + environmentId);
                Environment = StoreReader.GetEnvironment(environmentId);

                // An unknown id is reported on the console only and the constructor returns early,
                // so no component below is created.
                if (Environment == null)
                {
                    System.Console.WriteLine($"Environment {environmentId} does not exist. This process is invalid and will terminate.");
                    return;
                }

                Logger.ProcessLogHighlight("Processing environment " + Environment.Description);
                Logger.ProcessLogVerbose("TALMENEX API Host = " + Environment.SourceInfo.Host);
                Logger.ProcessLogVerbose("AD Root = " + Environment.TargetInfo.Domain);

                // All three components receive the same environment and logger, so their log
                // output lands in the same session.
                GraphTransformer = new GraphTransformer(Environment, Logger);
                GraphReader = new GraphReader(Environment, Logger);
                GraphWriter = new GraphWriter(Environment, Logger);

                // Builds the expression context once so that every identity match expression
                // evaluated later sees the same registered names.
                context = new EvalContext();
                // Both spellings are registered as true so expressions written with either case of
                // the name resolve.
                context.RegisterGlobalConstant("Default", true);
                context.RegisterGlobalConstant("default", true);
                // Makes the StringExtensions methods callable from inside expressions as extension
                // methods.
                context.RegisterExtensionMethod(typeof(StringExtensions));
                // Registering these assemblies lets expressions call JSON and HTTP encoding
                // helpers such as JsonConvert and HttpUtility.
                context.RegisterAssembly(typeof(JsonConvert).Assembly);
                context.RegisterAssembly(typeof(HttpUtility).Assembly);
            }
            catch (Exception ex)
            {
                // Environment may still be null if StoreReader threw, so the id passed in is used
                // in the message.
                Logger.ProcessLogError($"An error occurred while loading the environment {environmentId}", ex);
            }

        }

        /// <summary>
        /// Returns true only when the pre-flight checks pass, the source graph loads with every
        /// source call successful, and the employee batches and summary complete without an
        /// exception. Every return inside the outer try still runs the finally block, so the
        /// Serilog logger is flushed and closed on all paths.
        /// </summary>
        public async Task<Boolean> ProcessEnvironment()
        {
            try
            {
                Console.WriteLine("");

                // The reader gets the cancellation source only when one was set, but always gets
                // the token, which is the default token when none was supplied.
                if (CancellationTokenSource != null)
                {
                    GraphReader.CancellationTokenSource = CancellationTokenSource;
                }
                GraphReader.CancellationToken = CancellationToken;

                // A failure to start the process log is swallowed here so that it cannot stop the
                // run itself.
                try
                {
                    // The process type recorded in the process log is "Preview" for validate-only
                    // runs and "Sync" otherwise.
                    String ProcessType = "Preview";
                    if (!ValidateOnly)
                    {
                        ProcessType = "Sync";
                    }

                    // Records the environment's configuration at the start of the run: link and
                    // filter summaries (passed 500 as a limit), the auto-provision summary,
                    // mapping and notification counts, the session id and the retention limit.
                    ProcessLogger.Start(
                        Environment.Id,
                        Environment.Description,
                        ProcessType,
                        Environment.GetLinkSummary(500),
                        Environment.GetFilterSummary(500),
                        Environment.GetAutoProvisionSummary(),
                        Environment.GetFieldMappingsCount(),
                        Environment.GetGroupMappingsCount(),
                        Environment.GetOnInsertNotificationCount(),
                        Environment.GetOnUpdateNotificationCount(),
                        Environment.GetOnDisableNotificationCount(),
                        Environment.GetOnCompleteNotificationCount(),
                        Logger.SessionId,
                        Environment.LogRetentionLimit
                    );
                }
                catch (Exception) { }

                OnStatusUpdate(this, $"Starting the validation");

                // A fresh list per run, so messages from an earlier call on the same instance are
                // discarded.
                ProcessValidationMessages = new BindingList<ProcessValidationMessage>();

                // A failed pre-flight check still closes the process log and, for a real sync,
                // sends the on-complete notifications before returning false.
                if (!await this.PreflightCheckAsync())
                {
                    ProcessLogger.End();
                    if (!ValidateOnly)
                    {
                        ProcessService.ProcessService.ProcessOnCompleteNotifications(ProcessLogger.ProcessId, Environment, Logger);
                    }
                    return false;
                }

                // When a source-of-truth mapping exists, changed users are read from the target
                // first, because their employee numbers must be on the reader before LoadAsync
                // runs.
                if (Environment.HasSourceOfTruthMapping)
                {
                    List<DeltaUser> changedUsers = null;

                    try
                    {
                        changedUsers = await GraphReader.GetTargetDeltaUsersAsync();

                        if (changedUsers != null)
                        {
                            // Only non-null employee numbers are kept; a null result from the
                            // delta read leaves EmployeeNumbersToFill as it was.
                            GraphReader.EmployeeNumbersToFill = changedUsers.Where(x => x.EmployeeNumber != null).Select(x => x.EmployeeNumber).ToList();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed delta read ends the run at once with false.
                        Logger.ProcessLogError("An error occurred while reading changed users from Active Directory", ex);

                        return false;
                    }
                }

                // For a pro source with a source-of-truth mapping, a login is attempted to obtain
                // the token for writing back to the source; a failed login is only logged and the
                // run goes on.
                if (Environment.SourceType == "pro" && Environment.HasSourceOfTruthMapping)
                {
                    try
                    {
                        ProAPIWriterService proAPIWriterService = new ProAPIWriterService(Environment.SourceInfo);
                        proAPIWriterService.Login();
                    }
                    catch (Exception ex)
                    {
                        Logger.ProcessLogError("Failed to get the required token for making updates to TALMENEX Pro", ex);
                    }
                }

                try
                {
                    Logger.ProcessLogHighlight("Reading employees from TALMENEX");
                    OnStatusUpdate(this, $"Reading employees from TALMENEX");
                    // Loads all employees and related source data into the graph; ValidateOnly is
                    // passed through so the reader can behave as a preview.
                    this.Graph = await GraphReader.LoadAsync(ValidateOnly);
                }
                catch (Exception ex)
                {
                    Logger.ProcessLogError($"An error occurred while loading the environment {Environment.Id}", ex);
                    return false;
                }

                Logger.ProcessLogVerbose("Completed loading environment " + Environment.Description);

                // Any failed source call, even after a successful load, stops the run, since
                // syncing a partial graph could change users wrongly; the reason is logged and
                // added to the validation messages.
                if (!GraphReader.AllSourceCallsSuccessful)
                {
                    Logger.ProcessLogErrorHighlight($"An error occurred while reading TALMENEX.", new Exception("One or more TALMENEX API calls has failed. Please check the log for more details about which one has failed. We can't continue the sync process if any of the TALMENEX API calls fail because it may have unexpected results."));
                    OnStatusUpdate(this, $"An error occurred while reading the TALMENEX APIs.");
                    ProcessValidationMessages.Add(new ProcessValidationMessage("Error", $"An error occurred while reading the TALMENEX APIs."));
                    return false;
                }

                // Holds the tasks of the current batch only; it is cleared after each batch so
                // tasks are not awaited twice.
                List<Task> tasks = new List<Task>();

                if (this.Graph.Employees != null)
                {
                    int employeeCount = 0;

                    int employeesCount = this.Graph.Employees.Count;
                    // At most 5000 employee tasks run at once; for 12,000 employees the batches
                    // are 5000, 5000 and 2000.
                    int taskBatchSize = 5000;
                    int taskBatchNo = 1;

                    // The loop advances only because each task increments employeeCount; once
                    // WhenAll returns, employeeCount has grown by exactly the window size, so the
                    // next Skip starts at the next unprocessed employee.
                    while (employeeCount < employeesCount)
                    {
                        int currentWindowSize = taskBatchSize;
                        // The last batch shrinks to the employees left, e.g. 12,000 minus 10,000
                        // gives a window of 2000.
                        if ((employeesCount - employeeCount) < taskBatchSize)
                        {
                            currentWindowSize = employeesCount - employeeCount;
                        }

                        Logger.ProcessLogVerbose($"Processing employee task batch {taskBatchNo} - {taskBatchSize} at a time");

                        // Skip reads employeeCount when the enumeration begins, before any task of
                        // this batch has incremented it, so the window is fixed for the whole
                        // batch.
                        foreach (Employee employee in this.Graph.Employees.Skip(employeeCount).Take(currentWindowSize))
                        {
                            // Interlocked.Increment runs inside each task before
                            // ProcessEmployeeAsync is called, so the counter rises even for tasks
                            // that return at once on cancellation; the value minus one is a
                            // zero-based index that differs from task to task.
                            tasks.Add(Task.Run(() => this.ProcessEmployeeAsync(employee, Interlocked.Increment(ref employeeCount) - 1, employeesCount)));
                        }

                        // Waits for the whole batch before the next one starts; an exception in
                        // any employee task surfaces here and is caught by the outer handler,
                        // which ends the run with false.
                        await Task.WhenAll(tasks);
                        tasks.Clear();

                        taskBatchNo++;
                    }
                }

                // The process log is closed and completion notifications are sent before the
                // summary is built, so the counts below do not appear in the process log itself.
                ProcessLogger.End();
                if (!ValidateOnly)
                {
                    ProcessService.ProcessService.ProcessOnCompleteNotifications(ProcessLogger.ProcessId, Environment, Logger);
                }

                // Each employee falls into at most one of these tallies, tested in order:
                // auto-provisioned insert, ignored update, plain update; employees matching none
                // are not counted.
                int inserts = 0;
                int updates = 0;
                int ignores = 0;

                foreach (Models.Employee employee in this.Graph.Employees)
                {
                    // An insert counts only when the insert user is set, flagged for
                    // auto-provisioning, and auto-provisioning is turned on for the environment.
                    if (employee.InsertUser != null && employee.InsertUser.AutoProvision && Environment.UseAutoProvision)
                    {
                        inserts++;
                        if (Environment.SourceType == "onboarding")
                        {
                            // For onboarding sources the onboarding status is shown instead of an
                            // employee number; the cast relies on onboarding employees carrying
                            // the onboarding Employment type.
                            ProcessValidationMessages.Add(new ProcessValidationMessage(employee, "Insert User", $"{employee.FullName} ({((Employment)employee.Employment).OnboardingStatus}) will be inserted"));
                        }
                        else
                        {
                            ProcessValidationMessages.Add(new ProcessValidationMessage(employee, "Insert User", $"{employee.FullName} ({employee.Employment.EmployeeNumber}) will be inserted"));
                        }

                    }
                    else if (employee.IsUpdate && employee.ChangeState == Models.ChangeStates.Ignore)
                    {
                        // An update whose change state is Ignore is reported as duplicate target
                        // records, with the matched distinguished names attached when present.
                        ignores++;
                        if (Environment.SourceType == "onboarding")
                        {
                            if (employee.User != null)
                            {
                                ProcessValidationMessages.Add(new ProcessValidationMessage(employee, "Ignore User", $"{employee.FullName} ({((Employment)employee.Employment).OnboardingStatus}) will be ignored because of duplicate AD records", employee.UsersDistinguishedNames ?? ""));
                            }
                            else
                            {
                                ProcessValidationMessages.Add(new ProcessValidationMessage(employee, "Ignore User", $"{employee.FullName} ({employee.Employment.EmployeeNumber}) will be ignored because of duplicate AD records", employee.UsersDistinguishedNames ?? ""));
                            }
                        }
                        else
                        {
                            if (employee.User != null)
                            {
                                ProcessValidationMessages.Add(new ProcessValidationMessage(employee, "Ignore User", $"{employee.FullName} ({employee.Employment.EmployeeNumber}) will be ignored because of duplicate AD records", employee.UsersDistinguishedNames ?? ""));
                            }
                            else
                            {
                                ProcessValidationMessages.Add(new ProcessValidationMessage(employee, "Ignore User", $"{employee.FullName} ({employee.Employment.EmployeeNumber}) will be ignored because of duplicate AD records", employee.UsersDistinguishedNames ?? ""));
                            }
                        }
                    }
                    else if (employee.IsUpdate)
                    {
                        // The remaining updates are reported as candidates; whether a change is
                        // written was decided earlier by GraphWriter.
                        updates++;

                        if (Environment.SourceType == "onboarding")
                        {
                            if (employee.User != null)
                            {
                                // The matched user's distinguished name is attached when a target
                                // user was found; otherwise the message carries the name only.
                                ProcessValidationMessages.Add(new ProcessValidationMessage(employee, "Update User", $"{employee.FullName} ({((Employment)employee.Employment).OnboardingStatus}) will be checked for updates", employee.User.distinguishedName ?? ""));
                            }
                            else
                            {
                                ProcessValidationMessages.Add(new ProcessValidationMessage(employee, "Update User", $"{employee.FullName} will be checked for updates"));
                            }
                        }
                        else
                        {
                            if (employee.User != null)
                            {
                                ProcessValidationMessages.Add(new ProcessValidationMessage(employee, "Update User", $"{employee.FullName} ({employee.Employment.EmployeeNumber}) will be checked for updates", employee.User.distinguishedName ?? ""));
                            }
                            else
                            {
                                ProcessValidationMessages.Add(new ProcessValidationMessage(employee, "Update User", $"{employee.FullName} will be checked for updates"));
                            }
                        }
                    }
                }

                // The three totals are appended after all per-employee messages, so they come last
                // in the list.
                ProcessValidationMessages.Add(new ProcessValidationMessage("Info", $"{inserts} user records will be inserted"));
                ProcessValidationMessages.Add(new ProcessValidationMessage("Info", $"{updates} user records will be checked for updates"));
                ProcessValidationMessages.Add(new ProcessValidationMessage("Info", $"{ignores} user records will be ignored because of duplicates"));

                // Ends the logger session only on the successful path; earlier returns skip this
                // call.
                Logger.EndLogSession();

                return true;
            }
            catch (Exception ex)
            {
                Logger.ProcessLogError("There was an error processing " + Environment.Description, ex);
            }
            finally
            {
                // Closes and flushes the static Serilog logger after every call, whether it
                // returned true, returned false or threw.
                Log.CloseAndFlush();
            }

            // Reached only when the outer catch handled an exception.
            return false;
        }

        /// <summary>
        /// Processes one employee: evaluates identity match expressions, finds the matching target
        /// user and supervisor, records the employee in the process log, then transforms and
        /// submits inserts and updates, and finally logs an outcome based on the logger's
        /// per-employee error, warning and change-state totals. employeeCount is the zero-based
        /// index from the batch loop and is used only for status text and the process-log record.
        /// </summary>
        private async Task ProcessEmployeeAsync(Employee employee, int employeeCount, int employeeCountTotal)
        {
            // A cancelled run makes each later task return before doing any work, so the remaining
            // employees of the batch are skipped quickly.
            if (this.CancellationToken.IsCancellationRequested)
            {
                OnStatusUpdate(this, $"Cancelling the preview...");

                return;
            }

            employee.EmployeeProcessStartTime = DateTime.Now;

            OnStatusUpdate(this, $"{employeeCount} of {employeeCountTotal} - Checking {employee.FullName} - {employee.Employment.EmployeeNumber}");

            // Position of the employee in the logger's list, one-based; an employee the logger
            // does not know gives FindIndex -1 and therefore 0.
            int employeeCounter = Logger.Employees.FindIndex(e => e.EmployeeId == employee.EmployeeId) + 1;

            Logger.ProcessLogHighlight($"Processing {employee.FullName} - {employee.Employment.EmployeeNumber} - {employeeCounter} of {Logger.Employees.Count}", employee.EmployeeId, employeeCounter);

            // The environment's identity match expressions are evaluated per employee, each
            // producing a result value paired with its LDAP attribute.
            BindingList<IdentityMatchExpression> identityMatchExpressions = Environment.GetIdentityMatchMapping().IdentityMatchExpressions;

            // Two parallel lists are built: one with results for the employee and one with results
            // for the supervisor, both keyed by the same attributes and expressions.
            BindingList<IdentityMatchExpression> evaluatedIdentityMatchExpressions = new BindingList<IdentityMatchExpression>();
            BindingList<IdentityMatchExpression> evaluatedIdentityMatchExpressionsSup = new BindingList<IdentityMatchExpression>();

            foreach (IdentityMatchExpression identityMatchExpression in identityMatchExpressions)
            {
                string expressionResult = string.Empty;
                string supExpressionResult = string.Empty;

                try
                {
                    // A blank expression yields an empty result rather than being passed to the
                    // evaluator.
                    if (string.IsNullOrWhiteSpace(identityMatchExpression.Expression))
                    {
                        expressionResult = string.Empty;
                    }
                    else
                    {
                        // The expression is evaluated with the employee as its parameter, and the
                        // result is converted to a string.
                        expressionResult = context.Execute<string>(identityMatchExpression.Expression, employee);

                        // The supervisor is evaluated with the same expression so the supervisor
                        // can later be looked up in the target the same way as the employee.
                        if (employee.Employment.Supervisor != null)
                        {
                            try
                            {
                                // A failure for the supervisor is logged and leaves the supervisor
                                // result empty, but the employee's result is still kept.
                                supExpressionResult = context.Execute<string>(identityMatchExpression.Expression, employee.Employment.Supervisor);
                            }
                            catch (Exception ex)
                            {
                                Logger.EmployeeLogError(employee.EmployeeId, "An error occurred while evaluating the identity match expression for the supervisor of " + employee.FullName, ex);
                            }
                        }
                    }

                    // Both lists gain an entry only when the employee's own evaluation succeeded,
                    // so they always have the same length and order.
                    evaluatedIdentityMatchExpressions.Add(new IdentityMatchExpression(Environment.SourceType, Environment.TargetType, identityMatchExpression.LDAPAttribute, identityMatchExpression.Expression, expressionResult));
                    evaluatedIdentityMatchExpressionsSup.Add(new IdentityMatchExpression(Environment.SourceType, Environment.TargetType, identityMatchExpression.LDAPAttribute, identityMatchExpression.Expression, supExpressionResult));
                }
                catch (Exception ex)
                {
                    // A failed evaluation for the employee drops that attribute from both lists
                    // and is logged against the employee.
                    Logger.EmployeeLogError(employee.EmployeeId, "An error occurred while evaluating the identity match expression for " + employee.FullName, ex);
                }
            }

            // Looks the employee up in the target with the evaluated expressions; besides
            // returning whether a user was found, the reader sets employee.User and the insert,
            // update and disable flags used below.
            var hasUser = GraphReader.GetUser(employee.EmployeeId, employee, evaluatedIdentityMatchExpressions, true, false, false);

            string upn = null;

            if (employee.User != null)
            {
                // The UPN is recorded in the process log only when a target user was matched;
                // otherwise it stays null.
                upn = employee.User.userPrincipalName;
            }

            // A missing employee number is stored as an empty string in the process-log record.
            ProcessLogger.AddEmployee(new RenreLin.Models.ProcessLogging.Employee()
            {
                EmployeeId = employee.EmployeeId,
                EmployeeNumber = (employee.Employment.EmployeeNumber != null) ? employee.Employment.EmployeeNumber : "",
                EmployeeCounter = employeeCount,
                FirstName = employee.Person.FirstName,
                LastName = employee.Person.LastName,
                UPN = upn
            });

            // With auto-provisioning off, the insert flag is recorded as false whatever the
            // employee's state, since no insert will be made.
            if (!Environment.UseAutoProvision)
            {
                ProcessLogger.SetEmployeeIsInsertIsUpdateIsDisable(employee.EmployeeId, false, employee.IsUpdate, employee.IsDisable);
            }
            else
            {
                ProcessLogger.SetEmployeeIsInsertIsUpdateIsDisable(employee.EmployeeId, employee.IsInsert, employee.IsUpdate, employee.IsDisable);
            }

            // The supervisor is looked up only when the employee matched a target user; the
            // supervisor's evaluated expressions and the target's global catalog setting are
            // passed.
            if (hasUser && employee.Employment.Supervisor != null)
            {
                var hasSupervisor = GraphReader.GetUser(employee.EmployeeId, employee.Employment.Supervisor, evaluatedIdentityMatchExpressionsSup, false, Environment.TargetInfo.UseGC, true);
            }

            // For onboarding sources with a Manager mapping, the supervisor is found through the
            // employee numbers held in the onboarding record, which replaces the supervisor set
            // above.
            if (Environment.SourceType == "onboarding" && Environment.GetMapping("Manager") != null)
            {
                SearchForOnboardingSupervisor(employee);
            }

            // Only inserts and updates are transformed and written; other employees go straight to
            // outcome logging.
            if (employee.IsInsert || employee.IsUpdate)
            {
                this.GraphTransformer.TransformAllMappings(employee);

                // An insert without auto-provisioning is transformed but never submitted, and the
                // method returns before any outcome logging.
                if (employee.IsInsert && !Environment.UseAutoProvision)
                {
                    Logger.EmployeeLogInfo(employee.EmployeeId, employee.FullName + " will not be auto provisioned because use auto provision is not switched on");
                    return;
                }
                else
                {
                    // The writer's flag is set before each submit so a preview run never changes
                    // the target.
                    GraphWriter.ValidateOnly = ValidateOnly;
                    await this.GraphWriter.SubmitAsync(employee);
                }
            }

            // The outcome is read back from the logger's per-employee record, which collects
            // errors, warnings and change state from the reader, transformer and writer; any error
            // overrides every other state.
            if (Logger.GetEmployeeById(employee.EmployeeId).Errors > 0)
            {
                Logger.EmployeeLogError(employee.EmployeeId, "Processing " + employee.Person.FirstName + " " + employee.Person.LastName + " failed with errors", null);
                Logger.ProcessLogEmployeeWithError("Processing " + employee.Person.FirstName + " " + employee.Person.LastName + " failed  with errors", employee.EmployeeId, employeeCounter);
            }
            else
            {
                // Ignore means the employee could not be read, while AutoProvisionIgnore means the
                // auto-provision conditions excluded the employee; both are logged as not
                // provisioned.
                if (Logger.GetEmployeeById(employee.EmployeeId).ChangedState == Logging.ChangeStates.Ignore)
                {
                    Logger.ProcessLogEmployeeNotProvisioned(employee.FullName + " could not be read and was not processed", employee.EmployeeId, employeeCounter);
                }
                else if (Logger.GetEmployeeById(employee.EmployeeId).ChangedState == Logging.ChangeStates.AutoProvisionIgnore)
                {
                    Logger.ProcessLogEmployeeNotProvisioned(employee.FullName + " is not set to be auto provisioned (as defined by the Auto Provision conditions)", employee.EmployeeId, employeeCounter);
                }
                else
                {
                    // Insert and InsertDisable both count as inserts; the warning count picks
                    // between the success and the with-warnings message.
                    if (Logger.GetEmployeeById(employee.EmployeeId).ChangedState == Logging.ChangeStates.Insert ||
                        Logger.GetEmployeeById(employee.EmployeeId).ChangedState == Logging.ChangeStates.InsertDisable)
                    {
                        if (Logger.GetEmployeeById(employee.EmployeeId).Warnings == 0)
                        {
                            Logger.EmployeeLogInfo(employee.EmployeeId, "Inserted " + employee.Person.FirstName + " " + employee.Person.LastName + " successfully ");
                            Logger.ProcessLogEmployeeInsertedSuccessfully("Inserted " + employee.Person.FirstName + " " + employee.Person.LastName + " successfully ", employee.EmployeeId, employeeCounter);
                        }
                        else
                        {
                            Logger.EmployeeLogWarn(employee.EmployeeId, "Inserted " + employee.Person.FirstName + " " + employee.Person.LastName + " successfully, but with warnings");
                            Logger.ProcessLogEmployeeInsertedWithWarnings("Inserted " + employee.Person.FirstName + " " + employee.Person.LastName + " successfully, but with warnings", employee.EmployeeId, employeeCounter);
                        }
                    }
                    else if (Logger.GetEmployeeById(employee.EmployeeId).ChangedState == Logging.ChangeStates.Update ||
                        Logger.GetEmployeeById(employee.EmployeeId).ChangedState == Logging.ChangeStates.UpdateDisable)
                    {
                        // Update and UpdateDisable both count as updates, and UpdatesCount from
                        // the employee is included in the message.
                        if (Logger.GetEmployeeById(employee.EmployeeId).Warnings == 0)
                        {
                            Logger.EmployeeLogInfo(employee.EmployeeId, $"Processed {employee.Person.FirstName} {employee.Person.LastName} successfully ({employee.UpdatesCount} updates)");
                            Logger.ProcessLogEmployeeUpdatedSuccessfully($"Processed {employee.Person.FirstName} {employee.Person.LastName} successfully ({employee.UpdatesCount} updates)", employee.EmployeeId, employeeCounter);
                        }
                        else
                        {
                            Logger.EmployeeLogWarn(employee.EmployeeId, $"Processed {employee.Person.FirstName} {employee.Person.LastName} successfully, but with warnings ({employee.UpdatesCount} updates)");
                            Logger.ProcessLogEmployeeUpdatedWithWarnings($"Processed {employee.Person.FirstName} {employee.Person.LastName} successfully, but with warnings ({employee.UpdatesCount} updates)", employee.EmployeeId, employeeCounter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the onboarding employee's manager in the target by feeding the supervisor employee
        /// number, or failing that the supervisor employee id, into the identity match expressions
        /// of the linked environment. On success employee.Employment.Supervisor holds the matched
        /// user; when neither value matches, the supervisor is set to null; errors are only logged.
        /// </summary>
        private void SearchForOnboardingSupervisor(Employee employee)
        {
            try
            {
                Logger.EmployeeLogInfo(employee.EmployeeId, "Attempting to find the manager for " + employee.FullName + " using Pro Supervisor Employee Number/ID");

                // Both values come from the onboarding Employment type, so this method is only
                // called for onboarding sources.
                string proSupervisorEmployeeNumber = ((Employment)employee.Employment).SupervisorProEmployeeNumber;
                string proSupervisorEmployeeId = ((Employment)employee.Employment).SupervisorProEmployeeID;

                // With neither value present there is nothing to search on, and the supervisor set
                // earlier is left as it is.
                if ((string.IsNullOrWhiteSpace(proSupervisorEmployeeNumber)) && (string.IsNullOrWhiteSpace(proSupervisorEmployeeId)))
                {
                    Logger.EmployeeLogInfo(employee.EmployeeId, "Manager not found in onboarding, manager will not be synced");
                }
                else
                {
                    // The expressions come from the environment whose id is in the source info's
                    // buddy field, not from this environment, so the supervisor is matched with
                    // that environment's rules.
                    BindingList<IdentityMatchExpression> identityMatchExpressionsSup = StoreReader.GetEnvironment(Environment.SourceInfo.BuddyTALMENEXProEnvironmentID).GetIdentityMatchMapping().IdentityMatchExpressions;

                    var foundUser = false;

                    // The employee number is tried first; the id is tried only when this search
                    // finds no user.
                    if (!string.IsNullOrWhiteSpace(proSupervisorEmployeeNumber))
                    {
                        // Each attempt starts from a new supervisor object with no user, so a
                        // result from an earlier lookup cannot carry over.
                        employee.Employment.Supervisor = new Employee(Environment.SourceType, Environment.TargetType, true) { User = null };

                        // Every expression's result is overwritten with the same raw value, so
                        // each configured attribute is searched for that value without evaluating
                        // any expression.
                        foreach (IdentityMatchExpression identityMatchExpressionSup in identityMatchExpressionsSup)
                        {
                            identityMatchExpressionSup.ExpressionResult = proSupervisorEmployeeNumber;
                        }

                        // GetUser sets the supervisor's User when it finds a match; the check
                        // below reads that property rather than the returned value.
                        var hasSupervisor = GraphReader.GetUser(employee.EmployeeId, employee.Employment.Supervisor, identityMatchExpressionsSup, false, Environment.TargetInfo.UseGC, false);

                        if (employee.Employment?.Supervisor?.User != null)
                        {
                            foundUser = true;
                            Logger.EmployeeLogInfo(employee.EmployeeId, "Found manager (" + employee.Employment?.Supervisor?.User.givenName + " " + employee.Employment?.Supervisor?.User.lastName + ") for " + employee.FullName + " using Pro Supervisor Employee Number");
                        }
                    }

                    // Second attempt with the supervisor employee id, run only when the number was
                    // missing or matched nobody.
                    if (!foundUser && !string.IsNullOrWhiteSpace(proSupervisorEmployeeId))
                    {
                        employee.Employment.Supervisor = new Employee(Environment.SourceType, Environment.TargetType, true) { User = null };

                        foreach (IdentityMatchExpression identityMatchExpressionSup in identityMatchExpressionsSup)
                        {
                            identityMatchExpressionSup.ExpressionResult = proSupervisorEmployeeId;
                        }

                        var hasSupervisor = GraphReader.GetUser(employee.EmployeeId, employee.Employment.Supervisor, identityMatchExpressionsSup, false, Environment.TargetInfo.UseGC, false);

                        if (employee.Employment?.Supervisor?.User != null)
                        {
                            foundUser = true;
                            Logger.EmployeeLogInfo(employee.EmployeeId, "Found manager (" + employee.Employment?.Supervisor?.User.givenName + " " + employee.Employment?.Supervisor?.User.lastName + ") for " + employee.FullName + " using Pro Supervisor EmployeeId");
                        }
                    }

                    // When both attempts fail, the name from the onboarding record is logged and
                    // the supervisor is cleared so that no manager is written.
                    if (!foundUser)
                    {
                        Logger.EmployeeLogWarn(employee.EmployeeId, "Manager (" + ((Employment)employee.Employment).SupervisorFirstName + " " + ((Employment)employee.Employment).SupervisorLastName + ") not found for " + employee.FullName + " using Pro Supervisor Employee Number/ID");
                        employee.Employment.Supervisor = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.EmployeeLogError(employee.EmployeeId, "An error occured while searching for the employees manager", ex);
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order and returns false at the first failing stage: product
        /// activation, minimum app version, source connection, target connection, then required
        /// mappings. Error messages are added to ProcessValidationMessages along the way, and
        /// ProcessLogger.Ping is called between stages.
        /// </summary>
        private async Task<bool> PreflightCheckAsync()
        {
            Logger.ProcessLogVerbose("Start pre-flight checks");
            OnStatusUpdate(this, $"Start pre-flight checks");

            //Check product key
            var ProductActivationKey = ProductActivationStore.GetProductActivationKey();

            // A missing key fails at once; an inactive key fails with its end date in the message.
            if (ProductActivationKey == null)
            {
                string msg = "RenreLin has not been activated. Please contact support at support@vendor.example";
                Logger.ProcessLogFatalHighlight(msg);
                ProcessValidationMessages.Add(new ProcessValidationMessage("Error", msg));
                OnStatusUpdate(this, "RenreLin has not been activated. Please contact support at support@vendor.example");
                return false;
            }
            else if (!ProductActivationKey.IsActive)
            {
                string msg = "Your RenreLin product activation expired on " + ProductActivationKey.LicenseEndDate.ToString("MMM-dd-yyyy") + ". Please reactive by visiting https://vendor.example";
                Logger.ProcessLogFatalHighlight(msg);
                ProcessValidationMessages.Add(new ProcessValidationMessage("Error", msg));
                return false;
            }
            else
            {
                // On a valid key the company and dates are logged, and the end date is added as an
                // info message.
                Logger.ProcessLogInfo("RenreLin is registered to " + ProductActivationKey.Company + " and expires on " + ProductActivationKey.LicenseEndDate.ToString("MMM-dd-yyyy") + ". Activated on " + ProductActivationKey.IssuedDate.ToString("MMM-dd-yyyy"));
                ProcessValidationMessages.Add(new ProcessValidationMessage("Info", "The RenreLin product activation key is valid until " + ProductActivationKey.LicenseEndDate.ToString("MMM-dd-yyyy")));
            }

            //Check App Version
            var appVersion = new VersionManager().AppVersion;

            // The minimum version comes from the activation key; new Version throws on a malformed
            // string, and the exception reaches the catch in ProcessEnvironment.
            var minAppVersion = new Version(ProductActivationKey.MinVersion);

            // Version compares part by part, so 2.3.5 is below a minimum of 2.4 and the run stops.
            if (appVersion < minAppVersion)
            {
                Logger.ProcessLogFatal($"RenreLin version {appVersion} is no longer supported. Please download and upgrade to the latest version. https://vendor.example/pages/downloads");
                return false;
            }

            ProcessLogger.Ping();

            //Source Connection Check
            OnStatusUpdate(this, $"Checking the {Environment.SourceTypeDesc} connection");

            // The source settings are checked for validity before any network call is made.
            if (!Environment.SourceInfo.IsValid)
            {
                string msg = "The TALMENEX connection is not valid. Please check the TALMENEX connection. The process will not continue";
                Logger.ProcessLogFatal(msg);
                ProcessValidationMessages.Add(new ProcessValidationMessage("Error", msg));
                OnStatusUpdate(this, "The TALMENEX connection is not valid. Please check the TALMENEX connection. The process will not continue");
                return false;
            }

            Logger.ProcessLogVerbose("Checking the TALMENEX connection to " + Environment.SourceInfo.Host);

            // The source check depends on SourceType: "pro" pings three APIs, "ready" tries a
            // login, and "onboarding" pings two APIs; any other type skips the check.
            if (Environment.SourceType == "pro")
            {
                ProAPIReaderService proAPIReaderService = new ProAPIReaderService(Environment);

                // All three pings are started before any is awaited, so they run at the same time.
                var pingPersonDetailsTask = proAPIReaderService.PingPersonDetails();
                var pingEmploymentDetailsTask = proAPIReaderService.PingEmploymentDetails();
                var pingOrgLevelsTask = proAPIReaderService.PingOrgLevels();

                var pingPersonDetailsResult = await pingPersonDetailsTask;
                var pingEmploymentDetailsResult = await pingEmploymentDetailsTask;
                var pingOrgResult = await pingOrgLevelsTask;

                if (pingPersonDetailsResult.Result == PingResultTypes.Failed)
                {
                    Logger.ProcessLogFatal("Unable to connect to the TALMENEX person-details API. Please check your TALMENEX Pro connection settings");
                }
                else
                {
                    Logger.ProcessLogVerbose("Successfully connected to the TALMENEX person-details API");
                }

                if (pingEmploymentDetailsResult.Result == PingResultTypes.Failed)
                {
                    Logger.ProcessLogFatal("Unable to connect to the TALMENEX employment-details API. Please check your TALMENEX Pro connection settings");
                }
                else
                {
                    Logger.ProcessLogVerbose("Successfully connected to the TALMENEX employment-details API");
                }


                if (pingOrgResult.Result == PingResultTypes.Failed)
                {
                    Logger.ProcessLogFatal("Unable to connect to the TALMENEX org-levels API. Please check your TALMENEX Pro connection settings");
                }
                else
                {
                    Logger.ProcessLogVerbose("Successfully connected to the TALMENEX org-levels API");
                }

                // A failure of any one of the three pings fails the check, after each result has
                // been logged on its own.
                if (pingPersonDetailsResult.Result == PingResultTypes.Failed || pingEmploymentDetailsResult.Result == PingResultTypes.Failed || pingOrgResult.Result == PingResultTypes.Failed)
                {
                    ProcessValidationMessages.Add(new ProcessValidationMessage("Error", $"The TALMENEX Pro API connection is not valid. Please check the TALMENEX Pro connection setup."));
                    OnStatusUpdate(this, "The TALMENEX connection is not valid. Please check the TALMENEX connection. The process will not continue");
                    return false;
                }
                else
                {
                    ProcessValidationMessages.Add(new ProcessValidationMessage("Connection", $"The TALMENEX Pro connection is valid"));
                }
            }
            else if (Environment.SourceType == "ready")
            {
                var readyAPIReaderService = new ReadyAPIReaderService(Environment);

                // For "ready" sources a successful login stands in for a ping.
                bool loginResult = await readyAPIReaderService.LoginAsync();

                if (loginResult == false)
                {
                    Logger.ProcessLogFatal("Unable to connect to the TALMENEX Ready login API. Please check your TALMENEX Ready connection settings");
                    OnStatusUpdate(this, "The TALMENEX connection is not valid. Please check the TALMENEX connection. The process will not continue");
                    return false;
                }
                else
                {
                    Logger.ProcessLogVerbose("Successfully connected to the TALMENEX Ready login API");
                }
            }
            else if (Environment.SourceType == "onboarding")
            {
                var onboardAPIReaderService = new OnboardingAPIReaderService(Environment);

                // Both pings are started before either is awaited, so they run at the same time.
                var pingTokenIntrospectTask = onboardAPIReaderService.PingTokenIntrospectAsync();
                var pingCompletedTask = onboardAPIReaderService.PingCompletedAsync();

                var pingTokenIntrospectResult = await pingTokenIntrospectTask;
                var pingCompletedResult = await pingCompletedTask;

                if (pingTokenIntrospectResult.Result == PingResultTypes.Failed)
                {
                    Logger.ProcessLogFatal("Unable to connect to the TALMENEX onboarding token introspect API. Please check your TALMENEX Onboarding connection settings");
                }
                else
                {
                    Logger.ProcessLogVerbose("Successfully connected to the TALMENEX onboarding token introspect API");
                }

                if (pingCompletedResult.Result == PingResultTypes.Failed)
                {
                    Logger.ProcessLogFatal("Unable to connect to the TALMENEX onboarding API. Please check your TALMENEX Onboarding connection settings");
                }
                else
                {
                    Logger.ProcessLogVerbose("Successfully connected to the TALMENEX onboarding API");
                }
            }

            ProcessLogger.Ping();

            //Target Connection Check
            OnStatusUpdate(this, $"Checking the {Environment.TargetTypeDesc} connection");

            // The target settings are checked for validity before the type-specific ping.
            if (!Environment.TargetInfo.IsValid)
            {
                Logger.ProcessLogFatal("The Active Directory connection is not valid. Please check the Active Directory connection. The process will not continue.");
                ProcessValidationMessages.Add(new ProcessValidationMessage("Error", "The Active Directory connection is not valid. Please check the Active Directory connection. The process will not continue."));
                OnStatusUpdate(this, "The Active Directory connection is not valid. Please check the Active Directory connection. The process will not continue");
                return false;
            }

            // "entra" targets are pinged through the Entra reader; every other target type is
            // treated as Active Directory.
            if (Environment.TargetType == "entra")
            {
                Logger.ProcessLogVerbose("Checking Entra connection to " + Environment.TargetInfo.Domain + "/" + Environment.TargetInfo.EntraTenantID);

                EntraService.EntraReaderService entraService = new EntraService.EntraReaderService(Environment);

                // The ping's message is included in the fatal log line to show why Entra could not
                // be reached.
                var pingResult = await entraService.PingAsync();

                if (pingResult.Result == PingResultTypes.Failed)
                {
                    Logger.ProcessLogFatal("Unable to connect to Entra. Please check your Entra connection settings - " + pingResult.Message);
                    OnStatusUpdate(this, "The Entra connection is not valid. Please check the Entra connection. The process will not continue");
                }
                else
                {
                    Logger.ProcessLogVerbose("Successfully connected to Entra");
                }

                // Only a failed ping adds an error message and stops the check; success adds a
                // connection message.
                if (pingResult.Result == PingResultTypes.Failed)
                {
                    ProcessValidationMessages.Add(new ProcessValidationMessage("Error", $"The Entra connection is not valid. Please check the Entra connection setup."));
                    return false;
                }
                else
                {
                    ProcessValidationMessages.Add(new ProcessValidationMessage("Connection", $"The Entra connection is valid"));
                }
            }
            else
            {
                Logger.ProcessLogVerbose("Checking Active Directory connection to " + Environment.TargetInfo.Domain);

                // The reader is built with the run's logger, so ping failures land in the same
                // session.
                var adReaderService = new ADService.ADReaderService(Environment, Logger, true);

                var pingResult = await adReaderService.PingAsync();

                if (pingResult.Result == PingResultTypes.Failed)
                {
                    Logger.ProcessLogFatal("Unable to connect to Active Directory. Please check your Active Directory connection settings");
                    OnStatusUpdate(this, "The Active Directory connection is not valid. Please check the Active Directory connection. The process will not continue");
                }
                else
                {
                    Logger.ProcessLogVerbose("Successfully connected to Active Directory");
                }

                if (pingResult.Result == PingResultTypes.Failed)
                {
                    ProcessValidationMessages.Add(new ProcessValidationMessage("Error", $"The Active Directory connection is not valid. Please check the Active Directory connection setup."));
                    return false;
                }
                else
                {
                    ProcessValidationMessages.Add(new ProcessValidationMessage("Connection", $"The Active Directory connection is valid"));
                }
            }

            ProcessLogger.Ping();

            // Collects the target fields marked required for this source and target pair; each
            // must have a mapping whose name equals the field's display name.
            List<Field> targetRequiredFields = FieldService.GetMappableUserFields(Environment.SourceType, Environment.TargetType, true).Where(x => x.IsRequired).ToList();

            // Every required field is checked before the method returns, so all missing mappings
            // are logged in a single run.
            bool preflightCheckError = false;

            foreach (Field userField in targetRequiredFields)
            {
                //Check required field mappings
                Mapping mapping = Environment.Mappings.FirstOrDefault(x => x.Name == userField.DisplayName);

                // A missing mapping is fatal; the loop goes on to report the rest.
                if (mapping == null)
                {
                    preflightCheckError = true;
                    Logger.ProcessLogFatal("The " + userField.DisplayName + " mapping is missing. Please include the required " + userField.DisplayName + " mapping. The process will not continue.");
                }

                // An Identity Match mapping must also hold at least one expression, since
                // ProcessEmployeeAsync matches users only through those expressions.
                if (mapping != null && mapping.Name == "Identity Match" && !mapping.HasIdentityMatchExpressions)
                {
                    preflightCheckError = true;
                    Logger.ProcessLogFatal("At least one identity match expression is required. Please add an identity match expression. The process will not continue.");
                }
            }

            // Any failure among the required mappings stops the run after all of them have been
            // logged.
            if (preflightCheckError == true)
            {
                return false;
            }

            // Final ping once every check has passed.
            ProcessLogger.Ping();

            return true;
        }
    }
}
