/*
 * Opens attribute forms in the active document. The first overload looks up a single feature by
 * class name and FID, reads a long from a named attribute and opens the dialog for that value. The
 * other overloads open dialogs for a feature list, or for feature-class/FID pairs grouped so each
 * class gets one dialog call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using log4net;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Controllers
{
#pragma warning disable 1591
    internal class FormularShowFormInteractions
    {
        private readonly ILog logger;
        private readonly Application application;

        internal FormularShowFormInteractions(Application appInstance, ILog logInstance)
        {
            this.application = appInstance;
            this.logger = logInstance;
        }
        #region OpenForm

        /// <summary>
        /// Formular anzeigen
        /// </summary>
        internal void OpenForm(string featureClass, long fid, string formAttribut)
        {
            try
            {
                Document doc = this.application.Documents.Active;
                if (doc == null)
                {
                    this.logger.Error(Resources.norlavan00001msg);
                    return;
                }

                // The null-conditional gives null when the class name is not found, so an unknown
                // class and a missing feature both reach the same message box.
                Feature f1 = doc.Connection.FeatureClasses[featureClass]?.GetFeature(fid);
                if (f1 == null)
                {
                    this.application.MessageBox(Resources.norlavan00002msg, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

                Autodesk.Map.IM.Data.Attribute attrib = f1.Attributes[formAttribut];
                // A missing or DBNull attribute returns silently. The value opened is this
                // attribute's long, not the looked-up feature's own FID.
                if (attrib == null || attrib.IsDBNull)
                    return;

                doc.OpenDialog(attrib.ValueLong);
            }
            catch
            {
                // Any exception during lookup or opening ends here as a generic error message
                // instead of propagating.
                this.application.MessageBox(Resources.DlgMainShowFormErrorMsg, Resources.genModulName);
            }
        }

        internal void OpenForm(IEnumerable<Feature> features)
        {
            if (features == null) throw new ArgumentNullException(nameof(features));

            Document doc = this.application.Documents.Active;
            doc.OpenDialog(new FeatureList(features));
        }

        internal void OpenForm(IEnumerable<FcFidPair> featureClassPairs)
        {
            if (featureClassPairs == null) throw new ArgumentNullException(nameof(featureClassPairs));

            // Enumerated once, so the empty check and the grouping both work from the same list.
            List<FcFidPair> pairs = featureClassPairs.ToList();
            if (pairs.Count == 0)
                return;

            Document doc = this.application.Documents.Active;

            // Group by FeatureClass
            var groups = pairs.ToLookup(featureClassPair => featureClassPair.FeatureClass);
            // ToLookup yields groups in order of first appearance. For example, pairs (A,1),
            // (B,2), (A,3) give two calls: A with 1 and 3, then B with 2.
            foreach (IGrouping<FeatureClass, FcFidPair> grouping in groups)
            {
                doc.OpenDialog(grouping.ToList());
            }
        }

        #endregion
    }
#pragma warning restore 1591
}
