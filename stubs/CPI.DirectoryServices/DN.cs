// Stand-in for CPI.DirectoryServices (not served): DN, the distinguished-name parser DomainHelper uses. It parses
// the string form of RFC 4514 (with the RFC 2253 leniencies AD writes: spaces around separators, ';' between RDNs).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace CPI.DirectoryServices
{
    /// <summary>
    /// A distinguished name split into its relative distinguished names, leaf first.
    /// </summary>
    public class DN
    {
        /// <summary>
        /// The RDNs in the order they are written: "CN=a,OU=b,DC=c" gives CN=a, OU=b, DC=c.
        /// </summary>
        public ReadOnlyCollection<RDN> RDNs { get; }

        /// <summary>
        /// Parses a DN; throws ArgumentException when the text is not a valid DN. An empty text is
        /// the empty DN, with no RDNs.
        /// </summary>
        public DN(string dn)
        {
            if (dn == null)
            {
                throw new ArgumentNullException(nameof(dn));
            }

            var rdns = new List<RDN>();
            int i = 0;
            SkipSpaces(dn, ref i);
            while (i < dn.Length)
            {
                var components = new List<RDNComponent>();
                while (true)
                {
                    components.Add(ParseComponent(dn, ref i));
                    SkipSpaces(dn, ref i);
                    if (i < dn.Length && dn[i] == '+')
                    {
                        i++;
                        continue;
                    }
                    break;
                }
                rdns.Add(new RDN(components));

                if (i < dn.Length)
                {
                    if (dn[i] != ',' && dn[i] != ';')
                    {
                        throw new ArgumentException($"Invalid DN '{dn}': separator expected at position {i}.");
                    }
                    i++;
                    SkipSpaces(dn, ref i);
                    if (i == dn.Length)
                    {
                        throw new ArgumentException($"Invalid DN '{dn}': it ends with a separator.");
                    }
                }
            }
            RDNs = new ReadOnlyCollection<RDN>(rdns);
        }

        /// <summary>
        /// The DN in RFC 4514 form, e.g. "CN=Jane Doe,OU=Staff,DC=example,DC=com".
        /// </summary>
        public override string ToString()
        {
            return string.Join(",", RDNs);
        }

        private static void SkipSpaces(string s, ref int i)
        {
            while (i < s.Length && s[i] == ' ')
            {
                i++;
            }
        }

        private static RDNComponent ParseComponent(string s, ref int i)
        {
            // attributeType: a name (letter, then letters, digits, hyphens) or a dotted OID.
            int start = i;
            while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '-' || s[i] == '.'))
            {
                i++;
            }
            string type = s.Substring(start, i - start);
            SkipSpaces(s, ref i);
            if (type.Length == 0 || i >= s.Length || s[i] != '=')
            {
                throw new ArgumentException($"Invalid DN '{s}': attribute type and '=' expected at position {start}.");
            }
            i++;
            SkipSpaces(s, ref i);

            // "#" followed by hex digits is the BER encoding of the value; it is kept as written.
            if (i < s.Length && s[i] == '#')
            {
                start = i++;
                while (i < s.Length && Uri.IsHexDigit(s[i]))
                {
                    i++;
                }
                return new RDNComponent(type, s.Substring(start, i - start), true);
            }

            // A string value: "\" escapes a special character or gives one byte as two hex digits
            // (bytes in a row form UTF-8); an unescaped ',', ';' or '+' ends the value, and unescaped
            // trailing spaces are not part of it.
            var value = new StringBuilder();
            var bytes = new List<byte>();
            int keep = 0;
            while (i < s.Length && s[i] != ',' && s[i] != ';' && s[i] != '+')
            {
                if (s[i] == '\\')
                {
                    if (IsHexPair(s, i + 1))
                    {
                        bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
                        i += 3;
                        continue;
                    }
                    if (i + 1 >= s.Length)
                    {
                        throw new ArgumentException($"Invalid DN '{s}': it ends with '\\'.");
                    }
                    FlushBytes(bytes, value);
                    value.Append(s[i + 1]);
                    i += 2;
                    keep = value.Length;
                    continue;
                }
                FlushBytes(bytes, value);
                value.Append(s[i]);
                if (s[i] != ' ')
                {
                    keep = value.Length;
                }
                i++;
            }
            if (bytes.Count > 0)
            {
                FlushBytes(bytes, value);
                keep = value.Length;
            }
            return new RDNComponent(type, value.ToString(0, keep));
        }

        private static bool IsHexPair(string s, int i)
        {
            return i + 1 < s.Length && Uri.IsHexDigit(s[i]) && Uri.IsHexDigit(s[i + 1]);
        }

        private static void FlushBytes(List<byte> bytes, StringBuilder value)
        {
            if (bytes.Count > 0)
            {
                value.Append(Encoding.UTF8.GetString(bytes.ToArray()));
                bytes.Clear();
            }
        }
    }
}
