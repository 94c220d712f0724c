using System;
using System.Xml;

using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// Defines a mapping between types and strings.
    /// </summary>
    /// <remarks>
    /// Instances of this Dictionary may be serialized using the standard XmlSerializer class.
    /// </remarks>
	public class TypeStringDictionary : Dictionary<Type, string>
	{
		/// <summary>
		/// See Jaltevio.Library.XmlDictionary.
		/// </summary>
		public override Type StringToKey(string str)
		{
			// Keys are stored as type names in XML and converted back to types through
			// Helper.GetType on load.
			return Helper.GetType( str );
		}
	}
}
