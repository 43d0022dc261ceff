using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models
{
    /// <summary>
    /// This class represents an mapping target that one can use in the RenreLin.Models.Resolver class
    /// </summary>
    public class Field
    {
        /// <summary>
        /// Gets or sets the Entity name of the instance.
        /// </summary>
        public string Entity { get; set; }
        /// <summary>
        /// Gets or sets the ID (autonumber) for the instance.
        /// </summary>
        public int MyProperty { get; set; }
        /// <summary>
        /// Gets or sets the name of the instance.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the description of the instance.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets the display name of the instance.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the property represents a collection
        /// entities
        /// </summary>
        public bool IsContainer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if a field is required.
        /// You have to set this properly in order to builder do the right thing
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the EntityType defining the fields.
        /// </summary>
        public EntityTypes EntityType { get; set; }

        /// <summary>
        /// Gets or sets the .NET datatype of the contained values.
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// Gets the actual path to the field.
        /// </summary>
        public string Path
        {
            get
            {
                // Only source fields leave out the entity type prefix, so a source field named
                // "Email" has the path "Email" while any other field has "EntityType.Name".
                if (EntityType == EntityTypes.Source)
                {
                    // A source field with a null name yields an empty path rather than null, so
                    // callers can compare or join paths without a null check.
                    return Name ?? "";
                }
                // A null name here still gives a non-null string that ends in a dot, since
                // interpolation writes null as empty.
                return $"{EntityType}.{Name}";
            }
            
        }

        /// <summary>
        /// Gets the full path to a field relative to the entire model.
        /// </summary>
        public string FullPath
        {
            get
            {
                // Unlike Path, this always carries the entity type prefix, so it stays distinct
                // across entity types even for source fields.
                return $"{EntityType}.{Name}";
            }
        }

        /// <summary>
        /// Gets or sets the optional order priority.
        /// </summary>
        public int? Order { get; set; }



        /// <summary>
        /// Creates an <see cref="Field"/> instance.
        /// </summary>
        public Field(string entity, string field, string displayName, string description, EntityTypes entityType, bool isRequired, bool isContainer = false)
        {
            // The field argument is stored as Name, and Order and MyProperty are left at their
            // defaults, null and zero.
            Entity = entity;
            Name = field;
            DisplayName = displayName;
            Description = description;
            EntityType = entityType;
            IsRequired = isRequired;
            IsContainer = isContainer;
        }
    }
}
