/*
 * Toolbar for the filtering-segmentation tool under one localized name. Its default template holds
 * a single "Compute" item shown with the Run image from the resources.
 */
using System.Windows.Forms;

using Jaltevio.Commands;
using Jaltevio.Commands.CommandCenter;
using Jaltevio.System;

namespace Aphelion4.Controls
{
	public class FilteringSegmentationToolbar : Jaltevio.Windows.Toolbar
	{
		public FilteringSegmentationToolbar()
			: base(new LIString("Toolbar.FilteringSegmentationTool"))
		{
			this.Add(new DefaultTemplate());
		}

		public class DefaultTemplate : Jaltevio.Windows.ToolbarTemplate
		{
			public DefaultTemplate()
				: base(new LIString("Toolbar.FilteringSegmentationTool"), new Template.Item[] { new Template.Item("Compute", Properties.Resources.Run) })
			{
			}
		}
	}
}
