/*
 * Describes a 32-byte native layout, of which only the first 8 bytes are declared, with two static
 * helpers that forward to Module1 routines.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace NativeLayouts
{
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[NativeCppClass]
	[UnsafeValueType]
	internal struct NativeStdBuffer
	{
		private long data;

		[SpecialName]
		public static unsafe void CopyFrom(NativeStdBuffer* target, NativeStdBuffer* source)
		{
			// A null target makes the copy a no-op, while source is passed on unchecked.
			if (target != null)
			{
				Module1.bppj(target, source);
			}
		}

		[SpecialName]
		public static unsafe void ReleaseBuffer(NativeStdBuffer* buffer)
		{
			Module1.bppl(buffer);
		}
	}
}
