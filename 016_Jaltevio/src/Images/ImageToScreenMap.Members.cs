using Jaltevio.Geometry;
using Jaltevio.Math;

namespace Jaltevio.Images
{
    /// <summary>
    /// The members of the image-to-screen maps that the engine's side held: the input range of each
    /// band (the image's own range when none was given) is mapped onto the output range
    /// ([0, 255] unless set), each kind by its own function.
    /// </summary>
    public abstract partial class ImageToScreenMap
    {
        private IIntervalD m_inputRange;
        private IRange m_outputRange = new Range(0, 255);

        public virtual IIntervalD InputRange
        {
            get { return m_inputRange; }
            set { m_inputRange = value; }
        }

        public virtual IRange OutputRange
        {
            get { return m_outputRange; }
            set { m_outputRange = value; }
        }

        /// <summary>
        /// A new image of the image's size holding the screen value of each of its values.
        /// </summary>
        public virtual IImage Map(IImage image)
        {
            IIntervalD input = m_inputRange;
            if (input == null)
                Jaltevio.Images.Measurements.Functions.Range(image, out input);
            Image result = new Image(image.Size);
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(image.Size))
            {
                object value = image[location];
                global::System.Array bands = value as global::System.Array;
                if (bands == null)
                {
                    result[location] = MapValue(value, input[0]);
                    continue;
                }
                long[] mapped = new long[bands.Length];
                for (int band = 0; band < bands.Length; band++)
                    mapped[band] = MapValue(bands.GetValue(band), input[global::System.Math.Min(band, input.Dimension - 1)]);
                result[location] = mapped;
            }
            return result;
        }

        /// <summary>
        /// The screen value of value, whose band has the input range given; a value never set is 0.
        /// </summary>
        private long MapValue(object value, IRangeD input)
        {
            double v = value == null ? 0.0 : global::System.Convert.ToDouble(value);
            long minimum = m_outputRange.Minimum;
            long maximum = m_outputRange.Maximum;
            double t = MapUnit(v, input);
            if (t < 0.0) t = 0.0;
            if (t > 1.0) t = 1.0;
            return minimum + (long)global::System.Math.Round(t * (maximum - minimum));
        }

        /// <summary>
        /// Where v stands in the input range, from 0 at its minimum to 1 at its maximum.
        /// </summary>
        protected virtual double MapUnit(double v, IRangeD input)
        {
            double span = input.Maximum - input.Minimum;
            return span > 0.0 ? (v - input.Minimum) / span : 0.0;
        }
    }

    public partial class LinearImageToScreenMap
    {
        public LinearImageToScreenMap()
        {
        }
    }

    public partial class LogImageToScreenMap
    {
        public LogImageToScreenMap()
        {
        }

        /// <summary>
        /// The logarithm of the distance from the input minimum, over that of the whole span.
        /// </summary>
        protected override double MapUnit(double v, IRangeD input)
        {
            double span = input.Maximum - input.Minimum;
            if (span <= 0.0) return 0.0;
            double d = v - input.Minimum;
            return d <= 0.0 ? 0.0 : global::System.Math.Log(1.0 + d) / global::System.Math.Log(1.0 + span);
        }
    }

    public partial class GammaImageToScreenMap
    {
        private double m_gamma = 1.0;

        public GammaImageToScreenMap(double gamma)
        {
            m_gamma = gamma;
        }

        public virtual double Gamma
        {
            get { return m_gamma; }
            set { m_gamma = value; }
        }

        /// <summary>
        /// The place in the input range raised to the power Gamma.
        /// </summary>
        protected override double MapUnit(double v, IRangeD input)
        {
            double t = base.MapUnit(v, input);
            return t <= 0.0 ? 0.0 : global::System.Math.Pow(t, m_gamma);
        }
    }

    public partial class ModuloImageToScreenMap
    {
        public ModuloImageToScreenMap()
        {
        }

        /// <summary>
        /// The whole distance from the input minimum, wrapped around the output range.
        /// </summary>
        protected override double MapUnit(double v, IRangeD input)
        {
            long count = OutputRange.Maximum - OutputRange.Minimum + 1;
            if (count <= 1) return 0.0;
            long d = (long)global::System.Math.Floor(v - input.Minimum);
            long wrapped = ((d % count) + count) % count;
            return (double)wrapped / (count - 1);
        }
    }
}
