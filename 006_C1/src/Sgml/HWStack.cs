/*
 * A growable stack of reusable object slots. Push hands back whatever object already sits in the
 * next slot, so a caller can refill it instead of allocating, and it grows the backing array by a
 * fixed step when full. Count is the number of slots in use and Size is the allocated capacity.
 */
namespace Sgml
{
    /// <summary>
    /// Stack used to reduce memory allocation
    /// </summary>
    internal class HWStack 
    {
        private object[] items;
        private int size;
        private int count;
        private int growth;

        public HWStack(int growth) 
        {
            this.growth = growth;
        }

        // Properties
        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }

        public int Size 
        {
            get
            {
                return size;
            }
        }

        public System.Object this[int i] 
        {
            get
            {
                if (i < 0 || i >= size)
                    return null;
                return items[i];
            }
            set
            {
                items[i] = value;
            }
        }
        // Stack functions
        public object Pop() 
        {
            // After dropping the top slot, returns the element now on top, or null once the stack
            // is empty. For example, with Count 3, Pop leaves Count 2 and returns items[1].
            count--;
            if (count > 0) 
            {
                return items[count-1];
            }
            return null;
        }

        public object Push() 
        {
            if (count == size) 
            {
                // Grows by growth slots, copying existing references. With growth 10, the first
                // Push allocates 10 slots.
                int newSize = size + growth;
                object[] newItems = new object[newSize];
                if (items != null) 
                {
                    System.Array.Copy(items, newItems, size);
                }
                size = newSize;
                items = newItems;
            }
            // The slot's content is returned as it stands. It is null for a slot never filled,
            // which the caller then sets through the indexer.
            return items[count++];
        }

        public void RemoveAt(int i)
        {
            items[i] = null;
            // Later entries shift down one place to close the gap.
            System.Array.Copy(items, i+1, items, i, count-i-1);
            count--;
        }
    }
}
