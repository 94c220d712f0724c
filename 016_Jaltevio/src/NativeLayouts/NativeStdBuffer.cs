using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace NativeLayouts
{
	/// <summary>
	/// The layout declares 32 bytes although only one long is named, so the remaining bytes belong
	/// to the native object.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[NativeCppClass]
	[UnsafeValueType]
	internal struct NativeStdBuffer
	{
		private long data;

		[SpecialName]
		public static unsafe void CopyFrom(NativeStdBuffer* A_0, NativeStdBuffer* A_1)
		{
			// A null destination is skipped, so nothing is copied into it.
			if (A_0 != null)
			{
				Module1.bppj(A_0, A_1);
			}
		}

		[SpecialName]
		public static unsafe void ReleaseBuffer(NativeStdBuffer* A_0)
		{
			Module1.bppl(A_0);
		}
	}
}
