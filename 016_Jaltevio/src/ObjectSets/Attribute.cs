/*
 * Managed counterpart of a native attribute, tied to it through an AttributeSafeHandle. The
 * native-backed constructor builds a 168-byte proxy around the native descriptor and registers the
 * new object by Name in its owner's attribute map, which RemoveReference later undoes.
 * PropertyChanging and PropertyChanged keep weak handler lists that attach to the native side when
 * the first handler arrives and detach when the last one leaves. The raise_ methods pass incoming
 * events on to those lists.
 */
using System;
using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.IO;
using Jaltevio.ObjectSets;

namespace Jaltevio.ObjectSets
{
    /****************************************************************************/
    /// <summary>
    /// An instance of the (native) type ::Jaltevio::ObjectSets::Attribute.
    /// </summary>
    /****************************************************************************/
		
    public partial class Attribute : IAttribute, IExtendedPropertiesContainer, IPropertyChangeEvents, IProxyContainer, ISaveable, IDisableEvents, IDisposable
    { 
        internal AttributeSafeHandle m_proxy;
        /// <summary>
        /// The dictionary this attribute was registered in by the native-backed constructor;
        /// RemoveReference uses it to unregister, and does nothing while it is null.
        /// </summary>
        internal IAttributeDictionary m_ownerDictionary;
        internal IAttributeDictionary m_subAttributes;
        private WeakMulticastDelegate m_PropertyChanging;
        private WeakMulticastDelegate m_PropertyChanged;
        private LIString m_name;
        private Type m_dataType;
        /// <summary>
        /// Held weakly, so the attribute does not by itself keep its object set alive.
        /// </summary>
        private WeakReference m_objectSet;

        private WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }

        public virtual unsafe event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The list's bool conversion is read before adding; the native attach runs only
                // when it was false, so many subscribers share one native hookup.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord01* proxy = m_proxy.Proxy();
                    Module1.AttachPropertyChanging((TokenInfo*)proxy);
                }
            }
            remove
            {
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                // Rechecked after removal, so the detach happens only on the change from having
                // handlers to having none; removing a handler from an already empty list does not
                // detach.
                bool hasHandlers = GetPropertyChanging();
                if (hadHandlers && !hasHandlers)
                {
                    NativeTemplateRecord01* proxy = m_proxy.Proxy();
                    Module1.DetachPropertyChanging((TokenInfo*)proxy);
                }
            }
        }

        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            // Invoke receives the handler arguments in an object array, in the order sender then
            // e.
            object[] arguments = new object[2];
            arguments[0] = sender;
            arguments[1] = e;
            GetPropertyChanging().Invoke(arguments);
        }

        private WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }

        public virtual unsafe event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same first-handler and last-handler rule as PropertyChanging, using the changed
                // list and its own native attach and detach calls.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    NativeTemplateRecord01* proxy = m_proxy.Proxy();
                    Module1.AttachPropertyChanged((TokenInfo*)proxy);
                }
            }
            remove
            {
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                bool hasHandlers = GetPropertyChanged();
                if (hadHandlers && !hasHandlers)
                {
                    NativeTemplateRecord01* proxy = m_proxy.Proxy();
                    Module1.DetachPropertyChanged((TokenInfo*)proxy);
                }
            }
        }

        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            object[] arguments = new object[2];
            arguments[0] = sender;
            arguments[1] = e;
            GetPropertyChanged().Invoke(arguments);
        }

        internal unsafe NativeTemplateRecord01* GetProxy()
        {
            return m_proxy.Proxy();
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.ComponentModel.Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new AttributeSafeHandle();
                }
                return m_proxy;
            }
        }

        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
        }

        public override string ToString()
        {
            return Name.LocalizedString;
        }

        internal Attribute(LIString name, Type dataType, IObjectSet objectSet)
        {
            m_name = name;
            m_dataType = dataType;
            m_objectSet = new WeakReference(objectSet);
            // The events reach the native object through the proxy handle's field, which
            // ProxyHandle makes.
            GC.KeepAlive(ProxyHandle);
        }

        internal unsafe Attribute(Jaltevio.System.Template.NativeAttributeDescriptor* unmanagedObject)
        {
            // Same allocate, construct and free-on-throw sequence as ClassifierGenerator, with a
            // 168-byte block; a null allocation leaves the handle holding null.
            NativeTemplateRecord01* memory = (NativeTemplateRecord01*)Module1.@new(168ul);
            NativeTemplateRecord01* proxy;
            try
            {
                proxy = memory != null ? Module1.ConstructAttributeProxy(memory, this, unmanagedObject, 1) : null;
            }
            catch
            {
                Module1.delete(memory, 168ul);
                throw;
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;

            // Top-level attributes register with the object set's Attributes, nested ones with
            // their parent attribute's SubAttributeDictionary. For example, with Parent null the
            // owner is ObjectSet.Attributes.
            IAttributeDictionary owner;
            if (Parent == null)
            {
                owner = ObjectSet.Attributes;
            }
            else
            {
                owner = ((Attribute)Parent).SubAttributeDictionary;
            }
            m_ownerDictionary = owner;
            // A null owner leaves the attribute unregistered, and RemoveReference then has nothing
            // to remove.
            if (owner != null)
            {
                Module1.GetAttributeMap(m_ownerDictionary).Add(Name, this);
            }
        }

        internal Attribute()
        {
        }

        internal void RemoveReference()
        {
            if (m_ownerDictionary != null)
            {
                // Removes the entry under Name, undoing the Add made at construction.
                Module1.GetAttributeMap(m_ownerDictionary).Remove(Name);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the stored pointer is cleared; the event handler lists are left as they
                // are.
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
