/*
 * Defines the zooming toolbar. Its default template lists six zoom commands in display order, each
 * paired with an icon resource, and the two ZoomingMode entries differ only in their bracketed
 * suffix.
 */
using static Jaltevio.Commands.CommandCenter.Template;
using static Jaltevio.Commands.CommandCenter.Template.Item;
using Jaltevio.System;
using Jaltevio.Properties;

namespace Jaltevio.Windows
{
	public class ZoomingToolbar: Toolbar
	{
		public ZoomingToolbar()
            : base(new LIString("Toolbar.ZoomingTool"))
		{
            Add(new DefaultTemplate());
		}

		public class DefaultTemplate : ToolbarTemplate
		{
			public DefaultTemplate()
				: base(new LIString("Toolbar.ZoomingTool"), new Item[]
					{
							new Item("FitToWindow", Resources.ZoomBestFit),
							new Item("ZoomingMode[zmRectangle]", Resources.ZoomRectangle),							
							new Item("ActualSize", Resources.ZoomActualSize),
							new Item("ZoomIn", Resources.ZoomIn),
							new Item("ZoomOut", Resources.ZoomOut),
							new Item("ZoomingMode[zmPan]", Resources.ZoomPan),
						}
				)
			{ }
		}
	}
}
