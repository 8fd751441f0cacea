/*
 * Sums a power attribute over the child features of the current record and keeps the record's own
 * power in line with that sum. The constructor stores the class names, a where-format with {0} for
 * the parent FID, the attribute name and the texts. It also looks up the power control and sets up
 * the $APICOPYPOWERBUTTON and $APICOPYPOWERLABEL controls. SummarizePower feeds three paths. The
 * button writes the sum into the record and saves it. RecalculateLuminairePowerSum shows the sum
 * in the label. The check adds a warning when the record's power differs from the sum by more than
 * a relative tolerance.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.Controllers;
using BELDERIX.IM.API.Forms;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
	internal sealed class Power
	{
		private string RecordFeatureClassName { get; set; }
		private string SumFeatureClassName { get; set; }
		public string SumParentFidWhere { get; set; }
		private Dialog Dialog { get; set; }
		private BelderixApiControl<Autodesk.Map.IM.Forms.Label> CopyPowerInfoLabelApiControl { get; set; }
		private BelderixApiControl<Autodesk.Map.IM.Forms.Button> CopyPowerButtonApiControl { get; set; }
		private Autodesk.Map.IM.Forms.DialogControls.Control PowerControl { get; set; }
		private string PowerButtonText { get; set; }
		public string PowerAttributeName { get; set; }
		public string CheckWarning { get; set; }

		public Power(string recordFeatureClassName, string sumFeatureClassName, string sumParentFidWhere, string powerButtonText, string powerControlName, string powerAttributeName, string checkWarning, Dialog dialog)
		{
			this.RecordFeatureClassName = recordFeatureClassName;
			this.SumFeatureClassName = sumFeatureClassName;
			this.SumParentFidWhere = sumParentFidWhere;
			this.Dialog = dialog;
			this.PowerButtonText = powerButtonText;
			this.PowerAttributeName = powerAttributeName;
			this.CheckWarning = checkWarning;

			// Kept only as the control that the check warning is attached to.
			this.PowerControl = this.Dialog.Controls.Item(powerControlName);

			this.InitializeApiControls();
		}
		private void InitializeApiControls()
		{
			this.CopyPowerButtonApiControl = new BelderixApiControl<Autodesk.Map.IM.Forms.Button>("$APICOPYPOWERBUTTON", this.Dialog);
			this.CopyPowerInfoLabelApiControl = new BelderixApiControl<Autodesk.Map.IM.Forms.Label>("$APICOPYPOWERLABEL", this.Dialog);

			// Button text, the click handler and the label are set up only when both controls
			// exist. If either is missing, nothing is wired and the button copies nothing.
			if(this.CopyPowerButtonApiControl.HasControl() && this.CopyPowerInfoLabelApiControl.HasControl())
			{
				this.CopyPowerButtonApiControl.GetControlOrDefault().Text = this.PowerButtonText;
				this.CopyPowerButtonApiControl.GetControlOrDefault().Click += CopyLuminairePowerClick;

				this.CopyPowerButtonApiControl.ApplyStandard();

				// The label starts empty until RecalculateLuminairePowerSum fills it.
				this.CopyPowerInfoLabelApiControl.GetControlOrDefault().Text = "";

				this.CopyPowerInfoLabelApiControl.ApplyStandard();
			}
		}

		public void EnablePowerApiControls(bool enable)
		{
			// EnablePowerApiControlsOnModeChange calls this with true only in Edit mode.
			CopyPowerButtonApiControl.Invoke(button => button.Enabled = enable);
		}

		private void CopyLuminairePowerClick(object sender, EventArgs e)
		{
			var luminaireFeatureClass = this.Dialog.FeatureClass;
			var lightFeature = luminaireFeatureClass.GetFeature(GetCurrentRecordFid());

			// Overwrites the record's power with the current sum. UpdateFeature writes the change
			// back and Refresh redisplays it. This path uses Dialog.FeatureClass, not
			// RecordFeatureClassName.
			lightFeature.Attributes[PowerAttributeName].Value = SummarizePower();

			luminaireFeatureClass.UpdateFeature(ref lightFeature);
			this.Dialog.Refresh();
		}
		private double SummarizePower()
		{
			var parentFid = GetCurrentRecordFid();

			// string.Format puts the record's FID into SumParentFidWhere; for example, a format of
			// FID_LIGHT={0} with FID 7 gives FID_LIGHT=7. Children whose power is null are left
			// out, and if no children remain the sum is 0.
			var luminaires = GetSumFeatureClass()
				.GetFeatures(string.Format(this.SumParentFidWhere, parentFid))
				.Where(luminaireFeature => !luminaireFeature.Attributes[PowerAttributeName].IsDBNull);

			return luminaires.Sum(feature => feature.Attributes[PowerAttributeName].ValueDouble);
		}

		private FeatureClass GetSumFeatureClass()
		{
			return this.Dialog.Connection.FeatureClasses[SumFeatureClassName];
		}

		private long GetCurrentRecordFid()
		{
			return this.Dialog.Record.Fid();
		}

		public void CheckIfLightPowerEqualsSumOfLuminairePower(RecordCheckingEventArgs recordCheckingEventArgs)
		{
			var currentFeature = this.GetCurrentFeature();

			if(currentFeature == null)
			{
				return;
			}

			var powerAttributeValue = currentFeature.Attributes[PowerAttributeName].ValueDouble;
			var sumPowerAttributeValue = this.SummarizePower();
			// The tolerance is 0.001 % of the record's own power, so 100 allows a difference of
			// 0.001. A record power of 0 gives zero tolerance, so any nonzero sum warns.
			var allowedRangeForDoubleRounding = Math.Abs(powerAttributeValue * 0.00001);

			if(Math.Abs(powerAttributeValue - sumPowerAttributeValue) > allowedRangeForDoubleRounding)
			{
				recordCheckingEventArgs.AddWarning(this.PowerControl, CheckWarning);
			}
		}

		public void RecalculateLuminairePowerSum()
		{
			if(this.CopyPowerInfoLabelApiControl.HasControl())
			{
				var sumPowerAttributeValue = this.SummarizePower();
				// Format F uses the current culture's default number of decimal digits, so 12.5
				// shows as 12.50 in cultures that use two.
				this.CopyPowerInfoLabelApiControl.GetControlOrDefault().Text = $"{sumPowerAttributeValue:F}";
			}
		}

		public void EnablePowerApiControlsOnModeChange()
		{
			EnablePowerApiControls(this.Dialog.Mode == DialogMode.Edit);
		}

		private Feature GetCurrentFeature()
		{
			// Any exception during the lookup is traced and turned into null, and the check then
			// returns without a warning.
			try
			{
				return Dialog.Connection.FeatureClasses[RecordFeatureClassName].GetFeature(this.Dialog.Record.Fid());
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
			}

			return null;
		}
	}
}
