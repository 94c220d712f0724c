namespace Jaltevio.IO
{
	/// <summary>
	/// A collection of saveable objects that raises events when it changes.
	/// </summary>
	public interface ISaveableCollection : Jaltevio.System.Collections.Generic.ICollection<ISaveable>, Jaltevio.System.Collections.ICollectionEvents
	{
	}
}
