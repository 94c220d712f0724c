/*
 * An 8-byte sequential struct marked NativeCppClass, holding one private long that managed code
 * never reads; the static Release passes its pointer to Module1.afql.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Math;
using Jaltevio.Math.Classification;
using Jaltevio.Math.DeviationEvaluationFunctions;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.System.Template;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NeuralNativeHandle01
{
	private long m_value;

	[SpecialName]
	public static unsafe void Release(NeuralNativeHandle01* handle)
	{
		Module1.afql(handle);
	}
}
