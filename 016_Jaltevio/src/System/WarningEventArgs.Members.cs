namespace Jaltevio.System
{
    public partial class WarningEventArgs
    {
        /// <summary>
        /// Read-only: a warning handler can look at the exception, level and category but change
        /// none of them.
        /// </summary>
        public virtual IException Exception
        {
            get { return m_exception; }
        }

        public virtual WarningLevelEnum Level
        {
            get { return m_level; }
        }

        public virtual string Category
        {
            get { return m_category; }
        }
    }
}
