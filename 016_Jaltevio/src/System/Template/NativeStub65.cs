/*
 * Declares an 8-byte native layout held in one private long; its static helper passes the pointer,
 * unchecked, to Module1.bpqs.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Jaltevio.System.Template
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeStub65
	{
		private long data;

		[SpecialName]
		public static unsafe void NativeCall65(NativeStub65* instance)
		{
			Module1.bpqs(instance);
		}
	}
}
