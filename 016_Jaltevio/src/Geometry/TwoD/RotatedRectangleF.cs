/*
 * Adds Resizing and Resized to RotatedRectangleBase, storing handlers in lazy
 * WeakMulticastDelegate lists as the base does. Resizing calls Module1.ayzb when an add meets a
 * list reading false and ayza when a remove turns it false. Resized does the same with ayyz and
 * ayyy. Each call receives the pointer from the inherited GetProxy. The raise_ methods pass sender
 * and arguments to those lists. The General page has rank 1 and Centers rank 2, so
 * PropertyPageAttribute.CompareTo keeps General first.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms.VisualStyles;
using Jaltevio.Geometry;
using Jaltevio.Windows;
using Jaltevio.Interop;

using Jaltevio.System;

namespace Jaltevio.Geometry.TwoD
{
    [PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", 
    "SpatialAttribute.General", 1)]
    [PropertyPage("Jaltevio.Drawing.CenterPropertiesView, Jaltevio.UI.1", 
    "SpatialAttribute.Centers", 2)]
    public partial class RotatedRectangleF : RotatedRectangleBase, IRotatedRectangleF, ISizeable
    {
        /// <summary>
        /// Stays null until GetResizing runs; the object cast in it makes the null test a reference
        /// check.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_Resizing;
        private Jaltevio.System.WeakMulticastDelegate GetResizing()
        {
            if ((object) m_Resizing == null)
            {
                m_Resizing = new Jaltevio.System.WeakMulticastDelegate();
            }
            return (Jaltevio.System.WeakMulticastDelegate)m_Resizing;
        }

        public virtual unsafe event ResizeEventHandler Resizing
        {
            add
            {
                // The bool read before the add decides whether ayzb runs, and this call creates
                // the list when needed.
                bool hadHandlers = GetResizing();
                ((Jaltevio.System.WeakMulticastDelegate)GetResizing()).Add((Delegate)value);
                if (!hadHandlers)
                    Module1.ayzb(GetProxy());
            }
            remove
            {
                bool hadHandlers = GetResizing();
                ((Jaltevio.System.WeakMulticastDelegate)GetResizing()).Remove((Delegate)value);
                // ayza runs only when this remove turns the reading from true to false, keeping it
                // paired with ayzb.
                if (hadHandlers && !GetResizing()) 
                    Module1.ayza(GetProxy());
            }
        }

        public virtual void raise_Resizing(object sender, IResizeEventArgs e)
        {
            object[] p = new object[2];
            p[0] = sender;
            p[1] = e;
            GetResizing().Invoke(p);
        }

        private Jaltevio.System.WeakMulticastDelegate m_Resized;
        private Jaltevio.System.WeakMulticastDelegate GetResized()
        {
            if ((object) m_Resized == null)
            {
                m_Resized = new Jaltevio.System.WeakMulticastDelegate();
            }
            return (Jaltevio.System.WeakMulticastDelegate)m_Resized;
        }

        /// <summary>
        /// Same transitions as Resizing, with ayyz on the add and ayyy on the remove.
        /// </summary>
        public virtual unsafe event ResizeEventHandler Resized
        {
            add
            {
                bool hadHandlers = GetResized();
                ((Jaltevio.System.WeakMulticastDelegate)GetResized()).Add((Delegate)value);
                if (!hadHandlers)
                    Module1.ayyz(GetProxy());
            }
            remove
            {
                bool hadHandlers = GetResized();
                ((Jaltevio.System.WeakMulticastDelegate)GetResized()).Remove((Delegate)value);
                if (hadHandlers && !GetResized()) 
                    Module1.ayyy(GetProxy());
            }
        }

        public virtual void raise_Resized(object sender, IResizeEventArgs e)
        {
            object[] p = new object[2];
            p[0] = sender;
            p[1] = e;
            GetResized().Invoke(p);
        }
    }
}
