// Stand-in for CPI.DirectoryServices (not served): RDN, one relative distinguished name of a DN.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CPI.DirectoryServices
{
    /// <summary>
    /// One relative distinguished name: usually one type and value, several when joined with '+'.
    /// </summary>
    public class RDN
    {
        /// <summary>
        /// The type and value pairs of this RDN, in the order written.
        /// </summary>
        public ReadOnlyCollection<RDNComponent> Components { get; }

        internal RDN(IList<RDNComponent> components)
        {
            Components = new ReadOnlyCollection<RDNComponent>(components);
        }

        /// <summary>
        /// The RDN in RFC 4514 form, e.g. "OU=Staff" or "CN=a+UID=b".
        /// </summary>
        public override string ToString()
        {
            return string.Join("+", Components);
        }
    }
}
