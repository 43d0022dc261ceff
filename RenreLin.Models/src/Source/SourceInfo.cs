/*
 * Holds the connection settings for a source system. The sensitive values are exposed as
 * plain-text properties that are not serialized to JSON; each one encrypts into its `...Encrypted`
 * counterpart on set and decrypts from it on get through `CryptoService`, so only the encrypted
 * strings reach JSON. A second set of properties (`Tenant`, `ClientID`, `ClientSecret`,
 * `IdentityHost`, `BuddyTALMENEXProEnvironmentID`) reuses the same storage under other names.
 * `IsValid` checks the decrypted values, and both constructors attach a default `SourceFilter`.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace RenreLin.Models.Source {

    public class SourceInfo {

        /// <summary>
        /// Marked `JsonIgnore`, so the environment id does not survive a JSON round trip and must
        /// be set again after deserializing.
        /// </summary>
        [JsonIgnore]
        public int EnvironmentId {
            get;
            set;
        }

        [JsonIgnore]
        //the encrypted fields
        public string Host {
            get {
                // A null encrypted value yields null without calling Decrypt. An empty or non-null
                // value is always passed to Decrypt.
                if (HostEncrypted == null) return null;
                return CryptoService.Decrypt(HostEncrypted);
            }
            set {
                HostEncrypted = CryptoService.Encrypt(value);
            }
        }
        /// <summary>
        /// This is the only serialized form of the host. A value assigned here directly must
        /// already be in `CryptoService`'s encrypted format, or the `Host` getter will try to
        /// decrypt plain text.
        /// </summary>
        public string HostEncrypted {
            get; set;
        }

        [JsonIgnore]
        public string UserName {
            get {
                if (UserNameEncrypted == null) return null;
                return CryptoService.Decrypt(UserNameEncrypted);
            }
            set {
                UserNameEncrypted = CryptoService.Encrypt(value);
            }
        }
        public string UserNameEncrypted {
            get; set;
        }

        [JsonIgnore]
        public string Password {
            get {
                if (PasswordEncrypted == null) return null;
                return CryptoService.Decrypt(PasswordEncrypted);
            }
            set {
                PasswordEncrypted = CryptoService.Encrypt(value);
            }
        }
        public string PasswordEncrypted {
            get; set;
        }

        [JsonIgnore]
        public bool PasswordChanged {
            get; set;
        }

        [JsonIgnore]
        public string ClientAccessKey {
            get {
                if (ClientAccessKeyEncrypted == null) return null;
                return CryptoService.Decrypt(ClientAccessKeyEncrypted);
            }
            set {
                ClientAccessKeyEncrypted = CryptoService.Encrypt(value);
            }
        }
        public string ClientAccessKeyEncrypted {
            get; set;
        }

        [JsonIgnore]
        public string UserAccessKey {
            get {
                if (UserAccessKeyEncrypted == null) return null;
                return CryptoService.Decrypt(UserAccessKeyEncrypted);
            }
            set {
                UserAccessKeyEncrypted = CryptoService.Encrypt(value);
            }
        }
        public string UserAccessKeyEncrypted {
            get; set;
        }
        
        /// <summary>
        /// Decrypts both credentials on every read and Base64-encodes the UTF-8 bytes of
        /// "user:password". For example, user "a" and password "b" give "a:b", which becomes
        /// "YTpi". If both values are null, the token still encodes ":".
        /// </summary>
        [JsonIgnore]
        public string BasicAuthToken{
            get{
                //combine the username and the password
                return Convert.ToBase64String(
                    Encoding.UTF8.GetBytes(UserName + ":" + Password));
            }
        }


        //RenreLin v2
        public int UsePaging {
            // Shares storage with `BuddyTALMENEXProEnvironmentID`, so setting either property
            // overwrites the other.
            get; set;
        }

        public bool IncludeUserDefinedFields{
            get; set;
        }

        public bool IncludePlatformConfigFields {
            get; set;
        }

        public bool IncludeAlternatePhones {
            get; set;
        }

        public bool IncludeSecondaryJobs{
            get; set;
        }
        /// <summary>
        /// Filter preferences
        /// </summary>
        public SourceFilter SourceFilter {
            get; set;
        }

        [JsonIgnore]
        //valid when the host, credentials and access keys are all set
        public bool IsValid {
            get {
                // Because of the aliases below, this check also covers `ClientID`, `ClientSecret`,
                // `Tenant` and `IdentityHost`. Each check decrypts its field once more.
                return !string.IsNullOrWhiteSpace(Host) &&
                    !string.IsNullOrWhiteSpace(UserName) &&
                    !string.IsNullOrWhiteSpace(Password) &&
                    !string.IsNullOrWhiteSpace(ClientAccessKey) &&
                    !string.IsNullOrWhiteSpace(UserAccessKey);
            }
        }

        //Ready Specific Fields
        [JsonIgnore]
        public string Token {
            // Not serialized, so it is lost when the settings go through JSON.
            get; set;
        }

        [JsonIgnore]
        public ReadModes ReadMode {
            get; set;
        }

        [JsonIgnore]
        public string Tenant {
            get {
                // `Tenant`, `ClientID`, `ClientSecret` and `IdentityHost` have no storage of their
                // own. They read and write the encrypted `ClientAccessKey`, `UserName`, `Password`
                // and `UserAccessKey`, so assigning one changes the other.
                return ClientAccessKey;
            }
            set {
                ClientAccessKey = value;
            }
        }
        [JsonIgnore]
        public string ClientID {
            get {
                return UserName;
            }
            set {
                UserName = value;
            }
        }
        [JsonIgnore]
        public string ClientSecret {
            get {
                return Password;
            }
            set {
                Password = value;
            }
        }
        [JsonIgnore]
        public string IdentityHost {
            get {
                return UserAccessKey;
            }
            set {
                UserAccessKey = value;
            }
        }
        [JsonIgnore]
        public int BuddyTALMENEXProEnvironmentID {
            get {
                return UsePaging;
            }
            set {
                UsePaging = value;
            }
        }

        //normal constructor
        public SourceInfo(int environmentId, string host, string userName, string password, 
            string clientAccessKey, string userAccessKey) {

            // Each assignment goes through the encrypting setters, so the plain values are never
            // kept in memory as fields.
            EnvironmentId = environmentId;
            Host = host;
            UserName = userName;
            Password = password;
            ClientAccessKey = clientAccessKey;
            UserAccessKey = userAccessKey;
            // Both constructors create a fresh filter, so `SourceFilter` is not null after
            // construction and starts with its default lookback.
            SourceFilter = new SourceFilter();
        }

        public SourceInfo() {
            SourceFilter = new SourceFilter();
        }
    }
}
