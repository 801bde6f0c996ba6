using System;
using System.Collections;

namespace SecurityDevice
{
	/// <summary>
	/// The security key collection class.  It contains a list of any number of
	/// SecurityKeyItem objects for use with various crypto operations.
	/// </summary>
	public class SecurityKeyCollection : IEnumerable
	{
		/// <summary>
		/// Private storage for the list of objects.
		/// </summary>
		private ArrayList eskList;

		/// <summary>
		/// Class contstructor.
		/// </summary>
		public SecurityKeyCollection()
		{
			eskList = new ArrayList();
		}
		
		/// <summary>
		/// Create a new SecurityKeyItem and add it to the list.
		/// </summary>
		/// <param name="keyItem">The object to add.</param>
		[ CLSCompliant(false)]
		public void AddSecKey( SecurityKeyItem keyItem)
		{
			// Null entries and duplicate entries are both accepted without any check.
			eskList.Add(keyItem);
		}
		
		/// <summary>
		/// Create a new SecurityKeyItem and add it to the list.
		/// </summary>
		/// <param name="s">The SKI string.</param>
		/// <param name="keyValue">The SKI value.</param>
		[ CLSCompliant(false)]
		public void AddSecKey(String s, UInt16 keyValue)
		{
			SecurityKeyItem ski = new SecurityKeyItem( s, keyValue);
			eskList.Add(ski);
		}
		
		/// <summary>
		/// Remove the SecurityKeyItem at the specified index.
		/// </summary>
		/// <param name="index">The position to remove</param>
		public void RemoveSecurityKey(int index)
		{
			eskList.RemoveAt(index);
		}
		
		/// <summary>
		/// Gets the total count of SecurityKeyItem objects in the collection.
		/// </summary>
		public int SecurityKeyCount
		{
			get
			{
				return eskList.Count;
			}
		}
		
		/// <summary>
		/// Remove all SecurityKeyItem objects from the collection.
		/// </summary>
		public void ClearAllSecKeys()
		{
			eskList.Clear();
		}
		
		/// <summary>
		/// Determines if the given SecurityKeyItem is in the collection.
		/// </summary>
		/// <param name="keyItem">The SecurityKeyItem object to query.</param>
		[ CLSCompliant(false)]
		public bool IsSecurityKeyPresent( SecurityKeyItem keyItem )
		{
			// Contains uses Equals, so this is reference equality unless SecurityKeyItem overrides
			// it.
			return eskList.Contains(keyItem);
		}
		
		
		/// <summary>
		/// Gets an enumerator for this collection.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return eskList.GetEnumerator();
		}

		/// <summary>
		/// The indexer itself.  Queries by index.
		/// </summary>
		[ CLSCompliant(false)]
		public SecurityKeyItem this[int index]
		{
			get
			{
				// This throws IndexOutOfRangeException rather than ArgumentOutOfRangeException for
				// any index outside 0 to Count-1.
				if((index > -1) && (index < eskList.Count))
					return (SecurityKeyItem) eskList[index];
				else
					throw new IndexOutOfRangeException("Index is out of range");				
			}

			set
			{
				// Setting the item at index Count appends to the list, so a list can be built up
				// with sequential indices. Any index further out throws.
				if((index > -1) && (index < eskList.Count))
					eskList[index] = value;
				else if (index == eskList.Count)
					eskList.Add(value);
				else
					throw new IndexOutOfRangeException("Index is out of range");				
			}
		}
	}
}
