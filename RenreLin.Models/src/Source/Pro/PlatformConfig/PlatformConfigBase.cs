/*
 * Dynamic property bag. Member reads and writes on a dynamic reference fall through to a private
 * dictionary, but only for names that no declared member (Class, KeyValue, EntityType) already
 * matches.
 */
using System.Collections.Generic;
using System.Dynamic;

namespace RenreLin.Models.Source.Pro.PlatformConfig
{
    public class PlatformConfigBase : DynamicObject
    {
        private readonly Dictionary<string, object> _dictionary = new Dictionary<string, object>();
        public string Class { get; set; }
        public string KeyValue { get; set; }
        public EntityTypes EntityType { get; set; }

        public override bool TryGetMember(GetMemberBinder binder,
            out object result)
        {
            // An unset name returns false, which makes the runtime binder throw on a dynamic read.
            return _dictionary.TryGetValue(binder.Name, out result);
        }

        public override bool TrySetMember(SetMemberBinder binder,
            object value)
        {
            // Setting an existing name overwrites its value, and every setter call reports
            // success.
            AddProperty(binder.Name, value);
            return true;
        }

        public void AddProperty(string name, object value)
        {
            _dictionary[name] = value;
        }

        public void SetKeyValue(string keyValue)
        {
            KeyValue = keyValue;
        }
    }
}
