/*
 * Implements IConversionRegistration and declares nothing beyond an empty public parameterless
 * constructor.
 */
using global::Jaltevio.Interop;
using global::Jaltevio.System;
using global::System;
using global::System.Diagnostics.Tracing;
using global::System.Runtime.InteropServices;

namespace Jaltevio.Images.Color;

internal class Uniform_IColorFormatRegistration : IConversionRegistration
{
	public Uniform_IColorFormatRegistration()
	{
	}
}
