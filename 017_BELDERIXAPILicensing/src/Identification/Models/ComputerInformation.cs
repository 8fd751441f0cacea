using Newtonsoft.Json;

namespace BELDERIX.API.Licensing.Identification.Models;

/// <summary>
/// Identifies this computer towards the licence server: a computer identifier built from a salt
/// kept with it and the computer name, and a hardware identifier built from the network adapters.
/// </summary>
public sealed class ComputerInformation
{
    public string ComputerIdentifier { get; set; } = string.Empty;

    public string HardwareIdentifier { get; set; } = string.Empty;

    /// <summary>
    /// Created once and stored, so the computer identifier stays the same between sessions.
    /// </summary>
    public string Salt { get; set; } = string.Empty;

    /// <summary>
    /// True when the last Update changed an identifier, so the stored copy needs to be written.
    /// </summary>
    [JsonIgnore]
    public bool IsChanged { get; private set; }

    /// <summary>
    /// Recomputes the computer identifier; the hardware identifier only when asked or when none is
    /// known yet.
    /// </summary>
    public void Update(bool updateHardwareIdentifier)
    {
        string oldComputerIdentifier = ComputerIdentifier;
        string oldHardwareIdentifier = HardwareIdentifier;
        string oldSalt = Salt;

        if (string.IsNullOrEmpty(Salt))
        {
            Salt = MachineFingerprintGenerator.CreateSalt();
        }

        ComputerIdentifier = MachineFingerprintGenerator.GetComputerIdentifier(Salt);

        if (updateHardwareIdentifier || string.IsNullOrEmpty(HardwareIdentifier))
        {
            HardwareIdentifier = MachineFingerprintGenerator.ValidateOrUpdateHardwareIdentifier(HardwareIdentifier);
        }

        IsChanged = oldComputerIdentifier != ComputerIdentifier || oldHardwareIdentifier != HardwareIdentifier || oldSalt != Salt;
    }
}
