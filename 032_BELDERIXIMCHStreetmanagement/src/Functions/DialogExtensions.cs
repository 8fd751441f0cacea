/*
 * Extension methods on DialogPlugIn that check whether a named control is on the dialog and let
 * the user pick a feature on the map, either limited to one feature class through
 * DocumentExtensions or from any class.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    public static class DialogExtensions
    {
        public static bool CheckIsControlOnForm(this DialogPlugIn plugin, string labelName)
        {
            return plugin.Dialog.Controls.Contains(labelName);
        }

        public static Feature SelectFromMap(this DialogPlugIn plugin, string featureClass)
        {
            return DocumentExtensions.SelectFromMap(plugin.Document, featureClass);
        }

        /// <summary>
        /// Returns the picked feature of any class. It returns null when the user cancels or the
        /// call throws, and the class, index and count outputs are discarded.
        /// </summary>
        public static Feature? SelectFromMap(this DialogPlugIn plugin)
        {
            try
            {
                if (!plugin.Document.Map.ChooseFeature(Properties.Resources.SelectInMap,
                out Feature feature, out FeatureClass foundFeatureClass, out int index, out int recordCount))
                {
                    return null;
                }

                return feature;
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
