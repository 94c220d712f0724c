/*
 * Writes trace messages from Library.TraceManager to a text file and also passes them to
 * Debugger.Log. Each instance subscribes OnTracing when constructed. OnTracing filters events by
 * level and category, then Log formats a line and writes it either through a lazily opened,
 * appending StreamWriter or with File.AppendAllText, depending on UseStream. A running line count,
 * seeded from the existing file when FileName is set, triggers TailFile once it reaches twice
 * MaximumLineCount. TailFile rewrites the file with only the most recent MaximumLineCount lines.
 * Log, the FileName setter and the Stream getter lock on the instance, so the writer and the count
 * are changed by one thread at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;

using static Jaltevio.Library;

namespace Jaltevio.System.Diagnostic
{
    /// <summary>
    /// Trace General Log To File and System.Diagnostics.Debugger.Log.
    /// </summary>
    public class TraceFile : Component
    {
        /// <summary>
        /// When true, lines go through the cached writer in m_stream; when false, each line reopens
        /// the file through File.AppendAllText.
        /// </summary>
        private bool m_useStream = true;
        /// <summary>
        /// Opened on demand by the Stream getter, and closed whenever the file name changes, the
        /// file is tailed or the component is disposed.
        /// </summary>
        private StreamWriter m_stream;
        private string m_fileName;
        /// <summary>
        /// Highest trace level that gets written; OnTracing drops events with a greater level, so
        /// the default 0 passes only level 0 and below.
        /// </summary>
        private int m_level;
        private bool m_traceTime;
        private string m_timeFormat = "MM/dd/yyyy HH:mm:ss";

        /// <summary>
        /// An empty collection lets every category through; once it holds any entry, only events
        /// whose category it contains are written.
        /// </summary>
        private StringCollection m_categories = new StringCollection();
        /// <summary>
        /// Zero or less turns tailing off; with 1000 the file grows to 2000 lines and is then cut
        /// back to its last 1000.
        /// </summary>
        private int m_maximumLineCount;
        /// <summary>
        /// Line count used only to decide when to tail the file.
        /// </summary>
        private int m_lineCount;

        public string FileName
        {
            get
            {
                return m_fileName;
            }
            set
            {
                // The current writer is closed first so the next write opens the new path; the
                // count is taken from an existing file so old content counts toward the limit, and
                // it keeps its previous value if the file does not exist.
                lock (this)
                {
                    if (m_stream != null)
                    {
                        m_stream.Close();
                        m_stream = null;
                    }
                    m_fileName = value;
                    if (File.Exists(m_fileName))
                    {
                        m_lineCount = File.ReadAllLines(m_fileName).Length;
                    }
                }
            }
        }

        public bool UseStream
        {
            get
            {
                return m_useStream;
            }
            set
            {
                m_useStream = value;
            }
        }

        public int Level
        {
            get
            {
                return m_level;
            }
            set
            {
                m_level = value;
            }
        }

        public bool TraceTime
        {
            get
            {
                return m_traceTime;
            }
            set
            {
                m_traceTime = value;
            }
        }

        public string TimeFormat
        {
            get
            {
                return m_timeFormat;
            }
            set
            {
                m_timeFormat = value;
            }
        }

        public int MaximumLineCount
        {
            get
            {
                return m_maximumLineCount;
            }
            set
            {
                m_maximumLineCount = value;
                // The new limit is applied at once, so lowering it to half the current count or
                // less trims the file now rather than on the next write.
                if (m_maximumLineCount > 0 && m_lineCount >= 2 * m_maximumLineCount)
                {
                    TailFile();
                }
            }
        }

        public StringCollection Categories
        {
            get
            {
                // The live collection is returned, so callers add or remove filter categories on
                // it directly.
                return m_categories;
            }
        }

        public void Log(string text, string category = "", string fileName = null, int lineNumber = -1)
        {
            lock (this)
            {
                // It seems that after a logoff/logon, Stream may suddenly send an exception.
                try
                {
                    text =
                        string.Format ("[{0}][{1}] {2}",
                            m_traceTime ? DateTime.Now.ToString(m_timeFormat) : "",
                            category,
                            text);

                    if (! string.IsNullOrEmpty (fileName))
                    {
                        text += string.Format (" ({0}, {1})", fileName, lineNumber);
                    }

                    if (m_useStream)
                    {
                        Stream.WriteLine(text);
                        // Flushing after each line keeps the file current even if the process ends
                        // without disposing the component.
                        Stream.Flush();
                    }
                    else
                    {
                        File.AppendAllText(m_fileName, text + "\n");
                    }
                    // Embedded newlines are counted, so "a\nb" adds 2 to the count.
                    m_lineCount += text.Split ('\n').Length;
                    if (m_maximumLineCount > 0 && m_lineCount >= 2 * m_maximumLineCount)
                    {
                        TailFile();
                    }
                }
                catch
                {
                    // ignored.
                }
            }
        }

        public TraceFile()
        {
            // From construction on, each instance receives every trace event raised by
            // Library.TraceManager.
            InitializeComponent();
            Library.TraceManager.Tracing += OnTracing;
        }

        public TraceFile(IContainer container)
        {
            // Registering with the container lets the container's disposal reach Dispose(bool)
            // below.
            container.Add(this);
            InitializeComponent();
            Library.TraceManager.Tracing += OnTracing;
        }

        /// <summary>
        /// Being declared new, this is reached only through a TraceFile-typed reference; calls
        /// through IDisposable or Component go to Dispose(bool) instead.
        /// </summary>
        public new void Dispose()
        {
            if (m_stream != null)
            {
                m_stream.Close ();
                m_stream = null;
            }
        }

        private StreamWriter Stream
        {
            get
            {
                lock (this)
                {
                    if (m_stream == null)
                    {
                        // Returns null when no file name is set or the directory cannot be
                        // created; otherwise the file is opened once and the writer is reused.
                        if (string.IsNullOrEmpty(m_fileName))
                        {
                            return null;
                        }

                        // Ensure directory tree exists.
                        if (! Directory.Exists (Path.GetDirectoryName (m_fileName)))
                        {
                            try
                            {
                                Directory.CreateDirectory (Path.GetDirectoryName (m_fileName));
                            }
                            catch
                            {
                                return null;
                            }
                        }

                        // Opening with append true keeps the existing file content.
                        m_stream = new StreamWriter(m_fileName, true);
                    }
                    return m_stream;
                }
            }
        }

        private void OnTracing(object sender, ITracingEventArgs e)
        {
            // Example: with Level 2, an event at level 3 is dropped, and with Categories holding
            // only "Net", an event in "Db" is dropped.
            if (e.Level > m_level)
            {
                return;
            }

            if (m_categories.Count > 0 && !m_categories.Contains(e.Category))
            {
                return;
            }

            try
            {
                // Reading Stream here also opens the writer before Log runs; with no usable target
                // the event is skipped, including the debugger output.
                if (m_useStream && Stream == null)
                {
                    return;
                }
                if (!m_useStream && string.IsNullOrEmpty(m_fileName))
                {
                    return;
                }
            }
            catch
            {
            }

            Log(e.Text, e.Category, e.FileName, e.LineNumber);
            Debugger.Log(e.Level, e.Category, e.Text + "\n");
        }

        private void TailFile()
        {
            // The writer is closed so the file can be rewritten; the next write reopens it through
            // Stream.
            if (m_useStream && m_stream != null)
            {
                m_stream.Close ();
                m_stream = null;
            }
            // ReadAllLines needs the file to exist; when called from Log, any exception is
            // swallowed there.
            string [] lines = global::System.IO.File.ReadAllLines (m_fileName);
            string [] RecentLines = new string [global::System.Math.Min (m_maximumLineCount, lines.Length)];
            Array.Copy (lines, lines.Length - RecentLines.Length, RecentLines, 0, RecentLines.Length);
            global::System.IO.File.WriteAllLines (m_fileName, RecentLines);
            // The count restarts from the lines actually kept.
            m_lineCount = RecentLines.Length;
        }

#region Component Designer generated code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Closes the writer along with the designer components when disposing through
            // Component or the container.
            if (disposing && m_stream != null)
            {
                m_stream.Close ();
                m_stream = null;
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Component Designer
        // It can be modified using the Component Designer.
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
        }

        #endregion
    }
}
