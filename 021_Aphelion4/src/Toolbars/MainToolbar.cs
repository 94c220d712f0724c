/*
 * Defines the main toolbar, which holds one default template. The template's items are Open (shown
 * with its text), Save, Save All, a separator, Resolution and Resolution.None, another separator,
 * and BrightnessContrast. Icons come from the library resource manager, and the "as Bitmap" casts
 * give null for a resource that is not a bitmap.
 */
using System.Windows.Forms;

using Jaltevio.Windows;
using Jaltevio.System;
using Jaltevio.UI.Tools;
using Jaltevio.Commands;
using Jaltevio.Commands.CommandCenter;
using Jaltevio.UI.One;
using Jaltevio.UI.Dialogs;
using Jaltevio.UI.One.ApplicationWindows;

using Aphelion4.Tools;
using Aphelion4.Settings;
using Jaltevio.Projects;

namespace Aphelion4.Toolbars
{
	internal class MainToolbar : Toolbar
	{
		public MainToolbar()
			: base(new LIString("Toolbar.Main"))
		{
			Add(new DefaultTemplate());
		}



		public class DefaultTemplate : ToolbarTemplate
		{
			/// <summary>
			/// The separator items pass "-" in place of an image, and Resolution.None is given no
			/// image.
			/// </summary>
			public DefaultTemplate()
				: base(new LIString("Toolbar.Main"),
					new Template.Item("Open", 
						Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_ReadFromFile") as System.Drawing.Bitmap, NodeOptionsEnum.DisplayText),
					new Template.Item("Save", Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Save") as System.Drawing.Bitmap),
					new Template.Item("Save All", Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_SaveAll") as System.Drawing.Bitmap),
					new Template.Item("Separator1", "-"),
					new Template.Item("Resolution", Jaltevio.UI.One.Library.ResourceManager.GetObject("Resolution") as System.Drawing.Bitmap),
					new Template.Item("Resolution.None"),
					new Template.Item("Separator4", "-"),
					new Template.Item("BrightnessContrast", Jaltevio.UI.One.Library.ResourceManager.GetObject("BrightnessContrast") as System.Drawing.Bitmap)
				)
			{}
		}
	}
}
