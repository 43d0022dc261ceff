using System;

namespace RenreLin.Models.Target
{
    /// <summary>
    /// A directory user changed since the lookback date, as read for the source-of-truth pass.
    /// </summary>
    public class DeltaUser
    {
        public string UserPrincipalName { get; set; }
        public string EmployeeNumber { get; set; }
        public string EmployeeId { get; set; }
        public DateTime WhenChanged { get; set; }
    }
}
