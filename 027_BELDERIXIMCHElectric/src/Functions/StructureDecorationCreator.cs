using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.Electric.Functions
{
    /// <summary>
    /// Digitizes decorations (outlines, areas) of a structure and links them to it.
    /// </summary>
    internal static class StructureDecorationCreator
    {
        /// <summary>
        /// The interaction's parameter holds, in this order: the name of the decoration class, the
        /// geometry type to digitize, whether snapping is used (or the decoration is a child), the
        /// FID of the structure, the attribute that links the decoration to it and the dialog
        /// plug-in that started it.
        /// </summary>
        internal static void InteractionDigitize(object sender, InteractionEventArgs e)
        {
            var parameters = (object[])e.Data;
            var featureClassName = (string)parameters[0];
            var digitizeType = (FeatureClassType)parameters[1];
            var fid = (long)parameters[3];
            var foreignKey = (string)parameters[4];
            var dialogPlugIn = (DialogPlugIn)parameters[5];

            var featureClass = dialogPlugIn.Document.Connection.FeatureClasses[featureClassName];
            if (featureClass == null)
            {
                return;
            }

            foreach (Feature feature in dialogPlugIn.Document.Map.DigitizeFeatures(featureClass, digitizeType, $"Digitize {featureClass.Caption}:", null, true))
            {
                var decoration = feature;
                decoration.Attributes[foreignKey].Value = fid;
                featureClass.UpdateFeature(ref decoration);
            }
        }
    }
}
