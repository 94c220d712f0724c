namespace Jaltevio.Geometry.TwoD
{
    /// <summary>
    /// A text placed at a point: the point its alignment is taken on.
    /// </summary>
    public partial class Text
    {
        private float m_x;
        private float m_y;

        public Text()
        {
            // The shape base's events reach the native object through the proxy handle's field,
            // which ProxyHandle makes.
            global::System.GC.KeepAlive(ProxyHandle);
        }

        public Text(string text, float x, float y)
            : this()
        {
            String = text;
            m_x = x;
            m_y = y;
        }

        public virtual float X
        {
            get { return m_x; }
            set { m_x = value; }
        }

        public virtual float Y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        /// <summary>
        /// The box the string takes from the point it is placed at, in the font of the text's own
        /// graphic properties, else the system's.
        /// </summary>
        public override Jaltevio.Drawing.RectangleD BoundingBox
        {
            get
            {
                Jaltevio.Drawing.ITextProperties properties = GraphicPropertiesCollection != null ? GraphicPropertiesCollection.Find<Jaltevio.Drawing.ITextProperties>() : null;
                global::System.Drawing.Font font = properties != null && properties.Font != null ? properties.Font : global::System.Drawing.SystemFonts.DefaultFont;
                using (global::System.Drawing.Bitmap bitmap = new global::System.Drawing.Bitmap(1, 1))
                using (global::System.Drawing.Graphics graphics = global::System.Drawing.Graphics.FromImage(bitmap))
                {
                    global::System.Drawing.SizeF size = graphics.MeasureString(String ?? "", font);
                    return new Jaltevio.Drawing.RectangleD(m_x, m_y, size.Width, size.Height);
                }
            }
        }

        /// <summary>
        /// Moves the point the text is placed at by the offset.
        /// </summary>
        public override void Move(Jaltevio.Drawing.SizeD offset)
        {
            MoveEventArgs e = new MoveEventArgs(new CoordinatesD(m_x + offset.Width, m_y + offset.Height));
            raise_Moving(this, e);
            m_x += (float)offset.Width;
            m_y += (float)offset.Height;
            raise_Moved(this, e);
        }
    }
}
