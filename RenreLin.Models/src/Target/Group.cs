namespace RenreLin.Models.Target
{
    /// <summary>
    /// A directory group, and for a user's Groups entry whether the user is (to be) a member.
    /// </summary>
    public class Group
    {
        public string GroupId { get; set; }
        public byte[] GroupIdBytes { get; set; }
        public string Name { get; set; }
        public string DistinguishedName { get; set; }
        public GroupType Type { get; set; }
        public bool? IsMember { get; set; }
        /// <summary>
        /// The starting GroupAddOnly of a new group mapping: members are only added, never removed.
        /// </summary>
        public bool AddOnly { get; set; }
    }
}
