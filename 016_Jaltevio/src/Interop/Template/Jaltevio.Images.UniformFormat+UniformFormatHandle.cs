using System.Runtime.ExceptionServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Handle type for UniformFormat proxies. It adds nothing to SafeProxyHandle.
	/// </summary>
	internal class UniformFormatHandle : SafeProxyHandle
	{
	}
}

namespace Jaltevio.Images
{
	internal class Uniform_IFormatRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}
