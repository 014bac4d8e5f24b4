using System;
using System.Security.Cryptography;
using System.Text;

namespace BOOSTER.Data
{
    public static class SecurePasswordHasher
    {
        private static int saltLengthLimit = 32;

        public static string GetSalt()
        {
            return GetSalt(saltLengthLimit);
        }

        /// <summary>
        /// Random non-zero bytes, Base64-encoded: 32 bytes give a 44-character string.
        /// </summary>
        private static string GetSalt(int maximumSaltLength)
        {
            var salt = new byte[maximumSaltLength];
            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetNonZeroBytes(salt);
            }

            return Convert.ToBase64String(salt);

        }

        /// <summary>
        /// ASCII encoding turns each non-ASCII character into '?'. The SHA-256 result is 32 bytes,
        /// which is 44 Base64 characters.
        /// </summary>
        public static string Hash(string password, string salt)
        {
            // Combine the two strings together
            string saltAndPwd = salt + password;
            // Convert the combined string to a byte array                
            byte[] saltAndPwdBytes = Encoding.ASCII.GetBytes(saltAndPwd);
            //Create a new instance of an object that implements the SHA256 algorithm               
            using (SHA256 sha256 = SHA256.Create())
            {
                //Compute the salted password hash and return the value                
                byte[] hash = sha256.ComputeHash(saltAndPwdBytes);
                return Convert.ToBase64String(hash);
            }
        }

        /// <summary>
        /// Rehashes with the stored salt and compares the Base64 strings by ordinal equality.
        /// </summary>
        public static bool Verify(string password, string dbpassword, string salt)
        {
            if (Hash(password, salt) == dbpassword)
            {
                return true;
            }
            return false;
        }
    }
}
