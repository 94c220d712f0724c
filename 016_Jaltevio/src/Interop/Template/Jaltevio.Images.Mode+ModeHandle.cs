using System.Runtime.ExceptionServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Handle type for Mode proxies. It adds nothing to SafeProxyHandle.
	/// </summary>
	internal class ModeHandle : SafeProxyHandle
	{
	}
}

namespace Jaltevio.Images.Capture
{
	internal class IModeRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}
