/*
 * Floating-point coordinate editor: it plugs an ICoordinatesD value, starting as XYZT, into the
 * shared four-box editor, with two decimal places per box.
 */
using System;
using System.Windows.Forms;

using Jaltevio.System;
using Jaltevio.System.Functions;
using Functions = Jaltevio.System.Functions;

namespace Jaltevio.Geometry
{
  using IArgumentEditor = Functions.IArgumentEditor;

  [Editor(typeof(ICoordinatesD))]
  public class CoordinatesDArgumentEditor : CoordinatesArgumentEditorBase
  {
    public CoordinatesDArgumentEditor()
      : base(new CoordinatesD(AxisEnum.XYZT))
    {
    }

    protected override bool IsInteger()
    {
      return false;
    }
    /// <summary>
    /// A non-null value of another type throws InvalidCastException here; null reaches the base,
    /// which swaps in the initial value.
    /// </summary>
    protected override void SetValue(object value)
    {
      base.SetValue((ICoordinatesD)value);
    }
    protected override int AxisCount()
    {
      return ((ICoordinatesD)Value).AxisCount;
    }
    protected override AxisEnum Axes()
    {
      return ((ICoordinatesD)Value).Axes;
    }
    protected override void SetAxes(AxisEnum axes)
    {
      ((ICoordinatesD)Value).Axes = axes;
    }
    protected override void SetValue(int axisIndex, object value)
    {
      ((ICoordinatesD)Value)[axisIndex] = Convert.ToDouble(value);
    }
    protected override object GetValue(int axisIndex)
    {
      return ((ICoordinatesD)Value)[axisIndex];
    }
  }
}
