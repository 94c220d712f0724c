/*
 * Declares an 8-byte struct marked as a native C++ class, whose single long field fills the
 * declared size. ReleaseNativeBlock passes a pointer to such a struct to Module1.btfm.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jaltevio.Images.Capture;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.System.Template
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeSizedBlock
	{
		private long m_data;

		[SpecialName]
		public static unsafe void ReleaseNativeBlock(NativeSizedBlock* block)
		{
			Module1.btfm(block);
		}
	}
}
