/*
 * Drives the main licensing window. It loads the stored account and computer information,
 * optionally prompts for login, and builds the bound licence list by merging offline licences from
 * local storage with those the server reports. Init is the central refresh, and Logout,
 * DeleteLicenseFile and a successful import all end with Init(false), which reloads everything
 * without a login prompt. Import unpacks an archive into a temporary folder, merges its licence
 * list into the local licence file and copies its authentication files into the auth folder.
 * Export and the connection test pass the current account and computer information to other
 * components.
 */
using BELDERIX.API.Licensing;
using BELDERIX.API.Licensing.Activation;
using BELDERIX.API.Licensing.Activation.Enums;
using BELDERIX.API.Licensing.Authentication.Controllers;
using BELDERIX.API.Licensing.Authentication.DAL;
using BELDERIX.API.Licensing.Authentication.Enums;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Authentication.Storage;
using BELDERIX.API.Licensing.DAL;
using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Identification;
using BELDERIX.API.Licensing.Identification.Models;
using BELDERIX.API.Licensing.Identification.Storage;
using BELDERIX.API.Licensing.Storage.File;
using BELDERIX.API.LicensingApp.ConnectionTest;
using BELDERIX.API.LicensingApp.Mappers;
using BELDERIX.API.LicensingApp.Models;
using BELDERIX.API.LicensingApp.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using File = System.IO.File;

namespace BELDERIX.API.LicensingApp.ViewModels
{
  public sealed class MainViewModel : INotifyPropertyChanged
  {
    private const string LICFOLDERNAME = @"BELDERIX AG\Licensing";
    private const string LICFILENAME = "BELDERIX.lic";
    private const string AUTHFILEEXTENSION = "*.auth";
    private const string AUTHFOLDERNAME = @"BELDERIX AG\Auth";

    private static readonly string clientId = "YOUR_CLIENT_ID";
    private static readonly string clientSecret = "YOUR_CLIENT_SECRET";

    /// <summary>
    /// Token scopes that Login requests when authenticating through the UI.
    /// </summary>
    private readonly string[] scope = new string[] {
            TokenScope.LicenseInfo,
            TokenScope.Login
        };

    /// <summary>
    /// Both folders live under the user's roaming application data; licFilePath is the single JSON
    /// licence file that ImportLicenses reads, merges and rewrites.
    /// </summary>
    private static readonly string licDirectoryPath = Path.Combine(
      Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
      LICFOLDERNAME);

    private static readonly string licFilePath = Path.Combine(
      licDirectoryPath,
      LICFILENAME);

    /// <summary>
    /// Destination for imported .auth files, each kept under its original file name.
    /// </summary>
    private static readonly string authDirectoryPath = Path.Combine(
      Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
      AUTHFOLDERNAME);

    private BelderixId belderixId;
    private ComputerInformation computerInformation;
    private ObservableCollection<AvailableLicense> availableLicenses;
    private string emailAddress;
    private bool licenseFileIsActive;
    private string testWebClientMessage = String.Empty;

    public MainViewModel()
    {
    }

    #region Internal Properties

    public event PropertyChangedEventHandler PropertyChanged;

    public ObservableCollection<AvailableLicense> AvailableLicenses
    {
      get
      {
        return this.availableLicenses;
      }
      set
      {
        this.availableLicenses = value;
        OnPropertyChanged("AvailableLicenses");
      }
    }

    public string ComputerId { get; set; }

    public string HardwareId { get; set; }

    public string UserName { get; set; }

    public string ComputerName { get; set; }

    public string EmailAddress
    {
      get
      {
        return this.emailAddress;
      }
      set
      {
        this.emailAddress = value;
        OnPropertyChanged("EmailAddress");
      }
    }

    /// <summary>
    /// Backed by licenseFileIsActive; true when any loaded licence is an offline licence.
    /// </summary>
    public bool AnyOfflineLicense
    {
      get
      {
        return this.licenseFileIsActive;
      }
      set
      {
        this.licenseFileIsActive = value;
        OnPropertyChanged("AnyOfflineLicense");
      }
    }

    public string TestWebClientMessage
    {
      get
      {
        return this.testWebClientMessage;
      }
      set
      {
        this.testWebClientMessage = value;
        OnPropertyChanged("TestWebClientMessage");
      }
    }

    #endregion Internal Properties

    #region Internal Methods

    /// <summary>
    /// Returns true on every path: a failed or cancelled login is not reported, and loading
    /// continues with the unverified id.
    /// </summary>
    internal bool Init(bool login = true)
    {
      var authStorage = new AuthenticationStorage(clientId);
      var computerInfoStorage = new ComputerInformationStorage();

      this.belderixId = authStorage.ReadBelderixId();
      this.computerInformation = computerInfoStorage.ReadComputerInformation();

      // With no stored id an empty BelderixId is used, so later code can read its name and
      // verification flag without null checks.
      if (this.belderixId == null)
      {
        this.belderixId = new BelderixId();
      }

      if (login && !this.belderixId.IsVerified)
      {
        Login();
      }

      EmailAddress = this.belderixId.ToString();
      ComputerId = this.computerInformation.ComputerIdentifier;
      HardwareId = this.computerInformation.HardwareIdentifier;
      UserName = MachineFingerprintGenerator.GetUserNameFullQualified();
      ComputerName = MachineFingerprintGenerator.GetComputerNameFullQualified();

      // Must follow the login step so that licences are fetched for the account that is current
      // after authentication.
      LoadLicenses(this.belderixId, this.computerInformation);

      // Computed after LoadLicenses because it inspects the freshly replaced AvailableLicenses
      // collection.
      AnyOfflineLicense = AnyOfflineLicenseAvailable();

      return true;
    }

    public string GetAssemblyVersionString()
    {
      var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

      return $"Version: {version.Major}.{version.Minor}.{version.Build}";
    }

    public bool Login()
    {
      var authenticationController = new AuthenticationController(clientId, clientSecret, 60);

      var result = authenticationController.AuthenticateUI(
        scope,
        this.belderixId,
        true);

      // On failure the stored id and the field stay unchanged.
      if (result.State != AuthenticationState.Success) return false;

      var authStorage = new AuthenticationStorage(clientId);
      // The authenticated id is saved before it becomes current, so the next Init reads it back.
      authStorage.SaveBelderixId(result.BelderixId);
      this.belderixId = result.BelderixId;

      EmailAddress = this.belderixId.ToString();

      return true;
    }

    public void Logout()
    {
      var authStorage = new AuthenticationStorage(clientId);
      authStorage.RemoveBelderixId();
      this.belderixId = new BelderixId();

      EmailAddress = this.belderixId.ToString();

      // Init re-reads storage, which no longer holds an id, so it falls back to an empty id and
      // reloads licences without prompting.
      Init(false);
    }

    public void ExportLicenseInformation()
    {
      if (this.belderixId == null || this.computerInformation == null) return;

      // The dialog is modal; afterwards the email is published again so bindings refresh.
      var exportWindow = new ExportWindow(new ExportViewModel(this.belderixId, this.computerInformation));
      exportWindow.ShowDialog();
      EmailAddress = this.belderixId.ToString();
    }

    private bool AnyOfflineLicenseAvailable()
    {
      if (this.availableLicenses == null) return false;
      return this.availableLicenses.Any(elem => elem.IsOfflineLicense);
    }

    public void DeleteLicenseFile()
    {
      // Offline licences are removed by user name, so nothing happens when no name is known.
      if (this.belderixId == null || String.IsNullOrEmpty(this.belderixId.Name)) return;

      var licenseStorage = new FileLicenseStorage();
      licenseStorage.RemoveOfflineLicenses(this.belderixId.Name);
      Init(false);
    }

    public void ImportLicenseFile()
    {
      var openFileDialog = new System.Windows.Forms.OpenFileDialog();
      openFileDialog.Filter = "Offline Lizenz-Datei (*.olc)|*.olc";
      openFileDialog.RestoreDirectory = true;

      if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        try
        {
          var tempPath = CreateTempdirectory();
          var tempLicPath = Path.Combine(tempPath, LICFILENAME);
          // The chosen .olc file is read as a zip archive. It must contain the licence list under
          // the same file name as the local licence file, or ImportLicenses fails when reading it.
          System.IO.Compression.ZipFile.ExtractToDirectory(openFileDialog.FileName, tempPath);
          ImportLicenses(tempLicPath);

          // Only .auth files at the top level of the extracted folder are imported, because
          // GetFiles does not search subfolders here.
          foreach (var file in Directory.GetFiles(tempPath, AUTHFILEEXTENSION))
          {
            ImportAuthFile(file);
          }
          Directory.Delete(tempPath, true);
        }
        catch (Exception ex)
        {
          // Failures in extraction, parsing or writing all land here; only the offline-licence
          // flag is recomputed, and the displayed list is not reloaded.
          System.Windows.Forms.MessageBox.Show($"Fehler beim Importieren der Datei. Meldung: {ex.Message}",
            "Fehler beim Importieren",
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Error);
          AnyOfflineLicense = AnyOfflineLicenseAvailable();
          return;
        }

        // Reload after a successful import so the merged licences appear.
        Init(false);
      }
    }

    private void ImportAuthFile(string importAuthFilePath)
    {
      var fileName = Path.GetFileName(importAuthFilePath);
      var authFilePath = Path.Combine(authDirectoryPath, fileName);

      // The imported file is deserialised and written back in serialised form rather than copied
      // byte for byte.
      var challengeResult = JsonConvert.DeserializeObject<BelderixIdDAL>(File.ReadAllText(importAuthFilePath));

      if (File.Exists(authFilePath))
      {
        var belderixIdDAL = JsonConvert.DeserializeObject<BelderixIdDAL>(File.ReadAllText(authFilePath));
        // An existing auth file with the same file name is replaced only when the account name
        // differs; with an equal name it is left as it is.
        if (challengeResult.Name != belderixIdDAL.Name)
        {
          File.WriteAllText(authFilePath, JsonConvert.SerializeObject(challengeResult));
        }
      }
      else
      {
        if (!Directory.Exists(authDirectoryPath))
        {
          Directory.CreateDirectory(authDirectoryPath);
        }

        File.WriteAllText(authFilePath, JsonConvert.SerializeObject(challengeResult));
      }
    }

    private void ImportLicenses(string licFileToImportPath)
    {
      // Imported licences come first in the merged list, and kept existing ones are appended after
      // them.
      var licensesList = JsonConvert.DeserializeObject<List<LicenseDAL>>(File.ReadAllText(licFileToImportPath));

      var existingLicenseList = new List<LicenseDAL>();
      if (File.Exists(licFilePath))
      {
        existingLicenseList = JsonConvert.DeserializeObject<List<LicenseDAL>>(File.ReadAllText(licFilePath));
      }

      // Keep existing licenses unless the imported file replaces them for the same product, major version and user
      foreach (var existingLicense in existingLicenseList)
      {
        // Server and Standalone licences are never dropped. Example: an imported product P 4.1.0
        // for user U replaces an existing P 4.0.2 for U, but not an existing P 3.9.0 or a Server
        // licence of P 4.0.2.
        if (licensesList.Any(elem => GetMajorVersion(elem.ProductVersion) == GetMajorVersion(existingLicense.ProductVersion) &&
        elem.ProductIdentifier == existingLicense.ProductIdentifier &&
        elem.UserName == existingLicense.UserName &&
        existingLicense.Type != LicenseType.Server &&
        existingLicense.Type != LicenseType.Standalone
        ))
        {
          continue;
        }
        licensesList.Add(existingLicense);
      }

      if (!Directory.Exists(licDirectoryPath))
      {
        Directory.CreateDirectory(licDirectoryPath);
      }

      // The merged list replaces the whole licence file.
      File.WriteAllText(licFilePath, JsonConvert.SerializeObject(licensesList));
    }

    private int GetMajorVersion(string version)
    {
      // Version.Parse needs two to four numeric parts, so "4.1.0" gives 4; a null or malformed
      // string throws, and the import's catch reports the error.
      return Version.Parse(version).Major;
    }

    /// <summary>
    /// Creates a uniquely named folder in the system temp path, retrying with a new GUID when the
    /// name already exists or creation throws. attempt counts the retries: calls with 0, 1, 2 and 3
    /// give four tries before the last error is rethrown or a new exception is raised.
    /// </summary>
    private string CreateTempdirectory(int attempt = 0)
    {
      var systemp = Path.GetTempPath();

      var dir = Path.Combine(systemp, Guid.NewGuid().ToString());

      if (!Directory.Exists(dir))
      {
        try
        {
          Directory.CreateDirectory(dir);
          return dir;
        }
        catch
        {
          if (attempt > 2)
          {
            throw;
          }

          attempt++;
          return CreateTempdirectory(attempt);
        }
      }
      else
      {

        if (attempt > 2)
        {
          throw new Exception("Could not create directory: " + dir);
        }

        attempt++;
        return CreateTempdirectory(attempt);
      }
    }

    public void LoadLicenses(BelderixId belderixId, ComputerInformation computerInformation)
    {
      // Only locally stored licences whose user name equals the current account name are shown.
      var localLicences = new FileLicenseStorage().ReadAllLicenses().Where(elem => elem.UserName == belderixId.Name).ToList();
      var result = new AvailableLicensesController().GetAvailableLicenses(belderixId, computerInformation);

      var availableLicensesServer = new List<AvailableLicense>();
      // When the server request fails, only local licences are listed and no error is shown.
      if (result.State == RequestState.Success)
      {
        availableLicensesServer = result.Licenses.Cast<AvailableLicense>().ToList();
      }

      var mapper = new AvailableLicenseMapper();

      var availableLicensesLocal = new List<AvailableLicense>();

      foreach (var localLicence in localLicences)
      {
        // Local licences are mapped with the flag set to true; server entries are cast as they are
        // returned.
        availableLicensesLocal.Add(mapper.LicenseToAvailableLicense(localLicence, true));
      }

      var unionLicences = UnionLicenses(availableLicensesLocal, availableLicensesServer);

      // LINQ ordering is stable, so the second OrderBy makes ProductName the primary key and
      // LicenseTypeTitle only orders ties within a product.
      var availableLicences = unionLicences.OrderBy(l => l.LicenseTypeTitle).OrderBy(l => l.ProductName);
      AvailableLicenses = new ObservableCollection<AvailableLicense>(availableLicences);
    }

    private List<AvailableLicense> UnionLicenses(List<AvailableLicense> localLicences, List<AvailableLicense> availableLicensesServer)
    {
      // Merges into the local list itself, not into a copy, so the caller's list is modified.
      var result = localLicences;

      foreach (var availableLicenseServer in availableLicensesServer)
      {
        // A server licence matches a local one by product identifier and major version, and the
        // first match is used.
        var license = result.Find(l => (l.ProductIdentifier == availableLicenseServer.ProductIdentifier) && (l.ProductMajorVersion == availableLicenseServer.ProductMajorVersion));

        if (license == null)
        {
          result.Add(availableLicenseServer);
        }
        else
        {
          // For a match no second entry is added; the local entry only takes the server's
          // expiration as its contract end.
          license.ContractEnd = availableLicenseServer.LicenseExpiration;
        }
      }

      return result;
    }

    internal bool UserIsLoggedIn()
    {
      // An empty id created by Init or Logout counts as logged out because its name is empty.
      return this.belderixId != null && !String.IsNullOrEmpty(this.belderixId.Name);
    }

    #endregion Internal Methods

    #region INotifyPropertyChanged

    private void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion INotifyPropertyChanged

    public void TestWebClient()
    {
      var connectionTestManager = new ConnectionTestManager();
      // Uses the id and computer information that Init last loaded; both are unset if Init has not
      // run.
      var result = connectionTestManager.TestConnection(this.belderixId, this.computerInformation);
      AddMessage(result);
    }

    private void AddMessage(string message)
    {
      // Puts the newest result first with a timestamp and a separator line, so the log reads
      // newest first.
      TestWebClientMessage = $"{DateTime.Now.ToLongTimeString()}: {message}{Environment.NewLine}--------------------------------------------------------{Environment.NewLine}{TestWebClientMessage}";
    }
  }
}
