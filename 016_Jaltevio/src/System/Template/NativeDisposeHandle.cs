/*
 * An 8-byte native-layout value holding a single long. Forward passes a pointer to it to
 * Module1.bqwo.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDisposeHandle
	{
		private long m_value;

		[SpecialName]
		public unsafe static void Forward(NativeDisposeHandle* handle)
		{
			Module1.bqwo(handle);
		}
	}
}
