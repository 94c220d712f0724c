/*
 * Builds the chart view's context menu from one template of named items. The template holds
 * show/hide toggles for series 0 through 9, then lock scales, zoom reset, zoom rectangle, save and
 * a properties item. Two items whose text is "-" split these into groups.
 */
using Jaltevio.System;
using static Jaltevio.Commands.CommandCenter;

namespace Jaltevio.Charts
{
	public class ChartViewContextMenu : Windows.ContextMenu
	{
		public ChartViewContextMenu()
			: base(new LIString("Menu.Charts.ChartView.ContextMenu"))
		{
			// The template is added in the constructor, so every new menu instance starts with the
			// same item list.
			this.Add(new DefaultTemplate());
		}

		/// <summary>
		/// Each toggle carries NodeOptionsEnum.noHideDisabled. ResetZoom reuses the
		/// Chart_ZoomBestfit image that the toolbar gives its item of the same name, while
		/// ZoomRectangle here gets no image.
		/// </summary>
		class DefaultTemplate : Windows.MenuTemplate
		{
			/// <summary>
			/// The series toggles start hidden and run 0 to 9.
			/// </summary>
			public DefaultTemplate()
				: base(new LIString("Menu.Charts.ChartView.ContextMenu"),
					new Template.Item("ShowHideSeries0", NodeOptionsEnum.noHideDisabled),
					new Template.Item("ShowHideSeries1", NodeOptionsEnum.noHideDisabled),
					new Template.Item("ShowHideSeries2", NodeOptionsEnum.noHideDisabled),
					new Template.Item("ShowHideSeries3", NodeOptionsEnum.noHideDisabled),
					new Template.Item("ShowHideSeries4", NodeOptionsEnum.noHideDisabled),
					new Template.Item("ShowHideSeries5", NodeOptionsEnum.noHideDisabled),
					new Template.Item("ShowHideSeries6", NodeOptionsEnum.noHideDisabled),
					new Template.Item("ShowHideSeries7", NodeOptionsEnum.noHideDisabled),
					new Template.Item("ShowHideSeries8", NodeOptionsEnum.noHideDisabled),
					new Template.Item("ShowHideSeries9", NodeOptionsEnum.noHideDisabled),
					new Template.Item("Separator1", "-"),
					new Template.Item("Lock Scales"),
					new Template.Item("ResetZoom",  Properties.Resources.Chart_ZoomBestfit),
					new Template.Item("ZoomRectangle"),
					new Template.Item("Save"),
					new Template.Item("Separator2", "-"),
					new Template.Item("ShowProperties")
					)
			{
			}
		}
	}
}
