namespace Jaltevio.System.Diagnostic
{
    public partial class TracingEventArgs
    {
        /// <summary>
        /// These are set only by the constructor, so the args cannot change once raised.
        /// </summary>
        private string m_text;
        private int m_level;
        private string m_category;
        private string m_fileName;
        private int m_lineNumber;

        /// <summary>
        /// Every value is stored as given. Nothing is checked or defaulted, so a null text or
        /// category reaches handlers as null.
        /// </summary>
        public TracingEventArgs(string text, int level, string category, string fileName, int lineNumber)
        {
            m_text = text;
            m_level = level;
            m_category = category;
            m_fileName = fileName;
            m_lineNumber = lineNumber;
        }

        public virtual string Text
        {
            get { return m_text; }
        }

        public virtual int Level
        {
            get { return m_level; }
        }

        public virtual string Category
        {
            get { return m_category; }
        }

        public virtual string FileName
        {
            get { return m_fileName; }
        }

        public virtual int LineNumber
        {
            get { return m_lineNumber; }
        }
    }
}
