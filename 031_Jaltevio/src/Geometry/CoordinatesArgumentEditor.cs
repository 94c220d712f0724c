/*
 * Integer coordinate editor: it plugs an ICoordinates value, starting as XYZT, into the shared
 * four-box editor and maps each box to one integer component.
 */
using System;
using System.Windows.Forms;

using Jaltevio.System;
using Jaltevio.System.Functions;
using Functions = Jaltevio.System.Functions;

namespace Jaltevio.Geometry
{
  using IArgumentEditor = Functions.IArgumentEditor;

  [Editor(typeof(ICoordinates))]
  public class CoordinatesArgumentEditor : CoordinatesArgumentEditorBase
  {
    public CoordinatesArgumentEditor()
      : base(new Coordinates(AxisEnum.XYZT))
    {
    }

    protected override bool IsInteger()
    {
      return true;
    }
    /// <summary>
    /// A non-null value of another type throws InvalidCastException here; null reaches the base,
    /// which swaps in the initial value.
    /// </summary>
    protected override void SetValue(object value)
    {
      base.SetValue((ICoordinates)value);
    }
    protected override int AxisCount()
    {
      return ((ICoordinates)Value).AxisCount;
    }
    protected override AxisEnum Axes()
    {
      return ((ICoordinates)Value).Axes;
    }
    protected override void SetAxes(AxisEnum axes)
    {
      ((ICoordinates)Value).Axes = axes;
    }
    /// <summary>
    /// The box's decimal is rounded to the nearest integer with ties to even, so 2.5 becomes 2 and
    /// 3.5 becomes 4.
    /// </summary>
    protected override void SetValue(int axisIndex, object value)
    {
      ((ICoordinates)Value)[axisIndex] = Convert.ToInt32(value);
    }
    protected override object GetValue(int axisIndex)
    {
      return ((ICoordinates)Value)[axisIndex];
    }
  }
}
