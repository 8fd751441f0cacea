using BELDERIX.API.Licensing.Helpers;
using BELDERIX.API.Licensing.Identification.Models;
using BELDERIX.API.Licensing.Storage.File;

namespace BELDERIX.API.Licensing.Identification.Storage;

/// <summary>
/// Keeps the computer information as JSON in the licensing folder.
/// </summary>
public sealed class ComputerInformationStorage : FileStorageBase
{
    private static readonly object computerInformationFileLock = new object();

    /// <summary>
    /// Reads the stored information, or starts a new one, brings the computer identifier up to date
    /// and writes it back when it changed.
    /// </summary>
    public ComputerInformation ReadComputerInformation()
    {
        lock (computerInformationFileLock)
        {
            ComputerInformation computerInformation = Read<ComputerInformation>(PathHelper.ComputerInformationFilePath) ?? new ComputerInformation();

            computerInformation.Update(false);
            if (computerInformation.IsChanged)
            {
                Save(computerInformation, PathHelper.ComputerInformationFilePath);
            }

            return computerInformation;
        }
    }

    public bool SaveComputerInformation(ComputerInformation computerInformation)
    {
        lock (computerInformationFileLock)
        {
            return Save(computerInformation, PathHelper.ComputerInformationFilePath);
        }
    }
}
