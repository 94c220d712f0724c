/*
 * Defines the main toolbar as one DefaultTemplate holding file, clipboard, undo/redo, resolution
 * and brightness-contrast items, grouped by entries that carry "-" in place of an image. The class
 * is internal, so only this assembly can create it.
 */
using static Jaltevio.Commands.CommandCenter;
using Jaltevio.System;
using static Jaltevio.UI.One.Library;
using Jaltevio.Windows;
using Aphelion4.Activities;

namespace Aphelion4.Toolbars
{
	internal class MainToolbar: Toolbar
	{
		public MainToolbar() :
			base(new LIString("Toolbar.Main"))
		{
			this.Add(new DefaultTemplate());
		}

		public class DefaultTemplate: ToolbarTemplate
		{
			/// <summary>
			/// Open is the only item given NodeOptionsEnum.noNone, and Resolution.None is the only
			/// one built from a name alone, with no image or "-" string. The as casts turn a
			/// resource that isn't a Bitmap into null rather than an exception.
			/// </summary>
			public DefaultTemplate() :
				base(new LIString("Toolbar.Main"),
					new Item("Open",               ResourceManager.GetObject("Object_ReadFromFile") as System.Drawing.Bitmap, NodeOptionsEnum.noNone),
					new Item("Save",               ResourceManager.GetObject("Object_Save")         as System.Drawing.Bitmap),
					new Item("Save All",           ResourceManager.GetObject("Object_SaveAll")      as System.Drawing.Bitmap),
					new Item("Separator1", "-"),
					new Item("Cut",                ResourceManager.GetObject("Object_Cut")          as System.Drawing.Bitmap),
					new Item("Copy",               ResourceManager.GetObject("Object_Copy")         as System.Drawing.Bitmap),
					new Item("Paste",              ResourceManager.GetObject("Object_Paste")        as System.Drawing.Bitmap),
					new Item("Separator2", "-"),
					new Item("Undo",               ResourceManager.GetObject("Object_Undo")         as System.Drawing.Bitmap),
					new Item("Redo",               ResourceManager.GetObject("Object_Redo")         as System.Drawing.Bitmap),
					new Item("Separator3", "-"),
					new Item("Resolution",         ResourceManager.GetObject("Resolution")          as System.Drawing.Bitmap),
					new Item("Resolution.None"),
					new Item("Separator4", "-"),
					new Item("BrightnessContrast", ResourceManager.GetObject("BrightnessContrast")  as System.Drawing.Bitmap))
			{ }
		}
	}
}
