/*
 * Declares a collection of controls built on StrongCollection and a context menu that wraps a
 * WinForms ContextMenuStrip. ContextMenu passes its prefix to Menu, exposes the strip as its
 * MenuObject, and Show displays that strip at a given point.
 */
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;

namespace Jaltevio.Windows
{
	#region ControlCollection
	public class ControlCollection : StrongCollection<Control>
	{
		/// <summary>
		/// The flag is passed unchanged to StrongCollection; the parameterless constructor below
		/// relies on the base default.
		/// </summary>
		public ControlCollection(bool allowMultipleInsertion)
			: base(allowMultipleInsertion)
		{
		}

		public ControlCollection() { }
	}
	#endregion ControlCollection

    #region ContextMenu
    public class ContextMenu : Menu, IContextMenu
    {
        public override ToolStrip MenuObject => m_menu;

		public void Show(Point location) => m_menu.Show(location);

		#region Private Members

		ContextMenuStrip m_menu;

		#endregion Private Members

		#region Code for IXmlSerializable interface
		/// <summary>
		/// Both XML members are virtual and do nothing, so a derived menu with state to persist
		/// must override them.
		/// </summary>
		public virtual void WriteXml(global::System.Xml.XmlWriter w) { }

		public virtual void ReadXml(global::System.Xml.XmlReader r) { }
		#endregion Code for IXmlSerializable interface

		#region Constructor & Destructor
		public ContextMenu(LIString prefix)
            : base(prefix)
        {
            m_menu = new ContextMenuStrip();
            KeepDropDownsEnabled = false;
        }
		#endregion Constructor & Destructor
	}
    #endregion ContextMenu
}
