// Stand-in for CPI.DirectoryServices (not served): RDNComponent, one attribute type and value of an RDN.
using System.Text;

namespace CPI.DirectoryServices
{
    /// <summary>
    /// One attribute type and value of an RDN.
    /// </summary>
    public class RDNComponent
    {
        /// <summary>
        /// The attribute type in upper case (types are case-insensitive), e.g. "CN", "OU", "DC".
        /// </summary>
        public string ComponentType { get; }

        /// <summary>
        /// The value with its escapes resolved, e.g. "Doe, Jane" for CN=Doe\, Jane.
        /// </summary>
        public string ComponentValue { get; }

        private readonly bool isHexString;

        internal RDNComponent(string componentType, string componentValue, bool isHexString = false)
        {
            ComponentType = componentType.ToUpperInvariant();
            ComponentValue = componentValue;
            this.isHexString = isHexString;
        }

        /// <summary>
        /// "TYPE=value" with the value escaped as RFC 4514 requires, e.g. "CN=Doe\, Jane".
        /// </summary>
        public override string ToString()
        {
            if (isHexString)
            {
                return ComponentType + "=" + ComponentValue;
            }

            var value = new StringBuilder();
            for (int i = 0; i < ComponentValue.Length; i++)
            {
                char c = ComponentValue[i];
                if ("\"+,;<>\\=".IndexOf(c) >= 0 || (c == ' ' && (i == 0 || i == ComponentValue.Length - 1)) || (c == '#' && i == 0))
                {
                    value.Append('\\');
                }
                else if (c == '\0')
                {
                    value.Append("\\00");
                    continue;
                }
                value.Append(c);
            }
            return ComponentType + "=" + value;
        }
    }
}
