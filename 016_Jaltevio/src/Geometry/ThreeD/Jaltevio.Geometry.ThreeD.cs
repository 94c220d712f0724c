/*
 * Keeps a managed shape tied to a native record through m_proxy and exposes four events: Moving,
 * Moved, PropertyChanging and PropertyChanged. Each event's handlers sit in a
 * WeakMulticastDelegate list that is created on first use. An add accessor calls its Module1
 * function only when the list tested false before the add, and a remove accessor calls the paired
 * function only when Remove takes the list from true to false. Dispose(true) clears the handle's
 * Handle, and PointF clears it once more before the base step.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jaltevio;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.ThreeD;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio_.System.Template;

namespace Jaltevio.Geometry.ThreeD
{
    /// <summary>
    /// Every native call in the class reads its pointer from m_proxy through Proxy() at the time of
    /// the call, so clearing Handle changes what later accessors pass to Module1.
    /// </summary>
    public abstract class ProxiedShapeBase : Shape, IProxyContainer, IPropertyChangeEvents, IBitmapShapeConvertible, IAttributeValue, IDisposable
    {
        /// <summary>
        /// Created with the shape, so members can read this field directly before ProxyHandle is
        /// read.
        /// </summary>
        internal ShapeProxyHandle9 m_proxy = new ShapeProxyHandle9();

        /// <summary>
        /// Null until GetMoving first runs, and kept after the last handler leaves, so the
        /// accessors judge it by its bool value, not by null.
        /// </summary>
        private WeakMulticastDelegate m_Moving;

        private WeakMulticastDelegate m_Moved;

        private WeakMulticastDelegate m_PropertyChanging;

        private WeakMulticastDelegate m_PropertyChanged;

        public virtual AxisEnum Axes { get; }

        public virtual IBoxD BoundingBoxND { get; }

        public virtual IShapeSet ShapeSet { get; }

        /// <summary>
        /// Every Moving accessor and raise_Moving go through here, so none of them reads a null
        /// list.
        /// </summary>
        private WeakMulticastDelegate GetMoving()
        {
            if (m_Moving == null)
            {
                m_Moving = new WeakMulticastDelegate();
            }
            return m_Moving;
        }

        public virtual unsafe event MoveEventHandler Moving
        {
            add
            {
                bool hadHandlers;
                // The value is taken before Add, and only a list that tested false gets the
                // Module1.bocb call. Example: adding h1 to a fresh list calls bocb once; adding h2
                // after it does not.
                hadHandlers = GetMoving();
                GetMoving().Add(value);
                if (!hadHandlers)
                {
                    NativeInteropRecord19* proxy = m_proxy.Proxy();
                    // Keeps this shape reachable at least until the pointer has been read from its
                    // handle.
                    GC.KeepAlive(this);
                    Module1.bocb(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                // With expected fixed at true, boca runs only when the list tested true before
                // Remove and false after it. Example: with h1 and h2 subscribed, removing h2 makes
                // no call and then removing h1 calls boca. Removing from a list that already
                // tested false makes no call.
                bool expected = true;
                bool hadHandlers;
                hadHandlers = GetMoving();
                GetMoving().Remove(value);
                if (hadHandlers == expected && !GetMoving())
                {
                    NativeInteropRecord19* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.boca(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Moving(object sender, IMoveEventArgs e)
        {
            // Goes through GetMoving, so raising with no subscribers still creates an empty list.
            // Sender and e travel as one object array.
            GetMoving().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetMoved()
        {
            if (m_Moved == null)
            {
                m_Moved = new WeakMulticastDelegate();
            }
            return m_Moved;
        }

        public virtual unsafe event MoveEventHandler Moved
        {
            add
            {
                bool hadHandlers;
                // Follows the same edge rule as Moving, with Module1.bobz on the first add and
                // Module1.boby on the matching remove.
                hadHandlers = GetMoved();
                GetMoved().Add(value);
                if (!hadHandlers)
                {
                    NativeInteropRecord19* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bobz(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers;
                hadHandlers = GetMoved();
                GetMoved().Remove(value);
                if (hadHandlers == expected && !GetMoved())
                {
                    NativeInteropRecord19* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.boby(proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_Moved(object sender, IMoveEventArgs e)
        {
            GetMoved().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        public virtual IBoxD BoundingBox { get; }

        private WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool hadHandlers;
                // The bocf/boce pair receives the same address retyped as TableDescriptor*, while
                // the Moving and Moved calls take the NativeInteropRecord19* as is.
                hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    NativeInteropRecord19* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bocf((TableDescriptor*)proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers;
                hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers == expected && !GetPropertyChanging())
                {
                    NativeInteropRecord19* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.boce((TableDescriptor*)proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            GetPropertyChanging().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        private WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }

        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers;
                // Same edge rule: bocd runs on an add into a list that tested false, and bocc runs
                // when a remove turns the list from true to false.
                hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    NativeInteropRecord19* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bocd((TableDescriptor*)proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers;
                hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers == expected && !GetPropertyChanged())
                {
                    NativeInteropRecord19* proxy = m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.bocc((TableDescriptor*)proxy);
                }
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            GetPropertyChanged().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        public virtual IAttribute Attribute { get; }

        public virtual Key Key { get; }

        /// <summary>
        /// Reads m_proxy directly and skips the null check that ProxyHandle performs.
        /// </summary>
        internal unsafe NativeInteropRecord19* GetProxy()
        {
            NativeInteropRecord19* proxy = m_proxy.Proxy();
            GC.KeepAlive(this);
            return proxy;
        }

        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            // Replaces a null m_proxy with a new, empty handle. The event accessors and GetProxy
            // do not pass through here.
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new ShapeProxyHandle9();
                }
                return m_proxy;
            }
        }

        private unsafe void ReleaseProxyHandle()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// OnResizing and OnResized make the same Module1.bovy call on the native argument. The
        /// shape's own pointer is not passed.
        /// </summary>
        internal virtual unsafe void OnResizing(NativeHandle63* e)
        {
            Module1.bovy(e);
            GC.KeepAlive(this);
        }

        internal virtual unsafe void OnResized(NativeHandle63* e)
        {
            Module1.bovy(e);
            GC.KeepAlive(this);
        }

        internal virtual unsafe void OnInvalidated(Jaltevio.System.Template.NativeResourceEleven* e)
        {
            Module1.bqck(e);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the disposing path does work: it nulls Handle but keeps the handle object, so
        /// ProxyHandle still returns that object afterwards. With false, nothing happens here.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Calls Dispose(true) before GC.SuppressFinalize, so no finalizer runs for this object
        /// afterwards. A second call only sets Handle to null again.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

    }

    public class PointF : ProxiedShapeBase, IPointF
    {
        /// <summary>
        /// This is separate from the base's private ReleaseProxyHandle, which it cannot override,
        /// but it clears the same Handle through ProxyHandle.
        /// </summary>
        private unsafe void ReleaseProxyHandle()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On disposing, Handle is cleared here and again by base.Dispose(true), and the
            // finally runs the base step even if the first clear throws. For false, the base call
            // does nothing.
            if (disposing)
            {
                try
                {
                    ReleaseProxyHandle();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

    }
}

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Proxy() reinterprets Handle as a NativeInteropRecord19* without any check, so callers get
    /// whatever Handle holds, including the value left after disposal.
    /// </summary>
    internal class ShapeProxyHandle9 : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeInteropRecord19* Proxy() { return (global::Jaltevio.Interop.Template.NativeInteropRecord19*)Handle; }
        public ShapeProxyHandle9()
        {
        }
    }
}

namespace Jaltevio.Geometry.ThreeD
{
    /// <summary>
    /// Has no state of its own. Beyond a parameterless constructor, it only implements
    /// IConversionRegistration.
    /// </summary>
    internal class IPointFRegistration : IConversionRegistration
    {
        public IPointFRegistration()
        {
        }
    }
}
