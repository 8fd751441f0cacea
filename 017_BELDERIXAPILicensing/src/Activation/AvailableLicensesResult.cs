/*
 * Carries the result of an available-licenses query: State for how the call went, Licenses for
 * what came back.
 */
using BELDERIX.API.Licensing.Activation.Enums;
using BELDERIX.API.Licensing.Activation.Models;
using System.Collections.Generic;
using BELDERIX.API.Licensing.Messages;

namespace BELDERIX.API.Licensing.Activation;

public class AvailableLicensesResult
{
    public RequestState State { get; set; }

    public List<AvailableLicense> Licenses { get; set; }

    public LicenseMessage Message { get; set; }   
}
