/*
 * Reads employees from the configured source API into a graph, narrows them with a filter
 * expression, and matches them against users in the target directory (Entra or AD). LoadAsync
 * picks a source reader from Environment.SourceType, stops with null if any source call failed,
 * attaches per-employee platform config records for "pro" sources, evaluates the Employee Filter
 * expression for each employee, and for "onboarding" sources with a linked Pro environment copies
 * Pro employee and supervisor identifiers onto each record. GetTargetDeltaUsersAsync asks the
 * target for users changed within the lookback window. GetUser looks up the target users for one
 * employee and, when asked, decides whether that employee will be inserted, updated or skipped.
 * All three methods share the Environment and Logger, and the filter, fill list and cancellation
 * properties must be set before LoadAsync is called.
 */
using RenreLin.ADService;
using RenreLin.EntraService;
using RenreLin.Helpers;
using RenreLin.IService;
using RenreLin.Logging;
using RenreLin.Models;
using RenreLin.Models.Target;
using RenreLin.Models.Target.AD;
using RenreLin.Models.Target.Entra;
using RenreLin.Store;
using RenreLin.TALMENEXService;
using RenreLin.TALMENEXService.Onboarding;
using RenreLin.TALMENEXService.Pro;
using RenreLin.TALMENEXService.Ready;
using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Environment = RenreLin.Models.Environment;
using Employee = RenreLin.Models.Employee;
using ChangeStates = RenreLin.Models.ChangeStates;

using Z.Expressions;

// A graph reader is the main objects that is used to connect to a source(via Service sourec) and then read employee information and also read
// target infromation and attach to the employee(via Target Service)
namespace RenreLin.Graph
{
    /// <summary>
    /// Holds one environment's settings and logger and builds a new source or target reader service
    /// on each call, so no reader state carries over between calls.
    /// </summary>
    public class GraphReader
    {

        // Settings of the environment being processed
        public Models.Environment Environment { get; set; }

        // Process logger to make sure that errors that occur in the graph reader are recorded in the log
        public Logger Logger { get; set; }


        /// <summary>
        /// Boolean expression evaluated once per employee with Z.Expressions. LoadAsync fills it
        /// from the "Employee Filter" mapping only when it is null or empty, so a value set by the
        /// caller takes priority. A whitespace-only value blocks the mapping lookup and also turns
        /// filtering off, because the filter step checks with IsNullOrWhiteSpace.
        /// </summary>
        public string EmployeeFilterExpression { get; set; }
        /// <summary>
        /// Passed unchanged to the source reader's EmployeesNumbersToFill before the read starts.
        /// How the list is used is decided inside the reader.
        /// </summary>
        public List<string> EmployeeNumbersToFill { get; set; }

        /// <summary>
        /// Copied from the source reader once the employees are read. When it is false, LoadAsync
        /// logs an error and returns null instead of a graph.
        /// </summary>
        public bool AllSourceCallsSuccessful { get; set; }

        /// <summary>
        /// Handed only to the Pro reader, and only when it is non-null. The ready and onboarding
        /// readers never receive it.
        /// </summary>
        public CancellationTokenSource CancellationTokenSource { get; set; }

        /// <summary>
        /// Always assigned to the Pro reader. If it was never set, this is the default token, which
        /// cannot be cancelled.
        /// </summary>
        public CancellationToken CancellationToken { get; set; }

        /// <summary>
        /// Uses the caller's logger, so entries from this reader go to a log the caller already
        /// owns.
        /// </summary>
        public GraphReader(Environment environment, Logger logger)
        {
            this.Environment = environment;

            this.Logger = logger;


        }

        /// <summary>
        /// Creates its own logger keyed by environment.Id.
        /// </summary>
        public GraphReader (Environment environment)
        {
            this.Environment = environment;

            this.Logger= new Logger(environment.Id);
        }

        /// <summary>
        /// Returns null when a source call failed or an unexpected exception was caught. Returns a
        /// graph whose Employees is null when the filter step fails outside the per-employee
        /// handling. Callers therefore have to check both the graph and its Employees.
        /// isValidateOnly is negated before it is passed to GetEmployeesAsync.
        /// </summary>
        public async Task<Models.Graph> LoadAsync(bool isValidateOnly)
        {

            //if there is no Employee Filter 
            if (string.IsNullOrEmpty(EmployeeFilterExpression))
            {
                // Takes the first mapping named exactly "Employee Filter". This lookup runs before
                // the try block, so an exception thrown here goes straight to the caller instead
                // of being logged.
                Mapping employeeFilterMapping = Environment.Mappings.Where(x => x.Name == "Employee Filter").FirstOrDefault();

                if (employeeFilterMapping != null)
                {
                    EmployeeFilterExpression = employeeFilterMapping.Expression;

                }
            }

           

            try
            {
                Models.Graph graph = null;

                // When set to 10,000 the Source Filter is ignored and all users will be synced
                if (Environment.SourceInfo.SourceFilter.LookbackDays == 10000)
                {
                    // The 10000 sentinel gets a message with no date because no lookback date
                    // applies to that read.
                    Logger.ProcessLogInfo("Reading data from the TALMENEX API's");
                }
                else
                {
                    Logger.ProcessLogInfo("Reading data from the TALMENEX API's (looking for changes since "
                         + Environment.SourceInfo.SourceFilter.LookbackDate + ")");
                }

                // Only "pro", "ready" and "onboarding" select a reader. Only the Pro reader gets
                // the cancellation settings.
                ISourceReaderService sourceReaderService = null; ;
                if (Environment.SourceType == "pro")
                {
                    sourceReaderService = new ProAPIReaderService(Environment, Logger);

                    if (CancellationTokenSource != null)
                    {
                        sourceReaderService.CancellationTokenSource = CancellationTokenSource;
                    }

                    sourceReaderService.CancellationToken = CancellationToken;
                }
                else if (Environment.SourceType == "ready")
                {
                    sourceReaderService = new ReadyAPIReaderService(Environment, Logger);

                }
                else if (Environment.SourceType == "onboarding")
                {
                    sourceReaderService = new OnboardingAPIReaderService(Environment, Logger);

                }

                // Must be set before GetEmployeesAsync so the reader can use the list during the
                // read.
                sourceReaderService.EmployeesNumbersToFill = this.EmployeeNumbersToFill;

                List<Employee> employees = await sourceReaderService.GetEmployeesAsync(!isValidateOnly);

                // Sorts by FullName ascending and materialises the result as a List, because the
                // filter step later removes entries in place with RemoveAll.
                graph = new Models.Graph
                {
                    Employees = employees.OrderBy(x => x.FullName).ToList()
                };

                AllSourceCallsSuccessful = sourceReaderService.AllSourceCallsSuccessful;

                // The graph is dropped here, so the API record count is reported only after a
                // fully successful read.
                if (!AllSourceCallsSuccessful)
                {
                    this.Logger.ProcessLogError("The process cannot proceed as one or more TALMENEX API calls have encountered errors. To identify the specific failed TALMENEX API call, we kindly request you to review the log, which provides detailed information regarding the encountered issues.", new Exception("An error occurred while reading the TALMENEX APIs."));
                     return null;
                }
                else
                {
                    // Set the API record count so that it can be reported in SAAS system
                    ProcessLogger.SetAPIRecordCount(graph.Employees.Count());

                }

                // if the source is TALMENEX Pro, and the source filter is set to incldue the platform config fields
                if (Environment.SourceType == "pro" && Environment.SourceInfo.IncludePlatformConfigFields)
                {

                    // For each employee, every platform config category takes the first record
                    // whose key matches the employee. If none matches, it falls back to the
                    // reader's single default object for that category. Person, Employee and
                    // Address match on EmployeeId. Employment and InternationalEmployee match on
                    // EmployeeId plus CompanyCode. Job, Location and the four org levels match on
                    // codes read from the Pro employment. That read is a cast, so an employment of
                    // any other type throws, and the outer catch then returns null.
                    foreach (Employee employee in graph.Employees)
                    {

                        // Each employee gets a new PlatformConfig, which replaces anything already
                        // assigned.
                        employee.PlatformConfig = new Models.Source.Pro.PlatformConfig.PlatformConfig();

                        // For example, an employee with EmployeeId "E1" takes the first person
                        // record whose EmployeeId is "E1". With no such record, the employee gets
                        // PlatformConfigPerson.
                        Models.Source.Pro.PlatformConfig.Person platformConfigPerson = sourceReaderService.PlatformConfigPeople.FirstOrDefault(x => x.EmployeeId == employee.Employment.EmployeeId);

                        if (platformConfigPerson != null)
                        {
                            employee.PlatformConfig.Person = platformConfigPerson;
                        }
                        else
                        {
                            employee.PlatformConfig.Person = sourceReaderService.PlatformConfigPerson;
                        }

                        // The CompanyCode check is needed because the same EmployeeId can have
                        // employment records in more than one company.
                        Models.Source.Pro.PlatformConfig.Employment platformConfigEmployment = sourceReaderService.PlatformConfigEmployments.FirstOrDefault(x => x.EmployeeId == employee.Employment.EmployeeId
                                                                                                                                                                          && x.CompanyCode == employee.Employment.CompanyCode);

                        if (platformConfigEmployment != null)
                        {
                            employee.PlatformConfig.Employment = platformConfigEmployment;
                        }
                        else
                        {
                            employee.PlatformConfig.Employment = sourceReaderService.PlatformConfigEmployment;
                        }

                        Models.Source.Pro.PlatformConfig.Employee platformConfigEmployee = sourceReaderService.PlatformConfigEmployees.FirstOrDefault(x => x.EmployeeId == employee.Employment.EmployeeId);
                        if (platformConfigEmployee != null)
                        {
                            employee.PlatformConfig.Employee = platformConfigEmployee;
                        }
                        else
                        {
                            employee.PlatformConfig.Employee = sourceReaderService.PlatformConfigEmployee;
                        }


                        // Jobs are keyed by PrimaryJobCode from the Pro employment, not by
                        // employee.
                        Models.Source.Pro.PlatformConfig.Job platformConfigJob = sourceReaderService.PlatformConfigJobs.FirstOrDefault(x => x.JobCode == ((Models.Source.Pro.Employment)employee.Employment).PrimaryJobCode);

                        if (platformConfigJob != null)
                        {
                            employee.PlatformConfig.Job = platformConfigJob;
                        }
                        else
                        {
                            employee.PlatformConfig.Job = sourceReaderService.PlatformConfigJob;
                        }

                        // Locations are matched on PrimaryWorkLocationCode from the Pro
                        // employment.
                        Models.Source.Pro.PlatformConfig.Location platformConfigLocation = sourceReaderService.PlatformConfigLocations.FirstOrDefault(x => x.LocationCode == ((Models.Source.Pro.Employment)employee.Employment).PrimaryWorkLocationCode);
                        if (platformConfigLocation != null)
                        {
                            employee.PlatformConfig.Location = platformConfigLocation;

                        }
                        else
                        {
                            employee.PlatformConfig.Location = sourceReaderService.PlatformConfigLocation;
                        }

                        // Each org level item is cast to the OrgLevel base type to read
                        // OrgLevelCode, which is then compared with the employment's
                        // OrgLevel1Code. Levels 2 to 4 below follow the same pattern with their
                        // own codes.
                        Models.Source.Pro.PlatformConfig.OrgLevel1 platformConfigOrgLevel1 = sourceReaderService.PlatformConfigOrg1Levels.FirstOrDefault(x => ((Models.Source.Pro.PlatformConfig.OrgLevel)x).OrgLevelCode == ((Models.Source.Pro.Employment)employee.Employment).OrgLevel1Code);

                        if (platformConfigOrgLevel1 != null)
                        {
                            employee.PlatformConfig.OrgLevel1 = platformConfigOrgLevel1;
                        }
                        else
                        {
                            employee.PlatformConfig.OrgLevel1 = sourceReaderService.PlatformConfigOrgLevel1;
                        }

                        Models.Source.Pro.PlatformConfig.OrgLevel2 platformConfigOrgLevel2 = sourceReaderService.PlatformConfigOrg2Levels.FirstOrDefault(x => ((Models.Source.Pro.PlatformConfig.OrgLevel)x).OrgLevelCode == ((Models.Source.Pro.Employment)employee.Employment).OrgLevel2Code);

                        if (platformConfigOrgLevel2 != null)
                        {
                            employee.PlatformConfig.OrgLevel2 = platformConfigOrgLevel2;
                        }
                        else
                        {
                            employee.PlatformConfig.OrgLevel2 = sourceReaderService.PlatformConfigOrgLevel2;
                        }

                        Models.Source.Pro.PlatformConfig.OrgLevel3 platformConfigOrgLevel3 = sourceReaderService.PlatformConfigOrg3Levels.FirstOrDefault(x => ((Models.Source.Pro.PlatformConfig.OrgLevel)x).OrgLevelCode == ((Models.Source.Pro.Employment)employee.Employment).OrgLevel3Code);

                        if (platformConfigOrgLevel3 != null)
                        {
                            employee.PlatformConfig.OrgLevel3 = platformConfigOrgLevel3;
                        }
                        else
                        {
                            employee.PlatformConfig.OrgLevel3 = sourceReaderService.PlatformConfigOrgLevel3;
                        }

                        Models.Source.Pro.PlatformConfig.OrgLevel4 platformConfigOrgLevel4 = sourceReaderService.PlatformConfigOrg4Levels.FirstOrDefault(x => ((Models.Source.Pro.PlatformConfig.OrgLevel)x).OrgLevelCode == ((Models.Source.Pro.Employment)employee.Employment).OrgLevel4Code);

                        if (platformConfigOrgLevel4 != null)
                        {
                            employee.PlatformConfig.OrgLevel4 = platformConfigOrgLevel4;
                        }
                        else
                        {
                            employee.PlatformConfig.OrgLevel4 = sourceReaderService.PlatformConfigOrgLevel4;
                        }

                        // Addresses match on EmployeeId alone, so the first address found for that
                        // id is used.
                        Models.Source.Pro.PlatformConfig.Address platformConfigAddress = sourceReaderService.PlatformConfigAddresses.FirstOrDefault(x => x.EmployeeId == employee.Employment.EmployeeId);
                        if (platformConfigAddress != null)
                        {
                            employee.PlatformConfig.Address = platformConfigAddress;
                        }
                        else
                        {
                            employee.PlatformConfig.Address = sourceReaderService.PlatformConfigAddress;
                        }

                        // Like the employment match, this pairs EmployeeId with CompanyCode.
                        Models.Source.Pro.PlatformConfig.InternationalEmployee platformConfigInternationalEmployee = sourceReaderService.PlatformConfigInternationalEmployees.FirstOrDefault(x => x.EmployeeId == employee.Employment.EmployeeId
                                                                                                                                                                                   && x.CompanyCode == employee.Employment.CompanyCode);

                        if (platformConfigInternationalEmployee != null)
                        {
                            employee.PlatformConfig.InternationalEmployee = platformConfigInternationalEmployee;
                        }
                        else
                        {
                            employee.PlatformConfig.InternationalEmployee = sourceReaderService.PlatformConfigInternationalEmployee;
                        }

                    }
                }

                // The count is taken before filtering. The post-filter count is logged separately
                // below.
                this.Logger.ProcessLogVerbose("Read " + graph.Employees.Count() + " employees from the TALMENEX API");

                #region Employee Filter

                // A new evaluation context is built on each load. Filter expressions can refer to
                // the Default constant, the StringExtensions extension methods, and types from the
                // Newtonsoft.Json and System.Web assemblies.
                var context = new EvalContext();
                // Registered in both cases so that expressions written as Default or default both
                // evaluate to true.
                context.RegisterGlobalConstant("Default", true);

                // Needed for .NETCore Web apps
                context.RegisterGlobalConstant("default", true);
                // Lets filter expressions call the StringExtensions methods as extension methods
                // on strings.
                context.RegisterExtensionMethod(typeof(StringExtensions));
                // Registering whole assemblies makes their types visible to the expression, for
                // example JObject or HttpUtility.
                context.RegisterAssembly(typeof(Newtonsoft.Json.JsonConvert).Assembly);
                context.RegisterAssembly(typeof(System.Web.HttpUtility).Assembly);

                try
                {
                    // With no expression, every employee is kept and EmployeeFilterMatch is never
                    // set by this method.
                    if (!string.IsNullOrWhiteSpace(EmployeeFilterExpression))
                    {
                        this.Logger.ProcessLogVerbose("Applying the employee filter");

                        foreach (Employee employee in graph.Employees)
                        {
                            // Starts as false, so any failed evaluation excludes the employee.
                            bool result = false;

                            try
                            {
                                // The employee is passed as the expression's parameter. For
                                // example, an expression that compares a field with a value and
                                // evaluates to true keeps that employee.
                                result = context.Execute<bool>(EmployeeFilterExpression, employee);
                            }
                            catch (System.NullReferenceException)
                            {
                                // A null reference usually comes from a missing field on one
                                // employee. It is logged at Info level only, and the employee is
                                // still excluded.
                                result = false;

                                this.Logger.ProcessLogInfo("An null reference occured while trying to apply the Employee Filter expression on employee "
                                                           + employee.Person.FirstName + " " + employee.Person.LastName + " - " + employee.Employment.EmployeeNumber
                                                          + ". Check their values in TALMENEX. ");

                            }
                            catch (Exception e)
                            {
                                // Any other failure is logged as an error, and only this employee
                                // is dropped.
                                result = false;

                                this.Logger.ProcessLogError("An error occurred while trying to to apply the Employee Filter expression on employee "
                                                             + employee.Person.FirstName + " " + employee.Person.LastName + " - " + employee.Employment.EmployeeNumber
                                                             + ". Please check the Employee Filter expression. This employee will not be included in the sync", e);

                            }

                            // Every employee gets an explicit true or false before RemoveAll runs,
                            // so the removal never sees a stale flag.
                            employee.EmployeeFilterMatch = result;
                        }

                        // remove all of the employees that do not match the filter
                        graph.Employees.RemoveAll(x => x.EmployeeFilterMatch == false);

                    }

                }
                catch (Exception e)
                {
                    // Reached when something outside the per-employee handlers throws, such as the
                    // log message itself dereferencing a null Person.
                    this.Logger.ProcessLogError("An error occurred while trying to to apply the Employee Filter expression. Please check the Employee Filter expression. No employees will be processed", e);

                    // Setting Employees to null makes sure that nothing downstream processes a
                    // partially filtered list.
                    graph.Employees = null;

                    return graph;

                }

                // Set the NoOfEmployeesToProcess to the number of employees in the list, so the progress bar can be set to the correct percentage
                int noOfEmployeesToProcess = graph.Employees.Count();

                // The Select is used only for its side effect. ToList is what forces the lazy
                // query to run so every employee receives the count.
                graph.Employees.Select(c => { c.NoOfEmployeesToProcess = noOfEmployeesToProcess; return c; }).ToList();

                // This count is taken after the filter has removed non-matching employees.
                this.Logger.ProcessLogInfo("There are " + noOfEmployeesToProcess + " employees that will be processed (after Employee Filter applied)");

                // Set the record count after the filter so that it can be reported in SAAS system
                ProcessLogger.SetRecordCountAfterFilter(noOfEmployeesToProcess);

                #endregion


                #region Onboarding Pro ID Matching Records from Onboarding Pro Account

                // If the Source is O Onboarding, and theere is an Onboarding Pro Account setup, then get additonal details from TALMENEX Pro
                //  to populate all records with the Pro Id's 
                if (Environment.SourceType == "onboarding" && Environment.SourceInfo.BuddyTALMENEXProEnvironmentID != 0)
                {

                    // A buddy id of 0 means no linked Pro environment, so this block is skipped. A
                    // missing environment in the store also skips it without logging.
                    Models.Environment oEnvironment = StoreReader.GetEnvironment(Environment.SourceInfo.BuddyTALMENEXProEnvironmentID);

                    if (oEnvironment != null)
                    {
                        // Uses local time and goes back 12 months, so only Pro people changed
                        // within the last year are candidates for matching.
                        DateTime modifiedDate = DateTime.Now;

                        modifiedDate = modifiedDate.AddMonths(-12);

                        // Formatted as two-digit month, two-digit day and four-digit year,
                        // separated by hyphens, which is the form
                        // GetPersonDetailsByDateTimeChanged receives.
                        string dateTimeChanged = modifiedDate.ToString("MM-dd-yyyy");

                        // Built from the linked environment with its one-argument constructor, so
                        // it gets neither this reader's logger nor its cancellation settings.
                        ProAPIReaderService ProAPIReaderService = new ProAPIReaderService(oEnvironment);

                        //Step 0 - Get the mapping list for all Onboarding candidates using the API https://service4.ultipro.com/personnel/v1/people
                        List<Models.Source.Pro.Person> TALMENEXProPersons = await ProAPIReaderService.GetPersonDetailsByDateTimeChanged(dateTimeChanged);

                        if (TALMENEXProPersons == null || TALMENEXProPersons.Count == 0)
                        {
                            this.Logger.ProcessLogVerbose("Unable to find any TALMENEX Pro Employment objects with dateTimeChanged greater than " + dateTimeChanged);
                        }
                        else
                        {
                            this.Logger.ProcessLogVerbose(TALMENEXProPersons.Count + " TALMENEX Pro Person objects received with dateTimeChanged greater than " + dateTimeChanged);

                            // Employees with a null ExternalUserId are skipped. The rest are
                            // matched on PersonId with a case-sensitive comparison.
                            foreach (Employee emp in graph.Employees)
                            {
                                Models.Source.Pro.Person matchingProPerson;

                                if (emp.OnboardingPerson.ExternalUserId != null)
                                {
                                    // Get the matching Pro Person details 
                                    matchingProPerson = TALMENEXProPersons
                                                        .FirstOrDefault(p => p.PersonId == emp.OnboardingPerson.ExternalUserId);


                                    if (matchingProPerson == null)
                                    {
                                        this.Logger.EmployeeLogVerbose(emp.EmployeeId, "Unable to find a matching TALMENEX Pro Person record - unbale to retrieve Pro values");
                                    }
                                    else
                                    {
                                        // Get the Employment details 
                                        List<Models.Source.Pro.Employment> employments =
                                               await ProAPIReaderService.GetEmploymentDetailByEmployeeId(matchingProPerson.EmployeeId, matchingProPerson.CompanyId);

                                        if (employments == null || employments.Count == 0)
                                        {
                                            this.Logger.EmployeeLogVerbose(emp.EmployeeId, "Unable to find a matching TALMENEX Pro Employment record with employeeID " + matchingProPerson.EmployeeId);
                                        }
                                        else
                                        {
                                            // Get the Employment details 
                                            Models.Source.Pro.Employment employment = employments.FirstOrDefault();

                                            if (employment != null)
                                            {
                                                this.Logger.EmployeeLogInfo(emp.EmployeeId, "Found a matching TALMENEX Pro Employment record with employeeID " + matchingProPerson.EmployeeId + ", Loading Pro Values");

                                                // All four identifiers come from the same matched
                                                // person and employment, so they stay consistent
                                                // with each other.
                                                emp.OnboardingEmployment.ProEmployeeId = matchingProPerson.EmployeeId;
                                                emp.OnboardingEmployment.ProEmployeeNumber = employment.EmployeeNumber;
                                                emp.OnboardingEmployment.CompanyID = matchingProPerson.CompanyId;
                                                emp.OnboardingEmployment.CompanyCode = employment.CompanyCode;
                                            }
                                        }
                                    }

                                }

                            }

                        }


                        #region  Load Manager for Onboarding 

                        // Get the onboarding supervisor Records Pro data for the migration project

                        // Check if the Manager Mapping has been enabled

                        Mapping managerMapping = Environment.Mappings.Where(x => x.Name == "Manager").FirstOrDefault();

                        // Supervisor data is loaded only when a "Manager" mapping exists. This
                        // step lists people with GetPersonDetails, without the 12-month change
                        // filter.
                        if (managerMapping != null) {

                            //Step 0 - Get the mapping list for all Onboarding candidates using the API https://service4.ultipro.com/personnel/v1/people
                            List<Models.Source.Pro.Person> TALMENEXProSupervisors = await ProAPIReaderService.GetPersonDetails();

                            if (TALMENEXProSupervisors == null || TALMENEXProSupervisors.Count == 0)
                            {
                                this.Logger.ProcessLogVerbose("Unable to find any TALMENEX Pro Person objects to load Supervisor details");
                            }
                            else
                            {
                                this.Logger.ProcessLogVerbose(TALMENEXProSupervisors.Count + " TALMENEX Pro Person objects received to load Supervisor details");

                                foreach (Employee emp in graph.Employees)
                                {
                                    Models.Source.Pro.Person matchingProPerson;

                                    // The null-conditional chain skips employees that have no
                                    // onboarding employment or no supervisor id.
                                    if (emp?.OnboardingEmployment?.SupervisorExternalUserID != null)
                                    {
                                        // Get the matching Pro Person details 
                                        matchingProPerson = TALMENEXProSupervisors
                                                            .FirstOrDefault(p => p.PersonId.ToUpper() == emp?.OnboardingEmployment?.SupervisorExternalUserID.ToUpper());


                                        if (matchingProPerson == null)
                                        {
                                            this.Logger.EmployeeLogVerbose(emp.EmployeeId, "Unable to find a matching TALMENEX Pro Person record for Supervisor - unable to retrieve Pro Supervisor values");
                                        }

                                        else
                                        {
                                            this.Logger.EmployeeLogInfo(emp.EmployeeId, "Found a matching TALMENEX Pro Person record for Supervisor - Loading Pro Supervisor Values");
                                            // The supervisor's Pro employee id is set even if the
                                            // employment lookup below finds nothing.
                                            emp.OnboardingEmployment.SupervisorProEmployeeID = matchingProPerson.EmployeeId;

                                            // Get the Employment details 
                                            List<Models.Source.Pro.Employment> employments =
                                                   await ProAPIReaderService.GetEmploymentDetailByEmployeeId(matchingProPerson.EmployeeId, matchingProPerson.CompanyId);

                                            if (employments == null || employments.Count == 0)
                                            {
                                                this.Logger.EmployeeLogVerbose(emp.EmployeeId, "Unable to find a matching TALMENEX Pro Supervisor Employment record with employeeID " + matchingProPerson.EmployeeId);
                                            }
                                            else
                                            {
                                                // Get the Employment details 
                                                Models.Source.Pro.Employment employment = employments.FirstOrDefault();
                                                // Takes the employee number from the first
                                                // employment returned for the supervisor.
                                                emp.OnboardingEmployment.SupervisorProEmployeeNumber = employment.EmployeeNumber;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        #endregion

                    }

                }
                #endregion

                // One log entry per employee that survived filtering, each marked
                // LoadedFromSource. Employment is read null-safely, but Person is not.
                List<Logging.Employee> employeesLog = graph.Employees.Select(e => new Logging.Employee(e.EmployeeId)
                {
                    EmployeeId = e.EmployeeId,
                    EmployeeNumber = e.Employment?.EmployeeNumber,
                    FirstName = e.Person.FirstName,
                    LastName = e.Person.LastName,
                    ProcessingState = ProcessingStates.LoadedFromSource
                }).ToList();

                // Replaces the logger's employee list, so only the employees remaining in the
                // graph appear in it.
                Logger.Employees = employeesLog;
                return graph;
            }
            catch (Exception e)
            {
                // Also catches the InvalidCastException from the platform config matching and any
                // failure in the onboarding Pro lookups.
                this.Logger.ProcessLogError("An error occurred while loading employees from the TALMENEX APIs.", e);

                // Every unexpected failure is logged and then collapsed into a null return here.
                // Callers cannot tell this apart from the failed-source-call case above.
                return null;
            }
        }


        /// <summary>
        /// "entra" selects the Entra reader, and every other target type uses AD. Any exception is
        /// swallowed without logging and turns into a null result, so callers must treat null as
        /// failure.
        /// </summary>
        public async Task<List<DeltaUser>> GetTargetDeltaUsersAsync()
        {
            try
            {
                this.Logger.ProcessLogInfo("Get changed users from target (users that have changed since " + Environment.SourceInfo.SourceFilter.LookbackDate.ToString("dd-MMM-yyyy hh:mm:ss") + ")" );

                // The directory attribute holding the employee number is passed along so the
                // target reader can return it with each changed user.
                string employeeNumberTargetMappingAttribute = Environment.GetEmployeeNumberMappingAttribute();

                ITargetReaderService targetService;

                // Determine the Service to use
                if (Environment.TargetType == "entra")
                {
                    targetService = new EntraReaderService(Environment, Logger);
                }
                else
                {
                    // Unlike GetUser, the AD reader here is built with an extra true argument.
                    targetService = new ADReaderService(Environment, Logger, true);
                }

                // The lookback window is passed as a number of days. The same value of 10000 that
                // disables the source filter is passed through unchanged.
                return await targetService.GetDeltaUsersAsync(Environment.SourceInfo.SourceFilter.LookbackDays, employeeNumberTargetMappingAttribute);


                }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// Returns false only when the target lookup itself throws. In that case the employee is
        /// marked Failed in both the model and the logger. In every other case it returns true,
        /// even when later steps throw, because those errors are logged and swallowed.
        /// </summary>
        public bool GetUser(string logEmployeeId, Employee employee, BindingList<IdentityMatchExpression> identityMatchingConditions, bool setDeltaUser,
            bool searchGlobalCatalogIfNotFound = false, bool isGetManager = false)
        {
            try
            {

                IEnumerable<IUser> users = null;

                ITargetReaderService sourceReaderService;


                // Determine the Service to use
                if (Environment.TargetType == "entra")
                {
                    // A new reader is built for each employee lookup. The choice of Entra or AD
                    // follows the same rule as GetTargetDeltaUsersAsync.
                    sourceReaderService = new EntraReaderService(Environment, Logger);
                }
                else
                {
                    sourceReaderService = new ADReaderService(Environment, Logger);
                }

                try
                {
                    users = sourceReaderService.GetUsers(logEmployeeId, employee.EmployeeId, identityMatchingConditions, searchGlobalCatalogIfNotFound: searchGlobalCatalogIfNotFound, isGetManager);
                }
                catch (Exception e)
                {
                    // Logging the exception message against the employee's id lets the log show
                    // why this employee stopped.
                    Logger.EmployeeLogError(logEmployeeId, e.Message, e);

                    employee.ChangeState = ChangeStates.Failed;
                    Logger.SetEmployeeChangeState(logEmployeeId, Logging.ChangeStates.Failed);

                    Logger.SetEmployeeProcessingState(logEmployeeId, ProcessingStates.Failed);
                    return false;

                }

                // A null result leaves employee.Users as it was. A non-null result replaces the
                // list.
                if (users != null)
                {
                    employee.Users = users.ToList();

                    // Gives each user a back-reference to its employee, so code holding only the
                    // user can reach the employee.
                    foreach (IUser user in employee.Users)
                    {
                        user.Employee = employee;
                    }
                }

                if (setDeltaUser)
                {

                    // A non-null employee.User leads to an update or a skip. A null one leads to
                    // an insert.
                    if (employee.User != null)
                    {

                        // Exactly one match gives Update. Two or more, for example two user
                        // records with the same employee number, give UpdateSkipped. An UpdateUser
                        // is still built in that case, but the change is not applied.
                        if (employee.Users.Count == 1)
                        {
                            if (Environment.TargetType == "entra")
                            {
                                // The cast needs employee.User to be an EntraUser, which holds
                                // when the users came from the Entra reader chosen above.
                                employee.UpdateUser = new EntraUpdateUser((EntraUser)employee.User, Environment.SourceType);
                                employee.InsertUser = null;
                            }
                            else
                            {
                                employee.UpdateUser = new ADUpdateUser((ADUser)employee.User, Environment.SourceType);
                                employee.InsertUser = null;
                            }

                            // Clearing InsertUser in each branch ensures that only one of
                            // InsertUser and UpdateUser is set for an employee.
                            employee.ChangeState = ChangeStates.Update;

                            this.Logger.EmployeeLogInfo(logEmployeeId, employee.Person.FirstName + " " + employee.Person.LastName + " has a matching AD user record and if there are any changes the user will be Updated");
                        }
                        else
                        {
                            if (Environment.TargetType == "entra")
                            {
                                employee.UpdateUser = new EntraUpdateUser((EntraUser)employee.User, Environment.SourceType);
                                employee.InsertUser = null;
                            }
                            else
                            {
                                employee.UpdateUser = new ADUpdateUser((ADUser)employee.User, Environment.SourceType);
                                employee.InsertUser = null;
                            }

                            employee.ChangeState = ChangeStates.UpdateSkipped;

                            // The distinguished names of all matching users are carried in the
                            // exception so the log shows which records conflict.
                            this.Logger.EmployeeLogError(logEmployeeId, employee.Person.FirstName + " " + employee.Person.LastName 
                                + " has multiple matches in AD (multiple user records found in AD) and will not be updated", 
                                new Exception(employee.UsersDistinguishedNames));
                        }
                    }
                    else
                    {

                        // Builds an insert from the employee's own data because no target user
                        // exists to update.
                        if (Environment.TargetType == "entra")
                        {
                            employee.InsertUser = new EntraInsertUser(employee, Environment.SourceType);
                            employee.UpdateUser = null;
                        }
                        else
                        {
                            employee.InsertUser = new ADInsertUser(employee, Environment.SourceType);
                            employee.UpdateUser = null;
                        }
                        employee.ChangeState = ChangeStates.Insert;

                        this.Logger.EmployeeLogInfo(logEmployeeId, employee.Person.FirstName + " " + employee.Person.LastName + " does not have matching user record and will be Inserted");
                    }

                    // Completed is recorded only when setDeltaUser is true. A plain lookup leaves
                    // the processing state unchanged.
                    Logger.SetEmployeeProcessingState(logEmployeeId, ProcessingStates.Completed);
                }


            }
            catch (Exception e)
            {
                // Errors thrown after the lookup, such as a failed cast or a null Person, are
                // logged here, and the method still reaches return true.
                this.Logger.EmployeeLogError(logEmployeeId, "An error occurred while trying to read the user", e);

            }

            return true;
        }

    }
}
