using Jaltevio.Drawing;

namespace Jaltevio.Windows
{
    public partial class InvalidateEventArgs
    {
        private RectangleD m_previousRectangle;
        private RectangleD m_newRectangle;

        /// <summary>
        /// Creates the arguments of a change of the invalidated area, from the previous rectangle to the new one.
        /// </summary>
        public InvalidateEventArgs(RectangleD previousRectangle, RectangleD newRectangle)
        {
            m_previousRectangle = previousRectangle;
            m_newRectangle = newRectangle;
        }

        public virtual RectangleD PreviousRectangle
        {
            get { return m_previousRectangle; }
        }

        public virtual RectangleD NewRectangle
        {
            get { return m_newRectangle; }
        }
    }
}
