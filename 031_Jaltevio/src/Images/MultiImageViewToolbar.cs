/*
 * Defines the multi-image view toolbar with one default template of two items: a one-by-one layout
 * item and a custom item that uses the two-by-two icon.
 */
using static Jaltevio.Commands.CommandCenter.Template;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Images
{
	public class MultiImageViewToolbar : Toolbar
	{
		public MultiImageViewToolbar() : base(new LIString("Toolbar.Images.MultiImageView"))
		{
			Add(new DefaultTemplate());
		}

		public class DefaultTemplate : ToolbarTemplate
		{
			public DefaultTemplate() : base(new LIString("Toolbar.Images.MultiImageView"),
				new Item("OnexOne", Properties.Resources.Images_MultiImageViewToolbar_OnexOne),
				new Item("Custom", Properties.Resources.Images_MultiImageViewToolbar_TwoxTwo))
			{}
		}
	}
}
