/*
 * Adds Resizing and Resized events to RotatedEllipseBase, keeping handlers in lazy
 * WeakMulticastDelegate lists as the base does. Resizing calls Module1.ayvd when an add finds its
 * list reading false and ayvc when a remove turns it false; Resized does the same with ayvb and
 * ayva. Each call takes the pointer from the inherited GetProxy. The raise_ methods pass sender
 * and arguments to those lists. The PropertyPage ranks are 2 for Centers and 1 for General, so
 * sorting through PropertyPageAttribute.CompareTo puts General first despite the declaration
 * order.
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
    [PropertyPage("Jaltevio.Drawing.CenterPropertiesView, Jaltevio.UI.1", 
    "SpatialAttribute.Centers", 2)]
    [PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", 
    "SpatialAttribute.General", 1)]
    public partial class RotatedEllipseF : RotatedEllipseBase, IRotatedEllipseF, ISizeable
    {
        /// <summary>
        /// Null until GetResizing first runs; the object cast below keeps the test a reference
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
                // The list's bool reading before the add decides whether ayvd runs; this
                // GetResizing call also creates the list.
                bool hadHandlers = GetResizing();
                ((Jaltevio.System.WeakMulticastDelegate)GetResizing()).Add((Delegate)value);
                if (!hadHandlers)
                    Module1.ayvd(GetProxy());
            }
            remove
            {
                bool hadHandlers = GetResizing();
                ((Jaltevio.System.WeakMulticastDelegate)GetResizing()).Remove((Delegate)value);
                // Only a remove that takes the reading from true to false calls ayvc, keeping it
                // paired with ayvd.
                if (hadHandlers && !GetResizing()) 
                    Module1.ayvc(GetProxy());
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
            if ((object)m_Resized == null)
            {
                m_Resized = new Jaltevio.System.WeakMulticastDelegate();
            }
            return (Jaltevio.System.WeakMulticastDelegate)m_Resized;
        }

        /// <summary>
        /// Same transitions as Resizing, with ayvb on the add and ayva on the remove.
        /// </summary>
        public virtual unsafe event ResizeEventHandler Resized
        {
            add
            {
                bool hadHandlers = GetResized();
                ((Jaltevio.System.WeakMulticastDelegate)GetResized()).Add((Delegate)value);
                if (!hadHandlers)
                    Module1.ayvb(GetProxy());
            }
            remove
            {
                bool hadHandlers = GetResized();
                ((Jaltevio.System.WeakMulticastDelegate)GetResized()).Remove((Delegate)value);
                if (hadHandlers && !GetResized()) 
                    Module1.ayva(GetProxy());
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
