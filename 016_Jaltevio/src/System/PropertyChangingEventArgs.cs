/*
 * Carries the data for a pending property change, with an allow flag and a denial description that
 * start out permitting the change. Managed constructors fill the name, an optional index, the new
 * value, a forwarded event and user data. The internal pointer constructor instead wraps a native
 * object: it allocates a proxy block through Module1 and stores it in a handle that ProxyHandle
 * creates lazily. GetProxy returns the typed native pointer, and Dispose clears the handle's
 * pointer.
 */
namespace Jaltevio.System
{
    using Jaltevio;
    using Jaltevio.Interop;
    using Jaltevio.System;
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    
    public partial class PropertyChangingEventArgs : global::System.EventArgs, IPropertyChangingEventArgs, IProxyContainer, IDisposable
    {
        // Unmanaged fields
        
        /// <summary> A proxy handle to the unmanaged Jaltevio::System::PropertyChangingEventArgs Interop. </summary>
        private global::Jaltevio.Interop.Template.PropertyChangingEventArgsHandle m_proxy;
        
        // Members
        private string m_propertyName;
        /// <summary>
        /// No constructor here assigns this or m_key, so both remain null.
        /// </summary>
        private string m_interfaceName;
        /// <summary>
        /// Every constructor without an index parameter sets this to -1; the others copy the
        /// caller's index unchecked.
        /// </summary>
        private long m_index;
        private object m_key;
        private object m_newValue;
        /// <summary>
        /// Every constructor sets this to true and m_denialDescription to an empty string; nothing
        /// in this class sets it false.
        /// </summary>
        private bool m_allowChange;
        private string m_denialDescription;
        /// <summary>
        /// Unlike in PropertyChangedEventArgs, this is typed as IPropertyChangingEventArgs, so only
        /// that kind of event can be forwarded.
        /// </summary>
        private IPropertyChangingEventArgs m_forwardedArgs;
        private object m_forwardedArgsSender;
        /// <summary>
        /// Left null by the overloads that take no data.
        /// </summary>
        private object m_data;
        
        /// <summary>
        /// Uses m_proxy directly, not ProxyHandle, so the handle must already exist, which the
        /// native-pointer constructor guarantees. KeepAlive keeps this object reachable until the
        /// pointer is read.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock662* GetProxy()
        {
            global::Jaltevio.Interop.Template.NativeBlock662* result = this.m_proxy.Proxy();
            
            GC.KeepAlive(this);
            return result;
        }

        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ReadOnly(true)]
        public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // Lazy creation means ProxyHandle is never null, including for managed-only
                // instances.
                if (this.m_proxy == null)
                {
                    this.m_proxy = new global::Jaltevio.Interop.Template.PropertyChangingEventArgsHandle();
                }
                
                return this.m_proxy;
            }
        }
        
        // Unmanaged constructors
        internal unsafe PropertyChangingEventArgs(global::Jaltevio_.System.Template.NativePropertyChangingArgs* unmanagedObject)
        {
            bool constructed = false;
            // Allocates a 96-byte native block; the cleanup in the finally block deletes it with
            // the same size.
            global::Jaltevio.Interop.Template.NativeBlock662* r = ((global::Jaltevio.Interop.Template.NativeBlock662*) Module1.@new(96));
            
            try
            {
                if (r != null)
                {
                    // Builds the proxy in place around this wrapper and the native object; the
                    // flag turns true only once this call returns normally.
                    r = Module1.CreatePropertyChangingEventArgsProxy(r, this, unmanagedObject, true, 1);
                    constructed = true;
                }
                else
                {
                    constructed = true;
                    // If the allocation returned null, no proxy is built and a null pointer is
                    // stored in the handle.
                    r = ((global::Jaltevio.Interop.Template.NativeBlock662*) 0);
                }
            }
            finally
            {
                if (!constructed)
                {
                    // Reached only when CreatePropertyChangingEventArgsProxy threw. The block is
                    // freed, and the exception continues out of the constructor.
                    Module1.delete(r, 96);
                }
            }
            
            // Using ProxyHandle creates the handle if needed before the pointer is stored.
            this.ProxyHandle.Handle = ((global::Jaltevio_.Interop.IProxy*) r);
            GC.KeepAlive(this);
        }
        
        
        // Normal constructors
        public PropertyChangingEventArgs(string propertyName, IPropertyChangingEventArgs forwardedArgs, object forwardedArgsSender, object data)
        {
            // No native proxy is made here; m_newValue starts null because a forwarded event
            // carries no value of its own.
            this.m_propertyName = propertyName;
            this.m_index = -1;
            this.m_newValue = null;
            this.m_allowChange = true;
            this.m_denialDescription = "";
            this.m_forwardedArgs = forwardedArgs;
            this.m_forwardedArgsSender = forwardedArgsSender;
            this.m_data = data;
        }
        
        public PropertyChangingEventArgs(string propertyName, IPropertyChangingEventArgs forwardedArgs, object forwardedArgsSender)
        {
            this.m_propertyName = propertyName;
            this.m_index = -1;
            this.m_newValue = null;
            this.m_allowChange = true;
            this.m_denialDescription = "";
            this.m_forwardedArgs = forwardedArgs;
            this.m_forwardedArgsSender = forwardedArgsSender;
        }
        
        /// <summary>
        /// Index overloads store the index and new value as given and clear the forwarding fields.
        /// </summary>
        public PropertyChangingEventArgs(string propertyName, long index, object newValue, object data)
        {
            this.m_propertyName = propertyName;
            this.m_index = index;
            this.m_newValue = newValue;
            this.m_allowChange = true;
            this.m_denialDescription = "";
            this.m_forwardedArgs = null;
            this.m_forwardedArgsSender = null;
            this.m_data = data;
        }
        
        public PropertyChangingEventArgs(string propertyName, long index, object newValue)
        {
            this.m_propertyName = propertyName;
            this.m_index = index;
            this.m_newValue = newValue;
            this.m_allowChange = true;
            this.m_denialDescription = "";
            this.m_forwardedArgs = null;
            this.m_forwardedArgsSender = null;
        }
        
        /// <summary>
        /// Without an index, m_index is -1; for example, ("Name", value) leaves m_data null, and
        /// ("Name", value, data) sets it.
        /// </summary>
        public PropertyChangingEventArgs(string propertyName, object newValue, object data)
        {
            this.m_propertyName = propertyName;
            this.m_index = -1;
            this.m_newValue = newValue;
            this.m_allowChange = true;
            this.m_denialDescription = "";
            this.m_forwardedArgs = null;
            this.m_forwardedArgsSender = null;
            this.m_data = data;
        }
        
        public PropertyChangingEventArgs(string propertyName, object newValue)
        {
            this.m_propertyName = propertyName;
            this.m_index = -1;
            this.m_newValue = newValue;
            this.m_allowChange = true;
            this.m_denialDescription = "";
            this.m_forwardedArgs = null;
            this.m_forwardedArgsSender = null;
        }
        
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clears only the handle's pointer, creating an empty handle first if none
                // existed; when disposing is false, the call does nothing.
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
