namespace BELDERIX.IM.CH.Licensing
{
    using BELDERIX.IM.CH.Licensing.Windows;

    /// <summary>
    /// The company and person a license is registered to.
    /// </summary>
    public sealed class Licensee
    {
        /// <summary>
        /// Stands in the hash until the machine identifier is computed for this machine.
        /// </summary>
        private const string MachineIdentifierHashInitialisationMark = "INIT";

        public Licensee()
        {
        }

        /// <summary>
        /// Copy constructor; a null source gives an empty licensee.
        /// </summary>
        public Licensee(Licensee licensee)
        {
            if (licensee == null)
            {
                return;
            }

            CompanyName = licensee.CompanyName;
            UserEmailAddress = licensee.UserEmailAddress;
            SupportId = licensee.SupportId;
            MachineIdentifierHash = licensee.MachineIdentifierHash;
        }

        public string CompanyName { get; set; }

        public string UserEmailAddress { get; set; }

        public string SupportId { get; set; }

        public string MachineIdentifierHash { get; set; }

        public string GetMachineIdentifierHashInitialisationMark()
        {
            return MachineIdentifierHashInitialisationMark;
        }

        /// <summary>
        /// Valid with a company name and a well-formed e-mail address, the same rule the licensee
        /// dialog applies before it accepts the input.
        /// </summary>
        public bool IsValid()
        {
            return !string.IsNullOrWhiteSpace(CompanyName) && new EmailValidator().IsValid(UserEmailAddress);
        }
    }
}
