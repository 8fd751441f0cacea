/*
 * Shows the highest insurance number over all LM_BU_BUILDING_INSURANCE features in the label
 * $GBLASTINSURANCENUMBER, recomputed on every record move. When that control exists, the label
 * starts as '-' on load.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using System;
using System.Windows.Forms;

using Label = Autodesk.Map.IM.Forms.Label;

namespace BELDERIX.LM.AG.Kantonskit.DialogPlugins
{
    public class LmBuBuildingInsurance : DialogPlugIn
    {
        private const string LBLINFONUMBERKEY = "$GBLASTINSURANCENUMBER";
        private Label infoNumberLabel;

        public LmBuBuildingInsurance()
        {
            Load += LmBuBuildingInsurance_Load;
        }

        private void LmBuBuildingInsurance_Load(object sender, EventArgs e)
        {
            if (ControlExists(LBLINFONUMBERKEY))
            {
                infoNumberLabel = Dialog.Controls.ApiItem(LBLINFONUMBERKEY) as Label;
                infoNumberLabel.Text = "-";
            }
        }

        public override void OnRecordMoved(object sender, Autodesk.Map.IM.Forms.Events.RecordMovedEventArgs e)
        {
            UpdateHighestInsuranceNumber();
        }

        /// <summary>
        /// Reads every feature of the class on each call; when the class has no features the label
        /// is left unchanged.
        /// </summary>
        private void UpdateHighestInsuranceNumber()
        {
            if (!ControlExists(LBLINFONUMBERKEY))
                return;

            FeatureList cList = Document.Connection.FeatureClasses["LM_BU_BUILDING_INSURANCE"].GetFeatures();

            if (cList.Count > 0)
            {
                // Starting at 0 means zero and negative numbers never become the maximum.
                decimal highestNumber = 0;
                
                foreach (Feature feature in cList)
                {
                    // A missing attribute or null string counts as '0', and text that
                    // decimal.TryParse rejects under the current culture is skipped. So 'abc',
                    // '9120' and '9005' give 9120.
                    decimal currentNumber;
                    // Versicherungsnummer abrufen und in eine Dezimalzahl umwandeln
                    if (decimal.TryParse(feature.Attributes.Get("INSURANCE_NUMBER")?.ValueString ?? "0", out currentNumber))
                        if (currentNumber > highestNumber)
                        {
                            highestNumber = currentNumber;
                        }
                }
                // Only a maximum above 9000 is shown; a maximum of 8500, for example, shows "-",
                // also where an earlier record showed a higher one.
                if (highestNumber > 9000)
                {
                    // The decimal is formatted in the current culture and keeps any fractional
                    // digits it was parsed with.
                    infoNumberLabel.Text = string.Format("{0}", highestNumber);
                }
                else
                {
                    infoNumberLabel.Text = "-";
                }
            }
        }

        private bool ControlExists(string name)
        {
            return Dialog.Controls.Contains(name);
        }
    }
}
