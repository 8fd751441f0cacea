/*
 * Writes licensing activity as single formatted lines to a log file chosen by this assembly's
 * major file version, through one shared instance obtained from GetInstance. The private
 * constructor resolves the path, reads the computer information once, and wraps an appending
 * ImmediateFileLogger in a CustomerFriendlyLogger. Each Write method builds its line with
 * LicensingMessage, which adds a timestamp, the caller's product context and the machine identity
 * before handing it to that wrapper. WriteLine passes text through unformatted.
 */
using BELDERIX.API.Core.Logging;
using BELDERIX.API.Licensing.Helpers;
using BELDERIX.API.Licensing.Identification;
using BELDERIX.API.Licensing.Identification.Models;
using BELDERIX.API.Licensing.Identification.Storage;
using System;
using System.Diagnostics;
using System.IO;

namespace BELDERIX.API.Licensing.Logging;

internal class ActivationLogger : ILogger
{
    private static ActivationLogger instance = null;
    private static object singletonLock = new object();

    private readonly CustomerFriendlyLogger logger;
    /// <summary>
    /// Read once at construction; LicensingMessage tolerates null here and leaves that field empty.
    /// </summary>
    private readonly ComputerInformation computerInformation;

    private ActivationLogger()
    {
        // The major part of the file version selects the log path and appears in the header; for
        // example, major 24 gives "BELDERIX Licensing 2024".
        var thisMajorVersion = FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).FileMajorPart;
        var filename = PathHelper.GetLoggerPath(thisMajorVersion);
        var directory = Path.GetDirectoryName(filename);

        this.computerInformation = new ComputerInformationStorage().ReadComputerInformation();

        // The header is written only when the file does not exist yet, so it appears once at the
        // top of a new file and not each time the process starts.
        if (!File.Exists(filename))
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            // Append mode keeps earlier entries; with false, the ImmediateFileLogger constructor
            // would delete the file first.
            this.logger = new CustomerFriendlyLogger(new ImmediateFileLogger(filename, true), false);
            this.logger.WriteHeader("Licensing", $"BELDERIX Licensing 20{thisMajorVersion}");
        }
        else
        {
            this.logger = new CustomerFriendlyLogger(new ImmediateFileLogger(filename, true), false);
        }

    }

    internal static ActivationLogger GetInstance()
    {
        // The outer check skips the lock once the instance exists; the inner check stops two
        // threads that both saw null from each building a logger.
        if (instance == null)
        {
            lock (singletonLock)
            {
                if (instance == null)
                {
                    instance = new ActivationLogger();
                }
            }
        }
        return instance;
    }

    public void WriteInformation(string message)
    {
        this.logger.WriteInformation(LicensingMessage(message));
    }

    internal void WriteInformation(string belderixId, string productIdentifier, string translatedFunctionName, string productVersion, string message)
    {
        this.logger.WriteInformation(LicensingMessage(belderixId, productIdentifier, translatedFunctionName, productVersion, message));
    }

    /// <summary>
    /// Warnings and errors are formatted the same way as information lines and sent through the
    /// same WriteInformation call of the wrapper.
    /// </summary>
    public void WriteWarning(string message)
    {
        this.logger.WriteInformation(LicensingMessage(message));
    }

    internal void WriteWarning(string belderixId, string productIdentifier, string translatedFunctionName, string productVersion, string message)
    {
        this.logger.WriteInformation(LicensingMessage(belderixId, productIdentifier, translatedFunctionName, productVersion, message));
    }

    public void WriteError(string message)
    {
        this.logger.WriteInformation(LicensingMessage(message));
    }

    internal void WriteError(string belderixId, string productIdentifier, string translatedFunctionName, string productVersion, string message)
    {
        this.logger.WriteInformation(LicensingMessage(belderixId, productIdentifier, translatedFunctionName, productVersion, message));
    }

    public void WriteLine(string message)
    {
        // Adds no timestamp or context prefix.
        this.logger.WriteLine(message);
    }

    private string LicensingMessage(string message)
    {
        // Callers without product context get fixed placeholder values in those fields.
        return LicensingMessage("unknownBelderixId", "unknownProduct", "unknownFunction", "unknownVersion", message);
    }

    private string LicensingMessage(string belderixId, string productIdentifier, string translatedFunctionName, string productVersion, string message)
    {
        // Fields are joined by " - " in a fixed order: local time as day.month.year with 24-hour
        // time, id, product, function, version, the stored computer identifier, the fully
        // qualified computer name, and then the message.
        return $"{DateTime.Now:dd.MM.yyyy HH:mm:ss} - {belderixId} - {productIdentifier} - {translatedFunctionName} - {productVersion} - {this.computerInformation?.ComputerIdentifier} - {MachineFingerprintGenerator.GetComputerNameFullQualified()} - {message}";
    }

    public void Dispose()
    {
    }
}
