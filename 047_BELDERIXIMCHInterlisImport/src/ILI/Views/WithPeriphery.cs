using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Views
{
    /// <summary>WITH PERIPHERY attribute: the areas of an AREA attribute with their boundary.</summary>
    public class WithPeriphery : ViewConstraint
    {
        public WithPeriphery(string attributeName)
            : base(attributeName)
        { }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            sb.Append("WITH PERIPHERY ");
            sb.Append(AttributeName);
        }
    }
}
