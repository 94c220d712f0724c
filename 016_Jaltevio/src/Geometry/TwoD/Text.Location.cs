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
        }

        public Text(string text, float x, float y)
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
    }
}
