using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;

namespace BELDERIX.API.Licensing.Identification
{
    /// <summary>
    /// Uses the mac address to create a cross-device/user fingerprint.
    /// </summary>
    public static class MachineFingerprintGenerator
    {
        /// <summary>
        /// Creates new or validates with existing hash.<br />
        /// Uses the first active mac address to construct a MachineIdentifierHash. This can change over time. <br />
        /// An existing hash is kept if it matches any known mac address.
        /// </summary>
        public static string ValidateOrUpdate(string salt, string machineIdentifierHash)
        {
            // Empty string when no interface is up; the hash is then built from the salt alone.
            var currentFisrtActiveMacAddress = GetFirstUpMacAddress();

            string currentMachineIdentifierHash = GenerateMachineIdentifierHash(salt, currentFisrtActiveMacAddress);

            // No stored hash: the hash of the current first active adapter is adopted.
            if (string.IsNullOrEmpty(machineIdentifierHash))
                return currentMachineIdentifierHash;
            if (currentMachineIdentifierHash == machineIdentifierHash)
                return machineIdentifierHash;
            // Keeps the stored hash while any adapter, active or not, still produces it, so
            // adapter order changes do not rebind the licence.
            if (MachineIdentifierHashMatchesAnyMac(salt, machineIdentifierHash))
                return machineIdentifierHash;
            return currentMachineIdentifierHash;
        }

        /// <summary>
        /// Salted hash of the fully qualified computer name, so the same computer gives the same
        /// identifier for as long as the salt is kept.
        /// </summary>
        public static string GetComputerIdentifier(string salt)
        {
            return GenerateMachineIdentifierHash(salt, GetComputerNameFullQualified());
        }

        /// <summary>
        /// Hardware identifier from the network adapters, without salt: an existing identifier is
        /// kept while any adapter still produces it (see <see cref="ValidateOrUpdate" />).
        /// </summary>
        public static string ValidateOrUpdateHardwareIdentifier(string hardwareIdentifier)
        {
            return ValidateOrUpdate(string.Empty, hardwareIdentifier);
        }

        /// <summary>
        /// Computer name with its DNS domain, e.g. "pc01.example.local"; only the name when the
        /// computer is in no domain.
        /// </summary>
        public static string GetComputerNameFullQualified()
        {
            string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            return string.IsNullOrEmpty(domainName) ? Environment.MachineName : Environment.MachineName + "." + domainName;
        }

        /// <summary>
        /// User name with its logon domain, e.g. "DOMAIN\user".
        /// </summary>
        public static string GetUserNameFullQualified()
        {
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }

        public static string CreateSalt()
        {   //using hyphen would result in mismatches in MachineIdentifierHash, as we save the hash in .txt !! 
            return RemoveHyphens(Guid.NewGuid().ToString());
        }

        private static bool MachineIdentifierHashMatchesAnyMac(string salt, string machineIdentifierHash)
        {
            var allMacAddresses = GetAllMacAddresses();

            foreach (string macAddress in allMacAddresses)
            {
                if (GenerateMachineIdentifierHash(salt, macAddress) == machineIdentifierHash)
                    return true;
            }
            return false;
        }

        private static string GenerateMachineIdentifierHash(string salt, string macAddress)
        {
            // String.GetHashCode is used as the hash, so the result is a signed 32-bit number in
            // text form and depends on the runtime's string hashing.
            return (salt + macAddress).GetHashCode().ToString(CultureInfo.InvariantCulture);
        }

        private static string RemoveHyphens(string textWithHypen)
        {
            return textWithHypen.Replace("-", "");
        }

        private static string GetFirstUpMacAddress()
        {//this method may change over time
            string macAddresses = "";

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus == OperationalStatus.Up)
                {
                    macAddresses += nic.GetPhysicalAddress().ToString();
                    // Only the first interface that is up is used; the order comes from
                    // GetAllNetworkInterfaces.
                    break;
                }
            }

            return macAddresses;
        }

        private static IEnumerable<string> GetAllMacAddresses()
        {
            // Interfaces without a physical address give an empty string and are left out.
            return NetworkInterface.GetAllNetworkInterfaces().Select(nic => nic.GetPhysicalAddress().ToString()).Where(mac => !string.IsNullOrEmpty(mac));
        }
    }
}
