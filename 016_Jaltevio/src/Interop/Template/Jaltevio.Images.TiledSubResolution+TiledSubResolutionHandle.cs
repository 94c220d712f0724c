/*
 * Defines TiledSubResolutionHandle, whose Proxy reads the stored handle as a NativeBlock117
 * pointer, and a registration class that gives two native type names the same function pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System.Template;

namespace Jaltevio.Interop.Template
{
	internal class TiledSubResolutionHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock117* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock117*)Handle; }
	}
}

namespace Jaltevio.Images
{
	internal class ITiledSubResolutionRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public static unsafe void Register()
		{
			// Both registrations take the address of the same Module1.bglw, a function from a
			// NativeCell01 pointer to an object. The sub-resolution name and the full-resolution
			// name are therefore registered with an identical pointer.
			IntPtr subResolution = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)(&Module1.bglw));
			Converter.Register("Jaltevio::Images::CTiledImage::CSubResolution", subResolution);
			IntPtr fullResolution = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)(&Module1.bglw));
			Converter.Register("Jaltevio::Images::CTiledImage::CFullResolution", fullResolution);
		}
	}
}
