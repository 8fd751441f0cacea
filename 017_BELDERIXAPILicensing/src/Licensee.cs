using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace BELDERIX.API.Licensing
{
    /// <summary>
    /// Holds all data which is later used to check a valid license.
    /// The registered licensee can change all this information in the live library. 
    /// Manipulations to this class can lead to failed validations.
    /// </summary>
    [Serializable()]
    public sealed class Licensee
    {
        /// <summary>
        /// Customer name
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// Hash of Salt and mac address. Will be updated on future versions.
        /// </summary>
        public string MachineIdentifierHash { get; set; }
        /// <summary>
        /// Unique value of Email, client and assigned user name. Necessary for support.
        /// </summary>
        public string UserEmailAddress { get; set; }
        /// <summary>
        /// Necessary for support. 
        /// </summary>
        public string SupportId { get; set; }
        /// <summary>
        /// The licensing server will check this token with the one in the database, if the email address is new. Matching tokens will be accepted and a new license will be generated.
        /// </summary>
        public string EmailVerificationToken { get; set; }
        /// <summary>
        /// Will be calculated when saved to license file. Not serialized or deserialized here.
        /// </summary>
        [JsonIgnore]
        public string Salt { get; set; }
        /// <summary>
        /// Not serialized, so after loading from JSON it is true again until the view sets it.
        /// </summary>
        [JsonIgnore]
        public bool IsCustomer { get; set; } = true;
        public Licensee()
        {
        }
        /// <summary>
        /// Copy constructor; a null source leaves every field null. IsCustomer is not copied and
        /// keeps its default of true.
        /// </summary>
        public Licensee(Licensee licensee)
        {
            if (licensee == null)
                return;

            CompanyName = licensee.CompanyName;
            MachineIdentifierHash = licensee.MachineIdentifierHash;
            UserEmailAddress = licensee.UserEmailAddress;
            SupportId = licensee.SupportId;
            EmailVerificationToken = licensee.EmailVerificationToken;
            Salt = licensee.Salt;
        }

        /// <summary>
        /// A salt is created first if missing, because the hash is built from salt plus MAC
        /// address.
        /// </summary>
        public void UpdateMachineIdentifierHash()
        {
            if (string.IsNullOrEmpty(Salt))
            {
                CreateSalt();
            }
            MachineIdentifierHash = MachineFingerprintGenerator.ValidateOrUpdate(Salt, MachineIdentifierHash);
        }

        /// <summary>
        /// Keeps an existing salt; a new one would change every hash derived from it.
        /// </summary>
        public void CreateSalt()
        {
            if (string.IsNullOrEmpty(Salt))
                Salt = MachineFingerprintGenerator.CreateSalt();
        }

        public void UpdateSupportId()
        {
            SupportId = GenerateSupportId();
        }
        /// <summary>
        /// The id depends on the machine hash, e-mail and current Windows user name, so any change
        /// there makes it invalid.
        /// </summary>
        public bool SupportIdIsValid()
        {
            return (SupportId == GenerateSupportId());
        }

        public bool IsComplete()
        {
            return (!(string.IsNullOrEmpty(CompanyName) || (string.IsNullOrEmpty(UserEmailAddress))));
        }

        /// <summary>
        /// Only the user name is set if a new user was found on the local device (and probably a new machineid and support id)
        /// </summary>
        public bool IsNew()
        {
            // True only when all four values are empty.
            return (string.IsNullOrEmpty(CompanyName) && string.IsNullOrEmpty(MachineIdentifierHash) && string.IsNullOrEmpty(UserEmailAddress) && string.IsNullOrEmpty(SupportId));
        }

        public override string ToString()
        {
            return "CompanyName = " + CompanyName +
                "; MachineIdentifierHash = " + MachineIdentifierHash +
                "; UserEmailAddress = " + UserEmailAddress +
                "; SupportId = " + SupportId;
        }

        private string GenerateSupportId()
        {
            string toHash = MachineIdentifierHash + "-" + UserEmailAddress + "." + Environment.UserName;

            using (MD5 md5 = MD5.Create())
            {
                byte[] md52 = md5.ComputeHash(Encoding.UTF8.GetBytes(toHash));

                return ByteToString12(md52);
            }
        }

        private string ByteToString12(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
                sb.Append(data[i].ToString("x2"));
            string all = sb.ToString();

            // MD5 always gives 32 hex characters here, so taking 12 never fails.
            return all.Substring(0, 12);
        }
    }
}
