/*
 * Opaque 8-byte unmanaged struct; ReleaseHandleJ only forwards the instance pointer to
 * Module1.agbm, doing no managed work.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorJ
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleJ(NativeDestructorJ* instance)
		{
			Module1.agbm(instance);
		}
	}
}
