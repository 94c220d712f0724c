using System.Threading;

namespace Jaltevio.System
{
    /// <summary>
    /// The memory manager's no-wait scopes: between PushNoWait and the matching PopNoWait, freeing
    /// memory does not wait for the memory to be collected. Scopes nest.
    /// </summary>
    public static class MemoryManager
    {
        private static int m_noWaitCount;

        public static void PushNoWait()
        {
            Interlocked.Increment(ref m_noWaitCount);
        }

        public static void PopNoWait()
        {
            Interlocked.Decrement(ref m_noWaitCount);
        }
    }
}
