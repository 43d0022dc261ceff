namespace RenreLin.Admin.QuickTips.Mappings
{
    /// <summary>Quick tip for a mapping whose directory value is the source of truth.</summary>
    public class SourceOfTruth : QuickTip
    {
        public SourceOfTruth() : base("Source of Truth", "When the directory is the source of truth for a field, the directory's value is written back to TALMENEX when its condition is true, instead of the TALMENEX value being written to the directory.") { }
    }
}
