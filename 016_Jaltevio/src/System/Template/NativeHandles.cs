/*
 * Defines four opaque 8-byte structs for native handles. Each has one static method that passes a
 * pointer to the struct to its matching Module1 destroy function, so callers release the native
 * side through the struct type.
 */
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct NativeFreeHandle
    {
        /// <summary>
        /// Only reserves the eight bytes set by the layout; the struct itself never reads it.
        /// </summary>
        private long m_storage;

        public static unsafe void Free(NativeFreeHandle* handle)
        {
            Module1.DestroyNativeFreeHandle(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct NativeReleaseHandle2
    {
        private long m_storage;

        public static unsafe void Release(NativeReleaseHandle2* handle)
        {
            Module1.DestroyNativeReleaseHandle2(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct NativeDestroyHandle
    {
        private long m_storage;

        public static unsafe void Destroy(NativeDestroyHandle* handle)
        {
            Module1.DestroyNativeDestroyHandle(handle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct NativeCleanupHandle
    {
        private long m_storage;

        public static unsafe void Cleanup(NativeCleanupHandle* handle)
        {
            Module1.DestroyNativeCleanupHandle(handle);
        }
    }
}
