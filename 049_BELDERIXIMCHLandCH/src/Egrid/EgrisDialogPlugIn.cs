/*
 * Adds a dialog button that writes EGRIS EGRID values into the EGRIS_EGRID, EGRIS_EGRID_PREFIX and
 * EGRIS_EGRID_COUNTER attributes of features. On load it creates a controller that reads the
 * document settings, adds the API control if it is missing, and enables the button only when the
 * settings are valid. A click collects the fids, refetches each feature through the configured
 * where clause and skips features that fail it or already hold an EGRID. Other features get an
 * EGRID recovered from their stored prefix and counter, or one built from a new sequence value.
 * Warnings are reported once at the end, and then the dialog is refreshed.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using log4net;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.LandCH.Egrid
{
	/// <summary>
	/// Dialog Button Steuerung EGRIS Funktion
	/// </summary>
	public class EgrisDialogPlugIn : DialogPlugIn
	{
		private EgrisEgridController EgridController;
		
		/// <summary>
		/// Name of the API control that becomes the EGRID button; the control is added only when
		/// none of that name exists, so repeated loads reuse it.
		/// </summary>
		private const string ApiContName = "$APICREATEEGRID";
		private Autodesk.Map.IM.Forms.Button BtnEgrid;
		private log4net.ILog log;
		/// <summary>
		/// Ctor EGRIS Dialog PlugIn
		/// </summary>
		public EgrisDialogPlugIn()
		{
			this.Load += new EventHandler(EGRIS_Dialog_Load);
		}

		private void EGRIS_Dialog_Load(object sender, EventArgs e)
		{
			this.EgridController = new EgrisEgridController(this.Document);		
			this.log = LogManager.GetLogger(this.GetType());

			if (!this.Dialog.Controls.Contains(ApiContName))
			{
				Autodesk.Map.IM.Forms.DialogControls.Control ctr = new Autodesk.Map.IM.Forms.DialogControls.ApiControl();
				ctr.Name = ApiContName;
				this.Dialog.Controls.Add(ctr);
			}
			this.BtnEgrid = this.Dialog.Controls.ApiItem(ApiContName) as Autodesk.Map.IM.Forms.Button;
			this.BtnEgrid.Click += new EventHandler(BtnEgrid_Click);
			// The button stays disabled unless the prefix is four characters of digits, '+', '-'
			// or '.' and the max range exceeds the min range.
			this.BtnEgrid.Enabled = this.EgridController.IsEgridInitialized();
            this.BtnEgrid.Text = Properties.Resources.EgridCreateButtonName;
		}

		private void BtnEgrid_Click(object sender, EventArgs e)
		{
			try
            {

				if (this.Dialog.Record.Count < 1)
					return;

				long[] fids;

				// With several records the user decides; No, which is the default button, limits
				// the run to the current record.
				if(this.Dialog.Record.Count>1)
                {
					if(MessageBox.Show(Properties.Resources.EgridAskToHandleAllFiltered, Properties.Resources.EgridCreateButtonName, MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
	                {
						fids = this.Dialog.Record.Fids;
	                }
                    else
                    {
						fids = new long[] { this.Dialog.Record.Fid() };
                    }
                }
				else
                {
					fids = new long[] { this.Dialog.Record.Fid() };
                }

				// parsing all records, collecting eventual warnings
				System.Collections.Generic.List<string> warnings = new System.Collections.Generic.List<string>();
				
				foreach(long fid in fids)
                {
					// prepare a where clausel for the feature query
					string where = "FId = {0}";
					// The user clause is appended in parentheses so its own or-terms cannot escape
					// the fid filter; for example, fid 42 with clause STATUS = 1 gives FId = 42
					// and (STATUS = 1).
					if (!string.IsNullOrEmpty(this.EgridController.Settings.WhereClause))
                    {
						where = where + string.Format(" and ({0})", this.EgridController.Settings.WhereClause);
                    }

					// fetch exactly this one feature directly from the featureclass
					FeatureList features = this.Dialog.FeatureClass.GetFeatures(false, string.Format(where, fid.ToString()));
				
					// check if feature exists or where clausel is not fullfilled
					if (features.Count == 0)
                    {
						warnings.Add(string.Format(Properties.Resources.EgridWarningWhereClauseNotFulfilled, fid.ToString()));
					}
                    else
                    {
						Feature feature = features[0];

						// check if egris egrid is allready present
						if (!feature.Attributes["EGRIS_EGRID"].IsDBNull)
                        {
							warnings.Add(string.Format(Properties.Resources.EgridWarningEgridExists, fid.ToString()));
						}
                        else
                        {
							// check if there is a valid Prefix and counter => use
							EgrisEgrid egrid;
							if (!feature.Attributes["EGRIS_EGRID_PREFIX"].IsDBNull && !feature.Attributes["EGRIS_EGRID_COUNTER"].IsDBNull)
							{
								// Reuses the stored prefix and counter, so the EGRID is recomputed
								// from them without drawing a new sequence value.
								egrid = this.EgridController.RecoverEgrid(
									feature.Attributes["EGRIS_EGRID_PREFIX"].ValueString,
									feature.Attributes["EGRIS_EGRID_COUNTER"].ValueInt);
							}
                            else
                            {
								// fresh creation
								egrid = this.EgridController.CreateEgrid();
							}
							// write & save
							feature.Attributes["EGRIS_EGRID"].Value = egrid.Egrid;
							feature.Attributes["EGRIS_EGRID_PREFIX"].Value = egrid.Prefix;
							feature.Attributes["EGRIS_EGRID_COUNTER"].Value = egrid.Counter;
							// The prefix and counter are written along with the EGRID, so a later
							// run can recompute it if EGRIS_EGRID is cleared.
							this.Dialog.FeatureClass.UpdateFeature(ref feature);
						}
					}
				}
				
				// collect warnings
				if (warnings.Count == 0)
				{ 
					MessageBox.Show(Properties.Resources.EgridCreated, Properties.Resources.EgridCreateButtonName, MessageBoxButtons.OK, MessageBoxIcon.Information); 
				}
				else if (warnings.Count == 1) 
				{ 
					MessageBox.Show(warnings[0], Properties.Resources.EgridCreateButtonName, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
				}
				else
				{
					// Warnings are logged only when there are two or more; a single warning is
					// shown directly and is not logged.
					warnings.ForEach((w) => { this.LogWarning(w); });
					MessageBox.Show(Properties.Resources.EgridCheckWarnings, Properties.Resources.EgridCreateButtonName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				
				
			}
			catch (Exception ex)
			{
				this.Application.ShowErrorMessage(ex, Properties.Resources.EgridCreateButtonName, ex.Message);
				log.Error(ex.Message, ex);
			}
			// neueinlesen Dialog
			this.Dialog.Refresh();
		}

		private void LogWarning(string w)
		{
			log.Warn(w);
		}
	}
}
