namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// The held part of Light: its intensity and color, handed back as given.
    /// </summary>
    public partial class Light
    {
        private double m_intensity;
        private global::System.Drawing.Color m_color;

        public virtual double Intensity
        {
            get
            {
                return m_intensity;
            }
            set
            {
                m_intensity = value;
            }
        }

        public virtual global::System.Drawing.Color Color
        {
            get
            {
                return m_color;
            }
            set
            {
                m_color = value;
            }
        }
    }
}
