using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.IO
{
	/// <summary>
	/// Summary description for FilterCollection.
	/// </summary>
	public class FilterCollection : StrongCollection<IFilter>, IFilterCollection
	{
        //-----------------------------------------------------------------------

		public FilterCollection() {}
	}
}
