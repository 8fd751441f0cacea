/*
 * Provides an admin page for editing the EGRIS prefix, counter range and where clause that are
 * kept in the document settings. The Load handler creates the controller, which reads the stored
 * settings. On first activation and on Reset, those settings are copied into the text boxes.
 * Saving validates the fields, copies them into the controller's settings and calls SaveSettings,
 * which recreates the database sequence before it stores the values.
 */
using System;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms.Desktop;
using log4net;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.LandCH.Egrid
{
	/// <summary>
	/// Kontrollelement Benutzung EGRIS EGRID Funktion 
	/// </summary>
	public partial class EgrisAdminPage : DocumentAdminPage
	{
		private EgrisEgridController egridController;

		/// <summary>
		/// Ctor Admin Page
		/// </summary>
		public EgrisAdminPage()
		{
			InitializeComponent();
			this.ActivatedFirstTime += new EventHandler(EgrisAdminPage_ActivatedFirstTime);
			this.Load += new EventHandler(EgrisAdminPage_Load);
			this.Reset += new EventHandler(EgrisAdminPage_Reset);
		}

		/// <summary>
		/// Uses egridController, which is set only in the Load handler, so this must not run before
		/// Load.
		/// </summary>
		private void ShowSettingsOnForm()
		{
				this.txtbo_egris_prefix.Text = this.egridController.Settings.Prefix;
				this.txtbo_egris_minrange.Text = this.egridController.Settings.MinRange.ToString();
				this.txtbo_egris_maxrange.Text = this.egridController.Settings.MaxRange.ToString();
                this.txtbo_egris_WhereClause.Text = this.egridController.Settings.WhereClause;
		}


		/// <summary>
		/// Sets or clears each box's error icon, so flags from an earlier attempt disappear once
		/// the value is fixed, and returns false if any check fails; the where clause is not
		/// checked.
		/// </summary>
		private bool ValidateValues()
		{
			bool result = true;
			if (!this.egridController.Settings.IsPrefixValid(this.txtbo_egris_prefix.Text.ToString()))
			{
				this.errProvider.SetError(this.txtbo_egris_prefix, Properties.Resources.EgridInvalidPrefix);
				result = false;
			}
			else
			{
				this.errProvider.SetError(this.txtbo_egris_prefix, string.Empty);
			}

			// Each range box must hold an integer from 1 to 999999.
			int minrange = 0;
            if (string.IsNullOrEmpty(this.txtbo_egris_minrange.Text)
				|| !int.TryParse(this.txtbo_egris_minrange.Text, out minrange)
				|| minrange < 1 || minrange > 999999)
            {
				this.errProvider.SetError(this.txtbo_egris_minrange, Properties.Resources.EgridInvalidMinRange);
				result = false;
			}
			else
			{
				this.errProvider.SetError(this.txtbo_egris_minrange, string.Empty);
			}

			int maxrange = 0;
			if (string.IsNullOrEmpty(this.txtbo_egris_maxrange.Text)
				|| !int.TryParse(this.txtbo_egris_maxrange.Text, out maxrange)
				|| maxrange < 1 || maxrange > 999999)
			{
				this.errProvider.SetError(this.txtbo_egris_maxrange, Properties.Resources.EgridInvalidMaxRange);
				result = false;
			}
			else
			{
                // Runs only when the max value is valid; if the min text did not parse, minrange
                // is still 0, so only the min box is flagged. Example: min 10 and max 10 give 10
                // >= 10 and a range-size error.
                if (minrange >= maxrange)
                {
					this.errProvider.SetError(this.txtbo_egris_maxrange, Properties.Resources.EgridInvalidRangeSize);
					result = false;
				}
                else
                {
					this.errProvider.SetError(this.txtbo_egris_maxrange, string.Empty);
				}
			}

			return result;
		}

		private void EgrisAdminPage_Load(object sender, EventArgs e)
		{
			this.Text = Properties.Resources.AdminPageTitleEgris;
			this.egridController = new EgrisEgridController(this.Document);
		}

		private void EgrisAdminPage_ActivatedFirstTime(object sender, EventArgs e)
		{
			this.ShowSettingsOnForm();
		}

		private void EgrisAdminPage_Reset(object sender, EventArgs e)
		{
			this.ShowSettingsOnForm();
		}

		private void BtnSave_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				if (this.ValidateValues())
				{
					this.egridController.Settings.Prefix = this.txtbo_egris_prefix.Text;
					// These int.Parse calls repeat parses that ValidateValues has just accepted.
					this.egridController.Settings.MinRange = int.Parse(this.txtbo_egris_minrange.Text);
					this.egridController.Settings.MaxRange = int.Parse(this.txtbo_egris_maxrange.Text);
                    this.egridController.Settings.WhereClause = this.txtbo_egris_WhereClause.Text;

					// write sequence creation and call to document settings api
					this.egridController.Settings.SaveSettings();

					MessageBox.Show(Properties.Resources.EgridSettingsSaved, Properties.Resources.AdminPageTitleEgris, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				this.Application.ShowErrorMessage(ex, Properties.Resources.AdminPageTitleEgris, ex.Message);
				log4net.ILog log = LogManager.GetLogger(this.GetType());
				log.Error(ex.Message, ex);
			}
			// Runs after a save, after a failed validation or after a caught exception, because
			// the catch takes every Exception.
			this.Cursor = Cursors.Default;
		}

	}
}
