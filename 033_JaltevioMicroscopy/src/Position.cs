using System;
#pragma warning disable 1591  // It means "missing summary" documentation on public APIs.
namespace Jaltevio.Microscopy
{
  /// <summary>
  /// Reference point coordinates at a specified time; the partial axes may be undefined (null, or missing).
  /// </summary>
  public class Position : Microscopy.IPosition
  {
    /// <summary>
    /// Bit set of the axes that hold values; the constructors and the setters keep it in step
    /// with the non-null axis values.
    /// </summary>
    AxisEnum m_axes;
    private Jaltevio.System.ExtendedPropertyDictionary m_extendedProperties;
    private Jaltevio.System.WeakMulticastDelegate m_propertyChanging;
    private Jaltevio.System.WeakMulticastDelegate m_propertyChanged;

    public event System.PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        if(m_propertyChanging == null) m_propertyChanging = new Jaltevio.System.WeakMulticastDelegate();
        m_propertyChanging.Add(value);
      }
      remove
      {
        if(m_propertyChanging != null) m_propertyChanging.Remove(value);
      }
    }

    public event System.PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        if(m_propertyChanged == null) m_propertyChanged = new Jaltevio.System.WeakMulticastDelegate();
        m_propertyChanged.Add(value);
      }
      remove
      {
        if(m_propertyChanged != null) m_propertyChanged.Remove(value);
      }
    }

    public Jaltevio.System.IExtendedPropertyDictionary ExtendedProperties
    {
      get
      {
        // Created on first read so positions without extended properties carry no dictionary;
        // ExtendedPropertyExists does not create it.
        if(m_extendedProperties == null) m_extendedProperties = new Jaltevio.System.ExtendedPropertyDictionary();
        return m_extendedProperties;
      }
    }

    public bool ExtendedPropertyExists(Jaltevio.System.LIString name)
    {
      return (m_extendedProperties == null) ? false : m_extendedProperties.ContainsKey(name);
    }

    public string ToString(string format, IFormatProvider formatProvider)
    {
      // A named position prints its localized name instead of its coordinates.
      var name = System.ExtendedPropertiesHelper.Name[this];
      if(name != null) return name.LocalizedString;
      var i = 0;
      string s = "";
      // Walks the bit flags from aX to aM by doubling; an axis outside Axes prints as "null". With
      // X and Y defined at 1 and 2, the result is "1, 2, null, null, null, null, null".
      for(i = (int)AxisEnum.aX; i <= (int)AxisEnum.aM; i *= 2)
      {
        var axis = (AxisEnum)i;
        s = string.Format("{0}{1}, ", s, ((m_axes & axis) == 0) ? "null" : ((double)this[axis]).ToString(format, formatProvider));
      }
      // Trims the trailing ", " left by the last iteration.
      return s.Substring(0, s.Length - 2);
    }

    /// <summary>
    /// Gets the defined axes.
    /// </summary>
    public AxisEnum Axes
    {
      get { return m_axes; }
    }

    double? m_x;
    /// <summary>
    /// Gets or sets the X axis value; undefined (empty) if it is not in Axes.
    /// </summary>
    public double? X
    {
      get { return m_x; }
      set { SetValue(ref m_x, AxisEnum.aX, value); }
    }

    double? m_y;
    /// <summary>
    /// Gets or sets the Y axis value; undefined (empty) if it is not in Axes.
    /// </summary>
    public double? Y
    {
      get { return m_y; }
      set { SetValue(ref m_y, AxisEnum.aY, value); }
    }

    double? m_z;
    /// <summary>
    /// Gets or sets the Z axis value; undefined (empty) if it is not in Axes.
    /// </summary>
    public double? Z
    {
      get { return m_z; }
      set { SetValue(ref m_z, AxisEnum.aZ, value); }
    }

    double? m_r;
    /// <summary>
    /// Gets or sets the R axis value; undefined (empty) if it is not in Axes.
    /// </summary>
    public double? R
    {
      get { return m_r; }
      set { SetValue(ref m_r, AxisEnum.aR, value); }
    }

    double? m_tx;
    /// <summary>
    /// Gets or sets the TX axis value; undefined (empty) if it is not in Axes.
    /// </summary>
    public double? TX
    {
      get { return m_tx; }
      set { SetValue(ref m_tx, AxisEnum.aTX, value); }
    }

    double? m_ty;
    /// <summary>
    /// Gets or sets the TY axis value; undefined (empty) if it is not in Axes.
    /// </summary>
    public double? TY
    {
      get { return m_ty; }
      set { SetValue(ref m_ty, AxisEnum.aTY, value); }
    }

    double? m_m;
    /// <summary>
    /// Gets or sets the M axis value; undefined (empty) if it is not in Axes.
    /// </summary>
    public double? M
    {
      get { return m_m; }
      set { SetValue(ref m_m, AxisEnum.aM, value); }
    }

    public double? this[AxisEnum axis]
    {
      get
      {
        switch(axis)
        {
          case AxisEnum.aX: return X;
          case AxisEnum.aY: return Y;
          case AxisEnum.aZ: return Z;
          case AxisEnum.aR: return R;
          case AxisEnum.aTX: return TX;
          case AxisEnum.aTY: return TY;
          case AxisEnum.aM: return M;
          // An unknown or combined flag reads as null and is ignored on write.
          default: return null;
        }
      }
      set
      {
        switch(axis)
        {
          case AxisEnum.aX: X = value; break;
          case AxisEnum.aY: Y = value; break;
          case AxisEnum.aZ: Z = value; break;
          case AxisEnum.aR: R = value; break;
          case AxisEnum.aTX: TX = value; break;
          case AxisEnum.aTY: TY = value; break;
          case AxisEnum.aM: M = value; break;
        }
      }
    }

    /// <summary>
    /// Returns a string representation of this instance (non localized).
    /// </summary>
    public override string ToString()
    {
      return ToString("", null);
    }

    /// <summary>
    /// Constructor for specified axes, all values are set to 0.
    /// </summary>
    /// <param name="axes">The defined axes.</param>
    public Position(AxisEnum axes)
    {
      m_axes = axes;
      for(var i = (int)AxisEnum.aX; i <= (int)AxisEnum.aM; i *= 2)
      {
        var axis = (AxisEnum)i;
        // Values are written through the indexer, so property-changing events fire; no one can be
        // subscribed yet, since this is the constructor.
        if((m_axes & axis) != 0) this[axis] = 0;
      }
    }

    /// <summary>
    /// Constructor for X and Y axes.
    /// </summary>
    /// <param name="x">X value.</param>
    /// <param name="y">Y value.</param>
    public Position(double x, double y)
    {
      m_axes = AxisEnum.aX | AxisEnum.aY;
      m_x = x;
      m_y = y;
    }

    /// <summary>
    /// Constructor for X, Y and Z axes.
    /// </summary>
    /// <param name="x">X value.</param>
    /// <param name="y">Y value.</param>
    /// <param name="z">Z value.</param>
    public Position(double x, double y, double z)
    {
      m_axes = AxisEnum.aX | AxisEnum.aY | AxisEnum.aZ;
      m_x = x;
      m_y = y;
      m_z = z;
    }

    /// <summary>
    /// Constructor using axes.
    /// </summary>
    /// <param name="x">X value.</param>
    /// <param name="y">Y value.</param>
    /// <param name="z">Z value.</param>
    /// <param name="r">R value.</param>
    /// <param name="tx">TX value.</param>
    /// <param name="ty">TY value.</param>
    /// <param name="m">M value.</param>
    public Position(double? x, double? y, double? z, double? r, double? tx, double? ty, double? m)
    {
      // Axes is derived from which arguments have a value, so a null argument leaves that axis
      // undefined.
      if(x.HasValue) m_axes |= AxisEnum.aX;
      if(y.HasValue) m_axes |= AxisEnum.aY;
      if(z.HasValue) m_axes |= AxisEnum.aZ;
      if(r.HasValue) m_axes |= AxisEnum.aR;
      if(tx.HasValue) m_axes |= AxisEnum.aTX;
      if(ty.HasValue) m_axes |= AxisEnum.aTY;
      if(m.HasValue) m_axes |= AxisEnum.aM;
      m_x = x;
      m_y = y;
      m_z = z;
      m_r = r;
      m_tx = tx;
      m_ty = ty;
      m_m = m;
    }

    /// <summary>
    /// IReadOnlypositionolder copy constructor.
    /// </summary>
    /// <param name="rhs">IReadOnlypositionolder instance to copy.</param>
    public Position(IReadOnlyPosition rhs)
    {
      // Copies the axis mask and all values as they are, with no check that the two agree.
      m_axes = rhs.Axes;
      m_x = rhs.X;
      m_y = rhs.Y;
      m_z = rhs.Z;
      m_r = rhs.R;
      m_tx = rhs.TX;
      m_ty = rhs.TY;
      m_m = rhs.M;
    }

    private static string AxisName(AxisEnum axis)
    {
      var name = axis.ToString();
      // Drops the one-letter prefix of the enum name, so aTX becomes "TX" for the property-change
      // event.
      return name.Substring(1, name.Length - 1);
    }

    private void SetValue(ref double? member, AxisEnum axis, double? value)
    {
      // Equal values, including null to null, raise no events.
      if(value == member) return;
      var name = AxisName(axis);
      var currentValue = member;
      System.IPropertyChangingEventArgs e = null;
      System.PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, name, currentValue, value, ref e);
      // A PropertyChanging handler may replace the value through the event args; a replacement
      // that is not a double? is stored as null.
      member = (e == null) ? value : e.NewValue as double?;
      // Axes follows the stored value, so a set axis becomes defined and a cleared one undefined.
      m_axes = member.HasValue ? (m_axes | axis) : (m_axes & ~axis);
      // Changed receives the previous value, read before the assignment.
      System.PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, name, currentValue);
    }
  }
}
