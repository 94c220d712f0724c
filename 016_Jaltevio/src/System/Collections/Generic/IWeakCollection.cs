using System;

namespace Jaltevio.System.Collections.Generic
{
	/// <summary>
	/// A collection that holds its items through weak references: an item that is collected
	/// leaves the collection.
	/// </summary>
	public interface IWeakCollection<T_Item> : ICollection<T_Item>
	{
	}
}
