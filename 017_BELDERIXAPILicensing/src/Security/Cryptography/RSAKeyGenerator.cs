/*
 * Signs a license string with an RSA private key given as XML. The text is UTF-8 encoded and
 * hashed with SHA-1, and the signature is returned as Base64, which is the form
 * RSAKeyValidator.ValidateLicense decodes and verifies.
 */
using System.Security.Cryptography;
using System.Text;

namespace BELDERIX.API.Licensing.Security.Cryptography
{
    public class RSAKeyGenerator
    {
        private const int KEYSIZE = 2048;

        public string GetLicenseKey(string licenseString, string privateKey)
        {
            byte[] byteLicenseString = Encoding.UTF8.GetBytes(licenseString);

            using (var provider = new RSACryptoServiceProvider(KEYSIZE))
            {
                // Importing the XML replaces the provider's key, so the effective key size follows
                // the imported modulus; the XML must include the private parameters or SignData
                // throws.
                provider.FromXmlString(privateKey);
                // Keeps the imported key out of any persistent CSP key container.
                provider.PersistKeyInCsp = false;

                provider.Encrypt(byteLicenseString, true);

                return Convert.ToBase64String(provider.SignData(byteLicenseString, new SHA1CryptoServiceProvider()));
            }
        }
    }
}
