/*
 * An ordered list of Item objects kept in an ArrayList. Items can be looked up by position or by a
 * string, which is matched against captions first, then IDs, then the position written as digits.
 * Public Add creates the Item itself, while the internal AppendItem inserts an existing one.
 * Out-of-range indexes and failed string lookups throw a plain Exception with fixed messages,
 * which the tests compare.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Norsarex.WebMenu.Core
{
    public class Items : IEnumerable
    {
        public Items()
        {
            items = new ArrayList();
        }
        /// <summary>
        /// Kept only for the caller; nothing in this class reads it.
        /// </summary>
        private object userData;
        [Browsable(false)]
        [Description("Returns/sets the user data of the items collection.")]
        public virtual object UserData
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
        private ArrayList items;
        [Description("Returns the item object at the specified index.")]
        public virtual Item this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new Exception("Index out of bounds");
                // The as cast gives null for any element that is not an Item. Add and AppendItem
                // insert only Item objects.
                return items[index] as Item;
            }
        }
        [Description("Returns the item object at the specified index.")]
        public virtual Item this[string index]
        {
            get
            {
                // A string key goes through Find, so "2" picks an item captioned "2" before one
                // whose ID is "2". It falls back to position 2 only when neither matches.
                int i = this.Find(index);
                if (i == -1)
                    throw new Exception("Element not found");
                return this[i];
            }
        }
        [Browsable(false)]
        [Description("Returns the number of item objects in the collection.")]
        public virtual int Count
        {
            get
            {
                return items.Count;
            }
        }
        [Description("Returns the enumerator object for the items collection.")]
        public virtual IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
        [Description("Adds an item object at the specified index.")]
        public virtual Item Add(int index)
        {
            // The index may equal Count, which appends. With three items, Add(3) appends and
            // Add(4) throws.
            if (index < 0 || index > this.Count)
                throw new Exception("Index out of bounds");
            Item item = new Item();
            items.Insert(index, item);
            return item;
        }
        [Description("Adds an item object at the last index.")]
        public virtual Item Add()
        {
            return this.Add(Count);
        }
        [Description("Removes an item object at the specified index.")]
        public virtual void Remove(int index)
        {
            if (index < 0 || index >= Count)
                throw new Exception("Index out of bounds");
            items.RemoveAt(index);
        }
        [Description("Removes an item object at the specified index.")]
        public virtual void Remove(string index)
        {
            // Resolves the key in the same caption, ID, position order as the string indexer, then
            // removes by index, so only the first match is removed.
            int i = this.Find(index);
            if (i == -1)
                throw new Exception("Element not found");
            this.Remove(i);
        }
        [Description("Removes all item objects from the collection.")]
        public virtual void Clear()
        {
            items.Clear();
        }
        internal void AppendItem(Item item)
        {
            // Appends an existing Item without creating one or checking whether it is already
            // present.
            items.Insert(items.Count, item);
        }
        /// <summary>
        /// Three full passes rather than one: any caption match beats any ID match, which beats a
        /// position match. A null str matches the first item whose Caption, or failing that whose
        /// ID, is null, and never a position.
        /// </summary>
        internal int Find(string str)
        {
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                if (str == this[i].Caption)
                {
                    return i;
                }
            }
            for (int i = 0; i < count; i++)
            {
                if (str == this[i].ID)
                {
                    return i;
                }
            }
            // The last resort compares the key with i.ToString(), so only plain digit strings such
            // as "0" or "2" match; "02" does not.
            for (int i = 0; i < count; i++)
            {
                if (str == i.ToString())
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
