using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Commands
{
	/// <summary>
	/// A command: a named action that menus, toolbars and input events start through Execute.
	/// Listeners of Executing do the command's work.
	/// </summary>
	public interface ICommand
	{
		/// <summary>
		/// The name that identifies the command and places it in menus ("Menu.A.B").
		/// </summary>
		LIString Name { get; }

		/// <summary>
		/// The text shown for the command; when null the last part of Name is shown.
		/// </summary>
		LIString Text { get; set; }

		LIString Description { get; set; }

		LIString ToolTip { get; set; }

		global::System.Drawing.Bitmap Bitmap { get; set; }

		bool Enabled { get; set; }

		bool Checked { get; set; }

		/// <summary>
		/// When set, its menu entry or button toggles: its handlers invert Checked.
		/// </summary>
		bool Toggle { get; set; }

		/// <summary>
		/// The input events (menu entries, keys) that execute the command.
		/// </summary>
		IInputEventCollection InputEvents { get; }

		object Tag { get; set; }

		event ExecutionEventHandler Executing;

		event ExecutionEventHandler Executed;

		void Execute();

		/// <summary>
		/// Executes with the arguments of the input event that started the command, and its sender.
		/// </summary>
		void Execute(object args, object argsSender);
	}
}
