/*
 * Reads groups and group membership from the directory described by a TargetInfo. GetGroups lists
 * all groups after two fixed placeholder entries and identifies each by the string form of its
 * SID. The lookup methods find one group by objectSid, distinguishedName or a caller-chosen
 * attribute, taking search roots from DomainHelper. The IsUserInGroup methods pass the found entry
 * to HasMember, which reads the member attribute in ranges. Filter values go through
 * EscapeLdapFilterValue, and SID values go through SidBytes.
 */
using RenreLin.Models.Target;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Security.Principal;
using System.Text;

namespace RenreLin.ADService
{
    public static class GroupHelper
    {
        /// <summary>
        /// Returns the two placeholders followed by every group sorted by name. On any failure it
        /// returns null rather than the placeholders.
        /// </summary>
        public static List<Group> GetGroups(TargetInfo targetInfo)
        {
            List<Group> grps = new List<Group>();
            Group ignoreGroupMappings = new Group()
            {
                GroupId = "Ignore Group Mappings",
                Name = "Ignore Group Mappings",
                DistinguishedName = "Ignore Group Mappings",
                Type = GroupType.Acl
            };
            grps.Add(ignoreGroupMappings);
            Group removeFromAllGroups = new Group()
            {
                GroupId = "Remove from All Groups",
                Name = "Remove from All Groups",
                DistinguishedName = "Remove from All Groups",
                Type = GroupType.Acl
            };
            grps.Add(removeFromAllGroups);
            try
            {
                DirectoryEntry searchRoot = DomainHelper.CreateSearchRoot(targetInfo, targetInfo.UseGC);
                // With UseGC the global catalog root is searched as is; otherwise the search
                // climbs to the domain object so the whole domain is covered.
                using (var search = new DirectorySearcher(targetInfo.UseGC ? searchRoot : DomainHelper.GetTopDirectoryEntry(searchRoot)))
                {
                    search.PageSize = 1001;
                    search.Filter = "(&(objectClass=group))";
                    search.SearchScope = SearchScope.Subtree;
                    search.PropertiesToLoad.Add("distinguishedName");
                    search.PropertiesToLoad.Add("Name");
                    search.PropertiesToLoad.Add("objectSid");
                    using (var results = search.FindAll())
                    {
                        foreach (SearchResult result in results)
                        {
                            // The binary SID, read from offset 0, becomes text of the S-1-5-...
                            // form, and that text is the GroupId.
                            string gId = new SecurityIdentifier(SidBytes(result.Properties["objectSid"][0]), 0).ToString();
                            Group newGroup = new Group()
                            {
                                GroupId = gId,
                                Name = result.Properties["Name"][0].ToString(),
                                DistinguishedName = result.Properties["distinguishedName"][0].ToString(),
                                Type = GroupType.Group
                            };
                            grps.Add(newGroup);
                        }
                    }
                }
                
            }
            catch (Exception)
            {
                return null;
            }

            // Sorted here by name (cn), after the two placeholders: Mono does not implement DirectorySearcher.Sort.
            return grps.Take(2).Concat(grps.Skip(2).OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>
        /// A non-blank groupId takes precedence and is matched against objectSid; otherwise groupDn
        /// is matched against distinguishedName. A domain hit is returned with its attributes
        /// loaded. A catalog hit is rebound and returned without refreshed attributes. Null means
        /// the group was not found, had no DC components, or an error occurred.
        /// </summary>
        public static DirectoryEntry GetGroupDirectoryEntry(TargetInfo targetInfo, string groupDn, string groupId = null)
        {
            // search by objectSid OR distinguishedName
            DirectoryEntry entry = null;
            try
            {
                var val = groupDn;
                var attr = "distinguishedName";
                if (!string.IsNullOrWhiteSpace(groupId))
                {
                    val = groupId;
                    attr = "objectSid";
                }
                
                var search = new DirectorySearcher(DomainHelper.GetTopDirectoryEntry(new DirectoryEntry(targetInfo.Domain, targetInfo.UserName, targetInfo.Password)));
                search.PageSize = 1001;
                // With groupId S-1-5-21-1-2-3-1100 the filter becomes
                // (&(objectClass=group)(objectSid=S-1-5-21-1-2-3-1100)).
                search.Filter = "(&(objectClass=group)(" + attr + "=" + EscapeLdapFilterValue(val) + "))";
                search.SearchScope = SearchScope.Subtree;
                search.PropertiesToLoad.Add("distinguishedName");
                search.PropertiesToLoad.Add("Name");
                search.PropertiesToLoad.Add("objectSid");

                var searchResult = search.FindOne();
                if (searchResult != null)
                {
                    entry = searchResult.GetDirectoryEntry();
                    // Loaded by name: a directory may keep distinguishedName out of a plain read (slapd does).
                    entry.RefreshCache(new[] { "distinguishedName", "name", "objectSid", "member" });
                    return entry;
                }
                
                // Only when the domain search found nothing and UseGC is set does the search move
                // to the global catalog. The root is chosen the same way as in CreateSearchRoot.
                if (searchResult == null && targetInfo.UseGC)
                {
                    DirectoryEntry searchRoot;
                    if (targetInfo.SetGC)
                    {
                        searchRoot = new DirectoryEntry(targetInfo.GCDomain, targetInfo.GCUserName, targetInfo.GCPassword);
                    }
                    else
                    {
                        searchRoot = new DirectoryEntry(targetInfo.Domain.Replace("LDAP", "GC"), targetInfo.UserName, targetInfo.Password);
                    }
                    
                    search = new DirectorySearcher(searchRoot);
                    search.PageSize = 1001;
                    search.Filter = "(&(objectClass=group)(" + attr + "=" + EscapeLdapFilterValue(val) + "))";
                    search.SearchScope = SearchScope.Subtree;
                    search.PropertiesToLoad.Add("distinguishedName");
                    search.PropertiesToLoad.Add("Name");
                    search.PropertiesToLoad.Add("objectSid");
                    searchResult = search.FindOne();
                }

                if (searchResult == null)
                {
                    return null;
                }

                var distinguishedName = searchResult.Properties["distinguishedName"][0].ToString();

                var dnsName = string.Join(".",
                    distinguishedName.Split(',').Select(x => x.Trim()).Where(x => x.StartsWith("DC=", StringComparison.OrdinalIgnoreCase)).Select(x => x.Substring(3))); // get the "DC=" values from the dn and skip the "DC=" prefix

                if (string.IsNullOrWhiteSpace(dnsName))
                {
                    return null;
                }

                entry = new DirectoryEntry("LDAP://" + dnsName + "/" + distinguishedName, targetInfo.UserName, targetInfo.Password);

            }
            catch (Exception)
            {
                return null;
            }

            return entry;
        }

        /// <summary>
        /// Searches only the domain, with no catalog fallback, and returns the first match
        /// unrefreshed. It returns null when nothing matches or an error occurs.
        /// </summary>
        public static DirectoryEntry GetGroupDirectoryEntryByAttribute(TargetInfo targetInfo, string attribute, string val)
        {
            DirectoryEntry entry = null;
            try
            {

                var search = new DirectorySearcher(DomainHelper.GetTopDirectoryEntry(new DirectoryEntry(targetInfo.Domain, targetInfo.UserName, targetInfo.Password)));
                search.PageSize = 1001;
                search.Filter = "(&(objectClass=group)(" + attribute + "=" + EscapeLdapFilterValue(val) + "))";
                search.SearchScope = SearchScope.Subtree;
                search.PropertiesToLoad.Add("distinguishedName");
                search.PropertiesToLoad.Add("Name");
                search.PropertiesToLoad.Add("objectSid");

                var searchResult = search.FindOne();
                if (searchResult != null)
                {
                    entry = searchResult.GetDirectoryEntry();
                }
            }
            catch (Exception)
            {
                return null;
            }

            return entry;
        }

        /// <summary>
        /// False covers three cases: not a member, group not found, and any error. The thrown
        /// exception only routes the missing group into the catch.
        /// </summary>
        public static bool IsUserInGroup(TargetInfo targetInfo, string userDn, string groupDn, string groupId)
        {
            try
            {
                // get group 
                DirectoryEntry group = GroupHelper.GetGroupDirectoryEntry(targetInfo, groupDn, groupId);

                if (group == null)
                {
                    throw new Exception("Group does not exist");
                }

                // return membership
                return HasMember(group, userDn);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsUserInGroupByAttribute(TargetInfo targetInfo, string userDn, string attribute, string value)
        {
            try
            {
                // get group 
                DirectoryEntry group = GroupHelper.GetGroupDirectoryEntryByAttribute(targetInfo, attribute, value);

                if (group == null)
                {
                    throw new Exception("Group does not exist");
                }

                // return membership
                return HasMember(group, userDn);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The binary form of an objectSid value. Mono's System.DirectoryServices hands values back as
        /// strings, so there the directory keeps the SID in its S-1-5-... form, which is converted here.
        /// </summary>
        internal static byte[] SidBytes(object objectSid)
        {
            // A byte array, the usual Windows form, is returned unchanged.
            if (objectSid is byte[] bytes)
            {
                return bytes;
            }
            var sid = new SecurityIdentifier(objectSid.ToString());
            bytes = new byte[sid.BinaryLength];
            sid.GetBinaryForm(bytes, 0);
            return bytes;
        }

        /// <summary>
        /// Reads the member attribute range by range and compares each value with userDn.
        /// </summary>
        private static bool HasMember(DirectoryEntry group, string userDn)
        {
            // low counts the values read so far. Suppose the first reply is keyed
            // member;range=0-1499 with 1500 values. Then low becomes 1500 and the next request
            // asks for member;range=1500-*. Values are compared with userDn by exact,
            // case-sensitive string equality.
            int low = 0;
            while (true)
            {
                using (var searcher = new DirectorySearcher(group, "(objectClass=*)", new[] { "member;range=" + low + "-*" }, SearchScope.Base))
                {
                    SearchResult sr = searcher.FindOne();
                    if (sr == null)
                        return false;
                    string key = sr.Properties.PropertyNames.Cast<string>().FirstOrDefault(n => n.StartsWith("member;range=", StringComparison.OrdinalIgnoreCase));
                    // No range key or an empty chunk means the member list is exhausted.
                    if (key == null || sr.Properties[key].Count == 0)
                        return false;
                    foreach (var val in sr.Properties[key])
                    {
                        if (val.ToString() == userDn)
                            return true;
                        low++;
                    }
                    // A key ending in -* marks the final chunk, so the loop stops without a match.
                    if (key.EndsWith("-*"))
                        return false;
                }
            }
        }

        /// <summary>
        /// Escapes the five characters that are special in LDAP filter values (RFC 4515), so
        /// "a*(b)" becomes a\2a\28b\29. Null or empty input is returned unchanged, and all other
        /// characters pass through.
        /// </summary>
        internal static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\5c"); break;
                    case '*': sb.Append("\\2a"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }
        
    }
}
