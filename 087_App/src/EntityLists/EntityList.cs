/*
 * Holds drawing entities in order and can copy them. CloneAll presizes a new list to the current
 * count and adds each element's Clone in the same order.
 */
using System.Collections.Generic;

namespace EntityLists
{
    class EntityList : List<Entities.DrawingEntity>
    {
        internal EntityList() { }

        internal EntityList(int capacity)
        {
            Capacity = capacity;
        }

        internal EntityList CloneAll()
        {
            EntityList Pca = new EntityList(this.Count);

            foreach (Entities.DrawingEntity Com in this)
            {
                Pca.Add(Com.Clone());
            }

            return Pca;
        }
    }
}
