/*
 * Adds a copy-length button to the dialog. The button sums the LENGTH values of the GA_LINE
 * features linked to the current GA_PI_PIPE feature and writes the total into PIPE_LENGTH. Load
 * looks for the button, wires its click and records whether it exists. Mode changes enable the
 * button only in DataSelect mode. The click handler fetches the feature, may ask before
 * overwriting, then adds the lengths and saves the total.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Extensions;
using Autodesk.Map.IM.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.Properties;

namespace BELDERIX.IM.CH.Gas.DialogPlugIns
{
    public class PipeDialogPlugIn : DialogPlugIn
    {
        private Autodesk.Map.IM.Forms.Button copyLength;
        /// <summary>
        /// Set only in Load when the button is found; the mode handler tests it so copyLength is
        /// never touched on forms without the button.
        /// </summary>
        private bool isControlExists = false;
        /// <summary>
        /// Control name looked up in the dialog's control list.
        /// </summary>
        private const string copyLengthBtn = "$GACOPYLENGTH";

        public PipeDialogPlugIn()
        {
            this.Load += new EventHandler(PipeDialogPlugIn_Load);
            this.ModeChanged += new EventHandler(PipeDialogPlugIn_ModeChanging);
        }

        public sealed override bool LicenseAvailable()
        {
            var thisProductCode = GetType().Assembly;
            var productAttribute = thisProductCode.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            string product = productAttribute.Product;

            var manager = ProductManager.GetInstance();
            var p = manager.GetProductByName(product);
            string pTitle = p?.Title;

            bool check = LicenseManager.GetInstance()
                .ActivateLicenseV4(thisProductCode, pTitle, Resources.genModulName, false, false);

            return check;
        }

        private void PipeDialogPlugIn_Load(object sender, EventArgs e)
        {

            // The control list is wrapped in a SortedList just to test for the key; when the form
            // lacks the button nothing is wired and isControlExists stays false.
            if (new SortedList(Dialog.Controls.GetSortedList()).ContainsKey(copyLengthBtn))
            {
                copyLength = Dialog.Controls.ApiItem(copyLengthBtn) as Autodesk.Map.IM.Forms.Button;
                copyLength.Click += new System.EventHandler(copyLength_Click);
                copyLength.Text = Resources.PipeDialogPluginCopyLenghtText;
                isControlExists = true;
            }
        }

        private void PipeDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            // The button can be clicked only while the dialog is in DataSelect mode; every other
            // mode disables it.
            if (Dialog.Mode == DialogMode.DataSelect && isControlExists)
            {
                this.copyLength.Enabled = true;
            }
            else if (isControlExists)
            {
                this.copyLength.Enabled = false;
            }
        }

        private void copyLength_Click(object sender, EventArgs e)
        {
            Document doc = Document;
                FeatureClass fcPipe = doc.Connection.FeatureClasses["GA_PI_PIPE"];
                FeatureClass fcLineSound = doc.Connection.FeatureClasses["GA_LINE"];
                // If either feature class is missing from the connection, the click does nothing.
                if (fcPipe != null && fcLineSound != null)
                {
                    Feature feature = fcPipe.GetFeature(Dialog.Record.Fid());
                    // The current record's FID must resolve to a pipe feature, otherwise a message
                    // is shown and nothing changes.
                    if (feature == null)
                    {
                        MessageBox.Show("Objekt nicht gefunden!");
                        return;
                    }

                    if (!feature.Attributes["PIPE_LENGTH"].IsDBNull)
                    {
                        // The prompt appears only when PIPE_LENGTH already holds a value; Button2
                        // (No) is the default, so pressing Enter keeps the stored length.
                        if (MessageBox.Show(Resources.PipeDialogPlugInPipeLenghtAlreadyExistsOverwriteQuestion, Resources.GB_Length_MsgBox_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)== DialogResult.No)
                        {
                            return;
                        }
                    }

                    // Adds the LENGTH of every GA_LINE feature whose FID_ATTR equals this record's
                    // FID. For example, lines of 12.5 and 7.5 give 20.0, and no matching lines
                    // give 0.
                    double _long = 0;
                    
                    foreach (Feature lineFeatur in fcLineSound.GetFeatures("FID_ATTR = "+Dialog.Record.Fid()))
                    { 
                        _long = _long + lineFeatur.Attributes["LENGTH"].ValueDouble;
                    }

                    feature.Attributes["PIPE_LENGTH"].Value = _long;
                    // The total is saved through the dialog's feature class, and the record is
                    // refreshed so the dialog shows the new value.
                    Dialog.FeatureClass.UpdateFeature(ref feature);
                    Dialog.Record.Refresh();
                }

        }
    }
}
