using System.Drawing;
using Jaltevio.System;

namespace Jaltevio.Drawing {
    /// <summary>
    /// A rectangle defined by a pair of x-y coordinates, a width and a height.
    /// </summary>
    public struct RectangleD {
        /// <summary>
        /// X-coordinate of the upper left corner of the rectangle.
        /// </summary>
        public double Left {
            get {
                return m_left;
            }
            set {
                m_left = value;
            }
        }

        private double m_left;

        /// <summary>
        /// Y-coordinate of the upper left corner of the rectangle.
        /// </summary>
        public double Top {
            get {
                return m_top;
            }
            set {
                m_top = value;
            }
        }

        private double m_top;

        /// <summary>
        /// Width of the Rectangle.
        /// </summary>
        public double Width {
            get {
                return m_width;
            }
            set {
                m_width = value;
            }
        }

        private double m_width;

        /// <summary>
        /// Height of the rectangle.
        /// </summary>
        public double Height {
            get {
                return m_height;
            }
            set {
                m_height = value;
            }
        }

        private double m_height;

        /// <summary>
        /// Initializes an instance of <see cref="RectangleD"/> with the specified location,
        /// width and height.
        /// </summary>
        /// <param name="left"> X-coordinate of the upper left corner of the rectangle.</param>
        /// <param name="top"> Y-coordinate of the upper left corner of the rectangle.</param>
        /// <param name="width"> Width of the rectangle.</param>
        /// <param name="height"> Height of the rectangle.</param>
        /// <remarks>
        /// The passed parameters define the rectangle bounds using the following translations:
        /// <p>
        /// X = left
        /// </p><p>
        /// Y = top
        /// </p><p>
        /// X + Width = left + width
        /// </p><p>
        /// Y + Height = top + height
        /// </p>
        /// </remarks>
        public RectangleD(double left, double top, double width, double height) {
            m_left = left;
            m_top = top;
            m_width = width;
            m_height = height;
        }

        /// <summary>
        /// The Y-coordinate of the bottom edge of this rectangle.
        /// </summary>
        /// <value>Equals <c>Y + Height</c>.</value>
        public double Bottom {
            get {
                // Y plus height; a negative height puts Bottom above Top.
                return m_height + m_top;
            }
        }

        /// <summary>
        /// The x-coordinate of the right edge of this rectangle.
        /// </summary>
        /// <value>Same as: X + Width.</value>
        public double Right {
            get {
                // X plus width. For example, left 2 and width 3 give Right 5.
                return m_width + m_left;
            }
        }

        /// <summary>
        /// Enlarges this <see cref="RectangleD"/> by the specified amount.
        /// </summary>
        /// <param name="size">The amount to increase position and size of the rectangle with.</param>
        /// <remarks>
        /// The inflation is done as follows:
        /// <p>
        /// left -= size.Width
        /// </p><p>
        /// width += size.width * 2
        /// </p><p>
        /// top -= size.Height
        /// </p><p>
        /// height += size.Height * 2
        /// </p>
        /// </remarks>
        public void Inflate(SizeF size) {
            // Each side grows by the size. Left 10, width 4 and size width 1 give left 9 and width
            // 6, so the center stays put.
            double num = m_left;
            m_left = num - size.Width;
            num = m_width;
            // SizeF is float, so it is widened to double before the arithmetic.
            m_width = size.Width * 2.0 + num;
            num = m_top;
            m_top = num - size.Height;
            num = m_height;
            // A negative size shrinks the rectangle and can make the height negative.
            m_height = size.Height * 2.0 + num;
        }

        /// <summary>
        /// Returns the X and Y values of the rectangle in a textual representation
        /// </summary>
        /// <returns>A <c>string</c> representing the points of the rectangle.</returns>
        public override string ToString() {
            // This uses fixed labels, not the list separator used by PointD and SizeD.
            return string.Format("X = {0} Y = {1} Width = {2} Height = {3}", new object[]
			{
				m_left,
				m_top,
				m_width,
				m_height
			});
        }
    }
}
