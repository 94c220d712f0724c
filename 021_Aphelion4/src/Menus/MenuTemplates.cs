/*
 * Declares the application's menus as data: the main form menu and the context menus for 2D and 3D
 * image views. Each public menu class passes a localization key to its base and, in its
 * constructor, adds one private DefaultTemplate built with that same key. The template's item
 * array lists entries by dotted name, optionally with an icon bitmap, a shortcut key, display text
 * or NodeOptionsEnum flags. Entries whose second argument is "-" are separators, each given its
 * own name within its group, such as Separator1 and Separator2.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Drawing;
using Jaltevio.Commands;
using Jaltevio.Commands.CommandCenter;
using Jaltevio.UI.Common.Library;
using Jaltevio.UI.One;
using Jaltevio.UI.One.Containers;
using Jaltevio.UI.One.DocumentViews;
using Jaltevio.UI.One.MarkingTools;
using Jaltevio.Windows;
using Jaltevio.Containers;
using Aphelion4;
using Aphelion4.Menus;

namespace Aphelion4.Menus
{
    using Jaltevio.IP.Commands;

    using Jaltevio.System;
    using Jaltevio.UI.One.Commands;
    using Jaltevio.UI.One.Library;
    using Jaltevio.UI.Utility.Commands;


    // The Context Menu that is shown upon clicking on a 3D View.
    public class ThreeDImageViewContextMenu : Jaltevio.Windows.ContextMenu
    {
        // Default Constructor
        public ThreeDImageViewContextMenu() : base(new LIString("Menu.ThreeDImageViewContextMenu"))
        {
            // The menu holds exactly one template, its nested DefaultTemplate.
            Add(new DefaultTemplate());
        }

        /// <summary>
        /// Private and nested, so this item list belongs to the 3D view menu alone.
        /// </summary>
        private class DefaultTemplate : MenuTemplate
        {
            /// <summary>
            /// The 3D view menu offers a single entry, "Properties", with no icon, shortcut or
            /// option flags.
            /// </summary>
            public DefaultTemplate() : base(new LIString("Menu.ThreeDImageViewContextMenu"), new Template.Item[] {

                new Template.Item("Properties") }
                )
            {
            }
        }
    }

    // The Context Menu that is shown upon clicking on a 2D View
    public class TwoDImageViewContextMenu : Jaltevio.Windows.ContextMenu
    {
        // Default Constructor
        public TwoDImageViewContextMenu() : base(new LIString("Menu.TwoDImageViewContextMenu"))
        {
            // As with the 3D menu, one nested template supplies every entry.
            Add(new DefaultTemplate());
        }

        /// <summary>
        /// Kept private so the 2D view's item list cannot be reused by other menus.
        /// </summary>
        private class DefaultTemplate : MenuTemplate
        {
            /// <summary>
            /// Items are grouped by seven "-" separators: paste targets, point editing, text
            /// editing, analysis, copy and convert actions, the convert entry, the calibration bar
            /// and finally Properties. Most entries carry isDisplayed, while the dotted "Paste
            /// As.*" entries and "Properties" carry no flags. The convert entry is the only one
            /// whose name comes from Jaltevio.Library.LocalizedString at construction instead of a
            /// literal key, and the only one combining isHideIfDisabled with isDisplayed.
            /// </summary>
            public DefaultTemplate()
                : base(new LIString("Menu.TwoDImageViewContextMenu"), new Template.Item[] {
                    new Template.Item("Paste As", NodeOptionsEnum.isDisplayed),
                    new Template.Item("Paste As.Graphic"),
                    new Template.Item("Paste As.Profile"),
                    new Template.Item("Paste As.Histogram"),
                    new Template.Item("Paste As.ROI"),
                    new Template.Item("Separator1", "-"),
                    new Template.Item("Insert Point", NodeOptionsEnum.isDisplayed),
                    new Template.Item("Remove Point", NodeOptionsEnum.isDisplayed),
                    new Template.Item("Separator2", "-"),
                    new Template.Item("Edit Text", NodeOptionsEnum.isDisplayed),
                    new Template.Item("Separator3", "-"),
                    new Template.Item("Histogram", NodeOptionsEnum.isDisplayed),
                    new Template.Item("Statistics", NodeOptionsEnum.isDisplayed),
                    new Template.Item("Separator4", "-"),
                    new Template.Item("Copy ROI(s) To New Image(s)", NodeOptionsEnum.isDisplayed),
                    new Template.Item("Copy Band To New Image", NodeOptionsEnum.isDisplayed),
                    new Template.Item("Convert To New ObjectSet", NodeOptionsEnum.isDisplayed),
                    new Template.Item("Separator5", "-"),
                    new Template.Item(Jaltevio.Library.LocalizedString("Menu.TwoDImageViewContextMenu.Convert '*' To"), NodeOptionsEnum.isHideIfDisabled | NodeOptionsEnum.isDisplayed),
                    new Template.Item("Separator6", "-"),
                    new Template.Item("Incrust Calibration Bar in New Image", NodeOptionsEnum.isDisplayed),
                    new Template.Item("Separator7", "-"),
                    new Template.Item("Properties")
                })
            {
            }
        }
    }

    // Application's Menu
    public class MainMenu : FormMenu
    {
        /// <summary>
        /// Built on FormMenu rather than ContextMenu, with the "Menu.Application" key shared by its
        /// template.
        /// </summary>
        public MainMenu() : base(new LIString("Menu.Application"))
        {
            // The whole application menu comes from one template; changing entries means editing
            // the array below.
            Add(new DefaultTemplate());
        }


        /// <summary>
        /// Private nested template, so this item list belongs to the main menu alone.
        /// </summary>
        private class DefaultTemplate : MenuTemplate
        {
            /// <summary>
            /// Names are dotted paths whose first segment gives the menu group: File, Edit, Image,
            /// Tools, Window and Help. Only Edit, Image, Window and Help also list a bare top-level
            /// entry; Edit and Image carry isDev. Icons come from ResourceManager.GetObject cast
            /// with "as Bitmap", so a resource of another type yields null. Shortcuts are Ctrl+S,
            /// Z, Y, X, C and V plus F1 for help. Edit.Find and Edit.Replace pass localized display
            /// text as their second argument. "Image.Resolution.Show Calibration Bar" and its
            /// separator are listed before the "Image.Resolution" entry itself.
            /// </summary>
            public DefaultTemplate() : base(new LIString("Menu.Application"), new Template.Item[]
            {
                // File Menu Items
                new Template.Item("File.Open", Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_ReadFromFile") as Bitmap),
                new Template.Item("File.Import"),
                new Template.Item("File.Separator1", "-"),
                new Template.Item("File.Save", Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Save") as Bitmap, Keys.Control | Keys.S),
                new Template.Item("File.Save As"),
                new Template.Item("File.Save All", Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_SaveAll") as Bitmap),
                new Template.Item("File.Separator2", "-"),
                new Template.Item("File.Exit"),
                // Edit Menu Items
                new Template.Item("Edit", NodeOptionsEnum.isDev),
                new Template.Item("Edit.Undo", Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Undo") as Bitmap, Keys.Control | Keys.Z),
                new Template.Item("Edit.Redo", Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Redo") as Bitmap, Keys.Control | Keys.Y),
                new Template.Item("Edit.Separator1", "-"),
                new Template.Item("Edit.Cut", Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Cut") as Bitmap, Keys.Control | Keys.X),
                new Template.Item("Edit.Copy", Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Copy") as Bitmap, Keys.Control | Keys.C),
                new Template.Item("Edit.Paste", Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Paste") as Bitmap, Keys.Control | Keys.V),
                new Template.Item("Edit.Paste As"),
                new Template.Item("Edit.Paste As.Image"),
                new Template.Item("Edit.Paste As.Graphic"),
                new Template.Item("Edit.Paste As.Profile"),
                new Template.Item("Edit.Paste As.Histogram"),
                new Template.Item("Edit.Paste As.ROI"),
                new Template.Item("Edit.Separator2", "-"),
                new Template.Item("Edit.Select All"),
                new Template.Item("Edit.Separator3", "-"),
                new Template.Item("Edit.Find", Jaltevio.Library.LocalizedString("Object.ds.Find..."), Jaltevio.UI.One.Library.ResourceManager.GetObject("Editor_Find") as Bitmap),
                new Template.Item("Edit.Replace", Jaltevio.Library.LocalizedString("Object.ds.Replace...")),
                // Image Menu Items
                new Template.Item("Image", NodeOptionsEnum.isDev),
                new Template.Item("Image.Zoom +", Jaltevio.UI.One.Library.ResourceManager.GetObject("ZoomIn") as Bitmap),
                new Template.Item("Image.Zoom -", Jaltevio.UI.One.Library.ResourceManager.GetObject("ZoomOut") as Bitmap),
                new Template.Item("Image.Actual Size", Jaltevio.UI.One.Library.ResourceManager.GetObject("ZoomActualSize") as Bitmap),
                new Template.Item("Image.Fit To Window", Jaltevio.UI.One.Library.ResourceManager.GetObject("ZoomBestFit") as Bitmap),
                new Template.Item("Image.Separator1", "-"),
                new Template.Item("Image.Brightness / Contrast", Jaltevio.UI.One.Library.ResourceManager.GetObject("BrightnessContrast") as Bitmap),
                new Template.Item("Image.Separator2", "-"),
                // Resolution Sub Menu Items
                new Template.Item("Image.Resolution.Show Calibration Bar"),
                new Template.Item("Image.Resolution.Separator1", "-"),
                new Template.Item("Image.Resolution", Jaltevio.UI.One.Library.ResourceManager.GetObject("Resolution") as Bitmap),
                new Template.Item("Image.Resolution.None"),
                // Tools Menu Items
                new Template.Item("Tools.Enter Administrator Mode"),
                new Template.Item("Tools.Exit Administrator Mode"),
                new Template.Item("Tools.Save Administrator Settings"),
                new Template.Item("Tools.Separator1", "-"),
                // Default Resolution Sub Menu Items
                new Template.Item("Tools.Default Resolution.None"),
                new Template.Item("Tools.Separator2", "-"),
                new Template.Item("Tools.Options"),
                // Window Menu Items
                new Template.Item("Window"),
                new Template.Item("Window.Close"),
                new Template.Item("Window.Close All"),
                new Template.Item("Window.Separator1", "-"),
                // Single Image Display Layout Item
                new Template.Item("Window.Single Image Display",
                    Jaltevio.UI.One.Library.ResourceManager.GetObject("Images_MultiImageViewToolbar_OnexOne") as Bitmap),
                // Multiple Image Display Layout Item
                new Template.Item("Window.Multiple Image Display",
                    Jaltevio.UI.One.Library.ResourceManager.GetObject("Images_MultiImageViewToolbar_TwoxTwo") as Bitmap),
                new Template.Item("Window.Separator2", "-"),
                new Template.Item("Window.Copy To Clipboard"),
                new Template.Item("Window.Save As Image"),
                new Template.Item("Window.Save As Actual Size Image"),
                new Template.Item("Window.Copy to new Image"),
                new Template.Item("Window.Copy to new Image (actual size)"),
                new Template.Item("Window.Separator3", "-"),
                new Template.Item("Window.Restore Default Layout"),
                // Help Menu Items
                new Template.Item("Help"),
                new Template.Item("Help.Aphelion Help", Keys.F1),
                new Template.Item("Help.Separator1", "-"),
                new Template.Item("Help.About")
            })
            {
            }
        }
    }

}
