/*
 * Managed wrappers that each own one native input-state or input-event block, allocated with
 * Module1.@new. The block is released with DestroyInputState or DestroyInputEvent followed by
 * Module1.delete. Every constructor allocates its own block and constructs it in place, freeing
 * the raw memory if construction throws; property getters read through the stored pointer. Dispose
 * releases the block once and nulls the pointer, and the GC.KeepAlive calls keep the wrapper
 * reachable until each native call has returned.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.Windows
{
    public unsafe class InputState
        : IDisposable
    {
        unsafe Jaltevio_.Windows.InputState* m_inputState;

        /// <summary>
        /// Builds a fresh default block, then passes it with inputState to AssignInputState;
        /// inputState itself is not stored, so this wrapper owns only the block it allocated.
        /// </summary>
        internal InputState(Jaltevio_.Windows.InputState* inputState)
        {
            // The same size is passed to @new and to every delete for this type, and the two must
            // stay equal.
            Jaltevio_.Windows.InputState* memory = (Jaltevio_.Windows.InputState*)Module1.@new(40ul);
            bool constructed = false;
            try {
                m_inputState = memory != null ? Module1.ConstructInputState(memory) : null;
                constructed = true;
            } finally {
                // constructed stays false only if the construct call threw, so the raw block is
                // freed and the exception keeps propagating.
                if (!constructed) {
                    Module1.delete(memory, 40ul);
                }
            }
            Module1.AssignInputState(m_inputState, inputState);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Keys values reach native code as their raw UInt32 bits, for example Keys.Control |
        /// Keys.Shift as specialKeys.
        /// </summary>
        public InputState(Keys specialKeys, Keys key)
        {
            Jaltevio_.Windows.InputState* memory = (Jaltevio_.Windows.InputState*)Module1.@new(40ul);
            bool constructed = false;
            try {
                m_inputState = memory != null ? Module1.ConstructInputState(memory, (UInt32)specialKeys, (UInt32)key) : null;
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, 40ul);
                }
            }
            GC.KeepAlive(this);
        }

        public InputState(Keys specialKeys)
        {
            Jaltevio_.Windows.InputState* memory = (Jaltevio_.Windows.InputState*)Module1.@new(40ul);
            bool constructed = false;
            try {
                m_inputState = memory != null ? Module1.ConstructInputState(memory, (UInt32)specialKeys) : null;
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, 40ul);
                }
            }
            GC.KeepAlive(this);
        }

        public InputState()
        {
            Jaltevio_.Windows.InputState* memory = (Jaltevio_.Windows.InputState*)Module1.@new(40ul);
            bool constructed = false;
            try {
                m_inputState = memory != null ? Module1.ConstructInputState(memory) : null;
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, 40ul);
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Both branches free the same block and then clear the pointer, so disposing twice frees
        /// it only once.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposeAll)
        {
            if (disposeAll) {
                DisposeManaged();
            } else {
                DisposeUnmanaged();
            }
        }

        /// <summary>
        /// Dispose(true) takes the DisposeManaged branch; SuppressFinalize then tells the runtime
        /// not to finalize this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        private void DisposeManaged()
        {
            Jaltevio_.Windows.InputState* ptr = m_inputState;
            if (ptr != null) {
                // Cleared before the native calls so a second Dispose, or a later getter, never
                // reaches the freed block through this field.
                m_inputState = null;
                // The block is destroyed first, then its memory is returned with the same size it
                // was allocated with.
                Module1.DestroyInputState(ptr);
                Module1.delete(ptr, 40ul);
            }
            GC.KeepAlive(this);
        }

        private void DisposeUnmanaged()
        {
            Jaltevio_.Windows.InputState* ptr = m_inputState;
            if (ptr != null) {
                m_inputState = null;
                Module1.DestroyInputState(ptr);
                Module1.delete(ptr, 40ul);
            }
            GC.KeepAlive(this);
        }

        public Keys SpecialKeys
        {
            get
            {
                // After Dispose the pointer is null and is passed to native code as is, so read
                // these properties only before disposing.
                UInt32 __ret = Module1.GetInputStateSpecialKeys(m_inputState);
                GC.KeepAlive(this);
                // Casts the native UInt32 back to the Keys flags it was built from.
                return (Keys)__ret;
            }
        }

        public Keys Key
        {
            get
            {
                UInt32 __ret = Module1.GetInputStateKey(m_inputState);
                GC.KeepAlive(this);
                return (Keys)__ret;
            }
        }
    }

    public unsafe partial class InputEvent
        : IDisposable
    {
        unsafe Jaltevio_.Windows.InputEvent* m_inputEvent;

        /// <summary>
        /// Creates a default native event, then passes it with inputEvent to AssignInputEvent;
        /// inputEvent is not kept, so this wrapper owns only its new block.
        /// </summary>
        internal InputEvent(Jaltevio_.Windows.InputEvent* inputEvent)
        {
            Jaltevio_.Windows.InputEvent* memory = (Jaltevio_.Windows.InputEvent*)Module1.@new(152ul);
            bool constructed = false;
            try {
                m_inputEvent = memory != null ? Module1.ConstructInputEvent(memory) : null;
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, 152ul);
                }
            }
            Module1.AssignInputEvent(m_inputEvent, inputEvent);
            GC.KeepAlive(this);
        }

        public InputEvent()
        {
            Jaltevio_.Windows.InputEvent* memory = (Jaltevio_.Windows.InputEvent*)Module1.@new(152ul);
            bool constructed = false;
            try {
                m_inputEvent = memory != null ? Module1.ConstructInputEvent(memory) : null;
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, 152ul);
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The first call destroys and deletes the block and resets m_inputEvent, so later calls do nothing.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposeAll)
        {
            if (disposeAll) {
                DisposeManaged();
            } else {
                DisposeUnmanaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        private void DisposeManaged()
        {
            Jaltevio_.Windows.InputEvent* ptr = m_inputEvent;
            if (ptr != null) {
                m_inputEvent = null;
                Module1.DestroyInputEvent(ptr);
                Module1.delete(ptr, 152ul);
            }
            GC.KeepAlive(this);
        }

        private void DisposeUnmanaged()
        {
            Jaltevio_.Windows.InputEvent* ptr = m_inputEvent;
            if (ptr != null) {
                m_inputEvent = null;
                Module1.DestroyInputEvent(ptr);
                Module1.delete(ptr, 152ul);
            }
            GC.KeepAlive(this);
        }

        public bool ExactMatch
        {
            get
            {
                bool __ret = Module1.GetInputEventExactMatch(m_inputEvent);
                GC.KeepAlive(this);
                return __ret;
            }
        }

        public Keys Key
        {
            get
            {
                // Converts the native UInt32 key value to Keys; after Dispose the pointer passed
                // here is null.
                UInt32 __ret = Module1.GetInputEventKey(m_inputEvent);
                GC.KeepAlive(this);
                return (Keys)__ret;
            }
        }
    }
}
