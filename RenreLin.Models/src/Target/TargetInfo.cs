/*
 * Each sensitive connection value is kept only as ciphertext in an *Encrypted property. A
 * JSON-ignored plain property runs it through CryptoService on every get and set. Serialization
 * therefore writes the ciphertexts and the plain flags, while EnvironmentId and the plain-text
 * values are left out. IsValid works on the decrypted values to tell whether a directory account
 * or an Entra application is configured.
 */
using Newtonsoft.Json;

namespace RenreLin.Models.Target {

    /// <summary>
    /// Connection settings for a target directory (Active Directory or Entra ID). As in SourceInfo,
    /// sensitive values are stored only in their encrypted form; the plain-text properties are
    /// JSON-ignored wrappers that encrypt on set and decrypt on get.
    /// </summary>
    public class TargetInfo {

        /// <summary>
        /// EnvironmentId is JSON-ignored as well, so it never comes back from JSON and has to be
        /// set in code, for example by the constructor.
        /// </summary>
        [JsonIgnore]
        public int EnvironmentId { get; set; }

        [JsonIgnore]
        public string Domain {
            // A null ciphertext gives null without calling Decrypt. Any other value is decrypted
            // again on every read, and nothing is cached.
            get { return DomainEncrypted == null ? null : CryptoService.Decrypt(DomainEncrypted); }
            // The setter hands the value straight to Encrypt, with no null or blank check first.
            set { DomainEncrypted = CryptoService.Encrypt(value); }
        }
        public string DomainEncrypted { get; set; }

        [JsonIgnore]
        public string UserName {
            get { return UserNameEncrypted == null ? null : CryptoService.Decrypt(UserNameEncrypted); }
            set { UserNameEncrypted = CryptoService.Encrypt(value); }
        }
        public string UserNameEncrypted { get; set; }

        [JsonIgnore]
        public string Password {
            get { return PasswordEncrypted == null ? null : CryptoService.Decrypt(PasswordEncrypted); }
            set { PasswordEncrypted = CryptoService.Encrypt(value); }
        }
        public string PasswordEncrypted { get; set; }

        /// <summary>
        /// UseSSL, UseGC and SetGC are ordinary flags and are serialized as they are, not
        /// encrypted.
        /// </summary>
        public bool UseSSL { get; set; }

        public bool UseGC { get; set; }

        public bool SetGC { get; set; }

        /// <summary>
        /// The GC values form a second domain and credential set that uses the same encrypt-on-set
        /// pattern, and IsValid does not check them.
        /// </summary>
        [JsonIgnore]
        public string GCDomain {
            get { return GCDomainEncrypted == null ? null : CryptoService.Decrypt(GCDomainEncrypted); }
            set { GCDomainEncrypted = CryptoService.Encrypt(value); }
        }
        public string GCDomainEncrypted { get; set; }

        [JsonIgnore]
        public string GCUserName {
            get { return GCUserNameEncrypted == null ? null : CryptoService.Decrypt(GCUserNameEncrypted); }
            set { GCUserNameEncrypted = CryptoService.Encrypt(value); }
        }
        public string GCUserNameEncrypted { get; set; }

        [JsonIgnore]
        public string GCPassword {
            get { return GCPasswordEncrypted == null ? null : CryptoService.Decrypt(GCPasswordEncrypted); }
            set { GCPasswordEncrypted = CryptoService.Encrypt(value); }
        }
        public string GCPasswordEncrypted { get; set; }

        /// <summary>
        /// The three Entra values are the alternative to UserName and Password in IsValid.
        /// </summary>
        [JsonIgnore]
        public string EntraTenantID {
            get { return EntraTenantIDEncrypted == null ? null : CryptoService.Decrypt(EntraTenantIDEncrypted); }
            set { EntraTenantIDEncrypted = CryptoService.Encrypt(value); }
        }
        public string EntraTenantIDEncrypted { get; set; }

        [JsonIgnore]
        public string EntraClientID {
            get { return EntraClientIDEncrypted == null ? null : CryptoService.Decrypt(EntraClientIDEncrypted); }
            set { EntraClientIDEncrypted = CryptoService.Encrypt(value); }
        }
        public string EntraClientIDEncrypted { get; set; }

        [JsonIgnore]
        public string EntraClientSecret {
            get { return EntraClientSecretEncrypted == null ? null : CryptoService.Decrypt(EntraClientSecretEncrypted); }
            set { EntraClientSecretEncrypted = CryptoService.Encrypt(value); }
        }
        public string EntraClientSecretEncrypted { get; set; }

        /// <summary>
        /// Valid when the domain (or Graph host) is set together with either the directory account
        /// or the three Entra application values.
        /// </summary>
        [JsonIgnore]
        public bool IsValid {
            get {
                // Example: Domain set, Password blank, and all three Entra values set gives true
                // through the second branch. If EntraClientSecret is missing as well, the result
                // is false. A Domain of only spaces always fails. Each check decrypts again, so
                // one call can decrypt up to six values.
                return !string.IsNullOrWhiteSpace(Domain) &&
                    ((!string.IsNullOrWhiteSpace(UserName) && !string.IsNullOrWhiteSpace(Password)) ||
                     (!string.IsNullOrWhiteSpace(EntraTenantID) && !string.IsNullOrWhiteSpace(EntraClientID) && !string.IsNullOrWhiteSpace(EntraClientSecret)));
            }
        }

        /// <summary>
        /// Assigning through the plain properties encrypts domain, userName and password right
        /// away. The GC and Entra ciphertexts are never assigned here, so they stay null.
        /// </summary>
        public TargetInfo(int environmentId, string domain, string userName, string password, bool useSSL) {
            EnvironmentId = environmentId;
            Domain = domain;
            UserName = userName;
            Password = password;
            UseSSL = useSSL;
        }

        /// <summary>
        /// This constructor leaves every property at its default (null, false, 0), which lets
        /// Newtonsoft.Json fill the *Encrypted properties directly when it deserializes.
        /// </summary>
        public TargetInfo() {
        }
    }
}
