/*
 * Opaque 8-byte unmanaged struct; ReleaseHandleN only forwards the instance pointer to
 * Module1.aglh, doing no managed work.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorN
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleN(NativeDestructorN* instance)
		{
			Module1.aglh(instance);
		}
	}
}
