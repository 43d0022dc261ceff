using Newtonsoft.Json;
using System.Collections.Generic;

namespace RenreLin.Models.Source.Pro
{
    /// <summary>
    /// Defines the field name and value being passed to the ProXL API
    /// </summary>
    public class FieldRow
    {
        /// <summary>
        /// Property names are lower camel case because they are serialized as is into the POST
        /// body. Renaming any of them changes the JSON the API receives.
        /// </summary>
        public string fieldName { get; set; }
        public string fieldValue { get; set; }
        public string dataType { get; set; }
    }

    /// <summary>
    /// Defines the POST body required when calling ProXL's API
    /// </summary>
    public class PlatformConfigAPI
    {
        /// <summary>
        /// Only the four lower case properties are sent. The derived keys below are marked
        /// JsonIgnore and stay out of the body.
        /// </summary>
        public IList<FieldRow> fieldRows { get; set; }
        public string className { get; set; }
        public string keyName { get; set; }
        public string keyValue { get; set; }

        /// <summary>
        /// keyValue is a colon separated key. For "1234:ABC", EmployeeId is "1234" and CompanyCode
        /// is "ABC". A null keyValue throws here, unlike the null-conditional versions on the
        /// PlatformConfig entities.
        /// </summary>
        [JsonIgnore]
        public string EmployeeId => keyValue.Split(':')[0];

        /// <summary>
        /// Needs at least one colon in keyValue. "1234" alone throws IndexOutOfRangeException.
        /// </summary>
        [JsonIgnore]
        public string CompanyCode => keyValue.Split(':')[1];

        /// <summary>
        /// JobCode, LocationCode and OrgLevelCode all read the first segment, the same as
        /// EmployeeId. Which one applies depends on className.
        /// </summary>
        [JsonIgnore]
        public string JobCode => keyValue.Split(':')[0];

        [JsonIgnore]
        public string LocationCode => keyValue.Split(':')[0];

        [JsonIgnore]
        public string OrgLevelCode => keyValue.Split(':')[0];
    }

    /// <summary>
    /// One field described by the schema: internal name, display name and data type.
    /// </summary>
    public class PlatformConfigSchema
    {
        /// <summary>
        /// Gets or sets the field's internal name (i.e. Person1User1)
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Gets o sets the field's external name (i.e. User Defined 1)
        /// </summary>
        public string displayName { get; set; }

        /// <summary>
        /// The type of data contained in the field (i.e. java.lang.String)
        /// </summary>
        public string dataType { get; set; }
    }
}
