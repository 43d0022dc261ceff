/*
 * Holds a user's principal name, SAM account name and CN, with variants of the latter two that
 * fall back to the principal name when blank.
 */
namespace RenreLin.Models
{
    public class Identity
    {
        public string UserPrincipalName { get; set; }

        public string SAMAccountName { get; set; }
        /// <summary>
        /// A null, empty or whitespace SAMAccountName returns UserPrincipalName, which may itself
        /// be null.
        /// </summary>
        public string SAMAccountNameOrDefault
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(SAMAccountName))
                {
                    return SAMAccountName;
                }
                return UserPrincipalName;
            }
        }

        public string CN { get; set; }
        /// <summary>
        /// Same fallback rule, applied to CN.
        /// </summary>
        public string CNOrDefault
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(CN))
                {
                    return CN;
                }
                return UserPrincipalName;
            }
        }

        public Identity(string userPrincipalName, string sAMAccountName, string cn)
        {
            UserPrincipalName = userPrincipalName;
            SAMAccountName = sAMAccountName;
            CN = cn;
        }
    }
}
