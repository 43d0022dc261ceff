/*
 * Reads employees from a paged REST API and joins them into one Employee per person.
 * GetEmployeesAsync starts the person, employment, lookup-table and optional extra reads in
 * parallel. It then fetches missing person or employment halves and outside supervisors one
 * request at a time, and builds and links the Employee objects. Every read goes through GetAsync,
 * which walks the pages and records each request in a shared APIStates. GetAsync in turn uses
 * SendAsync, which sends one authenticated GET and retries with growing delays. A request that
 * still fails makes GetAsync return null and clears AllSourceCallsSuccessful. The platform-config
 * reads fill the public PlatformConfig properties as a side effect.
 */
using Newtonsoft.Json;
using RenreLin.IService;
using RenreLin.Models;
using RenreLin.Models.Source;
using RenreLin.Models.Source.Pro;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Employee = RenreLin.Models.Employee;
using Logger = RenreLin.Logging.Logger;
using PlatformConfig = RenreLin.Models.Source.Pro.PlatformConfig;

namespace RenreLin.TALMENEXService.Pro
{
    /// <summary>
    /// The REST paths of the TALMENEX Pro API, relative to SourceInfo.Host. The stand-in server
    /// (stubs/talmenex/server.py) serves the same table. Lists take the query parameters page and
    /// per_page; people and employment details also dateTimeChanged (MM-dd-yyyy), companyId,
    /// employeeId and employeeNumber.
    /// </summary>
    public static class ProAPIRoutes
    {
        /// <summary>
        /// GetAsync appends each route to Host after trimming Host's trailing slash, so every route
        /// must start with a slash.
        /// </summary>
        public const string People = "/personnel/v1/people";
        public const string EmploymentDetails = "/personnel/v1/employment-details";
        public const string AlternatePhones = "/personnel/v1/alternate-phones";
        public const string SecondaryJobs = "/personnel/v1/secondary-jobs";
        public const string UserDefinedFields = "/personnel/v1/user-defined-fields";
        public const string Companies = "/configuration/v1/companies";
        /// <summary>Optional query parameter level (1-4).</summary>
        public const string OrgLevels = "/configuration/v1/org-levels";
        public const string Locations = "/configuration/v1/locations";
        public const string Jobs = "/configuration/v1/jobs";
        public const string Projects = "/configuration/v1/projects";
        /// <summary>Query parameter type, e.g. OTHERPHONE.</summary>
        public const string CodeTables = "/configuration/v1/code-tables";
        /// <summary>Query parameter className (Person, Employment, OrgLevel1, ...).</summary>
        public const string PlatformConfig = "/platform-config/v1/records";
        /// <summary>Query parameter className.</summary>
        public const string PlatformConfigSchema = "/platform-config/v1/schema";
    }

    /// <summary>
    /// Reads employees from the TALMENEX Pro REST API: person and employment details joined with
    /// their company, org levels, location, job, project and, as SourceInfo asks, alternate phones,
    /// secondary jobs, user-defined fields and platform-config records. Every request uses Basic
    /// authentication and the customer API key, is retried RetryAttempts times and is recorded as
    /// an APIState.
    /// </summary>
    public class ProAPIReaderService : ISourceReaderService
    {
        /// <summary>
        /// One client is shared by every instance. Authorization and the API key are set on each
        /// request, never on the client, so readers with different SourceInfo credentials can use
        /// it side by side.
        /// </summary>
        private static readonly HttpClient HttpClient = new HttpClient();

        /// <summary>
        /// This is the base of a linear backoff: after failed attempt n, counted from 0, the wait
        /// is (n+1) times this. With RetryAttempts 3 the waits are 1, 2 and 3 seconds.
        /// </summary>
        private const int RetryDelayMilliseconds = 1000;

        private readonly IProgress<string> progress = new ProcessProgress();

        /// <summary>
        /// Set by GetEmployeesAsync and read by every later GetAsync on this instance, so it also
        /// affects pings and the single-table readers called afterwards.
        /// </summary>
        private bool showProgress;

        /// <summary>
        /// SourceInfo is read through Environment on every request, so replacing Environment
        /// changes the host and credentials used from the next request on.
        /// </summary>
        public Models.Environment Environment { get; set; }

        public SourceInfo SourceInfo => Environment.SourceInfo;

        /// <summary>
        /// Null when the reader was built without a logger; nothing is logged then.
        /// </summary>
        public Logger Logger { get; set; }

        /// <summary>
        /// How often a failed request is sent again before it counts as failed.
        /// </summary>
        public int RetryAttempts { get; set; } = 3;

        public CancellationTokenSource CancellationTokenSource { get; set; }

        /// <summary>
        /// Cancels the requests in flight and the retries still to come.
        /// </summary>
        public CancellationToken CancellationToken { get; set; }

        /// <summary>
        /// Employee numbers read in addition to the changed employees (directory users changed
        /// since the lookback date).
        /// </summary>
        public List<string> EmployeesNumbersToFill { get; set; }

        /// <summary>
        /// False once any request has failed after its retries.
        /// </summary>
        public bool AllSourceCallsSuccessful { get; private set; } = true;

        /// <summary>
        /// These keep these empty defaults unless IncludePlatformConfigFields is set and
        /// GetEmployeesAsync runs. Each list holds one record per API record. The single record
        /// next to it carries every field name seen in that class, with null values.
        /// </summary>
        public List<PlatformConfig.Person> PlatformConfigPeople { get; private set; } = new List<PlatformConfig.Person>();
        public PlatformConfig.Person PlatformConfigPerson { get; private set; } = new PlatformConfig.Person();
        public List<PlatformConfig.Employment> PlatformConfigEmployments { get; private set; } = new List<PlatformConfig.Employment>();
        public PlatformConfig.Employment PlatformConfigEmployment { get; private set; } = new PlatformConfig.Employment();
        public List<PlatformConfig.Employee> PlatformConfigEmployees { get; private set; } = new List<PlatformConfig.Employee>();
        public PlatformConfig.Employee PlatformConfigEmployee { get; private set; } = new PlatformConfig.Employee();
        public List<PlatformConfig.Job> PlatformConfigJobs { get; private set; } = new List<PlatformConfig.Job>();
        public PlatformConfig.Job PlatformConfigJob { get; private set; } = new PlatformConfig.Job();
        public List<PlatformConfig.Location> PlatformConfigLocations { get; private set; } = new List<PlatformConfig.Location>();
        public PlatformConfig.Location PlatformConfigLocation { get; private set; } = new PlatformConfig.Location();
        public List<PlatformConfig.OrgLevel1> PlatformConfigOrg1Levels { get; private set; } = new List<PlatformConfig.OrgLevel1>();
        public PlatformConfig.OrgLevel1 PlatformConfigOrgLevel1 { get; private set; } = new PlatformConfig.OrgLevel1();
        public List<PlatformConfig.OrgLevel2> PlatformConfigOrg2Levels { get; private set; } = new List<PlatformConfig.OrgLevel2>();
        public PlatformConfig.OrgLevel2 PlatformConfigOrgLevel2 { get; private set; } = new PlatformConfig.OrgLevel2();
        public List<PlatformConfig.OrgLevel3> PlatformConfigOrg3Levels { get; private set; } = new List<PlatformConfig.OrgLevel3>();
        public PlatformConfig.OrgLevel3 PlatformConfigOrgLevel3 { get; private set; } = new PlatformConfig.OrgLevel3();
        public List<PlatformConfig.OrgLevel4> PlatformConfigOrg4Levels { get; private set; } = new List<PlatformConfig.OrgLevel4>();
        public PlatformConfig.OrgLevel4 PlatformConfigOrgLevel4 { get; private set; } = new PlatformConfig.OrgLevel4();
        public List<PlatformConfig.Address> PlatformConfigAddresses { get; private set; } = new List<PlatformConfig.Address>();
        public PlatformConfig.Address PlatformConfigAddress { get; private set; } = new PlatformConfig.Address();
        public List<PlatformConfig.InternationalEmployee> PlatformConfigInternationalEmployees { get; private set; } = new List<PlatformConfig.InternationalEmployee>();
        public PlatformConfig.InternationalEmployee PlatformConfigInternationalEmployee { get; private set; } = new PlatformConfig.InternationalEmployee();

        public ProAPIReaderService(Models.Environment environment)
        {
            this.Environment = environment;
        }

        public ProAPIReaderService(Models.Environment environment, Logger logger) : this(environment)
        {
            this.Logger = logger;
        }

        /// <summary>
        /// Reads the person and employment details changed since SourceFilter.LookbackDate (all of
        /// them when LookbackDays is 10000), the employees of EmployeesNumbersToFill and the missing
        /// half of each changed employee, and joins them into one Employee per person.
        /// </summary>
        public async Task<List<Employee>> GetEmployeesAsync(bool showProgress)
        {
            // Kept in a field, so the choice also applies to requests made later by other methods
            // of this instance.
            this.showProgress = showProgress;
            // All requests of this read, the parallel ones included, are recorded in this one
            // collection; GetAsync locks it while adding.
            var apiStates = new APIStates("Employees");
            SourceFilter filter = SourceInfo.SourceFilter;
            // LookbackDays 10000 means no change-date filter: dateTimeChanged stays null and Query
            // drops it. Otherwise the date is sent as month-day-year.
            string dateTimeChanged = filter.LookbackDays == 10000 ? null : filter.LookbackDate.ToString("MM-dd-yyyy");
            // An empty CompanyId or EmployeeId is dropped too. With no filters and the full
            // lookback, the query is empty and every person and employment is read.
            string query = Query(("dateTimeChanged", dateTimeChanged), ("companyId", filter.CompanyId), ("employeeId", filter.EmployeeId));
            // The optional extras are filtered only by EmployeeId, not by change date. Unless
            // EmployeeId is set, they return the records of all employees, and only those of the
            // joined employees are used.
            string employeeQuery = Query(("employeeId", filter.EmployeeId));

            // Every task starts here and none is awaited before WhenAll, so all eleven reads run
            // at the same time.
            var peopleTask = GetAsync<Person>("Person Details", ProAPIRoutes.People, query, apiStates);
            var employmentsTask = GetAsync<Employment>("Employment Details", ProAPIRoutes.EmploymentDetails, query, apiStates);
            var companiesTask = GetAsync<Company>("Companies", ProAPIRoutes.Companies, "", apiStates);
            var orgLevelsTask = GetAsync<OrgLevel>("Org Levels", ProAPIRoutes.OrgLevels, "", apiStates);
            var locationsTask = GetAsync<Location>("Locations", ProAPIRoutes.Locations, "", apiStates);
            var jobsTask = GetAsync<Job>("Jobs", ProAPIRoutes.Jobs, "", apiStates);
            var projectsTask = GetAsync<Project>("Projects", ProAPIRoutes.Projects, "", apiStates);
            // When a feature is off, an already completed empty list is used, so the WhenAll and
            // the lookups below need no special case.
            var alternatePhonesTask = SourceInfo.IncludeAlternatePhones ? GetAsync<AlternatePhoneAPI>("Alternate Phones", ProAPIRoutes.AlternatePhones, employeeQuery, apiStates) : Task.FromResult(new List<AlternatePhoneAPI>());
            var secondaryJobsTask = SourceInfo.IncludeSecondaryJobs ? GetAsync<SecondaryJobAPI>("Secondary Jobs", ProAPIRoutes.SecondaryJobs, employeeQuery, apiStates) : Task.FromResult(new List<SecondaryJobAPI>());
            var userDefinedFieldsTask = SourceInfo.IncludeUserDefinedFields ? GetAsync<UserDefinedField>("User Defined Fields", ProAPIRoutes.UserDefinedFields, employeeQuery, apiStates) : Task.FromResult(new List<UserDefinedField>());
            // This fills the PlatformConfig properties and yields no data of its own here.
            var platformConfigTask = SourceInfo.IncludePlatformConfigFields ? GetPlatformConfigAsync(apiStates) : Task.CompletedTask;

            // A failed request makes GetAsync return null rather than throw, so one failed read
            // leaves its Result null instead of failing the whole batch.
            await Task.WhenAll(peopleTask, employmentsTask, companiesTask, orgLevelsTask, locationsTask, jobsTask, projectsTask,
                alternatePhonesTask, secondaryJobsTask, userDefinedFieldsTask, platformConfigTask);

            // Result does not block after WhenAll. A null here means the read failed, and the join
            // goes on with whatever the other reads returned.
            List<Person> people = peopleTask.Result ?? new List<Person>();
            List<Employment> employments = employmentsTask.Result ?? new List<Employment>();
            Logger?.ProcessLogVerbose($"Read {people.Count} person details and {employments.Count} employment details from the TALMENEX Pro API");

            // Employees whose directory user changed are read by employee number.
            foreach (string employeeNumber in (EmployeesNumbersToFill ?? new List<string>()).Except(employments.Select(x => x.EmployeeNumber)).ToList())
            {
                // One request per number, sent one after another. The ToList on the loop source is
                // needed because Except is lazy. Without it, adding to employments while looping
                // would change the list under enumeration and throw.
                employments.AddRange(await GetAsync<Employment>("Employment Details", ProAPIRoutes.EmploymentDetails, Query(("employeeNumber", employeeNumber)), apiStates) ?? new List<Employment>());
            }

            // A changed employment needs its person, and a changed person all its employments.
            foreach (string employeeId in employments.Select(x => x.EmployeeId).Distinct().Except(people.Select(x => x.EmployeeId)).ToList())
            {
                // A person is requested for each employee ID that has employments but no person.
                // For example, employments for IDs A and B with only A's person read give one
                // request, for B.
                people.AddRange(await GetAsync<Person>("Person Details", ProAPIRoutes.People, Query(("employeeId", employeeId)), apiStates) ?? new List<Person>());
            }
            foreach (string employeeId in people.Select(x => x.EmployeeId).Distinct().Except(employments.Select(x => x.EmployeeId)).ToList())
            {
                // People added by the previous loop already have employments. So this loop only
                // requests the changed people whose employments were not in the change-filtered
                // read.
                employments.AddRange(await GetAsync<Employment>("Employment Details", ProAPIRoutes.EmploymentDetails, Query(("employeeId", employeeId)), apiStates) ?? new List<Employment>());
            }

            // Supervisors outside the changed set are read too, but not returned as employees.
            var supervisorPeople = new List<Person>();
            // Supervisor IDs that are already among the people are skipped; the rest need both
            // halves read so they can be linked below. Their employments join the same list after
            // the loop source was fixed, so a supervisor's own supervisor is not fetched.
            foreach (string supervisorId in employments.Select(x => x.SupervisorID).Where(x => !string.IsNullOrEmpty(x)).Distinct().Except(people.Select(x => x.EmployeeId)).ToList())
            {
                supervisorPeople.AddRange(await GetAsync<Person>("Person Details", ProAPIRoutes.People, Query(("employeeId", supervisorId)), apiStates) ?? new List<Person>());
                employments.AddRange(await GetAsync<Employment>("Employment Details", ProAPIRoutes.EmploymentDetails, Query(("employeeId", supervisorId)), apiStates) ?? new List<Employment>());
            }

            // A lookup returns an empty sequence for a missing key, so an employee with no
            // employments or a code with no match gets an empty result instead of an exception.
            var employmentsByEmployee = employments.ToLookup(x => x.EmployeeId);
            // Grouping first keeps the first company of a duplicated companyId, where ToDictionary
            // alone would throw on the duplicate key.
            var companies = (companiesTask.Result ?? new List<Company>()).GroupBy(x => x.companyId).ToDictionary(x => x.Key ?? "", x => x.First());
            // All four levels share one lookup keyed by level and code. For example, level 2 with
            // code FIN gives the key 2:FIN, so the same code on two levels stays apart.
            var orgLevels = (orgLevelsTask.Result ?? new List<OrgLevel>()).ToLookup(x => x.Level + ":" + x.Code);
            var locations = (locationsTask.Result ?? new List<Location>()).ToLookup(x => x.LocationCode);
            var jobs = (jobsTask.Result ?? new List<Job>()).ToLookup(x => x.JobCode);
            var projects = (projectsTask.Result ?? new List<Project>()).ToLookup(x => x.Code);
            var alternatePhones = (alternatePhonesTask.Result ?? new List<AlternatePhoneAPI>()).ToLookup(x => x.EmployeeId);
            // Primary jobs are dropped here, so only additional jobs can become secondary jobs.
            var secondaryJobs = (secondaryJobsTask.Result ?? new List<SecondaryJobAPI>()).Where(x => !x.IsPrimaryJob).ToLookup(x => x.EmployeeId);
            var userDefinedFields = (userDefinedFieldsTask.Result ?? new List<UserDefinedField>()).ToLookup(x => x.employeeId);

            // Keyed by employee ID, so a person that appears more than once in the reads becomes
            // one Employee, built from the first record met.
            var employeesById = new Dictionary<string, Employee>();
            // supervisorPeople come last, so a person read as changed is always built before a
            // supervisor record with the same ID.
            foreach (Person person in people.Concat(supervisorPeople))
            {
                // A person without an ID is skipped, since every lookup and link below is keyed by
                // it.
                if (person.EmployeeId == null || employeesById.ContainsKey(person.EmployeeId))
                {
                    continue;
                }

                var employee = new Employee("pro", Environment.TargetType, Environment.Id, Environment.Description)
                {
                    Person = person,
                    Employments = employmentsByEmployee[person.EmployeeId].Cast<IEmployment>().ToList(),
                    AlternatePhones = new AlternatePhoneCollection(person.EmployeeId),
                    SecondaryJobs = new SecondaryJobCollection(person.EmployeeId),
                };

                // The cast expects every employment to be the Pro Employment type. The primary
                // employment may be null, and the checks below allow for that.
                Employment employment = (Employment)employee.Employment;
                employee.Company = employment != null && employment.CompanyID != null && companies.ContainsKey(employment.CompanyID) ? companies[employment.CompanyID] : new Company();
                // Each org level is looked up under its own level prefix. When nothing matches, an
                // empty OrgLevel is assigned, so these properties, like Location, Job and Project
                // below, are never null.
                employee.OrgLevel1 = orgLevels["1:" + employment?.OrgLevel1Code].FirstOrDefault() ?? new OrgLevel();
                employee.OrgLevel2 = orgLevels["2:" + employment?.OrgLevel2Code].FirstOrDefault() ?? new OrgLevel();
                employee.OrgLevel3 = orgLevels["3:" + employment?.OrgLevel3Code].FirstOrDefault() ?? new OrgLevel();
                employee.OrgLevel4 = orgLevels["4:" + employment?.OrgLevel4Code].FirstOrDefault() ?? new OrgLevel();
                employee.Location = locations[employment?.PrimaryWorkLocationCode ?? ""].FirstOrDefault() ?? new Location();
                employee.Job = jobs[employment?.PrimaryJobCode ?? ""].FirstOrDefault() ?? new Job();
                employee.Project = projects[employment?.PrimaryProjectCode ?? ""].FirstOrDefault() ?? new Project();

                // Each employment fills a missing GL segment from its own company and work
                // location, not the primary employment's; values already set are kept.
                foreach (Employment item in employee.Employments)
                {
                    item.CompanyGLSegment = item.CompanyGLSegment ?? (item.CompanyID != null && companies.ContainsKey(item.CompanyID) ? companies[item.CompanyID].companyGLSegment : null);
                    item.LocationGLSegment = item.LocationGLSegment ?? locations[item.PrimaryWorkLocationCode ?? ""].FirstOrDefault()?.LocationGLSegment;
                }

                foreach (AlternatePhoneAPI alternatePhone in alternatePhones[person.EmployeeId])
                {
                    employee.AlternatePhones[alternatePhone.PhoneTypeCode ?? ""] = alternatePhone;
                }

                foreach (SecondaryJobAPI secondaryJob in secondaryJobs[person.EmployeeId])
                {
                    // A secondary job whose code is not in the job table is skipped. SecondaryJobs
                    // holds Job records keyed by job code, not the API rows.
                    Job job = jobs[secondaryJob.JobCode ?? ""].FirstOrDefault();
                    if (job != null)
                    {
                        employee.SecondaryJobs[secondaryJob.JobCode] = job;
                    }
                }

                // Only the first user-defined-field record of an employee is used.
                UserDefinedField userDefinedField = userDefinedFields[person.EmployeeId].FirstOrDefault();
                if (userDefinedField != null)
                {
                    SetUserDefinedFields(userDefinedField.personnelUserDefinedFields, person);
                    foreach (Employment item in employee.Employments)
                    {
                        // Company fields are matched to each employment by company ID. An employee
                        // employed in two companies gets each company's fields on the matching
                        // employment, and an employment with no match is left unchanged.
                        SetUserDefinedFields(userDefinedField.companyUserDefinedFieldsList?.FirstOrDefault(x => x.companyId == item.CompanyID)?.companyUserDefinedFields, item);
                    }
                }

                employeesById[person.EmployeeId] = employee;
            }

            // Each employment points at its supervisor's Employee; an employee is never its own supervisor.
            foreach (Employment employment in employments)
            {
                // This skips a null supervisor ID, an employment that names its own employee, and
                // a supervisor that was never read, for example because its person request failed.
                if (employment.SupervisorID != null && employment.SupervisorID != employment.EmployeeId && employeesById.ContainsKey(employment.SupervisorID))
                {
                    // A copy of its own: the sync looks up and sets the supervisor's directory user
                    // while the supervisor itself is being processed.
                    Employee supervisor = employeesById[employment.SupervisorID];
                    // Only Person, Employments and Company are carried into the copy; its other
                    // properties stay at what the constructor gives them.
                    employment.Supervisor = new Employee("pro", Environment.TargetType, Environment.Id, Environment.Description) { Person = supervisor.Person, Employments = supervisor.Employments, Company = supervisor.Company };
                }
            }

            // Supervisors read only for linking are left out of the result; they stay reachable
            // through Employment.Supervisor.
            var supervisorIds = new HashSet<string>(supervisorPeople.Select(x => x.EmployeeId));
            List<Employee> employees = employeesById.Values.Where(x => !supervisorIds.Contains(x.EmployeeId)).ToList();

            Logger?.ProcessLogVerbose($"Joined {employees.Count} employees from {apiStates.Count} TALMENEX Pro API requests");

            return employees;
        }

        /// <summary>
        /// All person details (no change-date filter); null when the request failed.
        /// </summary>
        public Task<List<Person>> GetPersonDetails()
        {
            // Each of these single-table readers records into its own new APIStates. Their
            // requests are never collected with those of GetEmployeesAsync.
            return GetAsync<Person>("Person Details", ProAPIRoutes.People, "", new APIStates("Person Details"));
        }

        /// <summary>
        /// Person details changed since the given date (MM-dd-yyyy); null when the request failed.
        /// </summary>
        public Task<List<Person>> GetPersonDetailsByDateTimeChanged(string dateTimeChanged)
        {
            return GetAsync<Person>("Person Details", ProAPIRoutes.People, Query(("dateTimeChanged", dateTimeChanged)), new APIStates("Person Details"));
        }

        /// <summary>
        /// The employments of one employee in one company; null when the request failed.
        /// </summary>
        public Task<List<Employment>> GetEmploymentDetailByEmployeeId(string employeeId, string companyId)
        {
            return GetAsync<Employment>("Employment Details", ProAPIRoutes.EmploymentDetails, Query(("employeeId", employeeId), ("companyId", companyId)), new APIStates("Employment Details"));
        }

        /// <summary>
        /// The name of org level 1-4 (LevelDescription, e.g. "Department"). Throws when the request
        /// failed, so a caller can keep the description it had.
        /// </summary>
        public async Task<string> GetOrgLevelsDescription(int level)
        {
            var apiStates = new APIStates("Org Levels");
            // The level is sent as a filter, and the result is also filtered by Level below. A
            // list with no record of that level gives null, not an exception.
            List<OrgLevel> orgLevels = await GetAsync<OrgLevel>("Org Levels", ProAPIRoutes.OrgLevels, Query(("level", level.ToString())), apiStates);
            if (orgLevels == null)
            {
                throw new HttpRequestException(apiStates.Errors);
            }
            return orgLevels.FirstOrDefault(x => x.Level == level)?.LevelDescription;
        }

        /// <summary>
        /// All jobs; empty when the request failed.
        /// </summary>
        public async Task<List<Job>> GetJobs()
        {
            // The ?? turns the null of a failed read into an empty list. A caller can tell that
            // failure from an empty table only through AllSourceCallsSuccessful.
            return await GetAsync<Job>("Jobs", ProAPIRoutes.Jobs, "", new APIStates("Jobs")) ?? new List<Job>();
        }

        /// <summary>
        /// The codes of one code table (e.g. OTHERPHONE); empty when the request failed.
        /// </summary>
        public async Task<List<CodeTable>> GetCodeTables(string type)
        {
            return await GetAsync<CodeTable>("Code Tables", ProAPIRoutes.CodeTables, Query(("type", type)), new APIStates("Code Tables")) ?? new List<CodeTable>();
        }

        /// <summary>
        /// The custom fields of one platform-config class (Person, Employment, OrgLevel1, ...);
        /// null when the request failed.
        /// </summary>
        public Task<List<PlatformConfigSchema>> GetPlatformConfigSchema(string className)
        {
            return GetAsync<PlatformConfigSchema>("Platform Config Schema", ProAPIRoutes.PlatformConfigSchema, Query(("className", className)), new APIStates("Platform Config Schema"));
        }

        /// <summary>
        /// Each pair differs only in advanced: the plain one sends per_page=1 and stops after one
        /// page, and the advanced one walks every page with the configured page size.
        /// </summary>
        public Task<PingResult> PingPersonDetails() => PingAsync("Person Details", ProAPIRoutes.People, "", false);
        public Task<PingResult> PingPersonDetailsAdvanced() => PingAsync("Person Details", ProAPIRoutes.People, "", true);
        public Task<PingResult> PingEmploymentDetails() => PingAsync("Employment Details", ProAPIRoutes.EmploymentDetails, "", false);
        public Task<PingResult> PingEmploymentDetailsAdvanced() => PingAsync("Employment Details", ProAPIRoutes.EmploymentDetails, "", true);
        public Task<PingResult> PingOrgLevels() => PingAsync("Org Levels", ProAPIRoutes.OrgLevels, "", false);
        /// <summary>
        /// Only the advanced org-level ping filters by level, and its name carries the level
        /// number.
        /// </summary>
        public Task<PingResult> PingOrgLevelsAdvanced(int level) => PingAsync("Org Level " + level, ProAPIRoutes.OrgLevels, Query(("level", level.ToString())), true);
        public Task<PingResult> PingLocations() => PingAsync("Locations", ProAPIRoutes.Locations, "", false);
        public Task<PingResult> PingLocationsAdvanced() => PingAsync("Locations", ProAPIRoutes.Locations, "", true);
        public Task<PingResult> PingJobs() => PingAsync("Jobs", ProAPIRoutes.Jobs, "", false);
        public Task<PingResult> PingJobsAdvanced() => PingAsync("Jobs", ProAPIRoutes.Jobs, "", true);
        public Task<PingResult> PingProjects() => PingAsync("Projects", ProAPIRoutes.Projects, "", false);
        public Task<PingResult> PingProjectsAdvanced() => PingAsync("Projects", ProAPIRoutes.Projects, "", true);
        public Task<PingResult> PingCompanies() => PingAsync("Companies", ProAPIRoutes.Companies, "", false);
        public Task<PingResult> PingCompaniesAdvanced() => PingAsync("Companies", ProAPIRoutes.Companies, "", true);
        public Task<PingResult> PingAlternatePhones() => PingAsync("Alternate Phones", ProAPIRoutes.AlternatePhones, "", false);
        public Task<PingResult> PingAlternatePhonesAdvanced() => PingAsync("Alternate Phones", ProAPIRoutes.AlternatePhones, "", true);
        public Task<PingResult> PingSecondaryJobs() => PingAsync("Secondary Jobs", ProAPIRoutes.SecondaryJobs, "", false);
        public Task<PingResult> PingSecondaryJobsAdvanced() => PingAsync("Secondary Jobs", ProAPIRoutes.SecondaryJobs, "", true);

        /// <summary>
        /// A plain ping asks for one record; an advanced one reads every page and reports the
        /// record count, request count and duration, with each request in APIStates.
        /// </summary>
        private async Task<PingResult> PingAsync(string name, string route, string query, bool advanced)
        {
            var apiStates = new APIStates(name);
            // Records are read as plain objects because only success, counts and timing are
            // reported. onlyOne is the opposite of advanced.
            List<object> records = await GetAsync<object>(name, route, query, apiStates, !advanced);
            // The reported URL is built like GetAsync builds it, but without query or paging
            // parameters.
            string url = SourceInfo.Host?.TrimEnd('/') + route;
            if (records == null)
            {
                return new PingResult(name, PingResultTypes.Failed, url, apiStates.Errors, apiStates.RecordCount, apiStates.RequestCount, apiStates.Duration, apiStates);
            }
            return new PingResult(name, PingResultTypes.Success, url, "The connection has been established.", apiStates.RecordCount, apiStates.RequestCount, apiStates.Duration, apiStates);
        }

        /// <summary>
        /// Reads the platform-config records of every class, and for each class an empty record
        /// holding the same field names (null values) for employees that have none.
        /// </summary>
        private async Task GetPlatformConfigAsync(APIStates apiStates)
        {
            // All eleven reads start before any is awaited, so they run in parallel and record
            // into the caller's shared apiStates.
            var people = GetPlatformConfigAsync<PlatformConfig.Person>(apiStates);
            var employments = GetPlatformConfigAsync<PlatformConfig.Employment>(apiStates);
            var employees = GetPlatformConfigAsync<PlatformConfig.Employee>(apiStates);
            var jobs = GetPlatformConfigAsync<PlatformConfig.Job>(apiStates);
            var locations = GetPlatformConfigAsync<PlatformConfig.Location>(apiStates);
            var orgLevels1 = GetPlatformConfigAsync<PlatformConfig.OrgLevel1>(apiStates);
            var orgLevels2 = GetPlatformConfigAsync<PlatformConfig.OrgLevel2>(apiStates);
            var orgLevels3 = GetPlatformConfigAsync<PlatformConfig.OrgLevel3>(apiStates);
            var orgLevels4 = GetPlatformConfigAsync<PlatformConfig.OrgLevel4>(apiStates);
            var addresses = GetPlatformConfigAsync<PlatformConfig.Address>(apiStates);
            var internationalEmployees = GetPlatformConfigAsync<PlatformConfig.InternationalEmployee>(apiStates);

            (PlatformConfigPeople, PlatformConfigPerson) = await people;
            (PlatformConfigEmployments, PlatformConfigEmployment) = await employments;
            (PlatformConfigEmployees, PlatformConfigEmployee) = await employees;
            (PlatformConfigJobs, PlatformConfigJob) = await jobs;
            (PlatformConfigLocations, PlatformConfigLocation) = await locations;
            (PlatformConfigOrg1Levels, PlatformConfigOrgLevel1) = await orgLevels1;
            (PlatformConfigOrg2Levels, PlatformConfigOrgLevel2) = await orgLevels2;
            (PlatformConfigOrg3Levels, PlatformConfigOrgLevel3) = await orgLevels3;
            (PlatformConfigOrg4Levels, PlatformConfigOrgLevel4) = await orgLevels4;
            (PlatformConfigAddresses, PlatformConfigAddress) = await addresses;
            (PlatformConfigInternationalEmployees, PlatformConfigInternationalEmployee) = await internationalEmployees;
        }

        private async Task<(List<T>, T)> GetPlatformConfigAsync<T>(APIStates apiStates) where T : PlatformConfig.PlatformConfigBase, new()
        {
            // The class name sent to the API comes from the record type's ToString; the same name
            // is the prefix stripped from field names below.
            string className = new T().ToString();
            var records = new List<T>();
            // empty gathers every field name seen in any record of this class, with null values. A
            // class with no records gives an empty record with no fields.
            var empty = new T();
            foreach (PlatformConfigAPI item in await GetAsync<PlatformConfigAPI>("Platform Config " + className, ProAPIRoutes.PlatformConfig, Query(("className", className)), apiStates) ?? new List<PlatformConfigAPI>())
            {
                var record = new T();
                record.SetKeyValue(item.keyValue);
                foreach (FieldRow fieldRow in item.fieldRows ?? new List<FieldRow>())
                {
                    // Named as PlatformConfigSchemaService names the fields: "platformConfig.Person_Badge" is "Badge".
                    string name = fieldRow.fieldName.Replace("platformConfig." + className + "_", "");
                    // A name that starts with a digit gets a leading underscore, for example
                    // 2ndPhone becomes _2ndPhone.
                    name = char.IsDigit(name[0]) ? "_" + name : name;
                    record.AddProperty(name, PlatformConfigValue(fieldRow));
                    empty.AddProperty(name, null);
                }
                records.Add(record);
            }
            return (records, empty);
        }

        /// <summary>
        /// Converts a field value as PlatformConfigSchemaService types the field: DateTime,
        /// Boolean, Numeric (decimal) or String.
        /// </summary>
        private static object PlatformConfigValue(FieldRow fieldRow)
        {
            // An empty value becomes null for every data type, before any parsing is tried.
            if (string.IsNullOrEmpty(fieldRow.fieldValue))
            {
                return null;
            }
            switch (fieldRow.dataType)
            {
                case "Date":
                case "Time":
                case "DateTime":
                    // Date and Time fields also become DateTime, parsed with the invariant
                    // culture. A value that does not parse throws FormatException, which
                    // propagates out of the platform-config read.
                    return DateTime.Parse(fieldRow.fieldValue, CultureInfo.InvariantCulture);
                case "Boolean":
                    // bool.Parse accepts only true or false, in any letter case, and throws on
                    // anything else.
                    return bool.Parse(fieldRow.fieldValue);
                case "Decimal":
                case "Integer":
                case "Percent":
                case "Money":
                case "USDollars":
                case "WholeNumber":
                    // Every numeric kind, Integer and Money included, becomes decimal. With the
                    // invariant culture the dot is the decimal separator, so 12.50 reads as
                    // 12.50m.
                    return decimal.Parse(fieldRow.fieldValue, CultureInfo.InvariantCulture);
                default:
                    // Any other type, such as String, keeps the raw text.
                    return fieldRow.fieldValue;
            }
        }

        /// <summary>
        /// Copies each xxxUDFieldNN.value of the API record into the UDFieldNN property of the
        /// person or employment.
        /// </summary>
        private static void SetUserDefinedFields(object userDefinedFields, object target)
        {
            if (userDefinedFields == null)
            {
                return;
            }
            foreach (var property in userDefinedFields.GetType().GetProperties())
            {
                object field = property.GetValue(userDefinedFields);
                // Null fields are skipped, so the target's existing values for them stay.
                if (field != null)
                {
                    // The target property is named by the source name from UDField on, so
                    // xxxUDField01 maps to UDField01. A target without that property is skipped by
                    // the ?. operator.
                    target.GetType().GetProperty(property.Name.Substring(property.Name.IndexOf("UDField")))?.SetValue(target, field.GetType().GetProperty("value").GetValue(field));
                }
            }
        }

        /// <summary>
        /// Joins the non-empty query parameters, URL-encoded.
        /// </summary>
        private static string Query(params (string Name, string Value)[] parameters)
        {
            // A parameter with a null or empty value is dropped along with its name, so optional
            // filters can be passed unconditionally. For example, (employeeId, "A 1") with
            // (companyId, null) gives employeeId=A%201.
            return string.Join("&", parameters.Where(x => !string.IsNullOrEmpty(x.Value)).Select(x => x.Name + "=" + Uri.EscapeDataString(x.Value)));
        }

        /// <summary>
        /// GETs every page of a list (page/per_page with SourceInfo.UsePaging records a page, one
        /// request when UsePaging is 0, one record when onlyOne is set). Returns null when a request
        /// failed after its retries.
        /// </summary>
        private async Task<List<T>> GetAsync<T>(string name, string route, string query, APIStates apiStates, bool onlyOne = false)
        {
            var records = new List<T>();
            // UsePaging is the page size, and 0 turns paging off, so one request returns the whole
            // list. onlyOne forces a page size of 1.
            int perPage = onlyOne ? 1 : SourceInfo.UsePaging;
            for (int page = 1; ; page++)
            {
                string parameters = perPage > 0 ? Query(("page", page.ToString()), ("per_page", perPage.ToString())) : "";
                // The filter query comes first and the paging parameters after it, joined with &
                // only when both are present.
                parameters = query != "" && parameters != "" ? query + "&" + parameters : query + parameters;
                // The URL is also the key in apiStates, so repeating an identical request replaces
                // its earlier state.
                var apiState = new APIState(name) { Url = SourceInfo.Host?.TrimEnd('/') + route + (parameters != "" ? "?" + parameters : "") };
                // Locked because parallel reads write into one shared APIStates.
                lock (apiStates)
                {
                    apiStates[apiState.Url] = apiState;
                }

                List<T> pageRecords = await SendAsync<T>(apiState);
                // One failed page discards every page read so far, and the whole list counts as
                // failed.
                if (pageRecords == null)
                {
                    return null;
                }
                records.AddRange(pageRecords);

                if (showProgress)
                {
                    progress.Report(apiState.ToString());
                }
                // A page shorter than perPage is the last one. With UsePaging 100, pages of 100,
                // 100 and 37 records take three requests; exactly 200 records also take three, the
                // last one returning an empty page.
                if (perPage == 0 || onlyOne || pageRecords.Count < perPage)
                {
                    return records;
                }
            }
        }

        /// <summary>
        /// Sends one GET with Basic authentication and the customer API key and reads a JSON array,
        /// retrying up to RetryAttempts times. A request that still fails marks
        /// AllSourceCallsSuccessful false and returns null.
        /// </summary>
        private async Task<List<T>> SendAsync<T>(APIState apiState)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    // A new request message is built for each attempt, because HttpClient refuses
                    // to send the same HttpRequestMessage twice.
                    using (var request = new HttpRequestMessage(HttpMethod.Get, apiState.Url))
                    {
                        request.Headers.Authorization = new AuthenticationHeaderValue("Basic", SourceInfo.BasicAuthToken);
                        request.Headers.Add("US-Customer-Api-Key", SourceInfo.ClientAccessKey);
                        request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        using (HttpResponseMessage response = await HttpClient.SendAsync(request, CancellationToken))
                        {
                            // The body is read before the status check, so the error message can
                            // carry the server's text.
                            string content = await response.Content.ReadAsStringAsync();
                            if (!response.IsSuccessStatusCode)
                            {
                                // Throwing here sends a non-success status down the same retry
                                // path as a network error.
                                throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}: {content}");
                            }
                            // A JSON null body gives an empty list. A body that is not a JSON
                            // array throws and is retried like a failed request.
                            List<T> records = JsonConvert.DeserializeObject<List<T>>(content) ?? new List<T>();
                            apiState.AddContentLength(content.Length);
                            apiState.Count = records.Count;
                            apiState.Success = true;
                            apiState.End();
                            Logger?.ProcessLogVerbose(apiState.ToString());
                            return records;
                        }
                    }
                }
                catch (Exception e)
                {
                    // attempt counts from 0, so RetryAttempts 3 allows four sends in all. Once the
                    // token is cancelled, the next failure ends the loop without a further retry.
                    if (attempt >= RetryAttempts || CancellationToken.IsCancellationRequested)
                    {
                        apiState.Error = $"{apiState.Name}: {e.Message}";
                        apiState.End();
                        AllSourceCallsSuccessful = false;
                        Logger?.ProcessLogError($"The TALMENEX Pro API call {apiState.UrlWithoutParams} failed after {attempt + 1} attempt(s)", e);
                        return null;
                    }
                    // Retries records how many resends have been made so far.
                    apiState.Retries = attempt + 1;
                    Logger?.ProcessLogWarn($"The TALMENEX Pro API call {apiState.UrlWithoutParams} failed ({e.Message}), retrying");
                    try
                    {
                        // The wait grows with each attempt. A cancelled wait is swallowed here;
                        // the next send then fails at once on the cancelled token, and the check
                        // above returns null.
                        await Task.Delay(RetryDelayMilliseconds * (attempt + 1), CancellationToken);
                    }
                    catch (OperationCanceledException)
                    {
                    }
                }
            }
        }
    }
}
