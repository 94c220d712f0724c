/*
 * An 8-byte native-layout value holding one long. Forward passes a pointer to it to Module1.bqwq.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeCloseHandle
	{
		private long m_value;

		[SpecialName]
		public unsafe static void Forward(NativeCloseHandle* handle)
		{
			Module1.bqwq(handle);
		}
	}
}
