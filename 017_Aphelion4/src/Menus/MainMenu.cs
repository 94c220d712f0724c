/*
 * Builds the application's main form menu as a fixed list of entries. The public MainMenu passes
 * the localized key Menu.Application to its FormMenu base, then adds one private DefaultTemplate
 * whose constructor hands the same key and an Item array to MenuTemplate. Each entry is named by a
 * dotted path starting with File, Edit, Image, Process, Macros, Tools, Window or Help. An entry
 * may carry a resource icon, a keyboard shortcut, option flags or display text. No code here
 * reacts to a selection; the items only describe the menu.
 */
using System;
using System.Windows.Forms;
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.UI.One;
using static Jaltevio.UI.One.Library;

namespace Aphelion4.Menus
{
	/// <summary>
	/// Derives from FormMenu, unlike the two view menus, which derive from ContextMenu; its entries
	/// come only from the template added in the constructor.
	/// </summary>
	public class MainMenu :
		Jaltevio.Windows.FormMenu
	{
		/// <summary>
		/// Base construction with Menu.Application runs first, then the single DefaultTemplate is
		/// attached through Add; without that call this class contributes no entries.
		/// </summary>
		public MainMenu() :
			base(new LIString("Menu.Application"))
		{
			// Add the MenuTemplate
			this.Add(new DefaultTemplate());
		}

		/// <summary>
		/// Private and nested, so only MainMenu creates it. Icons are looked up with
		/// ResourceManager.GetObject and cast with as Bitmap, so a resource of another type becomes
		/// a null icon rather than an exception.
		/// </summary>
		private class DefaultTemplate :
			Jaltevio.Windows.MenuTemplate
		{
			/// <summary>
			/// The Item overload is chosen by argument types: a name alone; a name and "-" for each
			/// SeparatorN entry; a name, a Bitmap icon and optionally a Keys value, where
			/// Keys.Control | Keys.S is the WinForms flag combination for Ctrl+S; a name and
			/// NodeOptionsEnum.noNone for Edit, Image and the Process subgroups; a name and a bare
			/// Keys.F1 for Help; and for Edit.Find a name, LocalizedString text, an icon and
			/// (string)null, where the cast lets the compiler resolve the null to a string
			/// parameter. Edit.Replace also takes LocalizedString text.
			/// </summary>
			public DefaultTemplate() :
				base(new LIString("Menu.Application"), new Item[] {
					new Item("File.Open" , ResourceManager.GetObject("Object_ReadFromFile") as System.Drawing.Bitmap) ,
					new Item("File.Import") ,
					new Item("File.Separator1" , "-") ,
					new Item("File.Save" , ResourceManager.GetObject("Object_Save") as System.Drawing.Bitmap , Keys.Control | Keys.S) ,
					new Item("File.Save As") ,
					new Item("File.Save All" , ResourceManager.GetObject("Object_SaveAll") as System.Drawing.Bitmap) ,
					new Item("File.Separator2" , "-") ,
					new Item("File.Exit") ,
					new Item("Edit" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone ) ,
					new Item("Edit.Undo" , ResourceManager.GetObject("Object_Undo") as System.Drawing.Bitmap , Keys.Control | Keys.Z ) ,
					new Item("Edit.Redo" , ResourceManager.GetObject("Object_Redo") as System.Drawing.Bitmap , Keys.Control | Keys.Y ) ,
					new Item("Edit.Separator1" , "-") ,
					new Item("Edit.Cut" , ResourceManager.GetObject("Object_Cut") as System.Drawing.Bitmap , Keys.Control | Keys.X ) ,
					new Item("Edit.Copy" , ResourceManager.GetObject("Object_Copy") as System.Drawing.Bitmap , Keys.Control | Keys.C ) ,
					new Item("Edit.Paste" , ResourceManager.GetObject("Object_Paste") as System.Drawing.Bitmap , Keys.Control | Keys.V ) ,
					new Item("Edit.Paste As" ) ,
					new Item("Edit.Paste As.Image" ) ,
					new Item("Edit.Paste As.Graphic") ,
					new Item("Edit.Paste As.Profile") ,
					new Item("Edit.Paste As.Histogram" ) ,
					new Item("Edit.Paste As.ROI" ) ,
					new Item("Edit.Separator2" , "-" ) ,
					new Item("Edit.Select All" ) ,
					new Item("Edit.Separator3" , "-" ) ,
					new Item("Edit.Find" , Jaltevio.Library.LocalizedString("Object.ds.Find...")  , ResourceManager.GetObject("Editor_Find") as System.Drawing.Bitmap , (string)null ) ,
					new Item("Edit.Replace" , Jaltevio.Library.LocalizedString("Object.ds.Replace...") ) ,
					new Item("Image" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone) ,
					new Item("Image.Zoom +" , ResourceManager.GetObject("ZoomIn") as System.Drawing.Bitmap ) ,
					new Item("Image.Zoom -" , ResourceManager.GetObject("ZoomOut") as System.Drawing.Bitmap ) ,
					new Item("Image.Actual Size" , ResourceManager.GetObject("ZoomActualSize") as System.Drawing.Bitmap ) ,
					new Item("Image.Fit To Window" , ResourceManager.GetObject("ZoomBestFit") as System.Drawing.Bitmap ) ,
					new Item("Image.Separator1" , "-" ) ,
					new Item("Image.Brightness / Contrast" , ResourceManager.GetObject("BrightnessContrast") as System.Drawing.Bitmap ) ,
					new Item("Image.Separator2" , "-" ) ,
					new Item("Image.Resolution.Show Calibration Bar"),
                    new Item("Image.Resolution.Separator1" , "-" ),
					new Item("Image.Resolution" , ResourceManager.GetObject("Resolution") as System.Drawing.Bitmap ),
					new Item("Image.Resolution.None"),
					new Item("Process"),
					new Item("Process.DeepLearning" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone ) ,
					new Item("Process.Images" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone ) ,
					new Item("Process.ObjectSets" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone ) ,
					new Item("Process.PointClouds" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone ) ,
					new Item("Process.Compatibility" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone ) ,
					new Item("Macros") ,
					new Item("Macros.C# Examples") ,
					new Item("Macros.BasicScript Examples") ,
					new Item("Macros.Python Examples") ,
					new Item("Macros.Separator1" , "-" ) ,
					new Item("Macros.Startup") ,
					new Item("Macros.Separator2" , "-" ) ,
					new Item("Macros.Add Macro") ,
					new Item("Tools.Enter Administrator Mode") ,
					new Item("Tools.Exit Administrator Mode") ,
					new Item("Tools.Save Administrator Settings") ,
					new Item("Tools.Separator1" , "-" ) ,
					new Item("Tools.Default Resolution.None") ,
					new Item("Tools.Separator2" , "-" ) ,
					new Item("Tools.ClassifierBuilder") ,
					new Item("Tools.3DMovieGenerator") ,
					new Item("Tools.Separator3" , "-" ) ,
					new Item("Tools.Options") ,
					new Item("Window") ,
					new Item("Window.Close") ,
					new Item("Window.Close All") ,
					new Item("Window.Separator1" , "-" ) ,
					new Item("Window.Single Image Display" , ResourceManager.GetObject("Images_MultiImageViewToolbar_OnexOne") as System.Drawing.Bitmap) , 
					new Item("Window.Multiple Image Display" , ResourceManager.GetObject("Images_MultiImageViewToolbar_TwoxTwo") as System.Drawing.Bitmap) , 
					new Item("Window.Separator2" , "-" ) ,
					new Item("Window.Copy To Clipboard" ) ,
					new Item("Window.Save As Image" ) ,
					new Item("Window.Save As Actual Size Image" ) ,
					new Item("Window.Copy to new Image" ) ,
					new Item("Window.Copy to new Image (actual size)" ) ,
					new Item("Window.Separator3" , "-" ) ,
					new Item("Window.Restore Default Layout" ) ,
					new Item("Help" ) ,
					new Item("Help.Aphelion Help" , Keys.F1 ) ,
					new Item("Help.Separator1" , "-" ) ,
					new Item("Help.SDK Help" ) ,
					new Item("Help.BasicScript Help" ) ,
					new Item("Help.Separator2" , "-" ) ,
					new Item("Help.Online Video Tutorials" ) ,
					new Item("Help.Separator3" , "-" ) ,
					new Item("Help.About" ) 

				})
			{ }
		}
	}
}
