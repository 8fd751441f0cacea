/*
 * Holds an activation outcome: request State, the updated License and the server's message.
 */
using BELDERIX.API.Licensing.Activation.Enums;
using BELDERIX.API.Licensing.Messages;

namespace BELDERIX.API.Licensing.Activation;

internal class LicenseActivationResult
{
    internal RequestState State { get; set; }

    internal License License { get; set; }

    internal LicenseMessage Message { get; set; }
}
