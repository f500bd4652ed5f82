namespace Calretro.NetFramework
{
	using System.Collections;
	using System.Runtime.InteropServices;

	/// <summary>
	/// This class is a collection of attributes.
	/// </summary>
	[ComVisible(true)]
	public class AttributeCollection : ICollection
	{
		private ArrayList coll;

		/// <summary>
		/// Create a new attribute collection
		/// </summary>
		public AttributeCollection(System.Attribute[] attributes)
		{
			coll = new ArrayList();

			if (attributes != null)
			{
				// Copies the element references, so later changes to the passed array do not reach
				// this collection.
				coll.AddRange(attributes);
			}
		}

		/// <summary>
		/// Copy this collection into an array.
		/// </summary>
		public void CopyTo(System.Array array, int index)
		{
			coll.CopyTo(array, index);
		}


		int ICollection.Count
		{
			get
			{
				return coll.Count;
			}
		}

		bool ICollection.IsSynchronized
		{
			get
			{
				return false;
			}
		}


		object ICollection.SyncRoot
		{
			get
			{
				// SyncRoot is the collection itself and IsSynchronized is false, so callers that
				// share it across threads must lock on their own.
				return this;
			}
		}


		IEnumerator IEnumerable.GetEnumerator()
		{
			return coll.GetEnumerator();
		}


		/// <summary>
		/// The number of attributes in this collection.
		/// </summary>
		public int Count
		{
			get
			{
				return coll.Count;
			}
		}


		/// <summary>
		/// The empty AttributeCollection.
		/// </summary>
		public static readonly AttributeCollection Empty = new AttributeCollection(null);


		/// <summary>
		/// Return the attribute at the corresponding index.
		/// </summary>
		public virtual System.Attribute this[int index]
		{
			get
			{
				return (System.Attribute)coll[index];
			}
		}


		/// <summary>
		/// Look up the attribute for the specified type.
		/// </summary>
		public virtual System.Attribute this[System.Type type]
		{
			get
			{
				foreach (System.Attribute attr in coll)
				{
					// Only an exact type match counts. An attribute of a derived type is not
					// returned, and null entries are skipped.
					if (attr != null && attr.GetType() == type)
					{
						return attr;
					}
				}

				// Didn't find an attribute of this type in the collection, so return the default.
				//
				return GetDefaultAttribute(type);
			}
		}


		/// <summary>
		/// Check if this collection contains the specified attribute.
		/// </summary>
		public bool Contains(System.Attribute attr)
		{
			// Goes through each element's Equals, so attributes with value equality match separate
			// instances.
			return coll.Contains(attr);
		}


		/// <summary>
		/// Checks if this collection contains all of the attributes in the
		/// array.
		/// </summary>
		public bool Contains(System.Attribute[] attributes)
		{
			// A null or empty array counts as fully contained.
			if (attributes != null)
			{
				foreach (System.Attribute attr in attributes)
				{
					if (!Contains(attr))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Retrieves the attribute's default value.
		/// </summary>
		protected System.Attribute GetDefaultAttribute(System.Type attributeType)
		{
			// Now look for a "Default" public static field.
			//
			System.Reflection.FieldInfo field = attributeType.GetField("Default", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			// A type with a public static Default field returns that value. Otherwise a new
			// instance is built, which needs a public parameterless constructor or CreateInstance
			// throws.
			if (field != null)
			{
				return (System.Attribute)field.GetValue(null);
			}
			else
			{
				// If we have no default value, create an instance of the attribute
				// to get one.
				//
				System.Attribute attr = (System.Attribute)System.Activator.CreateInstance(attributeType);
				if (attr != null)
				{
					return attr;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the enumerator for this collection.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return coll.GetEnumerator();
		}


		/// <summary>
		/// Checks whether any attribute in this collection matches the specified attribute.
		/// </summary>
		public bool Matches(System.Attribute attr)
		{
			foreach (System.Attribute attribute in coll)
			{
				if (attribute != null && attribute.Match(attr))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Checks equality of this collection against an array of attributes.
		/// </summary>
		public bool Matches(System.Attribute[] attributes)
		{
			// A null or empty array counts as a match. Attribute.Match compares with Equals unless
			// a type overrides it.
			if (attributes != null)
			{
				foreach (System.Attribute attr in attributes)
				{
					if (!Matches(attr))
					{
						return false;
					}
				}
			}
			return true;
		}

	}
}
