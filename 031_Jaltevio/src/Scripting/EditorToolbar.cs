/*
 * Defines the script editor toolbar and its default buttons for finding text, undo and redo,
 * indenting, commenting, showing special characters and copying to the clipboard. The nested
 * template gives each button a command name, a localized caption and an icon in display order, and
 * the constructor adds that template. Unlike the debugger toolbar, none of these items passes a
 * node option.
 */
using Jaltevio.Commands;
using Jaltevio.Properties;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Scripting
{
	public class EditorToolbar : Toolbar
	{
		public class DefaultTemplate : ToolbarTemplate
		{
			public DefaultTemplate()
				: base(
					new LIString("Toolbar.Editor"),
					new CommandCenter.Template.Item("Find", Library.LocalizedString("Toolbar.Editor.Find"), Resources.Editor_Find, null),
					new CommandCenter.Template.Item("Undo", Library.LocalizedString("Toolbar.Editor.Undo"), Resources.Object_Undo, null),
					new CommandCenter.Template.Item("Redo", Library.LocalizedString("Toolbar.Editor.Redo"), Resources.Object_Redo, null),
					new CommandCenter.Template.Item("Indent", Library.LocalizedString("Toolbar.Editor.Indent"), Resources.Editor_Indent, null),
					new CommandCenter.Template.Item("Unindent", Library.LocalizedString("Toolbar.Editor.Unindent"), Resources.Editor_Unindent, null),
					new CommandCenter.Template.Item("Comment", Library.LocalizedString("Toolbar.Editor.Comment"), Resources.Editor_Comment, null),
					new CommandCenter.Template.Item("Uncomment", Library.LocalizedString("Toolbar.Editor.Uncomment"), Resources.Editor_Uncomment, null),
					new CommandCenter.Template.Item("ShowSpecialCharacters", Library.LocalizedString("Toolbar.Editor.Show special characters"), Resources.Editor_ShowSpecialChars, null),
					new CommandCenter.Template.Item("CopyToClipboard", Library.LocalizedString("Toolbar.Editor.Copy to Clipboard"), Resources.Editor_CopyToClipBoard, null)
					)
			{
			}
		}

		public EditorToolbar()
			: base(new LIString("Toolbar.Editor"))
		{
			// The template's buttons appear only once it is added here.
			Add(new DefaultTemplate());
		}
	}
}
