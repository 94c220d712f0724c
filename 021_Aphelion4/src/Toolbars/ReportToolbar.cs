/*
 * Defines the report window toolbar, which holds one template with a single GenerateReport item.
 * The item is labelled with a localized string and uses the application's document icon.
 */
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.Commands;
using Jaltevio.Commands.CommandCenter;

using Aphelion4.Tools;

namespace Aphelion4.Toolbars
{
	/// <summary>
	/// Class that represents the toolbar of the report document window.
	/// </summary>
	public class ReportToolbar : Toolbar
	{
		public ReportToolbar()
			: base(new LIString("Toolbar.ReportTool"))
		{
			Add(new DefaultTemplate());
		}

		public class DefaultTemplate : ToolbarTemplate
		{
			/// <summary>
			/// The trailing null leaves the item's last argument unset.
			/// </summary>
			public DefaultTemplate()
				: base(new LIString("Toolbar.ReportTool"),
					new Template.Item("GenerateReport", Jaltevio.Library.LocalizedString("Toolbar.ReportTool.Generate Report"), Aphelion4.Properties.Resources.document, null)
				)
			{}
		}
	}
}
