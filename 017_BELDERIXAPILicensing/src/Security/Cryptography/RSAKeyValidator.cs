/*
 * Verifies a Base64 license signature against the UTF-8 bytes of the license text, using an RSA
 * public key in XML form and SHA-1, which mirrors how RSAKeyGenerator signs.
 */
using System.Security.Cryptography;
using System.Text;

namespace BELDERIX.API.Licensing.Security.Cryptography
{
    public class RSAKeyValidator
    {
        private const int KEYSIZE = 2048;

        public bool ValidateLicense(string licenseString, string licenseSignature, string publicKey)
        {
            // Every failure, including malformed Base64, unreadable key XML or a null argument, is
            // caught and reported as false, so callers cannot tell a forged signature from bad
            // input.
            try
            {
                byte[] byteLicenseString = Encoding.UTF8.GetBytes(licenseString);
                byte[] byteLicenseSignature = Convert.FromBase64String(licenseSignature);

                using (var signatureDeformatter = new RSACryptoServiceProvider(KEYSIZE))
                {
                    signatureDeformatter.FromXmlString(publicKey);
                    signatureDeformatter.PersistKeyInCsp = false;

                    return signatureDeformatter.VerifyData(byteLicenseString, new SHA1CryptoServiceProvider(), byteLicenseSignature);
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
