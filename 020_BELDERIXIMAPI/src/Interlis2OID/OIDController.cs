using System;
using System.Globalization;
using System.Security.Cryptography;

namespace BELDERIX.IM.API.Interlis2OID
{
    /// <summary>
    /// Creates new INTERLIS 2 OIDs of the configured type.
    /// </summary>
    public sealed class OIDController
    {
        private const string POSTFIXCHARACTERS = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const int POSTFIXLENGTH = 8;

        /// <summary>
        /// Standard OIDs are the prefix and 8 random letters or digits (e.g. "CH1234AB0K3ZQ7XA"),
        /// UUID OIDs a new UUID, I32 OIDs a random positive 32-bit number. Without a type the
        /// prefix is completed like a standard OID. False when the type needs a prefix that is
        /// missing or, for standard OIDs, not valid.
        /// </summary>
        public bool CreateOID(OidType oidType, string prefix, out string oid)
        {
            oid = null;
            switch (oidType)
            {
                case OidType.UUIDOID:
                    oid = Guid.NewGuid().ToString();
                    return true;
                case OidType.I32OID:
                    oid = (BitConverter.ToInt32(RandomBytes(4), 0) & int.MaxValue).ToString(CultureInfo.InvariantCulture);
                    return true;
                case OidType.STANDARDOID when new Ili2OidChecker().CheckPrefix(prefix) != TypeCheckPrefix.isOK:
                case OidType.None when string.IsNullOrEmpty(prefix):
                    return false;
                default:
                    var postfix = new char[POSTFIXLENGTH];
                    var bytes = RandomBytes(POSTFIXLENGTH);
                    for (var i = 0; i < POSTFIXLENGTH; i++)
                    {
                        postfix[i] = POSTFIXCHARACTERS[bytes[i] % POSTFIXCHARACTERS.Length];
                    }

                    oid = prefix + new string(postfix);
                    return true;
            }
        }

        private static byte[] RandomBytes(int count)
        {
            var bytes = new byte[count];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }

            return bytes;
        }
    }
}
