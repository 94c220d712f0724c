using System;

using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// Collection of tag objects that can be found and removed by type.
    /// Enumerate using foreach statements.
    /// </summary>
    public class Tags : ObjectCollection
	{
        /// <summary>
        /// Constructor.
        /// </summary>
        public Tags ()
        {
        }

        /// <summary>
        /// See ObjectCollection.
        /// </summary>
        public override void Add(object obj)
        {
			base.Add(obj);
		}

        /// <summary>
        /// See ObjectCollection.
        /// </summary>
        public ObjectCollection Find(Type type)
        {
			ObjectCollection tags = new ObjectCollection ();
			foreach(object obj in this)
			{
				// Matches the given type and its derived types, so looking for a base type returns
				// every subclass tag.
				if (Helper.IsDerivedFrom(obj.GetType(), type))
				{
					tags.Add (obj);
				}
			}
			return tags;
		}

        /// <summary>
        /// See ObjectCollection.
        /// </summary>
        public T Find <T> () where T : class
        {
            ObjectCollection tags = Find (typeof (T));
            if (tags.Count == 0)
            {
                return null;
            }
            // Returns the first matching tag in insertion order, or null when there is none.
            return tags [0] as T;
        }

        /// <summary>
        /// See ObjectCollection.
        /// </summary>
        public bool Remove(Type type)
        {
			bool result = false;
			// Iterates over a separate result collection, so removing items from this collection
			// during the loop is allowed.
			foreach(object obj in Find (type))
			{
				Remove (obj);
				result = true;
			}
			return result;
		}
	}
}
