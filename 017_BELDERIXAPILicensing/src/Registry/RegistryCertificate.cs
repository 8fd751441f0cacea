/*
 * Supplies the RSA public key, as an XML RSAKeyValue string, that LicenseRegistryStorage passes to
 * the RSA validator to check license keys stored in the registry. It is a different key from the
 * one used for .lic files.
 */
using BELDERIX.API.Licensing.Log;

namespace BELDERIX.API.Licensing.Registry
{
    class RegistryCertificate
    {
        internal static string GetPublicKey()
        {
            return "<RSAKeyValue><Modulus>sbioZj+CPEw0KjaMJ0a/WqQ339ZK66efeLIQgNUU+lm5LvXFDHXlqEWljBXXq4ucF5p+2+qOPTYwbDOMVIDoeaelBYvAMT6S8BwV1iXUVq1GKmmjwnsXvG2jSI5rBPMAjA6Won1BxgNpJ1ueMdvPiOqvEvHv0LG+iwO8kw9I7KsbFju7mZsd1GPhFsnwqy5A54t5G9Sl1Xs2XUUWifqnM1H9mLYRkki8OqmKSB869bWPrRwpfdL6r2vIQleVAfxoKdDdxhQU5ydW+cf3dCX8aNgQyxoMGvQoOnQv2TuEyRCL/JxLMlf1hU6gk/acFAcRbHmkpHLyH1IauoGRkxmYKQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        }

        internal static string GetPrivateKey()
        {
            return "";
        }
    }
}
