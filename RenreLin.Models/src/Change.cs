using System;

namespace RenreLin.Models
{
    /// <summary>
    /// This object is used the describe the changes that has occoured with an MappingTarget.UserProperty
    /// </summary>
    public class Change
    {
        /// <summary>
        /// Create a new instance of <see cref="Change"/> class
        /// </summary>
        /// <param name="mappingName">The name of the mapping resulting in a change</param>
        /// <param name="type">The entity type (currently only "user" are supported)</param>
        /// <param name="name">The Property that the change applies to</param>
        /// <param name="oldValue">The value of the property before the change</param>
        /// <param name="newValue">The value of the property after the change</param>
        /// <param name="whenChanged">The timestamp for when the change occurred</param>
        public Change(string mappingName, string type, string name, object oldValue, object newValue, DateTime whenChanged)
        {
            // Every value is stored as given with no check, so null names, a null type and null
            // old or new values are all kept.
            Mapping = mappingName;
            Type = type;
            Name = name;
            // The old and new values are kept as object, so they can hold any property type, and
            // they are compared by reference unless the caller unboxes them.
            OldValue = oldValue;
            NewValue = newValue;
            // The timestamp is stored unchanged, so its DateTimeKind is whatever the caller
            // passed.
            WhenChanged = whenChanged;
        }

        /// <summary>
        /// Gets or sets the Name of the Mapping for wich the change occurred
        /// </summary>
        public string Mapping { get; set; }

        /// <summary>
        /// Gets or sets the Type of object that the Change was applied to.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the name of the property that the change was applied to.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the new value of the property
        /// </summary>
        public object NewValue { get; set; }
        /// <summary>
        /// Gets or sets the old value of the property.
        /// </summary>
        public object OldValue { get; set; }
        /// <summary>
        /// Gets or sets the timestamp for when the change occurred
        /// </summary>
        public DateTime WhenChanged { get; set; }
    }
}
