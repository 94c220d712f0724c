/*
 * Edits a point as up to four numeric boxes, one per axis, laid out side by side, while subclasses
 * supply the value's type through the abstract hooks. The four boxes are added first, so they sit
 * at Controls[0] to Controls[3], and each box's Tag holds its axis index. An edit in a box goes
 * into the value through SetValue(axis, ...). A change to the value comes back through its
 * PropertyChanged event into UpdateControls and is passed on as ValueChanged. SetMethod applies
 * attribute limits and can hook another argument's editor, so the visible axis count follows that
 * argument's data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Jaltevio.System;
using Jaltevio.System.Functions;
using Functions = Jaltevio.System.Functions;
using Jaltevio.Images;

namespace Jaltevio.Geometry
{
  using IArgumentEditor = Functions.IArgumentEditor;

  public abstract class CoordinatesArgumentEditorBase : UserControl, IArgumentEditor
  {
    /// <summary>
    /// IsInteger is called from the base constructor before any subclass constructor body runs, so
    /// overrides must not rely on state set in such a body.
    /// </summary>
    protected abstract bool IsInteger();
    protected abstract int AxisCount();
    protected abstract AxisEnum Axes();
    protected abstract void SetAxes(AxisEnum axes);
    protected abstract void SetValue(int axisIndex, object value);
    protected abstract object GetValue(int axisIndex);

    public CoordinatesArgumentEditorBase(object initialValue)

    {
      InitializeComponent();

      for (int axis = 0; axis < 4; axis++)
      {
        AutoDecimalPlacesNumericUpDown num = new AutoDecimalPlacesNumericUpDown();

        num.DecimalPlaces = IsInteger() ? 0 : 2;
        // These bit patterns give decimal.MinValue and decimal.MaxValue, so boxes are unbounded
        // until SetMethod applies attribute limits.
        num.Minimum = new decimal(-1, -1, -1, true, 0);
        num.Maximum = new decimal(-1, -1, -1, false, 0);
        num.Tag = axis;
        if (IsInteger()) num.MaxDecimalPlaces = 0;
        num.ValueChanged += OnNumericUpDownValueChanged;

        this.Controls.Add(num);
      }

      m_initialValue = initialValue;

      // Goes through the virtual SetValue, so the subclass cast applies, the value's
      // PropertyChanged is hooked and the boxes are filled.
      Value = m_initialValue;
    }
    public event EventHandler ValueChanged
    {
      add
      {
        if (m_valueChanged == null) m_valueChanged = new WeakMulticastDelegate();
        m_valueChanged.Add(value);
      }
      remove
      {
        if (m_valueChanged != null) m_valueChanged.Remove(value);
      }
    }
    public object Value
    {
      get
      {
        return m_value;
      }
      set
      {
        SetValue(value);
      }
    }
    public void SetMethod(Functions.FunctionView.Method method, int argIndex)
    {
      object[] attributes = method.MethodInfo.GetCustomAttributes(typeof(CoordinatesAttribute), false);
      if (attributes.Length != 0)
      {
        CoordinatesAttribute attr = null;
        // Only the first CoordinatesAttribute whose argument index equals argIndex is used; any
        // others on the method are ignored.
        foreach (CoordinatesAttribute a in attributes)
        {
          if (a.m_argumentIndex == argIndex)
          {
            attr = a;
            break;
          }
        }
        if (attr != null)
        {
          if (attr.m_axesProviderArgumentIndex != null)
          {
            method.Editor(attr.m_axesProviderArgumentIndex.Value).ValueChanged += OnAxesProviderValueChanged;
          }
          for (int axis = 0; axis < 4; axis++)
          {
            AutoDecimalPlacesNumericUpDown num = Controls[axis] as AutoDecimalPlacesNumericUpDown;
            if (attr.m_minimum != null) num.Minimum = (decimal)attr.m_minimum;
            if (attr.m_maximum != null) num.Maximum = (decimal)attr.m_maximum;
            if (attr.m_increment != null) num.Increment = (decimal)attr.m_increment;
            if (attr.m_decimalPlaces != null) num.DecimalPlaces = (int)attr.m_decimalPlaces;
          }
        }
      }
      // Runs whether or not an attribute was found, so the value is reset to XY, with two boxes
      // shown, until an axes provider reports otherwise.
      SetAxes(AxisEnum.XY);
      UpdateLayout();
    }

    private void OnValuePropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      UpdateControls();
      if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
    }
    private void OnAxesProviderValueChanged(object sender, EventArgs e)
    {
      AxisEnum axes = Axes();
      AxisEnum? newValue = GetAxes((sender as IArgumentEditor).Value);
      // Nothing happens when the provider's value yields no axes or the same axes, so ValueChanged
      // fires only on a real change.
      if (newValue != null && newValue != axes)
      {
        SetAxes(newValue.Value);
        UpdateLayout();
        if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
      }
    }
    private void OnNumericUpDownValueChanged(object sender, EventArgs e)
    {
      SetValue((int)((Control)sender).Tag, ((AutoDecimalPlacesNumericUpDown)sender).Value);
    }
    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);
      // AxisCount reads through Value, so layout is skipped until a value has been set.
      if (m_value != null) UpdateLayout();
    }
    private void UpdateLayout()
    {
      // Guards against reentry: resizing the boxes can raise layout on this control, which comes
      // back here through OnLayout; the PropertyRestore scope names m_inLayout with true.
      if (m_inLayout) return;
      using (new PropertyRestore(this, typeof(CoordinatesArgumentEditorBase), "m_inLayout", true))
      {
        int axisCount = AxisCount();
        // Boxes share the width minus 3-pixel gaps: with Width 200 and 2 axes each box is (200 -
        // 3) / 2 = 98 wide, placed at x 0 and x 101.
        int numberWidth = (Width - (axisCount - 1) * 3) / axisCount;
        for (int axis = 0; axis < axisCount; axis++)
        {
          AutoDecimalPlacesNumericUpDown num = Controls[axis] as AutoDecimalPlacesNumericUpDown;
          num.Size = new Size(numberWidth, 20);
          num.Location = new Point((numberWidth + 3) * axis, 0);
          num.Tag = axis;
          num.Visible = true;
        }
        for (int axis = axisCount; axis < 4; axis++)
        {
          Controls[axis].Visible = false;
        }
      }
    }
    private void UpdateControls()
    {
      int axisCount = AxisCount();
      for (int axis = 0; axis < axisCount; axis++)
      {
        AutoDecimalPlacesNumericUpDown num = Controls[axis] as AutoDecimalPlacesNumericUpDown;
        num.Value = Convert.ToDecimal(GetValue(axis));
      }
    }

    protected virtual void SetValue(object value)
    {
      // Reference comparison: setting the current object again does nothing and raises no event,
      // and null falls back to the value the editor started with.
      if (value == Value) return;

      if (value == null) value = m_initialValue;

      // Moves the PropertyChanged subscription from the old object to the new one; the value must
      // implement IPropertyChangeEvents or the cast throws.
      if (m_value != null)
      {
        ((IPropertyChangeEvents)m_value).PropertyChanged -= OnValuePropertyChanged;
      }

      m_value = value;

      if (m_value != null)
      {
        ((IPropertyChangeEvents)m_value).PropertyChanged += OnValuePropertyChanged;
      }

      UpdateControls();
      if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
    }

    //
    // Helpers
    //
    internal static AxisEnum? GetAxes(object value)
    {
      // Maps an argument value to the axes to show, with the B flag cleared. An object set uses
      // the first spatial attribute found among its keys, and a point cloud gives XYZ. Anything
      // else, including an object set with no spatial attribute, gives null.
      if (value is IImage)
      {
        return (AxisEnum?)(((IImage)value).Size.Axes & ~AxisEnum.B);
      }
      else if (value is ObjectSets.ISpatialAttribute)
      {
        return (AxisEnum?)(((ObjectSets.ISpatialAttribute)value).Axes & ~AxisEnum.B);
      }
      else if (value is ObjectSets.IObjectSet)
      {
        foreach (LIString id in ((ObjectSets.IObjectSet)value).Attributes.Keys)
        {
          if (((ObjectSets.IObjectSet)value).Attributes[id] is ObjectSets.ISpatialAttribute)
          {
            return (AxisEnum?)(((ObjectSets.IObjectSet)value).Attributes[id] as ObjectSets.ISpatialAttribute).Axes & ~AxisEnum.B;
          }
        }
      }
      else if (value is PointClouds.IPointCloud)
      {
        return AxisEnum.XYZ;
      }
      return null;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Size = new Size(200, 20);
    }

    private bool m_inLayout = false;
    private object m_initialValue;
    private object m_value;
    private WeakMulticastDelegate m_valueChanged;
    private IContainer components = null;
  }
}
