using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Jaltevio.System.Collections.Generic
{
	/// <summary>
	/// Represents a weak referenceable collection.
	/// </summary>
	[global::System.Reflection.DefaultMemberAttribute("Item")]
	public class WeakCollection<T_Item> : 
		CollectionBase<T_Item, WeakCollectionImpl<T_Item>>, IWeakCollection<T_Item>, global::System.ICloneable
	{
		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Jaltevio.System.Collections.Generic.WeakCollection`1"/>
		/// class.
		/// </summary>
		public WeakCollection([MarshalAs(UnmanagedType.U1)] bool allowMultipleInsertion) 
			: base(allowMultipleInsertion)
		{			
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Jaltevio.System.Collections.Generic.WeakCollection`1"/>
		/// class.
		/// </summary>
		public WeakCollection() : base(true)
		{		
		}
		#endregion //constructors
		
		/// <summary>
		/// Delegates to the weak implementation, which drops slots whose targets have been
		/// collected.
		/// </summary>
		public override void Compress()
		{
			((WeakCollectionImpl<T_Item>)m_collection).Compress();
			// Keeps this instance reachable until the inner collection has finished compressing.
			GC.KeepAlive(this);
		}

		#region ICloneable

		/// <include file='../doc/Unreferenceable/Clone.xml' path='Functions/CloneDoc/CloneFunction'/>
		/// <include file='../doc/Unreferenceable/Clone.xml' path='Functions/CloneDoc/CloneFunctionRemarks'/>
		public virtual object Clone()
		{
			// Like the original default, the clone allows multiple insertion; the items are shared
			// as weak references, not copied.
			WeakCollection<T_Item> clone = new WeakCollection<T_Item>();
			this.CopyTo(clone);
			return clone;
		}
		#endregion //ICloneable
	}
}
