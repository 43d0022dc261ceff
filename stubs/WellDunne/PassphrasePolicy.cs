// Stand-in for WellDunne's passphrase library (not served): PassphrasePolicy, the character set Employee.cs
// hands to PassphraseGenerator as the required special characters.
namespace WellDunne
{
    /// <summary>
    /// Character sets used by passphrase policies.
    /// </summary>
    public static class PassphrasePolicy
    {
        /// <summary>
        /// Special (non letter, non digit) characters; a passphrase that requires special characters gets one of these.
        /// </summary>
        public static readonly string BadChars = "!@#$%^&*()-_=+[]{};:,.?/";
    }
}
