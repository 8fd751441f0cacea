namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    /// <summary>
    /// Defines the relation type between two nodes
    /// </summary>
    public enum WfStructureNodeRelationType
    {
        /// <summary>
        /// Zero is the default, so an unset value means no relation.
        /// </summary>
        NoRelation = 0,
        ParentIsParent = 1,
        ParentIsChild = 2,
    }
}
