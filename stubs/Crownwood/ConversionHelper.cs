// Stand-in for Crownwood DotNetMagic's Common.ConversionHelper (not served by any registry): a point
// or a size as the text "X,Y" / "Width,Height" in invariant digits, and back.
using System.Drawing;
using System.Globalization;

namespace Crownwood.DotNetMagic.Common
{
    public class ConversionHelper
    {
        public static string PointToString(Point point)
        {
            return point.X.ToString(CultureInfo.InvariantCulture) + "," + point.Y.ToString(CultureInfo.InvariantCulture);
        }

        public static Point StringToPoint(string text)
        {
            string[] parts = text.Split(',');
            return new Point(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture));
        }

        public static string SizeToString(Size size)
        {
            return size.Width.ToString(CultureInfo.InvariantCulture) + "," + size.Height.ToString(CultureInfo.InvariantCulture);
        }

        public static Size StringToSize(string text)
        {
            string[] parts = text.Split(',');
            return new Size(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }
}
