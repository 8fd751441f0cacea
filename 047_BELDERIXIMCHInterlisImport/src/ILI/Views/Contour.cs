/*
 * Holds the attribute name and periphery flag of a CONTOUR view constraint and writes them back as
 * ILI text.
 */
using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Views
{
    /// <summary>CONTOUR attribute [WITH PERIPHERY]: the contour of a surface attribute.</summary>
    public class Contour : ViewConstraint
    {
        private readonly bool withPeriphery;

        public Contour(string attributeName, bool withPeriphery)
            : base(attributeName)
        {
            this.withPeriphery = withPeriphery;
        }

        public bool IsWithPeriphery
        {
            get { return withPeriphery; }
        }

        /// <summary>
        /// Writes only the clause, with no indent or line end, and ignores withComments; attribute
        /// Flaeche with periphery gives "CONTOUR Flaeche WITH PERIPHERY".
        /// </summary>
        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            sb.Append("CONTOUR ");
            sb.Append(AttributeName);
            if (withPeriphery)
                sb.Append(" WITH PERIPHERY");
        }
    }
}
