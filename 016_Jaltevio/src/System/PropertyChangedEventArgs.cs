/*
 * Carries the data for a property change. An instance is built in one of two ways: in managed
 * code, from a name plus an optional index, previous value, forwarded event and user data; or
 * around a native object, through a proxy block allocated by Module1. None of the public
 * constructors here touches the proxy. The internal pointer constructor creates the proxy and
 * stores it in the handle, which ProxyHandle creates lazily. GetProxy passes the typed native
 * pointer on to interop code, and Dispose clears the handle's pointer.
 */
namespace Jaltevio.System
{
    using Jaltevio;
    using Jaltevio.Interop;
    using Jaltevio.System;
    using Jaltevio.System.Collections;
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    
    public partial class PropertyChangedEventArgs : global::System.EventArgs, IPropertyChangedEventArgs, IProxyContainer, IDisposable
    {
        // Unmanaged fields
        
        /// <summary> A proxy handle to the unmanaged Jaltevio::System::PropertyChangedEventArgs Interop. </summary>
        private global::Jaltevio.Interop.Template.PropertyChangedEventArgsHandle m_proxy;
        
        // Members
        private string m_propertyName;
        /// <summary>
        /// None of the constructors below assigns this or m_key, so both start out null.
        /// </summary>
        private string m_interfaceName;
        /// <summary>
        /// Set to -1 by every constructor that takes no index; the index overloads store the
        /// caller's value without checking it.
        /// </summary>
        private long m_index;
        private object m_key;
        private object m_previousValue;
        /// <summary>
        /// Typed as object so it can hold either an ICollectionEventArgs or an
        /// IPropertyChangedEventArgs, depending on which constructor ran.
        /// </summary>
        private object m_forwardedArgs;
        private object m_forwardedArgsSender;
        /// <summary>
        /// Stays null unless one of the overloads that takes data is used.
        /// </summary>
        private object m_data;
        
        /// <summary>
        /// Reads m_proxy directly instead of going through ProxyHandle, so it relies on the handle
        /// already existing, as the native-pointer constructor ensures. KeepAlive keeps this
        /// wrapper reachable until the pointer has been read.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock652* GetProxy()
        {
            global::Jaltevio.Interop.Template.NativeBlock652* result = this.m_proxy.Proxy();
            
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
                // The handle is created on first access, so this property never returns null, even
                // for an instance built by a managed constructor.
                if (this.m_proxy == null)
                {
                    this.m_proxy = new global::Jaltevio.Interop.Template.PropertyChangedEventArgsHandle();
                }
                
                return this.m_proxy;
            }
        }
        
        // Unmanaged constructors
        internal unsafe PropertyChangedEventArgs(global::Jaltevio_.System.Template.NativePropertyChangedArgs* unmanagedObject)
        {
            bool constructed = false;
            // Asks Module1 for a 96-byte native block; the delete in the finally block below is
            // given the same size.
            global::Jaltevio.Interop.Template.NativeBlock652* r = ((global::Jaltevio.Interop.Template.NativeBlock652*) Module1.@new(96));
            
            try
            {
                if (r != null)
                {
                    // Builds the proxy inside the block, linking this wrapper with the native
                    // object. The flag is set only after the call returns, so an exception leaves
                    // it false.
                    r = Module1.CreatePropertyChangedEventArgsProxy(r, this, unmanagedObject, true, 1);
                    constructed = true;
                }
                else
                {
                    constructed = true;
                    // A null allocation is not treated as an error; the handle simply receives a
                    // null pointer.
                    r = ((global::Jaltevio.Interop.Template.NativeBlock652*) 0);
                }
            }
            finally
            {
                if (!constructed)
                {
                    // Runs only when CreatePropertyChangedEventArgsProxy threw. It frees the
                    // block, after which the exception propagates and the constructor fails.
                    Module1.delete(r, 96);
                }
            }
            
            // Goes through ProxyHandle rather than m_proxy so that the handle exists before its
            // pointer is set.
            this.ProxyHandle.Handle = ((global::Jaltevio_.Interop.IProxy*) r);
            GC.KeepAlive(this);
        }
        
        
        // Normal constructors
        public PropertyChangedEventArgs(string propertyName, ICollectionEventArgs forwardedArgs, object forwardedArgsSender)
        {
            // Managed-only instance: no native proxy is created, and m_data stays null in this
            // overload.
            this.m_propertyName = propertyName;
            this.m_index = -1;
            this.m_previousValue = null;
            this.m_forwardedArgs = forwardedArgs;
            this.m_forwardedArgsSender = forwardedArgsSender;
        }
        
        public PropertyChangedEventArgs(string propertyName, IPropertyChangedEventArgs forwardedArgs, object forwardedArgsSender, object data)
        {
            this.m_propertyName = propertyName;
            this.m_index = -1;
            this.m_previousValue = null;
            this.m_forwardedArgs = forwardedArgs;
            this.m_forwardedArgsSender = forwardedArgsSender;
            this.m_data = data;
        }
        
        public PropertyChangedEventArgs(string propertyName, IPropertyChangedEventArgs forwardedArgs, object forwardedArgsSender)
        {
            this.m_propertyName = propertyName;
            this.m_index = -1;
            this.m_previousValue = null;
            this.m_forwardedArgs = forwardedArgs;
            this.m_forwardedArgsSender = forwardedArgsSender;
        }
        
        /// <summary>
        /// The index overloads keep the index as given and clear both forwarding fields explicitly.
        /// </summary>
        public PropertyChangedEventArgs(string propertyName, long index, object previousValue, object data)
        {
            this.m_propertyName = propertyName;
            this.m_index = index;
            this.m_previousValue = previousValue;
            this.m_forwardedArgs = null;
            this.m_forwardedArgsSender = null;
            this.m_data = data;
        }
        
        public PropertyChangedEventArgs(string propertyName, long index, object previousValue)
        {
            this.m_propertyName = propertyName;
            this.m_index = index;
            this.m_previousValue = previousValue;
            this.m_forwardedArgs = null;
            this.m_forwardedArgsSender = null;
        }
        
        /// <summary>
        /// Without an index the -1 default applies; for example, new
        /// PropertyChangedEventArgs("Name", old, data) gives m_index -1 and no forwarded args.
        /// </summary>
        public PropertyChangedEventArgs(string propertyName, object previousValue, object data)
        {
            this.m_propertyName = propertyName;
            this.m_index = -1;
            this.m_previousValue = previousValue;
            this.m_forwardedArgs = null;
            this.m_forwardedArgsSender = null;
            this.m_data = data;
        }
        
        public PropertyChangedEventArgs(string propertyName, object previousValue)
        {
            this.m_propertyName = propertyName;
            this.m_index = -1;
            this.m_previousValue = previousValue;
            this.m_forwardedArgs = null;
            this.m_forwardedArgsSender = null;
        }
        
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the handle's pointer is cleared. Because this goes through ProxyHandle, a
                // managed-only instance gets an empty handle created just to be nulled. When
                // disposing is false, nothing happens.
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
