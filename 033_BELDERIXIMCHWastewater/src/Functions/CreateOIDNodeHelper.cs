/*
 * Gives wastewater features a new Interlis2 OID in their ILI2_OID_NODE attribute and tells the
 * user the outcome in message boxes. The OID type and prefix are first read and checked from the
 * document settings; if that check fails, no feature is changed and all FIDs are listed in an
 * error box. Features with an empty attribute get a new OID. In single mode a filled attribute
 * brings up an override question that defaults to No. In batch mode filled features are skipped
 * and listed at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.API.Interlis2OID;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal sealed class CreateOIDNodeHelper
    {
        // Fields
        private Document actDoc;
        /// <summary>
        /// The attribute name is fixed at construction, and every read and write below uses it.
        /// </summary>
        private string attributNameToUpdate = "ILI2_OID_NODE";
        private OIDController oidController = new OIDController();

        // Methods
        [SuppressMessage("ReSharper", "ClassWithVirtualMembersNeverInherited.Local")]
        internal CreateOIDNodeHelper(Document document)
        {
            this.actDoc = document;
        }

        /// <summary>
        /// The FIDs are processed in order; an exception for one feature shows an error box and the
        /// loop goes on with the next. If CreateOID returns false, the feature is left unchanged
        /// and no message is shown.
        /// </summary>
        internal void CreateAndUpdateFeature(Int64[] fids, Boolean isSingleMode, FeatureClass featureClass)
        {
            var oidController = new OIDController();
            var ili2OidChecker = new Ili2OidChecker();
            var overrideAll = false;
            var skippedFeatures = new List<string>();

            if (ili2OidChecker.GetAndCheckOidTypeAndPrefix(actDoc.Settings, out var oidType, out var oidPrefix))
            {
                foreach (var fid in fids)
                {
                    var f = featureClass.GetFeature(fid);

                    // Single mode: the user decides for each feature that already has an OID;
                    // continue keeps the code below from creating a second OID for it.
                    if (!f.Attributes[this.attributNameToUpdate].IsDBNull && isSingleMode)
                    {
                        if (MessageBox.Show(Wastewater.Properties.Resources.DlgPlugInCreateOIDNodeExistsOverride,
                                                Wastewater.Properties.Resources.genModulName,
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            try
                            {
                                String oid = String.Empty;
                                if (oidController.CreateOID(oidType, oidPrefix, out oid))
                                {
                                    f.Attributes[this.attributNameToUpdate].Value = oid;
                                    featureClass.UpdateFeature(ref f);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(Wastewater.Properties.Resources.norlavan00003msg,
                                                Wastewater.Properties.Resources.genModulName,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                string message = ex.Message;
                            }
                        }
                        else
                        {
                            // Answering No sets overrideAll, and that suppresses both closing
                            // messages for the whole run.
                            overrideAll = true;
                        }
                        continue;
                    }
                    else if (!f.Attributes[this.attributNameToUpdate].IsDBNull && !isSingleMode)
                    {
                        // In batch mode existing OIDs are never replaced; the FID is kept for the
                        // final report instead.
                        skippedFeatures.Add(fid.ToString());
                        continue;
                    }


                    // Reached only when the attribute is DBNull, in either mode.
                    try
                    {
                        String oid = String.Empty;
                        if (oidController.CreateOID(oidType, oidPrefix, out oid))
                        {
                            f.Attributes[this.attributNameToUpdate].Value = oid;
                            featureClass.UpdateFeature(ref f);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Wastewater.Properties.Resources.norlavan00003msg,
                                        Wastewater.Properties.Resources.genModulName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        string message = ex.Message;
                    }

                }

                // The success box appears only if nothing was skipped and the user never answered
                // No.
                if (skippedFeatures.Count == 0 && !overrideAll)
                {
                    MessageBox.Show(Wastewater.Properties.Resources.DlgPlugInCreateOIDNodeCreateSuccess,
                                    Wastewater.Properties.Resources.genModulName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (skippedFeatures.Count >= 1 && !overrideAll)
                {
                    String listOfFeatures = String.Empty;
                    // One skipped FID gives ":\n42"; several give "'s:\n42, 43, 57", and the
                    // result is filled into the resource text.
                    if (skippedFeatures.Count == 1)
                    {
                        listOfFeatures = ":\n" + skippedFeatures[0];
                    }
                    else
                    {
                        listOfFeatures = "'s:\n";
                        int cnt = 0;
                        foreach (String featureName in skippedFeatures)
                        {
                            if (cnt == 0)
                            {
                                listOfFeatures += featureName;
                            }
                            else
                            {
                                listOfFeatures += ", " + featureName;
                            }
                            cnt++;
                        }
                    }
                    MessageBox.Show(string.Format(Wastewater.Properties.Resources.DlgPlugInCreateOIDNodeNoCreateForFIDs, listOfFeatures),
                                    Wastewater.Properties.Resources.genModulName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Builds a comma-separated list of every requested FID, e.g. "7, 8, 9", because
                // nothing was created.
                String fidList = String.Empty;
                Boolean isFirst = true;
                foreach (Int64 fid in fids)
                {
                    if (isFirst)
                    {
                        fidList = fid.ToString();
                        isFirst = false;
                    }
                    else
                    {
                        fidList = fidList + ", " + fid.ToString();
                    }
                }
                MessageBox.Show(string.Format(Wastewater.Properties.Resources.DlgPlugInCreateOIDNodeNoCreateForFIDs, fidList),
                                Wastewater.Properties.Resources.genModulName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
