using System.Collections.Generic;
using System.DirectoryServices;

namespace RenreLin.Admin.AD
{
    /// <summary>
    /// A directory container with the containers and organizational units below it, read
    /// recursively when built.
    /// </summary>
    public class ADTree
    {
        /// <summary>
        /// The container this tree starts at.
        /// </summary>
        public DirectoryEntry RootContainer { get; }

        /// <summary>
        /// One tree per container directly below RootContainer.
        /// </summary>
        public List<ADTree> ChildContainers { get; } = new List<ADTree>();

        public ADTree(DirectoryEntry rootContainer)
        {
            RootContainer = rootContainer;
            using (var searcher = new DirectorySearcher(rootContainer, "(|(objectClass=organizationalUnit)(objectClass=container))"))
            {
                searcher.SearchScope = SearchScope.OneLevel;
                using (SearchResultCollection results = searcher.FindAll())
                {
                    foreach (SearchResult result in results)
                    {
                        ChildContainers.Add(new ADTree(result.GetDirectoryEntry()));
                    }
                }
            }
        }
    }
}
