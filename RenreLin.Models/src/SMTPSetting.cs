/*
 * SMTP connection and authentication settings. Credentials are held only in the Encrypted
 * properties, and the plain properties encrypt on set and decrypt on get through CryptoService.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Net.Mail;

namespace RenreLin.Models
{
	public class SMTPSetting
	{
		public string Host { get; set; }
		public int Port { get; set; }
		public bool UseSSL { get; set; }
		public string SecureSocketOption { get; set; }
		/// <summary>
		/// Setting null or whitespace stores an empty string, which later reads back as empty, not
		/// null; a stored value that fails to decrypt reads as null.
		/// </summary>
		public string UserName { get { return this.UserNameEncrypted == null ? null : CryptoService.Decrypt(this.UserNameEncrypted); } set { this.UserNameEncrypted = CryptoService.Encrypt(value); } }
		public string UserNameEncrypted { get; set; }
		public string Password { get { return this.PasswordEncrypted == null ? null : CryptoService.Decrypt(this.PasswordEncrypted); } set { this.PasswordEncrypted = CryptoService.Encrypt(value); } }
		public string PasswordEncrypted { get; set; }
		public string AuthType { get; set; } = "Basic";
		public string Authority { get; set; }
		public string Scope { get; set; }
		/// <summary>
		/// Unlike UserName and Password, these setters keep null as null, so the getter also
		/// returns null.
		/// </summary>
		public string ClientId { get { return this.ClientIdEncrypted == null ? null : CryptoService.Decrypt(this.ClientIdEncrypted); } set { this.ClientIdEncrypted = value == null ? null : CryptoService.Encrypt(value); } }
		public string ClientIdEncrypted { get; set; }
		public string ClientSecret { get { return this.ClientSecretEncrypted == null ? null : CryptoService.Decrypt(this.ClientSecretEncrypted); } set { this.ClientSecretEncrypted = value == null ? null : CryptoService.Encrypt(value); } }
		public string ClientSecretEncrypted { get; set; }
		public string RefreshToken { get { return this.RefreshTokenEncrypted == null ? null : CryptoService.Decrypt(this.RefreshTokenEncrypted); } set { this.RefreshTokenEncrypted = value == null ? null : CryptoService.Encrypt(value); } }
		public string RefreshTokenEncrypted { get; set; }
		public string SenderAddress { get; set; }
		public int RetryAttempts { get; set; }
		public int IntervalDelaySeconds { get; set; }
		public string IsValid()
		{
			return string.Empty;
		}
	}
}
