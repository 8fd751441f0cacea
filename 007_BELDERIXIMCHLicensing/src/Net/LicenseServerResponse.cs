/*
 * Deserialized server reply: an error key or an activation date.
 */
namespace BELDERIX.IM.CH.Licensing.Net
{
    using System;

    public sealed class LicenseServerResponse
    {
        public string ActivationMessage { get; set; }
        public DateTime? ActivationDate { get; set; }
    }
}
