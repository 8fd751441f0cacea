/*
 * Adds a copy button to a dialog. When the form holds a control named $LMAGCOPYAREA, the button is
 * wired on load. It is enabled only while the dialog is in Edit mode. On click it copies the
 * record's AREA value, rounded to a whole number, into AREA_NOMINAL and saves the feature. The
 * flag set on load lets the mode handler skip dialogs that lack the button.
 */
using BELDERIX.LM.AG.Kantonskit.Properties;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using System;
using System.Windows.Forms;

using Button = Autodesk.Map.IM.Forms.Button;

namespace BELDERIX.LM.AG.Kantonskit.DialogPlugins
{
    public class LmAgFlDeforestArea : DialogPlugIn
    {
        private Button btnCopyArea;
        /// <summary>
        /// Set only after the button was found and wired, so the mode handler never touches the
        /// button field on a form without that control.
        /// </summary>
        private bool btnCopyAreaExists = false;

        private const string btnCopyAreaName = "$LMAGCOPYAREA";

        public LmAgFlDeforestArea()
        {
            Load += LmAgFlDeforestArea_Load;
            ModeChanged += LmAgFlDeforestArea_ModeChanging;
        }

        private void LmAgFlDeforestArea_Load(object sender, EventArgs e)
        {
            if (CheckIsControlOnForm(btnCopyAreaName))
            {
                btnCopyArea = InitCopyButton(btnCopyAreaName);
                btnCopyArea.Click += BtnCopyArea_Click;
                btnCopyAreaExists = true;
            }
        }

        private void LmAgFlDeforestArea_ModeChanging(object sender, EventArgs e)
        {
            // Edit mode enables the button and every other mode disables it, so the copy can only
            // run while the record is editable.
            if (Dialog.Mode == DialogMode.Edit)
            {
                if (btnCopyAreaExists == true)
                    btnCopyArea.Enabled = true;

            }
            else
            {
                if (btnCopyAreaExists == true)
                    btnCopyArea.Enabled = false;
            }
        }

        private void BtnCopyArea_Click(object sender, EventArgs e)
        {
            CopyAreaValueToAttribut("AREA_NOMINAL");
        }

        /// <summary>
        /// Reads the feature again by the dialog record's FID and writes the target through
        /// UpdateFeature, then refreshes the dialog. Each missing piece (no available record,
        /// feature class, feature, AREA value or target attribute) ends the copy without a message.
        /// </summary>
        private void CopyAreaValueToAttribut(string targetAttributName)
        {
            try
            {
                // Datensatz schon vorhanden ?
                if (!Dialog.Record.Available)
                    return;

                var fc = Dialog.FeatureClass;
                if (fc == null)
                    return;

                var feature = fc.GetFeature(Dialog.Record.Fid());
                if (feature == null)
                    return;

                var attribut = feature.Attributes["AREA"];
                if (attribut == null || attribut.IsDBNull)
                    return;

                var attributZiel = feature.Attributes[targetAttributName];
                if (attributZiel == null)
                    return;
                // Math.Round with no mode rounds halves to even: 1234.5 becomes 1234, 1235.5
                // becomes 1236 and 1234.6 becomes 1235.
                attributZiel.Value = Math.Round(attribut.ValueDouble, 0);

                fc.UpdateFeature(ref feature);
                Dialog.Refresh();
                Dialog.Activate();
            }
            catch (RootJobIsReadOnlyException exception)
            {
                // Read-only job errors show their own message; any other failure shows a generic
                // resource message, so no exception leaves the click handler.
                Application.MessageBox(exception.Message, Resources.genModulName, MessageBoxIcon.Error);
            }
            catch (JobIsReadOnlyException exception)
            {
                Application.MessageBox(exception.Message, Resources.genModulName, MessageBoxIcon.Error);
            }
            catch
            {
                Application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, MessageBoxIcon.Error);
            }
        }

        #region Methoden

        private bool CheckIsControlOnForm(string controlName)
        {
            if (Dialog.Controls.Contains(controlName) == false)
                return false;

            return true;
        }

        private Button InitCopyButton(string buttonName)
        {
            var button = Dialog.Controls.ApiItem(buttonName) as Button;
            button.Desktop.Image = TiffFactory.GetImage(TiffNames.TextDocument, true);
            button.ToolTipText = "Fl\u00e4che kopieren...";
            return button;
        }
        #endregion//Methoden
    }
}
