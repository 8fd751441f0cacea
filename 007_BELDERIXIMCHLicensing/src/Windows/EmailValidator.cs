using System;
using System.Net.Mail;

namespace BELDERIX.IM.CH.Licensing.Windows
{
    /// <summary>
    /// Email validator
    /// </summary>
    public sealed class EmailValidator
    {
        /// <summary>
        /// Checks if the string is a correct email address
        /// </summary>
        /// <param name="toValidateEmailAddress">The address to validate</param>
        /// <returns>True if the address if valid, false otherwise</returns>
        public bool IsValid(String toValidateEmailAddress)
        {
            // A null, empty or malformed input makes the constructor throw, and this returns
            // false.
            try
            {
                MailAddress mailAddress = new MailAddress(toValidateEmailAddress);
                return mailAddress.Address == toValidateEmailAddress;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
