/*
 * Mirrors an eight-byte native object as a sequential struct with a single long field. The static
 * Release passes the given pointer straight to Module1.bpxa.
 */
#pragma warning disable 1591
namespace Jaltevio.System.Template
{
	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=8), global::System.Runtime.CompilerServices.NativeCppClass]
	internal struct NativeHandleReleaser13
	{
		private long m_handle;
		[global::System.Runtime.CompilerServices.SpecialName]
		public unsafe static void Release(Jaltevio.System.Template.NativeHandleReleaser13* instance)
		{
			Module1.bpxa(instance);
		}
	}
}
#pragma warning restore 1591
