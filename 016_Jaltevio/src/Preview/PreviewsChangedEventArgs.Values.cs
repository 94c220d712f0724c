using Jaltevio.System;

namespace Jaltevio.Preview
{
    public partial class PreviewsChangedEventArgs
    {
        private ILIStringCollection m_previewNames;

        /// <summary>
        /// Creates the arguments of a change of the named previews.
        /// </summary>
        public PreviewsChangedEventArgs(ILIStringCollection previewNames)
        {
            m_previewNames = previewNames;
        }

        /// <summary>
        /// Gets the names of the previews that changed.
        /// </summary>
        public virtual ILIStringCollection PreviewNames
        {
            get { return m_previewNames; }
        }
    }
}
