using System;
using System.Collections.Generic;
using BELDERIX.IM.API.ObjectWorkflows.Properties;

namespace BELDERIX.IM.API.ObjectWorkflows.Nodes
{
    /// <summary>
    /// Collection of WfStructureNodes
    /// </summary>
    public sealed class WfStructureNodeCollection : IList<WfStructureNode>
    {
        /// <summary>
        /// The owner of this collection, assigned as _parentNode to every node added.
        /// </summary>
        private WfStructureNode parentNode;            
        private List<WfStructureNode> nodeList = new List<WfStructureNode>();

        internal WfStructureNodeCollection(WfStructureNode parentnode)
        {
            parentNode = parentnode;
        }

        #region IList<WfStructureNode> Members

        /// <summary>
        /// IndexOf
        /// </summary>
        public int IndexOf(WfStructureNode item)
        {
            return nodeList.IndexOf(item);
        }

        /// <summary>
        /// Insert
        /// </summary>
        public void Insert(int index, WfStructureNode item)
        {
            if (!IsRelationValid(item))
            {
                throw new ArgumentException(Resources.InvalidRelation);
            }
            nodeList.Insert(index, item);
            // The parent link is set only after validation and insertion, so a rejected item keeps
            // its old parent.
            item._parentNode = parentNode;
        }

        /// <summary>
        /// RemoveAt
        /// </summary>
        public void RemoveAt(int index)
        {
            // The parent link is cleared before removal, while the entry can still be reached by
            // index.
            nodeList[index]._parentNode = null;
            nodeList.RemoveAt(index);
        }

        /// <summary>
        /// Gets/Sets the object WfStructureNode at the position index 
        /// </summary>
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
                    throw new ArgumentException(Resources.InvalidRelation);
                }
                nodeList[index] = value;
                value._parentNode = parentNode;
            }
        }

        #endregion

        #region ICollection<WfStructureNode> Members

        /// <summary>
        /// Adds a new object to the collection.
        /// </summary>
        public void Add(WfStructureNode item)
        {
            if (!IsRelationValid(item))
            {
                throw new ArgumentException(Resources.InvalidRelation);
            }

            nodeList.Add(item);
            item._parentNode = parentNode;
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public void Clear()
        {
            foreach (WfStructureNode node in nodeList)
            {
                node._parentNode = null;
            }
            nodeList.Clear();
        }

        /// <summary>
        /// Returns true if the collection contains the object.
        /// </summary>
        public bool Contains(WfStructureNode item)
        {
            return nodeList.Contains(item);
        }

        /// <summary>
        /// Copies the nodes to an array.
        /// </summary>
        public void CopyTo(WfStructureNode[] array, int arrayIndex)
        {
            nodeList.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the count of nodes in the collection.
        /// </summary>
        public int Count
        {
            get { return nodeList.Count; }
        }

        /// <summary>
        /// Not readonly collection.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the node from the collection.
        /// </summary>
        public bool Remove(WfStructureNode item)
        {
            // The parent link is cleared even when the item is not in this list.
            item._parentNode = null;
            return nodeList.Remove(item);
        }

        #endregion

        #region IEnumerable<WfStructureNode> Members

        /// <summary>
        /// For enumerating in foreach.
        /// </summary>
        /// <returns>Returns the enumerator object</returns>
        public IEnumerator<WfStructureNode> GetEnumerator()
        {
            return nodeList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// For enumerating in foreach.
        /// </summary>
        /// <returns>Returns the enumerator object</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return nodeList.GetEnumerator();
        }

        #endregion


        private bool IsRelationValid(WfStructureNode item)
        {
            switch (item.RelationType)
            {
                // NoRelation nodes are valid only in a collection without an owner. A structure
                // node's own collection always has one, so they cannot be added there.
                case WfStructureNodeRelationType.NoRelation:
                    // Node should not has a parent relation
                    if (parentNode != null)
                    {
                        return false;
                    }
                    break;
                case WfStructureNodeRelationType.ParentIsChild:
                    // Node should has this node as parent but featureclass is not a child of the relation one. 
                    if (item.ParentRelation.ChildFeatureClass != parentNode.FeatureClass)
                    {
                        return false;
                    }
                    break;
                case WfStructureNodeRelationType.ParentIsParent:
                    // Node should has this node as parent but featureclass is not a parent of the relation one.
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
