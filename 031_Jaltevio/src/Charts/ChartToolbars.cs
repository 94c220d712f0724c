/*
 * Defines the chart view toolbar, which holds one template with a zoom-reset item and a
 * zoom-rectangle item. It also defines a helper that removes an alarm zone from its collection and
 * ignores any exception the removal throws.
 */
using Jaltevio.System;
using static Jaltevio.Commands.CommandCenter;
using Jaltevio.Windows;

namespace Jaltevio.Charts
{
	public class ChartViewToolbar : Toolbar
	{
		public ChartViewToolbar()
			: base(new LIString("Toolbar.Charts.ChartView"))
		{
			this.Add(new DefaultTemplate());
		}

		public class DefaultTemplate : ToolbarTemplate
		{
			public DefaultTemplate()
				: base(new LIString("Toolbar.Charts.ChartView"),
					new Template.Item("ResetZoom", Properties.Resources.Chart_ZoomBestfit),
					new Template.Item("ZoomRectangle", Properties.Resources.Chart_ZoomRectangle)
					)
			{
			}
		}
	}

	internal class Helper
	{
		internal static void Remove(C1.Win.C1Chart.AlarmZonesCollection alarmZones, C1.Win.C1Chart.AlarmZone alarmZone)
		{
			try
			{
				// The empty catch makes the removal best-effort, so callers get no error back from
				// it.
				alarmZones.Remove(alarmZone);
			}
			catch 
			{
			}
		}
	}
}
