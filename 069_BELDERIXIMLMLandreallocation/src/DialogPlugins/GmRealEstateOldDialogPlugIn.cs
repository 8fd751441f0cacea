/*
 * Fills the plan and municipality info tree views of the old real estate dialog with the plans and
 * municipalities that intersect the current record. Load records which of the two tree view
 * controls the layout contains. Every RecordChecking on an available record outside New mode
 * rebuilds each present view through IntersectionTreeviewHelper.Initialize. Each rebuild passes a
 * newly built settings object that names the old real estate text classes, the intersection class
 * and the target plan or municipality classes. The previous settings object is disposed first, so
 * the plug-in holds at most one of each kind.
 */
namespace BELDERIX.IM.LM.Landreallocation.DialogPlugins
{
    using BELDERIX.IM.API.Functions;
    using BELDERIX.IM.LM.Landreallocation.Controllers;
    using System;

    /// <summary>
    /// dialog plugin for dialog <c>dlgGmReAltevonF4</c>
    /// </summary>
    [DialogPlugin(MDFPath = "mdf.d.GmReAltevonF4")]
    public sealed class GmRealEstateOldDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        /// <summary>
        /// Last settings object handed to the helper for each view, kept so that the next rebuild
        /// can dispose it before replacing it.
        /// </summary>
        private IntersectionTreeviewSettings municipalityIntersectionSettings;
        private IntersectionTreeviewSettings planIntersectionSettings;
        /// <summary>
        /// Set only by Load; while it is false, the plan view is never rebuilt.
        /// </summary>
        private bool treeViewPlanInfoIsExists;
        private const string treeViewPlanInfoName = "$APIPLANINFOTREEVIEW";

        private bool treeViewMunicipalityIsExists;
        private const string treeViewMunicipalityName = "$APIMUNICIPALITYTREEVIEW";

        /// <summary>
        /// initialize a new instance of the <see cref="GmRealEstateOldDialogPlugIn" /> class
        /// </summary>
        public GmRealEstateOldDialogPlugIn()
        {
            // Load has to run before RecordChecking to set the existence flags; until then both
            // flags are false and no view is built.
            Load += GmRealEstateOldDialogPlugIn_Load;
            RecordChecking += GmRealEstateOldDialogPlugIn_RecordChecking;
        }

        /// <summary>
        /// handles the <see cref="E:Load" /> event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void GmRealEstateOldDialogPlugIn_Load(object sender, EventArgs e)
        {
            // This looks up the control by name only; the control type is not checked here.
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
        private void GmRealEstateOldDialogPlugIn_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            // In New mode or with no available record, the trees are left as they are; otherwise
            // both present views are rebuilt on every record check, not just once.
            if (this.Dialog.Record.Available && this.Dialog.Mode != Autodesk.Map.IM.Forms.DialogMode.New)
            {
                this.InitializeTreeviews();
            }
        }

        /// <summary>
        /// Initializes the tree views for plan and municipalty info.
        /// </summary>
        private void InitializeTreeviews()
        {
            if (treeViewPlanInfoIsExists)
            {
                // Plan nodes use GetNameNumber, while the municipality view uses
                // GetNameNumberIdent, so the two trees label their nodes differently.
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
            // On the first call the field is null and ?. skips Dispose; on later calls the
            // settings from the previous record are released.
            this.planIntersectionSettings?.Dispose();
            // Pairs the GM_REAL_ESTATE_OLD text classes with GM_IS_RE_OLD_PLAN and the GM_AD_PLAN
            // classes; these names affect only this dialog's plan view.
            this.planIntersectionSettings = new IntersectionTreeviewSettings
            {
                TcenFeatureClassName = "GM_REAL_ESTATE_OLD_TCEN",
                TsurFeatureClassName = "GM_REAL_ESTATE_OLD_TSUR",
                IntersectionFeatureClassName = "GM_IS_RE_OLD_PLAN",
                PlanTsurFeatureClassName = "GM_AD_PLAN_TSUR",
                PlanTCenFeatureClassName = "GM_AD_PLAN_TCEN",
                PlanCFeatureClassName = "GM_AD_PLAN_C"
            };
            // The returned instance stays owned by the field and is disposed on the next call.
            return this.planIntersectionSettings;
        }

        /// <summary>
        /// Gets the municipality intersection settings.
        /// </summary>
        /// <returns>The municipality intersection settings</returns>
        private IntersectionTreeviewSettings GetMunicipalityIntersectionSettings()
        {
            // Same dispose-then-replace step as for the plan settings, applied to the municipality
            // view's settings.
            this.municipalityIntersectionSettings?.Dispose();
            // Shares the old real estate text classes with the plan settings but uses
            // GM_IS_RE_OLD_MUNICIP and the GM_AD_MUNICIPALITY classes.
            this.municipalityIntersectionSettings = new IntersectionTreeviewSettings
            {
                TcenFeatureClassName = "GM_REAL_ESTATE_OLD_TCEN",
                TsurFeatureClassName = "GM_REAL_ESTATE_OLD_TSUR",
                IntersectionFeatureClassName = "GM_IS_RE_OLD_MUNICIP",
                PlanTsurFeatureClassName = "GM_AD_MUNICIPALITY_TSUR",
                PlanTCenFeatureClassName = "GM_AD_MUNICIPALITY_TCEN",
                PlanCFeatureClassName = "GM_AD_MUNICIPALITY_C"
            };
            // Like the plan settings, this object stays owned by the field until the next rebuild
            // disposes it.
            return this.municipalityIntersectionSettings;
        }
    }
}
