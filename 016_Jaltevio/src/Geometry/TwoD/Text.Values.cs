namespace Jaltevio.Geometry.TwoD
{
    using Jaltevio.Drawing;

    /// <summary>
    /// How the text is placed: its alignment on its position and the angle it is turned by.
    /// </summary>
    public partial class Text
    {
        private AlignmentEnum m_alignment;
        private double m_angle;

        public virtual AlignmentEnum Alignment
        {
            get { return m_alignment; }
            set { m_alignment = value; }
        }

        /// <summary>
        /// The angle the text is turned by, in radians.
        /// </summary>
        public virtual double Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }
    }
}
