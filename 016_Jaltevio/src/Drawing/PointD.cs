using System;
using Jaltevio.System;

namespace Jaltevio.Drawing {
    /// <summary>
    /// Represents an ordered pair with the coordinates of a point in a two dimensional plane.
    /// </summary>
    public struct PointD {
        private double m_xValue;
        private double m_yValue;

        /// <summary>
        /// The x coordinate.
        /// </summary>
        public double X {
            get {
                return m_xValue;
            }
            set {
                m_xValue = value;
            }
        }

        /// <summary>
        /// The y coordinate.
        /// </summary>
        public double Y {
            get {
                return m_yValue;
            }
            set {
                m_yValue = value;
            }
        }

        /// <summary>
        /// Initializes an instance of <see cref="PointD"/> with the specified coordinates.
        /// </summary>
        /// <param name="x">x-coordinate conatined by the <see cref="PointD"/>.</param>
        /// <param name="y">y-coordinate contained by the <see cref="PointD"/>.</param>
        public PointD(double x, double y) {
            m_xValue = x;
            m_yValue = y;
        }

        /// <summary>
        /// Returns the X and Y values of the point in parentheses, separated by the list separator.
        /// </summary>
        /// <returns>A <c>string</c> representing the points of the vector.</returns>
        public override string ToString() {
            double y = m_yValue;
            double x = m_xValue;
            // Slot 2 is the separator, so the output is "(x; y)" with the default separator. It
            // does not follow the culture, unlike SizeDConverter.
            return String.Format("({0}{2}{1})", x, y, StringConversionHelper.ListSeparator);
        }
    }
}
