/*
 * Reads people, meaning users and contacts, from Active Directory over LDAP and from the Global
 * Catalog, and turns the search results into ADUser objects carrying attributes, custom mapped
 * attributes, account flags and group memberships. The two searchers are created lazily and shared
 * by every call on an instance, so the filter, scope, time limit, page size and properties to load
 * set by one search are still there for the next. GetUsers builds an escaped AND filter from match
 * expressions and searches the domain. If asked, it retries with the same filter against the
 * Global Catalog, and hands each hit to LoadUser. Employee-ID lookups and the ping checks wrap
 * these searches, and GetDeltaUsersAsync lists people changed within a look-back window.
 */
using RenreLin.IService;
using RenreLin.Logging;
using RenreLin.Models;
using RenreLin.Models.Target;
using RenreLin.Models.Target.AD;
using RenreLin.ProcessLogging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.Linq;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;

namespace RenreLin.ADService
{
    /// <summary>
    /// Implements the target reader contract for Active Directory; Environment and TargetInfo must
    /// be set, which both constructors do, before any searcher property is first read.
    /// </summary>
    public class ADReaderService: ITargetReaderService 
    {
        /// <summary>
        /// Backing field for the domain searcher, built on first use by DirectorySearcher and
        /// reused for the life of the instance.
        /// </summary>
        private DirectorySearcher directorySearcher;
        /// <summary>
        /// Backing field for the Global Catalog searcher; GetUsersFromGC reads it directly, so the
        /// DirectorySearcherGC property must be touched first to create it.
        /// </summary>
        private DirectorySearcher directorySearcherGC;

        public Models.Environment Environment { get; set; }
        public TargetInfo TargetInfo { get; set; }
        public Logger Logger { get; set; }

        /// <summary>
        /// Builds the searcher from TargetInfo's domain path and credentials once; later changes to
        /// TargetInfo are not picked up because the cached instance is returned.
        /// </summary>
        public DirectorySearcher DirectorySearcher { 
            get {
                if (directorySearcher == null)
                {
                    try
                    {
                        // The SSL switch is read through Environment.TargetInfo while the
                        // credentials come from TargetInfo; the constructors make these the same
                        // object, but both properties have public setters.
                        if (Environment.TargetInfo.UseSSL)
                        {
                            // With SSL the bind asks for Secure plus Encryption; the other branch
                            // passes no authentication types and takes the DirectoryEntry default.
                            directorySearcher = new DirectorySearcher(new DirectoryEntry(
                                            TargetInfo.Domain,
                                            TargetInfo.UserName,
                                            TargetInfo.Password,
                                            AuthenticationTypes.Secure | AuthenticationTypes.Encryption));
                        }
                        else
                        {
                            directorySearcher = new DirectorySearcher(new DirectoryEntry(
                                            TargetInfo.Domain,
                                            TargetInfo.UserName,
                                            TargetInfo.Password));
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    return directorySearcher;
                }
                return directorySearcher;

            } 
        }
        /// <summary>
        /// Binds to the Global Catalog, either with its own configured path and credentials or by
        /// reusing the domain settings on the GC provider.
        /// </summary>
        public DirectorySearcher DirectorySearcherGC
        {
            get
            {
                if (directorySearcherGC == null)
                {
                    try
                    {
                        // Both UseGC and SetGC must be true to use the separate GCDomain,
                        // GCUserName and GCPassword; otherwise the domain settings are reused.
                        if (Environment.TargetInfo.UseGC && Environment.TargetInfo.SetGC)
                        {
                            directorySearcherGC = new DirectorySearcher(new DirectoryEntry(
                                            TargetInfo.GCDomain,
                                            TargetInfo.GCUserName,
                                            TargetInfo.GCPassword));
                        }
                        else {
                            directorySearcherGC = new DirectorySearcher(new DirectoryEntry(
                                           TargetInfo.Domain.Replace("LDAP", "GC"),
                                           TargetInfo.UserName,
                                           TargetInfo.Password));
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    return directorySearcherGC;
                }
                return directorySearcherGC;

            }
        }

        /// <summary>
        /// With logDCName set, binds to RootDSE once to log which domain controller answered; any
        /// failure there is logged and swallowed so construction still succeeds.
        /// </summary>
        public ADReaderService(Models.Environment environment, Logger logger, bool logDCName = false)
        {
            Environment = environment;
            TargetInfo = environment.TargetInfo;
            Logger = logger;
            // Returning early skips creating the searcher and the extra RootDSE round trip.
            if (!logDCName)
            {
                return; //Performance
            }
            try
            {
                //Write the domain controller name to the log
                Uri adPath = new Uri(DirectorySearcher.SearchRoot.Path);
                string adServerName = adPath.Host; //server name is domain name
                // Mirrors the authentication the domain searcher uses, so the RootDSE bind
                // succeeds under the same SSL setting.
                var authenticationType = AuthenticationTypes.Secure;
                if (Environment.TargetInfo.UseSSL)
                {
                    authenticationType = authenticationType | AuthenticationTypes.Encryption; // If SSL then we need encryption authentication.
                }
                // RootDSE on the host answers with attributes of whichever domain controller
                // served the request.
                using (var directory = new System.DirectoryServices.DirectoryEntry($"LDAP://{adServerName}/RootDSE", TargetInfo.UserName, TargetInfo.Password, authenticationType))
                {
                    // Only dnsHostName is fetched into the cache, which keeps the read small.
                    directory.RefreshCache(new string[] { "dnsHostName" });
                    string dcserverName = directory.Properties["dnsHostName"][0]?.ToString();
                    Logger.ProcessLogInfo("Connected to Domain Controller: " + dcserverName);
                }
            }
            catch (Exception)
            {
                // Covers a bad path, a failed bind and a missing dnsHostName alike; the reason is
                // not logged.
                Logger.ProcessLogInfo("Unable to retrieve Domain Controller name");
            }
        }

        /// <summary>
        /// Used where no logger is passed in; it never logs the domain controller name.
        /// </summary>
        public ADReaderService(Models.Environment environment)
        {
            Environment = environment;
            TargetInfo = environment.TargetInfo;
            Logger = new Logger(TargetInfo.EnvironmentId, false);
        }

        /// <summary>
        /// Returns the matching users or contacts, or null when nothing matched or no expressions
        /// were given. searchGlobalCatalogIfNotFound changes the log wording and lets a zero-hit
        /// domain search be retried against the Global Catalog.
        /// </summary>
        public List<IUser> GetUsers(string logEmployeeId, string employeeId, BindingList<IdentityMatchExpression> identityMatchExpressions, bool searchGlobalCatalogIfNotFound = false, bool isGetManager = false)
        {
            // An empty list would yield a filter with no predicate that matches every person, so
            // it is turned away here.
            if (identityMatchExpressions == null || identityMatchExpressions.Count == 0)
            {
                return null;
            }

            SearchResultCollection users = null;
            try
            {
                // The filter is stored on the shared searcher, and GetUsersFromGC later reuses
                // this exact string for the fallback.
                DirectorySearcher.Filter = PersonFilter(identityMatchExpressions);
                string attributeDescription = "user/contact";

                if (searchGlobalCatalogIfNotFound)
                {
                    attributeDescription = "user/manager";
                }

                Logger.EmployeeLogVerbose(logEmployeeId, $"Searching for {attributeDescription} from " + DirectorySearcher.SearchRoot.Path);

                Logger.EmployeeLogVerbose(logEmployeeId, $"Get {attributeDescription} with filter " + DirectorySearcher.Filter);
                // Scope and time limit are set on each call because the searcher object is reused
                // between calls.
                DirectorySearcher.SearchScope = SearchScope.Subtree;
                DirectorySearcher.ServerTimeLimit = TimeSpan.FromSeconds(60);
                var adUser = new ADUser(Environment.SourceType);

                // Each ADUser property name is requested as an attribute, with underscores turned
                // into hyphens, so a property named like "x_y" asks for "x-y".
                foreach (var adUserProp in adUser.GetType().GetProperties())
                {
                    DirectorySearcher.PropertiesToLoad.Add(adUserProp.Name.Replace("_", "-"));
                }

                // Attributes from custom mappings are requested as well, so LoadUser can copy them
                // with SetCustomAttributeValue.
                foreach(var mapping in Environment.Mappings.Where(x => x.IsCustom).ToList())
                {
                    DirectorySearcher.PropertiesToLoad.Add(mapping.LDAPAttribute.Replace("_", "-"));
                }

                // These extra attributes feed LoadUser's contact check, account flags, password
                // state and group loading.
                DirectorySearcher.PropertiesToLoad.Add("cn");
                DirectorySearcher.PropertiesToLoad.Add("pwdLastSet");
                DirectorySearcher.PropertiesToLoad.Add("defaultNamingContext");
                DirectorySearcher.PropertiesToLoad.Add("userAccountControl");
                DirectorySearcher.PropertiesToLoad.Add("objectClass");
                DirectorySearcher.PropertiesToLoad.Add("memberOf");
                // The search runs here; the collection holds unmanaged resources and is disposed
                // in the finally block.
                users = DirectorySearcher.FindAll();

                // The list stays null unless at least one result is enumerated, so callers get
                // null rather than an empty list when nothing matched.
                List<IUser> iUsers = null;
                try
                {
                    // Reading Count can throw if the search fails on the server; that case is
                    // logged the same way as zero hits.
                    if (users.Count == 0)
                    {
                        Logger.EmployeeLogVerbose(logEmployeeId, "A matching user was NOT found - " + DirectorySearcher.Filter);
                    }
                }
                catch (Exception)
                {
                    Logger.EmployeeLogVerbose(logEmployeeId, "A matching user was NOT found - " + DirectorySearcher.Filter);
                }

                foreach (SearchResult p in users)
                {
                    if (iUsers == null)
                    {
                        iUsers = new List<IUser>();
                    }

                    if (p != null)
                    {
                        Logger.EmployeeLogVerbose(logEmployeeId, "A matching user was found - " + p.Path);
                        // LoadUser logs its own errors and returns a partly filled user instead of
                        // throwing, so one bad entry does not end the loop.
                        adUser = LoadUser(employeeId, p) as ADUser;
                        iUsers.Add(adUser);
                    }
                    else
                    {
                        Logger.EmployeeLogVerbose(logEmployeeId, "A matching user was NOT found - " + DirectorySearcher.Filter);
                    }
                }
                // The non-short-circuit & evaluates both sides; the fallback runs only for zero
                // domain hits with the flag set.
                if ((users.Count == 0) & searchGlobalCatalogIfNotFound)
                {
                    Logger.EmployeeLogVerbose(logEmployeeId, $"A matching {attributeDescription} was NOT found in the local domain. Trying to get the {attributeDescription} from the Global Catalog");
                    // Replaces the domain result, null in this case, with whatever the Global
                    // Catalog returns for the same filter.
                    iUsers = GetUsersFromGC(logEmployeeId, employeeId, DirectorySearcher.Filter);
                }
                return iUsers;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on both success and error, so the result collection is released even when
                // LoadUser or the fallback throws.
                users?.Dispose();
            }
        }

        /// <summary>
        /// Only person objects that are users or contacts are matched, and all the match expressions
        /// are ANDed together. Each value is escaped so that characters like '*' or '(' can't change
        /// the filter.
        /// </summary>
        private static string PersonFilter(BindingList<IdentityMatchExpression> identityMatchExpressions)
        {
            // With one expression employeeID=42, the result is
            // "(&(&(objectCategory=Person)(|(objectClass=user)(objectClass=contact)))(employeeID=42))".
            string attributePredicate = string.Empty;
            foreach (IdentityMatchExpression identityMatchExpression in identityMatchExpressions)
            {
                // Convert.ToString turns a null ExpressionResult into an empty string, which
                // EscapeLdapFilterValue returns unchanged.
                attributePredicate += "(" + identityMatchExpression.LDAPAttribute + "=" + EscapeLdapFilterValue(Convert.ToString(identityMatchExpression.ExpressionResult)) + ")";
            }
            return "(&(&(objectCategory=Person)(|(objectClass=user)(objectClass=contact)))" + attributePredicate + ")";
        }

        /// <summary>
        /// Mono's System.DirectoryServices hands every attribute value back as a string; such a string
        /// is turned into the property type here: dates from generalized time, accountExpires from its
        /// FILETIME number (0 and the largest value mean never, giving null). Other values pass unchanged.
        /// </summary>
        private static object LdapValue(object value, string attributeName, Type type)
        {
            // Values that are already typed, such as DateTime or Int64, are returned as they are.
            if (!(value is string text))
            {
                return value;
            }
            // A nullable property type such as DateTime? is reduced to DateTime so the checks
            // below match it.
            type = Nullable.GetUnderlyingType(type) ?? type;
            // The accountExpires check must come before the general date case, because its text is
            // a FILETIME count and not a generalized time.
            if (type == typeof(DateTime) && attributeName == "accountExpires")
            {
                // long.Parse throws on non-numeric text, and callers in LoadUser let that
                // propagate.
                long fileTime = long.Parse(text);
                return fileTime == 0 || fileTime == long.MaxValue ? (object)null : DateTime.FromFileTime(fileTime);
            }
            // Accepts fourteen digits followed by Z, with or without one fractional digit, read as
            // UTC and returned as a UTC DateTime.
            if (type == typeof(DateTime))
            {
                return DateTime.ParseExact(text, new[] { "yyyyMMddHHmmss'Z'", "yyyyMMddHHmmss.f'Z'" }, System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
            }
            // Every other target type goes through Convert.ChangeType, which throws if the text
            // can't be converted, for example "abc" into Int32.
            return Convert.ChangeType(text, type);
        }

        /// <summary>
        /// Escapes the characters with special meaning in an LDAP filter value as backslash and two
        /// hex digits, so "a*(b" becomes "a\2a\28b".
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            // Null and empty values come back unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var escaped = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    // The backslash is escaped too, so escape sequences already present in the
                    // input are treated as literal text.
                    case '\\': escaped.Append(@"\5c"); break;
                    case '*': escaped.Append(@"\2a"); break;
                    case '(': escaped.Append(@"\28"); break;
                    case ')': escaped.Append(@"\29"); break;
                    case '\0': escaped.Append(@"\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// On top of the ADUser properties, cn, defaultNamingContext and the userAccountControl,
        /// objectClass and memberOf values that LoadUser reads are requested.
        /// </summary>
        public List<IUser> GetUsersFromGC(string logEmployeeId, string employeeId, string filter)
        {
            SearchResultCollection users = null;
            try
            {
                List<IUser> iUsers = null;
                // Reading the property here creates the GC searcher, which the field reads below
                // rely on.
                DirectorySearcherGC.Filter = filter;

                Logger.EmployeeLogVerbose(logEmployeeId, "Searching for user/manager from " + DirectorySearcherGC.SearchRoot.Path);

                Logger.EmployeeLogVerbose(logEmployeeId, "Get user/manager with filter " + DirectorySearcherGC.Filter);
                DirectorySearcherGC.SearchScope = SearchScope.Subtree;
                DirectorySearcherGC.ServerTimeLimit = TimeSpan.FromSeconds(60);
                var adUser = new ADUser(Environment.SourceType);

                foreach (var adUserProp in adUser.GetType().GetProperties())
                {
                    // Writes through the field, which the property read above has already
                    // populated.
                    directorySearcherGC.PropertiesToLoad.Add(adUserProp.Name.Replace("_", "-"));
                }

                foreach (var mapping in Environment.Mappings.Where(x => x.IsCustom).ToList())
                {
                    directorySearcherGC.PropertiesToLoad.Add(mapping.LDAPAttribute.Replace("_", "-"));
                }

                directorySearcherGC.PropertiesToLoad.Add("cn");
                directorySearcherGC.PropertiesToLoad.Add("defaultNamingContext");
                directorySearcherGC.PropertiesToLoad.Add("userAccountControl");
                directorySearcherGC.PropertiesToLoad.Add("objectClass");
                directorySearcherGC.PropertiesToLoad.Add("memberOf");
                // Unlike the domain search, pwdLastSet is not requested here.
                users = directorySearcherGC.FindAll();

                // As in GetUsers, the list is created only when a result is enumerated, so zero
                // hits return null.
                foreach (SearchResult p in users)
                {
                    if(iUsers == null)
                    {
                        iUsers = new List<IUser>();
                    }

                    if (p != null)
                    {
                        Logger.EmployeeLogVerbose(logEmployeeId, "A matching user/manager was found - "+p.Path);
                        adUser = LoadUser(employeeId, p)as ADUser;
                        iUsers.Add(adUser);
                    }
                    else
                    {
                        Logger.EmployeeLogVerbose(logEmployeeId, "A matching user/manager was NOT found - " + DirectorySearcherGC.Filter);
                    }
                }
                // Logged after the loop; the method still returns null for zero hits.
                if (users.Count == 0)
                {
                    Logger.EmployeeLogVerbose(logEmployeeId, $"A matching user/manager was NOT found - " + DirectorySearcherGC.Filter);
                }
                return iUsers;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                users?.Dispose();
            }
        }

        /// <summary>
        /// Looks up a single person by employeeID in the domain only, with no Global Catalog
        /// fallback.
        /// </summary>
        public IUser GetUserByEmployeeId(string employeeId)
        {
            var identityMatchExpressions = new BindingList<IdentityMatchExpression>();
            // The expression is built with an empty expression text and its result set directly,
            // so PersonFilter gets the raw ID to escape.
            var identityMatchExpression = new IdentityMatchExpression(Environment.SourceType, Environment.TargetType, "employeeID", string.Empty);
            identityMatchExpression.ExpressionResult = employeeId;
            identityMatchExpressions.Add(identityMatchExpression);

            // The employee ID serves as both the log key and LoadUser's log key.
            var users = GetUsers(employeeId, employeeId, identityMatchExpressions);

            if (users == null)
            {
                return null;
            }

            // If several people share the ID, only the first result returned by the search is
            // used.
            return users.FirstOrDefault() as ADUser;
        }

        /// <summary>
        /// Same lookup as GetUserByEmployeeId but searched in the Global Catalog, building the
        /// filter here because GetUsersFromGC takes a finished filter string.
        /// </summary>
        public IUser GetGCUserByEmployeeId(string employeeId)
        {
            var identityMatchExpressions = new BindingList<IdentityMatchExpression>();
            var identityMatchExpression = new IdentityMatchExpression(Environment.SourceType, Environment.TargetType, "employeeID", string.Empty);
            identityMatchExpression.ExpressionResult = employeeId;
            identityMatchExpressions.Add(identityMatchExpression);

            // Calls GetUsersFromGC directly, so the domain searcher and its filter are not
            // touched.
            var users = GetUsersFromGC(employeeId, employeeId, PersonFilter(identityMatchExpressions));

            if (users == null)
            {
                return null;
            }

            return users.FirstOrDefault() as ADUser;
        }

        /// <summary>
        /// Tests the domain connection with a real search; the method has no await and runs
        /// synchronously inside the returned task.
        /// </summary>
        public async Task<PingResult> PingAsync()
        {
            try
            {
                // The lookup result is not used; success only means the bind and search did not
                // throw, whether or not anyone matched.
                var user = GetUserByEmployeeId("1234567890");
                return new PingResult(
                    "Active Directory",
                    PingResultTypes.Success,
                    "Domain = " + TargetInfo.Domain + ", User Name = " + TargetInfo.UserName,
                     "The connection has been established.");
            }
            catch (Exception ex)
            {
                // Any exception, including a bind or credential failure, becomes a Failure result
                // carrying the exception message.
                return new PingResult(
                    "Active Directory",
                    PingResultTypes.Failure,
                    "Domain = " + TargetInfo.Domain + ", User Name = " + TargetInfo.UserName,
                     ex.Message);
            }

        }

        /// <summary>
        /// Same check as PingAsync but through the Global Catalog searcher, reporting the GC domain
        /// and user name.
        /// </summary>
        public async Task<PingResult> PingGCAsync()
        {
            try
            {
                var user = GetGCUserByEmployeeId("1234567890");
                return new PingResult(
                    "Active Directory",
                    PingResultTypes.Success,
                    "Domain = " + TargetInfo.GCDomain + ", User Name = " + TargetInfo.GCUserName,
                     "The connection has been established.");
            }
            catch (Exception ex)
            {
                return new PingResult(
                    "Active Directory",
                    PingResultTypes.Failure,
                    "Domain = " + TargetInfo.GCDomain + ", User Name = " + TargetInfo.GCUserName,
                     ex.Message);
            }
        }

        /// <summary>
        /// Copies one search result into an ADUser in stages: contact flag, identity fields, typed
        /// properties, custom mappings, account flags, then groups. Any exception that reaches the
        /// outer catch stops the remaining stages and returns the user as filled so far.
        /// </summary>
        private IUser LoadUser(string employeeId, SearchResult searchResult)
        {
            // A new user is built for each result, so nothing carries over from another entry.
            var user = new ADUser(Environment.SourceType);
            Logger.EmployeeLogVerbose(employeeId, "Loading user into graph");
            try
            {
                // Any objectClass value containing "contact" marks the entry a contact, which
                // later limits which properties are copied.
                foreach (string memberTypes in searchResult.Properties["objectClass"])
                {
                    if (memberTypes.Contains("contact"))
                    {
                        user.IsContact = true;
                    }
                }

                try
                {

                    // Contacts have no logon names, so both are read only for users; a missing
                    // value throws and the inner catch skips the remaining identity fields.
                    if (!user.IsContact)
                    {
                        string userPrincipalName = (string)searchResult.Properties["userPrincipalName"][0];
                        user.userPrincipalName = userPrincipalName;
                        var sAMAccountName = (string)searchResult.Properties["sAMAccountName"][0];
                        user.sAMAccountName = sAMAccountName;
                    }


                    // These reads throw if the attribute is absent, and the inner catch then
                    // leaves the rest of this block unset.
                    var commonName = (string)searchResult.Properties["cn"][0];
                    user.commonName = commonName;

                    var dn = (string)searchResult.Properties["distinguishedName"][0];
                    user.distinguishedName = dn;
                    try
                    {
                        // Each value is cast to DateTime?; if a value is not a DateTime, the cast
                        // throws and the empty catch leaves the date unset here.
                        user.whenCreated = (DateTime?)searchResult.Properties["whenCreated"][0];
                        user.whenChanged = (DateTime?)searchResult.Properties["whenChanged"][0];
                    }
                    catch (Exception) { }

                    try
                    {
                        // The parent entry is resolved to its container through DomainHelper, and
                        // doubled backslashes in the path are collapsed to single ones.
                        user.Container = DomainHelper
                                    .GetContainer(searchResult.GetDirectoryEntry().Parent)
                                    .Path
                                    .Replace(@"\\", @"\");
                    }
                    catch (Exception) { }

                    try
                    {
                        if (!user.IsContact)
                        {
                            var mailAddress = new MailAddress(user.userPrincipalName);
                            user.userPrincipalNameSuffix = "@" + mailAddress.Host;
                        }
                    }
                    catch (Exception) { }
                }
                catch (Exception) { }

                // Users get every ADUser property; contacts get only the properties marked with
                // the Contact attribute.
                foreach (var adUserProp in user.GetType().GetProperties().Where(p => !user.IsContact || Attribute.IsDefined(p, typeof(Contact))))
                {
                    var attributeName = adUserProp.Name.Replace("_", "-");
                    var prop = user.GetType().GetProperty(adUserProp.Name);
                    try
                    {
                        // A missing attribute makes the null-conditional Count null, and the
                        // comparison is then false, so the missing case falls through to the
                        // zero-count check.
                        if (searchResult.Properties[attributeName]?.Count > 1)
                        {
                            string v = string.Empty;
                            foreach (var y in searchResult.Properties[attributeName])

                                if (y != null)
                                {
                                    v += string.Format("{0};", y);
                                }


                            // Multiple values are joined with semicolons, so "a" and "b" become
                            // "a;b", with the trailing separator trimmed off.
                            v = v.TrimEnd(';');
                            // The joined text is converted to the property's type, which in
                            // practice needs a string property for multi-valued attributes.
                            prop.SetValue(user, Convert.ChangeType(v, prop.PropertyType), null);
                        }
                        else if ((searchResult.Properties[attributeName]?.Count ?? 0) == 0)
                        {
                            // With no values the property keeps whatever the ADUser constructor
                            // set.
                            continue;
                        }
                        else
                        {
                            // Single values are handled by runtime type: bool, string, and Int64
                            // only for accountExpires; other types are not assigned in this
                            // branch.
                            var sourcePropType = searchResult.Properties[attributeName][0].GetType();
                            if (sourcePropType == typeof(bool))
                            {
                                if (((bool?)searchResult.Properties[attributeName][0]).HasValue)
                                {
                                    if (Nullable.GetUnderlyingType(prop.GetType()) == null)
                                    {
                                        prop.SetValue(user, (bool?)searchResult.Properties[attributeName][0], null);
                                    }
                                    else
                                    {
                                        prop.SetValue(user, Convert.ChangeType((bool)searchResult.Properties[attributeName][0], prop.PropertyType), null);
                                    }
                                }
                            }
                            else if (sourcePropType == typeof(string))
                            {
                                if ((string)searchResult.Properties[attributeName][0] != null)
                                {
                                    // String values go through LdapValue, which turns date text
                                    // and accountExpires numbers into the property's type.
                                    prop.SetValue(user, LdapValue(searchResult.Properties[attributeName][0], attributeName, prop.PropertyType), null);
                                }
                            }
                            else if ((sourcePropType == typeof(Int64)) && attributeName == "accountExpires" && searchResult.Properties[attributeName][0] != null)
                            {
                                // accountExpires is read again from the full directory entry,
                                // where it comes back as a COM large integer with separate high
                                // and low halves.
                                IAdsLargeInteger objFileTime = (IAdsLargeInteger)searchResult.GetDirectoryEntry().Properties[attributeName].Value;
                                // The low half is cast to uint so a negative int isn't
                                // sign-extended; HighPart 1 and LowPart -1 give 4294967296 +
                                // 4294967295 = 8589934591.
                                Int64 ftDate = ((Int64)objFileTime.HighPart << 32) + (uint)objFileTime.LowPart;
                                // Zero and the largest value both mean the account never expires,
                                // so the property is set to null.
                                if (ftDate == 0 || ftDate == long.MaxValue)
                                {
                                    prop.SetValue(user, null, null);
                                }
                                else
                                {
                                    DateTime Date = DateTime.FromFileTime(ftDate);
                                    prop.SetValue(user, Date, null);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                // Each custom mapping is copied into the user's custom attribute store, keyed by
                // the attribute name with underscores turned into hyphens.
                foreach(var mapping in Environment.Mappings.Where(x =>x.IsCustom).ToList())
                {
                    var attributeName = mapping.LDAPAttribute.Replace("_", "-");
                    try
                    {
                        // Multiple values are joined into one semicolon-separated string, as for
                        // the built-in properties.
                        if (searchResult.Properties[attributeName]?.Count > 1)
                        {
                            string v = string.Empty;
                            foreach (var y in searchResult.Properties[attributeName])
                             
                                    if (y != null)
                                    {
                                        v += string.Format("{0};", y );
                                    }

                              
                            v = v.TrimEnd(';');
                            user.SetCustomAttributeValue(attributeName, v);
                        }
                        else if ((searchResult.Properties[attributeName]?.Count ?? 0) != 0)
                        {
                            // Single values keep their type when they are bool, string, DateTime,
                            // Int32 or Int64; other types, such as byte arrays, store nothing.
                            var sourcePropType = searchResult.Properties[attributeName][0].GetType();
                            if (sourcePropType == typeof(bool))
                            {
                                if (((bool?)searchResult.Properties[attributeName][0]).HasValue)
                                {
                                    user.SetCustomAttributeValue(attributeName, (bool)searchResult.Properties[attributeName][0]);
                                }
                            }
                            else if (sourcePropType == typeof(string))
                            {
                                if ((string)searchResult.Properties[attributeName][0] != null)
                                {
                                    user.SetCustomAttributeValue(attributeName, (string)searchResult.Properties[attributeName][0]);
                                }
                            }
                            else if (sourcePropType == typeof(DateTime))
                            {
                                user.SetCustomAttributeValue(attributeName, (DateTime)searchResult.Properties[attributeName][0]);
                            }
                            else if (sourcePropType == typeof(Int32))
                            {
                                user.SetCustomAttributeValue(attributeName, (Int32)searchResult.Properties[attributeName][0]);
                            }
                            else if (sourcePropType == typeof(Int64))
                            {
                                user.SetCustomAttributeValue(attributeName, (Int64)searchResult.Properties[attributeName][0]);
                            }
                        }
                        else if ((searchResult.Properties[attributeName]?.Count ?? 0) == 0)
                        {
                            // Unlike built-in properties, a missing custom attribute is stored
                            // explicitly as null.
                            user.SetCustomAttributeValue(attributeName, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                if (!user.IsContact)
                {
                    try
                    {
                        // Missing userAccountControl or pwdLastSet makes the index throw, and the
                        // empty catch then leaves these three flags at their defaults.
                        var userAccountControl = Convert.ToInt32(searchResult.Properties["userAccountControl"][0]);
                        // Enabled is true exactly when the AccountDisable bit is clear in
                        // userAccountControl.
                        user.Enabled = !Convert.ToBoolean(userAccountControl & ADWriterService.AccountDisable);
                        // The 0x10000 flag is the don't-expire-password bit. Any account with
                        // that flag set gets passwordNeverExpires, whatever other bits are set.
                        if ((userAccountControl & ADWriterService.DontExpirePassword) != 0)
                        {
                            user.passwordNeverExpires = true;
                        }
                        else
                        {
                            // When pwdLastSet is zero, the user must change the password at the
                            // next logon. This step is reached only when the flag above is not
                            // set.
                            if (Convert.ToInt64(searchResult.Properties["pwdLastSet"][0]) == 0)
                            {
                                user.UserMustChangePasswordAtNextLogon = true;
                            }
                        }
                    }
                    catch (Exception) { }
                }
                
                //Load the Groups 
                foreach (var memberOf in (System.Collections.IEnumerable)searchResult.Properties["memberOf"] ?? new object[0])
                {
                    // Each group DN is resolved to its own directory entry with TargetInfo's
                    // settings; a null entry skips that group without an error.
                    DirectoryEntry de = GroupHelper.GetGroupDirectoryEntry(Environment.TargetInfo, (string)memberOf);
                    if (de != null)
                    {
                        // The objectSid value is normalized to bytes by GroupHelper and then
                        // rendered in the usual S-1-... text form.
                        byte[] objectSidBytes = GroupHelper.SidBytes(de.Properties["objectSid"][0]);
                        string objectSID = (new SecurityIdentifier(objectSidBytes, 0)).ToString();

                        // The group is keyed by its DN string from memberOf, and each group listed
                        // there is marked as a membership.
                        user.Groups.Add(memberOf.ToString(), new Group
                        {
                            GroupId = objectSID,
                            GroupIdBytes = objectSidBytes,
                            DistinguishedName = de.Properties["distinguishedName"][0].ToString(),
                            Name = de.Properties["name"][0].ToString(),
                            IsMember = true
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from any stage, including the rethrows inside the property loops, are
                // logged against the employee and not passed to the caller.
                Logger.EmployeeLogError(employeeId, "An error occurred while trying to load the user into the graph", ex);
            }

            // Always returns a user object, possibly only partly filled, never null.
            return user;
        }

        /// <summary>
        /// Lists people changed in the last lookbackDays days, taking the employee number from the
        /// named attribute; returns null when no attribute is named or nothing changed.
        /// </summary>
        public async Task<List<DeltaUser>> GetDeltaUsersAsync(
            int lookbackDays,
            string employeeNumberMappingAttribute)
        {

            // Without a mapping attribute there is no way to read the employee number, so the
            // method returns null before any search.
            if (string.IsNullOrEmpty(employeeNumberMappingAttribute))
            {
                return null;
            }

            SearchResultCollection users = null;
            try
            {
                // The cutoff uses UTC and is formatted as a generalized time with a Z suffix.
                // For example, lookbackDays 7 on 2020-01-08 10:00 UTC gives
                // "20200101100000.0Z".
                DateTime dateCompare = DateTime.UtcNow.AddDays(lookbackDays * -1);
                // A generalized-time cutoff, which the filter compares against with a ".0Z" suffix
                // appended.
                string whenChanged = dateCompare.ToString("yyyyMMddHHmmss");
                string readableDateCompare = dateCompare.ToString("dd-MMM-yyyy hh:mm:ss");

                // The same person-and-class filter as PersonFilter, with a whenChanged lower bound
                // in place of match expressions.
                DirectorySearcher.Filter = $"(&(objectCategory=person)(|(objectClass=user)(objectClass=contact))(whenChanged>=" + whenChanged + ".0Z))";
                Logger.ProcessLogVerbose(
                    $"Read all the Active Directory users that have changed since {readableDateCompare} (the last {lookbackDays} days)");

                DirectorySearcher.SearchScope = SearchScope.Subtree;

                // These settings stay on the shared searcher, so later GetUsers calls on this
                // instance keep the page size while resetting the time limit.
                DirectorySearcher.ServerTimeLimit = TimeSpan.FromSeconds(120);
                // A non-zero page size makes the search paged, so results beyond a single server
                // page are still returned.
                DirectorySearcher.PageSize = 1001;
                var adUser = new ADUser(Environment.SourceType);

                // The ADUser property attributes are requested as in GetUsers, though only four
                // fields are read from each result below.
                foreach (var adUserProp in adUser.GetType().GetProperties())
                {
                    DirectorySearcher.PropertiesToLoad.Add(adUserProp.Name.Replace("_", "-"));
                }

                // Always add these two
                DirectorySearcher.PropertiesToLoad.Add("userPrincipalName");
                DirectorySearcher.PropertiesToLoad.Add("employeeID");

                // Add these as required
                DirectorySearcher.PropertiesToLoad.Add("employeeNumber");
                if (!string.IsNullOrEmpty(employeeNumberMappingAttribute))
                {
                    DirectorySearcher.PropertiesToLoad.Add(employeeNumberMappingAttribute);
                }
                DirectorySearcher.PropertiesToLoad.Add("whenChanged");

                users = DirectorySearcher.FindAll();

                // Zero changes gives null, not an empty list.
                if ((users == null) || (users.Count == 0))
                {
                    Logger.ProcessLogInfo($"No users records have changed since {readableDateCompare}");
                    return null;
                }

                List<DeltaUser> deltaUsers = null;
                bool isFirst = true;
                // The total is logged once, on the first result.
                foreach (SearchResult userInfo in users)
                {
                    if (isFirst)
                    {
                        Logger.ProcessLogVerbose($"There are {users.Count} users records that have changed since {readableDateCompare}");
                        isFirst = false;
                    }

                    if (deltaUsers == null)
                    {
                        deltaUsers = new List<DeltaUser>();
                    }

                    // A DeltaUser is added even if reading its fields fails part way, so it may
                    // carry only the fields read before the failure.
                    if (userInfo != null)
                    {
                        var deltaUser = new DeltaUser();
                        try
                        {
                            if (userInfo.Properties["userPrincipalName"]?.Count > 0)
                            {
                                deltaUser.UserPrincipalName = (string)userInfo.Properties["userPrincipalName"][0];
                            }

                            // The value is cast to string; a non-string value throws, and the
                            // empty catch then skips employeeID and whenChanged for this entry.
                            if (userInfo.Properties[employeeNumberMappingAttribute]?.Count > 0)
                            {
                                deltaUser.EmployeeNumber = (string)userInfo.Properties[employeeNumberMappingAttribute][0];
                            }

                            if (userInfo.Properties["employeeID"]?.Count > 0)
                            {
                                deltaUser.EmployeeId = (string)userInfo.Properties["employeeID"][0];
                            }

                            if (userInfo.Properties["whenChanged"]?.Count > 0)
                            {
                                deltaUser.WhenChanged = (DateTime)LdapValue(userInfo.Properties["whenChanged"][0], "whenChanged", typeof(DateTime));
                            }
                        }
                        catch (Exception) { }

                        // Entries are added in the order the search returns them; nothing is
                        // sorted or de-duplicated.
                        deltaUsers.Add(deltaUser);
                    }
                }


                // The collection is disposed in the finally block after the list is built, and the
                // list keeps only the copied values.
                return deltaUsers;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                users?.Dispose();
            }
        }
    }
}
