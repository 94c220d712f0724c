/*
 * Wraps one long in an 8-byte sequential struct; the static Release forwards the given pointer to
 * Module1.afqd and performs no work of its own.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Math.Classification;
using Jaltevio.Math.DeviationEvaluationFunctions;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.System.Template;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NeuralNativeHandle07
{
	private long m_value;

	[SpecialName]
	public static unsafe void Release(NeuralNativeHandle07* handle)
	{
		Module1.afqd(handle);
	}
}
