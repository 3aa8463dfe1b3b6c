using System;

namespace Sgml {
        // Class: HWStack
        // A stack which can efficiently reuse pre-allocated storage for elements that it needs to push onto the stack.
        internal class HWStack {
                //
                // Constructor
                // Construct an HWStack object
                //
                // Parameters:
                // growth - number of elements to increment the array by
                //
                public HWStack(int growth) {
                  // growth must be above zero, or a full stack never gains room. With growth 10,
                  // the capacity goes 10, 20, 30.
                  this.growth = growth;
                }

                /// <summary>
                /// Slots at Count and above keep their old objects, so Push can hand them back for
                /// reuse.
                /// </summary>
                private object[] items;
                private int size;
                private int count;
                private int growth;

                // Property: Count
                // Returns the number of elements in the stack
                public int Count { get { return count; } set { count = value; } }

                // Property: Size
                // Returns the stack size
                public int Size { get { return size; } }

                // Property: Item
                // Get or set an item in the stack at the specified index
                // The method will return nil if the index is out of bounds
                public object this[int i] {
                    get {
                      // Bounds are checked against size, not count, so a slot above Count can
                      // still return an old object.
                      if (i < 0 || i >= size) {
                          return null;
                      }
                      return items[i];
                    }
                    set {
                      items[i] = value;
                    }
                }

                // Method: Pop
                // Pops the element off the top of the stack and returns the element pointed to after the pop, or
                // nil if there is now nothing on the stack
                public object Pop() {
                  // Returns the new top, not the element removed. The removed element stays in its
                  // slot for reuse.
                  count--;
                  if (count > 0) return items[count - 1];
                  return null;
                }

                // Method: Push
                // Allocates more memory to the stack if necessary
                public object Push() {
                  if (count == size) {
                    // dynamically grow array
                    int n = size + growth;
                    object[] t = new object[n];
                    if (items != null) {
                      Array.Copy(items, t, size);
                    }
                    size = n;
                    items = t;
                  }
                  // Returns whatever object is already in the slot, which is null the first time
                  // it is used. The caller stores a new object through the indexer in that case.
                  return items[count++];
                }

                // Method: Remove an item out at the specified index
                // i - the index
                public void RemoveAt(int i) {
                  items[i] = null;
                  // Moves the count-i-1 items above i down by one.
                  Array.Copy(items, i + 1, items, i, count-i-1);
                  count--;
                }
        }
}
