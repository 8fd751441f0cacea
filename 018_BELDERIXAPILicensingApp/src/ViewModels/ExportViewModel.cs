/*
 * Backs the export dialog that writes a licence-information file for the current user and
 * computer. The constructor copies the account name, its verification state and the two computer
 * identifiers into bindable properties. SelectPath lets the user pick a target file, then
 * revalidates and switches the export button on or off. SaveExportLicenseInformation then writes
 * the possibly edited email and the computer information as JSON to that path. The email, path and
 * button-state setters raise PropertyChanged so bound controls refresh.
 */
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Identification.Models;
using BELDERIX.API.Licensing.Views.Validators;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SystemInformation = BELDERIX.API.Licensing.Identification.Models.SystemInformation;

namespace BELDERIX.API.LicensingApp.ViewModels
{
  public sealed class ExportViewModel : INotifyPropertyChanged
  {
    #region Private Fields

    private BelderixId belderixId;
    private ComputerInformation computerInformation;
    private string emailAddress;
    private string path;
    private bool enableExportLicenseButton;

    #endregion Private Fields

    #region Constructor

    public ExportViewModel(BelderixId belderixId, ComputerInformation computerInformation)
    {
      this.belderixId = belderixId;
      this.computerInformation = computerInformation;

      Init();
    }

    #endregion Constructor

    #region Internal Properties

    public event PropertyChangedEventHandler PropertyChanged;

    public string ComputerId { get; set; }

    public string HardwareId { get; set; }

    /// <summary>
    /// Set only in Init and raises no change notification, so it reflects the verification state at
    /// construction time.
    /// </summary>
    public bool EnableEmailTextBox { get; set; }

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

    public string Path
    {
      get
      {
        return this.path;
      }
      set
      {
        this.path = value;
        OnPropertyChanged("Path");
      }
    }

    public bool EnableExportLicenseButton
    {
      get
      {
        return this.enableExportLicenseButton;
      }
      set
      {
        this.enableExportLicenseButton = value;
        OnPropertyChanged("EnableExportLicenseButton");
      }
    }

    #endregion Internal Properties

    #region Private Methods

    private void Init()
    {
      // Prefills the email with the account name; when the account is not verified the email box
      // stays editable so the user can enter another address.
      this.EmailAddress = this.belderixId.Name;
      this.EnableEmailTextBox = !this.belderixId.IsVerified;
      this.ComputerId = this.computerInformation.ComputerIdentifier;
      this.HardwareId = this.computerInformation.HardwareIdentifier;
    }

    #endregion Private Methods

    #region Internal Methods

    /// <summary>
    /// Export is enabled only when a path is chosen and the email passes the validator; for
    /// example, an empty Path keeps the button off whatever the email is.
    /// </summary>
    public void ValidateEmailAndPath()
    {
      EnableExportLicenseButton = !string.IsNullOrEmpty(Path)
        && EmailValidator.IsValidEmail(this.EmailAddress);
    }

    public void SelectPath()
    {
      var saveFileDialog = new SaveFileDialog();
      saveFileDialog.Filter = "License information files (*.licinfo)|*.licinfo";
      saveFileDialog.RestoreDirectory = true;
      // An existing file can be chosen without a confirmation prompt, and File.WriteAllText later
      // overwrites it.
      saveFileDialog.OverwritePrompt = false;

      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        this.Path = saveFileDialog.FileName;
      }

      // Runs even when the dialog is cancelled, so the button state still matches the unchanged
      // path.
      ValidateEmailAndPath();
    }

    public void SaveExportLicenseInformation()
    {
      if (this.belderixId == null || this.computerInformation == null) return;

      var systemInformation = new SystemInformation();
      // Takes the bound EmailAddress, which may differ from the stored account name if the user
      // edited it.
      systemInformation.BelderixId = EmailAddress;
      systemInformation.ComputerInformation = this.computerInformation;

      try
      {
        File.WriteAllText(this.Path, JsonConvert.SerializeObject(systemInformation));
      }
      catch (Exception)
      {
        // Any write failure, such as a bad path or missing permissions, is shown in a message box
        // instead of reaching the caller.
        MessageBox.Show("Fehler beim Speichern der Datei. Bitte Pfad und Schreibrechte überprüfen.", "Fehler beim Speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    #endregion Internal Methods

    #region INotifyPropertyChanged

    private void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion INotifyPropertyChanges
  }
}
