using System.Runtime.ExceptionServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Handle type for TileUpdater proxies. It adds nothing to SafeProxyHandle.
	/// </summary>
	internal class TileUpdaterHandle : SafeProxyHandle
	{
	}
}

namespace Jaltevio.Images
{
	internal class ITileUpdaterRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}
