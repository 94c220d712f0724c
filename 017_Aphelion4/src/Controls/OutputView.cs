#region Namespaces - .Net Framework
using System.Windows.Forms;
#endregion

#region Namespace - .Net Framework
using System;
using System.IO;
using System.Text;
using System.Threading;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;
#endregion

namespace Aphelion4.Controls
{
    /// <summary>
    /// The output window used under Aphelion.
    /// </summary>
    public class OutputView : UserControl
    {
        /// <summary>
        /// Gets or sets a value indicating whether when the view is re-activated (when one
        /// writes).
        /// </summary>
        public bool ActivateOnOutput
        {
            get { return m_activateOnOutput; }
            set { m_activateOnOutput = value; }
        }

        public bool RedirectConsoleOutput
        {
            get => m_redirectConsoleOutput;
            // Setting the same value again does nothing. Otherwise console output goes to this
            // view, or back to the writer captured at construction.
            set
            {
                if(m_redirectConsoleOutput == value) return;
                m_redirectConsoleOutput = value;
                Console.SetOut(m_redirectConsoleOutput ? m_consoleWriter : m_consoleInitialOut);
            }
        }

        public bool RedirectConsoleError
        {
            get => m_redirectConsoleError;
            // Same rule as RedirectConsoleOutput, applied to the error stream.
            set
            {
                if (m_redirectConsoleError == value) return;
                m_redirectConsoleError = value;
                Console.SetError(m_redirectConsoleError ? m_consoleWriter : m_consoleInitialErr);
            }
        }


        /// <summary>
        /// If true, when a new message is printed in the output, the output window is
        /// set in the front window.
        /// </summary>
        private bool m_activateOnOutput = true;

        /// <summary>
        /// The text box and the contextual menu used for the output window.
        /// </summary>
        private RichTextBox m_textBox = new RichTextBox();
        private ContextMenuStrip m_contextMenu = new ContextMenuStrip();
        private ToolStripMenuItem m_clearMenuItem = new ToolStripMenuItem(Jaltevio.Library.LocalizedString("Aphelion4.Controls.OutputView.Clear"));

        private System.IO.TextWriter m_consoleInitialOut;
        private System.IO.TextWriter m_consoleInitialErr;
        private ConsoleTextWriter m_consoleWriter;
        private bool m_redirectConsoleOutput = false;
        private bool m_redirectConsoleError = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputView"/> class.
        /// </summary>
        public OutputView()
        {
            #region text box creation

            m_textBox.Dock = DockStyle.Fill;
            m_textBox.Text = "";
            m_textBox.Multiline = true;
            m_textBox.WordWrap = true;
            m_textBox.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            m_textBox.ReadOnly = true;

            #endregion

            #region contextual menu

            m_contextMenu.Items.AddRange(
                new ToolStripItem[] { m_clearMenuItem });
            m_textBox.ContextMenuStrip = m_contextMenu;

            #endregion

            // Create the window
            Controls.Add(m_textBox);

            // Handle the event
            m_clearMenuItem.Click += OnClearMenuItemClick;

            #region Console Redirection

            // Both streams share this writer, so output and error text interleave in one text box.
            m_consoleWriter = new ConsoleTextWriter(this);

            // Captured before redirecting; otherwise turning redirection off would restore this
            // view's own writer.
            m_consoleInitialOut = Console.Out;
            m_consoleInitialErr = Console.Error;

            // The fields start false, so these assignments do switch redirection on.
            RedirectConsoleOutput = true;
            RedirectConsoleError = true;

            #endregion
        }

        /// <summary>
        /// Gets the RichTextBox object.
        /// </summary>
        public RichTextBox TextBox
        {
            get { return m_textBox; }
        }

        /// <summary>
        /// Shows (thread-safe) the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        public void Write(string text)
        {
            // First, invoke the UI Thread
            Jaltevio.ExtensionMethods.UIThread(this, () => { TSWrite(text); });
        }

        /// <summary>
        /// Thread safe write method.
        /// </summary>
        /// <param name="text">The text to write.</param>
        private void TSWrite(string text)
        {
            // Modify the text
            m_textBox.Text += text;

            // Activate the output
            if (ActivateOnOutput)
            {
                // Only when ActivateOnOutput is set are the panel brought forward and the caret
                // moved to the end to scroll the new text into view. Otherwise the text is
                // appended without scrolling.
                Application.MainForm.ActivatePanel(this);
                m_textBox.SelectionStart = m_textBox.TextLength;
                m_textBox.ScrollToCaret();
            }

            // The text must be refreshed
            m_textBox.Refresh();
        }

        #region Event Handlers
        /// <summary>
        /// Called when the user selects the clear menu item - clear the text.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnClearMenuItemClick(object sender, EventArgs e)
        {
            // The text grows with every write until it is cleared here.
            m_textBox.Clear();
        }
        #endregion
    }

    /// <summary>
    /// Forwards console text to an OutputView. Only these three overloads are overridden, and the
    /// base TextWriter routes the others into them; for example, WriteLine() ends in Write(char)
    /// calls.
    /// </summary>
    public class ConsoleTextWriter : System.IO.TextWriter
    {
        private readonly StringBuilder lineBuffer = new StringBuilder();
        private OutputView m_outputView;

        /// <summary>
        /// The encoding is only reported; text is passed on as strings and never encoded.
        /// </summary>
        public override Encoding Encoding => Encoding.UTF8;

        public ConsoleTextWriter(OutputView outputView)
        {
            m_outputView = outputView;
        }

        public override void Write(string value)
        {
            m_outputView.Write(value);
        }

        public override void WriteLine(string value)
        {
            // Appends "\n" whatever NewLine is set to.
            m_outputView.Write(value + "\n");
        }

        public override void Write(char value)
        {
            // Each character becomes its own write, and so its own UI-thread call.
            m_outputView.Write(new string(new[] { value }));
        }
    }

}
