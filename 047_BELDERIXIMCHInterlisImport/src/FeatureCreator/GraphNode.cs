/*
 * Generic tree node holding a pair of settable values and a list of child nodes. The child list is
 * created empty in the constructor and exposed as a live IList, so callers build the tree by
 * adding nodes to it directly; nodes keep no link to their parent.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
    class GraphNode<T, U>
    {
        private T tValue;
        private U uValue;
        private List<GraphNode<T, U>> children;

        public GraphNode(T first, U second)
        {
            tValue = first;
            uValue = second;
            children = new List<GraphNode<T, U>>();
        }

        public T First
        {
            get { return tValue; }
            set { tValue = value; }
        }

        public U Second
        {
            get { return uValue; }
            set { uValue = value; }
        }

        public System.Collections.Generic.IList<GraphNode<T, U>> Children
        {
            get { return children; }
        }
    }
}
