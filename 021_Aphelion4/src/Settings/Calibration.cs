using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Measurements;
using Jaltevio.Measurements.DB;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
  /// <summary>
  /// Settings for the Calibration task: the resolution collection, the selected resolution and the
  /// bar drawing options. The resolution collection is created only on the first WriteXml, ReadXml
  /// or Apply call.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class Calibration : SettingsCollectionItem, IPropertyChangeEvents, ISerializable
  {
    /// <summary>
    /// Drawing options for the calibration bar. Every setter goes through
    /// PropertyChangeEventsHelper.Assign, which takes the property name and the backing field name
    /// as strings. Renaming a field or property means updating both strings.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class BarSettings : IPropertyChangeEvents, ISerializable
    {
      public enum PlacementEnum : short { pAbove, pBelow, pTopLeft, pTopRight, pBottomLeft, pBottomRight, pCustom }
      /// <summary>
      /// Flag indicating whether filling the background rectangle is enabled
      /// </summary>
      bool m_backgroundRectangleEnabled = false;

      /// <summary>
      /// Placement of the calibration bar
      /// </summary>
      PlacementEnum m_placement = PlacementEnum.pBottomRight;

      /// <summary>
      /// Color of the background rectangle
      /// </summary>
      Color m_backgroundRectangleColor = Color.FromArgb(255, 255, 255, 255);

      /// <summary>
      /// True if the calibration bar software automaticaly sizes the Rectangle that hide
      /// the numeric value.
      /// </summary>
      bool m_backgroundRectangleAuto = true;

      /// <summary>
      /// Background rectangle
      /// </summary>
      Rectangle m_backgroundRectangle = new Rectangle();

      /// <summary>
      /// Position of the calibration line.
      /// </summary>
      Point m_position;

      /// <summary>
      /// Defines the possibles styles available for drawing a length bar.
      /// </summary>
      public enum LineStyleEnum : short { lsLine, lsCaliper }

      /// <summary>
      /// Style used to draw the calibration bar.
      /// </summary>
      LineStyleEnum m_lineStyle = LineStyleEnum.lsCaliper;

      /// <summary>
      /// True if the software calculates the proper lenght for the bar automaticaly.
      /// </summary>
      bool m_lineLengthAuto = true;

      /// <summary>
      /// Length of the calibration bar (if fixed).
      /// </summary>
      double m_lineLength;

      /// <summary>
      /// Width in mm of the bar lines
      /// </summary>
      double m_lineWidth = 1;

      /// <summary>
      /// Color used to draw the calibration bar
      /// </summary>
      Color m_lineColor = Color.FromArgb(255, 0, 0, 0);

      /// <summary>
      /// Minimum value for the ratio of maximum captured length on the calibration unit.
      /// Ratio of length to width of the bar line, if the ratio is bellow this value
      /// the bar will not be drawn.
      /// </summary>
      int m_minimumLineLengthToWidthRatio = 10;

      /// <summary>
      /// Maximum value for the ratio of maximum captured length on the calibration unit.
      /// Ratio of length to width of the bar line, if the ratio is over this value
      /// the bar will not be drawn.
      /// </summary>
      int m_maximumLineLengthToWidthRatio = 20;

      /// <summary>
      /// True if the calibration bar software automaticaly falls back to some secondary
      /// measurement units if the length is too big or too small to display efficiently.
      /// </summary>
      bool m_unitAuto = true;

      /// <summary>
      /// Unit symbol to use with the number displayed with the bar.
      /// </summary>
      string m_unitSymbol;

      /// <summary>
      /// Defines the possibles placements available for the calibration bar text.
      /// </summary>
      public enum TextPlacementEnum : short { tpAbove, tpBelow, tpLeft, tpRight }

      /// <summary>
      /// Placement of the calibration bar's numeric text.
      /// </summary>
      TextPlacementEnum m_textPlacement = TextPlacementEnum.tpRight;

      /// <summary>
      /// True if the software positions the numeric text automatically with regards
      /// to the unit symbol.
      /// </summary>
      bool m_textAuto = true;

      /// <summary>
      /// User defined text for the bar.  When not empty this text overrides unit symbol and 
      /// and numeric measurement text.
      /// </summary>
      string m_text;

      /// <summary>
      /// Position of the calibration bar's numeric text.
      /// </summary>
      Point m_textPosition;

      /// <summary>
      /// Font used to draw the text element of the calibration bar (unit symbol + numeric text).
      /// </summary>
      Font m_textFont =  new Font("Microsoft Sans Serif", 8.25F);

      /// <summary>
      /// Number format string for the numeric part of the bar's text.
      /// </summary>
      string m_textNumberFormat;

      /// <summary>
      /// Color of the text in the bar. (unit symbol + numeric text).
      /// </summary>
      Color m_textColor = Color.FromArgb(255, 0, 0, 0);

      /// <summary>
      /// Created on the first subscription, so both stay null while nobody listens. Assign is
      /// handed that null, and the remove accessors check for it.
      /// </summary>
      WeakMulticastDelegate m_propertyChanging;
      WeakMulticastDelegate m_propertyChanged;

      /// <summary>
      /// Notify other objects that a property value is about to change.
      /// </summary>
      /// <remarks>Notifications are sent only when an actual change in value occurs.
      /// If the property is assigned the same value as already exist, no notification
      /// is sent.</remarks>
      public event PropertyChangingEventHandler PropertyChanging
      {
        add
        {
          if(m_propertyChanging == null)
            m_propertyChanging = new WeakMulticastDelegate();
          m_propertyChanging.Add(value);
        }
        remove
        {
          if(m_propertyChanging != null)
            m_propertyChanging.Remove(value);
        }
      }

      /// <summary>
      /// Notify other objects that a property value changed.
      /// </summary>
      /// <remarks>Notifications are sent only when an actual change in value occurs.
      /// If the property is assigned the same value as already exist, no notification
      /// is sent.</remarks>
      public event PropertyChangedEventHandler PropertyChanged
      {
        add
        {
          if(m_propertyChanged == null)
            m_propertyChanged = new WeakMulticastDelegate();
          m_propertyChanged.Add(value);
        }
        remove
        {
          if(m_propertyChanged != null)
            m_propertyChanged.Remove(value);
        }
      }

      /// <summary>
      /// Placement of the calibration bar.
      /// </summary>
      public Calibration.BarSettings.PlacementEnum Placement
      {
        get { return m_placement; }
        set { PropertyChangeEventsHelper.Assign(this, "Placement", "m_placement", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Whether the background rectangle is filled or not.
      /// </summary>
      public bool BackgroundRectangleEnabled
      {
        get { return m_backgroundRectangleEnabled; }
        set { PropertyChangeEventsHelper.Assign(this, "BackgroundRectangleEnabled", "m_backgroundRectangleEnabled", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Color of the Background rectangle.
      /// </summary>
      public Color BackgroundRectangleColor
      {
        get { return m_backgroundRectangleColor; }
        set { PropertyChangeEventsHelper.Assign(this, "BackgroundRectangleColor", "m_backgroundRectangleColor", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Whether the background rectangle is sized automatically or customized.
      /// </summary>
      public Boolean BackgroundRectangleAuto
      {
        get { return m_backgroundRectangleAuto; }
        set { PropertyChangeEventsHelper.Assign(this, "BackgroundRectangleAuto", "m_backgroundRectangleAuto", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Background Rectangle properties (Size, Location etc.)
      /// </summary>
      public Rectangle BackgroundRectangle
      {
        get { return m_backgroundRectangle; }
        set { PropertyChangeEventsHelper.Assign(this, "BackgroundRectangle", "m_backgroundRectangle", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Position of the top right origin of the calibration bar.
      /// </summary>
      public Point Position
      {
        get { return m_position; }
        set { PropertyChangeEventsHelper.Assign(this, "Position", "m_position", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Style used to draw the calibration bar.
      /// </summary>
      public LineStyleEnum LineStyle
      {
        get { return m_lineStyle; }
        set { PropertyChangeEventsHelper.Assign(this, "LineStyle", "m_lineStyle", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// True if the calibration bar software automaticaly sizes the length of the bar
      /// to stay in the optimal range.
      /// </summary>
      public Boolean LineLengthAuto
      {
        get { return m_lineLengthAuto; }
        set { PropertyChangeEventsHelper.Assign(this, "LineLengthAuto", "m_lineLengthAuto", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Maximum real world length captured on the calibration bar.
      /// Ex.: 55mm if a  calibration bar was able to report a 55mm length.
      /// </summary>
      public double LineLength
      {
        get { return m_lineLength; }
        set { PropertyChangeEventsHelper.Assign(this, "LineLength", "m_lineLength", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Width of the bar line.
      /// </summary>
      public double LineWidth
      {
        get { return m_lineWidth; }
        set { PropertyChangeEventsHelper.Assign(this, "LineWidth", "m_lineWidth", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Color used to draw the calibration bar.
      /// </summary>
      public Color LineColor
      {
        get { return m_lineColor; }
        set { PropertyChangeEventsHelper.Assign(this, "LineColor", "m_lineColor", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Minimum value for the ratio of maximum captured length on the calibration unit.
      /// Ratio of length to width of the bar line, if the ratio is bellow this value
      /// the bar will not be drawn.
      /// </summary>
      public int MinimumLineLengthToWidthRatio
      {
        get { return m_minimumLineLengthToWidthRatio; }
        set { PropertyChangeEventsHelper.Assign(this, "MinimumLineLengthToWidthRatio", "m_minimumLineLengthToWidthRatio", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Maximum value for the ratio of maximum captured length on the calibration unit.
      /// Ratio of length to width of the bar line, if the ratio is over this value
      /// the bar will not be drawn.
      /// </summary>
      public int MaximumLineLengthToWidthRatio
      {
        get { return m_maximumLineLengthToWidthRatio; }
        set { PropertyChangeEventsHelper.Assign(this, "MaximumLineLengthToWidthRatio", "m_maximumLineLengthToWidthRatio", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// True if the calibration bar software automaticaly falls back to some secondary
      /// measurement units if the length is too big or too small to display efficiently.
      /// </summary>
      public Boolean UnitAuto
      {
        get { return m_unitAuto; }
        set { PropertyChangeEventsHelper.Assign(this, "UnitAuto", "m_unitAuto", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Unit symbol to use with the number displayed with the bar.
      /// </summary>
      public String UnitSymbol
      {
        get { return m_unitSymbol; }
        set { PropertyChangeEventsHelper.Assign(this, "UnitSymbol", "m_unitSymbol", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Placement of the calibration bar's numeric text.
      /// </summary>
      public TextPlacementEnum TextPlacement
      {
        get { return m_textPlacement; }
        set { PropertyChangeEventsHelper.Assign(this, "TextPlacement", "m_textPlacement", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// True if the software positions the numeric text automatically with regards
      /// to the unit symbol.
      /// </summary>
      public Boolean TextAuto
      {
        get { return m_textAuto; }
        set { PropertyChangeEventsHelper.Assign(this, "TextAuto", "m_textAuto", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// User defined text for the bar.  When not empty this text overrides unit symbol and 
      /// and numeric measurement text.
      /// </summary>
      public String Text
      {
        get { return m_text; }
        set { PropertyChangeEventsHelper.Assign(this, "Text", "m_text", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Position of the calibration bar's numeric text.
      /// </summary>
      public Point TextPosition
      {
        get { return m_textPosition; }
        set { PropertyChangeEventsHelper.Assign(this, "TextPosition", "m_textPosition", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Font used to draw the text element of the calibration bar (unit symbol + numeric text).
      /// </summary>
      public Font TextFont
      {
        get { return m_textFont; }
        set { PropertyChangeEventsHelper.Assign(this, "TextFont", "m_textFont", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Number format string for the numeric part of the bar's text.
      /// </summary>
      public String TextNumberFormat
      {
        get { return m_textNumberFormat; }
        set { PropertyChangeEventsHelper.Assign(this, "TextNumberFormat", "m_textNumberFormat", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Color of the text in the bar. (unit symbol + numeric text).
      /// </summary>
      public Color TextColor
      {
        get { return m_textColor; }
        set { PropertyChangeEventsHelper.Assign(this, "TextColor", "m_textColor", value, m_propertyChanging, m_propertyChanged); }
      }

      #region ISerializable Membres

      /// <summary>
      /// Reads the children in exactly the order WriteXml writes them. ReadElementString expects
      /// the named element at the current position, so reordering or adding a field on one side
      /// only makes every later read fail. The opening call takes no name, so the wrapper may be
      /// called Bar or Marker.
      /// </summary>
      public void ReadXml(XmlReader r)
      {
        r.ReadStartElement();      // start of "Bar" element

        // Enum values are stored by member name. Renaming a PlacementEnum, LineStyleEnum or
        // TextPlacementEnum member makes existing files unreadable.
        m_placement = (PlacementEnum)Enum.Parse(typeof(PlacementEnum), r.ReadElementString("Placement"));
        m_backgroundRectangleEnabled = bool.Parse(r.ReadElementString("BackgroundRectangleEnabled"));
        Helper.Read(r, ref m_backgroundRectangleColor, "BackgroundRectangleColor", System.Globalization.CultureInfo.InvariantCulture);
        m_backgroundRectangleAuto = bool.Parse(r.ReadElementString("BackgroundRectangleAuto"));
        Helper.Read(r, ref m_backgroundRectangle, "BackgroundRectangle", System.Globalization.CultureInfo.InvariantCulture);
        Helper.Read(r, ref m_position, "Position", System.Globalization.CultureInfo.InvariantCulture);

        m_lineStyle = (LineStyleEnum)Enum.Parse(typeof(LineStyleEnum), r.ReadElementString("LineStyle"));
        m_lineLengthAuto = Boolean.Parse(r.ReadElementString("LineLengthAuto"));
        // Doubles use the invariant culture on both sides, so a value like 1.5 is never written or
        // parsed as 1,5.
        m_lineLength = double.Parse(r.ReadElementString("LineLength"), System.Globalization.CultureInfo.InvariantCulture);
        m_lineWidth = double.Parse(r.ReadElementString("LineWidth"), System.Globalization.CultureInfo.InvariantCulture);
        Helper.Read(r, ref m_lineColor, "LineColor", System.Globalization.CultureInfo.InvariantCulture);
        m_minimumLineLengthToWidthRatio = int.Parse(r.ReadElementString("MinimumLineLengthToWidthRatio"));
        m_maximumLineLengthToWidthRatio = int.Parse(r.ReadElementString("MaximumLineLengthToWidthRatio"));
        m_unitAuto = Boolean.Parse(r.ReadElementString("UnitAuto"));
        // An empty element reads back as an empty string, so a null UnitSymbol, Text or
        // TextNumberFormat comes back empty after a save and load.
        m_unitSymbol = r.ReadElementString("UnitSymbol");

        m_textPlacement = (TextPlacementEnum)Enum.Parse(typeof(TextPlacementEnum), r.ReadElementString("TextPlacement"));
        m_textAuto = Boolean.Parse(r.ReadElementString("TextAuto"));
        m_text = r.ReadElementString("Text");
        Helper.Read(r, ref m_textPosition, "TextPosition", System.Globalization.CultureInfo.InvariantCulture);
        Helper.Read(r, ref m_textFont, "TextFont", System.Globalization.CultureInfo.InvariantCulture);
        m_textNumberFormat = r.ReadElementString("TextNumberFormat");
        Helper.Read(r, ref m_textColor, "TextColor", System.Globalization.CultureInfo.InvariantCulture);

        r.ReadEndElement();        // end of "Bar" element
      }

      public void WriteXml(XmlWriter w)
      {
        w.WriteStartElement("Bar");

        w.WriteElementString("Placement", Placement.ToString());
        w.WriteElementString("BackgroundRectangleEnabled", BackgroundRectangleEnabled.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Helper.Write(w, BackgroundRectangleColor, "BackgroundRectangleColor", System.Globalization.CultureInfo.InvariantCulture);
        w.WriteElementString("BackgroundRectangleAuto", BackgroundRectangleAuto.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Helper.Write(w, BackgroundRectangle, "BackgroundRectangle", System.Globalization.CultureInfo.InvariantCulture);
        Helper.Write(w, Position, "Position", System.Globalization.CultureInfo.InvariantCulture);

        w.WriteElementString("LineStyle", LineStyle.ToString());
        w.WriteElementString("LineLengthAuto", LineLengthAuto.ToString(System.Globalization.CultureInfo.InvariantCulture));
        w.WriteElementString("LineLength", LineLength.ToString(System.Globalization.CultureInfo.InvariantCulture));
        w.WriteElementString("LineWidth", LineWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Helper.Write(w, LineColor, "LineColor", System.Globalization.CultureInfo.InvariantCulture);
        w.WriteElementString("MinimumLineLengthToWidthRatio", MinimumLineLengthToWidthRatio.ToString(System.Globalization.CultureInfo.InvariantCulture));
        w.WriteElementString("MaximumLineLengthToWidthRatio", MaximumLineLengthToWidthRatio.ToString(System.Globalization.CultureInfo.InvariantCulture));
        w.WriteElementString("UnitAuto", UnitAuto.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // Null and empty are both written as an empty element, which keeps the element present for
        // the reader.
        w.WriteElementString("UnitSymbol", String.IsNullOrEmpty(UnitSymbol) ? "" : UnitSymbol.ToString(System.Globalization.CultureInfo.InvariantCulture));

        w.WriteElementString("TextPlacement", TextPlacement.ToString());
        w.WriteElementString("TextAuto", TextAuto.ToString(System.Globalization.CultureInfo.InvariantCulture));
        w.WriteElementString("Text", String.IsNullOrEmpty(Text) ? "" : Text.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Helper.Write(w, TextPosition, "TextPosition", System.Globalization.CultureInfo.InvariantCulture);
        Helper.Write(w, TextFont, "TextFont", System.Globalization.CultureInfo.InvariantCulture);
        w.WriteElementString("TextNumberFormat", String.IsNullOrEmpty(TextNumberFormat) ? "" : TextNumberFormat.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Helper.Write(w, TextColor, "TextColor", System.Globalization.CultureInfo.InvariantCulture);

        w.WriteEndElement();
      }

      #endregion

      /// <summary>
      /// An empty string keeps the collapsed row of this expandable object blank in a property
      /// grid.
      /// </summary>
      public override String ToString()
      {
        return "";
      }
    }

    ResolutionCollection m_resolutions;

    IResolution m_currentResolution;
    string m_currentResolutionStr;

    /// <summary>
    /// Set by Initialize, so a resolution collection that was already read or filled is never
    /// replaced by a new one.
    /// </summary>
    bool m_initialized;

    WeakMulticastDelegate m_propertyChanging;
    WeakMulticastDelegate m_propertyChanged;

    public event PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        if(m_propertyChanging == null)
          m_propertyChanging = new WeakMulticastDelegate();
        m_propertyChanging.Add(value);
      }
      remove
      {
        if(m_propertyChanging != null)
          m_propertyChanging.Remove(value);
      }
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        if(m_propertyChanged == null)
          m_propertyChanged = new WeakMulticastDelegate();
        m_propertyChanged.Add(value);
      }
      remove
      {
        if(m_propertyChanged != null)
          m_propertyChanged.Remove(value);
      }
    }

    /// <summary>
    /// Null until WriteXml, ReadXml or Apply has run Initialize.
    /// </summary>
    [Browsable(false)]
    public IResolutionCollection Resolutions { get { return m_resolutions; } }
    [Browsable(false)]
    public IResolution CurrentResolution
    {
      get { return m_currentResolution; }
      set { PropertyChangeEventsHelper.Assign(this, "CurrentResolution", "m_currentResolution", value, m_propertyChanging, m_propertyChanged); }
    }

    [Description("Settings to use when showing a calibration bar.")]
    public BarSettings Bar { get { return m_bar; } }
    /// <summary>
    /// Created with the object and never replaced. ReadXml fills it in place, so references
    /// returned by Bar stay valid.
    /// </summary>
    BarSettings m_bar = new BarSettings();

    public Calibration()
      : base(true, new LIString("Description.Define the behavior of the Calibration task"), new LIString("Category.Behavior")) { }

    /// <summary>
    /// Writes the optional CurrentResolution attribute first, since attributes must precede child
    /// content. The resolutions and the bar follow.
    /// </summary>
    public void WriteXml(XmlWriter w)
    {
      Initialize();
      w.WriteStartElement("Calibration");

      // The selection is saved by name and looked up again in the collection on read.
      if(m_currentResolution != null)
        w.WriteAttributeString("CurrentResolution", ExtendedPropertiesHelper.Name[m_currentResolution].Value);

      m_resolutions.WriteXml(w);
      m_bar.WriteXml(w);

      // Forces an explicit closing tag rather than a self-closing element.
      w.WriteFullEndElement();
    }

    public void ReadXml(XmlReader r)
    {
      Initialize();

      // Read before ReadStartElement, which moves the reader past the element and its attributes.
      m_currentResolutionStr = r.GetAttribute("CurrentResolution");
      // Only files flagged as default settings are parsed. For any other file the whole
      // Calibration element is skipped and the current values are kept. The cast throws if the
      // reader is not this library's XmlTextReader.
      if (((XmlTextReader)r).IsDefaultSettings)
      {
        r.ReadStartElement("Calibration");

        m_resolutions.ReadXml(r);
        // The bar element is optional. Files without one leave the bar at its current values.
        if(r.Name == "Marker" || r.Name == "Bar")
          m_bar.ReadXml(r);

        r.ReadEndElement();

        // Resolved only after the collection is loaded, because the name is looked up in it. Going
        // through the property raises the change events. A file without the attribute leaves the
        // previous selection in place.
        if (m_currentResolutionStr != null)
          CurrentResolution = ExtendedPropertiesHelper.Find<IResolution>(m_resolutions, new LIString(m_currentResolutionStr), true);
      }
      else r.ReadOuterXml();
    }

    void Initialize()
    {
      if (m_initialized)
        return;

      m_resolutions = new ResolutionCollection();

      m_initialized = true;
    }

    /// <summary>
    /// Only makes sure the resolution collection exists; the step number is not used.
    /// </summary>
    public void Apply(int step)
    {
      Initialize();
    }

    public override String ToString()
    {
      return "";
    }
  }
}
