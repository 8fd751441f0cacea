/*
 * Binds a button control, looked up by its API name, to write a new uppercase GUID into a flag
 * attribute of the features selected in the dialog. On load, the plug-in picks the attribute name
 * from the table-name suffix, subscribes to mode changes and attaches the click handler if the
 * control exists. The button is enabled only while the dialog is in Show mode. On click, a single
 * selection with a filled value asks before overwriting. With several selections, filled values
 * are skipped and their ids are reported. Empty values are filled in either case.
 */
using Autodesk.Map.IM.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.Licensing;
using BELDERIX.API.Core.Products;
using System.Linq;
using System.Collections;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
  public class VseIdButtonDialogPlugIn : DialogPlugIn
  {
    private Autodesk.Map.IM.Forms.Button createVSEID;
    /// <summary>
    /// Guards every use of createVSEID, which stays unassigned when the dialog has no control with
    /// the API name.
    /// </summary>
    private bool isControlExists = false;
    private const string apiControlName = "$APICREATEVSEID";
    /// <summary>
    /// Default target attribute, replaced on load by the model variant for tables whose name ends
    /// in "_MODEL".
    /// </summary>
    private string attributNameToUpdate = "USER_FLAG";

    public VseIdButtonDialogPlugIn()
    {
      this.Load += new EventHandler(VseIdButtonDialogPlugIn_Load);
    }

    public sealed override bool LicenseAvailable()
    {
      // Reads the product name from the assembly's AssemblyProductAttribute and maps it to a
      // product title through ProductManager; the title is null when no product of that name is
      // found. Activation then uses that title together with the module name resource.
      System.Reflection.Assembly lincensingAsembly = this.GetType().Assembly;
      string productName = this.GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)
                            .OfType<System.Reflection.AssemblyProductAttribute>()
                            .FirstOrDefault().Product;

      string productTitle =
        ProductManager.GetInstance().GetProductByName(productName)?.Title;

      return (LicenseManager.GetInstance().ActivateLicenseV4(lincensingAsembly, productTitle, Resources.genModulName, false,false));
    }

    private void VseIdButtonDialogPlugIn_Load(object sender, EventArgs e)
    {

      if(this.Dialog.TableName.EndsWith("_MODEL"))
      {
        attributNameToUpdate = "USER_FLAG_MODEL";
      }

      this.ModeChanged += new EventHandler(this.VseIdButtonDialogPlugIn_ModeChanging);

      // The control list is copied into a SortedList keyed by name, so presence can be tested
      // before ApiItem is called.
      if (new SortedList(this.Dialog.Controls.GetSortedList()).ContainsKey(apiControlName))
      {
        createVSEID = this.Dialog.Controls.ApiItem(apiControlName) as Autodesk.Map.IM.Forms.Button;
        createVSEID.Click += (createVSEID_Click);
        createVSEID.Text = Resources.ButtonTitleCreateVSEID;
        isControlExists = true;
      }
    }

    private void VseIdButtonDialogPlugIn_ModeChanging(object sender, EventArgs e)
    {
      // Show mode enables the button; every other mode disables it, so the update can only be
      // started while records are being viewed.
      if (this.Dialog.Mode == DialogMode.Show)
      {
        if (isControlExists)
        {
          createVSEID.Enabled = true;
        }
      }
      else
      {
        if (isControlExists)
        {
          createVSEID.Enabled = false;
        }
      }
    }

    private void createVSEID_Click(object sender, EventArgs e)
    {
      long[] records;
      bool hasOnlyOneSelection = false;
      bool canceledByUser = false;
      List<string> noCreateForFids = new List<string>();

      // With no record in the dialog, nothing is updated and no message appears.
      if (this.Dialog.Record.Count < 1)
      {
        return;
      }

      // Several records use the Fids array; a single record is wrapped as a one-element array, and
      // that case alone allows an overwrite prompt.
      if (this.Dialog.Record.Count > 1)
      {
        records = this.Dialog.Record.Fids;
        hasOnlyOneSelection = false;
      }
      else
      {
        records = new long[] { this.Dialog.Record.Fid() };
        hasOnlyOneSelection = true;
      }

      foreach(long fid in records)
      {
        Feature editF = this.Dialog.FeatureClass.GetFeature(fid);

        // For a single selection with a value already present, the user must confirm; the default
        // button is No.
        if (!editF.Attributes[attributNameToUpdate].IsDBNull && hasOnlyOneSelection)
        {
          // VSEID exists
          DialogResult result = MessageBox.Show(Resources.DialogPlugInVSEIDExistsOverride,
                                                Resources.genModulName,
                                                MessageBoxButtons.YesNo, 
                                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

          if (result == DialogResult.Yes)
          {
            try
            {
              editF.Attributes[attributNameToUpdate].Value = Guid.NewGuid().ToString().ToUpper();
              this.Dialog.FeatureClass.UpdateFeature(ref editF);
            }
            catch (Exception exc)
            {
              MessageBox.Show(Resources.norlavan00003msg, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
              exc.Message.ToString();
            }
          }
          else
          {
            // Declining the overwrite suppresses both summary messages and the dialog refresh.
            canceledByUser = true;
          }
        }
        else if (!editF.Attributes[attributNameToUpdate].IsDBNull && !hasOnlyOneSelection)
        {
          // No Override if multiple Selection.
          noCreateForFids.Add(fid.ToString());
        }
        else
        {
          // VSEID not exists -> Create
          try
          {
            editF.Attributes[attributNameToUpdate].Value = Guid.NewGuid().ToString().ToUpper();
            this.Dialog.FeatureClass.UpdateFeature(ref editF);
          }
          catch (Exception exc)
          {
            MessageBox.Show(Resources.norlavan00003msg, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            exc.Message.ToString();
          }
        }
      }

      // The success message and refresh appear only when no id was skipped and the user did not
      // decline.
      if (noCreateForFids.Count == 0 && !canceledByUser)
      {
        MessageBox.Show(Resources.DialogPlugInVSEIDCreateSuccess, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        this.Dialog.Refresh();
      }
      else if(noCreateForFids.Count >= 1 && !canceledByUser)
      {
        string fidS = string.Empty;

        // The list is formatted for the resource text. One skipped id 5 gives ":\n5", and ids 5
        // and 9 give "'s:\n5, 9".
        if (noCreateForFids.Count == 1)
        {
          fidS = ":\n" + noCreateForFids[0];
        }
        else
        {
          fidS = "'s:\n";
          int counter = 0;
          foreach (string str in noCreateForFids) 
          {
            if (counter == 0)
            {
              fidS += str;
            }
            else
            {
              fidS += ", " + str;
            }
            counter++;
          }
        }

        MessageBox.Show(string.Format(Resources.DialogPlugInVSEIDNoCreateForFIDs, fidS),
                        Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        this.Dialog.Refresh();
      }
    }
  }
}
