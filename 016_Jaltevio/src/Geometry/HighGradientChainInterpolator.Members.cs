namespace Jaltevio.Geometry
{
    /// <summary>
    /// The interpolator made by its users, and the choice of the image whose gradient it follows.
    /// </summary>
    public partial class HighGradientChainInterpolator
    {
        private bool m_autoSelectReferenceImage;

        /// <summary>
        /// An interpolator of its own, with no reference image yet.
        /// </summary>
        public unsafe HighGradientChainInterpolator()
            : this((Jaltevio_.System.Template.NativeHandle69*)null)
        {
        }

        /// <summary>
        /// Whether the image followed is the one under the shape drawn, taken when drawing starts.
        /// </summary>
        public virtual bool AutoSelectReferenceImage
        {
            get { return m_autoSelectReferenceImage; }
            set { m_autoSelectReferenceImage = value; }
        }
    }
}
