/*
 * Holds the calibration settings: a resolution collection, an optional current resolution, and a
 * nested group of display options for a calibration bar. Each group is saved to and loaded from
 * XML in a fixed element order. The resolution collection is created lazily by Initialize, which
 * WriteXml, ReadXml and Apply each call first, so the collection exists before any of them touches
 * it. Property setters go through PropertyChangeEventsHelper.Assign with the class's own
 * changing/changed delegate lists, so listeners hear about edits made through properties. ReadXml
 * assigns fields directly, so it raises no events except when it sets CurrentResolution.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.Measurements;
using Jaltevio.Microscopy;
using System.Xml.Serialization;
using System.Xml;
using System.Drawing;
using PropertyChangingEventHandler = Jaltevio.System.PropertyChangingEventHandler;
using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;

namespace Aphelion4.Settings
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Calibration : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem, ISerializable
    {
        #region TypeDefs
        /// <summary>
        /// Display options for the calibration bar: placement, background rectangle, line, unit and
        /// text. Each setter routes through PropertyChangeEventsHelper.Assign, passing the property
        /// name and the backing field name. The XML read/write pair keeps the same element sequence
        /// so a written block can be read back field by field.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class BarSettings : IPropertyChangeEvents, ISerializable
        {
            #region Enumerations
            /// <summary>
            /// Backed by short; WriteXml stores the member name (for example "pBottomRight"), and
            /// Enum.Parse in ReadXml turns that name back into the value.
            /// </summary>
            public enum PlacementEnum : short
            {
                pAbove           = 0,
                pBelow           = 1,
                pTopLeft         = 2,
                pTopRight        = 3,
                pBottomLeft      = 4,
                pBottomRight     = 5,
                pCustom          = 6
            }
            public enum LineStyleEnum : short
            {
                lsLine           = 0,
                lsCaliper        = 1
            }
            public enum TextPlacementEnum : short
            {
                tpAbove          = 0,
                tpBelow          = 1,
                tpLeft           = 2,
                tpRight          = 3,
            }
            #endregion

            #region Events
            /// <summary>
            /// The delegate list is created on the first subscription, so an instance nobody
            /// listens to keeps both lists null; Assign receives them as they are.
            /// </summary>
            public event PropertyChangingEventHandler PropertyChanging
            {
                add
                {
                    if (m_propertyChanging == null)
                        m_propertyChanging = new WeakMulticastDelegate();

                    m_propertyChanging.Add(value);
                }
                // Removing a handler before any was added is a no-op because the list is still
                // null.
                remove
                {
                    if (m_propertyChanging != null)
                        m_propertyChanging.Remove(value);
                }
                
            }
            public event PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    if (m_propertyChanged == null)
                        m_propertyChanged = new WeakMulticastDelegate();

                    m_propertyChanged.Add(value);
                }
                remove
                {
                    if (m_propertyChanged != null)
                        m_propertyChanged.Remove(value);
                }
            }
            #endregion

            #region Fields
            /// <summary>
            /// These fields have no initializer, so they start as the type defaults: empty
            /// rectangle and points at the origin, a length of 0, and null strings.
            /// </summary>
            private Rectangle m_backgroundRectangle;
            private Point     m_position;
            private double    m_lineLength;
            private string    m_unitSymbol;
            private string    m_text;
            private Point     m_textPosition;
            private string    m_textNumberFormat;

            private WeakMulticastDelegate m_propertyChanging;
            private WeakMulticastDelegate m_propertyChanged;

            /// <summary>
            /// Defaults for a new bar: bottom-right placement, no background, an opaque white
            /// background colour if one is enabled, a caliper-style line one pixel wide in opaque
            /// black, and right-hand text in opaque black.
            /// </summary>
            private PlacementEnum m_placement                   = PlacementEnum.pBottomRight;
            private bool          m_backgroundRectangleEnabled  = false;
            private Color         m_backgroundRectangleColor    = Color.FromArgb(255, 255, 255, 255);
            private bool          m_backgroundRectangleAuto     = true;
            private LineStyleEnum m_lineStyle                   = LineStyleEnum.lsCaliper;
            private bool          m_lineLengthAuto              = true;
            private double        m_lineWidth                   = 1;
            private Color         m_lineColor                   = Color.FromArgb(255, 0, 0, 0);
            /// <summary>
            /// Length-to-width ratio bounds default to 10 and 20, so with the default width of 1
            /// the range runs from 10 to 20.
            /// </summary>
            private int           m_minimumLineLengthToWidthRatio = 10;
            private int           m_maximumLineLengthToWidthRatio = 20;
            private bool          m_unitAuto                    = true;
            private TextPlacementEnum m_textPlacement           = TextPlacementEnum.tpRight;
            private bool          m_textAuto                    = true;
            /// <summary>
            /// Each BarSettings instance creates its own Font at construction; ReadXml then
            /// overwrites the field through the Helper.Read call.
            /// </summary>
            private Font          m_textFont                    = new Font("Microsoft Sans Serif", 8.25F);
            private Color         m_textColor                   = Color.FromArgb(255, 0, 0, 0);
            #endregion

            #region Properties (+ those from IPropertyChangeEvents)

            /// <summary>
            /// Placement of calibration bar
            /// </summary>
            public PlacementEnum Placement
            {
                get { return m_placement; }
                // Assign gets the field's name rather than a reference to it, so the string
                // "m_placement" must stay in step with the field declaration; the same pattern
                // holds for every setter below.
                set { PropertyChangeEventsHelper.Assign(this, "Placement", "m_placement", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Show background rectangle
            /// </summary>
            public bool BackgroundRectangleEnabled
            {
                get { return m_backgroundRectangleEnabled; }
                set { PropertyChangeEventsHelper.Assign(this, "BackgroundRectangleEnabled", "m_backgroundRectangleEnabled", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Background rectangle property
            /// </summary>
            public Color BackgroundRectangleColor
            {
                get { return m_backgroundRectangleColor; }
                set { PropertyChangeEventsHelper.Assign(this, "BackgroundRectangleColor", "m_backgroundRectangleColor", value, m_propertyChanging, m_propertyChanged); }
            }

            public bool BackgroundRectangleAuto
            {
                get { return m_backgroundRectangleAuto; }
                set { PropertyChangeEventsHelper.Assign(this, "BackgroundRectangleAuto", "m_backgroundRectangleAuto", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Position of background rectangle
            /// </summary>
            public Rectangle BackgroundRectangle
            {
                get { return m_backgroundRectangle; }
                set { PropertyChangeEventsHelper.Assign(this, "BackgroundRectangle", "m_backgroundRectangle", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Position of calibration bar
            /// </summary>
            public Point Position
            {
                get { return m_position; }
                set { PropertyChangeEventsHelper.Assign(this, "Position", "m_position", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Style of bar display
            /// </summary>
            public LineStyleEnum LineStyle
            {
                get { return m_lineStyle; }
                set { PropertyChangeEventsHelper.Assign(this, "LineStyle", "m_lineStyle", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Flag that indicates if the length is computed automatically (when true) or is set by the user (when false)
            /// </summary>
            public bool LineLengthAuto
            {
                get { return m_lineLengthAuto; }
                set { PropertyChangeEventsHelper.Assign(this, "LineLengthAuto", "m_lineLengthAuto", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Length of the displayed bar in calibrated units
            /// </summary>
            public double LineLength
            {
                // Only meaningful as a user value when LineLengthAuto is false; nothing in this
                // class computes it.
                get { return m_lineLength; }
                set { PropertyChangeEventsHelper.Assign(this, "LineLength", "m_lineLength", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Thickness of bar in pixels
            /// </summary>
            public double LineWidth
            {
                get { return m_lineWidth; }
                set { PropertyChangeEventsHelper.Assign(this, "LineWidth", "m_lineWidth", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Color of bar
            /// </summary>
            public Color LineColor
            {
                get { return m_lineColor; }
                set { PropertyChangeEventsHelper.Assign(this, "LineColor", "m_lineColor", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Minimum allowable ratio of length to width
            /// </summary>
            public int MinimumLineLengthToWidthRatio
            {
                get { return m_minimumLineLengthToWidthRatio; }
                set { PropertyChangeEventsHelper.Assign(this, "MinimumLineLengthToWidthRatio", "m_minimumLineLengthToWidthRatio", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Maximum allowable ratio of length to width
            /// </summary>
            public int MaximumLineLengthToWidthRatio
            {
                get { return m_maximumLineLengthToWidthRatio; }
                set { PropertyChangeEventsHelper.Assign(this, "MaximumLineLengthToWidthRatio", "m_maximumLineLengthToWidthRatio", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Flag that indicates if the unit is assigned automatically (when true) or is set by the user (when false)
            /// </summary>
            public bool UnitAuto
            {
                get { return m_unitAuto; }
                set { PropertyChangeEventsHelper.Assign(this, "UnitAuto", "m_unitAuto", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Symbol used to represent units 
            /// for exmaple: "µm/pixel" "nm" or "mm/inch" ...
            /// </summary>
            public string UnitSymbol
            {
                // A null symbol is written as an empty element and comes back as "", so null does
                // not survive a save/load round trip; Text and TextNumberFormat behave the same
                // way.
                get { return m_unitSymbol; }
                set { PropertyChangeEventsHelper.Assign(this, "UnitSymbol", "m_unitSymbol", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Location of text
            /// </summary>
            public TextPlacementEnum TextPlacement
            {
                get { return m_textPlacement; }
                set { PropertyChangeEventsHelper.Assign(this, "TextPlacement", "m_textPlacement", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Flag that indicates if the text is generated automatically (when true) or is set by the user (when false)
            /// </summary>
            public bool TextAuto
            {
                get { return m_textAuto; }
                set { PropertyChangeEventsHelper.Assign(this, "TextAuto", "m_textAuto", value, m_propertyChanging, m_propertyChanged); }
            }

            public string Text
            {
                get { return m_text; }
                set { PropertyChangeEventsHelper.Assign(this, "Text", "m_text", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Position of displayed text
            /// </summary>
            public Point TextPosition
            {
                get { return m_textPosition; }
                set { PropertyChangeEventsHelper.Assign(this, "TextPosition", "m_textPosition", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Font of displayed text
            /// </summary>
            public Font TextFont
            {
                get { return m_textFont; }
                set { PropertyChangeEventsHelper.Assign(this, "TextFont", "m_textFont", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Text number format
            /// </summary>
            public string TextNumberFormat
            {
                get { return m_textNumberFormat; }
                set { PropertyChangeEventsHelper.Assign(this, "TextNumberFormat", "m_textNumberFormat", value, m_propertyChanging, m_propertyChanged); }
            }

            /// <summary>
            /// Color of text
            /// </summary>
            public Color TextColor
            {
                get { return m_textColor; }
                set { PropertyChangeEventsHelper.Assign(this, "TextColor", "m_textColor", value, m_propertyChanging, m_propertyChanged); }
            }
            #endregion
            #region ISerializable Members
            /// <summary>
            /// Reads the elements in exactly the order WriteXml writes them; ReadElementString
            /// expects each named element in turn, so reordering either method or dropping an
            /// element breaks loading. ReadStartElement is called without a name, so the wrapping
            /// element may be called anything; Calibration.ReadXml passes in either "Bar" or
            /// "Marker".
            /// </summary>
            public void ReadXml(XmlReader r)
            {
                r.ReadStartElement();
                // Enum.Parse accepts the member name written by WriteXml; an unknown name throws
                // and aborts the rest of the read.
                m_placement = (PlacementEnum)Enum.Parse(typeof(PlacementEnum), r.ReadElementString("Placement"));
                m_backgroundRectangleEnabled = Boolean.Parse(r.ReadElementString("BackgroundRectangleEnabled"));
                // Colours, rectangles, points and fonts go through the shared Helper with the
                // invariant culture, matching the Helper.Write calls in WriteXml.
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref m_backgroundRectangleColor, "BackgroundRectangleColor", System.Globalization.CultureInfo.InvariantCulture);
                m_backgroundRectangleAuto = Boolean.Parse(r.ReadElementString("BackgroundRectangleAuto"));
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref m_backgroundRectangle, "BackgroundRectangle", System.Globalization.CultureInfo.InvariantCulture);
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref m_position, "Position", System.Globalization.CultureInfo.InvariantCulture);
                m_lineStyle = (LineStyleEnum)Enum.Parse(typeof(LineStyleEnum), r.ReadElementString("LineStyle"));
                m_lineLengthAuto = Boolean.Parse(r.ReadElementString("LineLengthAuto"));
                // Doubles are parsed with the invariant culture, matching how WriteXml formats
                // them, so a value such as 2.5 reads back the same whatever the machine's decimal
                // separator.
                m_lineLength = Double.Parse(r.ReadElementString("LineLength"), System.Globalization.CultureInfo.InvariantCulture);
                m_lineWidth = Double.Parse(r.ReadElementString("LineWidth"), System.Globalization.CultureInfo.InvariantCulture);
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref m_lineColor, "LineColor", System.Globalization.CultureInfo.InvariantCulture);
                m_minimumLineLengthToWidthRatio = Int32.Parse(r.ReadElementString("MinimumLineLengthToWidthRatio"));
                m_maximumLineLengthToWidthRatio = Int32.Parse(r.ReadElementString("MaximumLineLengthToWidthRatio"));
                m_unitAuto = Boolean.Parse(r.ReadElementString("UnitAuto"));
                // String values are taken as written; an empty element yields "" rather than null.
                m_unitSymbol = r.ReadElementString("UnitSymbol");
                m_textPlacement = (TextPlacementEnum)Enum.Parse(typeof(TextPlacementEnum), r.ReadElementString("TextPlacement"));
                m_textAuto = Boolean.Parse(r.ReadElementString("TextAuto"));
                m_text = r.ReadElementString("Text");
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref m_textPosition, "TextPosition", System.Globalization.CultureInfo.InvariantCulture);
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref m_textFont, "TextFont", System.Globalization.CultureInfo.InvariantCulture);
                m_textNumberFormat = r.ReadElementString("TextNumberFormat");
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref m_textColor, "TextColor", System.Globalization.CultureInfo.InvariantCulture);
                // Consumes the closing tag of the wrapper so the caller's reader sits on the
                // element that follows the bar block.
                r.ReadEndElement();
            }

            /// <summary>
            /// Writes every bar field inside a "Bar" element, in the sequence ReadXml expects.
            /// </summary>
            public void WriteXml(XmlWriter w)
            {
                w.WriteStartElement("Bar");
                // Enums are written by name, for example "lsCaliper", and booleans as "True" or
                // "False".
                w.WriteElementString("Placement", this.Placement.ToString());
                w.WriteElementString("BackgroundRectangleEnabled", this.BackgroundRectangleEnabled.ToString(System.Globalization.CultureInfo.InvariantCulture));
                Jaltevio.System.Serialization.Xml.Helper.Write(w, this.BackgroundRectangleColor, "BackgroundRectangleColor", System.Globalization.CultureInfo.InvariantCulture);
                w.WriteElementString("BackgroundRectangleAuto", this.BackgroundRectangleAuto.ToString(System.Globalization.CultureInfo.InvariantCulture));
                Jaltevio.System.Serialization.Xml.Helper.Write(w, this.BackgroundRectangle, "BackgroundRectangle", System.Globalization.CultureInfo.InvariantCulture);
                Jaltevio.System.Serialization.Xml.Helper.Write(w, this.Position, "Position", System.Globalization.CultureInfo.InvariantCulture);
                w.WriteElementString("LineStyle", this.LineStyle.ToString());
                w.WriteElementString("LineLengthAuto", this.LineLengthAuto.ToString(System.Globalization.CultureInfo.InvariantCulture));
                w.WriteElementString("LineLength", this.LineLength.ToString(System.Globalization.CultureInfo.InvariantCulture));
                w.WriteElementString("LineWidth", this.LineWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
                Jaltevio.System.Serialization.Xml.Helper.Write(w, this.LineColor, "LineColor", System.Globalization.CultureInfo.InvariantCulture);
                w.WriteElementString("MinimumLineLengthToWidthRatio", this.MinimumLineLengthToWidthRatio.ToString(System.Globalization.CultureInfo.InvariantCulture));
                w.WriteElementString("MaximumLineLengthToWidthRatio", this.MaximumLineLengthToWidthRatio.ToString(System.Globalization.CultureInfo.InvariantCulture));
                w.WriteElementString("UnitAuto", this.UnitAuto.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // A null or empty string is written as "" so WriteElementString always receives a
                // value.
                w.WriteElementString("UnitSymbol", string.IsNullOrEmpty(this.UnitSymbol) ? "" : this.UnitSymbol.ToString(System.Globalization.CultureInfo.InvariantCulture));
                w.WriteElementString("TextPlacement", this.TextPlacement.ToString());
                w.WriteElementString("TextAuto", this.TextAuto.ToString(System.Globalization.CultureInfo.InvariantCulture));
                w.WriteElementString("Text", string.IsNullOrEmpty(this.Text) ? "" : this.Text.ToString(System.Globalization.CultureInfo.InvariantCulture));
                Jaltevio.System.Serialization.Xml.Helper.Write(w, this.TextPosition, "TextPosition", System.Globalization.CultureInfo.InvariantCulture);
                Jaltevio.System.Serialization.Xml.Helper.Write(w, this.TextFont, "TextFont", System.Globalization.CultureInfo.InvariantCulture);
                w.WriteElementString("TextNumberFormat", string.IsNullOrEmpty(this.TextNumberFormat) ? "" : this.TextNumberFormat.ToString(System.Globalization.CultureInfo.InvariantCulture));
                Jaltevio.System.Serialization.Xml.Helper.Write(w, this.TextColor, "TextColor", System.Globalization.CultureInfo.InvariantCulture);
                w.WriteEndElement();
            }
            #endregion

            /// <summary>
            /// Returns an empty string for every instance, whatever the field values.
            /// </summary>
            public override string ToString()
            {
                return "";
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Passes a localizable description and category to the base settings item; all state
        /// beyond the base is set up by the field initializers and Initialize.
        /// </summary>
        public Calibration()
            : base(true, new LIString("Description.Define the behavior of the Calibration task"), new LIString("Category.Behavior"))
        {
        }
        #endregion

        #region Fields 
        /// <summary>
        /// Stays null until a caller assigns it or ReadXml finds a resolution matching the saved
        /// name.
        /// </summary>
        private IResolution       m_currentResolution = null;

        /// <summary>
        /// Created by Initialize rather than at construction, so Resolutions returns null until
        /// WriteXml, ReadXml or Apply has run once.
        /// </summary>
        private ResolutionCollection m_resolutions;
        /// <summary>
        /// Keeps the raw CurrentResolution attribute from the last ReadXml; it stays null when the
        /// element had no such attribute.
        /// </summary>
        private string m_currentResolutionStr;
        /// <summary>
        /// Created with the object and exposed read-only; callers change bar options through its
        /// own properties.
        /// </summary>
        private BarSettings m_bar = new BarSettings();

        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;

        /// <summary>
        /// Guards Initialize so the resolution collection is created only once per instance.
        /// </summary>
        private bool m_initialized               = false;
        #endregion

        #region Properties
        [Browsable(false)]
        public IResolutionCollection Resolutions
        {
            get { return m_resolutions; }
        }

        [Browsable(false)]
        public IResolution CurrentResolution
        {
            get { return m_currentResolution; }
            // Raises the changing/changed events through the same helper the bar uses; ReadXml
            // also sets the value through this property.
            set { PropertyChangeEventsHelper.Assign(this, "CurrentResolution", "m_currentResolution", value, m_propertyChanging, m_propertyChanged); }
        }

        [Description("Settings to use when showing a calibration bar.")]
        public BarSettings Bar
        {
            // No setter: the same BarSettings instance lives for the life of the Calibration and
            // is filled in place by ReadXml.
            get { return m_bar; }
        }
        #endregion
        #region Event
        /// <summary>
        /// Event used when one property is going to change value
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();

                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }
        /// <summary>
        /// Event used when one property has changed value
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new WeakMulticastDelegate();

                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                    m_propertyChanged.Remove(value);
            }
        }
        #endregion
        #region Serialization
        /// <summary>
        /// Writes one calibration settings to a xml node.
        /// </summary>
        /// <param name="w">Xml writer doing the writing.</param>
        /// <remarks>Writes an empty item if null calibration.</remarks>
        public void WriteXml(System.Xml.XmlWriter w)
        {
            // Ensures m_resolutions exists before it is written below.
            Initialize();
            w.WriteStartElement("Calibration");
            // The attribute is omitted when no resolution is selected, which ReadXml detects as a
            // null attribute.
            if (m_currentResolution != null)
            {
                // The saved name is what ExtendedPropertiesHelper.Name reports for the resolution;
                // ReadXml looks it up again by that name.
                w.WriteAttributeString("CurrentResolution", ExtendedPropertiesHelper.Name[m_currentResolution].Value);
            }
            m_resolutions.WriteXml(w);
            m_bar.WriteXml(w);
            // WriteFullEndElement always emits an explicit closing tag, even when the element
            // holds no content.
            w.WriteFullEndElement();
        }
        /// <summary>
        /// Reads one calibration settings from a Xml node and returns the read calibration.
        /// </summary>
        /// <param name="r">Xml reader doing the reading.</param>
        public void ReadXml(System.Xml.XmlReader r)
        {
            // The collection must exist before its ReadXml is called below.
            Initialize();
            // Attributes belong to the current element, so this must happen before
            // ReadStartElement moves the reader inside it.
            m_currentResolutionStr = r.GetAttribute("CurrentResolution");

            // The cast requires the reader to be the XmlTextReader type whose IsDefaultSettings
            // this code reads; any other reader type throws InvalidCastException.
            if (((XmlTextReader)r).IsDefaultSettings)
            {
                r.ReadStartElement("Calibration");
                m_resolutions.ReadXml(r);
                // The bar block is optional and accepted under either element name, so input whose
                // bar element has another name, or has none, skips the bar and keeps its current
                // values.
                if (r.Name == "Marker" || r.Name == "Bar")
                    m_bar.ReadXml(r);
                r.ReadEndElement();

                // The lookup runs only after the resolutions are read, because Find searches
                // m_resolutions for the saved name.
                if (m_currentResolutionStr != null)
                {
                    CurrentResolution = ExtendedPropertiesHelper.Find<IResolution>(m_resolutions, new LIString(m_currentResolutionStr), true);
                }
            }
            else
            {
                // For anything other than default settings, the whole Calibration element is read
                // and discarded, leaving the reader after it and this object's values unchanged.
                r.ReadOuterXml();
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Only makes sure the resolution collection exists; step is not read here.
        /// </summary>
        public void Apply(int step)
        {
            Initialize();
        }
        #endregion

        /// <summary>
        /// Lazily creates the resolution collection; a second call returns at once, so the
        /// collection built on the first call and anything read into it is kept.
        /// </summary>
        private void Initialize()
        {
            if (m_initialized)
                return;
            
            m_resolutions = new ResolutionCollection();
            m_initialized = true;
        }

        public override string ToString()
        {
            return "";
        }
    }
}
