using CsvHelper;
using CsvHelper.Configuration;
using Newtonsoft.Json;
using RenreLin.IService;
using RenreLin.Models;
using RenreLin.Models.Source;
using RenreLin.Models.Source.Ready;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Employee = RenreLin.Models.Employee;
using Logger = RenreLin.Logging.Logger;
using PlatformConfig = RenreLin.Models.Source.Pro.PlatformConfig;

namespace RenreLin.TALMENEXService.Ready
{
    /// <summary>
    /// The REST paths of the TALMENEX Ready API, relative to SourceInfo.Host. The stand-in server
    /// (stubs/talmenex/ready_onboarding.py) serves the same table. Every request carries the app
    /// key (SourceInfo.UserAccessKey) in the AppKeyHeader header, and every request after the login
    /// the login token as a Bearer token.
    /// </summary>
    public static class ReadyAPIRoutes
    {
        /// <summary>POST {"username", "password", "company"}; answers Login {token, ttl, units}.</summary>
        public const string Login = "/ready/v1/login";
        /// <summary>GET the saved report {0} as CSV, with the headers CoreMap names.</summary>
        public const string SavedReport = "/ready/v1/reports/{0}";
        /// <summary>
        /// GET account {0} as XML (employee/primary_email, secondary_email, phones/work_phone,
        /// cell_phone, home_phone); POST the same XML holding only the elements to change.
        /// </summary>
        public const string Account = "/ready/v1/accounts/{0}";
        public const string AppKeyHeader = "Api-Key";
    }

    /// <summary>
    /// Reads employees from the TALMENEX Ready API: logs in with the user name, password, company
    /// (ClientAccessKey) and app key (UserAccessKey), then reads the saved report whose id is
    /// SourceFilter.CompanyId as CSV, one Employee per row. Every request is retried RetryAttempts
    /// times (a refused one, 4xx, is not) and recorded as an APIState.
    /// </summary>
    public class ReadyAPIReaderService : ISourceReaderService
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        private const int RetryDelayMilliseconds = 1000;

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

        public CancellationToken CancellationToken { get; set; }

        /// <summary>
        /// Not used: the saved report always holds every employee.
        /// </summary>
        public List<string> EmployeesNumbersToFill { get; set; }

        /// <summary>
        /// False once any request has failed after its retries.
        /// </summary>
        public bool AllSourceCallsSuccessful { get; private set; } = true;

        // Ready has no platform-config records: the lists stay empty and the records hold no fields.
        public List<PlatformConfig.Person> PlatformConfigPeople { get; } = new List<PlatformConfig.Person>();
        public PlatformConfig.Person PlatformConfigPerson { get; } = new PlatformConfig.Person();
        public List<PlatformConfig.Employment> PlatformConfigEmployments { get; } = new List<PlatformConfig.Employment>();
        public PlatformConfig.Employment PlatformConfigEmployment { get; } = new PlatformConfig.Employment();
        public List<PlatformConfig.Employee> PlatformConfigEmployees { get; } = new List<PlatformConfig.Employee>();
        public PlatformConfig.Employee PlatformConfigEmployee { get; } = new PlatformConfig.Employee();
        public List<PlatformConfig.Job> PlatformConfigJobs { get; } = new List<PlatformConfig.Job>();
        public PlatformConfig.Job PlatformConfigJob { get; } = new PlatformConfig.Job();
        public List<PlatformConfig.Location> PlatformConfigLocations { get; } = new List<PlatformConfig.Location>();
        public PlatformConfig.Location PlatformConfigLocation { get; } = new PlatformConfig.Location();
        public List<PlatformConfig.OrgLevel1> PlatformConfigOrg1Levels { get; } = new List<PlatformConfig.OrgLevel1>();
        public PlatformConfig.OrgLevel1 PlatformConfigOrgLevel1 { get; } = new PlatformConfig.OrgLevel1();
        public List<PlatformConfig.OrgLevel2> PlatformConfigOrg2Levels { get; } = new List<PlatformConfig.OrgLevel2>();
        public PlatformConfig.OrgLevel2 PlatformConfigOrgLevel2 { get; } = new PlatformConfig.OrgLevel2();
        public List<PlatformConfig.OrgLevel3> PlatformConfigOrg3Levels { get; } = new List<PlatformConfig.OrgLevel3>();
        public PlatformConfig.OrgLevel3 PlatformConfigOrgLevel3 { get; } = new PlatformConfig.OrgLevel3();
        public List<PlatformConfig.OrgLevel4> PlatformConfigOrg4Levels { get; } = new List<PlatformConfig.OrgLevel4>();
        public PlatformConfig.OrgLevel4 PlatformConfigOrgLevel4 { get; } = new PlatformConfig.OrgLevel4();
        public List<PlatformConfig.Address> PlatformConfigAddresses { get; } = new List<PlatformConfig.Address>();
        public PlatformConfig.Address PlatformConfigAddress { get; } = new PlatformConfig.Address();
        public List<PlatformConfig.InternationalEmployee> PlatformConfigInternationalEmployees { get; } = new List<PlatformConfig.InternationalEmployee>();
        public PlatformConfig.InternationalEmployee PlatformConfigInternationalEmployee { get; } = new PlatformConfig.InternationalEmployee();

        public ReadyAPIReaderService(Models.Environment environment)
        {
            this.Environment = environment;
        }

        public ReadyAPIReaderService(Models.Environment environment, Logger logger) : this(environment)
        {
            this.Logger = logger;
        }

        /// <summary>
        /// Logs in and keeps the token in SourceInfo.Token. False when the login failed; the
        /// failure is logged, not thrown.
        /// </summary>
        public Task<bool> LoginAsync()
        {
            return LoginAsync(new APIStates("Login"));
        }

        /// <summary>
        /// Reads the saved report and turns each row into an Employee with the Ready Person,
        /// Employment, Company and Custom; each employment points at its manager's Employee, and
        /// each manager counts its direct reports by status. Empty when a request failed
        /// (AllSourceCallsSuccessful is false then).
        /// </summary>
        public async Task<List<Employee>> GetEmployeesAsync(bool showProgress)
        {
            var apiStates = new APIStates("Employees");
            List<Core> rows = await LoginAsync(apiStates) ? await GetSavedReportAsync(apiStates) : null;
            if (rows == null)
            {
                return new List<Employee>();
            }

            var employees = new List<Employee>();
            foreach (Core row in rows)
            {
                var person = Copy<Person>(row);
                person.CompanyId = row.Company;
                person.AddressLine1 = row.Address1;
                person.AddressLine2 = row.Address2;
                person.AddressLine3 = row.Address3;
                person.AddressCity = row.City;
                person.AddressState = row.State;
                person.AddressZipCode = row.ZipCode;
                person.AddressCountry = row.Country;
                person.AddressCounty = row.County;

                var employment = Copy<Employment>(row);
                employment.CompanyID = row.Company;
                employment.CompanyCode = row.Company;
                employment.EmployeeNumber = row.EmployeeId;
                employment.SupervisorID = string.IsNullOrEmpty(row.ManagerEmployeeId) ? null : row.ManagerEmployeeId;
                employment.SupervisorEmployeeNumber = employment.SupervisorID;
                employment.StatusStartDate = employment.IsTerminated ? employment.DateTerminated : employment.DateRehired ?? employment.DateHired ?? employment.DateStarted;

                var company = Copy<Company>(row);
                company.companyId = row.Company;
                company.CompanyCode = row.Company;

                employees.Add(new Employee("ready", Environment.TargetType, Environment.Id, Environment.Description)
                {
                    Person = person,
                    Employments = new List<IEmployment> { employment },
                    Company = company,
                    Custom = Copy<Custom>(row),
                });
            }

            var employeesById = employees.Where(x => !string.IsNullOrEmpty(x.EmployeeId)).GroupBy(x => x.EmployeeId).ToDictionary(x => x.Key, x => x.First());
            foreach (Employment employment in employees.Select(x => x.Employment))
            {
                if (employment.SupervisorID != null && employment.SupervisorID != employment.EmployeeId && employeesById.TryGetValue(employment.SupervisorID, out Employee supervisor))
                {
                    // A copy of its own: the sync looks up and sets the supervisor's directory user
                    // while the supervisor itself is being processed.
                    employment.Supervisor = new Employee("ready", Environment.TargetType, Environment.Id, Environment.Description) { Person = supervisor.Person, Employments = supervisor.Employments, Company = supervisor.Company };
                    var supervisorEmployment = (Employment)supervisor.Employment;
                    supervisorEmployment.IsSupervisor = true;
                    supervisorEmployment.ActiveDirectReports += employment.EmployeeStatusCode == "A" ? 1 : 0;
                    supervisorEmployment.OnLeaveDirectReports += employment.EmployeeStatusCode == "L" ? 1 : 0;
                    supervisorEmployment.TerminatedDirectReports += employment.EmployeeStatusCode == "T" ? 1 : 0;
                }
            }

            Logger?.ProcessLogVerbose($"Read {employees.Count} employees from the TALMENEX Ready saved report {SourceInfo.SourceFilter.CompanyId}");
            return employees;
        }

        public Task<PingResult> PingSavedReports() => PingSavedReportsAsync(false);

        public Task<PingResult> PingSavedReportsAdvanced() => PingSavedReportsAsync(true);

        /// <summary>
        /// Logs in and reads the saved report; the advanced check also reports the record count,
        /// request count and duration, with each request in APIStates.
        /// </summary>
        private async Task<PingResult> PingSavedReportsAsync(bool advanced)
        {
            var apiStates = new APIStates("Saved Reports");
            bool success = await LoginAsync(apiStates) && await GetSavedReportAsync(apiStates) != null;
            string url = SourceInfo.Host?.TrimEnd('/') + string.Format(ReadyAPIRoutes.SavedReport, SourceInfo.SourceFilter.CompanyId);
            string message = success ? "The connection has been established." : apiStates.Errors;
            PingResultTypes result = success ? PingResultTypes.Success : PingResultTypes.Failed;
            if (advanced)
            {
                return new PingResult("Saved Reports", result, url, message, apiStates.RecordCount, apiStates.RequestCount, apiStates.Duration, apiStates);
            }
            return new PingResult("Saved Reports", result, url, message, apiStates);
        }

        private async Task<bool> LoginAsync(APIStates apiStates)
        {
            SourceInfo.Token = null;
            string body = JsonConvert.SerializeObject(new { username = SourceInfo.UserName, password = SourceInfo.Password, company = SourceInfo.ClientAccessKey });
            var apiState = new APIState("Login") { Url = SourceInfo.Host?.TrimEnd('/') + ReadyAPIRoutes.Login };
            string content = await SendAsync(apiState, apiStates, () => new HttpRequestMessage(HttpMethod.Post, apiState.Url) { Content = new StringContent(body, Encoding.UTF8, "application/json") });
            SourceInfo.Token = content == null ? null : JsonConvert.DeserializeObject<Login>(content)?.token;
            return !string.IsNullOrEmpty(SourceInfo.Token);
        }

        /// <summary>
        /// The rows of the saved report SourceFilter.CompanyId; null when the request failed. A
        /// report may hold fewer columns than CoreMap names; the others stay null.
        /// </summary>
        private async Task<List<Core>> GetSavedReportAsync(APIStates apiStates)
        {
            var apiState = new APIState("Saved Report") { Url = SourceInfo.Host?.TrimEnd('/') + string.Format(ReadyAPIRoutes.SavedReport, Uri.EscapeDataString(SourceInfo.SourceFilter.CompanyId ?? "")) };
            string content = await SendAsync(apiState, apiStates, () => new HttpRequestMessage(HttpMethod.Get, apiState.Url));
            if (content == null)
            {
                return null;
            }
            var configuration = new CsvConfiguration(CultureInfo.InvariantCulture) { HeaderValidated = null, MissingFieldFound = null };
            using (var csv = new CsvReader(new StringReader(content), configuration))
            {
                csv.Context.RegisterClassMap<CoreMap>();
                List<Core> rows = csv.GetRecords<Core>().ToList();
                apiState.Count = rows.Count;
                return rows;
            }
        }

        /// <summary>
        /// A new T with each string and DateTime? property set from the non-empty Core column of the
        /// same name (in any case); dates are read with the invariant culture.
        /// </summary>
        private static T Copy<T>(Core row) where T : new()
        {
            var target = new T();
            foreach (PropertyInfo property in typeof(T).GetProperties().Where(x => x.CanWrite && (x.PropertyType == typeof(string) || x.PropertyType == typeof(DateTime?))))
            {
                string value = (string)typeof(Core).GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(row);
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }
                if (property.PropertyType == typeof(string))
                {
                    property.SetValue(target, value);
                }
                else if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                {
                    property.SetValue(target, date);
                }
            }
            return target;
        }

        /// <summary>
        /// Sends one request with the app key and, once logged in, the token, retrying up to
        /// RetryAttempts times unless the answer is 4xx. A request that still fails marks
        /// AllSourceCallsSuccessful false and returns null.
        /// </summary>
        private async Task<string> SendAsync(APIState apiState, APIStates apiStates, Func<HttpRequestMessage> createRequest)
        {
            lock (apiStates)
            {
                apiStates[apiState.Url] = apiState;
            }
            for (int attempt = 0; ; attempt++)
            {
                bool retry = true;
                try
                {
                    using (HttpRequestMessage request = createRequest())
                    {
                        request.Headers.Add(ReadyAPIRoutes.AppKeyHeader, SourceInfo.UserAccessKey);
                        if (!string.IsNullOrEmpty(SourceInfo.Token))
                        {
                            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", SourceInfo.Token);
                        }
                        using (HttpResponseMessage response = await HttpClient.SendAsync(request, CancellationToken))
                        {
                            string content = await response.Content.ReadAsStringAsync();
                            if (!response.IsSuccessStatusCode)
                            {
                                // A refused request (4xx) is not sent again.
                                retry = (int)response.StatusCode >= 500;
                                throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}: {content}");
                            }
                            apiState.AddContentLength(content.Length);
                            apiState.Success = true;
                            apiState.End();
                            Logger?.ProcessLogVerbose(apiState.ToString());
                            return content;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (!retry || attempt >= RetryAttempts || CancellationToken.IsCancellationRequested)
                    {
                        apiState.Error = $"{apiState.Name}: {e.Message}";
                        apiState.End();
                        AllSourceCallsSuccessful = false;
                        Logger?.ProcessLogError($"The TALMENEX Ready API call {apiState.UrlWithoutParams} failed after {attempt + 1} attempt(s)", e);
                        return null;
                    }
                    apiState.Retries = attempt + 1;
                    Logger?.ProcessLogWarn($"The TALMENEX Ready API call {apiState.UrlWithoutParams} failed ({e.Message}), retrying");
                    try
                    {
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
