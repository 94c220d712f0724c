using System;
using System.Runtime.InteropServices;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System.Collections.Generic
{
	/// <summary>
	/// Represents a strong reference collection.
	/// </summary>
	[global::System.Reflection.DefaultMemberAttribute("Item")]
	public class Collection<T_Item> : 
		CollectionBase<T_Item, StrongCollectionImpl<T_Item>>, global::System.ICloneable
	{
		/// <summary>
		/// Initializes a new instance of the Jaltevio.System.Collections.Generic.Collection`1 class
		/// </summary>
		public Collection([MarshalAs(UnmanagedType.U1)] bool allowMultipleInsertion) 
			: base(allowMultipleInsertion)
		{			
		}
		
		/// <summary>
		/// Initializes a new instance of the Jaltevio.System.Collections.Generic.Collection`1 class
		/// </summary>
		public Collection() : base(true)
		{			
		}

		/// <summary>
		/// Initializes a new instance of the Jaltevio.System.Collections.Generic.Collection`1 class
		/// </summary>
		public Collection([MarshalAs(UnmanagedType.U1)] bool allowMultipleInsertion, T_Item[] items) 
			: base(allowMultipleInsertion)
		{
			// Throws NullReferenceException when items is null. Items go through Add, so the
			// allowMultipleInsertion setting applies to duplicates in the array.
			for (int index = 0; index < items.Length; index ++) 
			{
				Add(items[index]);
			}
		}

		/// <summary>
		/// Initializes a new instance of the Jaltevio.System.Collections.Generic.Collection`1 class
		/// </summary>
		public Collection(T_Item[] items) : base(true)
		{
			// Uses the same path as the other array constructor, with multiple insertion allowed.
			for (int index = 0; index < items.Length; index ++) 
			{
				Add(items[index]);
			}
		}

		/// <include file='../doc/Unreferenceable/Clone.xml' path='Functions/CloneDoc/CloneFunction'/>
		/// <include file='../doc/Unreferenceable/Clone.xml' path='Functions/CloneDoc/CloneFunctionRemarks'/>
		public virtual object Clone()
		{
			// The clone is built with the parameterless constructor, so it allows multiple
			// insertion whatever this instance allows.
			Collection<T_Item> clone = new Collection<T_Item>();
			// The clone receives this collection's items through CopyTo.
			this.CopyTo(clone);
	        return clone;
		}
	}
}
