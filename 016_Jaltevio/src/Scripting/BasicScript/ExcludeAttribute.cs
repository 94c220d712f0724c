using System;

namespace Jaltevio.Scripting.BasicScript {
	/// <summary>
	/// Attribute can be used to exclude functions or types from the scripting system.
	/// </summary>
	public class ExcludeAttribute : Attribute {
	}
}
