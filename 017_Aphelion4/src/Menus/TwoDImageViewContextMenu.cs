/*
 * Builds a ContextMenu under the key Menu.TwoDImageViewContextMenu. Its constructor adds one
 * private DefaultTemplate that repeats the key and lists Paste As with four dotted sub-entries,
 * then point, text, histogram, statistics, copy, conversion and calibration-bar commands, and
 * finally Properties, divided by seven numbered separators.
 */
using System;
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.UI.One;
using System.Windows.Forms;

namespace Aphelion4.Menus
{
	public class TwoDImageViewContextMenu :
		Jaltevio.Windows.ContextMenu
	{
		/// <summary>
		/// The template is added after base construction and supplies all of this menu's entries.
		/// </summary>
		public TwoDImageViewContextMenu() :
			base(new LIString("Menu.TwoDImageViewContextMenu"))
		{
			// Add the default template
			this.Add(new DefaultTemplate());
		}

		private class DefaultTemplate :
			Jaltevio.Windows.MenuTemplate
		{
			/// <summary>
			/// Most entries pass NodeOptionsEnum.noNone. The Convert '*' To entry instead takes its
			/// name from LocalizedString and combines noRegex and noHideDisabled with a bitwise OR,
			/// making it the only entry here with flags other than noNone. Separators use "-" with
			/// the distinct names Separator1 to Separator7.
			/// </summary>
			public DefaultTemplate() :
				base(new LIString("Menu.TwoDImageViewContextMenu"), new Item[] 
				{
					new Item("Paste As" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone) ,
					new Item("Paste As.Graphic") ,
					new Item("Paste As.Profile") ,
					new Item("Paste As.Histogram") ,
					new Item("Paste As.ROI") ,
					new Item("Separator1" , "-") ,
					new Item("Insert Point" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone) ,
					new Item("Remove Point" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone) ,
					new Item("Separator2" , "-") ,
					new Item("Edit Text" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone) ,
					new Item("Separator3" , "-") ,
					new Item("Histogram" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone) ,
					new Item("Statistics" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone) ,
					new Item("Separator4" , "-") ,
					new Item("Copy ROI(s) To New Image(s)" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone) ,
					new Item("Copy Band To New Image" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone) ,
					new Item("Convert To New ObjectSet" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone) ,
					new Item("Separator5" , "-") ,
					new Item(Jaltevio.Library.LocalizedString("Menu.TwoDImageViewContextMenu.Convert '*' To") ,
							Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noRegex | Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noHideDisabled) ,
					new Item("Separator6" , "-") ,
					new Item("Incrust Calibration Bar in New Image" , Jaltevio.Commands.CommandCenter.NodeOptionsEnum.noNone) ,
					new Item("Separator7" , "-") ,
					new Item("Properties") ,
				})
			{ }
		}
	}
}
