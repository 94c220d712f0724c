/*
 * Typed collection holding Toolbar instances.
 */
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Windows
{
public class ToolbarCollection : StrongCollection < Toolbar >
{
	public ToolbarCollection()
	{}
}
}
