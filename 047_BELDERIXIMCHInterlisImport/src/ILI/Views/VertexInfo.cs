/*
 * Holds the attribute name and free explanation text of a VERTEXINFO view constraint, and writes
 * them back as ILI text.
 */
using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Views
{
    /// <summary>VERTEXINFO attribute // explanation //: what the vertices of a line tell.</summary>
    public class VertexInfo : ViewConstraint
    {
        private readonly string explanation;

        public VertexInfo(string attributeName, string explanation)
            : base(attributeName)
        {
            this.explanation = explanation;
        }

        public string Explanation
        {
            get { return explanation; }
        }

        /// <summary>
        /// Writes the explanation unchanged between "// " and " //", with no indent or line end,
        /// and ignores withComments; for example "VERTEXINFO Linie // Hoehe //".
        /// </summary>
        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            sb.Append("VERTEXINFO ");
            sb.Append(AttributeName);
            sb.Append(" // ");
            sb.Append(explanation);
            sb.Append(" //");
        }
    }
}
