/*
 * Wraps a native unit object in a managed class. The constructor builds a native proxy and stores
 * it in a lazily created UnitProxyHandle, which GetProxy and the event accessors read later.
 * PropertyChanging and PropertyChanged keep their handlers in lazily created WeakMulticastDelegate
 * lists. Each list hooks the native side when its bool value turns from false to true and unhooks
 * it on the reverse step. CompareTo orders compatible units by SIMultiplier, and every comparison
 * operator is built on it. Disposing clears the proxy handle.
 */
namespace Jaltevio.Measurements
{
    using Jaltevio.Interop;
    using Jaltevio.Interop.Template;
    using Jaltevio.System;
    using global::System;
    using Exception = global::System.Exception;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    public partial class Unit : IProxyContainer, IUnit, IDisposable
    {
        /// <summary>
        /// Only the ProxyHandle getter creates this field. GetProxy and the event accessors read it
        /// directly, so they rely on the constructor having gone through ProxyHandle first.
        /// </summary>
        private UnitProxyHandle m_proxy;
        /// <summary>
        /// Both handler lists stay null until their first add, remove or raise, when their Get
        /// accessor creates them.
        /// </summary>
        private WeakMulticastDelegate m_PropertyChanging;
        private WeakMulticastDelegate m_PropertyChanged;

        [DebuggerBrowsable(DebuggerBrowsableState.Never), ReadOnly(true), Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                // The first read creates the handle; the constructor makes that read when it
                // stores the native proxy. Later reads return the same instance.
                if (this.m_proxy == null)
                {
                    this.m_proxy = new UnitProxyHandle();
                }
                return this.m_proxy;
            }
        }

        /// <summary>
        /// The native proxy lives in a 160-byte block from Module1.@new, and CreateUnitProxy builds
        /// it there, tied to this instance and unmanagedObject. If the allocation returns null,
        /// proxy stays null and a null Handle is stored.
        /// </summary>
        internal unsafe Unit(Jaltevio_.System.Template.NativeUnit* unmanagedObject)
        {
            TokenState* state = (TokenState*)Module1.@new(160uL);
            bool constructed = false;
            TokenState* proxy;
            try
            {
                proxy = (state != null) ? Module1.CreateUnitProxy(state, this, unmanagedObject, true, 1) : null;
                constructed = true;
            }
            finally
            {
                // constructed is still false only when CreateUnitProxy threw. In that case the
                // block is freed with the same 160-byte size, the exception propagates, and the
                // handle is never set.
                if (!constructed)
                {
                    Module1.delete((void*)state, 160uL);
                }
            }
            // Going through ProxyHandle rather than m_proxy creates the UnitProxyHandle before
            // anything reads the field.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            // GC.KeepAlive keeps this instance reachable until the native work above is done, so
            // the collector cannot reclaim it while its proxy pointer is in use. The later calls
            // serve the same purpose.
            GC.KeepAlive(this);
        }

        internal unsafe TokenState* GetProxy()
        {
            TokenState* proxy = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        private WeakMulticastDelegate GetPropertyChanging() => 
            ((this.m_PropertyChanging == null) ? (this.m_PropertyChanging = new WeakMulticastDelegate()) : this.m_PropertyChanging);

        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The list is converted to bool before the add. Only when that value is false is
                // ConnectPropertyChanging called, so the native hook is connected once and later
                // adds skip it.
                bool hadHandlers = this.GetPropertyChanging();
                this.GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    TokenState* proxy = (TokenState*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectPropertyChanging(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = this.GetPropertyChanging();
                this.GetPropertyChanging().Remove(value);
                // The native hook is disconnected only on the step where the list's bool value
                // goes from true to false. Removing a handler that was never added leaves the
                // value as it was and keeps the hook.
                if ((hadHandlers == expected) && !this.GetPropertyChanging())
                {
                    TokenState* proxy = (TokenState*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectPropertyChanging(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            // Handlers receive the arguments as an object array in (sender, e) order. Raising with
            // no subscribers first creates the list through the getter.
            object[] args = new object[] { sender, e };
            this.GetPropertyChanging().Invoke(args);
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetPropertyChanged() => 
            ((this.m_PropertyChanged == null) ? (this.m_PropertyChanged = new WeakMulticastDelegate()) : this.m_PropertyChanged);

        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // This follows the same first-subscriber rule as PropertyChanging, but it connects
                // the native PropertyChanged hook.
                bool hadHandlers = this.GetPropertyChanged();
                this.GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    TokenState* proxy = (TokenState*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.ConnectPropertyChanged(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = this.GetPropertyChanged();
                this.GetPropertyChanged().Remove(value);
                // The PropertyChanged hook is disconnected only on the true-to-false step of the
                // list's bool value.
                if ((hadHandlers == expected) && !this.GetPropertyChanged())
                {
                    TokenState* proxy = (TokenState*) this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.DisconnectPropertyChanged(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            object[] args = new object[] { sender, e };
            this.GetPropertyChanged().Invoke(args);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A null argument gives -1, which places this instance before null. A non-IUnit throws,
        /// and a unit that IsCompatible rejects throws a localized message naming both units.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            if (obj == null)
            {
                return -1;
            }
            if (!(obj is IUnit))
            {
                throw new Exception(Library.LocalizedString("Invalid object: type is not compatible"));
            }
            if (!this.IsCompatible((IUnit) obj))
            {
                object[] args = new object[] { this.Name, ((IUnit) obj).Name };
                throw new Exception(string.Format(Library.LocalizedString("Units {0} and {1} cannot be compared"), args));
            }
            // Only SIMultiplier decides the order. For example, multipliers 0.001 and 1 give -1,
            // and 1 and 0.001 give 1. Two distinct compatible units with equal multipliers give 0,
            // so == treats them as equal.
            int result = (this.SIMultiplier != ((IUnit) obj).SIMultiplier) ? ((this.SIMultiplier < ((IUnit) obj).SIMultiplier) ? -1 : 1) : 0;
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// A null left side gives false. Otherwise the result follows CompareTo, so incompatible
        /// units throw instead of giving false; &lt;=, &gt;= and &gt; follow the same rule.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <(Unit unit1, IUnit unit2) => 
            (((object)unit1 == null) || (unit1.CompareTo(null) == 0)) ? false : (unit1.CompareTo(unit2) < 0);

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >(Unit unit1, IUnit unit2) => 
            (((object)unit1 == null) || (unit1.CompareTo(null) == 0)) ? false : (unit1.CompareTo(unit2) > 0);

        /// <summary>
        /// Two nulls are equal, and a null left side with a non-null right side is not. A non-null
        /// left side with a null right side is false because CompareTo(null) returns -1.
        /// Incompatible units throw.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Unit unit1, IUnit unit2) => 
            (((object)unit1 != null) ? (unit1.CompareTo(unit2) == 0) : (unit2 == null));

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Unit unit1, IUnit unit2) => 
            !(((object)unit1 != null) ? (unit1.CompareTo(unit2) == 0) : (unit2 == null));

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <=(Unit unit1, IUnit unit2) => 
            (((object)unit1 == null) || (unit1.CompareTo(null) == 0)) ? false : (unit1.CompareTo(unit2) <= 0);

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >=(Unit unit1, IUnit unit2) => 
            (((object)unit1 == null) || (unit1.CompareTo(null) == 0)) ? false : (unit1.CompareTo(unit2) >= 0);

        /// <summary>
        /// Only the disposing path clears the handle; Dispose(false) does nothing here.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // SuppressFinalize runs after the handle is cleared.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseProxy()
        {
            // This has the same effect as Dispose(true): it sets Handle to null through the
            // ProxyHandle getter.
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        public override string ToString()
        {
            // The text comes from Name's LocalizedString.
            string str = Name.LocalizedString;
            GC.KeepAlive(this);
            return str;
        }
    }
}
