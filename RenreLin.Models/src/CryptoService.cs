/*
 * Turns text into Base64 AES ciphertext and back, deriving both the key and the IV from a fixed
 * passphrase and salt. Encrypt and Decrypt only round-trip while both keep the same passphrase,
 * salt and derivation order. Blank input yields an empty string, and any exception yields null.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RenreLin.Models {
	public static class CryptoService {
		public static string Encrypt(string clearText) {
			if(string.IsNullOrWhiteSpace(clearText))
				return string.Empty;
			try {
				// set a key/phrase for encrypting and decrypting (nobody should know it)
				string secureKey = "SECURE_KEY_PLACEHOLDER";

				// init algorithms
				byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
				using(Aes encryptor = Aes.Create()) {
					byte[] keyBytes = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
					Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(secureKey, keyBytes);
					// The key takes the first 32 derived bytes and the IV the next 16; Decrypt
					// must read them in this same order.
					encryptor.Key = pdb.GetBytes(32);
					encryptor.IV = pdb.GetBytes(16);
					using(MemoryStream ms = new MemoryStream()) {
						using(CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write)) {
							cs.Write(clearBytes, 0, clearBytes.Length);
							// Closing the crypto stream writes the final padded block, so ms is
							// read only after this.
							cs.Close();
						}
						clearText = Convert.ToBase64String(ms.ToArray());
					}
				}
				return clearText;
			} catch(Exception) {
				return null;
			}
		}

		public static string Decrypt(string cipherText) {
			if(string.IsNullOrWhiteSpace(cipherText))
				return string.Empty;
			try {
				// set the phrase to decrypt (should have been used for encrypting)
				string secureKey = "SECURE_KEY_PLACEHOLDER";

				// Input that is not valid Base64 throws here and so returns null.
				byte[] cipherBytes = Convert.FromBase64String(cipherText);
				using(Aes encryptor = Aes.Create()) {
					byte[] keyBytes = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
					Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(secureKey, keyBytes);
					encryptor.Key = pdb.GetBytes(32);
					encryptor.IV = pdb.GetBytes(16);
					using(MemoryStream ms = new MemoryStream()) {
						using(CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write)) {
							cs.Write(cipherBytes, 0, cipherBytes.Length);
							cs.Close();
						}
						cipherText = Encoding.Unicode.GetString(ms.ToArray());
					}
				}
				return cipherText;
			} catch(Exception) {
				return null;
			}
		}
	}
}
