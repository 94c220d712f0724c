/*
 * A Windows Forms control that hosts two Python consoles, an IronPython text box and a CPython
 * text box, both docked to fill it. UseIronPython decides which of the two is visible and which
 * one Run sends text to. A command collection holding one Clear command is attached to a context
 * menu, and a right-button mouse-down on either console shows that menu. The static constructor
 * initializes the library and forwards stream-wrapper output to the scriptable application. The
 * first instance constructed becomes the shared instance.
 */
using System.Windows.Forms;
using Jaltevio.Scripting.Python;

namespace Jaltevio.Scripting.Python
{
    /*
     * Aliases
     */
    using CommandCenter = Commands.CommandCenter;

    /// <summary>
    /// Summary description for ImmediateView.
    /// </summary>
    public class ImmediateView : Control, Commands.ICommandContainer
    {
        /// <summary>
        /// Set by the constructor only while it is still null, so it keeps the first instance ever
        /// built.
        /// </summary>
        private static ImmediateView m_sharedInstance = null;
        /// <summary>
        /// Defaults to true, so a new view starts with the IronPython box visible and the CPython
        /// box hidden.
        /// </summary>
        new private bool m_useIronPython = true;
        private IronTextBoxControl m_ironTextBox = null;
        private CPythonTextBox m_cpythonText = null;
        private CommandCollection m_commands = null;
        private CContextMenu m_contextMenu;

        Commands.ICommandCollection Commands.ICommandContainer.Commands
        {
            get { return m_commands; }
        }

        public CommandCollection Commands
        {
            get { return m_commands; }
        }

        public string Prompt
        {
            get { return m_ironTextBox.Prompt; }
            set { m_ironTextBox.Prompt = value; }
        }

        /// <summary>
        /// With IronPython the console's RunText result is returned; the CPython path executes the
        /// text and always returns an empty string.
        /// </summary>
        public string Run(string text)
        {
            if (UseIronPython)
                return m_ironTextBox.RunText(text);
            else
            {
                m_cpythonText.Execute(text);
                return "";
            }
        }

        public new Windows.ContextMenu ContextMenu
        {
            get { return m_contextMenu; }
        }

        public bool UseIronPython
        {
            get
            {
                return m_useIronPython;
            }

            // Both text boxes must already exist, because the setter swaps their visibility so
            // that exactly one of them shows.
            set
            {
                m_useIronPython = value;

                m_ironTextBox.Visible = m_useIronPython;
                m_cpythonText.Visible = !m_useIronPython;
            }
        }

        public ImmediateView() :
        base()
        {
            m_contextMenu = new CContextMenu();

            //create the ironpython text control
            m_commands = new CommandCollection();
            m_contextMenu.Add(m_commands);

            m_ironTextBox = new IronTextBoxControl();
            m_ironTextBox.Dock = DockStyle.Fill;
            m_ironTextBox.Visible = m_useIronPython;
            Controls.Add(m_ironTextBox);

            // Prompt writes through to the IronPython box, so this step must come after that box
            // is created.
            Prompt = ">> ";

            //create the c python text control
            m_cpythonText = new CPythonTextBox();
            m_cpythonText.Dock = DockStyle.Fill;
            m_cpythonText.Visible = !m_useIronPython;
            Controls.Add(m_cpythonText);

            Name = "ImmediateView";
            Size = new global::System.Drawing.Size(400, 200);
            Text = Library.LocalizedString("Scripting.Python.ImmediateView.Python Command");

            // Later instances do not replace the shared one.
            if (m_sharedInstance == null)
            {
                m_sharedInstance = this;
            }

            // Executing the Clear command clears whichever console is active at that moment.
            m_commands.Clear.Executing += new Commands.ExecutionEventHandler(OnClearExecuting);

            m_ironTextBox.consoleTextBox.MouseDown += new MouseEventHandler(OnMouseDown);
            m_cpythonText.TopWindow.MouseDown += new MouseEventHandler(OnMouseDown);


        }

        /// <summary>
        /// The C# runtime runs this before any instance constructor, so the library is initialized
        /// before the constructor calls Library.LocalizedString.
        /// </summary>
        static ImmediateView() // static initializer : this is only called the first time we need to reference this type, not program start!
        {
            new Library().Initialize();
            IPEStreamWrapper.OnTextChanged += new IPEStreamWrapper.TextGeneratedEventHandler(OnOutputText);
        }


        internal static ImmediateView SharedInstance
        {
            // When no instance exists yet, the new one registers itself as shared through the
            // constructor's null check.
            get { return(m_sharedInstance != null) ? m_sharedInstance : new ImmediateView(); }
        }

        private static void OnOutputText(object sender, IPEStreamWrapper.GenerateTextEventArgs e)
        {
            // Output is dropped while no scriptable application is set.
            if (Library.ScriptableApplication != null)
            {
                Library.ScriptableApplication.Output(e.EventText);
            }
        }
        /*
         * Event handlers
         */
        private void OnClearExecuting(object sender, Commands.IExecutionEventArgs e)
        {
            if (UseIronPython)
            {
                m_ironTextBox.Clear();
                // The prompt is printed again after clearing so that the console is ready for
                // input; the CPython branch only clears its top window.
                m_ironTextBox.consoleTextBox.printPrompt();
            }
            else
            {
                m_cpythonText.TopWindow.Clear();
            }
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // only interested in the right mouse button
            if (e.Button != MouseButtons.Right)
                return;

            ((ContextMenuStrip)m_contextMenu.MenuObject).Show(this, e.X, e.Y);
        }

        /*
         * Nested types
         */

        public class CommandCollection : Commands.CommandCollection
        {
            public Commands.Command Clear
            {
                get { return m_clear; }
            }

            /// <summary>
            /// This single command is added and enabled by the constructor below, and its Executing
            /// event is handled by the owning view.
            /// </summary>
            private Commands.Command m_clear = new Commands.Command(
                new System.LIString("Command.Scripting.Python.ImmediateView.Clear"),
                new Windows.InputEvent("Menu.Scripting.Python.ImmediateView.Clear"));

            public CommandCollection()
            {
                Add(m_clear);
                m_clear.Enabled = true;
            }
        }

        private class CContextMenu : Windows.ContextMenu
        {
            internal CContextMenu() :
            base(new System.LIString("Menu.Scripting.Python.ImmediateView"))
            {
                // The default template lists one item, named "Clear", with a localized label.
                this.Add(new DefaultTemplate());
            }

            private class DefaultTemplate : Windows.MenuTemplate
            {
                public DefaultTemplate() :
                base(new System.LIString("Menu.Scripting.Python.ImmediateView"),
                    new Commands.CommandCenter.Template.Item("Clear",
                                                      Library.LocalizedString("Menu.Scripting.Python.ImmediateView.Clear")))
                {
                }
            }
        }
    }
}
