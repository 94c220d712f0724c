using System.Runtime.ExceptionServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Handle type for CustomMode proxies. It adds nothing to SafeProxyHandle.
	/// </summary>
	internal class CustomModeHandle : SafeProxyHandle
	{
	}
}

namespace Jaltevio.Images.Capture
{
	internal class ICustomModeRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}
