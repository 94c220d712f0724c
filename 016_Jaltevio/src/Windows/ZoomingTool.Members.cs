namespace Jaltevio.Windows
{
  using global::System.Collections.Generic;
  using global::System.Windows.Forms;
  using Jaltevio.Commands;
  using Jaltevio.Drawing;
  using Jaltevio.Math;
  using Jaltevio.System;
  using Jaltevio.System.Collections;

  /// <summary>
  /// What the zooming tool does to its window: the factor is the window pixels a data unit, the
  /// center the data point in the middle of the window; both are read from and written to the
  /// window's zoom rectangle, the factor held within the window's factor range. IncreaseFactor and
  /// DecreaseFactor step by Multiplier (to its whole powers when SmartFactors is set); the rectangle
  /// mode zooms to a rectangle given by two corners, the pan mode moves the view with the pointer.
  /// </summary>
  public partial class ZoomingTool
  {
    private IWindow m_window;
    private ZoomingModeEnum m_zoomingMode = ZoomingModeEnum.zmNone;
    private double m_multiplier = 2.0;
    private bool m_smartFactors = true;
    private bool m_autoPanEnabled;
    private global::System.Drawing.Size m_autoPanZoneSize = new global::System.Drawing.Size(20, 20);
    private readonly IRangeD m_autoPanSpeedRange = new RangeD(1.0, 20.0);
    private PointD m_topLeft;
    private PointD m_bottomRight;
    private PointD m_panStart;
    private bool m_panning;

    /// <summary>
    /// A zooming tool of its own, with no window yet.
    /// </summary>
    public unsafe ZoomingTool()
      : this((Jaltevio.Interop.Template.NativeBlock65*)null)
    {
    }

    Jaltevio.Commands.ICommandCollection ICommandContainer.Commands
    {
      get
      {
        if (m_commands == null)
        {
          m_commands = new ZoomingTool.CommandCollection(this);
        }
        return m_commands;
      }
    }

    /// <summary>
    /// The window zoomed; while the fit-to-window command is checked, a resize of it refits it.
    /// </summary>
    public virtual IWindow Window
    {
      get { return m_window; }
      set
      {
        if (m_window == value)
          return;
        Control previous = m_window as Control;
        if (previous != null)
          previous.Resize -= OnWindowResize;
        IWindow old = m_window;
        m_window = value;
        Control control = m_window as Control;
        if (control != null)
          control.Resize += OnWindowResize;
        raise_PropertyChanged(this, new PropertyChangedEventArgs("Window", old));
      }
    }

    public virtual ZoomingModeEnum ZoomingMode
    {
      get { return m_zoomingMode; }
      set { SetValue("ZoomingMode", ref m_zoomingMode, value); }
    }

    /// <summary>
    /// Step used by IncreaseFactor and DecreaseFactor.
    /// </summary>
    public virtual double Multiplier
    {
      get { return m_multiplier; }
      set { SetValue("Multiplier", ref m_multiplier, value); }
    }

    public virtual bool SmartFactors
    {
      get { return m_smartFactors; }
      set { SetValue("SmartFactors", ref m_smartFactors, value); }
    }

    public virtual bool AutoPanEnabled
    {
      get { return m_autoPanEnabled; }
      set { SetValue("AutoPanEnabled", ref m_autoPanEnabled, value); }
    }

    /// <summary>
    /// Border zone near the window edge where auto-panning starts.
    /// </summary>
    public virtual global::System.Drawing.Size AutoPanZoneSize
    {
      get { return m_autoPanZoneSize; }
      set { SetValue("AutoPanZoneSize", ref m_autoPanZoneSize, value); }
    }

    /// <summary>
    /// Window pixels the view moves a pointer move, from the zone's inner edge to the window edge.
    /// </summary>
    public virtual IRangeD AutoPanSpeedRange
    {
      get { return m_autoPanSpeedRange; }
    }

    /// <summary>
    /// Window pixels a data unit; 1 without a zoomable window.
    /// </summary>
    public virtual double Factor
    {
      get
      {
        IZoomable zoomable = m_window as IZoomable;
        return zoomable != null ? zoomable.ZoomFactor.Width : 1.0;
      }
      set
      {
        IZoomable zoomable = m_window as IZoomable;
        if (zoomable == null || value <= 0)
          return;
        Zoom(Limit(zoomable, value), Center);
      }
    }

    /// <summary>
    /// Factor scaled by 100; for example, 1.5 is 150.
    /// </summary>
    public virtual double FactorInPercent
    {
      get { return Factor * 100.0; }
      set { Factor = value / 100.0; }
    }

    /// <summary>
    /// The data point in the middle of the window.
    /// </summary>
    public virtual PointD Center
    {
      get
      {
        IZoomable zoomable = m_window as IZoomable;
        if (zoomable == null)
          return new PointD(0, 0);
        RectangleD zoom = zoomable.ZoomRectangle;
        return new PointD(zoom.Left + zoom.Width / 2, zoom.Top + zoom.Height / 2);
      }
      set
      {
        IZoomable zoomable = m_window as IZoomable;
        if (zoomable == null)
          return;
        RectangleD zoom = zoomable.ZoomRectangle;
        zoomable.ZoomRectangle = new RectangleD(value.X - zoom.Width / 2, value.Y - zoom.Height / 2, zoom.Width, zoom.Height);
      }
    }

    public virtual void ActualSize()
    {
      Factor = 1.0;
    }

    /// <summary>
    /// The largest factor showing all the data, centered on it.
    /// </summary>
    public virtual void FitToWindow()
    {
      IZoomable zoomable = m_window as IZoomable;
      ISpatialDataView view = m_window as ISpatialDataView;
      if (zoomable == null || view == null)
        return;
      RectangleD data = view.DataBounds;
      global::System.Drawing.Size client = ClientSize();
      if (data.Width <= 0 || data.Height <= 0 || client.Width <= 0 || client.Height <= 0)
        return;
      double factor = global::System.Math.Min(client.Width / data.Width, client.Height / data.Height);
      Zoom(Limit(zoomable, factor), new PointD(data.Left + data.Width / 2, data.Top + data.Height / 2));
    }

    public virtual void IncreaseFactor()
    {
      Factor = Step(Factor, 1);
    }

    public virtual void DecreaseFactor()
    {
      Factor = Step(Factor, -1);
    }

    /// <summary>
    /// Centers the window on the data.
    /// </summary>
    public virtual void ResetCenter()
    {
      ISpatialDataView view = m_window as ISpatialDataView;
      if (view == null)
        return;
      RectangleD data = view.DataBounds;
      Center = new PointD(data.Left + data.Width / 2, data.Top + data.Height / 2);
    }

    /// <summary>
    /// Shows the whole data rectangle, at the largest factor that holds it, centered on it.
    /// </summary>
    public virtual void SetRectangle(RectangleD rectangle)
    {
      IZoomable zoomable = m_window as IZoomable;
      global::System.Drawing.Size client = ClientSize();
      if (zoomable == null || rectangle.Width <= 0 || rectangle.Height <= 0 || client.Width <= 0 || client.Height <= 0)
        return;
      double factor = global::System.Math.Min(client.Width / rectangle.Width, client.Height / rectangle.Height);
      Zoom(Limit(zoomable, factor), new PointD(rectangle.Left + rectangle.Width / 2, rectangle.Top + rectangle.Height / 2));
    }

    /// <summary>
    /// The next factor up (direction 1) or down (-1): times or by Multiplier, or with SmartFactors
    /// the next whole power of Multiplier, so that 1 is always reached.
    /// </summary>
    private double Step(double factor, int direction)
    {
      if (m_multiplier <= 1.0)
        return factor;
      if (!m_smartFactors)
        return direction > 0 ? factor * m_multiplier : factor / m_multiplier;
      double power = global::System.Math.Log(factor) / global::System.Math.Log(m_multiplier);
      double rounded = global::System.Math.Round(power);
      if (global::System.Math.Abs(power - rounded) < 1e-6)
        power = rounded + direction;
      else
        power = direction > 0 ? global::System.Math.Ceiling(power) : global::System.Math.Floor(power);
      return global::System.Math.Pow(m_multiplier, power);
    }

    private static double Limit(IZoomable zoomable, double factor)
    {
      IRangeD range = zoomable.ZoomFactorRange;
      if (range == null)
        return factor;
      return global::System.Math.Max(range.Minimum, global::System.Math.Min(range.Maximum, factor));
    }

    /// <summary>
    /// Shows the window at the factor, centered on the data point.
    /// </summary>
    private void Zoom(double factor, PointD center)
    {
      IZoomable zoomable = m_window as IZoomable;
      global::System.Drawing.Size client = ClientSize();
      if (zoomable == null || client.Width <= 0 || client.Height <= 0)
        return;
      double width = client.Width / factor;
      double height = client.Height / factor;
      zoomable.ZoomRectangle = new RectangleD(center.X - width / 2, center.Y - height / 2, width, height);
    }

    private global::System.Drawing.Size ClientSize()
    {
      Control control = m_window as Control;
      if (control != null)
        return control.ClientSize;
      return m_window != null ? m_window.Size : global::System.Drawing.Size.Empty;
    }

    private void OnWindowResize(object sender, global::System.EventArgs e)
    {
      if (m_commands != null && ((ZoomingTool.CommandCollection)m_commands).FitToWindow.Checked)
        FitToWindow();
    }

    /// <summary>
    /// The data point a command was given: a mouse event's window point or a data point.
    /// </summary>
    private bool DataPoint(IExecutionEventArgs e, out PointD dataPoint)
    {
      dataPoint = new PointD(0, 0);
      if (e != null && e.Args is PointD)
      {
        dataPoint = (PointD)e.Args;
        return true;
      }
      global::System.Windows.Forms.MouseEventArgs mouse = e != null ? e.Args as global::System.Windows.Forms.MouseEventArgs : null;
      ISpatialDataView view = (e != null ? e.ArgsSender as ISpatialDataView : null) ?? m_window as ISpatialDataView;
      if (mouse == null || view == null)
        return false;
      view.WindowToData(new PointD(mouse.X, mouse.Y), ref dataPoint);
      return true;
    }

    private void OnSetCenter(IExecutionEventArgs e)
    {
      PointD point;
      if (DataPoint(e, out point))
        Center = point;
    }

    private void OnSetTopLeft(IExecutionEventArgs e)
    {
      PointD point;
      if (DataPoint(e, out point))
      {
        m_topLeft = point;
        m_bottomRight = point;
      }
    }

    private void OnSetBottomRight(IExecutionEventArgs e)
    {
      PointD point;
      if (DataPoint(e, out point))
      {
        m_bottomRight = point;
        AutoPan(e);
      }
    }

    /// <summary>
    /// Zooms to the rectangle between the two corners given; an empty one is left.
    /// </summary>
    private void OnApplyRectangle()
    {
      double left = global::System.Math.Min(m_topLeft.X, m_bottomRight.X);
      double top = global::System.Math.Min(m_topLeft.Y, m_bottomRight.Y);
      double width = global::System.Math.Abs(m_bottomRight.X - m_topLeft.X);
      double height = global::System.Math.Abs(m_bottomRight.Y - m_topLeft.Y);
      if (width > 0 && height > 0)
        SetRectangle(new RectangleD(left, top, width, height));
    }

    private void OnBeginPan(IExecutionEventArgs e)
    {
      m_panning = DataPoint(e, out m_panStart);
    }

    /// <summary>
    /// Moves the view so that the data point where the pan began is under the pointer.
    /// </summary>
    private void OnSetPanPosition(IExecutionEventArgs e)
    {
      PointD point;
      if (!m_panning || !DataPoint(e, out point))
        return;
      PointD center = Center;
      Center = new PointD(center.X + m_panStart.X - point.X, center.Y + m_panStart.Y - point.Y);
    }

    private void OnEndPan()
    {
      m_panning = false;
    }

    /// <summary>
    /// With auto-pan on, a pointer inside the border zone moves the view toward that edge, faster
    /// the nearer the edge, within AutoPanSpeedRange.
    /// </summary>
    private void AutoPan(IExecutionEventArgs e)
    {
      global::System.Windows.Forms.MouseEventArgs mouse = e != null ? e.Args as global::System.Windows.Forms.MouseEventArgs : null;
      IZoomable zoomable = m_window as IZoomable;
      if (!m_autoPanEnabled || mouse == null || zoomable == null)
        return;
      global::System.Drawing.Size client = ClientSize();
      double dx = AutoPanSpeed(mouse.X, client.Width, m_autoPanZoneSize.Width);
      double dy = AutoPanSpeed(mouse.Y, client.Height, m_autoPanZoneSize.Height);
      if (dx == 0 && dy == 0)
        return;
      SizeD factor = zoomable.ZoomFactor;
      RectangleD zoom = zoomable.ZoomRectangle;
      zoomable.ZoomRectangle = new RectangleD(zoom.Left + dx / factor.Width, zoom.Top + dy / factor.Height, zoom.Width, zoom.Height);
    }

    private double AutoPanSpeed(int position, int length, int zone)
    {
      if (zone <= 0)
        return 0;
      double depth;
      if (position < zone)
        depth = -(zone - position);
      else if (position > length - zone)
        depth = position - (length - zone);
      else
        return 0;
      double ratio = global::System.Math.Min(1.0, global::System.Math.Abs(depth) / zone);
      double speed = m_autoPanSpeedRange.Minimum + ratio * (m_autoPanSpeedRange.Maximum - m_autoPanSpeedRange.Minimum);
      return depth < 0 ? -speed : speed;
    }

    /// <summary>
    /// Stores a new value and tells it through PropertyChanged; the same value again does nothing.
    /// </summary>
    private void SetValue<T>(string propertyName, ref T field, T value)
    {
      if (EqualityComparer<T>.Default.Equals(field, value))
        return;
      T previous = field;
      field = value;
      if (m_commands != null)
        ((ZoomingTool.CommandCollection)m_commands).UpdateChecks();
      raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName, previous));
    }

    public partial class CommandCollection
    {
      private readonly List<ICommand> m_items = new List<ICommand>();
      private readonly Dictionary<ZoomingModeEnum, Command> m_zoomingModes = new Dictionary<ZoomingModeEnum, Command>();
      private readonly List<ExecutionEventHandler> m_handlers = new List<ExecutionEventHandler>();
      private ZoomingTool m_tool;
      private Command m_actualSize;
      private Command m_fitToWindow;
      private Command m_setCenter;
      private Command m_resetCenter;
      private Command m_increaseFactor;
      private Command m_decreaseFactor;
      private Command m_setTopLeft;
      private Command m_setBottomRight;
      private Command m_applyRectangle;
      private Command m_beginPan;
      private Command m_setPanPosition;
      private Command m_endPan;

      /// <summary>
      /// The commands of a zooming tool, each executing on that tool.
      /// </summary>
      internal unsafe CommandCollection(ZoomingTool tool)
        : this((Jaltevio.Interop.Template.NativeBlock66*)null)
      {
        m_tool = tool;
        UpdateChecks();
      }

      /// <summary>
      /// Makes the commands, once; the native-side constructor reads the mode commands before
      /// the tool is set, and the handlers read the tool only when executed.
      /// </summary>
      private void MakeCommands()
      {
        if (m_actualSize != null)
          return;
        foreach (ZoomingModeEnum mode in global::System.Enum.GetValues(typeof(ZoomingModeEnum)))
        {
          ZoomingModeEnum m = mode;
          m_zoomingModes[mode] = New("ZoomingMode[" + (int)mode + "]", "ZoomingMode[" + mode + "]", delegate { m_tool.ZoomingMode = m; });
        }
        m_actualSize = New("ActualSize", "ActualSize", delegate { m_tool.ActualSize(); });
        // Made a toggle by its owner, it keeps the view fitted while checked (OnWindowResize).
        m_fitToWindow = New("FitToWindow", "FitToWindow", delegate { m_fitToWindow.Checked = m_fitToWindow.Toggle && !m_fitToWindow.Checked; m_tool.FitToWindow(); });
        m_setCenter = New("SetCenter", null, delegate(object sender, IExecutionEventArgs e) { m_tool.OnSetCenter(e); });
        m_resetCenter = New("ResetCenter", null, delegate { m_tool.ResetCenter(); });
        m_increaseFactor = New("IncreaseFactor", "ZoomIn", delegate { m_tool.IncreaseFactor(); });
        m_decreaseFactor = New("DecreaseFactor", "ZoomOut", delegate { m_tool.DecreaseFactor(); });
        m_setTopLeft = New("SetTopLeft", null, delegate(object sender, IExecutionEventArgs e) { m_tool.OnSetTopLeft(e); });
        m_setBottomRight = New("SetBottomRight", null, delegate(object sender, IExecutionEventArgs e) { m_tool.OnSetBottomRight(e); });
        m_applyRectangle = New("ApplyRectangle", null, delegate { m_tool.OnApplyRectangle(); });
        m_beginPan = New("BeginPan", null, delegate(object sender, IExecutionEventArgs e) { m_tool.OnBeginPan(e); });
        m_setPanPosition = New("SetPanPosition", null, delegate(object sender, IExecutionEventArgs e) { m_tool.OnSetPanPosition(e); });
        m_endPan = New("EndPan", null, delegate { m_tool.OnEndPan(); });
      }

      private Command New(string name, string toolbarItem, ExecutionEventHandler onExecuting)
      {
        Command command = toolbarItem == null
          ? new Command(new LIString("Command.Window.ZoomingTool." + name, true))
          : new Command(new LIString("Command.Window.ZoomingTool." + name, true), new InputEvent("Toolbar.ZoomingTool." + toolbarItem));
        command.Enabled = true;
        // A command holds its handlers weakly: the collection keeps these closures alive.
        m_handlers.Add(onExecuting);
        command.Executing += onExecuting;
        m_items.Add(command);
        return command;
      }

      /// <summary>
      /// Checks the mode command of the tool's present mode.
      /// </summary>
      internal void UpdateChecks()
      {
        if (m_tool == null)
          return;
        foreach (KeyValuePair<ZoomingModeEnum, Command> entry in m_zoomingModes)
          entry.Value.Checked = entry.Key == m_tool.ZoomingMode;
      }

      internal ICommand GetZoomingMode(ZoomingModeEnum index) { MakeCommands(); return m_zoomingModes[index]; }

      public virtual ICommand ActualSize { get { MakeCommands(); return m_actualSize; } }
      public virtual ICommand FitToWindow { get { MakeCommands(); return m_fitToWindow; } }
      public virtual ICommand SetCenter { get { MakeCommands(); return m_setCenter; } }
      public virtual ICommand ResetCenter { get { MakeCommands(); return m_resetCenter; } }
      public virtual ICommand IncreaseFactor { get { MakeCommands(); return m_increaseFactor; } }
      public virtual ICommand DecreaseFactor { get { MakeCommands(); return m_decreaseFactor; } }
      public virtual ICommand SetTopLeft { get { MakeCommands(); return m_setTopLeft; } }
      public virtual ICommand SetBottomRight { get { MakeCommands(); return m_setBottomRight; } }
      public virtual ICommand ApplyRectangle { get { MakeCommands(); return m_applyRectangle; } }
      public virtual ICommand BeginPan { get { MakeCommands(); return m_beginPan; } }
      public virtual ICommand SetPanPosition { get { MakeCommands(); return m_setPanPosition; } }
      public virtual ICommand EndPan { get { MakeCommands(); return m_endPan; } }

      public virtual int Count
      {
        get { MakeCommands(); return m_items.Count; }
      }

      public virtual ICommand this[int index]
      {
        get { MakeCommands(); return m_items[index]; }
        set
        {
          ICommand previous = m_items[index];
          CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previous);
          raise_ItemChanging(this, e);
          m_items[index] = value;
          m_dirty = true;
          e.EventType = CollectionEventTypeEnum.cetItemChanged;
          raise_ItemChanged(this, e);
        }
      }

      public virtual int IndexOf(ICommand item)
      {
        return m_items.IndexOf(item);
      }

      public virtual bool Contains(ICommand item)
      {
        return m_items.Contains(item);
      }

      public virtual void Add(ICommand item)
      {
        Insert(m_items.Count, item);
      }

      public virtual void Insert(int index, ICommand item)
      {
        CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)index, item);
        raise_ItemAdding(this, e);
        m_items.Insert(index, item);
        m_dirty = true;
        e.EventType = CollectionEventTypeEnum.cetItemAdded;
        raise_ItemAdded(this, e);
      }

      public virtual bool Remove(ICommand item)
      {
        int index = m_items.IndexOf(item);
        if (index < 0)
          return false;
        RemoveAt(index);
        return true;
      }

      public virtual void RemoveAt(int index)
      {
        ICommand item = m_items[index];
        CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, (long)index, item);
        raise_ItemRemoving(this, e);
        m_items.RemoveAt(index);
        m_dirty = true;
        e.EventType = CollectionEventTypeEnum.cetItemRemoved;
        raise_ItemRemoved(this, e);
      }

      public virtual void Clear()
      {
        CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetClearing);
        raise_Clearing(this, e);
        m_items.Clear();
        m_dirty = true;
        e.EventType = CollectionEventTypeEnum.cetCleared;
        raise_Cleared(this, e);
      }
    }
  }
}
