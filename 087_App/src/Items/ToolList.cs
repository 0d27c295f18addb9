/*
 * A list of ToolEntry objects whose Copy gives a new list, presized to the current count, that
 * holds a Copy of each entry rather than the same references.
 */
namespace Items
{
    using Entries;
    using System.Collections.Generic;

    internal class ToolList : List<ToolEntry>
    {
        internal ToolList()
        {
        }

        internal ToolList(int capacity)
        {
            base.Capacity = capacity;
        }

        internal ToolList Copy()
        {
            ToolList copy = new ToolList(this.Count);
            foreach (ToolEntry entry in this)
            {
                copy.Add(entry.Copy());
            }
            return copy;
        }
    }
}
