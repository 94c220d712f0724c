/*
 * Carries the details of a collection event: its kind, its index or key, the new and previous
 * items, and an allow flag with a denial text. The internal constructor wraps an existing
 * unmanaged object through a native proxy whose pointer lives in a lazily created handle. The
 * public constructors fill only the managed fields and create no handle. Destroy, which
 * Dispose(true) calls, clears whichever side the instance has.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Jaltevio.Interop;

namespace Jaltevio.System.Collections
{
    /// <summary>
    /// Data structure for collection events
    /// </summary>
    public partial class CollectionEventArgs : ICollectionEventArgs, IProxyContainer, IDisposable
    {
        Jaltevio.Interop.Template.CollectionEventArgsHandle m_proxy;
        CollectionEventTypeEnum m_eventType;
        /// <summary>
        /// This field is -1 for keyed events and for events with no details. The index constructors
        /// also store the index in m_key, so m_key is set by every constructor except the native
        /// one.
        /// </summary>
        long m_index;
        object m_key;
        object m_previousItem;
        object m_item;
        /// <summary>
        /// Every public constructor sets this flag to true.
        /// </summary>
        bool m_allowChange;
        string m_denialDescription;

        /// <summary>
        /// Builds the proxy the same way Collection does, but with Module1.@new(96) and
        /// Module1.bnak, which receives this instance, the unmanaged pointer, true and 1. If bnak
        /// throws, the block goes to Module1.delete with the same 96 and nothing is cached.
        /// </summary>
        internal unsafe CollectionEventArgs(Jaltevio.System.Template.NativeReleaser* unmanagedObject)
            : base()
        {
            // Create proxy object
            Jaltevio.Interop.Template.NativeBlock452*  proxy = (Jaltevio.Interop.Template.NativeBlock452* )Module1.@new(96);
            Boolean success = false;
            try
            {
                if (proxy != null)
                {
                    // Create proxy
                    proxy = Module1.bnak( proxy, this, unmanagedObject, true, 1);
                }
                success = true;
            }
            finally
            {
                if (success == false)
                    Module1.delete( proxy, 96);
            }
            // Cache proxy object
            this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy * )proxy;
            // Keep proxy alive
            GC.KeepAlive(this); 
        }

        public CollectionEventArgs(CollectionEventTypeEnum eventType, object key, object item, object previousItem)
        {
            m_eventType = eventType;
            m_index = -1;
            m_key = key;
            m_previousItem = previousItem;
            m_item = item;
            m_allowChange = true;
        }

        /// <summary>
        /// Leaves m_previousItem null, which is the form used for events that have no previous
        /// value.
        /// </summary>
        public CollectionEventArgs(CollectionEventTypeEnum eventType, object key, object item)
        {
            m_eventType = eventType;
            m_index = -1;
            m_key = key;
            m_item = item;
            m_allowChange = true;
        }

        public CollectionEventArgs(CollectionEventTypeEnum eventType, long index, object item, object previousItem)
        {
            m_eventType = eventType;
            m_index = index;
            m_key = index;
            m_previousItem = previousItem;
            m_item = item;
            m_allowChange = true;
        }

        public CollectionEventArgs(CollectionEventTypeEnum eventType, long index, object item)
        {
            m_eventType = eventType;
            m_index = index;
            m_key = index;
            m_item = item;
            m_allowChange = true;
        }

        /// <summary>
        /// Used when there is no item, index or key: both the index and the key are set to -1, and
        /// both item fields stay null.
        /// </summary>
        public CollectionEventArgs(CollectionEventTypeEnum eventType)
        {
            m_eventType = eventType;
            m_index = -1;
            m_key = -1;
            m_allowChange = true;
        }
        internal unsafe Jaltevio.Interop.Template.NativeBlock452* GetProxy()
        {
            Jaltevio.Interop.Template.NativeBlock452* returnValue = m_proxy.Proxy();
            GC.KeepAlive(this);
            return returnValue;
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
        { m_proxy = new Jaltevio.Interop.Template.CollectionEventArgsHandle(); }
                return m_proxy;
            }
        }

        /// <summary>
        /// Only instances made by the internal constructor have m_proxy set, and for those this
        /// clears the handle's pointer. Instances built by the public constructors drop their item
        /// and previous-item references instead, so the args stop holding those objects.
        /// </summary>
        private unsafe void Destroy()
        {
            // Remove unmanaged object
            if (this.m_proxy != null)
            {
                this.ProxyHandle.Handle = null;
            }
            else
            { 
                this.m_item = null;
                this.m_previousItem = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {    
                    // Remove unmanaged object
                    Destroy();
            }
        }

        /// <summary>
        /// Dispose of instance of native object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

}
