/*
 * Holds the child structure nodes of one owning WfStructureNode in a list and keeps each child's
 * parent link in step with membership. Add, Insert and the indexer setter first check that the
 * node's relation attaches to the owner's feature class, and throw ArgumentException if it does
 * not. RemoveAt, Remove and Clear reset the parent link of the removed nodes to null.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
  public sealed class WfStructureNodeCollection : IList<WfStructureNode>, ICollection<WfStructureNode>, IEnumerable<WfStructureNode>
  {
    /// <summary>
    /// The owning node. WfStructureNode passes itself when it builds its collection, so for those
    /// collections this is never null.
    /// </summary>
    WfStructureNode parentNode;
    private List<WfStructureNode> nodeList = new List<WfStructureNode>();

    internal WfStructureNodeCollection(WfStructureNode parentnode)
    {
      parentNode = parentnode;
    }

    #region IList<WfStructureNode> Members
    public int IndexOf(WfStructureNode item)
    {
      return nodeList.IndexOf(item);
    }

    public void Insert(int index, WfStructureNode item)
    {
      if (!IsRelationValid(item))
      {
        throw new ArgumentException(Properties.Resources.InvalidRelation);
      }
      // The parent link is set only after the list change succeeds, so a failed insert (for
      // example an index out of range) leaves the node unattached.
      nodeList.Insert(index, item);
      item._parentNode = parentNode;
    }

    public void RemoveAt(int index)
    {
      // Reading the element first means an invalid index throws before anything is changed.
      nodeList[index]._parentNode = null;
      nodeList.RemoveAt(index);

    }

    public WfStructureNode this[int index]
    {
      get
      {
        return nodeList[index];
      }
      set
      {
        if (!IsRelationValid(value))
        {
          throw new ArgumentException(Properties.Resources.InvalidRelation);
        }
        nodeList[index] = value;
        value._parentNode = parentNode;
      }
    }
    #endregion

    #region ICollection<WfStructureNode> Members

    public void Add(WfStructureNode item)
    {
      if (!IsRelationValid(item))
      {
        throw new ArgumentException(Properties.Resources.InvalidRelation);
      }
      nodeList.Add(item);
      item._parentNode = parentNode;
    }

    public void Clear()
    {
      // Every child is unlinked before the list is emptied, so no former child still reports
      // HasParent.
      foreach (WfStructureNode n in nodeList)
      {
        n._parentNode = null;
      }
      nodeList.Clear();
    }

    public bool Contains(WfStructureNode item)
    {
      return nodeList.Contains(item);
    }

    public void CopyTo(WfStructureNode[] array, int arrayIndex)
    {
      nodeList.CopyTo(array, arrayIndex);
    }

    public int Count
    {
      get
      {
        return nodeList.Count;
      }
    }

    public bool IsReadOnly
    {
      get
      {
        return false;
      }
    }

    public bool Remove(WfStructureNode item)
    {
      item._parentNode = null;
      return nodeList.Remove(item);
    }
    #endregion

    #region IEnumerable<WfStructureNode> Members

    public IEnumerator<WfStructureNode> GetEnumerator()
    {
      return nodeList.GetEnumerator();
    }

    #endregion

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return nodeList.GetEnumerator();
    }

    #endregion

    /// <summary>
    /// An item fits when the side of its relation that faces the parent names the owner's class.
    /// Example: if the owner holds class A and the item is ParentIsParent, the relation's parent
    /// class must be A; if the item is ParentIsChild, the relation's child class must be A. A
    /// NoRelation item fits only when there is no owner, so the collections that WfStructureNode
    /// builds reject it.
    /// </summary>
    private bool IsRelationValid(WfStructureNode item)
    {
      switch (item.RelationType)
      {
        case WfStructureNodeRelationType.NoRelation:
          if (parentNode != null)
          {
            return false;
          }
          break;
        case WfStructureNodeRelationType.ParentIsChild:
          if (item.ParentRelation.ChildFeatureClass != parentNode.FeatureClass)
          {
            return false;
          }
          break;
        case WfStructureNodeRelationType.ParentIsParent:
          if (item.ParentRelation.ParentFeatureClass != parentNode.FeatureClass)
          {
            return false;
          }
          break;
      }

      return true;
    }
  }
}
