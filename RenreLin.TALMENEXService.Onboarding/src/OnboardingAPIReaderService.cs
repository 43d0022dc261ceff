using Newtonsoft.Json;
using RenreLin.IService;
using RenreLin.Models;
using RenreLin.Models.Source;
using RenreLin.Models.Source.Onboarding;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Employee = RenreLin.Models.Employee;
using Logger = RenreLin.Logging.Logger;
using PlatformConfig = RenreLin.Models.Source.Pro.PlatformConfig;

namespace RenreLin.TALMENEXService.Onboarding
{
    /// <summary>
    /// The paths of the TALMENEX Onboarding API. Token and Introspect are relative to
    /// SourceInfo.IdentityHost, {0} being SourceInfo.Tenant; NewHires is relative to SourceInfo.Host.
    /// The stand-in server (stubs/talmenex/ready_onboarding.py) serves the same table.
    /// </summary>
    public static class OnboardingAPIRoutes
    {
        /// <summary>POST form grant_type=client_credentials, client_id, client_secret; answers AccessToken, or Error.</summary>
        public const string Token = "/oauth2/{0}/token";
        /// <summary>POST form token, client_id, client_secret; answers Introspect.</summary>
        public const string Introspect = "/oauth2/{0}/introspect";
        /// <summary>GET with the Bearer token; query status, page, per_page; answers OnboardingEmployeeAPI items.</summary>
        public const string NewHires = "/onboarding/v1/new-hires";
        /// <summary>The onboarding statuses of the new hires that are read.</summary>
        public const string InProgress = "InProgress";
        public const string Completed = "Completed";
    }

    /// <summary>
    /// Reads new hires from the TALMENEX Onboarding API with an OAuth client-credentials token
    /// (ClientID, ClientSecret, Tenant against IdentityHost): the new hires in progress and
    /// completed, each turned into an Employee with the onboarding Person, Employment and
    /// provisioning items. Every request is retried RetryAttempts times (a refused one, 4xx, is not)
    /// and recorded as an APIState.
    /// </summary>
    public class OnboardingAPIReaderService : ISourceReaderService
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        private const int RetryDelayMilliseconds = 1000;

        /// <summary>
        /// Records asked for a page (SourceInfo.UsePaging holds the buddy Pro environment here).
        /// </summary>
        private const int PageSize = 100;

        private static readonly string[] Statuses = { OnboardingAPIRoutes.InProgress, OnboardingAPIRoutes.Completed };

        private readonly IProgress<string> progress = new ProcessProgress();

        private bool showProgress;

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
        /// Not used: every new hire of the read statuses is read.
        /// </summary>
        public List<string> EmployeesNumbersToFill { get; set; }

        /// <summary>
        /// False once any request has failed after its retries.
        /// </summary>
        public bool AllSourceCallsSuccessful { get; private set; } = true;

        /// <summary>
        /// The provisioning item codes (names) used by the employees of the last read.
        /// </summary>
        public List<string> ProvisioningItemCodes { get; private set; } = new List<string>();

        // Onboarding has no platform-config records: the lists stay empty and the records hold no fields.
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

        public OnboardingAPIReaderService(Models.Environment environment)
        {
            this.Environment = environment;
        }

        public OnboardingAPIReaderService(Models.Environment environment, Logger logger) : this(environment)
        {
            this.Logger = logger;
        }

        /// <summary>
        /// Reads the new hires of each status and fills ProvisioningItemCodes. Empty when the token
        /// could not be had; AllSourceCallsSuccessful is false after any failed request.
        /// </summary>
        public async Task<List<Employee>> GetEmployeesAsync(bool showProgress)
        {
            this.showProgress = showProgress;
            var apiStates = new APIStates("New Hires");
            var newHires = new List<OnboardingEmployeeAPI>();
            string token = await GetTokenAsync(apiStates);
            if (token != null)
            {
                foreach (string status in Statuses)
                {
                    newHires.AddRange(await GetNewHiresAsync(token, status, apiStates, false) ?? new List<OnboardingEmployeeAPI>());
                }
            }

            List<Employee> employees = newHires.Select(ToEmployee).ToList();
            ProvisioningItemCodes = employees.SelectMany(x => x.ProvisioningItems.Keys).Distinct().ToList();
            Logger?.ProcessLogVerbose($"Read {employees.Count} new hires from {apiStates.Count} TALMENEX Onboarding API requests");
            return employees;
        }

        /// <summary>
        /// Gets a token and introspects it; Success when the token is active.
        /// </summary>
        public async Task<PingResult> PingTokenIntrospectAsync()
        {
            var apiStates = new APIStates("Token Introspect");
            var apiState = new APIState("Token Introspect") { Url = IdentityUrl(OnboardingAPIRoutes.Introspect) };
            string token = await GetTokenAsync(apiStates);
            string content = token == null ? null : await SendAsync(apiState, apiStates, () => new HttpRequestMessage(HttpMethod.Post, apiState.Url) { Content = ClientForm(("token", token)) });
            Introspect introspect = content == null ? null : JsonConvert.DeserializeObject<Introspect>(content);
            if (introspect?.active != true)
            {
                string message = introspect == null ? apiStates.Errors : introspect.error_description ?? "The token is not active.";
                return new PingResult("Token Introspect", PingResultTypes.Failed, apiState.Url, message, apiStates.RecordCount, apiStates.RequestCount, apiStates.Duration, apiStates);
            }
            return new PingResult("Token Introspect", PingResultTypes.Success, apiState.Url, $"The connection has been established (token of {introspect.client_id}, {introspect.expires_in} seconds left).", apiStates.RecordCount, apiStates.RequestCount, apiStates.Duration, apiStates);
        }

        /// <summary>
        /// Gets a token and reads one completed new hire.
        /// </summary>
        public Task<PingResult> PingCompletedAsync() => PingNewHiresAsync(OnboardingAPIRoutes.Completed, true);

        /// <summary>
        /// The token introspection, then a full read of each status with its record count, request
        /// count and duration.
        /// </summary>
        public async Task<List<PingResult>> PingAdvanced()
        {
            var results = new List<PingResult> { await PingTokenIntrospectAsync() };
            foreach (string status in Statuses)
            {
                results.Add(await PingNewHiresAsync(status, false));
            }
            return results;
        }

        private async Task<PingResult> PingNewHiresAsync(string status, bool onlyOne)
        {
            var apiStates = new APIStates("New Hires " + status);
            string token = await GetTokenAsync(apiStates);
            bool success = token != null && await GetNewHiresAsync(token, status, apiStates, onlyOne) != null;
            string url = SourceInfo.Host?.TrimEnd('/') + OnboardingAPIRoutes.NewHires + "?status=" + status;
            return new PingResult("New Hires " + status, success ? PingResultTypes.Success : PingResultTypes.Failed, url,
                success ? "The connection has been established." : apiStates.Errors, apiStates.RecordCount, apiStates.RequestCount, apiStates.Duration, apiStates);
        }

        /// <summary>
        /// A client-credentials access token; null when it could not be had (the reason is in
        /// apiStates).
        /// </summary>
        private async Task<string> GetTokenAsync(APIStates apiStates)
        {
            var apiState = new APIState("Token") { Url = IdentityUrl(OnboardingAPIRoutes.Token) };
            string content = await SendAsync(apiState, apiStates, () => new HttpRequestMessage(HttpMethod.Post, apiState.Url) { Content = ClientForm(("grant_type", "client_credentials")) });
            return content == null ? null : JsonConvert.DeserializeObject<AccessToken>(content)?.access_token;
        }

        /// <summary>
        /// Every page of the new hires of one status (one record when onlyOne is set); null when a
        /// request failed.
        /// </summary>
        private async Task<List<OnboardingEmployeeAPI>> GetNewHiresAsync(string token, string status, APIStates apiStates, bool onlyOne)
        {
            var records = new List<OnboardingEmployeeAPI>();
            int perPage = onlyOne ? 1 : PageSize;
            for (int page = 1; ; page++)
            {
                var apiState = new APIState("New Hires " + status) { Url = $"{SourceInfo.Host?.TrimEnd('/')}{OnboardingAPIRoutes.NewHires}?status={Uri.EscapeDataString(status)}&page={page}&per_page={perPage}" };
                string content = await SendAsync(apiState, apiStates, () => new HttpRequestMessage(HttpMethod.Get, apiState.Url) { Headers = { Authorization = new AuthenticationHeaderValue("Bearer", token) } });
                if (content == null)
                {
                    return null;
                }
                List<OnboardingEmployeeAPI> pageRecords = JsonConvert.DeserializeObject<List<OnboardingEmployeeAPI>>(content) ?? new List<OnboardingEmployeeAPI>();
                apiState.Count = pageRecords.Count;
                records.AddRange(pageRecords);

                if (showProgress)
                {
                    progress.Report(apiState.ToString());
                }
                if (onlyOne || pageRecords.Count < perPage)
                {
                    return records;
                }
            }
        }

        /// <summary>
        /// One Employee from one new hire: its id is the employee id, the supervisor is kept by its
        /// ids, name and e-mail, and the provisioning items are keyed by name.
        /// </summary>
        private Employee ToEmployee(OnboardingEmployeeAPI newHire)
        {
            Name name = newHire.contactInformation?.name;
            Address address = newHire.contactInformation?.address;
            Job job = newHire.job;
            var levels = (newHire.organizationLevels ?? new List<OrganizationLevel>()).Where(x => x != null).ToLookup(x => x.level);

            var person = new Person
            {
                Id = newHire.id,
                EmployeeId = newHire.id,
                NamePrefix = name?.prefix?.name?.enUS,
                FirstName = name?.first,
                MiddleName = name?.middle,
                LastName = name?.last,
                FormerLastName = name?.formerLast,
                NameSuffix = name?.suffix?.name?.enUS,
                PreferredFirstName = name?.preferredFirst,
                EmailAddress = newHire.contactInformation?.emailAddress,
                PrimaryPhone = newHire.contactInformation?.primaryPhone,
                SecondaryPhone = newHire.contactInformation?.secondaryPhone,
                AddressLine1 = address?.line1,
                AddressLine2 = address?.line2,
                AddressCity = address?.city,
                AddressPostalCode = address?.postalCode,
                AddressCounty = address?.county,
                AddressStateCode = address?.stateCode,
                AddressCountryCode = address?.countryCode,
                AddressCountryNameenUS = address?.country?.name?.enUS,
                IdentityUserId = newHire.identityUserId,
                ExternalUserId = newHire.externalUserId,
                PersonalMessage = newHire.personalMessage,
                ReferenceId = newHire.referenceId,
                CreatedAt = newHire.createdAt,
                UpdatedAt = newHire.updatedAt,
                CompanyId = job?.componentCompany?.id,
            };

            var employment = new Employment
            {
                Id = newHire.id,
                EmployeeId = newHire.id,
                SentToProcessHireDate = newHire.sentToProcessHireDate?.utcInstant,
                LaunchedOn = newHire.launchedOn?.utcInstant,
                HireDate = newHire.hireDate,
                OrientationDate = newHire.orientationDate,
                StartDate = newHire.startDate,
                OnboardingStatus = newHire.onboardingStatus,
                EmployeeStatus = newHire.onboardingStatus,
                ProStatus = newHire.talmenexProStatus,
                PastStartDateReason = newHire.pastStartDateReason,
                EmployeeNumber = newHire.employeeNumber,
                CompanyID = job?.componentCompany?.id,
                Company = job?.componentCompany?.name,
                JobCode = job?.code,
                JobTitle = job?.name?.enUS,
                SelectedFLSAStatus = job?.selectedFLSAStatus,
                OrgLevel1Code = levels[1].FirstOrDefault()?.code,
                OrgLevel2Code = levels[2].FirstOrDefault()?.code,
                OrgLevel3Code = levels[3].FirstOrDefault()?.code,
                OrgLevel4Code = levels[4].FirstOrDefault()?.code,
                OrgLevel1Description = levels[1].FirstOrDefault()?.description,
                OrgLevel2Description = levels[2].FirstOrDefault()?.description,
                OrgLevel3Description = levels[3].FirstOrDefault()?.description,
                OrgLevel4Description = levels[4].FirstOrDefault()?.description,
                Location = job?.workLocation?.name,
                EmployeeType = job?.employeeType?.name?.enUS,
                SupervisorID = job?.supervisor?.id,
                SupervisorExternalUserID = job?.supervisor?.externalUserId,
                SupervisorFirstName = job?.supervisor?.name?.first,
                SupervisorLastName = job?.supervisor?.name?.last,
                SupervisorEmailAddress = job?.supervisor?.email,
                IsFullTime = newHire.compensation?.isFullTime,
                IsSalaried = newHire.compensation?.isSalaried,
                WorkHours = newHire.compensation?.workHours,
                WeeklyHours = newHire.compensation?.weeklyHours,
                CreatedAt = newHire.createdAt,
                UpdatedAt = newHire.updatedAt,
            };

            var employee = new Employee("onboarding", Environment.TargetType, Environment.Id, Environment.Description)
            {
                Person = person,
                Employments = new List<IEmployment> { employment },
                ProvisioningItems = new ProvisioningItemCollection(newHire.id),
            };
            foreach (ProvisioningItemAPI item in newHire.provisioning?.provisioningItems ?? new List<ProvisioningItemAPI>())
            {
                employee.ProvisioningItems[item.name ?? ""] = new ProvisioningItem { Id = item.id, Name = item.name, Recipient = item.recipient, SelectedOption = item.selectedOption?.description, Comments = item.comments };
            }
            return employee;
        }

        /// <summary>
        /// A route on the identity host: the environment variable RENRELIN_ONBOARDING_IDENTITY_HOST, default
        /// the stored IdentityHost.
        /// </summary>
        private string IdentityUrl(string route)
        {
            return (System.Environment.GetEnvironmentVariable("RENRELIN_ONBOARDING_IDENTITY_HOST") ?? SourceInfo.IdentityHost)?.TrimEnd('/') + string.Format(route, Uri.EscapeDataString(SourceInfo.Tenant ?? ""));
        }

        /// <summary>
        /// A form with the client credentials and the given fields.
        /// </summary>
        private FormUrlEncodedContent ClientForm(params (string Name, string Value)[] fields)
        {
            return new FormUrlEncodedContent(fields.Select(x => new KeyValuePair<string, string>(x.Name, x.Value))
                .Concat(new Dictionary<string, string> { ["client_id"] = SourceInfo.ClientID, ["client_secret"] = SourceInfo.ClientSecret }));
        }

        /// <summary>
        /// Sends one request, retrying up to RetryAttempts times unless the answer is 4xx (an OAuth
        /// Error's description is kept as the reason). A request that still fails marks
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
                    using (HttpResponseMessage response = await HttpClient.SendAsync(request, CancellationToken))
                    {
                        string content = await response.Content.ReadAsStringAsync();
                        if (!response.IsSuccessStatusCode)
                        {
                            // A refused request (4xx) is not sent again.
                            retry = (int)response.StatusCode >= 500;
                            string reason = content.TrimStart().StartsWith("{") ? JsonConvert.DeserializeObject<Error>(content)?.error_description : null;
                            throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}: {reason ?? content}");
                        }
                        apiState.AddContentLength(content.Length);
                        apiState.Success = true;
                        apiState.End();
                        Logger?.ProcessLogVerbose(apiState.ToString());
                        return content;
                    }
                }
                catch (Exception e)
                {
                    if (!retry || attempt >= RetryAttempts || CancellationToken.IsCancellationRequested)
                    {
                        apiState.Error = $"{apiState.Name}: {e.Message}";
                        apiState.End();
                        AllSourceCallsSuccessful = false;
                        Logger?.ProcessLogError($"The TALMENEX Onboarding API call {apiState.UrlWithoutParams} failed after {attempt + 1} attempt(s)", e);
                        return null;
                    }
                    apiState.Retries = attempt + 1;
                    Logger?.ProcessLogWarn($"The TALMENEX Onboarding API call {apiState.UrlWithoutParams} failed ({e.Message}), retrying");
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
