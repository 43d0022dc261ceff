using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Text;
using RenreLin.Models.Target;

namespace RenreLin.ADService
{
    public static class ContainerHelper
    {
        public class ContainerInfo
        {
            /// <summary>
            /// e.g. OU=Accounts,OU=Users,DC=test,DC=local
            /// </summary>
            public string DistinguishedName { get; set; }
            /// <summary>
            /// e.g. LDAP://computername/OU=Accounts,OU=Users,DC=test,DC=local
            /// </summary>
            public string AdsPath { get; set; }
            /// <summary>
            /// The leaf RDN name (e.g. "Accounts" from "OU=Accounts,OU=Users,..."), with backslash escapes stripped.
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// The CN/OU parts of the distinguished name (e.g. "OU=Accounts,OU=Users"), with backslash escapes stripped.
            /// </summary>
            public string Path { get; set; }
        }

        /// <summary>
        /// Per-run cache of discovered containers, keyed by domain + sessionId.
        /// </summary>
        private static readonly Dictionary<string, List<ContainerInfo>> runCache
            = new Dictionary<string, List<ContainerInfo>>();

        private static readonly object runCacheLock = new object();

        /// <summary>
        /// Finds all containers in the domain.
        /// </summary>
        /// <param name="targetInfo">Target details.</param>
        /// <returns>List of containers.</returns>
        public static List<ContainerInfo> GetContainers(TargetInfo targetInfo)
        {
            return GetContainers(targetInfo, targetInfo.UseGC);
        }

        /// <summary>
        /// Finds all containers in the domain.
        /// </summary>
        /// <param name="targetInfo">Target details.</param>
        /// <param name="useGc">Query the global catalog.</param>
        /// <returns>List of containers.</returns>
        public static List<ContainerInfo> GetContainers(TargetInfo targetInfo, bool useGc)
        {
            var searchRoot = DomainHelper.CreateSearchRoot(targetInfo, useGc);
            var request = new DirectorySearcher(searchRoot)
            {
                PageSize = 1001,
                Filter = "(|(objectClass=organizationalUnit)(objectClass=container))",
                SearchScope = SearchScope.Subtree
            };
            request.PropertiesToLoad.Add("distinguishedName");

            using (request)
            using (SearchResultCollection results = request.FindAll())
            {
                List<ContainerInfo> containers = new List<ContainerInfo>();

                foreach (SearchResult result in results)
                {
                    // Results without a distinguishedName value are skipped and never reach the
                    // list.
                    if (result.Properties["distinguishedName"].Count > 0)
                    {
                        string distinguishedName = result.Properties["distinguishedName"][0].ToString();
                        containers.Add(FromDistinguishedName(distinguishedName, result.Path));
                    }
                }

                return containers;
            }
        }

        /// <summary>
        /// The discovered-container list shared within a run (identified by the session id).
        /// Containers are discovered once per session, without the global catalog; the cache is
        /// cleared once it holds 16 sessions.
        /// </summary>
        /// <param name="targetInfo">Target details.</param>
        /// <param name="sessionId">Session id identifying the run.</param>
        /// <returns>Container list for the run, discovered once per session.</returns>
        public static List<ContainerInfo> GetContainersForRun(TargetInfo targetInfo, int sessionId)
        {
            // The key joins domain and session, so the same session id against another domain gets
            // its own list.
            string key = $"{targetInfo.Domain}|{sessionId}";

            // Discovery runs inside the lock, so concurrent callers for the same run wait for a
            // single search instead of each querying the directory.
            lock (runCacheLock)
            {
                if (runCache.TryGetValue(key, out List<ContainerInfo> cached))
                {
                    // The cached list instance itself is returned, so all callers in a run share
                    // it and changes by one are seen by all.
                    return cached;
                }

                // When a new session arrives and 16 are already cached, every entry is dropped,
                // including sessions still in progress; those runs rediscover their containers on
                // the next call and get a new list instance.
                if (runCache.Count >= 16)
                {
                    runCache.Clear();
                }

                // The run cache always queries without the global catalog, whatever UseGC says.
                List<ContainerInfo> containers = GetContainers(targetInfo, useGc: false);
                runCache[key] = containers;
                return containers;
            }
        }

        /// <summary>
        /// Returns the discovered container whose Path matches the mapped path, or null when no
        /// discovered container matches.
        /// </summary>
        /// <param name="containers">The discovered containers.</param>
        /// <param name="mappedPath">Container path derived from mapping.</param>
        /// <returns>Matching container, or null.</returns>
        public static ContainerInfo ResolveContainer(IEnumerable<ContainerInfo> containers, string mappedPath)
        {
            // A null container list or empty path means no match, not an error.
            if (containers == null || string.IsNullOrEmpty(mappedPath))
                return null;

            // Paths compare exactly but case-insensitively, as directories compare DNs, so the mapped
            // path must match the escape-stripped CN/OU path ("OU=" or "ou="); on duplicates
            // the first discovered container wins.
            return containers.FirstOrDefault(c => string.Equals(c.Path, mappedPath, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Binds (connects) to the given container with the target's credentials.
        /// </summary>
        /// <param name="targetInfo">Target details.</param>
        /// <param name="container">Container to bind to.</param>
        /// <returns>Object bound to the container.</returns>
        public static DirectoryEntry BindContainer(TargetInfo targetInfo, ContainerInfo container)
        {
            // A null container gives a null entry, so a ResolveContainer miss passes straight
            // through.
            if (container == null)
                return null;

            // With UseSSL the bind asks for secure, encrypted authentication; otherwise the
            // constructor's default authentication applies.
            if (targetInfo.UseSSL)
                return new DirectoryEntry(container.AdsPath, targetInfo.UserName, targetInfo.Password, AuthenticationTypes.Secure | AuthenticationTypes.Encryption);
            else
                return new DirectoryEntry(container.AdsPath, targetInfo.UserName, targetInfo.Password);
        }

        /// <summary>
        /// Converts the distinguished name of an object to its CN/OU path.
        /// e.g.
        /// OU=Accounts,OU=Users
        /// </summary>
        /// <param name="distinguishedName">Distinguished name.</param>
        /// <returns>OU Path</returns>
        public static string GetOUPathFromDistinguishedName(string distinguishedName)
        {
            var containsIndex =
                from r in SplitDistinguishedName(distinguishedName)
                where r.StartsWith("CN=", StringComparison.OrdinalIgnoreCase) ||
                r.StartsWith("OU=", StringComparison.OrdinalIgnoreCase)
                select r;

            // Backslash escapes are stripped only after joining, so an escaped comma inside a
            // value is indistinguishable from a separator in the result.
            return Helpers.ExpressionHelper.StripEscapeBackslashes(String.Join(@",", containsIndex));
        }

        /// <summary>
        /// Builds the container path of a directory entry by walking up its container parents.
        /// e.g.
        /// OU=Accounts,OU=Users
        /// </summary>
        /// <param name="directoryEntry">Directory entry.</param>
        /// <param name="ou">Path parts collected so far.</param>
        /// <returns>OU Path</returns>
        public static string GetOUPath(DirectoryEntry directoryEntry, List<string> ou = null)
        {
            if (ou == null)
            {
                ou = new List<string>();
            }

            try
            {
                // Only container and organizationalUnit entries add their Name, which keeps the
                // RDN prefix, e.g. "OU=Accounts".
                if ((directoryEntry.SchemaClassName == "container" || directoryEntry.SchemaClassName == "organizationalUnit"))
                    ou.Add(directoryEntry.Name);

                // The walk stops at the first parent that is neither, such as the domain object,
                // so DC parts never enter the path.
                if (directoryEntry.Parent.SchemaClassName == "container" || directoryEntry.Parent.SchemaClassName == "organizationalUnit")
                    GetOUPath(directoryEntry.Parent, ou);

                return String.Join(",", ou);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the parent of the given distinguished name, or null if the name has no parent.
        /// e.g. OU=Accounts,OU=Users,DC=test,DC=local becomes
        /// OU=Users,DC=test,DC=local; DC=local becomes null
        /// </summary>
        /// <param name="distinguishedName">Distinguished name.</param>
        /// <returns>Parent distinguished name, or null</returns>
        public static string GetParentDistinguishedName(string distinguishedName)
        {
            List<string> parts = SplitDistinguishedName(distinguishedName);

            // A single part, such as "DC=local", has no parent; null and empty input also give
            // null.
            if (parts.Count <= 1)
                return null;

            return String.Join(",", parts.Skip(1));
        }

        /// <summary>
        /// Splits a distinguished name into its RDN parts while honoring backslash escapes, so an
        /// escaped comma inside an RDN value does not split the value. Escapes are kept in the parts.
        /// </summary>
        /// <param name="distinguishedName">Distinguished name.</param>
        /// <returns>RDN parts</returns>
        public static List<string> SplitDistinguishedName(string distinguishedName)
        {
            List<string> parts = new List<string>();

            if (string.IsNullOrEmpty(distinguishedName))
                return parts;

            StringBuilder current = new StringBuilder();
            bool escaped = false;

            for (int i = 0; i < distinguishedName.Length; i++)
            {
                char character = distinguishedName[i];

                // The character after a backslash is taken literally, so "OU=A\,B,DC=x" gives
                // "OU=A\,B" and "DC=x" rather than three parts.
                if (escaped)
                {
                    current.Append(character);
                    escaped = false;
                    continue;
                }

                if (character == '\\')
                {
                    current.Append(character);
                    escaped = true;
                    continue;
                }

                if (character == ',')
                {
                    parts.Add(current.ToString());
                    current.Clear();
                    continue;
                }

                current.Append(character);
            }

            // An empty trailing part is not added, so "OU=A," yields one part; empty parts between
            // commas, as in "OU=A,,DC=x", are kept.
            if (current.Length > 0)
                parts.Add(current.ToString());

            return parts;
        }

        private static ContainerInfo FromDistinguishedName(string distinguishedName, string adsPath)
        {
            // Only CN and OU parts count; DC parts are left out, so
            // "OU=Accounts,OU=Users,DC=test,DC=local" gives the path "OU=Accounts,OU=Users".
            var containsIndex = (from r in SplitDistinguishedName(distinguishedName)
                where r.StartsWith("CN=", StringComparison.OrdinalIgnoreCase) ||
                r.StartsWith("OU=", StringComparison.OrdinalIgnoreCase)
                                 select r).ToList();

            string name = null;

            // The first CN/OU part is the leaf because distinguished names list the object first
            // and its parents after it.
            if (containsIndex.Count > 0)
            {
                int index = containsIndex[0].IndexOf('=');
                // Name stays null for a leading part with no value, such as "CN=" or one with "="
                // first.
                if (index > 0 && index < (containsIndex[0].Length - 1))
                {
                    name = containsIndex[0].Substring(index + 1);
                }
            }

            return new ContainerInfo()
            {
                DistinguishedName = distinguishedName,
                AdsPath = adsPath,
                Name = Helpers.ExpressionHelper.StripEscapeBackslashes(name),
                Path = Helpers.ExpressionHelper.StripEscapeBackslashes(String.Join(",", containsIndex))
            };
        }
    }
}
