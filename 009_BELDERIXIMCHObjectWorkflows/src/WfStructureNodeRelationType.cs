/*
 * Names three relation kinds, NoRelation, ParentIsParent and ParentIsChild. No values are
 * assigned, so they are 0, 1 and 2.
 */
namespace BELDERIX.IM.CH.ObjectWorkflows
{

	public enum WfStructureNodeRelationType
	{
		NoRelation,
		ParentIsParent,
		ParentIsChild
	}
}
