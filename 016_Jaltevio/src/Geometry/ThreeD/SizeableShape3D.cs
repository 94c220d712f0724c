/*
 * Extends Shape3D with Resizing and Resized events and six float corner coordinates. Each event
 * follows the base class pattern: its handler list is created on first use, and the first add and
 * the last remove each make one Module1 call on the pointer from Shape3D.GetProxy. raise_Resizing
 * and raise_Resized pass sender and arguments to the handlers.
 */
using Jaltevio.Geometry;
using System;
using System.CodeDom.Compiler;
using Jaltevio.Geometry.ThreeD;

namespace Jaltevio.Geometry.ThreeD
{
    public abstract class SizeableShape3D : Shape3D, ISizeableND
    {
        /// <summary>
        /// Handler lists for the two events, created on first use by GetResizing and GetResized.
        /// </summary>
        private global::Jaltevio.System.WeakMulticastDelegate m_Resizing;
        private global::Jaltevio.System.WeakMulticastDelegate m_Resized;
        private global::Jaltevio.System.WeakMulticastDelegate GetResizing()
        {
            if (m_Resizing == null) { m_Resizing = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_Resizing;
        }
        public virtual unsafe event ResizeEventHandler Resizing
        {
            add
            {
                var hadHandlers = false;
                // Module1.bnup is called only when the list converted to false before this add.
                // The pointer comes from GetProxy, so the base m_proxy must already exist.
                hadHandlers = (bool)GetResizing();
                GetResizing().Add(value);
                if (hadHandlers == false)
                {
                    Module1.bnup(GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetResizing();
                GetResizing().Remove(value);
                // bnuo runs only when this remove turns the list's bool conversion from true to
                // false.
                if (hadHandlers == subscribed && (bool)GetResizing() == false)
                {
                    Module1.bnuo(GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Resizing(object sender, IResizeEventArgs e)
        {
            // Builds a new {sender, e} array per raise and hands it to the Resizing list's Invoke.
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetResizing().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        private global::Jaltevio.System.WeakMulticastDelegate GetResized()
        {
            if (m_Resized == null) { m_Resized = new global::Jaltevio.System.WeakMulticastDelegate(); }
            return m_Resized;
        }
        /// <summary>
        /// Same pattern as Resizing, with bnun on the first add and bnum on the last remove.
        /// </summary>
        public virtual unsafe event ResizeEventHandler Resized
        {
            add
            {
                var hadHandlers = false;
                hadHandlers = (bool)GetResized();
                GetResized().Add(value);
                if (hadHandlers == false)
                {
                    Module1.bnun(GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
            remove
            {
                var subscribed = true;
                var hadHandlers = false;
                hadHandlers = (bool)GetResized();
                GetResized().Remove(value);
                if (hadHandlers == subscribed && (bool)GetResized() == false)
                {
                    Module1.bnum(GetProxy());
                }
                global::System.GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Resized(object sender, IResizeEventArgs e)
        {
            var args = new object[2];
            args[0] = sender;
            args[1] = e;
            GetResized().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// X1 through Z2 are plain stored floats. Setting one raises neither Resizing nor Resized,
        /// calls no native code and keeps no order between the 1 and 2 coordinates, so X1 may
        /// exceed X2.
        /// </summary>
        public virtual float X1
        {
            get;
            set;
        }
        public virtual float Y1
        {
            get;
            set;
        }
        public virtual float Z1
        {
            get;
            set;
        }
        public virtual float X2
        {
            get;
            set;
        }
        public virtual float Y2
        {
            get;
            set;
        }
        public virtual float Z2
        {
            get;
            set;
        }
    }
}
