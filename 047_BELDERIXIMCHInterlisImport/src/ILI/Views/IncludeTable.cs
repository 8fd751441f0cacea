using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Views
{
    /// <summary>&lt;- Table.Attribute: the rows of another table that refer to this one through the attribute.</summary>
    public class IncludeTable : ViewConstraint
    {
        private readonly string tableName;

        public IncludeTable(string tableName, string attributeName)
            : base(attributeName)
        {
            this.tableName = tableName;
        }

        public string TableName
        {
            get { return tableName; }
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            sb.Append("<- ");
            sb.Append(tableName);
            sb.Append('.');
            sb.Append(AttributeName);
        }
    }
}
