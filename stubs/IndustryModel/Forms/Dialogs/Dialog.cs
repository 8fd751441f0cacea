// Stand-in for the Industry Model's feature class form: the host shows no window; it says which
// features the form shows, and the first of them is the current record.
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Forms.Dialogs
{
    public class Dialog
    {
        internal Dialog(FeatureClass featureClass)
        {
            FeatureClass = featureClass;
        }

        public FeatureClass FeatureClass { get; }

        /// <summary>The records the form shows.</summary>
        public DialogRecord Record { get; } = new DialogRecord();

        public void Show(Feature feature) => Show(new[] { feature.FID });

        public void Show(long[] fids)
        {
            Record.Fids = fids;
            Editor.Output.WriteLine($"Form {FeatureClass.Caption} shows FIDs: {(fids.Length == 0 ? "none" : string.Join(", ", fids))}");
        }
    }
}
