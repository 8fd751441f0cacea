using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.API.Functions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public static class DocumentExtensions
    {
        /// <summary>
        /// Opens <see cref="FeatureDialog"/>s for the feature-class pairs.
        /// Each <see cref="FeatureDialog"/> contains all features that were given in <paramref name="featureClassPairs"/> from that feature class.
        /// </summary>
        public static void OpenForm(this Document document, IEnumerable<FcFidPair> featureClassPairs)
        {
            if (document == null || featureClassPairs == null) return;

            // The input is materialized once so a lazy sequence is not enumerated twice.
            var featureClassPairsList = featureClassPairs.ToList();
            if (featureClassPairsList.Count == 0) return;
            // Pairs are grouped by feature class so each class gets a single dialog holding all
            // its features.
            var groups = featureClassPairsList.ToLookup(featureClassPair => featureClassPair.FeatureClass);
            foreach (var group in groups)
            {
                document.OpenDialog(group.ToList());
            }
        }


        /// <summary>
        /// Opens <see cref="FeatureDialog"/>s for the features with the given having <paramref name="fids"/>.
        /// Each <see cref="FeatureDialog"/> contains all features from that feature class that were given in <paramref name="fids"/>.
        /// </summary>
        public static void OpenDialogAndActivateFirst(this Document document, IEnumerable<long> fids)
        {
            if (document == null || fids == null) return;
            var featureList = document.Connection.FeatureClasses.GetFeatures(fids, false).ToFeatureList();
            OpenDialogAndActivateFirst(document, featureList);
        }

        /// <summary>
        /// Opens <see cref="FeatureDialog"/>s for the features in <paramref name="toOpenFeatures"/>.
        /// Each <see cref="FeatureDialog"/> contains all features from that feature class that were given in <paramref name="toOpenFeatures"/>.
        /// </summary>
        public static void OpenDialogAndActivateFirst(this Document document, FeatureList toOpenFeatures)
        {
            if (document == null || toOpenFeatures == null) return;
            document.OpenDialog(toOpenFeatures);
            if (toOpenFeatures.Any())
            {
                // The first feature's class name is looked up because the dialog form is found by
                // that name in OpenForms.
                string firstClassName = document.Connection.FeatureClasses.GetFeatureClassWithFID(toOpenFeatures.FIDs.First()).Name;
                // The wait gives the dialog time to appear before it is activated; if the form is
                // not open by then, nothing is activated.
                Task.Delay(200).ContinueWith(task =>
                {
                    // The continuation runs on a pool thread, so the form is reached through the
                    // WPF dispatcher on the UI thread.
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        if (Application.OpenForms[firstClassName] != null)
                            Application.OpenForms[firstClassName].Activate();
                    });
                });
            }
        }
    }
}
