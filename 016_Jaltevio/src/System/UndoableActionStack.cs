/*
 * Wraps a native undoable action stack; its only state here is a proxy handle. The internal
 * constructor allocates a 96-byte native block and has CreateUndoableActionStackProxy build the
 * proxy in it. It frees the block only if that call throws, then stores the pointer in the lazily
 * created handle. GetProxy returns the typed pointer for other interop code, and Dispose clears
 * the handle's pointer.
 */
namespace Jaltevio.System
{
    using Jaltevio;
    using Jaltevio.Commands;
    using Jaltevio.Interop;
    using Jaltevio.System;
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    
    // Exclude UndoableActionStack.Undo and UndoableActionStack.Redo from the shortcut commands
    [ExcludeFromShortcuts(new string[] { "Command.UndoableActionStack.Undo", "Command.UndoableActionStack.Redo" })]
    public partial class UndoableActionStack : IProxyContainer, IUndoableActionStack, IDisposable
    {
        // Unmanaged fields
        
        /// <summary> A proxy handle to the unmanaged Jaltevio::System::UndoableActionStack Interop. </summary>
        private global::Jaltevio.Interop.Template.UndoableActionStackHandle m_proxy;
        
        // Reads m_proxy directly, so the handle must already exist, as the native-pointer
        // constructor ensures. KeepAlive keeps this wrapper reachable until the pointer has been
        // read.
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock702* GetProxy()
        {
            global::Jaltevio.Interop.Template.NativeBlock702* result = this.m_proxy.Proxy();
            
            GC.KeepAlive(this);
            return result;
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    // Created on first access, so ProxyHandle never returns null.
                    this.m_proxy = new global::Jaltevio.Interop.Template.UndoableActionStackHandle();
                }
                
                return this.m_proxy;
            }
        }
        
        // Unmanaged constructors
        internal unsafe UndoableActionStack(global::Jaltevio_.System.Template.NativeHandle172* unmanagedObject)
        {
            bool constructed = false;
            // Native allocation of 96 bytes; the delete below is given the same size.
            global::Jaltevio.Interop.Template.NativeBlock702* r = ((global::Jaltevio.Interop.Template.NativeBlock702*) Module1.@new(96));
            
            try
            {
                if (r != null)
                {
                    r = Module1.CreateUndoableActionStackProxy(r, this, unmanagedObject, true, 1);
                    // Set only after CreateUndoableActionStackProxy returns, so if it throws the
                    // flag stays false and the finally block frees the memory.
                    constructed = true;
                }
                else
                {
                    constructed = true;
                    // A failed allocation is not an error here; the handle just receives a null
                    // pointer.
                    r = ((global::Jaltevio.Interop.Template.NativeBlock702*) 0);
                }
            }
            finally
            {
                if (!constructed)
                {
                    // Runs only on an exception from the proxy creation; the block is freed and
                    // the exception leaves the constructor.
                    Module1.delete(r, 96);
                }
            }
            
            // Goes through ProxyHandle so the handle is created before its pointer is set.
            this.ProxyHandle.Handle = ((global::Jaltevio_.Interop.IProxy*) r);
            GC.KeepAlive(this);
        }
        
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Clears the handle's pointer, creating the handle first if it never existed; with
                // disposing false, nothing is done.
                this.ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
