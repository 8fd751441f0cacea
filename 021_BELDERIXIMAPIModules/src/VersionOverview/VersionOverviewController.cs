/*
 * Collects machine, Oracle, product and license details into string properties and two software
 * lists, which VersionOverviewHtmlWriter renders and XmlSerializer writes for the e-mail
 * attachment. Every string property starts as the resource "not found" text and is overwritten
 * only by a non-empty lookup result, so a failed lookup leaves that text in the report. The
 * constructor that takes the IM.Forms application runs all loaders once, in a fixed order. The
 * parameterless constructor leaves every default and both lists empty, so that XmlSerializer can
 * create an instance when reading the XML back.
 */
namespace BELDERIX.IM.API.Modules.VersionOverview;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Xml.Serialization;
using BELDERIX.API.Core.Products;
using BELDERIX.API.Licensing.Identification;
using BELDERIX.API.Licensing.Identification.Models;
using BELDERIX.API.Licensing.Identification.Storage;
using BELDERIX.IM.API.Authentication;
using BELDERIX.IM.API.Modules.Properties;
using BELDERIX.IM.API.Products;
using Microsoft.Win32;
using Autodesk.Map.IM.Forms;

/// <summary>
/// Controls the display of the version overview. Must be serializable, because it is
/// serialized and sent as xml attachment by e-mail.
/// </summary>
[Serializable]
public class VersionOverviewController
{
    /// <summary>
    /// Contract: xml is serializable. can be recreated from xml
    /// </summary>
    public VersionOverviewController()
    {
    }

    public VersionOverviewController(Application imFormsApp)
    {
        // The application reference must be stored before LoadOracleProducts and
        // LoadAutodeskProducts run, because both read it.
        this.imFormsApplication = imFormsApp;
        this.LoadPCInfos();
        this.LoadOracleProducts();
        this.LoadBelderixProducts();
        this.LoadAutodeskProducts();
        this.LoadLicenseInformation();
    }

    /// <summary>
    /// Lädt Kennungen wie BELDERIX-ID, Computer-ID und HardwareID.
    /// </summary>
    private void LoadLicenseInformation()
    {
        AuthenticationController authenticationController = new AuthenticationController();
        var id = authenticationController.GetBelderixId();
        // A null ID keeps the current value, which is the "not found" default.
        this.BelderixId = id?.ToString() ?? BelderixId;

        ComputerInformationStorage computerInfoStorage = new ComputerInformationStorage();
        ComputerInformation? computerInfo = computerInfoStorage.ReadComputerInformation();
        // If no computer information can be read, both the computer ID and the hardware ID keep
        // their defaults.
        this.ComputerId = computerInfo?.ComputerIdentifier ?? ComputerId;
        this.HardwareId = computerInfo?.HardwareIdentifier ?? HardwareId;
    }

    /// <summary>
    /// Lädt die BELDERIX-Produkte.
    /// </summary>
    private void LoadBelderixProducts()
    {
        // An empty result is replaced by a single row with the "not found" name and "-" as the
        // version, so the report table is never empty.
        List<Software> belderixSoftwareList = new SoftwareListWithAdsk().GetBelderixSoftware();

        if (belderixSoftwareList.Count < 1)
        {
            // This adds to the field's initial empty list; a found list instead replaces the list
            // reference below.
            this.belderixSoftware.Add(new Software(Resources.VersionOverviewNotFoundText, "-"));
        }
        else
        {
            this.belderixSoftware = belderixSoftwareList;
        }
    }

    /// <summary>
    /// Lädt die Autodesk-Produkte.
    /// </summary>
    private void LoadAutodeskProducts()
    {
        // Same rule as for the BELDERIX products: an empty list becomes one "not found" row.
        List<Software> autodeskSoftwareList = new SoftwareListWithAdsk().GetAutodeskSoftware(this.imFormsApplication);

        if (autodeskSoftwareList.Count < 1)
        {
            this.autodeskSoftware.Add(new Software(Resources.VersionOverviewNotFoundText, "-"));
        }
        else
        {
            this.autodeskSoftware = autodeskSoftwareList;
        }
    }

    /// <summary>
    /// Both software lists are initialised to empty lists so that the placeholder row can be added
    /// directly and the getters never return null.
    /// </summary>
    private List<Software> belderixSoftware = new List<Software>();

    /// <summary>
    /// The property is get-only, but XmlSerializer can still write a List, and when reading it adds
    /// the items to the existing list.
    /// </summary>
    [XmlElement("belderixSoftware", typeof(List<Software>))]
    public List<Software> BelderixSoftware => this.belderixSoftware;

    private List<Software> autodeskSoftware = new List<Software>();

    [XmlElement("autodeskSoftware", typeof(List<Software>))]
    public List<Software> AutodeskSoftware => this.autodeskSoftware;

    [XmlElement("oracleServerVersion", typeof(string))]
    public string OracleServerVersion { get; set; } =
        Resources.VersionOverviewNotFoundText;

    [XmlElement("oracleClientVersion", typeof(string))]
    public string OracleClientVersion { get; set; } =
        Resources.VersionOverviewNotFoundText;

    [XmlElement("windowsVersion", typeof(string))]
    public string WindowsVersion { get; set; } =
        Resources.VersionOverviewNotFoundText;

    [XmlElement("osArchitecture", typeof(string))]
    public string OsArchitecture { get; set; } =
        Resources.VersionOverviewNotFoundText;

    /// <summary>
    /// The user name is left out of the XML attachment; it stays available only on the object
    /// itself.
    /// </summary>
    [XmlIgnore]
    public string UserName { get; set; } =
        Resources.VersionOverviewNotFoundText;

    /// <summary>
    /// The computer name is left out of the XML attachment in the same way.
    /// </summary>
    [XmlIgnore]
    public string ComputerName { get; set; } =
        Resources.VersionOverviewNotFoundText;

    [XmlElement("belderixId", typeof(string))]
    public string BelderixId { get; set; } =
        Resources.VersionOverviewNotFoundText;

    [XmlElement("computerId", typeof(string))]
    public string ComputerId { get; set; } =
        Resources.VersionOverviewNotFoundText;

    [XmlElement("hardwareId", typeof(string))]
    public string HardwareId { get; set; } =
        Resources.VersionOverviewNotFoundText;

    /// <summary>
    /// Reference to the IM.Forms Application.
    /// </summary>
    [NonSerialized]
    private Application? imFormsApplication;

    private void LoadOracleProducts()
    {
        // A null or empty server version from the current connection leaves the "not found"
        // default in place.
        string? tempValue = this.imFormsApplication.ConnectionTools.Connection.ServerVersion;

        if (!string.IsNullOrEmpty(tempValue))
        {
            this.OracleServerVersion = tempValue;
        }

        string? tempClientVersion = this.GetClientVersion();

        if (!string.IsNullOrEmpty(tempClientVersion))
        {
            this.OracleClientVersion = tempClientVersion;
        }
    }

    /// <summary>
    /// Suche im Pfad nach der tnsping.exe und lese die Ausgabe des tnsping-Befehls aus
    /// </summary>
    private string GetClientVersion()
    {
        // Runs tnsping.exe as found through the search path, with its output redirected, and turns
        // that output into "version - bitness". Any failure returns an empty string, so the caller
        // keeps its default.
        string result = string.Empty;
        string commandResult = string.Empty;

        try
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("tnsping.exe");
            startInfo.RedirectStandardOutput = true;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;

            Process p = Process.Start(startInfo);

            StreamReader reader = p.StandardOutput;

            // Waits at most 1000 ms; if tnsping is still running after that, the output is not
            // read and the result stays empty.
            p.WaitForExit(1000);

            if (p.HasExited)
            {
                commandResult = reader.ReadToEnd();
                string bitCountString = string.Empty;
                string versionString = string.Empty;

                // The bitness check ignores case and tests for 64-bit first; output that mentions
                // neither marker is labelled "unbekannt".
                if (commandResult.ToUpper().Contains("64-BIT"))
                {
                    bitCountString = "64-bit";
                }
                else if (commandResult.ToUpper().Contains("32-BIT"))
                {
                    bitCountString = "32-bit";
                }
                else
                {
                    bitCountString = "unbekannt";
                }

                // This search is case-sensitive, and only an index greater than 0 counts, so a
                // "Version" at the very start of the output is ignored.
                int tempIndex = commandResult.IndexOf("Version", 0, commandResult.Length);

                if (tempIndex > 0)
                {
                    // Skips "Version" and one separator character, then takes exactly 10
                    // characters. Example: "... Version 19.0.0.0.0 - Production" gives
                    // "19.0.0.0.0", and the result becomes "19.0.0.0.0 - 64-bit". If fewer than 10
                    // characters follow, Substring throws and the catch returns an empty string.
                    versionString = commandResult.Substring(tempIndex + "Version".Length + 1, 10);
                }

                // If "Version" is not found, the result is still non-empty (for example " -
                // unbekannt"), so it overwrites the default text.
                result = string.Format("{0} - {1}", versionString, bitCountString);
            }
        }
        catch (Exception)
        {
            // This covers a missing tnsping.exe as well as read or parse errors.
            result = string.Empty;
        }

        return result;
    }

    /// <summary>
    /// Windows-Version und OS Architekture einmalig ermitteln
    /// </summary>
    private void LoadPCInfos()
    {
        // One temporary variable is reused for four lookups; each property is assigned only when
        // its own lookup returns a non-empty value.
        string? tempValue;

        tempValue = this.GetWindowsVersion();
        if (!string.IsNullOrEmpty(tempValue))
        {
            this.WindowsVersion = tempValue;
        }

        tempValue = this.GetOSArchitecture();
        if (!string.IsNullOrEmpty(tempValue))
        {
            this.OsArchitecture = tempValue;
        }

        tempValue = MachineFingerprintGenerator.GetUserNameFullQualified();
        if (!string.IsNullOrEmpty(tempValue))
        {
            this.UserName = tempValue;
        }

        tempValue = MachineFingerprintGenerator.GetComputerNameFullQualified();
        if (!string.IsNullOrEmpty(tempValue))
        {
            this.ComputerName = tempValue;
        }
    }

    /// <summary>
    /// WindowsVersion ermitteln.
    /// Bevorzuge das WMI, weil das eine deutlich bessere Auflösung liefert wenn mehrere Updates
    /// installiert sind.
    /// Fallback ist die Auswertung der Registry.
    /// </summary>
    private string GetWindowsVersion()
    {
        // WMI is tried first; the registry is read only when WMI returns an empty string.
        string result = this.GetWindowsVersionFromWMI();

        if (string.IsNullOrEmpty(result))
        {
            result = this.GetWindowsVersionFromRegistry();
        }

        return result;
    }

    /// <summary>
    /// Windows-Version per WMI ermitteln.
    /// </summary>
    /// <returns>Das Ergebnis kann auf dem Kunderechner ggf. anders aussehen.
    /// Daher string.empty zurückgeben wenn keine Auswertung möglich ist.</returns>
    private string GetWindowsVersionFromWMI()
    {
        try
        {
            using (var searcher = new System.Management.ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
            {
                // Takes the Caption of the first Win32_OperatingSystem instance; no instance or a
                // null Caption yields an empty string.
                return searcher.Get().OfType<ManagementObject>().FirstOrDefault()?.GetPropertyValue("Caption")
                           ?.ToString()
                       ?? string.Empty;
            }
        }
        catch
        {
            // WMI fehlt oder nicht verfügbar
            return string.Empty;
        }
    }

    /// <summary>
    /// Windows-Version per Registry ermitteln.
    /// </summary>
    private string GetWindowsVersionFromRegistry()
    {
        // Both values are read from the same HKLM key; a missing key or value gives an empty
        // string.
        string productName = this.HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
        string sp = this.HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CSDVersion");

        if (productName != "")
        {
            // A missing "Microsoft" prefix is added, and the service pack is appended after a
            // space when present. Example: "Windows 7 Professional" with "Service Pack 1" gives
            // "Microsoft Windows 7 Professional Service Pack 1"; "Windows 10 Pro" with no
            // CSDVersion gives "Microsoft Windows 10 Pro".
            return
                (productName.StartsWith("Microsoft") ? string.Empty : "Microsoft ")
                + productName
                + (sp != string.Empty ? " " + sp : string.Empty);
        }

        return string.Empty;
    }

    /// <summary>
    /// OS Architektur ermitteln.
    /// (x64 oder x86 als string)
    /// </summary>
    private string GetOSArchitecture()
    {
        // The architecture is read from the process environment variable, and only two values are
        // mapped.
        string variableName = "PROCESSOR_ARCHITECTURE";
        string variable = Environment.GetEnvironmentVariable(variableName);

        // The comparison is exact and case-sensitive: "AMD64" maps to "x64", "x86" stays "x86",
        // and any other value returns empty so the default text remains.
        if (variable.Equals("AMD64"))
        {
            return "x64";
        }

        if (variable.Equals("x86"))
        {
            return "x86";
        }

        return string.Empty;
    }

    /// <summary>
    /// Ermittel einen individuellen String aus der Registry.
    /// </summary>
    private string HKLM_GetString(string path, string key)
    {
        try
        {
            // OpenSubKey returns null for a missing key, which is mapped to an empty string here.
            RegistryKey? rk = Registry.LocalMachine.OpenSubKey(path);

            if (rk == null)
            {
                return "";
            }

            // A value that is missing or not a string, such as a DWORD, gives an empty string
            // because of the "as" cast.
            return rk.GetValue(key) as string ?? string.Empty;
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Renders this instance through VersionOverviewHtmlWriter; showEmailInformation selects the
    /// e-mail template and the visible e-mail section.
    /// </summary>
    public string GetHtmlReport(bool showEmailInformation)
    {
        var htmlWriter = new VersionOverviewHtmlWriter();
        return htmlWriter.Write(this, showEmailInformation);
    }
}
