using System;
using System.ComponentModel;
using System.Collections;

namespace Norsarex.WebMenu.Core 
{
	// Groups class
	public class Groups : IEnumerable
	{
		//---------------------------------------------------------
		internal void Add(Group group) 
		{
			// The group is added at the end before the ID check. If assigning the ID throws, the
			// group stays in the collection.
			groups.Insert(groups.Count,group);
			// Only a group with no ID gets a generated one. A caller's ID is kept, even if it
			// repeats one already in the collection, and the counter is not advanced.
			if (group.ID == null)
			{
				// A generated ID has the form Root_ plus the counter, for example Root_3, and the
				// counter then goes to 4.
				group.ID = "Root_" + counter.ToString();
				counter++;
			}
		}
		/// <summary>
		/// Lookup tries the caption first, then the ID, then the position written as text, and the
		/// first match wins. A group whose caption is "2" is found before the group at index 2, and
		/// when captions repeat, the lowest index wins.
		/// </summary>
		internal int IndexFromName(string val)
		{
			int count = Count;
			for (int i=0; i < count; i++) 
				if (val == this[i].Caption)
					return i;
			for (int i=0; i < count; i++) 
				if (val == this[i].ID)
					return i;
			for (int i=0; i < count; i++) 
				if (val == i.ToString())
					return i;
			return -1;
		}

		#region Private Fields
		private object userData;
		private ArrayList groups;
		/// <summary>
		/// The counter only goes up here. Remove and Clear do not reset it, so generated IDs are
		/// not reused unless Counter is set back by hand.
		/// </summary>
		private int counter;
		#endregion

		#region Public Methods
		//---------------------------------------------------------
		// Constructor of the Groups object
		public Groups()
		{
			groups = new ArrayList(); counter = 0;
		}
		//---------------------------------------------------------
		// Property to get and set the user data of the groups collection
		[
		Browsable(false),
		Description("Returns/sets the user data of the groups collection.")
		]
		public virtual Object UserData
		{
			set {userData = value;}
			get {return userData;}
		}
		//---------------------------------------------------------
		// Property to access the group object at the specified index
		[Description("Returns the group object at the specified index.")]
		public virtual Group this[int index]
		{
			get
			{
				if (index < 0 || index >= Count)
					throw new Exception("Index out of bounds");
				return groups[index] as Group;
			}
		}
		//---------------------------------------------------------
		// Property to access the group object at the specified index
		[Description("Returns the group object at the specified index.")]
		public virtual Group this[string index]
		{
			get
			{
				int i = IndexFromName(index);
				if (i == -1)
					throw new Exception("Element not found");
				return this[i];
			}
		}
		//---------------------------------------------------------
		// Property to get the count of the group objects in the
		// groups object
		// int groups.Count
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Returns the number of group objects in the collection.")
		]
		public virtual int Count
		{
			get {return groups.Count;}
		}
		//---------------------------------------------------------
		// Return the numerator object of the groups collection
		// to support foreach group object in groups object
		[Description("Returns the enumerator object for the groups collection.")]
		public virtual IEnumerator GetEnumerator()
		{
			return groups.GetEnumerator();
		}
		//---------------------------------------------------------
		// Add an group object at the specified index to the groups 
		// object
		// Group group = groups.Add(0)
		[Description("Adds a group object at the specified index.")]
		public virtual Group Add(int index)
		{
			// Count itself is a valid index here, meaning append, but any larger index throws.
			if (index < 0 || index > Count)
				throw new Exception("Index out of bounds");
			Group g = new Group();
			groups.Insert(index,g);
			// Unlike the internal Add, this always replaces the ID with a generated one, even when
			// the collection is empty.
			g.ID = "Root_" + counter.ToString();
			counter++;
			return g;
		}
		//---------------------------------------------------------
		// Add an group object to the last index of the groups 
		// object
		// Group group = groups.Add()
		[Description("Adds a group object at the last index.")]
		public virtual Group Add() 
		{
			return Add(Count);
		}
		//---------------------------------------------------------
		// Remove an group object from the specified index in the 
		// groups object
		// group.Remove(0)
		[Description("Removes a group object at the specified index.")]
		public virtual void Remove(int index) 
		{
			if (index < 0 || index >= Count)
				throw new Exception("Index out of bounds");            
			groups.RemoveAt(index);
		}
		//---------------------------------------------------------
		// Remove an group object with the specified index in the 
		// groups object
		// group.Remove(0)
		[Description("Removes a group object at the specified index.")]
		public virtual void Remove(string index) 
		{
			int i = IndexFromName(index);
			if (i == -1)
				throw new Exception("Element not found");
			// The name is resolved to an index first, so the caption-then-ID-then-position order
			// of IndexFromName decides which group is removed.
			Remove(i);
		}
		//---------------------------------------------------------
		// Remove all group objects from the groups object
		// groups.Clear()
		[Description("Removes all group objects from the collection.")]
		public virtual void Clear() 
		{
			groups.Clear();
		}
		//---------------------------------------------------------
		// Property to get and set the counter for the groups  
		[
		Category("Misc"),
		NotifyParentProperty(true),
		DefaultValue(0),
		Description("Returns/sets the counter for the groups object.")
		]
		public virtual int Counter
		{
			// Setting the counter lower can make later generated IDs repeat ones already in use.
			// Nothing here checks for that.
			set {counter = value;}
			get {return counter;}
		}
		//---------------------------------------------------------
		#endregion
	}
}
