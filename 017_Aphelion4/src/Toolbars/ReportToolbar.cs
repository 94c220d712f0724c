/*
 * Declares the report toolbar with a single GenerateReport item; unlike the other toolbars, its
 * caption comes from LocalizedString, its image from the typed Resources.document property, and
 * null is passed as the last Item argument.
 */
using static Jaltevio.Commands.CommandCenter;
using static Jaltevio.Library;
using Jaltevio.System;
using Jaltevio.Windows;
using Aphelion4.Activities;
using Aphelion4.Properties;

namespace Aphelion4.Toolbars
{
	public class ReportToolbar: Toolbar
	{
		public ReportToolbar() :
			base(new LIString("Toolbar.ReportTool"))
		{
			this.Add(new DefaultTemplate());
		}

		public class DefaultTemplate: ToolbarTemplate
		{
			public DefaultTemplate() :
				base(new LIString("Toolbar.ReportTool"),
					new Item("GenerateReport", LocalizedString("Toolbar.ReportTool.Generate Report"), Resources.document, null))
			{ }
		}
	}
}
