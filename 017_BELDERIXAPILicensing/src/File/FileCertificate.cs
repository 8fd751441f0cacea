/*
 * Supplies the RSA public key, as an XML RSAKeyValue string, that the file license storage passes
 * to the RSA validator to check the signature on a license entry read from the .lic file.
 */
using BELDERIX.API.Licensing.Log;

namespace BELDERIX.API.Licensing.File
{
    class FileCertificate
    {
        internal static string GetPublicKey()
        {
            return "<RSAKeyValue><Modulus>s+IOJl/YyeESrWQqPB+MMy7pCC6+/ChVeQlMJpTPuJNpJvA05dGJemjP0oibnWQME3Aq+ydufpbnEfuIJZ4L4QOAysWnTlchmzW0X+ZyhBVW/cp7pgNn6iRKK1dBIRPnzyzI+l3Ab9LzLJnGbI2kRQtnR6zmtL/gw0UtXZiR1YPWv7i61gCQT2DM0UXvicGEthCMmoRNJi2uOcjc/Z2TWA1vkwdAeCJz0r/QHs6tIsGYRqRhTJA1gXZhO0rQSW03o1eje9rBdHoDRqgEZeqx1duBmDV7EIzdygD7V12aOVdwFoLUzr1rdMTel1+IUvVwu/M3fl0UB1ZUi8OBz8e3UQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        }

        internal static string GetPrivateKey()
        {
            return "";
        }
    }
}
