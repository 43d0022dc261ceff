namespace RenreLin.Models.Target
{
    public enum AttributeTypes
    {
        /// <summary>
        /// Values are implicit, so Rule is 0 and the default. Inserting or reordering members
        /// shifts any stored numeric value.
        /// </summary>
        Rule,
        Field,
        FieldLogic,
        Group,
        // The Entra writer names the mapped user properties Property; they are the Field mappings.
        Property = Field
    }

    public enum GroupType
    {
        /// <summary>
        /// Standard is 0, so default(GroupType) is Standard.
        /// </summary>
        Standard,
        Custom,
        Acl,
        Group,
        SpecialDistribution,
        Entra
    }
}
