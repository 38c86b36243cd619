/*
 * Keeps an ordered list of Item objects that callers reach by position or by a string key, and
 * lets them add, remove or clear items in place. String lookups and string removals both resolve a
 * position through FindIndex, which tries captions, then IDs, then the decimal position.
 * Position-based members check bounds against Count and throw a plain Exception on failure.
 */
using System;
using System.ComponentModel;

namespace Norsarex.WebMenu.Mvc
{
    internal class Items : System.Collections.IEnumerable
    {
        private Object userData;
        /// <summary>
        /// Backing store whose order is the order seen by both indexers and the enumerator.
        /// </summary>
        private System.Collections.ArrayList items;

        /// <summary>
        /// Appends a caller-supplied item with no bounds check, unlike Add, which creates a fresh
        /// Item.
        /// </summary>
        internal void AppendItem(Item item)
        {
            items.Insert(items.Count, item);
        }

        /// <summary>
        /// Makes three full passes in priority order, so a caption match wins over an ID match and
        /// both win over a position; for key "2", an item captioned "2" at position 0 gives 0, not
        /// 2. Returns -1 when no pass matches.
        /// </summary>
        internal int FindIndex(string key)
        {
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                if (key == this[i].Caption)
                    return i;
            }
            for (int i = 0; i < count; i++)
            {
                if (key == this[i].ID)
                    return i;
            }
            for (int i = 0; i < count; i++)
            {
                // Only plain decimal text matches, so "02" or " 2" finds nothing here.
                if (key == i.ToString())
                    return i;
            }
            return -1;
        }

        public Items()
        {
            items = new System.Collections.ArrayList();
        }

        [Description("Returns/sets the user data of the items collection.")]
        [Browsable(false)]
        public virtual Object UserData
        {
            get
            {
                return userData;
            }
            set
            {
                userData = value;
            }
        }

        [Description("Returns the item object at the specified index.")]
        public virtual Item this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new System.Exception("Index out of bounds");
                return items[index] as Item;
            }
        }

        [Description("Returns the item object at the specified index.")]
        public virtual Item this[string index]
        {
            get
            {
                int position = FindIndex(index);
                if (position == -1)
                    throw new System.Exception("Element not found");

                return this[position];
            }
        }

        [Description("Returns the number of item objects in the collection.")]
        [Browsable(false)]
        public virtual int Count
        {
            get
            {
                return items.Count;
            }
        }

        [Description("Returns the enumerator object for the items collection.")]
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        [Description("Adds an item object at the specified index.")]
        public virtual Item Add(int index)
        {
            // Index may equal Count, which appends; with Count 3, Add(3) puts the new item at
            // position 3.
            if (index < 0 || index > Count)
                throw new System.Exception("Index out of bounds");
            Item item = new Item();
            items.Insert(index, item);
            return item;
        }

        [Description("Adds an item object at the last index.")]
        public virtual Item Add()
        {
            return Add(Count);
        }

        [Description("Removes an item object at the specified index.")]
        public virtual void Remove(int index)
        {
            if (index < 0 || index >= Count)
                throw new System.Exception("Index out of bounds");
            items.RemoveAt(index);
        }

        [Description("Removes an item object at the specified index.")]
        public virtual void Remove(string index)
        {
            int position = FindIndex(index);
            if (position == -1)
                throw new System.Exception("Element not found");

            // FindIndex only returns in-range positions, so the bounds check in Remove(int) passes
            // here.
            Remove(position);
        }

        [Description("Removes all item objects from the collection.")]
        public virtual void Clear()
        {
            items.Clear();
        }
    }
}
