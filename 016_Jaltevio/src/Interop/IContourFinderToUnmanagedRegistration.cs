/*
 * Registers the IContourFinder type with Converter, paired with the address of Module1.ayso taken
 * as a function pointer that maps an IContourFinder to an IProxy pointer.
 */
using System;
using Jaltevio.Drawing;

namespace Jaltevio.Interop
{
	internal class IContourFinderToUnmanagedRegistration : IConversionRegistration
	{
		public unsafe static void Register()
		{
			IntPtr converter = new IntPtr((void*)(delegate* <global::Jaltevio.Geometry.TwoD.IContourFinder, global::Jaltevio_.Interop.IProxy*>)(&Module1.ayso));
			Converter.Register((Type)typeof(Jaltevio.Geometry.TwoD.IContourFinder), converter);
		}
	}
}
