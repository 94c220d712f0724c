/*
 * Provides a Python script editor view that saves the script and runs it. It runs through CPython
 * in a fresh scope, or, when UseIronPython is set, passes the text to an ImmediateView, which also
 * runs selected text and the current line. The constructor wires the commands to context-menu
 * events and handlers, and a SelectedText change toggles ExecuteSelection and ExecuteLine against
 * each other. For CPython runs, two nested Logger objects stand in for sys.stdout and sys.stderr
 * and buffer what the script writes until they are flushed after the run. Errors appear in a
 * message box, with the stack trace when ShowFullStackTrace is set.
 */
using Jaltevio.Commands;
using static Jaltevio.Library;
using Jaltevio.System;
using Jaltevio.Windows;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;

using Python.Runtime;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Exception = System.Exception;

namespace Jaltevio.Scripting.Python
{
    /// <summary>
    /// Implementation of the Python debugger view.
    /// </summary>
    public class DebuggerView : EditorView, IScriptEngine
    {

        #region Accessors

        /// <summary>
        /// This chooses what Run does. When false, the saved file is read and run with CPython;
        /// when true, the editor text goes to ImmediateView.Run.
        /// </summary>
        public bool UseIronPython { get; set; } = false;
        /// <summary>
        /// When set, Execute adds the .NET stack trace to its error message box.
        /// </summary>
        public bool ShowFullStackTrace { get; set; } = true;

        /// <summary>
        /// Global switch to tell new debuggers to use a common ImmediateView instance.
        /// </summary>
        public static bool UseSharedEngine
        {
            // This is read only in the constructor, so a change affects views created afterwards
            // and not existing ones.
            get { return DebuggerView.m_useSharedEngine; }
            set { DebuggerView.m_useSharedEngine = value; }
        }

        /// <summary>
        /// Gets/sets the command collection.
        /// </summary>
        public DebuggerView.CommandCollection Commands { get { return m_commands; } }


        /// <summary>
        /// Gets/sets the ImmediateView instance used by the debugger view.
        /// </summary>
        public ImmediateView ImmediateView
        {
            get { return m_immediateView; }
            set { m_immediateView = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs the script as if the Run command had fired. The handler ignores its sender and
        /// arguments, so nulls are passed.
        /// </summary>
        public void Run()
        {
            OnRunExecuting(null, null);
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public DebuggerView() : base("py", new CommandCollection("Command.Python Editor"))
        {
            CommentString = "#";
            Script = DefaultScript;
            m_contextMenu = new CContextMenu();

            // Initialize commands
            m_commands = (CommandCollection)base.Commands;
            // The cast above holds because the base constructor was given this class's
            // CommandCollection. Each event name is the context menu's name followed by one of
            // DefaultTemplate's item names.
            m_commands.New.InputEvents.Add(new InputEvent("Menu.Scripting.Python.DebuggerView.New"));
            m_commands.Load.InputEvents.Add(new InputEvent("Menu.Scripting.Python.DebuggerView.Load"));
            m_commands.Save.InputEvents.Add(new InputEvent("Menu.Scripting.Python.DebuggerView.Save"));
            m_commands.SaveAs.InputEvents.Add(new InputEvent("Menu.Scripting.Python.DebuggerView.SaveAs"));
            m_commands.Find.InputEvents.Add(new InputEvent("Menu.Scripting.Python.DebuggerView.Find"));
            m_commands.Replace.InputEvents.Add(new InputEvent("Menu.Scripting.Python.DebuggerView.Replace"));
            m_commands.ShowLineNumbers.InputEvents.Add(new InputEvent("Menu.Scripting.Python.DebuggerView.ShowLineNumbers"));
            m_commands.Run.InputEvents.Add(new InputEvent("Menu.Scripting.Python.DebuggerView.Run"));
            m_commands.ExecuteSelection.InputEvents.Add(new InputEvent("Menu.Scripting.Python.DebuggerView.ExecuteSelection"));
            m_commands.ExecuteLine.InputEvents.Add(new InputEvent("Menu.Scripting.Python.DebuggerView.ExecuteLine"));
            m_contextMenu.Add(m_commands);

            // Initialize dependant properties
            ImmediateView = (m_useSharedEngine ? ImmediateView.SharedInstance : new ImmediateView());

            // The two loggers belong to the view and are reused by every Execute call, and each
            // flush empties its buffer.
            m_outLogger = new Logger(this, LogTypeEnum.Output);
            m_errorLogger = new Logger(this, LogTypeEnum.Error);

            // Initialize events
            m_commands.Run.Executing += OnRunExecuting;
            m_commands.Stop.Executing += OnStopExecuting;
            m_commands.ExecuteSelection.Executing += OnExecuteSelectionExecuting;
            m_commands.ExecuteLine.Executing += OnExecuteLineExecuting;
            PropertyChanged += OnPropertyChanged;
            MouseDown += OnMouseDown;
        }
        protected override string GetDefaultScript()
        {
            return DefaultScript;
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu, which appears at the click point.
            if (e.Button != MouseButtons.Right)
                return;

            // Show context menu.
            (ContextMenu.MenuObject as ContextMenuStrip).Show(this, e.X, e.Y);
        }

        private void OnPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedText")
            {
                // Enable execute selection/line commands appropriately
                m_commands.ExecuteSelection.Enabled = !string.IsNullOrEmpty(SelectedText);
                // After each selection change exactly one execute command is enabled:
                // ExecuteSelection when text is selected, ExecuteLine when it is not. The two
                // commands carry the same Ctrl+E binding.
                m_commands.ExecuteLine.Enabled = !m_commands.ExecuteSelection.Enabled;
            }
        }

        private void OnRunExecuting(object sender, IExecutionEventArgs e)
        {

            // Indicate script has started.
            MethodInfo startMethod = Jaltevio.Library.Application.GetType().GetMethod("StartScript");
            // GetMethod finds StartScript only if it is public on the application's runtime type.
            // It is invoked with no arguments only when found, so applications without it are
            // unaffected.
            if (startMethod != null)
            {
                startMethod.Invoke(Jaltevio.Library.Application, null);
            }

            // Save first.
            if (!Save())
                return;

            // The save comes first because the CPython path reads the script from disk, not from
            // the editor. When Save returns false the run stops, after StartScript has already
            // been called.
            if (UseIronPython)
                m_immediateView.Run(Script);
            else 
                Execute(FileName);

        }

        /// <summary>
        /// This only notifies the application through StopScript, looked up the same way as
        /// StartScript. No Python state is changed here.
        /// </summary>
        private void OnStopExecuting(object sender, IExecutionEventArgs e)
        {
            // Indicate script has finished.
            MethodInfo endMethod = Jaltevio.Library.Application.GetType().GetMethod("StopScript");
            if (endMethod != null)
            {
                endMethod.Invoke(Jaltevio.Library.Application, null);
            }
        }

        /// <summary>
        /// Selected text and the current line always go to ImmediateView, whatever UseIronPython
        /// says.
        /// </summary>
        private void OnExecuteSelectionExecuting(object sender, IExecutionEventArgs e)
        {
            m_immediateView.Run(SelectedText);
        }

        private void OnExecuteLineExecuting(object sender, IExecutionEventArgs e)
        {
            m_immediateView.Run(CurrentLine);
        }

        public void Execute(string scriptPath)
        {
            // A new scope per call means each run starts with fresh globals. CreateScope runs
            // outside the try, so a failure to find or start Python reaches the caller and not a
            // message box.
            var scope = CPythonEngine.CreateScope(this, m_outLogger, m_errorLogger, scriptPath);
            using (Py.GIL())
            {
                try
                {
                    // Printed output stays in the logger buffers until the script finishes or
                    // fails, and only then reaches the application.
                    CPythonEngine.ExecuteCommand(File.ReadAllText(scriptPath), scriptPath, scope); 
                    m_outLogger.flush();
                    m_errorLogger.flush();
                }
                catch (PythonException e)
                {
                    // Output written before the error is flushed first, and then the Python
                    // message is shown.
                    m_outLogger.flush();
                    m_errorLogger.flush();
                    if (ShowFullStackTrace)
                    {
                        MessageBox.Show(e.Message + "\n\nTrace: \n" + e.StackTrace + "\n", "Error");
                    }
                    else
                    {
                        MessageBox.Show(e.Message ?? "", "Error");
                    }
                }
                catch (Exception exception)
                {
                    m_outLogger.flush();
                    m_errorLogger.flush();
                    // Other exceptions, such as a failure to read the file, take their message
                    // from the application's exception handler.
                    string message = Jaltevio.Library.ExceptionHandler.GetExceptionMessage(exception);
                    if (ShowFullStackTrace)
                        MessageBox.Show(message + "\n\nTrace: \n" + exception.StackTrace + " \n", "Error");
                    else
                        MessageBox.Show(message, "Error");
                }
            }
        }
        #endregion

        #region Fields
        private ImmediateView m_immediateView;
        private CommandCollection m_commands;
        private CContextMenu m_contextMenu;
        static bool m_useSharedEngine = true;
        private Logger m_outLogger;
        private Logger m_errorLogger;
        #endregion

        #region Properties
        public Jaltevio.Windows.ContextMenu ContextMenu
        {
            get { return m_contextMenu; }
        }
        public static string DefaultScript
        {
            get { return m_defaultScript; }
            set { m_defaultScript = value; }
        }
        #endregion

        #region Private
        /// <summary>
        /// This is loaded from the resources when the class is first used. The static setter
        /// affects only views created later, because the constructor copies the value into Script.
        /// </summary>
        private static string m_defaultScript = Properties.Resources.DefaultScript;

        /// <summary>
        /// Command collection class for DebuggerView.
        /// </summary>
        public class CommandCollection : EditorView.CommandCollection
        {
            /// <summary>
            /// Run and Stop answer toolbar events. The two execute commands answer their menu
            /// events and the Ctrl+E key press.
            /// </summary>
            private Command m_run = new Command(
                new LIString("Command.Python Debugger.Run"),
                new InputEvent("Toolbar.Debugger.Run")
            );
            private Command m_stop = new Command(
                new LIString("Command.Python Debugger.Stop"),
                new InputEvent("Toolbar.Debugger.Stop")
            );
            public Command Run
            {
                get { return m_run; }
            }
            public Command Stop
            {
                get { return m_stop; }
            }
            private Command m_executeSelection = new Command(
                new LIString("Command.Python Debugger.ExecuteSelection"),
                new InputEvent("Menu.Scripting.Python.DebuggerView.ExecuteSelection"),
                new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.ketPress, Keys.E)
            );
            private Command m_executeLine = new Command(
                new LIString("Command.Python Debugger.ExecuteLine"),
                new InputEvent("Menu.Scripting.Python.DebuggerView.ExecuteLine"),
                new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.ketPress, Keys.E)
            );
            public Command ExecuteSelection
            {
                get { return m_executeSelection; }
            }
            public Command ExecuteLine
            {
                get { return m_executeLine; }
            }
            public CommandCollection(string commandPrefix) : base(commandPrefix)
            {
                Add(m_run);
                Add(m_stop);
                Add(m_executeSelection);
                Add(m_executeLine);
                // Run and ExecuteLine are switched on at construction, before any text is
                // selected. ExecuteSelection stays as constructed until the first SelectedText
                // change.
                m_run.Enabled = true;
                m_executeLine.Enabled = true;
            }
        }

        /// <summary>
        /// This buffers writes the same way as the text box's Logger, but flush sends the joined
        /// text to ScriptableApplication.Output. When ScriptableApplication is null, the buffer is
        /// cleared and the text is dropped.
        /// </summary>
        public class Logger
        {
            DebuggerView m_owner;
            LogTypeEnum m_logType;
            List<string> m_buffer;
            public Logger(DebuggerView owner, LogTypeEnum logType)
            {
                m_owner = owner;
                m_logType = logType;
                m_buffer = new List<string>();
            }
            public void close()
            {
                m_buffer.Clear();
            }
            public void flush()
            {
                if (m_buffer.Count > 0)
                {
                    if (ScriptableApplication != null)
                    {
                        ScriptableApplication.Output(ReadStream());
                    }

                    m_buffer.Clear();
                }
            }
            public string ReadStream()
            {
                return string.Join("", m_buffer);
            }
            public void write(string str)
            {
                m_buffer.Add(str);
            }
            public void writelines(string[] str)
            {
                m_buffer.AddRange(str);
            }

        }
        /// <summary>
        /// Each item name, prefixed with the menu name, forms an event string the view's
        /// constructor adds to the matching command. Items named Separator hold "-".
        /// </summary>
        private class CContextMenu : Jaltevio.Windows.ContextMenu
        {
            class DefaultTemplate : MenuTemplate
            {
                public DefaultTemplate() : base(
                    new LIString("Menu.Scripting.Python.DebuggerView"),
                    new Item[] {
                        new Item("New", LocalizedString("Scripting.EditorView.New")),
                        new Item("Load", LocalizedString("Scripting.EditorView.ds.Load...")),
                        new Item("Save", LocalizedString("Scripting.EditorView.Save")),
                        new Item("SaveAs", LocalizedString("Scripting.EditorView.ds.Save As...")),
                        new Item("Separator1", "-"),
                        new Item("Find", LocalizedString("Scripting.EditorView.ds.Find...")),
                        new Item("Replace", LocalizedString("Scripting.EditorView.ds.Replace...")),
                        new Item("Separator2", "-"),
                        new Item("ShowLineNumbers", LocalizedString("Scripting.EditorView.Show line numbers")),
                        new Item("Separator3", "-"),
                        new Item("Run", LocalizedString("Scripting.Python.DebuggerView.Run")),
                        new Item("ExecuteSelection", LocalizedString("Scripting.Python.DebuggerView.Execute selection")),
                        new Item("ExecuteLine", LocalizedString("Scripting.Python.DebuggerView.Execute current line"))
                    }
                )
                { }
            }

            internal CContextMenu() : base(new LIString("Menu.Scripting.Python.DebuggerView"))
            {
                Add(new DefaultTemplate());
            }
        }
        #endregion

    }
}
