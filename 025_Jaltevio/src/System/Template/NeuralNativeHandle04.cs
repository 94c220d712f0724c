/*
 * An eight-byte struct of one long with sequential layout; releasing means passing a pointer to it
 * into Module1.afqj.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Math;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.System.Template;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NeuralNativeHandle04
{
	private long m_value;

	[SpecialName]
	public static unsafe void Release(NeuralNativeHandle04* handle)
	{
		Module1.afqj(handle);
	}
}
