using System;
using System.Collections.Generic;
using System.Dynamic;

namespace RenreLin.Models.Target.Entra
{
    /// <summary>
    /// Represents a loaded Entra Custom Security Attribute Set with its (sparse) attribute values.
    /// Values are exposed as dynamic members.
    /// </summary>
    public class CustomSecurityAttributeSet : DynamicObject
    {
        public string Name { get; private set; }

        /// <summary>
        /// Keys ignore case, so "Dept" and "dept" name one attribute, and dynamic access finds a
        /// value whatever casing the caller uses.
        /// </summary>
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public CustomSecurityAttributeSet(string name)
        {
            Name = name;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // Always reports success, so reading an attribute the user has no value for yields
            // null instead of throwing a binder exception.
            _values.TryGetValue(binder.Name, out result);
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return _values.Keys;
        }

        /// <summary>
        /// Returns the value of an attribute, or null if it is not present for the user.
        /// </summary>
        public object GetValue(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return null;
            _values.TryGetValue(name, out var value);
            return value;
        }

        public void AddValue(string name, object value)
        {
            if (string.IsNullOrWhiteSpace(name)) return;
            // Overwrites any value already stored under the name; blank or whitespace names are
            // dropped silently.
            _values[name] = value;
        }

        /// <summary>
        /// Indicates whether the user has a value for the attribute.
        /// </summary>
        public bool Has(string name)
        {
            // A key stored with a null value still counts as present here, though GetValue returns
            // null for it too.
            if (string.IsNullOrWhiteSpace(name)) return false;
            return _values.ContainsKey(name);
        }

        public int Count => _values.Count;

        public override string ToString()
        {
            return Name;
        }
    }
}
