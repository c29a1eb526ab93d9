using System;
using System.Text;
using System.Security.Cryptography;
using Android.Runtime;


namespace GUILayer
{
	public class ELCryptograph
	{
		public ELCryptograph ()
		{
		}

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
				if (!algorithm.ValidKeySize(keyBitLength))
					throw new InvalidOperationException("Invalid size key");

				algorithm.Key = pwBytes.GetBytes(keyBitLength / 8);
				algorithm.IV = pwBytes.GetBytes(algorithm.BlockSize / 8);
				return algorithm;
			}
		}
	}
}
