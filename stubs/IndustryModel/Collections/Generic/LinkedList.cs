// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.LinkedList: a doubly linked
// list whose nodes the caller makes and links in.
using System;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class LinkedList<T> : ICollection<T>
    {
        private Node head;
        private Node tail;
        private int count;

        public class Node
        {
            internal Node next;
            internal Node previous;
            internal LinkedList<T> list;

            public Node(T item)
            {
                Item = item;
            }

            public T Item { get; set; }

            /// <summary>Links this node in as the list's last node.</summary>
            public void InsertAsTail(LinkedList<T> list)
            {
                if (this.list != null)
                    throw new InvalidOperationException();
                this.list = list;
                previous = list.tail;
                if (list.tail != null)
                    list.tail.next = this;
                else
                    list.head = this;
                list.tail = this;
                list.count++;
            }

            /// <summary>Unlinks this node from its list.</summary>
            public void Remove()
            {
                if (list == null)
                    return;
                if (previous != null) previous.next = next; else list.head = next;
                if (next != null) next.previous = previous; else list.tail = previous;
                list.count--;
                list = null;
                next = previous = null;
            }
        }

        public int Count => count;

        public bool IsReadOnly => false;

        public void Add(T item) => new Node(item).InsertAsTail(this);

        public void Clear()
        {
            head = tail = null;
            count = 0;
        }

        public bool Contains(T item) => Find(item) != null;

        public void CopyTo(T[] array, int arrayIndex)
        {
            foreach (T item in this)
                array[arrayIndex++] = item;
        }

        public bool Remove(T item)
        {
            Node node = Find(item);
            if (node == null)
                return false;
            node.Remove();
            return true;
        }

        private Node Find(T item)
        {
            for (Node node = head; node != null; node = node.next)
                if (EqualityComparer<T>.Default.Equals(node.Item, item))
                    return node;
            return null;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (Node node = head; node != null; node = node.next)
                yield return node.Item;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
