/*
 * Holds a user id together with machine and volume identifiers, and keeps them under a per-user
 * registry key. The UserId and IsVerified setters work together through verifiedUserId: verifying
 * remembers the current user, and changing to another user clears the flag. Switching back to the
 * remembered user restores the flag. Load reads every value and regenerates the computer
 * identifier, creating a salt if none is stored. It regenerates the hardware identifier only when
 * it is missing or asked for, then saves only if something changed.
 */
namespace BELDERIX.API.Licensing.Authentication;

using global::System;
using global::System.Linq;
using global::BELDERIX.API.Licensing.Security.Cryptography;
using global::BELDERIX.API.Licensing.Security.Identification;
using BELDERIX.API.Licensing.Properties;
using Microsoft.Win32;


/// <summary>
/// Identification of a user (Mail) at the belderix, together with a computer and volume identifier.
/// To be unique this Id must be combined with a setup-identifier. Otherwise identical BelderixIds
/// will appear if the same computer is used by different users.
/// </summary>
[Serializable]
public sealed class BelderixId
{
    /// <summary>
    /// Subkey under HKEY_CURRENT_USER that holds every value below; it is opened or created on each
    /// Load and Save.
    /// </summary>
    private const string HKCUGEOBOXID = @"SOFTWARE\BELDERIX\BelderixId";

    /// <summary>
    /// Lower-cased user id captured when IsVerified was last set true, and emptied when it was set
    /// false.
    /// </summary>
    private string verifiedUserId = string.Empty;
    private string userId = string.Empty;
    private string computerIdentifier = string.Empty;
    private string hardwareIdentifier = string.Empty;
    /// <summary>
    /// True once the identifier was generated in this instance. Assigning the property resets it,
    /// so the next Update call generates the identifier again.
    /// </summary>
    private bool computerIdentifierUpdated;
    private bool hardwareIdentifierUpdated;
    private bool isVerified;

    private const string GEOBOXIDVALUENAMEUSERID = "UserId";
    private const string GEOBOXIDVALUENAMESALT = "Salt";
    private const string GEOBOXIDVALUENAMEHWID = "HardwareIdentifier";
    private const string GEOBOXIDVALUENAMEPCID = "ComputerIdentifier";
    private const string GEOBOXIDVALUEISVERIFIED = "IsVerified";

    private static RegistryKey CreateOrGetBelderixIdSubKey()
    {
        return Registry.CurrentUser.CreateSubKey(HKCUGEOBOXID, RegistryKeyPermissionCheck.ReadWriteSubTree);
    }
    /// <summary>
    /// Useeridentifier e.g. Mail. Whenever the useridentifier is set a new verification is required.
    /// </summary>
    public string UserId
    {
        get
        {
            return userId;
        }
        set
        {
            userId = value?.ToLower();  // Make sure that UserId allways is saved in lower case (e.g. for comparison)
            // Example: verified as "a@b", setting "X@Y" clears isVerified. Setting "A@B"
            // afterwards restores it, because verifiedUserId was kept.
            if (userId != verifiedUserId)
            {
                isVerified = false;
                return;
            }
            // When both values are empty, the flag is left as it was rather than set to true.
            if (!string.IsNullOrEmpty(verifiedUserId))
            {
                isVerified = true;
            }
        }
    }

    /// <summary>
    /// Machineidentifier
    /// </summary>
    public string ComputerIdentifier
    {
        get
        {
            return computerIdentifier;
        }
        set
        {
            computerIdentifier = value;
            // Assigning a value here, for example from Load, marks it as not yet generated in this
            // instance.
            computerIdentifierUpdated = false;
        }
    }

    /// <summary>
    /// Volumeidentifier
    /// </summary>
    public string HardwareIdentifier
    {
        get
        {
            return hardwareIdentifier;
        }
        set
        {
            hardwareIdentifier = value;
            hardwareIdentifierUpdated = false;
        }
    }

    /// <summary>
    /// Excluded from JSON, as IsVerified is; Save writes both to the registry.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string Salt { get; set; } = string.Empty;

    [Newtonsoft.Json.JsonIgnore]
    public bool IsVerified
    {
        get
        {
            return isVerified;
        }
        set
        {
            isVerified = value;
            // Setting true captures the current UserId so the UserId setter can recognise it
            // later; setting false forgets it.
            if (isVerified)
            {
                verifiedUserId = UserId;
                return;
            }
            verifiedUserId = string.Empty;
        }
    }

    /// <summary>
    /// Runs only once per instance unless ComputerIdentifier is reassigned. UpdateSalt runs first
    /// so that a salt exists before the identifier is computed from it.
    /// </summary>
    public void UpdateComputerIdentifier()
    {
        if (computerIdentifierUpdated)
        {
            return;
        }
        UpdateSalt();
        computerIdentifier = MachineFingerprintGenerator.GetComputerIdentifier(Salt);
        computerIdentifierUpdated = true;
    }

    public void UpdateHardwareIdentifier()
    {
        if (hardwareIdentifierUpdated)
        {
            return;
        }
        // The current value is passed in and the returned value replaces it.
        hardwareIdentifier = MachineFingerprintGenerator.ValidateOrUpdateHardwareIdentifier(HardwareIdentifier);
        hardwareIdentifierUpdated = true;
    }

    private void UpdateSalt()
    {
        if (string.IsNullOrEmpty(Salt))
        {
            Salt = MachineFingerprintGenerator.CreateSalt();
        }
    }

    /// <summary>
    /// Order matters here. UserId is assigned before IsVerified, so a stored true captures the
    /// loaded user as verifiedUserId. Assigning the identifiers resets their Updated flags, so the
    /// Update calls below recompute them.
    /// </summary>
    public void Load(bool updateHardwareIdentifier = false)
    {
        RegistryKey registryKey = CreateOrGetBelderixIdSubKey();
        UserId = registryKey.GetValue(GEOBOXIDVALUENAMEUSERID) as string;
        ComputerIdentifier = registryKey.GetValue(GEOBOXIDVALUENAMEPCID) as string;
        HardwareIdentifier = registryKey.GetValue(GEOBOXIDVALUENAMEHWID) as string;
        Salt = registryKey.GetValue(GEOBOXIDVALUENAMESALT) as string;
        bool isVerifiedValue;
        // Save writes the bool through SetValue, which stores its text form; a missing or
        // unparsable value means not verified.
        if (bool.TryParse(registryKey.GetValue(GEOBOXIDVALUEISVERIFIED) as string, out isVerifiedValue))
        {
            IsVerified = isVerifiedValue;
        }
        else
        {
            IsVerified = false;
        }

        // Snapshots of the values, used to write the registry only when regeneration changed one
        // of them.
        string tempComputerIdentifier = ComputerIdentifier;
        string tempHardwareIdentifier = HardwareIdentifier;
        string tempSalt = Salt;

        UpdateComputerIdentifier();
        // The computer identifier is recomputed on every Load. The hardware identifier is
        // regenerated only when it is empty or explicitly requested.
        if (string.IsNullOrEmpty(HardwareIdentifier) || updateHardwareIdentifier)
        {
            UpdateHardwareIdentifier();
        }
        if (tempComputerIdentifier != ComputerIdentifier || tempHardwareIdentifier != HardwareIdentifier || tempSalt != Salt)
        {
            Save();
        }
    }

    public void Save()
    {
        RegistryKey registryKey = CreateOrGetBelderixIdSubKey();
        // A null user id is stored as an empty string.
        registryKey.SetValue(GEOBOXIDVALUENAMEUSERID, UserId ?? string.Empty);
        registryKey.SetValue(GEOBOXIDVALUENAMESALT, Salt);
        registryKey.SetValue(GEOBOXIDVALUENAMEHWID, HardwareIdentifier);
        registryKey.SetValue(GEOBOXIDVALUENAMEPCID, ComputerIdentifier);
        registryKey.SetValue(GEOBOXIDVALUEISVERIFIED, (bool)IsVerified);
    }

    public override string ToString()
    {
        if (string.IsNullOrEmpty(UserId))
        {
            return Resources.LoggedOut;
        }
        return UserId + (isVerified ? string.Empty : Resources.NotVerified);
    }
}
