// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Explorer.TreeDefStmt: a statement used by a
// tree definition (equal when definition and statement are).
namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeDefStmt
    {
        public TreeDefStmt(TreeExplorer explorer, long definitionId, long statementId)
        {
            DefinitionID = definitionId;
            StatementID = statementId;
        }

        public long DefinitionID { get; }

        public long StatementID { get; }

        public override bool Equals(object obj) => obj is TreeDefStmt other && other.DefinitionID == DefinitionID && other.StatementID == StatementID;

        public override int GetHashCode() => (DefinitionID, StatementID).GetHashCode();
    }
}
