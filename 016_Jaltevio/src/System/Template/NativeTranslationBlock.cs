/*
 * Mirrors an 8-byte native value as one opaque long; its static Release passes a block pointer
 * straight to Module1.bvfp.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct NativeTranslationBlock
    {
        private long m_storage;

        [SpecialName]
        public static unsafe void Release(NativeTranslationBlock* block)
        {
            Module1.bvfp(block);
        }
    }
}
