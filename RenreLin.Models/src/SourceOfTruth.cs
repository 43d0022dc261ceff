namespace RenreLin.Models
{
    /// <summary>
    /// Values of Mapping.SourceOfTruth: No (0) keeps TALMENEX as the source, Yes (1) makes the
    /// directory the source of truth for the mapped value.
    /// </summary>
    public enum SourceOfTruthMappings
    {
        No,
        Yes
    }

    /// <summary>
    /// Mapping.SourceOfTruth as the int it is stored as.
    /// </summary>
    public static class SourceOfTruthTypes
    {
        public const int Source = (int)SourceOfTruthMappings.No;
        public const int Target = (int)SourceOfTruthMappings.Yes;
    }
}
