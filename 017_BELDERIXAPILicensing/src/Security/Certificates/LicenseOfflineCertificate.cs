/*
 * Has the same shape as LicenseCertificate but carries a separate key; both static accessors
 * return constant strings, the public one as RSAKeyValue XML for FromXmlString.
 */
namespace BELDERIX.API.Licensing.Security.Certificates
{
    class LicenseOfflineCertificate
    {
        internal static string GetPublicKey()
        {
            // The modulus differs from LicenseCertificate's key, so a signature made for one key
            // never verifies against the other.
            return "<RSAKeyValue><Modulus>qEDnhye3+vnKFpQUhyuRubgZwA5b/PL+CBNYIDALHCaUTHHtAqyFzSjn6VxO/A5BBjkQj0Lwijpe3MyK6FhYwBbI2b5O4lOI/a5Bof9qf2vTvCldAR0rfRAHioxulc45TnQZFfwyqHSF3GMJanU8cuxb7r4+SaqsnbSYjxH0f/0eKw6APzmCiHcK4aO0wTeQrgmRTPwOPDQiX+99yr7fxUeAdi4ub6Hwgq1l/Av+yXkgbMqRRWPVeleqIukjuQjQYh8ODXsErBDxUo0KA5etENLSVPyEK8LKbGXdkENJ+g6lljjuJiIiQS94uYA8q1ivagDmrDjs/B0yG7o8XJKGtQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        }

        internal static string GetPrivateKey()
        {
            return "";
        }
    }
}
