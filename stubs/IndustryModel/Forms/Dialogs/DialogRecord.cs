// Stand-in for the records of an Industry Model feature class form: the shown features, the first
// being the current one.
namespace Autodesk.Map.IM.Forms.Dialogs
{
    public class DialogRecord
    {
        /// <summary>The FIDs of the shown features, the current one first.</summary>
        public long[] Fids { get; internal set; } = new long[0];

        /// <summary>Whether the form shows a record.</summary>
        public bool Available => Fids.Length > 0;

        public int Count => Fids.Length;

        /// <summary>The keys (FIDs) of the shown records.</summary>
        public System.Collections.Generic.IEnumerable<string> Keys => System.Linq.Enumerable.Select(Fids, fid => fid.ToString(System.Globalization.CultureInfo.InvariantCulture));

        /// <summary>The FID of the current record.</summary>
        public long Fid() => Fids[0];

        /// <summary>Reloads the record shown (the stand-in's form reads it from the database each time; it says so).</summary>
        public void Refresh() => Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Record {string.Join(",", Fids)} reloaded");

        internal Dialog Dialog { get; set; }

        /// <summary>Writes the values of the form's selected reference row into the shown records (in global
        /// update mode all of them, else the current one).</summary>
        public void SetReferenceRecord()
        {
            var row = Dialog.ReferenceRecords.SelectedRow;
            if (row == null || !Available)
            {
                return;
            }
            foreach (var fid in Dialog.Mode == DialogMode.GlobalUpdate ? Fids : new[] { Fid() })
            {
                var feature = Dialog.FeatureClass.GetFeature(fid);
                foreach (var attribute in row.ReferenceAttributes)
                {
                    feature.Attributes[attribute.Name].Value = attribute.Value;
                }
                Dialog.FeatureClass.UpdateFeature(ref feature);
            }
        }
    }
}
