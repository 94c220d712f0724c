/*
 * Registers a two-way converter between the native type name and the managed type name. It gives
 * Converter the addresses of the NativeMethods functions that build a managed object from a native
 * Any and turn an object back into one.
 */
using System;

using Jaltevio.Images.Reconstruction;


namespace Jaltevio.Interop
{
	// Registration class
	internal class MultiFocusFromResiduesOptionsRegistration : IConversionRegistration
	{
		public static void
		Register ()
		{
			unsafe {
				Converter.Register (
					"Jaltevio::Images::Reconstruction::MultiFocusFromResiduesOptions",
					"Jaltevio.Images.Reconstruction.MultiFocusFromResiduesOptions",
					new IntPtr ((void*)(delegate*<Jaltevio_.System.Any*, object>)&NativeMethods.MultiFocusFromResiduesOptionsToManaged),
					new IntPtr ((void*)(delegate*<Jaltevio_.System.Any*, object, Jaltevio_.System.Any*>)&NativeMethods.MultiFocusFromResiduesOptionsToNative));
			}
		}
	};
} // namespace Jaltevio.Interop
