// Stand-in for the MOBILE TRACK back-end: the field cipher.
// It mirrors GUILayer.ELCryptograph (GUILayer/src/ELCryptograph.cs) exactly: AES with key and
// IV from Rfc2898DeriveBytes(FieldKey, ASCII("SALT_PLACEHOLDER"), 234) - first GetBytes(256/8) is
// the key, the next GetBytes(BlockSize/8) the IV -, UTF-8 text, base64 cipher text; null and ""
// decrypt to themselves. Change both together.
using System;
using System.Security.Cryptography;
using System.Text;

namespace MTCServer
{
    public static class FieldCipher
    {
        public const string FieldKey = "MobileTrack.FieldKey";

        static SymmetricAlgorithm CreateAlgorithm()
        {
            var algorithm = Aes.Create();
            var salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
            using (var pwBytes = new Rfc2898DeriveBytes(FieldKey, salt, 234))
            {
                algorithm.Key = pwBytes.GetBytes(256 / 8);
                algorithm.IV = pwBytes.GetBytes(algorithm.BlockSize / 8);
            }
            return algorithm;
        }

        public static byte[] EncryptBytes(byte[] plain)
        {
            using (var algorithm = CreateAlgorithm())
            using (var encryptor = algorithm.CreateEncryptor())
                return encryptor.TransformFinalBlock(plain, 0, plain.Length);
        }

        public static byte[] DecryptBytes(byte[] cipher)
        {
            using (var algorithm = CreateAlgorithm())
            using (var decryptor = algorithm.CreateDecryptor())
                return decryptor.TransformFinalBlock(cipher, 0, cipher.Length);
        }

        public static string Encrypt(string plain)
        {
            if (plain == null)
                return null;
            return Convert.ToBase64String(EncryptBytes(Encoding.UTF8.GetBytes(plain)));
        }

        public static string Decrypt(string cipher)
        {
            if (string.IsNullOrEmpty(cipher))
                return cipher;
            return Encoding.UTF8.GetString(DecryptBytes(Convert.FromBase64String(cipher)));
        }

        /// <summary>Decrypt, or give false (and the text unchanged) when it is not our cipher text.</summary>
        public static bool TryDecrypt(string cipher, out string plain)
        {
            try
            {
                plain = Decrypt(cipher);
                return true;
            }
            catch (Exception)
            {
                plain = cipher;
                return false;
            }
        }
    }
}
