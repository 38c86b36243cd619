using System;
using System.Collections;
using System.ComponentModel;

namespace Norsarex.WebMenu.Mvc
{

    /// <summary>
    /// Represents a collection of <see cref="Group">Group</see> objects.
    /// </summary> 
	internal class Groups: System.Collections.IEnumerable
	{
        /// <summary>
        /// Holds whatever the caller stores; the collection never reads it.
        /// </summary>
        private Object userData = null;
        private ArrayList groups;
		private int counter;

		/// <summary>
		/// Appends to the end. A group without an ID gets the next "Root_" number, and the counter
		/// moves on only in that case.
		/// </summary>
		internal void AddGroup(Group group)
		{
			groups.Insert(groups.Count, group);
            if (group.ID == null)
			{
				group.ID = "Root_" + counter.ToString();
				counter++;
			}
		}

        /// <summary>
        /// Looks up a key by caption first, then by ID, then by its position written as a number. A
        /// caption equal to another group's ID or index therefore wins. Returns -1 when nothing
        /// matches.
        /// </summary>
        internal int IndexOf(string key)
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (key == this[i].Caption)
				{
					return i;
				}
			}
			for (int j = 0; j < this.Count; j++)
			{
				if (key == this[j].ID)
				{
					return j;
				}
			}
			for (int k = 0; k < this.Count; k++)
			{
				// Only plain decimal text matches a position, so "01" never matches index 1.
				if (key == k.ToString())
				{
					return k;
				}
			}
			return -1;
		}

		public Groups()
		{
			// Initialize the Array
			this.groups = new ArrayList();
			counter = 0;
		}

		/// <summary>
		/// Returns/sets the user data of the groups collection.
		/// </summary>
		[Browsable(false), Description("Returns/sets the user data of the groups collection.")]
		public virtual Object UserData
		{
			get
			{
				return this.userData;
			}
			set
			{
				this.userData = value;
			}
		}
		/// <summary>
		/// Returns the group object at the specified index.
		/// </summary>
		[Description("Returns the group object at the specified index.")]
		public virtual Group this[int index]
		{
			get
			{
				if (index < 0 || index >= this.Count)
				{
					// Out-of-range positions throw a general exception instead of returning null.
					throw new System.Exception("Index out of bounds");
				}
				return this.groups[index] as Group;
			}
		}
		/// <summary>
		/// Returns the group object at the specified index.
		/// </summary>
		[Description("Returns the group object at the specified index.")]
		public virtual Group this[string index]
		{
			get
			{
				int position = IndexOf(index);
				if (position == -1)
				{
					throw new System.Exception("Element not found");
				}
				return this[position];
			}
		}
		/// <summary>
		/// Returns the number of group objects in the collection.
		/// </summary>
		[Browsable(false), Description("Returns the number of group objects in the collection."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int Count
		{
			get
			{
				return groups.Count;
			}
		}
		/// <summary>
		/// Returns the enumerator object for the groups collection.
		/// </summary>
		[Description("Returns the enumerator object for the groups collection.")]
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return groups.GetEnumerator();
		}
		/// <summary>
		/// Adds a group object at the specified index.
		/// </summary>
		[Description("Adds a group object at the specified index.")]
		public virtual Group Add(int index)
		{
			// Count is allowed here, so a new group can go at the end.
			if (index < 0 || index > this.Count)
			{
				throw new System.Exception("Index out of bounds");
			}
			Group group = new Group();
			groups.Insert(index, group);
			// Always assigns a new "Root_" ID and advances the counter. Removing groups does not
			// lower it, so the numbers keep increasing.
			group.ID = "Root_" + counter.ToString();
			counter++;
			return group;
		}
		/// <summary>
		/// Adds a group object at the last index.
		/// </summary>
		[Description("Adds a group object at the last index.")]
		public virtual Group Add()
		{
			return this.Add(this.Count);
		}
		/// <summary>
		/// Removes a group object at the specified index.
		/// </summary>
		[Description("Removes a group object at the specified index.")]
		public virtual void Remove(int index)
		{
			if (index < 0 || index >= this.Count)
			{
				throw new System.Exception("Index out of bounds");
			}
			groups.RemoveAt(index);
		}
		/// <summary>
		/// Removes a group object at the specified index.
		/// </summary>
		[Description("Removes a group object at the specified index.")]
		public virtual void Remove(string index)
		{
			// Uses the same caption, ID and position lookup as the string indexer.
			int position = IndexOf(index);
			if (position == -1)
			{
				throw new System.Exception("Element not found");
			}
			Remove(position);
		}
		/// <summary>
		/// Removes all group objects from the collection.
		/// </summary>
		[Description("Removes all group objects from the collection.")]
		public virtual void Clear()
		{
			// The counter is not reset, so groups added after a clear continue the previous
			// numbering.
			groups.Clear();
		}
		/// <summary>
		/// Returns/sets the counter for the groups object.
		/// </summary>
		[Category("Misc"), Description("Returns/sets the counter for the groups object."), NotifyParentProperty(true), DefaultValue(0)]
		public virtual int Counter
		{
			get
			{
				return this.counter;
			}
			set
			{
				this.counter = value;
			}
		}
	}
}
