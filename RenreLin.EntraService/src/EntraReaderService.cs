/*
 * Reads users and groups from a Microsoft Entra tenant through Microsoft Graph, and checks that
 * the configured app registration can connect and which application roles it holds. Construction
 * builds one GraphServiceClient from the environment's TargetInfo, and the user and group reads
 * share it. GetUsersAsync turns identity match expressions into a Graph $filter and builds a
 * $select from the environment's field mappings. For each match it copies Graph fields onto an
 * EntraUser and, unless it is reading a manager, adds the manager's UPN (when the environment
 * references managers) and the user's cloud-only group memberships. PingAsync and GetPermissions
 * acquire their own token through MSAL and read its roles claims to report access.
 */
using Azure.Identity;
using RenreLin.IService;
using RenreLin.Logging;
using RenreLin.Models;
using RenreLin.Models.Target;
using RenreLin.Models.Target.Entra;
using RenreLin.ProcessLogging;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Identity.Client;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Threading.Tasks;
using Group = RenreLin.Models.Target.Group;
using GroupType = RenreLin.Models.Target.GroupType;

namespace RenreLin.EntraService
{
    /// <summary>
    /// Implements ITargetReaderService for an Entra target. The Graph calls go through the client
    /// built at construction, so tenant, client ID, secret and Domain stay fixed unless
    /// SetGraphServiceClientAsync is called again.
    /// </summary>
    public class EntraReaderService : ITargetReaderService
    {
        public Models.Environment Environment { get; set; }
        public TargetInfo TargetInfo { get; set; }
        public Logger Logger { get; set; }


        /// <summary>
        /// Set only by SetGraphServiceClientAsync. If building it throws, the constructors let the
        /// exception escape, so an instance that was constructed successfully has a client.
        /// </summary>
        public GraphServiceClient GraphServiceClient { get; private set; }

        public EntraReaderService(Models.Environment environment, Logger logger)
        {
            Environment = environment;
            TargetInfo = environment.TargetInfo;
            Logger = logger;

            // Blocks until the client is built. TargetInfo must already be assigned, because
            // SetGraphServiceClientAsync reads TargetInfo.Domain. A failure surfaces from Wait as
            // an AggregateException wrapping the original error.
            SetGraphServiceClientAsync(environment.TargetInfo.EntraTenantID, environment.TargetInfo.EntraClientID,
            environment.TargetInfo.EntraClientSecret).Wait();
        }

        public EntraReaderService(Models.Environment environment)
        {
            Environment = environment;
            TargetInfo = environment.TargetInfo;
            // With no logger supplied, one is created for the target's environment ID.
            Logger = new Logger(TargetInfo.EnvironmentId, false);

            // Same setup as the other constructor: TargetInfo is set first because building the
            // client reads TargetInfo.Domain.
            SetGraphServiceClientAsync(environment.TargetInfo.EntraTenantID, environment.TargetInfo.EntraClientID,
            environment.TargetInfo.EntraClientSecret).Wait();
        }

        /// <summary>
        /// Builds the client-secret credential and the GraphServiceClient. Nothing inside is
        /// awaited, so the returned task is already complete when the constructors Wait on it.
        /// </summary>
        public async Task SetGraphServiceClientAsync(string tenantId, string clientId, string clientSecret)
        {
            try
            {
                // Instance discovery is turned off whenever the authority host is not the public
                // cloud, so the credential uses the configured host directly instead of looking it
                // up.
                var options = new ClientSecretCredentialOptions
                {
                    AuthorityHost = EntraGraphClientFactory.AuthorityHost,
                    DisableInstanceDiscovery = EntraGraphClientFactory.AuthorityHost != AzureAuthorityHosts.AzurePublicCloud
                };
                var clientSecretCredential = new ClientSecretCredential(tenantId, clientId, clientSecret, options);

                // The .default scope requests every application permission already granted to the
                // app registration, rather than naming individual ones.
                var scopes = new[] { "https://graph.microsoft.com/.default" };
                // The pipeline comes from GraphClientFactory with a plain HttpClientHandler at the
                // end. The provider attaches tokens only to requests whose host matches
                // TargetInfo.Domain, and the base URL is Domain followed by /v1.0. Domain must
                // therefore be an absolute URL, since new Uri throws otherwise, and a trailing
                // slash on it would produce a double slash.
                GraphServiceClient = new GraphServiceClient(GraphClientFactory.Create(finalHandler: new System.Net.Http.HttpClientHandler()), new Microsoft.Graph.Authentication.AzureIdentityAuthenticationProvider(clientSecretCredential, [new Uri(TargetInfo.Domain).Host], null, true, scopes), TargetInfo.Domain + "/v1.0");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Synchronous wrapper that blocks on GetUsersAsync's Result, so a Graph failure reaches
        /// the caller wrapped in an AggregateException. Returns null when GetUsersAsync rejects its
        /// input or finds no match, and otherwise a list of the matched users.
        /// </summary>
        public List<IUser> GetUsers(string logEmployeeId, string employeeId, System.ComponentModel.BindingList<IdentityMatchExpression> identityMatchExpressions, bool searchGlobalCatalogIfNotFound = false, bool isGetManager = false)
        {
            try
            {
                var entraResult = GetUsersAsync(logEmployeeId, employeeId, identityMatchExpressions, isGetManager).Result;

                if (entraResult != null)
                {
                    return entraResult.ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return null;
        }

        /// <summary>
        /// Finds users whose attributes equal every match expression. Returns null when there are
        /// no expressions, employeeId is blank or no user matches. employeeId is used only for that
        /// check and for the error log, never in the filter. With isGetManager set, only the base
        /// fields are read and no manager or group calls are made.
        /// </summary>
        public async Task<IEnumerable<IUser>> GetUsersAsync(string logEmployeeId, string employeeId, System.ComponentModel.BindingList<IdentityMatchExpression> identityMatchExpressions, bool isGetManager = false)
        {
            List<EntraUser> entraUsers = null;
            // Set when either a filter or a mapped field names an extension attribute, so that the
            // onPremisesExtensionAttributes container is selected when the full field set is
            // requested.
            bool addExtensionAttribute = false;

            if (identityMatchExpressions == null || identityMatchExpressions.Count == 0)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(employeeId))
            {
                return null;
            }

            List<string> apiFilterList = new List<string>();
            foreach(IdentityMatchExpression expression in identityMatchExpressions)
            {
                // Graph exposes extensionAttribute1 to 15 only inside the
                // onPremisesExtensionAttributes complex property, so those filters need the path
                // prefix. The name test ignores case.
                if (expression.LDAPAttribute.StartsWith("extensionAttribute", StringComparison.OrdinalIgnoreCase))
                {
                    // Single quotes in the value are doubled, as OData requires. For example,
                    // extensionAttribute3 with the value O'Neil becomes
                    // onPremisesExtensionAttributes/extensionAttribute3 eq 'O''Neil'. A null
                    // ExpressionResult concatenates as empty and gives eq ''.
                    apiFilterList.Add("onPremisesExtensionAttributes/" + expression.LDAPAttribute + " eq '" + expression.ExpressionResult?.Replace("'", "''") + "'");
                    addExtensionAttribute = true;
                }
                else
                {
                    // Other attributes are used as Graph property names as they stand. For
                    // example, employeeId with 1234 gives employeeId eq '1234'.
                    apiFilterList.Add(expression.LDAPAttribute + " eq '" + expression.ExpressionResult?.Replace("'", "''") + "'");
                }
            };

            // All conditions must hold. Two expressions give, for example, employeeId eq '1234'
            // and companyName eq 'North'.
            string apiFilter = string.Join(" and ", apiFilterList);

            Logger.EmployeeLogVerbose(logEmployeeId, "Get user with $filter " + apiFilter);

            // Created only so that its FieldMappable properties can be read by reflection. This
            // instance is never returned.
            EntraUser entraUser = new EntraUser(Environment.SourceType);
            // Selected in every call, including manager lookups. Id and UserPrincipalName key the
            // later manager and membership calls, and accountEnabled and onPremisesSyncEnabled
            // feed Enabled and cloudUser.
            List<string> apiSelect = new List<string>
            {
                "id",
                "userPrincipalName",
                "employeeID",
                "accountEnabled",
                "onPremisesSyncEnabled"
            };
            if (!isGetManager)
            {
                // Only properties marked FieldMappable are candidates, and each one is selected
                // only if the environment has a Mapping for it.
                var entraUserProperties = entraUser.GetType()
                    .GetProperties().Where(p => Attribute.IsDefined(p, typeof(FieldMappable)));
                string currentPropertyName = string.Empty;
                foreach (var entraUserProperty in entraUserProperties)
                {
                    currentPropertyName = entraUserProperty.Name;
                    // Property names use underscores where mapping attributes use hyphens, so a
                    // property a_b matches a mapping whose LDAPAttribute is a-b. The comparison is
                    // case-sensitive and the first match wins.
                    Mapping mapping = Environment.Mappings.Where(x => x.LDAPAttribute == currentPropertyName.Replace("_", "-")).FirstOrDefault();
                    if (mapping != null)
                    {
                        // Mapped extension attributes are not selected one by one. They only raise
                        // the flag, so the container property is added once below.
                        if (mapping.LDAPAttribute.StartsWith("extensionAttribute", StringComparison.OrdinalIgnoreCase))
                        {
                            addExtensionAttribute = true;
                        }
                        else
                        {
                            apiSelect.Add(mapping.LDAPAttribute);
                        }
                    }
                }

                if (addExtensionAttribute)
                {
                    apiSelect.Add("onPremisesExtensionAttributes");
                }
            }


            Logger.EmployeeLogVerbose(logEmployeeId, "Get user with $select " + string.Join(",", apiSelect));

            try
            {
                Logger.EmployeeLogVerbose(logEmployeeId, "Read users - GraphServiceClient.Users.GetAsync();");
                // Read once before the loop. A manager lookup runs only when this is true and the
                // call is not itself a manager lookup.
                var needsManager = Environment.HasIsManagerOrIsSupervisorReferences();
                var getUsersResults = await GraphServiceClient.Users.GetAsync(requestConfiguration =>
                {
                    requestConfiguration.QueryParameters.Select = apiSelect.ToArray();
                    requestConfiguration.QueryParameters.Filter = apiFilter;
                    // Graph accepts advanced queries, such as filters on
                    // onPremisesExtensionAttributes, only with ConsistencyLevel eventual plus
                    // $count=true. Under eventual consistency, results can lag recent directory
                    // changes.
                    requestConfiguration.Headers.Add("ConsistencyLevel", "eventual");
                    requestConfiguration.QueryParameters.Count = true;
                });

                if(getUsersResults?.Value == null || getUsersResults.Value.Count == 0)
                {
                    Logger.EmployeeLogVerbose(logEmployeeId, "A matching user was NOT found - " + apiFilter);
                    return null;
                }

                foreach (Microsoft.Graph.Models.User graphUser in getUsersResults.Value)
                {
                    // Fields left out of $select come back null from Graph, so with isGetManager
                    // most of these stay null. A null AccountEnabled maps to false for both
                    // EnableAccount and Enabled. cloudUser is the lifted negation of
                    // OnPremisesSyncEnabled: true gives false, false gives true, and null stays
                    // null.
                    EntraUser returnUser = new EntraUser(Environment.SourceType)
                    {
                        EntraObjectId = graphUser.Id,
                        userPrincipalName = graphUser.UserPrincipalName,
                        employeeID = graphUser.EmployeeId,
                        givenName = graphUser.GivenName,
                        surname = graphUser.Surname,
                        displayName = graphUser.DisplayName,
                        companyName = graphUser.CompanyName,
                        department = graphUser.Department,
                        employeeType = graphUser.EmployeeType,
                        mobilePhone = graphUser.MobilePhone,
                        mail = graphUser.Mail,
                        jobTitle = graphUser.JobTitle,
                        officeLocation = graphUser.OfficeLocation,
                        postalCode = graphUser.PostalCode,
                        country = graphUser.Country,
                        city = graphUser.City,
                        state = graphUser.State,
                        streetAddress = graphUser.StreetAddress,
                        mySite = graphUser.MySite,
                        preferredLanguage = graphUser.PreferredLanguage,
                        userType = graphUser.UserType,
                        ageGroup = graphUser.AgeGroup,
                        EnableAccount = graphUser.AccountEnabled ?? false,
                        Enabled = graphUser.AccountEnabled ?? false,
                        usageLocation = graphUser.UsageLocation,
                        extensionAttribute1 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute1,
                        extensionAttribute2 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute2,
                        extensionAttribute3 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute3,
                        extensionAttribute4 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute4,
                        extensionAttribute5 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute5,
                        extensionAttribute6 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute6,
                        extensionAttribute7 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute7,
                        extensionAttribute8 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute8,
                        extensionAttribute9 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute9,
                        extensionAttribute10 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute10,
                        extensionAttribute11 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute11,
                        extensionAttribute12 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute12,
                        extensionAttribute13 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute13,
                        extensionAttribute14 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute14,
                        extensionAttribute15 = graphUser.OnPremisesExtensionAttributes?.ExtensionAttribute15,
                        onPremisesSyncEnabled = graphUser.OnPremisesSyncEnabled,
                        cloudUser = !graphUser.OnPremisesSyncEnabled
                    };

                    if (graphUser.BusinessPhones != null)
                    {
                        // Several numbers are flattened into one comma-joined string: A and B
                        // become A,B, and an empty collection gives an empty string.
                        returnUser.businessPhones = string.Join(",", graphUser.BusinessPhones);
                    }

                    if (graphUser.EmployeeHireDate != null)
                    {
                        // DateTimeOffset.DateTime keeps the clock time and drops the offset, so
                        // the stored value has DateTimeKind.Unspecified. The two dates below are
                        // converted the same way.
                        returnUser.employeeHireDate = graphUser.EmployeeHireDate.Value.DateTime;
                    }

                    if(graphUser.EmployeeLeaveDateTime != null)
                    {
                        returnUser.employeeLeaveDateTime = graphUser.EmployeeLeaveDateTime.Value.DateTime;
                    }

                    if(graphUser.CreatedDateTime != null)
                    {
                        returnUser.createdDateTime = graphUser.CreatedDateTime.Value.DateTime;
                    }

                    // The manager's UPN comes from a separate call to the user's manager
                    // navigation, because it is not part of the user query's $select.
                    if (needsManager && !isGetManager)
                    {
                        // apiFilter is reused here as log text. From this point on, this method's
                        // log lines show this id filter, not the search filter.
                        apiFilter = "id eq '" + graphUser.Id + "'";

                        try
                        {
                            // Uses the same $select as the user query. The manager comes back as a
                            // DirectoryObject and is cast to User; a non-user manager would throw
                            // InvalidCastException, which the catch swallows, leaving manager
                            // null.
                            var getUserManager = await GraphServiceClient.Users[graphUser.Id].Manager.GetAsync(requestConfiguration =>
                            {
                                requestConfiguration.QueryParameters.Select = apiSelect.ToArray();
                            });

                            if (getUserManager == null)
                            {
                                Logger.EmployeeLogVerbose(logEmployeeId, "A matching manager was NOT found - " + apiFilter);
                                return null;
                            }

                            var entraManager = (Microsoft.Graph.Models.User)getUserManager;
                            returnUser.manager = entraManager.UserPrincipalName;
                        }
                        catch (Exception) 
                        {
                            // Manager is not returned when the user does not have one.  Not an error.
                        }
                    }

                    if (!isGetManager)
                    {
                        // Memberships are requested by UPN rather than object ID, and Graph
                        // accepts either as the user key. The filter keeps only cloud-only
                        // Microsoft 365 or security-only groups, the same filter GetEntraGroups
                        // uses.
                        var getUserGroups = await GraphServiceClient.Users[graphUser.UserPrincipalName].MemberOf.GetAsync(requestConfiguration =>
                        {
                            // The three fields are passed as one comma-separated element, which
                            // produces the same $select string as three separate entries.
                            requestConfiguration.QueryParameters.Select = new string[] { "Id,description,displayName" };
                            requestConfiguration.QueryParameters.Filter = "(onPremisesSyncEnabled eq false or onPremisesSyncEnabled eq null) and ((groupTypes/any(c:c eq 'Unified')) or (securityEnabled eq true and mailEnabled eq false))";
                            requestConfiguration.Headers.Add("ConsistencyLevel", "eventual");
                            requestConfiguration.QueryParameters.Count = true;
                        });

                        // Every page of memberships is read through a page iterator.
                        await PageIterator<DirectoryObject, DirectoryObjectCollectionResponse>
                            .CreatePageIterator(GraphServiceClient, getUserGroups, (group) =>
                            {
                                // The group's description fills DistinguishedName. Each entry is
                                // cast to the Graph Group type, so a non-group entry would throw
                                // out of the iterator into the outer catch.
                                Group entraUserGroup = new Group
                                {
                                    GroupId = group.Id,
                                    DistinguishedName = ((Microsoft.Graph.Models.Group)group).Description,
                                    Name = ((Microsoft.Graph.Models.Group)group).DisplayName,
                                    IsMember = true
                                };

                                returnUser.Groups.Add(group.Id, entraUserGroup);

                                // Return true to continue iteration
                                return true;
                            }).IterateAsync();
                    }

                    if (entraUsers == null)
                    {
                        entraUsers = new List<EntraUser>();
                    }
                    entraUsers.Add(returnUser);
                }

                // entraUsers holds at least one user here, because an empty result returned
                // earlier. Only the first match is named in the log.
                Logger.EmployeeLogVerbose(logEmployeeId, "A matching user (" + entraUsers.FirstOrDefault().givenName + " " + entraUsers.FirstOrDefault().surname + ") was found - " + apiFilter);

                return entraUsers;
            }
            catch (Exception ex)
            {
                // Any Graph, paging or cast failure is logged against the employee and then
                // rethrown to the caller.
                Logger.EmployeeLogError(logEmployeeId, "An error occurred while reading the Entra graph users API, employeeId = " + employeeId, ex);
                throw ex;
            }

        }


        public async Task<List<DeltaUser>> GetDeltaUsersAsync(int lookbackDays, string employeeNumberMappingAttribute)
        {
            return null;
        }

        public IUser GetUserByEmployeeId(string employeeId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Checks connectivity in two steps. It first acquires a token through MSAL to confirm the
        /// tenant, client ID and secret, then reads one user through the shared client to confirm
        /// the Graph call works. Any exception becomes a Failed result carrying its message instead
        /// of propagating.
        /// </summary>
        public async Task<PingResult> PingAsync()
        {
            try
            {
                const string defaultScope = "https://graph.microsoft.com/.default";
                // The authority is the authority host with the tenant ID appended directly, so the
                // host needs a trailing slash. Instance discovery is off, so MSAL uses that
                // authority as given.
                var app = ConfidentialClientApplicationBuilder.Create(Environment.TargetInfo.EntraClientID)
                    .WithAuthority(EntraGraphClientFactory.AuthorityHost + Environment.TargetInfo.EntraTenantID, false).WithInstanceDiscovery(false)
                    .WithClientSecret(Environment.TargetInfo.EntraClientSecret)
                    .Build();

                var authentication_result = await app.AcquireTokenForClient(new[] { defaultScope }).ExecuteAsync();
                var accessToken = authentication_result.AccessToken;
                // Both helpers are called and their results discarded. An unreadable token makes
                // DecodeJwtToken throw ArgumentException, which the catch reports as Failed.
                DecodeJwtToken(accessToken);
                ExtractRolesFromJwtSecurityToken(accessToken);

                await GraphServiceClient.Users.GetAsync(requestConfiguration =>
                {
                    requestConfiguration.QueryParameters.Select = new string[] { "userPrincipalName", "employeeId" };
                    // Top 1 with two fields keeps the test request small. Success only needs the
                    // call not to throw.
                    requestConfiguration.QueryParameters.Top = 1;
                });

                return new PingResult("Entra", PingResultTypes.Success, "Tenant ID = " + TargetInfo.EntraTenantID, "The connection has been established.");
            }
            catch (Exception ex)
            {
                return new PingResult("Entra", PingResultTypes.Failed, "Tenant ID = " + TargetInfo.EntraTenantID, ex.Message);
            }
        }

        /// <summary>
        /// Returns the two special groups first, then every cloud-only Microsoft 365 or security
        /// group in the tenant, or null if reading the tenant's groups fails.
        /// </summary>
        public async Task<List<Group>> GetGroups()
        {
            List<Group> groups = new List<Group>();

            // Add special groups
            // Ignore Group
            Group ignoreGroup = new Group
            {
                GroupId = "Ignore Group Mappings",  // User provided ID must match  WriteUserService  -  DistAccountNames.SpecialDistributionAccountNames.IgnoreGroupMappings
                Name = "Ignore Group Mappings",
                DistinguishedName = "Ignore all the group mappings",
                Type = GroupType.SpecialDistribution,
            };
            groups.Add(ignoreGroup);

            // Remove from All Groups
            Group removeGroup = new Group
            {
                GroupId = "Remove from All Groups", // User provided ID must match  WriteUserService  -  DistAccountNames.SpecialDistributionAccountNames.RemoveFromAllGroups
                Name = "Remove from All Groups",
                DistinguishedName = "Remove the user from all groups",
                Type = GroupType.SpecialDistribution,
            };
            groups.Add(removeGroup);

            try
            {
                // GetEntraGroups returns null instead of throwing on failure. Iterating null then
                // throws here, and the catch turns the whole result, special groups included, into
                // null.
                List<Microsoft.Graph.Models.Group> entraGroups = await GetEntraGroups();
                foreach (var eGroup in entraGroups)
                {
                    // Only ID, name and type are copied. The description is not carried over,
                    // unlike the membership groups built in GetUsersAsync.
                    Group group = new Group
                    {
                        GroupId = eGroup.Id,
                        Name = eGroup.DisplayName,
                        Type = GroupType.Entra,
                    };
                    groups.Add(group);
                }
            }
            catch (Exception ex)
            {
                return null;
            }

            return groups.ToList();
        }

        /// <summary>
        /// Reads every group that passes the cloud-only filter, across all pages. Returns null on
        /// any Graph error, while an empty list means that no group matched.
        /// </summary>
        public async Task<List<Microsoft.Graph.Models.Group>> GetEntraGroups()
        {
            List<Microsoft.Graph.Models.Group> groups = new List<Microsoft.Graph.Models.Group>();
            try
            {
                List<string> apiSelect = new List<string>
                {
                    "id",
                    "displayName",
                    "description",
                    "mail",
                    "groupTypes",
                    "mailEnabled",
                    "securityEnabled",
                    "onPremisesSyncEnabled"
                };
                var entraGroups = await GraphServiceClient.Groups.GetAsync(requestConfiguration =>
                {
                    requestConfiguration.QueryParameters.Select = apiSelect.ToArray();
                    requestConfiguration.QueryParameters.Filter = "(onPremisesSyncEnabled eq false or onPremisesSyncEnabled eq null) and ((groupTypes/any(c:c eq 'Unified')) or (securityEnabled eq true and mailEnabled eq false))";
                    // The any() lambda and the eq null condition are advanced queries, which need
                    // this header together with $count=true.
                    requestConfiguration.Headers.Add("ConsistencyLevel", "eventual");
                    requestConfiguration.QueryParameters.Count = true;
                });

                //groupTypes/any(c:c eq 'Unified') Microsoft 365
                // securityEnabled eq true and mailEnabled eq false     Security

                await PageIterator<Microsoft.Graph.Models.Group, GroupCollectionResponse>
                    .CreatePageIterator(GraphServiceClient, entraGroups, (entraGroup) =>
                    {
                        groups.Add(entraGroup);

                        // Return true to continue iteration
                        return true;
                    }).IterateAsync();

            }
            catch (Exception ex)
            {
                return null;
            }

            return groups;
        }


        /// <summary>
        /// Maps one group, looked up by ID, onto the model. Returns null when the group is missing
        /// or the read fails.
        /// </summary>
        public async Task<Group> GetGroup(string groupId)
        {
            try
            {
                Microsoft.Graph.Models.Group eGroup = await GetEntraGroup(groupId);

                if (eGroup == null)
                {
                    return null;
                }

                Group group = new Group
                {
                    GroupId = eGroup.Id,
                    Name = eGroup.DisplayName,
                    Type = GroupType.Entra,
                };
                return group;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public async Task<Microsoft.Graph.Models.Group> GetEntraGroup(string groupId)
        {
            try
            {
                List<string> apiSelect = new List<string>
                {
                    "id",
                    "displayName",
                    "description",
                    "mail",
                    "groupTypes",
                    "mailEnabled",
                    "securityEnabled",
                    "onPremisesSyncEnabled"
                };
                // Groups[groupId] addresses the group by object ID. A missing group makes Graph
                // throw, and the catch turns that into null, so null covers both not-found and
                // other errors.
                var entraGroup = await GraphServiceClient.Groups[groupId].GetAsync(requestConfiguration =>
                {
                    requestConfiguration.QueryParameters.Select = apiSelect.ToArray();
                    requestConfiguration.Headers.Add("ConsistencyLevel", "eventual");
                });

                return entraGroup;
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Reports each expected Graph application role as a PingResult. Rows start as Optional
        /// with an empty message and become Success when the token's roles include that role. Each
        /// matched role is removed from the extracted list, so whatever remains is listed
        /// afterwards as an extra granted role. For example, roles User.Read.All and
        /// Directory.Read.All give Success for User.Read.All, Optional for the other expected
        /// roles, and an extra Success row for Directory.Read.All.
        /// </summary>
        public async Task<List<PingResult>> GetPermissions()
        {
            List<PingResult> permissions = new List<PingResult>();
            try
            {
                const string defaultScope = "https://graph.microsoft.com/.default";
                var app = ConfidentialClientApplicationBuilder.Create(Environment.TargetInfo.EntraClientID)
                    .WithAuthority(EntraGraphClientFactory.AuthorityHost + Environment.TargetInfo.EntraTenantID, false).WithInstanceDiscovery(false)
                    .WithClientSecret(Environment.TargetInfo.EntraClientSecret)
                    .Build();

                var authentication_result = await app.AcquireTokenForClient(new[] { defaultScope }).ExecuteAsync();
                var accessToken = authentication_result.AccessToken;
                DecodeJwtToken(accessToken);
                // This list is changed below. It is a new list built by ToList, so removing
                // entries affects nothing else.
                var permissionsInAccessToken = ExtractRolesFromJwtSecurityToken(accessToken);

                string roleName = "Group.Read.All";
                PingResult pingResultGroupReadAll = new PingResult(roleName, PingResultTypes.Optional, "Read all groups", "");
                if (permissionsInAccessToken.Contains(roleName))
                {
                    pingResultGroupReadAll.Result = PingResultTypes.Success;
                    pingResultGroupReadAll.Message = "Permission is granted";
                    permissionsInAccessToken.Remove(roleName);
                }
                permissions.Add(pingResultGroupReadAll);

                roleName = "Group.ReadWrite.All";
                PingResult pingResultGroupReadWriteAll = new PingResult(roleName, PingResultTypes.Optional, "Read and write all groups", "");
                if (permissionsInAccessToken.Contains(roleName))
                {
                    pingResultGroupReadWriteAll.Result = PingResultTypes.Success;
                    pingResultGroupReadWriteAll.Message = "Permission is granted";
                    permissionsInAccessToken.Remove(roleName);
                }
                permissions.Add(pingResultGroupReadWriteAll);

                roleName = "GroupMember.Read.All";
                PingResult pingResultGroupMemberReadAll = new PingResult(roleName, PingResultTypes.Optional, "Read all group memberships", "");
                if (permissionsInAccessToken.Contains(roleName))
                {
                    pingResultGroupMemberReadAll.Result = PingResultTypes.Success;
                    pingResultGroupMemberReadAll.Message = "Permission is granted";
                    permissionsInAccessToken.Remove(roleName);
                }
                permissions.Add(pingResultGroupMemberReadAll);

                roleName = "GroupMember.ReadWrite.All";
                PingResult pingResultGroupMemberReadWriteAll = new PingResult(roleName, PingResultTypes.Optional, "Read and write all group memberships", "");
                if (permissionsInAccessToken.Contains(roleName))
                {
                    pingResultGroupMemberReadWriteAll.Result = PingResultTypes.Success;
                    pingResultGroupMemberReadWriteAll.Message = "Permission is granted";
                    permissionsInAccessToken.Remove(roleName);
                }
                permissions.Add(pingResultGroupMemberReadWriteAll);

                roleName = "User.EnableDisableAccount.All";
                PingResult pingResultUserEnableDisableAccountAll = new PingResult(roleName, PingResultTypes.Optional, "Enable and disable user accounts", "");
                if (permissionsInAccessToken.Contains(roleName))
                {
                    pingResultUserEnableDisableAccountAll.Result = PingResultTypes.Success;
                    pingResultUserEnableDisableAccountAll.Message = "Permission is granted";
                    permissionsInAccessToken.Remove(roleName);
                }
                permissions.Add(pingResultUserEnableDisableAccountAll);

                roleName = "User.Read";
                // User.Read is reported as granted without checking the token. It is still
                // removed, so it does not appear again among the extra roles.
                PingResult pingResultUserRead = new PingResult(roleName, PingResultTypes.Success, "Sign in and read user profile", "Permission is granted");
                permissionsInAccessToken.Remove(roleName);
                permissions.Add(pingResultUserRead);

                roleName = "User.Read.All";
                PingResult pingResultUserReadAll = new PingResult(roleName, PingResultTypes.Optional, "Read all users' full profiles", "");
                if (permissionsInAccessToken.Contains(roleName))
                {
                    pingResultUserReadAll.Result = PingResultTypes.Success;
                    pingResultUserReadAll.Message = "Permission is granted";
                    permissionsInAccessToken.Remove(roleName);
                }
                permissions.Add(pingResultUserReadAll);

                roleName = "User.ReadBasic.All";
                PingResult pingResultUserReadBasicAll = new PingResult(roleName, PingResultTypes.Optional, "Read all users' basic profiles", "");
                if (permissionsInAccessToken.Contains(roleName))
                {
                    pingResultUserReadBasicAll.Result = PingResultTypes.Success;
                    pingResultUserReadBasicAll.Message = "Permission is granted";
                    permissionsInAccessToken.Remove(roleName);
                }
                permissions.Add(pingResultUserReadBasicAll);

                roleName = "User.ReadWrite.All";
                PingResult pingResultUserReadWriteAll = new PingResult(roleName, PingResultTypes.Optional, "Read and write all users' full profiles", "");
                if (permissionsInAccessToken.Contains(roleName))
                {
                    pingResultUserReadWriteAll.Result = PingResultTypes.Success;
                    pingResultUserReadWriteAll.Message = "Permission is granted";
                    permissionsInAccessToken.Remove(roleName);
                }
                permissions.Add(pingResultUserReadWriteAll);

                // Write any permissions not expected.
                foreach (string permissionInAccessToken in permissionsInAccessToken)
                {
                    permissions.Add(new PingResult(permissionInAccessToken, PingResultTypes.Success, "", ""));
                }

                return permissions;
            }
            catch (Exception ex)
            {
                // On failure, the Failed row is appended after any rows already added, and the
                // list is returned instead of throwing.
                permissions.Add(new PingResult("Entra", PingResultTypes.Failed, "Tenant ID = " + TargetInfo.EntraTenantID, ex.Message));
                return permissions;
            }
        }

        /// <summary>
        /// Returns the value of each roles claim, one per granted application role, with any roles:
        /// text removed and surrounding whitespace trimmed: " roles:Group.Read.All " becomes
        /// "Group.Read.All". A malformed token makes ReadToken throw. A token that does not parse
        /// into a JwtSecurityToken yields an empty list.
        /// </summary>
        public static List<string> ExtractRolesFromJwtSecurityToken(string jwtToken)
        {
            var tokenHandler = new JwtSecurityTokenHandler();

            // Decode the token without validating
            var decodedToken = tokenHandler.ReadToken(jwtToken) as JwtSecurityToken;

            if (decodedToken != null)
            {
                // Claims read straight from a parsed token are not remapped by the handler, so the
                // type is the raw JWT name roles, and a JSON array yields one claim per element.
                var rolesClaims = decodedToken.Claims.Where(claim => claim.Type == "roles");
                if (rolesClaims != null)
                {
                    return rolesClaims.Select(claim => claim.Value.Replace("roles:", "").Trim()).ToList();
                }
            }

            return new List<string>();
        }

        /// <summary>
        /// Returns the token's header and payload as JSON text joined by a dot, without checking
        /// its signature. Throws ArgumentException when the string is not in compact JWT form.
        /// </summary>
        public static string DecodeJwtToken(string jwtToken)
        {
            var tokenHandler = new JwtSecurityTokenHandler();

            if (tokenHandler.CanReadToken(jwtToken))
            {
                JwtSecurityToken jsonToken = tokenHandler.ReadJwtToken(jwtToken);

                return jsonToken.ToString();
            }
            else
            {
                throw new ArgumentException("Invalid JWT token.");
            }
        }
    }
}
