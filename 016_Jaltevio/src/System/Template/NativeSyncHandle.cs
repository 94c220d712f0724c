/*
 * An 8-byte native-layout value holding one long. Forward passes a pointer to it to Module1.bqwc.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeSyncHandle
	{
		private long m_value;

		[SpecialName]
		public unsafe static void Forward(NativeSyncHandle* handle)
		{
			Module1.bqwc(handle);
		}
	}
}
