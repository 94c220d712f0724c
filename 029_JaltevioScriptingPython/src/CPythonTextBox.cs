/*
 * Provides a Windows Forms immediate window for Python. Commands typed in the bottom text box run
 * in one persistent scope, and the commands, their output and any errors are appended to a
 * read-only rich text box above. The scope is created lazily on the first command and is bound to
 * two Logger instances that stand in for sys.stdout and sys.stderr. The loggers buffer what Python
 * writes, and Execute flushes them after echoing the command. Flushing hands the text to AddToTop,
 * which rebuilds the whole RTF document from a fixed header and the accumulated body.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Python.Runtime;

namespace Jaltevio.Scripting.Python
{
    public class CPythonTextBox : UserControl
    {
        private Lazy<PyModule> m_scope { get; set; }
        /// <summary>
        /// The color table sets color 1 to red and color 2 to blue for AddToTop's \cf codes.
        /// $(middle) is replaced by the accumulated body on every refresh.
        /// </summary>
        private string m_rtfHeader = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\nouicompat\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Calibri;}}\r\n{\\colortbl ;\\red255\\green0\\blue0;\\red0\\green77\\blue187;}\r\n{\\*\\generator Riched20 10.0.26100}\\viewkind4\\uc1 \r\n\\pard\\sl240\\slmult1\\f0\\fs20\\lang122 // Python Immediate Scripting Window\\par\r\n$(middle)\r\n}";
        /// <summary>
        /// This starts null, which concatenation treats as empty. It only grows, so each refresh
        /// reassigns the full history.
        /// </summary>
        private string m_rtfMiddle;
        public bool ShowFullStackTrace { get; set; } = false;
        private Logger m_outLogger;
        private Logger m_errorLogger;
        private RichTextBox m_richTextBox;
        private TextBox m_textBox;
        private SplitContainer m_splitContainer;
        private IContainer components = null;


        public CPythonTextBox() 
        {
            InitializeComponent();
            m_richTextBox.Rtf = m_rtfHeader.Replace("$(middle)", "");

            m_outLogger = new Logger(this, LogTypeEnum.Output);
            m_errorLogger = new Logger(this, LogTypeEnum.Error);

            // Lazy delays engine start-up and scope creation until the first command. All later
            // commands share this scope, so their variables persist.
            m_scope = new Lazy<PyModule>(() => CPythonEngine.CreateScope(this, m_outLogger, m_errorLogger, "Immediate"));
        }

        public RichTextBox TopWindow
        {
            get => m_richTextBox;
        }

        public void AddToTop(string[] lines, LogTypeEnum logType)
        {
            string beginning = "";
            string end = "";
            switch (logType)
            {
                case LogTypeEnum.Error:
                    beginning = "\\cf1 ";
                    end = "\\cf0 ";
                    break;
                case LogTypeEnum.Output:
                    beginning = "\\cf2 ";
                    end = "\\cf0 ";
                    break;
                default:
                    break;
            }
            for (int i = 0; i < lines.Length ; i++)
            {
                // Each line gets its color code, the escaped text and a paragraph break, and \cf0
                // restores the default color.
                m_rtfMiddle = m_rtfMiddle + beginning + EscapeSpecialChars(lines[i]) + end + "\\par\n";
            }
            m_richTextBox.Rtf = m_rtfHeader.Replace("$(middle)", m_rtfMiddle);
            // Moving the caret to the end and scrolling keeps the newest entry in view.
            m_richTextBox.SelectionStart = m_richTextBox.TextLength;
            m_richTextBox.ScrollToCaret();
        }
        public void AddToTop(string line, LogTypeEnum logType)
        {
            AddToTop(new string[] { line }, logType);
        }
        
        public string BottomText
        {
            get => m_textBox.Text;
            set => m_textBox.Text = value;
        }

        public void Execute()
        {
            Execute(m_textBox.Text);
            m_textBox.Text = "";
        }

        public void Execute(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            var scope = m_scope.Value;
            using (Py.GIL())
            {
                try
                {
                    // The command is echoed only after Exec returns, and the loggers are flushed
                    // after the echo, so the command appears above whatever it printed.
                    dynamic evalResult = scope.Exec(text);
                    AddToTop(text, LogTypeEnum.Default);
                    m_outLogger.flush();
                    m_errorLogger.flush();
                }
                catch (PythonException e)
                {
                    // On failure, the command and any output written before the error are still
                    // shown, followed by the message in red.
                    AddToTop(text, LogTypeEnum.Default);
                    m_outLogger.flush();
                    m_errorLogger.flush();
                    if (ShowFullStackTrace)
                        AddToTop(e.Message + "\n\nTrace: \n" + e.StackTrace + "\n", LogTypeEnum.Error);
                    else
                    {
                        AddToTop(e.Message ?? "", LogTypeEnum.Error);
                    }
                }
                catch (Exception e)
                {
                    AddToTop(text, LogTypeEnum.Default);
                    m_outLogger.flush();
                    m_errorLogger.flush();
                    if (ShowFullStackTrace)
                        AddToTop(e.Message + "\n\nTrace: \n" + e.StackTrace + "\n", LogTypeEnum.Error);
                    else
                        AddToTop(e.Message, LogTypeEnum.Error);
                }
            }
        }

        private string EscapeSpecialChars(string text)
        {
            if (text != null)
            {
                // Backslashes are escaped first so that the ones added for \par and the braces are
                // not doubled. For example, a{b} becomes a\{b\}, and an embedded newline becomes a
                // paragraph break.
                return text.Replace(@"\", @"\\").Replace("\n", @"\par" + "\n").Replace("{", @"\{").Replace("}", @"\}");
            }
            return text;
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal plain Return, so Shift+Enter does not match and adds a line in
            // the multiline box. SuppressKeyPress stops a plain Enter from adding a line before
            // the text is run and cleared.
            if (e.KeyData == Keys.Return)
            {
                e.SuppressKeyPress = true;
                Execute();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_richTextBox = new RichTextBox();
            this.m_textBox = new TextBox();
            this.m_splitContainer = new SplitContainer();
            ((ISupportInitialize)this.m_splitContainer).BeginInit();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_richTextBox
            // 
            this.m_richTextBox.BackColor = SystemColors.ControlLight;
            this.m_richTextBox.Dock = DockStyle.Fill;
            this.m_richTextBox.Location = new Point(0, 0);
            this.m_richTextBox.Name = "m_richTextBox";
            this.m_richTextBox.ReadOnly = true;
            this.m_richTextBox.Size = new Size(1319, 310);
            this.m_richTextBox.TabIndex = 1;
            this.m_richTextBox.TabStop = false;
            this.m_richTextBox.Text = "";
            // 
            // m_textBox
            // 
            this.m_textBox.Dock = DockStyle.Fill;
            this.m_textBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_textBox.Location = new Point(0, 0);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.ScrollBars = ScrollBars.Vertical;
            this.m_textBox.Size = new Size(1319, 33);
            this.m_textBox.Multiline = true;
            this.m_textBox.TabIndex = 0;
            this.m_textBox.KeyDown += new KeyEventHandler(this.OnTextBoxKeyDown);
            // 
            // m_splitContainer
            // 
            this.m_splitContainer.Dock = DockStyle.Fill;
            this.m_splitContainer.Location = new Point(0, 0);
            this.m_splitContainer.Name = "m_splitContainer";
            this.m_splitContainer.Orientation = Orientation.Horizontal;
            this.m_splitContainer.Panel1.Controls.Add(this.m_richTextBox);
            this.m_splitContainer.Panel2.Controls.Add(this.m_textBox);
            this.m_splitContainer.Size = new Size(844, 223);
            this.m_splitContainer.SplitterDistance = 120;
            this.m_splitContainer.TabIndex = 2;
            // 
            // CPythonTextBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_splitContainer);
            this.Name = "CPythonTextBox";
            this.Size = new Size(675, 178);
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.Panel2.PerformLayout();
            ((ISupportInitialize)this.m_splitContainer).EndInit();
            this.m_splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Python calls write, writelines and flush on whatever object is assigned to sys.stdout or
        /// sys.stderr, so these methods carry Python's lowercase names. Text is held until flush,
        /// which sends it to the owner as one entry in this logger's color.
        /// </summary>
        public class Logger
        {
            CPythonTextBox m_owner;
            LogTypeEnum m_logType;
            List<string> m_buffer;
            public Logger(CPythonTextBox owner, LogTypeEnum logType)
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
                    m_owner.AddToTop(ReadStream(), m_logType);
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
    }
}
