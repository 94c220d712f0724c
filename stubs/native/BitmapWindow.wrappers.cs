// Stand-in half of the engine's bitmap window (Jaltevio.Windows.BitmapWindow): the window holds its
// data, size, depth and the data bounds it shows, and maps window to data coordinates linearly
// between its size and those bounds; drawing the data into bits is the engine's work.
namespace Jaltevio.Windows
{
    using global::System.Drawing;
    using global::Jaltevio.Drawing;
    using global::Jaltevio.System.Collections;

    public partial class BitmapWindow
    {
        private ICollection m_data;
        private Size m_size = Size.Empty;
        private RectangleD m_dataBounds;
        private int m_depth = 24;

        public virtual ICollection Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        public virtual Size Size
        {
            get { return m_size; }
        }

        public virtual int Depth
        {
            get { return m_depth; }
        }

        public virtual RectangleD DataBounds
        {
            get { return m_dataBounds; }
        }

        public virtual Bitmap GetBits(bool upsideDown)
        {
            throw new global::Jaltevio.System.Exception(Library.LocalizedString("The engine's window drawing is not available"));
        }

        /// <summary>
        /// Data units a window pixel, across and down; one while the window has no size.
        /// </summary>
        private double ScaleX
        {
            get { return m_size.Width > 0 ? m_dataBounds.Width / m_size.Width : 1.0; }
        }

        private double ScaleY
        {
            get { return m_size.Height > 0 ? m_dataBounds.Height / m_size.Height : 1.0; }
        }

        public virtual void WindowToData(SizeD windowSize, ref SizeD dataSize)
        {
            dataSize = new SizeD(windowSize.Width * ScaleX, windowSize.Height * ScaleY);
        }

        public virtual void WindowToData(RectangleD windowRectangle, ref RectangleD dataRectangle)
        {
            PointD corner = new PointD();
            WindowToData(new PointD(windowRectangle.Left, windowRectangle.Top), ref corner);
            dataRectangle = new RectangleD(corner.X, corner.Y, windowRectangle.Width * ScaleX, windowRectangle.Height * ScaleY);
        }

        public virtual void WindowToData(PointD windowPoint, ref PointD dataPoint)
        {
            dataPoint = new PointD(m_dataBounds.Left + windowPoint.X * ScaleX, m_dataBounds.Top + windowPoint.Y * ScaleY);
        }

        public virtual void DataToWindow(SizeD dataSize, ref SizeD windowSize)
        {
            windowSize = new SizeD(dataSize.Width / ScaleX, dataSize.Height / ScaleY);
        }

        public virtual void DataToWindow(RectangleD dataRectangle, ref RectangleD windowRectangle)
        {
            PointD corner = new PointD();
            DataToWindow(new PointD(dataRectangle.Left, dataRectangle.Top), ref corner);
            windowRectangle = new RectangleD(corner.X, corner.Y, dataRectangle.Width / ScaleX, dataRectangle.Height / ScaleY);
        }

        public virtual void DataToWindow(PointD dataPoint, ref PointD windowPoint)
        {
            windowPoint = new PointD((dataPoint.X - m_dataBounds.Left) / ScaleX, (dataPoint.Y - m_dataBounds.Top) / ScaleY);
        }
    }
}
