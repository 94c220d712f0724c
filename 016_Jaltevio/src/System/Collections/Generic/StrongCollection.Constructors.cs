namespace Jaltevio.System.Collections.Generic
{
	public partial class StrongCollection<T_Item>
	{
		/// <summary>
		/// Initializes a new empty instance, which allows an item more than once.
		/// </summary>
		public StrongCollection()
		{
		}

		/// <summary>
		/// Initializes a new empty instance; allowMultipleInsertion says whether an item may be held
		/// more than once.
		/// </summary>
		public StrongCollection(bool allowMultipleInsertion)
			: base(allowMultipleInsertion)
		{
		}
	}
}
