/*
 * Groups one instance of each platform-config entity for a single combined view.
 */
namespace RenreLin.Models.Source.Pro.PlatformConfig
{
    public class PlatformConfig
    {
        public Person Person { get; set; }
        public Employment Employment { get; set; }
        public Employee Employee { get; set; }
        public Job Job { get; set; }
        public Location Location { get; set; }
        /// <summary>
        /// Inside this namespace, Job, Location and OrgLevel resolve to the dynamic platform-config
        /// classes, not the same-named Source.Pro models. All four org slots are typed as the base
        /// OrgLevel.
        /// </summary>
        public OrgLevel OrgLevel1 { get; set; }
        public OrgLevel OrgLevel2 { get; set; }
        public OrgLevel OrgLevel3 { get; set; }
        public OrgLevel OrgLevel4 { get; set; }
        public Address Address { get; set; }
        public InternationalEmployee InternationalEmployee { get; set; }
    }
}
