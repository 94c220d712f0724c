/*
 * Defines the debugger toolbar and its default button layout, each button tied to a command name,
 * a localized caption and an icon. The nested template lists the buttons in display order, and the
 * toolbar's constructor adds that template so the buttons exist from the start. The toolbar and
 * the template are both built from the same "Toolbar.Debugger" text key.
 */
using System.Collections.Generic;

using Jaltevio.Commands;
using Jaltevio.Properties;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Scripting
{
	public class DebuggerToolbar : Toolbar
	{
		/// <summary>
		/// Each item's caption key is "Toolbar.Debugger." plus the button's label, so renaming a
		/// label also needs a matching localization entry.
		/// </summary>
		public class DefaultTemplate : ToolbarTemplate
		{
			public DefaultTemplate()
				: base(
					new LIString("Toolbar.Debugger"),
					new CommandCenter.Template.Item("Run", Library.LocalizedString("Toolbar.Debugger.Run"), Resources.Debugger_Start, null, CommandCenter.NodeOptionsEnum.TRIGGER_TOOLSTATE), 
					new CommandCenter.Template.Item("Pause", Library.LocalizedString("Toolbar.Debugger.Pause"), Resources.Debugger_Pause, null),
					new CommandCenter.Template.Item("Stop", Library.LocalizedString("Toolbar.Debugger.Stop"), Resources.Debugger_Stop, null),
					new CommandCenter.Template.Item("StepInto", Library.LocalizedString("Toolbar.Debugger.Step into"), Resources.Debugger_StepInto, null, CommandCenter.NodeOptionsEnum.CHANGE_TOOL_STATE), 
					new CommandCenter.Template.Item("StepOver", Library.LocalizedString("Toolbar.Debugger.Step over"), Resources.Debugger_StepOver, null, CommandCenter.NodeOptionsEnum.CHANGE_TOOL_STATE),
					new CommandCenter.Template.Item("SetNext", Library.LocalizedString("Toolbar.Debugger.Set next"), Resources.Debugger_SetNext, null, CommandCenter.NodeOptionsEnum.CHANGE_TOOL_STATE), 
					new CommandCenter.Template.Item("ToggleBreakpoint", Library.LocalizedString("Toolbar.Debugger.Toggle breakpoint"), Resources.Debugger_ToggleBreakPoint, null, CommandCenter.NodeOptionsEnum.CHANGE_TOOL_STATE), 
					new CommandCenter.Template.Item("AddWatch", Library.LocalizedString("Toolbar.Debugger.Add watch"), Resources.Debugger_AddWatch, null, CommandCenter.NodeOptionsEnum.CHANGE_TOOL_STATE), 
					new CommandCenter.Template.Item("Stack", Library.LocalizedString("Toolbar.Debugger.Stack"), Resources.Debugger_Stack, null, CommandCenter.NodeOptionsEnum.CHANGE_TOOL_STATE)
				)
			{
			}
		}

		public DebuggerToolbar()
			: base(new LIString("Toolbar.Debugger"))
		{
			// Without this call the toolbar would have a title but no buttons.
			Add(new DefaultTemplate());
		}
	}
}
