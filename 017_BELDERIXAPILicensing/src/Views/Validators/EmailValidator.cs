using System;
using System.Net.Mail;

namespace BELDERIX.API.Licensing.Views.Validators;

public static class EmailValidator
{
    /// <summary>
    /// True when the text is exactly one well-formed e-mail address; null or empty gives false.
    /// </summary>
    public static bool IsValidEmail(string emailAddress)
    {
        try
        {
            return new MailAddress(emailAddress).Address == emailAddress;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
