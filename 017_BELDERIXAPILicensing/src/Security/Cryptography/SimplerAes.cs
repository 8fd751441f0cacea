/*
 * Wraps a Rijndael cipher built from a caller-supplied key and a fixed 16-byte initialization
 * vector, and offers encryption and decryption for both strings and byte arrays. The string
 * overloads convert text to UTF-8 bytes and cipher output to Base64 (and the reverse on
 * decryption), then call the byte overloads, which go through Transform. The encryptor and
 * decryptor are created once in the constructor and reused by every call until Dispose releases
 * them. The finalizer only marks the instance disposed.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BELDERIX.API.Licensing.Security.Cryptography
{
    public class SimplerAes : IDisposable
    {
        private ICryptoTransform encryptor;
        private ICryptoTransform decryptor;
        private UTF8Encoding encoder;
        private bool isDisposed;
        private RijndaelManaged rijndaelManaged;
        
        private readonly byte[] vector = new byte[] { 11, 88, 99, 98, 81, 99, 91, 197, 253, 98, 81, 99, 91, 197, 253, 253 };

        public SimplerAes(byte[] max16BytesKey)
        {
            // Keys longer than 16 bytes are cut to their first 16 bytes. Array.Resize allocates a
            // new array, so the caller's array is left untouched. Shorter keys pass through
            // unchanged and must still be a length the algorithm accepts, or CreateEncryptor
            // throws.
            if (max16BytesKey.Length > 16) 
            { 
                Array.Resize(ref max16BytesKey, 16); 
            }
            rijndaelManaged = new RijndaelManaged();
            encryptor = rijndaelManaged.CreateEncryptor(max16BytesKey, vector);
            decryptor = rijndaelManaged.CreateDecryptor(max16BytesKey, vector);
            encoder = new UTF8Encoding();
        }

        ~SimplerAes()
        {
            Dispose(false);
        }

        public string Encrypt(string unencrypted)
        {
            return Convert.ToBase64String(Encrypt(encoder.GetBytes(unencrypted)));
        }

        public string Decrypt(string encrypted)
        {
            return encoder.GetString(Decrypt(Convert.FromBase64String(encrypted)));
        }

        public byte[] Encrypt(byte[] buffer)
        {
            return Transform(buffer, encryptor);
        }

        public byte[] Decrypt(byte[] buffer)
        {
            return Transform(buffer, decryptor);
        }

        /// <summary>
        /// Closing the CryptoStream at the end of the using block flushes the final padded block
        /// and also closes the MemoryStream. ToArray still works on a closed MemoryStream and is
        /// read only after that point, so it returns the complete output.
        /// </summary>
        protected byte[] Transform(byte[] buffer, ICryptoTransform transform)
        {
            var stream = new MemoryStream();
            using (var xForm = new CryptoStream(stream, transform, CryptoStreamMode.Write))
            {
                xForm.Write(buffer, 0, buffer.Length);
            }

            return stream.ToArray();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool isDisposing)
        {
            // Guards against running cleanup twice. The flag is set before any cleanup, so a
            // finalizer run after Dispose does nothing further.
            if (isDisposed) return;
            isDisposed = true;

            /*
                Free any other managed objects here
             */
            if (isDisposing)
            {
                if (rijndaelManaged != null)
                {
                    rijndaelManaged.Dispose();
                    rijndaelManaged = null;
                }

                if (encryptor != null)
                {
                    encryptor.Dispose();
                    encryptor = null;
                }

                if (decryptor != null)
                {
                    decryptor.Dispose();
                    decryptor = null;
                }
            }
        }
    }
}
