/*
 * Encrypts and decrypts byte arrays and strings with AES-256, using a key and IV derived by PBKDF2
 * from the FieldKey password. Every operation builds a fresh algorithm through CreateAlgorithm, so
 * each call uses the same key and IV, and data encrypted by one instance decrypts in any other.
 * The string methods wrap the byte methods with UTF-8 and base64.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Android.Runtime;


namespace GUILayer
{
	public class ELCryptograph
	{
		// The one key of the field cipher; the back-end stand-in (stubs/MTCServer) uses the same.
		public const string FieldKey = "MobileTrack.FieldKey";

		public ELCryptograph ()
		{
		}

		private static SymmetricAlgorithm CreateAlgorithm()
		{
			return InitSymmetric(Aes.Create(), FieldKey, 256);
		}

		/// <summary>
		/// The whole buffer goes through one TransformFinalBlock; with the default PKCS7 padding
		/// the output is rounded up to the next 16-byte block, so 5 bytes become 16 and an exact 16
		/// become 32.
		/// </summary>
		public byte[] EncryptFile(byte[] plain)
		{
			using (var algorithm = CreateAlgorithm())
			using (var encryptor = algorithm.CreateEncryptor())
				return encryptor.TransformFinalBlock(plain, 0, plain.Length);
		}

		/// <summary>
		/// Inverse of EncryptFile; cipher input whose length is not a multiple of 16 throws
		/// CryptographicException.
		/// </summary>
		public byte[] DecrypFile(byte[] cipher)
		{
			using (var algorithm = CreateAlgorithm())
			using (var decryptor = algorithm.CreateDecryptor())
				return decryptor.TransformFinalBlock(cipher, 0, cipher.Length);
		}

		/// <summary>AES of the UTF-8 text, as base64; null stays null.</summary>
		public string EncryptString(string plain)
		{
			if (plain == null)
				return null;
			// Unlike null, an empty string is still encrypted: one padding block, 16 bytes, 24
			// base64 characters.
			return Convert.ToBase64String(EncryptFile(Encoding.UTF8.GetBytes(plain)));
		}

		public string DecryptString(string cipher)
		{
			if (string.IsNullOrEmpty(cipher))
				return cipher;
			return Encoding.UTF8.GetString(DecrypFile(Convert.FromBase64String(cipher)));
		}

		/// <summary>
		/// Returns the 8 bytes of a freshly generated DES key, read as ASCII text.
		/// </summary>
		public static string GenerateKey()
		{
			DESCryptoServiceProvider desCrypto = new DESCryptoServiceProvider();
			return System.Text.Encoding.ASCII.GetString(desCrypto.Key) ;
		}

		public static SymmetricAlgorithm InitSymmetric(SymmetricAlgorithm algorithm, string password, int keyBitLength )
		{
			var SALT = System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
			using (Rfc2898DeriveBytes pwBytes = new Rfc2898DeriveBytes(password, SALT, 234))
			{
				// The size is checked before anything is assigned, so an unsupported size leaves
				// the algorithm untouched.
				if (!algorithm.ValidKeySize(keyBitLength))
					throw new InvalidOperationException("Invalid size key");

				// Key and IV come from one derived byte stream in this order, so the IV is the 16
				// bytes after the 32 key bytes; swapping the two lines would change both and stop
				// older ciphertext from decrypting.
				algorithm.Key = pwBytes.GetBytes(keyBitLength / 8);
				algorithm.IV = pwBytes.GetBytes(algorithm.BlockSize / 8);
				return algorithm;
			}
		}
	}
}
