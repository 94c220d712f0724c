/*
 * An 8-byte native-layout value holding a single long. Forward passes a pointer to it to
 * Module1.bqwi.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeRefreshHandle
	{
		private long m_value;

		[SpecialName]
		public unsafe static void Forward(NativeRefreshHandle* handle)
		{
			Module1.bqwi(handle);
		}
	}
}
