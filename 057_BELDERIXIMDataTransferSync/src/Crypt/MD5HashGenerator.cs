/*
 * Turns a string into the MD5 digest of its UTF-8 bytes, written as lowercase hex.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace BELDERIX.IM.Data.Transfer.Sync.Crypt
{
    public static class MD5HashGenerator
    {
        public static string CreateMD5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    // Each of the 16 digest bytes becomes two lowercase hex digits, giving a
                    // 32-character string.
                    sb.Append(hash[i].ToString("x2"));
                }

                return sb.ToString();
            }
        }
    }
}
