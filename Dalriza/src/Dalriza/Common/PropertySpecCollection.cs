using System;
using System.Collections;

namespace Dalriza.Common
{
	/// <summary>
	/// Provides a collection for the PropertySpec objects.
	/// </summary>
	[Serializable]
	public class PropertySpecCollection : IList	{ 
		/// <summary>
		/// Get the collection's inner array list.
		/// </summary>
		private ArrayList mInnerArray;

		/// <summary>
		/// Construct a PropertySpecCollection.
		/// </summary>
		public PropertySpecCollection() {
			// Holds only PropertySpec items or null. Every way in takes or casts to PropertySpec,
			// so a wrong type added through IList throws InvalidCastException there.
			mInnerArray = new ArrayList();
		}

		/// <summary>
		/// Get the count of the elements in the collection.
		/// </summary>
		public int Count {
			get {
				return mInnerArray.Count;
			}
		}

		/// <summary>
		/// Determines whether modification should be allowed.
		/// </summary>
		public bool IsFixedSize {
			get {
				return false;
			}
		}

		/// <summary>
		/// Determines whether modification is read-only.
		/// </summary>
		public bool IsReadOnly {
			get {
				return false;
			}
		}

		/// <summary>
		/// Determines whether thread synchronization is supported.
		/// </summary>
		public bool IsSynchronized {
			get {
				return false;
			}
		}

		/// <summary>
		/// Use the object to synchronize the collection.
		/// </summary>
		object System.Collections.ICollection.SyncRoot {
			get {
				return null;
			}
		}

		/// <summary>
		/// Gets or sets the PropertySpec element at the given index.
		/// </summary>
		public PropertySpec this[int index] {
			get {
				return (PropertySpec)mInnerArray[index];
			}
			set  {
				mInnerArray[index] = value;
			}
		}

		/// <summary>
		/// Gets the PropertySpec objec that has the given name.
		/// </summary>
		public PropertySpec GetPropertySpec(string name) {
			// Looks up by name and returns the first match, or null when no spec has that name.
			int index = IndexOf(name);
			if (index >= 0)  {
				return this[index];
			}
			return null;
		}

		/// <summary>
		/// Add a PropertySpec object to the collection.
		/// </summary>
		public int Add(PropertySpec value) {
			// Returns the index the spec was stored at, as IList.Add requires.
			return mInnerArray.Add(value);
		}

		/// <summary>
		/// Adds an array of property spec objects to the collection
		/// </summary>
		/// <param name="props"></param>
		public void AddRange(PropertySpec[] props) {
			mInnerArray.AddRange(props);
		}

		/// <summary>
		/// Clear the collection.
		/// </summary>
		public void Clear() {
			mInnerArray.Clear();
		}

		/// <summary>
		/// Indicates if the collection contains a specific object.
		/// </summary>
		public bool Contains(PropertySpec item) {
			return mInnerArray.Contains(item);
		}

		/// <summary>
		/// Indicates if the collection contains a specific object given the
		/// property name.
		/// </summary>
		public bool Contains(string item) {
			// Linear scan using string ==, so name matching is ordinal and case-sensitive.
			foreach(PropertySpec psi in mInnerArray) {
				if (psi.GetName() == item) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Copy the collection to an array.
		/// </summary>
		public void CopyTo(PropertySpec[] array) {
			mInnerArray.CopyTo(array);
		}

		/// <summary>
		/// Copy the collection to an array at the given index.
		/// </summary>
		public void CopyTo(PropertySpec[] array, int index) {
			mInnerArray.CopyTo(array, index);
		}

		/// <summary>
		/// Get enumerator for this collection.
		/// </summary>
		public IEnumerator GetEnumerator() {
			return mInnerArray.GetEnumerator();
		}

		/// <summary>
		/// Determines the index of a specific object in the collection.
		/// </summary>
		public int IndexOf(PropertySpec item) {
			return mInnerArray.IndexOf(item);
		}

		/// <summary>
		/// Determines the index of a specific object in the collection based on
		/// the property name.
		/// </summary>
		public int IndexOf(string item) {
			// Names are not required to be unique. The first spec with the name wins, and
			// GetPropertySpec and Remove(string) rely on this.
			int i = 0;
			foreach(PropertySpec psi in mInnerArray) {
				if (psi.GetName() == item) {
					return i;
				}

				i++;
			}

			return -1;
		}

		/// <summary>
		/// Insert an object at the given index.
		/// </summary>
		public void Insert(int index, PropertySpec psi) {
			mInnerArray.Insert(index, psi);
		}

		/// <summary>
		/// Remove an object from the collection.
		/// </summary>
		public void Remove(PropertySpec psi) {
			mInnerArray.Remove(psi);
		}

		/// <summary>
		/// Remove an object from the collection based on the given property
		/// name.
		/// </summary>
		public void Remove(string item) {
			// An unknown name gives -1, and RemoveAt then throws ArgumentOutOfRangeException.
			// Remove(PropertySpec) instead ignores an item that is not present.
			RemoveAt(IndexOf(item));
		}

		/// <summary>
		/// Remove an object from the collection at the given index.
		/// </summary>
		public void RemoveAt(int index) {
			mInnerArray.RemoveAt(index);
		}

		/// <summary>
		/// Convert the collcetion to an array.
		/// </summary>
		public PropertySpec[] ToArray() {
			// Returns a new typed array, so changing the array does not change the collection.
			return (PropertySpec[])mInnerArray.ToArray(typeof(PropertySpec));
		}
		#region IList explicit interface methods
		
		/// <summary>
		/// Throws InvalidCastException unless the target is a PropertySpec[]. An object[] is not
		/// accepted.
		/// </summary>
		void System.Collections.ICollection.CopyTo(Array array, int index) {
			this.CopyTo((PropertySpec[])array, index);}

		int System.Collections.IList.Add(object value) {
			return this.Add((PropertySpec)value);}

		bool System.Collections.IList.Contains(object item) {
			return this.Contains((PropertySpec)item);}

		object System.Collections.IList.this[int index] {
			get {
				return this[index];
			}
			set {
				this[index] = (PropertySpec)value;
			}
		}

		int System.Collections.IList.IndexOf(object item) {
			return this.IndexOf((PropertySpec)item);}

		void System.Collections.IList.Insert(int index, object psi) {
			Insert(index, (PropertySpec)psi);}

		void System.Collections.IList.Remove(object psi) {
			Remove((PropertySpec)psi);}
		#endregion
	}
}
