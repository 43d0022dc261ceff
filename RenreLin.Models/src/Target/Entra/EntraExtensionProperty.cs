/*
 * Describes directory extension properties and holds their values per object.
 * EntraExtensionProperty carries an attribute's metadata and maps its data type through
 * ExtensionPropertyHelper. ExtensionProperties is a dynamic bag, so loaded values can be read as
 * members by name. The helper's methods are static and stateless, so they can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RenreLin.Models.Target.Entra
{
    public class EntraExtensionProperty
    {
        public string Name { get; set; }

        public string FriendlyName { get; set; }

        public string DataType { get; set; }

        public List<string> TargetObjects { get; set; }

        /// <summary>
        /// Computed on every read, so a changed DataType shows up at once; for example
        /// "LargeInteger" gives "Large Integer".
        /// </summary>
        public string CustomDataType => ExtensionPropertyHelper.ToCustomDataType(DataType);

        public override string ToString()
        {
            // Falls back only when FriendlyName is null; an empty FriendlyName is still returned.
            return FriendlyName ?? Name;
        }
    }

    public class ExtensionProperties : System.Dynamic.DynamicObject
    {
        /// <summary>
        /// Keys are case-insensitive, so "costCenter" and "CostCenter" name the same entry.
        /// </summary>
        private readonly Dictionary<string, object> _dictionary = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public override bool TryGetMember(System.Dynamic.GetMemberBinder binder, out object result)
        {
            _dictionary.TryGetValue(binder.Name, out result);

            // Always reports success, so reading an absent member yields null rather than a binder
            // exception.
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return _dictionary.Keys;
        }

        public void AddProperty(string name, object value)
        {
            if (string.IsNullOrWhiteSpace(name)) return;
            // The indexer overwrites an existing key, so with duplicate names the last value added
            // wins.
            _dictionary[name] = value;
        }

        public bool Has(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return false;
            return _dictionary.ContainsKey(name);
        }

        public int Count => _dictionary.Count;

        public override string ToString()
        {
            return "ExtensionProperties";
        }
    }

    public static class ExtensionPropertyHelper
    {
        /// <summary>
        /// Requires exactly 32 hex digits after "extension_", then an underscore and at least one
        /// further character.
        /// </summary>
        static readonly Regex ExtensionNameRegex = new Regex(
            @"^extension_[0-9a-fA-F]{32}_(?<name>.+)$",
            RegexOptions.Compiled);

        /// <summary>
        /// Gets the friendly name of an extension property.
        /// Takes the directory extension attibute name, e.g. "extension_209800491417491eb7b1271680963a90_CostCenter"
        /// and returns "CostCenter".
        /// </summary>
        public static string GetFriendlyName(string fullName)
        {
            if (string.IsNullOrWhiteSpace(fullName)) return fullName;

            var match = ExtensionNameRegex.Match(fullName);
            // Names without that pattern, such as "extension_CostCenter", come back unchanged.
            if (!match.Success) return fullName;

            return match.Groups["name"].Value;
        }

        /// <summary>
        /// Gets a value indicating whether the attribute name carries the "extension_" prefix
        /// of a directory extension.
        /// </summary>
        public static bool IsDirectoryExtension(string name)
        {
            // Checks only the prefix, so it can return true for names that GetFriendlyName leaves
            // unchanged.
            return !string.IsNullOrWhiteSpace(name) && name.StartsWith("extension_", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Maps the data type of an extension property (e.g. "String", "Integer", "Boolean", "Binary")
        /// to the data type label used for custom attributes.
        /// </summary>
        public static string ToCustomDataType(string graphDataType)
        {
            if (string.IsNullOrWhiteSpace(graphDataType)) return "String";

            // Trimming and lowercasing make " Integer " map to "Integer"; unrecognised types fall
            // through to "String".
            switch (graphDataType.Trim().ToLowerInvariant())
            {
                case "boolean":
                    return "Boolean";
                case "integer":
                    return "Integer";
                case "largeinteger":
                    return "Large Integer";
                case "datetime":
                    return "DateTime";
                case "binary":
                    return "Binary";
                case "string":
                default:
                    return "String";
            }
        }
    }
}
