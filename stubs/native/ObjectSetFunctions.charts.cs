// Stand-in for the native engine's object-set measurement function that the object-set view's
// histogram command calls: it works on the attribute's values through IScalarAttribute.
using System.Collections.Generic;
using Jaltevio.Math;
using Jaltevio.Measurements;

namespace Jaltevio.ObjectSets.Measurements
{
    public partial class Functions
    {
        /// <summary>
        /// The histogram of the attribute's values in classCount classes over range (over the
        /// values' own range when range is null); a value at the range's maximum falls in the last
        /// class, values outside the range in none.
        /// </summary>
        public static void Histogram(IScalarAttribute attribute, out IHistogram histogram, int classCount, IRangeD range)
        {
            List<double> values = new List<double>();
            foreach (Key key in attribute.ObjectSet.Objects.Keys)
            {
                double value;
                if (attribute.GetValue(key, out value))
                    values.Add(value);
            }

            double minimum = range != null ? range.Minimum : (values.Count == 0 ? 0 : double.MaxValue);
            double maximum = range != null ? range.Maximum : (values.Count == 0 ? 0 : double.MinValue);
            if (range == null)
            {
                foreach (double value in values)
                {
                    minimum = global::System.Math.Min(minimum, value);
                    maximum = global::System.Math.Max(maximum, value);
                }
            }

            double[] counts = new double[classCount];
            double width = (maximum - minimum) / classCount;
            foreach (double value in values)
            {
                if (value < minimum || value > maximum)
                    continue;
                int index = width > 0 ? (int)((value - minimum) / width) : 0;
                counts[global::System.Math.Min(classCount - 1, index)]++;
            }
            histogram = new Jaltevio.Measurements.Histogram(new[] { counts }, new IRangeD[] { new RangeD(minimum, maximum) }, false);
        }
    }
}
