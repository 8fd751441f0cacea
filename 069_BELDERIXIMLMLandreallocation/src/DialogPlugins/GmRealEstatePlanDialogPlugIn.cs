/*
 * Fills the plan and municipality info tree views of the planned real estate dialog with the plans
 * and municipalities that intersect the shown record. Load notes which of the two named tree view
 * controls exist in the layout. RecordChecking then rebuilds the present views whenever the record
 * is available and the dialog is not in New mode. Each rebuild disposes the previous settings
 * object of that view and passes a new one naming the GM_REAL_ESTATE_PLAN text classes, a
 * plan-specific intersection class and the plan or municipality target classes.
 */
namespace BELDERIX.IM.LM.Landreallocation.DialogPlugins
{
    using BELDERIX.IM.API.Functions;
    using BELDERIX.IM.LM.Landreallocation.Controllers;
    using System;

    /// <summary>
    /// dialog plugin for dialog <c>dlgGmReAltNeuF4</c>
    /// </summary>
    [DialogPlugin(MDFPath = "mdf.d.GmReAltNeuF4")]
    public sealed class GmRealEstatePlanDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        /// <summary>
        /// Each field holds the settings last passed to IntersectionTreeviewHelper for one view, so
        /// the next rebuild can dispose them.
        /// </summary>
        private IntersectionTreeviewSettings planIntersectionSettings;
        private IntersectionTreeviewSettings municipalityIntersectionSettings;
        /// <summary>
        /// False until Load finds the named control; while it is false, the matching view is
        /// skipped on every record check.
        /// </summary>
        private bool treeViewPlanInfoIsExists;
        private const string treeViewPlanInfoName = "$APIPLANINFOTREEVIEW";

        private bool treeViewMunicipalityIsExists;
        private const string treeViewMunicipalityName = "$APIMUNICIPALITYTREEVIEW";

        /// <summary>
        /// @inheritDoc
        /// </summary>
        public GmRealEstatePlanDialogPlugIn()
        {
            // Load is hooked before RecordChecking; the flags it sets decide which views
            // RecordChecking rebuilds.
            Load += GmRealEstatePlanDialogPlugIn_Load;
            RecordChecking += GmRealEstatePlanDialogPlugInRecord_Checking;
        }

        /// <summary>
        /// handles the <see cref="E:Load" /> event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void GmRealEstatePlanDialogPlugIn_Load(object sender, EventArgs e)
        {
            // Only the control name is tested; both views look for the same names as in the other
            // real estate dialogs.
            if (this.Dialog.Controls.Contains(treeViewPlanInfoName))
            {
                treeViewPlanInfoIsExists = true;
            }

            if (this.Dialog.Controls.Contains(treeViewMunicipalityName))
            {
                treeViewMunicipalityIsExists = true;
            }
        }

        /// <summary>
        /// handles the <see cref="E:RecordChecking" /> event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RecordCheckingEventArgs" /> instance containing the event data.</param>
        private void GmRealEstatePlanDialogPlugInRecord_Checking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            // New mode and an unavailable record skip the rebuild; any other record check rebuilds
            // the views again.
            if (this.Dialog.Record.Available && this.Dialog.Mode != Autodesk.Map.IM.Forms.DialogMode.New)
            {
                InitializeTreeViews();
            }
        }

        /// <summary>
        /// Initializes the tree views for plan and municipalty info.
        /// </summary>
        private void InitializeTreeViews()
        {
            if (treeViewPlanInfoIsExists)
            {
                // Plan nodes are labelled with GetNameNumber and grouped under the plan group text
                // from the resources.
                IntersectionTreeviewHelper.Initialize(
                    dialog: this.Dialog,
                    document: this.Document,
                    treeviewName: treeViewPlanInfoName,
                    treeviewGroupText: Properties.Resources.InfosTreeviewPlanGroupText,
                    getNodeTextFunc: IntersectionTreeviewHelper.GetNameNumber,
                    intersectionTreeviewSettings: this.GetPlanIntersectionSettings());
            }

            if (treeViewMunicipalityIsExists)
            {
                // Municipality nodes are labelled with GetNameNumberIdent, so the two views show
                // different labels.
                IntersectionTreeviewHelper.Initialize(
                    dialog: this.Dialog,
                    document: this.Document,
                    treeviewName: treeViewMunicipalityName,
                    treeviewGroupText: Properties.Resources.InfosTreeviewMunicipalityGroupText,
                    getNodeTextFunc: IntersectionTreeviewHelper.GetNameNumberIdent,
                    intersectionTreeviewSettings: this.GetMunicipalityIntersectionSettings());
            }
        }

        /// <summary>
        /// Gets the plan intersection settings.
        /// </summary>
        /// <returns>The plan intersection settings</returns>
        private IntersectionTreeviewSettings GetPlanIntersectionSettings()
        {
            // ?. skips Dispose on the first call, when no settings exist yet; later calls release
            // the previous record's settings.
            this.planIntersectionSettings?.Dispose();
            // GM_REAL_ESTATE_PLAN text classes with GM_IS_RE_PLAN_PLAN and the GM_AD_PLAN targets;
            // changing a name here changes only this dialog's plan view.
            this.planIntersectionSettings = new IntersectionTreeviewSettings
            {
                TcenFeatureClassName = "GM_REAL_ESTATE_PLAN_TCEN",
                TsurFeatureClassName = "GM_REAL_ESTATE_PLAN_TSUR",
                IntersectionFeatureClassName = "GM_IS_RE_PLAN_PLAN",
                PlanTsurFeatureClassName = "GM_AD_PLAN_TSUR",
                PlanTCenFeatureClassName = "GM_AD_PLAN_TCEN",
                PlanCFeatureClassName = "GM_AD_PLAN_C"
            };
            // The field keeps ownership of the returned object until the next call disposes it.
            return this.planIntersectionSettings;
        }

        /// <summary>
        /// Gets the Municipality intersection settings.
        /// </summary>
        /// <returns>The Municipality intersection settings</returns>
        private IntersectionTreeviewSettings GetMunicipalityIntersectionSettings()
        {
            // Disposes the municipality settings from the previous rebuild before creating new
            // ones.
            this.municipalityIntersectionSettings?.Dispose();
            // Same text classes as the plan settings, with GM_IS_RE_PLAN_MUNIC as the intersection
            // class and the GM_AD_MUNICIPALITY targets.
            this.municipalityIntersectionSettings = new IntersectionTreeviewSettings
            {
                TcenFeatureClassName = "GM_REAL_ESTATE_PLAN_TCEN",
                TsurFeatureClassName = "GM_REAL_ESTATE_PLAN_TSUR",
                IntersectionFeatureClassName = "GM_IS_RE_PLAN_MUNIC",
                PlanTsurFeatureClassName = "GM_AD_MUNICIPALITY_TSUR",
                PlanTCenFeatureClassName = "GM_AD_MUNICIPALITY_TCEN",
                PlanCFeatureClassName = "GM_AD_MUNICIPALITY_C"
            };
            return this.municipalityIntersectionSettings;
        }
    }
}
