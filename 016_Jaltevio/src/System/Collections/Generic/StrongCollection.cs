using System;
using System.Runtime.InteropServices;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System.Collections.Generic
{
	/// <summary>
	/// Represents a strong reference collection.
	/// </summary>
	[global::System.Reflection.DefaultMemberAttribute("Item")]
	public partial class StrongCollection<T_Item> : Collection<T_Item>
	{
		/// <summary>
		/// Initializes a new instance of the Jaltevio.System.Collections.Generic.StrongCollection`1 class
		/// </summary>
		public StrongCollection([MarshalAs(UnmanagedType.U1)] bool allowMultipleInsertion, T_Item[] items) 
			: base(allowMultipleInsertion, items)
		{ }

		/// <summary>
		/// Initializes a new instance of the Jaltevio.System.Collections.Generic.StrongCollection`1 class
		/// </summary>
		public StrongCollection(T_Item[] items) : base(items)
		{ }

		/// <include file='../doc/Unreferenceable/Clone.xml' path='Functions/CloneDoc/CloneFunction'/>
		/// <include file='../doc/Unreferenceable/Clone.xml' path='Functions/CloneDoc/CloneFunctionRemarks'/>
		public override object Clone()
		{
			// Overrides Clone so that the copy keeps the StrongCollection type, not a plain
			// Collection.
			StrongCollection<T_Item> clone = new StrongCollection<T_Item>();
			// The items are copied, not deep-cloned.
			this.CopyTo(clone);
			return clone;
		}
	}
}
