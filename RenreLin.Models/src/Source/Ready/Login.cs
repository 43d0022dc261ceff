namespace RenreLin.Models.Source.Ready
{
    /// <summary>
    /// Target API login response
    /// </summary>
    public class Login
    {
        /// <summary>
        /// Target API bearer token
        /// </summary>
        public string token { get; set; }

        /// <summary>
        /// Target API Time to Live
        /// </summary>
        public int ttl { get; set; }

        /// <summary>
        /// Target API Time to Live units
        /// </summary>
        public string units { get; set; }
    }
}
