/*
 * An 8-byte native-layout value holding a single long. Forward passes a pointer to it to
 * Module1.bqwg.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeReleaseHandle
	{
		private long m_value;

		[SpecialName]
		public unsafe static void Forward(NativeReleaseHandle* handle)
		{
			Module1.bqwg(handle);
		}
	}
}
