using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    /// <summary>
    /// The FORMAT of an INTERLIS 1 transfer: FREE, or FIX with a line size and a TID size.
    /// </summary>
    public class Format : ILIBase
    {
        private readonly bool isFree;
        private readonly long lineSize;
        private readonly long tidSize;

        /// <summary>FORMAT FREE.</summary>
        public Format()
        {
            this.isFree = true;
        }

        /// <summary>FORMAT FIX WITH LINESIZE = lineSize, TIDSIZE = tidSize.</summary>
        public Format(long lineSize, long tidSize)
        {
            this.lineSize = lineSize;
            this.tidSize = tidSize;
        }

        public bool IsFree
        {
            get { return isFree; }
        }

        public long LineSize
        {
            get { return lineSize; }
        }

        public long TidSize
        {
            get { return tidSize; }
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Indent(sb, indention, level);
            if (isFree)
                sb.Append("FORMAT FREE;");
            else
                sb.AppendFormat("FORMAT FIX WITH LINESIZE = {0}, TIDSIZE = {1};", lineSize, tidSize);
            sb.AppendLine();
            if (withComments)
                AddCommentsToIli(sb, indention, level);
        }
    }
}
