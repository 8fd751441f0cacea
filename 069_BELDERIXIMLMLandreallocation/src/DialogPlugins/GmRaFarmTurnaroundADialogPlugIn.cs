/*
 * Fills and checks two optional labels on a dialog. On load it records whether labels named
 * $APIAREAEXACTISRATING and $APIAREAEXACTISRATINGDIFF exist. On each record check it sums the AREA
 * of GM_IS_TURNAROUND_RA features linked to the current record by FID_PRIM and shows the sum in
 * the first label. If the second label exists, it compares that sum with the dialog's AREA control
 * and sets the label's color and text. The load handler must run first, because the flags it sets
 * decide all later work.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.LM.Landreallocation.Properties;
using System;
using System.Linq;
using System.Windows.Forms;
using Label = Autodesk.Map.IM.Forms.Label;

namespace BELDERIX.IM.LM.Landreallocation.DialogPlugins
{
    public sealed class GmRaFarmTurnaroundADialogPlugIn : DialogPlugIn
    {
        private Label labelExactIsArea;
        private bool labelExactIsAreaIsExists;
        private const string labelExactIsAreaName = "$APIAREAEXACTISRATING";

        private bool labelExactIsAreaDiffIsExists;
        private const string labelExactIsAreaDiffName = "$APIAREAEXACTISRATINGDIFF";

        public GmRaFarmTurnaroundADialogPlugIn()
        {
            Load += new EventHandler(GmRaFarmTurnaroundADialogPlugInLoad);
            RecordChecking += new RecordCheckingEventHandler(GmRaFarmTurnaroundADialogPlugInRecordChecking);
        }

        private void GmRaFarmTurnaroundADialogPlugInLoad(object sender, EventArgs e)
        {
            // If the label is missing, the flag stays false and record checking does nothing.
            if (Dialog.Controls.Contains(labelExactIsAreaName))
            {
                labelExactIsArea = Dialog.Controls.ApiItem(labelExactIsAreaName) as Label;
                labelExactIsArea.TextAlignHorizontal = HorizontalAlignment.Right;
                labelExactIsAreaIsExists = true;
            }

            if (Dialog.Controls.Contains(labelExactIsAreaDiffName))
                labelExactIsAreaDiffIsExists = true;
        }

        private void GmRaFarmTurnaroundADialogPlugInRecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Nothing is computed without a record, in Upload mode, or without the exact-area
            // label. The difference check also needs the second label.
            if (Dialog.Record.Available && Dialog.Mode != DialogMode.Upload && labelExactIsAreaIsExists)
            {
                CalculateExactRatingControl();

                if (labelExactIsAreaDiffIsExists)
                {
                    ValidateAreaControls();
                }
            }
        }

        private void CalculateExactRatingControl()
        {
            if (labelExactIsAreaIsExists)
                labelExactIsArea.Text = string.Format("{0:0.000}", CalculateExactRating());
        }

        private void ValidateAreaControls()
        {
            ValidationResult validationResult = ValidateArea(GetControlValue(Dialog, "AREA"), CalculateExactRating());
            Label labelValidation = Dialog.Controls.ApiItem(labelExactIsAreaDiffName) as Label;

            if (labelValidation != null)
            {
                labelValidation.Desktop.BackColor = validationResult.BackColor;
                labelValidation.Text = validationResult.ResultText;
                labelValidation.Refresh();
            }
        }

        private decimal CalculateExactRating()
        {
            // Doubles are summed, converted to decimal and rounded to 4 places. For example,
            // 1.23456 + 2.0 gives 3.2346, which the label shows as "3.235".
            return Math.Round(Convert.ToDecimal(
                Dialog.Connection.FeatureClasses["GM_IS_TURNAROUND_RA"].GetFeatures("FID_PRIM=" + Dialog.Record.Fid().ToString())
                .Sum(turnAroundFeature => turnAroundFeature.Attributes["AREA"].ValueDouble)), 4);
        }

        public ValidationResult ValidateArea(decimal area, decimal areaExact)
        {
            decimal differenz = area - areaExact;

            // A zero on either side, including an empty or unparsable AREA control, counts as "no
            // value" before any difference is checked.
            if (area == decimal.Zero || areaExact == decimal.Zero)
                return new ValidationResult() { BackColor = System.Drawing.ColorTranslator.FromHtml("#8008FF"), ResultText = Resources.GmRaFarmTurnaroundADialogPlugInValidateAreaNoValueFound };

            // The decimal constructor with scale 1 gives 0.5. AREA 10.40 against an exact area of
            // 10.0000 passes (0.40). AREA 10.60 (difference 0.60) and AREA 9.99 (difference -0.01)
            // are flagged.
            if (differenz > new decimal(5, 0, 0, false, 1) || differenz < decimal.Zero)
                return new ValidationResult() { BackColor = System.Drawing.ColorTranslator.FromHtml("#FF8080"), ResultText = string.Format(Resources.GmRaFarmTurnaroundADialogPlugInValidateAreaDifference, differenz) };

            return new ValidationResult() { BackColor = System.Drawing.ColorTranslator.FromHtml("#80FF80"), ResultText = string.Format(Resources.GmRaFarmTurnaroundADialogPlugInValidateAreaNoDifference, differenz) };
        }

        public decimal GetControlValue(Dialog dialog, string controlName)
        {
            string controlValue = dialog.Controls.Item(controlName).Value;

            if (string.IsNullOrEmpty(controlValue))
                return decimal.Zero;

            decimal value;
            // TryParse uses the current culture. Text that does not parse becomes zero instead of
            // throwing.
            if (!decimal.TryParse(controlValue, out value))
                return decimal.Zero;

            return Round02(value);
        }

        public decimal Round02(decimal valueToRound)
        {
            // decimal.Round defaults to banker's rounding, so 2.345 becomes 2.34 and 2.355 becomes
            // 2.36.
            return decimal.Round(valueToRound, 2);
        }
    }

    public sealed class ValidationResult
    {
        public System.Drawing.Color BackColor { get; set; }
        public string ResultText { get; set; }
    }
}
