/*
 * Builds a scale bar overlay for an image and keeps it current: a horizontal line whose length is
 * a round physical distance, a text label giving that distance and unit, and an optional filled
 * background rectangle, placed against an image edge or at a custom point. Each settable property
 * stores its value through PropertyChangeEventsHelper.Assign. The constructor subscribes
 * OnPropertyChanged to the class's own PropertyChanged, and the image's Resolution and Size
 * changes are watched as well, so each such change leads to UpdateShapeSet. That method lays the
 * shapes out in a temporary ShapeSet, then moves them into the single m_shapeSet that ShapeSet
 * exposes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Drawing;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.Images.Measurements;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using Exception = System.Exception;

namespace Jaltevio.Measurements
{
    using Math = global::System.Math;

    public class CalibrationBar : IPropertyChangeEvents, ISerializable
    {
        #region Enumerations

        /// <summary>
        /// Chooses how the bar ends are drawn: lsCaliper gives both ends of the line the caliper
        /// arrow style, and lsLine leaves the arrow properties at the defaults of a new ShapeSet.
        /// </summary>
        public enum LineStyleEnum : short
        {
            lsLine,
            lsCaliper
        }

        /// <summary>
        /// Where UpdateShapeSet moves the finished overlay: pAbove and pBelow put it just outside
        /// the image's top or bottom edge and stretch the background to the image width, the four
        /// corner values put it flush with that corner, and pCustom puts its top-left at Position.
        /// </summary>
        public enum PlacementEnum : short
        {
            pAbove,
            pBelow,
            pTopLeft,
            pTopRight,
            pBottomLeft,
            pBottomRight,
            pCustom
        }

        /// <summary>
        /// Where the label sits relative to the bar; the gaps used for each case are computed in
        /// UpdateShapeSet.
        /// </summary>
        public enum TextPlacementEnum : short
        {
            tpAbove,
            tpBelow,
            tpLeft,
            tpRight
        }

        #endregion

        #region Events
        
        /// <summary>
        /// Subscribers are held in a WeakMulticastDelegate created on the first add; a remove
        /// before any add does nothing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                {
                    m_propertyChanging = new WeakMulticastDelegate();
                }

                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                {
                    m_propertyChanging.Remove(value);
                }
            }
        }

        /// <summary>
        /// Same lazy creation as PropertyChanging; the constructor adds OnPropertyChanged here, so
        /// this list exists from construction on.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                {
                    m_propertyChanged = new WeakMulticastDelegate();
                }

                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                {
                    m_propertyChanged.Remove(value);
                }
            }
        }

        #endregion

        #region Public Fields

        public IImage Image
        {
            // Null once the image has been collected, because m_image holds only a weak reference.
            get { return (m_image.Target as IImage); }
            set
            {
                // Detaches from the old image first, so a replaced image no longer triggers
                // rebuilds of this bar.
                IImage image = Image;
                if (image != null)
                {
                    (image as IPropertyChangeEvents).PropertyChanged -= OnImagePropertyChanged;
                }

                m_image.Target = value;

                if (value != null)
                {
                    (value as IPropertyChangeEvents).PropertyChanged += OnImagePropertyChanged;
                    // Rebuilds at once for the new image; setting null leaves m_shapeSet holding
                    // the last result.
                    UpdateShapeSet(value);
                }
            }
        }

        /// <summary>
        /// Returns the same m_shapeSet instance for the object's lifetime; UpdateShapeSet refills
        /// it rather than replacing it, so callers may keep the reference.
        /// </summary>
        public IShapeSet ShapeSet
        {
            get { return m_shapeSet; }
        }

        public PlacementEnum Placement

        {
            get { return m_placement; }
            // Passes the property name, the backing field's name and both event lists to
            // PropertyChangeEventsHelper.Assign; every setter below follows this pattern, and
            // OnPropertyChanged rebuilds on PropertyChanged notifications carrying these names.
            set { PropertyChangeEventsHelper.Assign(this, "Placement", "m_placement", value, m_propertyChanging, m_propertyChanged); }
        }

        public bool BackgroundRectangleEnabled
        {
            get { return m_backgroundRectangleEnabled; }
            set { PropertyChangeEventsHelper.Assign(this, "BackgroundRectangleEnabled", "m_backgroundRectangleEnabled", value, m_propertyChanging, m_propertyChanged); }
        }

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

        public Rectangle BackgroundRectangle
        {
            get { return m_backgroundRectangle; }
            set { PropertyChangeEventsHelper.Assign(this, "BackgroundRectangle", "m_backgroundRectangle", value, m_propertyChanging, m_propertyChanged); }
        }

        public Point Position
        {
            get { return m_position; }
            set { PropertyChangeEventsHelper.Assign(this, "Position", "m_position", value, m_propertyChanging, m_propertyChanged); }
        }

        public LineStyleEnum LineStyle
        {
            get { return m_lineStyle; }
            set { PropertyChangeEventsHelper.Assign(this, "LineStyle", "m_lineStyle", value, m_propertyChanging, m_propertyChanged); }
        }

        public bool LineLengthAuto
        {
            get { return m_lineLengthAuto; }
            set { PropertyChangeEventsHelper.Assign(this, "LineLengthAuto", "m_lineLengthAuto", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Used only when LineLengthAuto is false and the value is non-zero; it is expressed in the
        /// unit chosen through UnitAuto or UnitSymbol.
        /// </summary>
        public double LineLength
        {
            get { return m_lineLength; }
            set { PropertyChangeEventsHelper.Assign(this, "LineLength", "m_lineLength", value, m_propertyChanging, m_propertyChanged); }
        }

        public double LineWidth
        {
            get { return m_lineWidth; }
            set { PropertyChangeEventsHelper.Assign(this, "LineWidth", "m_lineWidth", value, m_propertyChanging, m_propertyChanged); }
        }

        public Color LineColor
        {
            get { return m_lineColor; }
            set { PropertyChangeEventsHelper.Assign(this, "LineColor", "m_lineColor", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Percent of the image width in pixels that gives the shortest auto bar; on a
        /// 1200-pixel-wide image the default 10 gives 120 pixels.
        /// </summary>
        public int MinimumLineLengthToWidthRatio
        {
            get { return m_minimumLineLengthToWidthRatio; }
            set { PropertyChangeEventsHelper.Assign(this, "MinimumLineLengthToWidthRatio", "m_minimumLineLengthToWidthRatio", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Percent of the image width for the longest auto bar; the default 20 gives 240 pixels on
        /// a 1200-pixel-wide image.
        /// </summary>
        public int MaximumLineLengthToWidthRatio
        {
            get { return m_maximumLineLengthToWidthRatio; }
            set { PropertyChangeEventsHelper.Assign(this, "MaximumLineLengthToWidthRatio", "m_maximumLineLengthToWidthRatio", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// When true the unit is the resolution's Y-axis unit; when false UnitSymbol is looked up
        /// by GetUnit, which throws if the symbol is null or empty.
        /// </summary>
        public bool UnitAuto
        {
            get { return m_unitAuto; }
            set { PropertyChangeEventsHelper.Assign(this, "UnitAuto", "m_unitAuto", value, m_propertyChanging, m_propertyChanged); }
        }

        public string UnitSymbol
        {
            get { return m_unitSymbol; }
            set { PropertyChangeEventsHelper.Assign(this, "UnitSymbol", "m_unitSymbol", value, m_propertyChanging, m_propertyChanged); }
        }

        public TextPlacementEnum TextPlacement
        {
            get { return m_textPlacement; }
            set { PropertyChangeEventsHelper.Assign(this, "TextPlacement", "m_textPlacement", value, m_propertyChanging, m_propertyChanged); }
        }

        public bool TextAuto
        {
            get { return m_textAuto; }
            set { PropertyChangeEventsHelper.Assign(this, "TextAuto", "m_textAuto", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Used as the label only when TextAuto is false; otherwise the label is the bar length
        /// followed by the unit symbol.
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { PropertyChangeEventsHelper.Assign(this, "Text", "m_text", value, m_propertyChanging, m_propertyChanged); }
        }

        public Point TextPosition
        {
            get { return m_textPosition; }
            set { PropertyChangeEventsHelper.Assign(this, "TextPosition", "m_textPosition", value, m_propertyChanging, m_propertyChanged); }
        }

        public Font TextFont
        {
            get { return m_textFont; }
            set { PropertyChangeEventsHelper.Assign(this, "TextFont", "m_textFont", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Format string passed to double.ToString for the auto label; null or empty uses the
        /// default conversion.
        /// </summary>
        public string TextNumberFormat
        {
            get { return m_textNumberFormat; }
            set { PropertyChangeEventsHelper.Assign(this, "TextNumberFormat", "m_textNumberFormat", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Applied to the label by giving the Text shape its own StandardProperties with this value
        /// as its LineColor.
        /// </summary>
        public Color TextColor
        {
            get { return m_textColor; }
            set { PropertyChangeEventsHelper.Assign(this, "TextColor", "m_textColor", value, m_propertyChanging, m_propertyChanged); }
        }

        #endregion

        #region Private Fields

        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;

        /// <summary>
        /// A weak reference, so the bar does not keep its image alive, and Target can become null
        /// after the image is collected.
        /// </summary>
        private WeakReference m_image = new WeakReference(null);
        /// <summary>
        /// The only shape set exposed to callers. Each rebuild replaces its contents with the
        /// background rectangle at index 0 when enabled, then the line, then the text.
        /// </summary>
        private ShapeSet m_shapeSet = new ShapeSet();

        private PlacementEnum m_placement = PlacementEnum.pBottomRight;
        private bool m_backgroundRectangleEnabled = true;
        private Color m_backgroundRectangleColor = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
        private bool m_backgroundRectangleAuto = true;
        private Rectangle m_backgroundRectangle;
        private Point m_position;

        private LineStyleEnum m_lineStyle = LineStyleEnum.lsCaliper;
        private bool m_lineLengthAuto = true;
        private double m_lineLength;
        private double m_lineWidth = 1;
        private Color m_lineColor = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
        private int m_minimumLineLengthToWidthRatio = 10;
        private int m_maximumLineLengthToWidthRatio = 20;

        private bool m_unitAuto = true;
        private string m_unitSymbol;

        private TextPlacementEnum m_textPlacement = TextPlacementEnum.tpRight;
        private bool m_textAuto = true;
        private string m_text;
        private Point m_textPosition;
        private Font m_textFont = new Font("Microsoft Sans Serif", 8.25f);
        private string m_textNumberFormat;
        private Color m_textColor = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);

        #endregion

        #region Constructors

        /// <summary>
        /// Sets Image before subscribing OnPropertyChanged. The Image setter rebuilds directly for
        /// a non-null image and does not go through Assign.
        /// </summary>
        public CalibrationBar(IImage image)
        {
            Image = image;

            PropertyChanged += OnPropertyChanged;
        }

        public CalibrationBar() :
            this(null)
        {
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Rebuilds for any changed property except ShapeSet, and only while the image is still
        /// alive.
        /// </summary>
        private void OnPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName != "ShapeSet")
            {
                IImage image = m_image.Target as IImage;
                if (image != null)
                {
                    UpdateShapeSet(image);
                }
            }
        }

        /// <summary>
        /// Only resolution or size changes affect the bar's length, label and placement, so other
        /// image properties are ignored.
        /// </summary>
        private void OnImagePropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Resolution" || e.PropertyName == "Size")
            {
                UpdateShapeSet(m_image.Target as IImage);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Recomputes the whole overlay from the current settings and image. It chooses the bar
        /// length, formats the label, lays out line and text from the origin, wraps them in a
        /// background rectangle, moves the group into place and finally transfers the shapes into
        /// m_shapeSet.
        /// </summary>
        private void UpdateShapeSet(IImage image)
        {
            // m_shapeSet's DisableEvents is held at true for the whole block, which covers the
            // Clear and Add calls made on it at the end.
            using (PropertyRestore disableUpdate = new PropertyRestore(m_shapeSet, "DisableEvents", true))
            {
                // Layout happens in a separate set, so m_shapeSet is touched only once the result
                // is complete.
                ShapeSet shapeSet = new ShapeSet();

                shapeSet.StandardProperties.LineColor = LineColor;
                shapeSet.StandardProperties.LineWidth = new SizeF((float)LineWidth, (float)LineWidth);

                shapeSet.GraphicPropertiesCollection.
                    Find<ITextProperties>().Font = TextFont;

                if (LineStyle == LineStyleEnum.lsCaliper)
                {
                    IArrowProperties arrowProperties = shapeSet.GraphicPropertiesCollection.Find<IArrowProperties>();
                    arrowProperties.StartStyle = arrowProperties.EndStyle = ArrowStyleEnum.asCaliper;
                }

                // An image without a resolution gets one built from its size axes, so the
                // conversions below still have a resolution object to use.
                IResolution resolution = image.Resolution;
                if (resolution == null)
                {
                    resolution = new Resolution(image.Size.Axes);
                }

                IUnit unit = UnitAuto ? resolution.Unit[AxisEnum.Y] : GetUnit(UnitSymbol);

                double length = LineLength;
                // A LineLength of 0 is handled the same as LineLengthAuto.
                if (LineLengthAuto || length == 0)
                {
                    // Pixel bounds come from the image width, multiplied in long so the product
                    // cannot overflow int; a 1200-pixel-wide image with ratios 10 and 20 gives 120
                    // and 240.
                    int minLength = (int)(((long)image.Size.X * MinimumLineLengthToWidthRatio) / 100);
                    int maxLength = (int)(((long)image.Size.X * MaximumLineLengthToWidthRatio) / 100);

                    // The pixel bounds become lengths in the chosen unit through the Y-axis
                    // resolution; at 10 pixels per unit in the same unit, 120 and 240 pixels
                    // become 12 and 24.
                    double minResolution =  resolution.Unit[AxisEnum.Y].Convert(minLength / resolution.Value[AxisEnum.Y], unit);
                    double maxResolution = resolution.Unit[AxisEnum.Y].Convert(maxLength / resolution.Value[AxisEnum.Y], unit);

                    // Equal bounds leave no range to round within, so the bound itself is used.
                    if (minResolution == maxResolution)
                    {
                        length = minResolution;
                    }
                    else
                    {
                        // Decade of each bound: 12 and 24 both give 1, while 8 and 16 give 0 and
                        // 1.
                        int minPow10 = (int)Math.Floor(Math.Log10(minResolution));
                        int maxPow10 = (int)Math.Floor(Math.Log10(maxResolution));

                        // When the range crosses a power of ten, that power lies inside it and is
                        // used: the range 8 to 16 gives 10.
                        if (minPow10 < maxPow10)
                        {
                            length = Math.Pow(10, maxPow10);
                        }
                        else
                        {
                            // Pixel length of the decade's power of ten, rounded to nearest; when
                            // it equals minLength exactly, that power sits on the lower bound and
                            // is taken as is.
                            int pixelLength = (int)(unit.Convert(Math.Pow(10, minPow10), resolution.Unit[AxisEnum.Y]) * resolution.Value[AxisEnum.Y] + 0.5);

                            if (pixelLength == minLength)
                            {
                                length = Math.Pow(10, minPow10);
                            }
                            else
                            {
                                int pow = minPow10;

                                // Digits are tried outward from 5, so the first fitting value is
                                // the one nearest the middle of the decade: for the range 12 to
                                // 24, the values 50, 40, 60, 30 and 70 miss and 20 fits.
                                int[] digit = { 5, 4, 6, 3, 7, 2, 8, 1, 9 };

                                int digitFactor = 0;
                                double valueFactor = 0;

                                // When no digit fits at this power, the largest digit whose value
                                // falls below the minimum is added to valueFactor and the search
                                // drops one decade. For 12 to 18 no multiple of 10 fits, so 10 is
                                // kept, and the next pass tries 15 first, which fits.
                                length = -1;
                                while (length < 0)
                                {
                                    digitFactor = 0;
                                    for (int iDigit = 0; iDigit < digit.Length; iDigit += 1)
                                    {
                                        double result = valueFactor + Math.Pow(10, pow) * digit[iDigit];
                                        if (result >= minResolution && result <= maxResolution)
                                        {
                                            length = result;
                                            break;
                                        }
                                        else if (result < minResolution && digit[iDigit] > digitFactor)
                                        {
                                            digitFactor = digit[iDigit];
                                        }
                                    }
                                    valueFactor += Math.Pow(10, pow) * digitFactor;
                                    pow -= 1;
                                }
                            }
                        }
                    }
                }

                string text = Text;
                if (TextAuto)
                {
                    // With an empty TextNumberFormat, a length of 20 gives "20", then a space,
                    // then the unit's symbol.
                    text = string.Format("{0} {1}", (string.IsNullOrEmpty(TextNumberFormat) ? length.ToString() : length.ToString(TextNumberFormat)), unit.Symbol);
                }

                // Bar length converted back to pixels and rounded to nearest: 20 units at 10
                // pixels per unit gives 200.
                int width = (int)(unit.Convert(length, resolution.Unit[AxisEnum.Y]) * resolution.Value[AxisEnum.Y] + 0.5);

                // Line and text are added at the origin in this order, so indices 0 and 1 fetch
                // them back below.
                shapeSet.Add(new LineF(0, 0, width, 0));
                shapeSet.Add(new Text(text, 0, 0));

                LineF lineF = shapeSet[0] as LineF;
                Text textObject = shapeSet[1] as Text;

                GraphicPropertiesCollection graphicProperties = new GraphicPropertiesCollection();
                StandardProperties standardProperties = new StandardProperties();
                standardProperties.LineColor = TextColor;
                graphicProperties.Add(standardProperties);
                textObject.GraphicPropertiesCollection = graphicProperties;

                // Both bounds are measured while the shapes still sit at the origin, so the set's
                // width is that of the wider of bar and label.
                RectangleD textBoundging = textObject.BoundingBox;
                RectangleD shapeSetBoundging = shapeSet.DataBounds;

                // The margin is 10% of the bar width. charWidth is the average character width, used
                // as the gap between bar and text. height is 20% of the text height, used as the
                // vertical gap. An empty text gives a zero gap instead of a division by zero.
                int margin = (int)(width * 0.1);
                int charWidth = text.Length == 0 ? 0 : (int)(textBoundging.Width / text.Length);
                int height = (int)(textBoundging.Height * 0.2);
                // x and x1 centre the narrower of bar and label against the wider one; Math.Max
                // gives the wider one 0. A 200-pixel bar with a 60-pixel label gives x = 0 and x1
                // = 70.
                int x = Math.Max(0, (int)((shapeSetBoundging.Width - width) / 2.0));
                int x1 = Math.Max(0, (int)((shapeSetBoundging.Width - textBoundging.Width) / 2.0));
                switch (TextPlacement)
                {
                    case TextPlacementEnum.tpAbove:

                        // Label on top at the margin; the bar goes below it by the label height
                        // plus the 20% gap.
                        textObject.Move(new SizeD(margin + x1, margin));
                        lineF.Move(new SizeD(margin + x, margin + (int)textBoundging.Height + height));

                        break;
                    case TextPlacementEnum.tpBelow:

                        // Bar on top; the label starts below it by the line width plus the gap.
                        lineF.Move(new SizeD(margin + x, margin));
                        textObject.Move(new SizeD(margin + x1, margin + LineWidth + height));

                        break;
                    case TextPlacementEnum.tpLeft:

                        // Label at the margin; the bar starts one character width after the
                        // label's right edge, at half the label's height so it lines up with the
                        // text's middle.
                        textObject.Move(new SizeD(margin, margin));
                        lineF.Move(new SizeD((int)(textObject.X + textBoundging.Width + charWidth), margin + (int)(textBoundging.Height / 2.0)));

                        break;
                    case TextPlacementEnum.tpRight:

                        // Bar first, lowered to the label's mid-height; the label starts one
                        // character width past the bar's end point.
                        lineF.Move(new SizeD(margin, margin + (int)(textBoundging.Height / 2.0)));
                        textObject.Move(new SizeD(lineF.X2 + charWidth, margin));

                        break;
                }

                // Bounds after layout; the background extends margin pixels beyond them on every
                // side.
                shapeSetBoundging = shapeSet.DataBounds;

                int xMin = (int)shapeSetBoundging.Left - margin;
                int yMin = (int)shapeSetBoundging.Top - margin;
                // pAbove and pBelow make the background as wide as the image so the strip spans
                // the whole edge; the other placements fit it to the contents.
                int w = (Placement == PlacementEnum.pAbove || Placement == PlacementEnum.pBelow) ? (int)image.Size.X : (int)shapeSetBoundging.Width + 2 * margin;
                int h = (int)shapeSetBoundging.Height + 2 * margin;

                // Given as two corners. It is inserted at index 0, before line and text, and the
                // RemoveAt(0) below depends on that position.
                shapeSet.Insert(0, new Jaltevio.Geometry.TwoD.RectangleF(xMin, yMin, xMin + w, yMin + h));

                Jaltevio.Geometry.TwoD.RectangleF rectangleF = shapeSet[0] as Jaltevio.Geometry.TwoD.RectangleF;
                graphicProperties = new GraphicPropertiesCollection();
                standardProperties = new StandardProperties();
                graphicProperties.Add(standardProperties);
                standardProperties.LineStyle = Jaltevio.Drawing.LineStyleEnum.lsLine;
                standardProperties.FillStyle = FillStyleEnum.fsSolid;
                // Outline and fill share one colour, so the rectangle's border matches its
                // interior.
                standardProperties.LineColor = BackgroundRectangleColor;
                standardProperties.FillColor = BackgroundRectangleColor;
                rectangleF.GraphicPropertiesCollection = graphicProperties;

                // Bounds are taken again with the rectangle included, so placement lines up the
                // rectangle's edges, not the bar's, with the image.
                shapeSetBoundging = shapeSet.DataBounds;

                // Perform necessary transformation

                switch (Placement)
                {
                    case PlacementEnum.pAbove:
                        // A negative y of the overlay's height puts its bottom edge on the image's
                        // top edge.
                        MoveTo(shapeSet, new PointD(0, -shapeSetBoundging.Height));
                        break;
                    case PlacementEnum.pBelow:
                        // The overlay's top edge starts at the image's bottom edge.
                        MoveTo(shapeSet, new PointD(0, (int)image.Size.Y));
                        break;
                    case PlacementEnum.pTopLeft:
                        MoveTo(shapeSet, new PointD(0, 0));
                        break;
                    case PlacementEnum.pTopRight:
                        MoveTo(shapeSet, new PointD((int)image.Size.X - shapeSetBoundging.Width, 0));
                        break;
                    case PlacementEnum.pBottomLeft:
                        MoveTo(shapeSet, new PointD(0, (int)image.Size.Y - shapeSetBoundging.Height));
                        break;
                    case PlacementEnum.pBottomRight:
                        // The overlay's right and bottom edges meet the image's right and bottom
                        // edges.
                        MoveTo(shapeSet, new PointD((int)image.Size.X - shapeSetBoundging.Width, (int)image.Size.Y - shapeSetBoundging.Height));
                        break;
                    case PlacementEnum.pCustom:
                        MoveTo(shapeSet, new PointD(Position.X, Position.Y));
                        break;
                }

                // The background is dropped only after placement, so line and text keep the margin
                // offsets they had inside it even when it is not shown.
                if (!BackgroundRectangleEnabled)
                {
                    shapeSet.RemoveAt(0);
                }

                // m_shapeSet is cleared and styled the same way as the local set, because the
                // shapes are moved into the object callers already hold.
                m_shapeSet.Clear();
                m_shapeSet.StandardProperties.LineColor = LineColor;
                m_shapeSet.StandardProperties.LineWidth = new SizeF((float)LineWidth, (float)LineWidth);

                m_shapeSet.GraphicPropertiesCollection.
                    Find<ITextProperties>().Font = TextFont;

                if (LineStyle == LineStyleEnum.lsCaliper)
                {
                    IArrowProperties arrowProperties = m_shapeSet.GraphicPropertiesCollection.Find<IArrowProperties>();
                    arrowProperties.StartStyle = arrowProperties.EndStyle = ArrowStyleEnum.asCaliper;
                }
                else
                {
                    // The working set keeps the default arrow ends when no caliper is drawn.
                    IArrowProperties arrowProperties = m_shapeSet.GraphicPropertiesCollection.Find<IArrowProperties>();
                    IArrowProperties defaultArrowProperties = shapeSet.GraphicPropertiesCollection.Find<IArrowProperties>();
                    arrowProperties.StartStyle = defaultArrowProperties.StartStyle;
                    arrowProperties.EndStyle = defaultArrowProperties.EndStyle;
                }

                // Transfers the laid-out shapes in order, background first when present.
                foreach (IShape item in shapeSet)
                {
                    m_shapeSet.Add(item);
                }
            }
        }

        /// <summary>
        /// Resolves a unit by symbol from Globals.Units; a null or empty symbol throws with a
        /// localized message before the lookup.
        /// </summary>
        private IUnit GetUnit(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                throw new Exception(Library.LocalizedString("Unit is undefined"));
            }
            return Globals.Units[symbol];
        }

        /// <summary>
        /// Shifts every shape by one offset so that the set's top-left bound lands on location:
        /// bounds at (5, 5) moved to (100, 50) shift everything by (95, 45).
        /// </summary>
        private void MoveTo(ShapeSet shapeSet, PointD location)
        {
            RectangleD bounds = shapeSet.DataBounds;
            SizeD offset = new SizeD(location.X - bounds.Left, location.Y - bounds.Top);

            foreach (IShape shape in shapeSet)
            {
                shape.Move(offset);
            }
        }

        #endregion

        #region Public Methods
        
        public void ReadXml(XmlReader xmlReader)
        {           
        }

        public void WriteXml(XmlWriter xmlWriter)
        {
        }

        #endregion
    }
}
