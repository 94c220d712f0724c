/*
 * Settable light intensity and colour; the alias keeps Color bound to System.Drawing.Color, and
 * the converter lets property grids expand it.
 */
using System.ComponentModel;
using System.Drawing;

namespace Jaltevio.Images.ThreeD {
  using Color = global::System.Drawing.Color;
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public interface ILight {
    // Properties
    double Intensity { get; set; }
    Color Color { get; set; }
  }
}
