/*
 * Registers Module1.ConvertDeviceFacet, as a raw function pointer, with Converter under the native
 * type name passed in Register.
 */
using Jaltevio.Interop;
using Jaltevio_.System.Template;
namespace Jaltevio.System
{
	internal class IBitmapWriterRegistration : IConversionRegistration
	{
		public static unsafe void Register()
		{
			global::System.IntPtr converter = new global::System.IntPtr((void*)(delegate*<NativeCell01*, object>)&Module1.ConvertDeviceFacet);
			Jaltevio.Interop.Converter.Register("Jaltevio_::System::IDeviceFacet", converter);
		}
	}

}
