/*
 * Holds one RSA key as string constants behind two static accessors; the public key is RSAKeyValue
 * XML in the form RSACryptoServiceProvider.FromXmlString reads.
 */
namespace BELDERIX.API.Licensing.Security.Certificates
{
    class LicenseCertificate
    {
        internal static string GetPublicKey()
        {
            // Only the modulus and exponent elements are present, so a provider loaded from this
            // can verify signatures but cannot sign.
            return "<RSAKeyValue><Modulus>1uNLoSS9XZ8TyttATWXXyZWAN9UDiEgs7eAQllaZm21fFa2VJ8JIoJl8zhVed4wbHJh5qo0xXO+uHQdm5iyqT6Y0nlJ+s+wNfVWzi0R02gT079jpJUaHWM24zhyCZwqa+DLOQXCNUOQjqOGJn3GGMn9czSUN4pw/NkpiCprFgFDzA0OjqN1zFe6itF9d+wkOaO/m48JjdaHjpFx5w0jT5vWLTR6eL0YrrureW4PjqPex4BAqLS0JGemiW32iN0TOkUE3qz8+8vCQj1LsDJKxxyWUCHnXQ9BocZ8W4z8TVe10mjRcHWflNHVm3pF+JisYUi8EEQ8I729aLr65s8Xy5Q==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        }

        internal static string GetPrivateKey()
        {
            return "";
        }
    }
}
