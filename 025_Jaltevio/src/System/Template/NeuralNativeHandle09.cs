/*
 * Single-long 8-byte sequential struct; its static Release forwards the struct's pointer to
 * Module1.afqb.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NeuralNativeHandle09
{
	private long m_value;

	[SpecialName]
	public static unsafe void Release(NeuralNativeHandle09* handle)
	{
		Module1.afqb(handle);
	}
}
