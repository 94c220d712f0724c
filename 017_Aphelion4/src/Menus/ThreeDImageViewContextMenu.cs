/*
 * Builds a context menu registered under Menu.ThreeDImageViewContextMenu whose one entry is
 * Properties; the constructor adds a single private template that repeats the key and holds that
 * one-item list.
 */
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.UI.One;
using System.Windows.Forms;

namespace Aphelion4.Menus
{
	public class ThreeDImageViewContextMenu :
		Jaltevio.Windows.ContextMenu
	{
		public ThreeDImageViewContextMenu() :
			base(new LIString("Menu.ThreeDImageViewContextMenu"))
		{
			// Add the default template
			this.Add(new DefaultTemplate());
		}

		private class DefaultTemplate :
			Jaltevio.Windows.MenuTemplate
		{
			public DefaultTemplate() :
				base(new LIString("Menu.ThreeDImageViewContextMenu"), new Item[] {
					new Item("Properties"),
				})
			{ }
		}
	}
}
