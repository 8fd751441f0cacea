namespace BELDERIX.API.Licensing.Identification.Models;

/// <summary>
/// What a user hands to support to get an offline licence: the BELDERIX-ID and this computer.
/// </summary>
public sealed class SystemInformation
{
    public string BelderixId { get; set; }

    public ComputerInformation ComputerInformation { get; set; }
}
