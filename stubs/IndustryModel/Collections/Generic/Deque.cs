// Stand-in for the Industry Model's Autodesk.Map.IM.Collections.Generic.Deque: a double-ended queue on
// a ring buffer, indexed from the front.
using System;

namespace Autodesk.Map.IM.Collections.Generic
{
    public class Deque<T>
    {
        private T[] items = new T[16];
        private int front;

        public int Count { get; private set; }

        /// <summary>How many items fit before the buffer grows (one slot of the ring stays free).</summary>
        public int Capacity => items.Length - 1;

        public T this[int index]
        {
            get
            {
                if (index < 0 || index >= Count) throw new ArgumentOutOfRangeException(nameof(index));
                return items[(front + index) % items.Length];
            }
            set
            {
                if (index < 0 || index >= Count) throw new ArgumentOutOfRangeException(nameof(index));
                items[(front + index) % items.Length] = value;
            }
        }

        public void PushBack(T item)
        {
            if (Count == Capacity) Resize(2 * items.Length - 1);
            items[(front + Count) % items.Length] = item;
            Count++;
        }

        public void PushFront(T item)
        {
            if (Count == Capacity) Resize(2 * items.Length - 1);
            front = (front + items.Length - 1) % items.Length;
            items[front] = item;
            Count++;
        }

        public T PopFront()
        {
            T item = PeekFront();
            items[front] = default(T);
            front = (front + 1) % items.Length;
            Count--;
            return item;
        }

        public T PeekFront()
        {
            if (Count == 0) throw new InvalidOperationException("The deque is empty.");
            return items[front];
        }

        public T PeekBack()
        {
            if (Count == 0) throw new InvalidOperationException("The deque is empty.");
            return items[(front + Count - 1) % items.Length];
        }

        /// <summary>Sets the capacity; it must hold the items there are.</summary>
        public void Resize(int capacity)
        {
            if (capacity < Count) throw new ArgumentOutOfRangeException(nameof(capacity));
            var resized = new T[capacity + 1];
            for (int i = 0; i < Count; i++)
                resized[i] = items[(front + i) % items.Length];
            items = resized;
            front = 0;
        }
    }
}
