// Stand-in for the records of an Industry Model feature class form: the shown features, the first
// being the current one.
namespace Autodesk.Map.IM.Forms.Dialogs
{
    public class DialogRecord
    {
        internal long[] Fids { get; set; } = new long[0];

        public int Count => Fids.Length;

        /// <summary>The FID of the current record.</summary>
        public long Fid() => Fids[0];
    }
}
