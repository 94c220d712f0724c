/*
 * Wraps one native object through a proxy handle and keeps it registered under its Key in its
 * object set's dictionary map. The constructor allocates and binds the proxy, then stores the
 * owning dictionary and adds this object to the map. RemoveReference takes that entry out again,
 * and Dispose clears the handle.
 */
using System ;
using System.ComponentModel ;
using System.Diagnostics ;
using System.Runtime.InteropServices ;
using Jaltevio.Interop ;
using Jaltevio_.Interop ;
using Jaltevio_.System.Template ;
using Jaltevio.Interop.Template ;

namespace Jaltevio.ObjectSets
{
    public partial class  Object : Jaltevio.Interop.IProxyContainer, IObject, IDisposable
    {
        internal unsafe Jaltevio.Interop.Template.LayerEntry*
        GetProxy ()
        {
            Jaltevio.Interop.Template.LayerEntry* ret ;

            ret = m_proxy.Proxy () ;
            GC.KeepAlive (this) ;

            return ret ;
        }

        /// <summary>
        /// Created lazily by ProxyHandle; the constructor assigns its pointer through that
        /// property.
        /// </summary>
        private Jaltevio.Interop.Template.ObjectHandle m_proxy;

        [Browsable(false)]
        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [ReadOnly (true)]
        public virtual SafeProxyHandle
        ProxyHandle { get {
            if (m_proxy == null)
                m_proxy = new Jaltevio.Interop.Template.ObjectHandle () ;
            return m_proxy ;
        } }

        /// <summary>
        /// The dictionary this object was registered in. RemoveReference uses it to unregister.
        /// </summary>
        private IObjectDictionary m_ownerDictionary;

        /// <summary>
        /// The handle is assigned before ObjectSet and Key are read for registration.
        /// </summary>
        internal unsafe
        Object (Jaltevio_.System.Template.UnmanagedObject* unmanagedObject)
        {
            Jaltevio.Interop.Template.LayerEntry* proxy ;

            {
                LayerEntry* storage ;

                // The same size, 96, must be passed to delete if proxy creation fails.
                storage = (LayerEntry*)Module1.@new (96) ;

                try {
                    if (storage != null)
                        proxy = Module1.CreateObjectProxy (storage, this, unmanagedObject, true, 1) ;
                    else
                        proxy = null ;
                }
                catch {
                    // Frees the storage and rethrows, so a failed construction never registers the
                    // object.
                    if (storage != null)
                        Module1.delete ((void*)storage, 96) ;

                    throw ;
                }
            }

            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy ;

            m_ownerDictionary = this.ObjectSet.Objects ;

            {
                Jaltevio.ObjectSets.Key key ;

                key = this.Key ;
                // Maps the current Key to this object; the map's own rules decide what happens
                // with a duplicate key.
                Module1.GetObjectMap (m_ownerDictionary).Add (key, (IObject)this) ;
            }
        }

        /// <summary>
        /// Removes the map entry using the Key as read now. It does nothing when no owner
        /// dictionary was recorded.
        /// </summary>
        internal void
        RemoveReference ()
        {
            if (m_ownerDictionary != null) {
                Jaltevio.ObjectSets.Key key ;

                key = this.Key ;
                Module1.GetObjectMap (m_ownerDictionary).Remove (key) ;
            }
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Only an explicit Dispose clears the handle; the disposing == false path does nothing.
        /// </summary>
        protected virtual unsafe void
        Dispose ([MarshalAs (UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                ProxyHandle.Handle = null ;

                GC.KeepAlive (this) ;
            }
        }

        public void
        Dispose ()
        {
            this.Dispose (true) ;
            GC.SuppressFinalize (this) ;
            GC.KeepAlive (this) ;
        }
    }
} /* Jaltevio.ObjectSets */

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed handle whose Proxy() reinterprets the stored Handle as a LayerEntry pointer.
    /// </summary>
    internal class ObjectHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.LayerEntry* Proxy() { return (global::Jaltevio.Interop.Template.LayerEntry*)Handle; }
    }
} /* Jaltevio.Interop.Template */

namespace Jaltevio.ObjectSets
{
    /// <summary>
    /// Empty registration type that implements IConversionRegistration for IObject.
    /// </summary>
    internal class IObjectRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
} /* Jaltevio.ObjectSets */
