/*
 * Finds, describes and binds to Active Directory objects through System.DirectoryServices.
 * GetDirectoryEntry looks for the container or organizational unit whose comma-joined chain of
 * names matches a mapped path. It checks containers named Users first, then every organizational
 * unit, and builds each chain with GetOUPath, which walks parent links. GetContainer and
 * GetDomainNamingContext parse an entry's distinguishedName with the CPI DN parser and keep only
 * CN or OU components. GetTopDirectoryEntry climbs to the domainDNS object. CreateSearchRoot
 * builds the bind entry from TargetInfo over LDAP or the global catalog, and DomainFqdnFromDn
 * turns DC components into a dotted domain name.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using CPI.DirectoryServices;
using System.Linq;
using System.Collections;
using System.Security.Principal;
using RenreLin.Helpers;
using RenreLin.Models.Target;
using RenreLin.Models.Target.AD;
using RenreLin.Logging;

namespace RenreLin.ADService
{
    public static class DomainHelper
    {
        /// <summary>
        /// Returns the first entry whose name chain equals path, or null. The path has the form
        /// GetOUPath produces: for OU=Staff,OU=Sales,DC=x,DC=y that is "OU=Staff,OU=Sales". Any
        /// exception is logged as a process error and thrown again.
        /// </summary>
        public static DirectoryEntry GetDirectoryEntry(TargetInfo targetInfo, DirectoryEntry directoryEntry, string path, string employeeId, Logger Logger)
        {
            try
            {
                DirectorySearcher search = new DirectorySearcher(directoryEntry);
                // A nonzero PageSize makes the searcher request paged results, so large
                // directories are read past the server's per-query limit.
                search.PageSize = 1001;
                search.Filter = "(&(objectClass=container)(name=Users))";
                search.SearchScope = SearchScope.Subtree;
                search.PropertiesToLoad.Add("distinguishedName");

                using (SearchResultCollection containers = search.FindAll())
                {
                    foreach (SearchResult res in containers)
                    {
                        DirectoryEntry container = res.GetDirectoryEntry();
                        // The prefix test uses the already-loaded distinguishedName and is cheap,
                        // but it is not enough by itself: "OU=Staff,OU=Sales2,..." also starts
                        // with "OU=Staff,OU=Sales". So the parent walk in GetOUPath decides
                        // equality.
                        if (res.Properties["distinguishedName"][0].ToString().StartsWith(path, StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.Equals(GetOUPath(container).StripEscapeBackslashes(), path, StringComparison.OrdinalIgnoreCase))
                            {
                                // The counter is fixed at 0 in the Users-container pass; the
                                // organizational-unit pass numbers its candidates from 1.
                                Logger.EmployeeLogVerbose(employeeId, "0 - Container " + container.Path.StripEscapeBackslashes() + " matches the mapped value and will be used.");
                                return container;
                            }
                            else
                            {
                                Logger.EmployeeLogVerbose(employeeId, "0 - Container " + container.Path.StripEscapeBackslashes() + " does not match the mapped value.");
                            }
                        }
                        else
                        {
                            Logger.EmployeeLogVerbose(employeeId, "0 - Container " + container.Path.StripEscapeBackslashes() + " does not match the mapped value.");
                        }
                    }
                }
                
                // Reached only when no Users container matched. This pass considers every
                // organizational unit under the search root.
                DirectorySearcher searchOUs = new DirectorySearcher(directoryEntry);
                searchOUs.PageSize = 1001;
                searchOUs.Filter = "(|(objectClass=organizationalUnit))";
                searchOUs.SearchScope = SearchScope.Subtree;
                searchOUs.PropertiesToLoad.Add("distinguishedName");
                using (SearchResultCollection ous = searchOUs.FindAll())
                {
                    int count = 0;
                    foreach (SearchResult res in ous)
                    {
                        DirectoryEntry ou = res.GetDirectoryEntry();
                        string ouDN = res.Properties["distinguishedName"][0].ToString();
                        count++;
                        // Doubled backslashes are collapsed and escapes stripped on both sides, so
                        // a DN holding escaped characters compares equal to the plain mapped path.
                        if (ouDN.Replace("\\\\","\\").StripEscapeBackslashes().StartsWith(path, StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.Equals(GetOUPath(ou).StripEscapeBackslashes().Replace("\\\\", "\\").StripEscapeBackslashes(), path.StripEscapeBackslashes(), StringComparison.OrdinalIgnoreCase))
                            {
                                Logger.EmployeeLogVerbose(employeeId, $"{count} - Container {ou.Path.StripEscapeBackslashes()} matches the mapped value and will be used.");
                                return ou;
                            }
                            else
                            {
                                Logger.EmployeeLogVerbose(employeeId, $"{count} - Container {ou.Path.StripEscapeBackslashes()} does not match the mapped value.");
                            }
                        }
                        else
                        {
                            Logger.EmployeeLogVerbose(employeeId, $"{count} - Container {ou.Path.StripEscapeBackslashes()} does not match the mapped value.");
                        }
                    }
                }

                // Neither pass produced an exact match.
                return null;
            }
            catch (Exception ex)
            {
                Logger.ProcessLogError("An error occurred while trying to locate the mapped container", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Name is the value of the first CN or OU component, and Path joins those components. For
        /// CN=Users,DC=corp,DC=local, Name is "Users" and Path holds only the CN=Users component,
        /// because DC parts are dropped. RootPath keeps the ADsPath used to bind.
        /// </summary>
        public static Container GetContainer(DirectoryEntry directoryEntry)
        {
            // Loaded by name: a directory may keep distinguishedName out of a plain read (slapd does).
            directoryEntry.RefreshCache(new[] { "distinguishedName" });
            DN dn = new DN(directoryEntry.Properties["distinguishedName"].Value.ToString());
            List<string> paths = new List<string>();
            List<string> ns = new List<string>();
            foreach (RDN rdn in dn.RDNs)
            {
                if (rdn.Components[0].ComponentType == "CN" || rdn.Components[0].ComponentType == "OU")
                {
                    paths.Add(rdn.Components[0].ToString());
                    ns.Add(rdn.Components[0].ComponentValue);
                }
            }

            string path = string.Join(",", paths);
            return new Container()
            {
                Name = ns.FirstOrDefault(),
                Path = path,
                RootPath = directoryEntry.Path
            };
        }

        /// <summary>
        /// Returns the entry's CN or OU components joined by commas, keeping only one of the two
        /// types. For a user the type follows the parent's class, and the user's own first
        /// component is skipped. For CN=u1,OU=Staff,OU=Sales,DC=x under an organizational unit, the
        /// result is the OU=Staff and OU=Sales components.
        /// </summary>
        public static string GetDomainNamingContext(DirectoryEntry directoryEntry)
        {
            try
            {
                DN dn = new DN(directoryEntry.Properties["distinguishedName"].Value.ToString());
                string ouType = "OU";
                if (directoryEntry.SchemaClassName == "user")
                {
                    if (directoryEntry.Parent.SchemaClassName == "container")
                        ouType = "CN";
                    else
	                    ouType = "OU";
                }
                else if (directoryEntry.SchemaClassName == "container")
                {
                    ouType = "CN";
                }
                else
                {
                    ouType = "OU";
                }

                List<string> paths = new List<string>();
                if (directoryEntry.SchemaClassName == "user")
                {
                    // Starting at 1 skips the user's own CN, which would otherwise match when
                    // ouType is CN.
                    for (int i = 1; i < dn.RDNs.Count; i++)
                    {
                        var rdn = dn.RDNs[i];
                        if (rdn.Components[0].ComponentType == ouType)
                        {
                            paths.Add(rdn.Components[0].ToString());
                        }
                    }
                }
                else
                {
                    foreach (RDN rdn in dn.RDNs)
                    {
                        if (rdn.Components[0].ComponentType == ouType)
                        {
                            paths.Add(rdn.Components[0].ToString());
                        }
                    }
                }

                return string.Join(",", paths);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Recursively collects the Name of the entry and of each ancestor that is a container or
        /// organizational unit, child first. The shared list is filled as the calls descend. Any
        /// exception, such as failing to read a parent, yields "" instead of a partial path.
        /// </summary>
        public static string GetOUPath(DirectoryEntry directoryEntry, List<string> ou = null)
        {
            if (ou == null)
                ou = new List<string>();
            try
            {
                if (directoryEntry.SchemaClassName == "container" || directoryEntry.SchemaClassName == "organizationalUnit")
                {
                    // A user or other leaf adds nothing here, so its chain starts at its parent.
                    ou.Add(directoryEntry.Name);
                }

                // The walk stops at the first ancestor of another class, such as the domainDNS
                // root.
                if (directoryEntry.Parent.SchemaClassName == "container" || directoryEntry.Parent.SchemaClassName == "organizationalUnit")
                {
                    GetOUPath(directoryEntry.Parent, ou);
                }
                return string.Join(",", ou);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Climbs Parent links until an entry lists domainDNS among its objectClass values. If
        /// reading an entry or its parent throws, the entry at that level is returned instead.
        /// </summary>
        public static DirectoryEntry GetTopDirectoryEntry(DirectoryEntry directoryEntry)
        {
            try
            {
                foreach (var val in directoryEntry.Properties["objectClass"])
                {
                    if (val != null && val.ToString() == "domainDNS")
                    {
                        return directoryEntry;
                    }
                }
                return GetTopDirectoryEntry(directoryEntry.Parent);
            }
            catch (Exception)
            {
                return directoryEntry;
            }
        }

        public static ArrayList AttributeValuesMultiString(string attributeName, string objectDn, ArrayList valuesCollection, bool recursive)
        {

            DirectoryEntry ent = new DirectoryEntry(objectDn);
            IEnumerator objEnumerator = ent.Properties[attributeName].GetEnumerator();
            while (objEnumerator.MoveNext())
            {
                if (objEnumerator.Current != null && !valuesCollection.Contains(objEnumerator.Current.ToString()))
                {
                    valuesCollection.Add(objEnumerator.Current.ToString());
                    if (recursive)
                    {
                        AttributeValuesMultiString(attributeName, "LDAP://" + objEnumerator.Current, valuesCollection, true);
                    }
                }
            }

            ent.Close();
            ent.Dispose();
            return valuesCollection;
        }

        public static DirectoryEntry CreateSearchRoot(TargetInfo t, bool useGc)
        {
            if (useGc == false)
            {
                if (t.UseSSL)
                {
                    return new DirectoryEntry(t.Domain, t.UserName, t.Password, AuthenticationTypes.Secure | AuthenticationTypes.Encryption);
                }
                else
                {
                    return new DirectoryEntry(t.Domain, t.UserName, t.Password);
                }
            }
            else
            {
                if (t.UseGC && t.SetGC)
                {
                    return new DirectoryEntry(t.GCDomain, t.GCUserName, t.GCPassword);
                }
                else
                {
                    return new DirectoryEntry(t.Domain.Replace("LDAP", "GC"), t.UserName, t.Password);
                }
            }
        }

        /// <summary>
        /// Keeps only DC= parts, in order, and joins them with dots. For example
        /// CN=g,OU=x,DC=corp,DC=local gives "corp.local", and a DN without DC parts gives "".
        /// </summary>
        public static string DomainFqdnFromDn(string distinguishedName)
        {
            var naming = distinguishedName.Split(',').Select(x => x.Trim()).Where(x => x.StartsWith("DC=", StringComparison.OrdinalIgnoreCase)).Select(x => x.Substring(3)); // get the "DC=" values from the dn and skip the "DC=" prefix
            return string.Join(".", naming);
        }
    }
}
