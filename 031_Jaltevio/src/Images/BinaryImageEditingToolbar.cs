/*
 * Holds the settings used when drawing or erasing on a binary image, and the layout of the toolbar
 * that edits them. OpenedShapeProperties carries a line style and width, and ClosedShapeProperties
 * adds a fill/hatch style. DrawEraseProperties owns one instance of each and subscribes to their
 * PropertyChanged events, re-raising each change as its own. It uses the current shape type to
 * decide which of the two sets applies. Every property setter hands
 * PropertyChangeEventsHelper.Assign the property name, the name of the member to update, the new
 * value and both event lists. BinaryImageEditingToolbar builds its buttons from a single
 * DefaultTemplate.
 */
using System.Collections.Generic;
using System.Drawing;

using static Jaltevio.Commands.CommandCenter;
using static Jaltevio.Commands.CommandCenter.Template;
using Jaltevio.Windows;
using Jaltevio.Properties;
using Jaltevio.Drawing;
using Jaltevio.Geometry.TwoD;
using Jaltevio.System;

namespace Jaltevio.Images
{
    #region DrawEraseProperties class

    /// <summary>
    /// The properties of the Draw tool.
    /// </summary>
    public class OpenedShapeProperties : IPropertyChangeEvents
    {
        /// <summary>
        /// Constructors write these fields directly, so building an instance raises no change
        /// events; only the property setters go through the helper.
        /// </summary>
        internal LineStyleEnum m_lineStyle;
        internal SizeF m_lineWidth;

        /// <summary>
        /// Stays null until the first handler subscribes. It is protected so ClosedShapeProperties
        /// can pass the same list to Assign for its own property, which means fill changes reach
        /// the same subscribers as line changes.
        /// </summary>
        protected WeakMulticastDelegate m_propertyChanging;
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The list is created lazily, so an instance with no subscribers allocates none.
                if(m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();

                m_propertyChanging.Add(value);
            }
            remove
            {
                // Removing a handler before any was added is silently ignored rather than creating
                // an empty list.
                if(m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }

        protected WeakMulticastDelegate m_propertyChanged;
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

        public LineStyleEnum LineStyle
        {
            get
            {
                return m_lineStyle;
            }
            set
            {
                // The third argument names the backing field m_lineStyle as a string, which the
                // compiler does not check, so it must be kept in step with the field name on any
                // rename.
                PropertyChangeEventsHelper.Assign(this, "LineStyle", "m_lineStyle", value, m_propertyChanging, m_propertyChanged);
            }
        }

        public SizeF LineWidth
        {
            get
            {
                return m_lineWidth;
            }
            set
            {
                // As with LineStyle, the string "m_lineWidth" must match the field name exactly.
                PropertyChangeEventsHelper.Assign(this, "LineWidth", "m_lineWidth", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Values are stored as given; no range check is made on the width here.
        /// </summary>
        public OpenedShapeProperties(LineStyleEnum lineStyle, SizeF lineWidth)
        {
            m_lineStyle = lineStyle;
            m_lineWidth = lineWidth;
        }

        public OpenedShapeProperties()
            : this(LineStyleEnum.lsSolid, new SizeF(1, 1))
        {
        }

        /// <summary>
        /// Copies values only, so the new instance starts with no subscribers; a null argument
        /// throws when its properties are read.
        /// </summary>
        public OpenedShapeProperties(OpenedShapeProperties openedShapeProperties)
            : this(openedShapeProperties.LineStyle, openedShapeProperties.LineWidth)
        {
        }
    }

    /// <summary>
    /// Extends the open-shape settings with a fill/hatch style, sharing the base class's event
    /// lists.
    /// </summary>
    public class ClosedShapeProperties : OpenedShapeProperties
    {
        private FillHatchStyleEnum m_fillHatchStyle;
        public FillHatchStyleEnum FillHatchStyle
        {
            get
            {
                return m_fillHatchStyle;
            }
            set
            {
                // "m_fillHatchStyle" must match the private field name declared just above.
                PropertyChangeEventsHelper.Assign(this, "FillHatchStyle", "m_fillHatchStyle", value, m_propertyChanging, m_propertyChanged);
            }
        }

        public ClosedShapeProperties(LineStyleEnum lineStyle, SizeF lineWidth, FillHatchStyleEnum fillHatchStyle)
            : base(lineStyle, lineWidth)
        {
            m_fillHatchStyle = fillHatchStyle;
        }

        /// <summary>
        /// Defaults to a solid outline and a solid fill; DrawEraseProperties does not use this
        /// constructor for its own default and passes a null line style instead.
        /// </summary>
        public ClosedShapeProperties()
            : this(LineStyleEnum.lsSolid, new SizeF(1, 1), FillHatchStyleEnum.fhsSolid)
        {
        }

        /// <summary>
        /// Copies all three values into a fresh instance with no subscribers; a null argument
        /// throws.
        /// </summary>
        public ClosedShapeProperties(ClosedShapeProperties closedShapeProperties)
            : this(closedShapeProperties.LineStyle, closedShapeProperties.LineWidth, closedShapeProperties.FillHatchStyle)
        {
        }
    }

    /// <summary>
    /// Combines the shape type with one open-shape and one closed-shape settings object and
    /// presents them to listeners as a single source of change events.
    /// </summary>
    public class DrawEraseProperties : IPropertyChangeEvents
    {
        protected WeakMulticastDelegate m_propertyChanging;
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

        protected WeakMulticastDelegate m_propertyChanged;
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
        /// The default mode, freehand polyline, is one of the open modes, so a fresh instance
        /// reports the open-shape settings as current.
        /// </summary>
        private ShapeDrawingModeEnum m_shapeType = ShapeDrawingModeEnum.sdmPolylineFreeHand;
        public ShapeDrawingModeEnum ShapeType
        {
            get
            {
                return m_shapeType;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, "ShapeType", "m_shapeType", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Replaced only through SetOpenedShapeProperties so that the event subscription moves with
        /// the reference.
        /// </summary>
        private OpenedShapeProperties m_openedShapeProperties = null;
        public OpenedShapeProperties OpenedShapeProperties
        {
            get
            {
                return m_openedShapeProperties;
            }
            set
            {
                // The member name passed here is the private method SetOpenedShapeProperties
                // rather than a field, so the old instance is unhooked and the new one hooked when
                // the value changes.
                PropertyChangeEventsHelper.Assign(this, "OpenedShapeProperties", "SetOpenedShapeProperties", value, m_propertyChanging, m_propertyChanged);
            }
        }

        private ClosedShapeProperties m_closedShapeProperties = null;
        public ClosedShapeProperties ClosedShapeProperties
        {
            get
            {
                return m_closedShapeProperties;
            }
            set
            {
                // Same as above, routed through SetClosedShapeProperties so the subscription
                // follows the new object.
                PropertyChangeEventsHelper.Assign(this, "ClosedShapeProperties", "SetClosedShapeProperties", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Chooses by shape type: sdmLine gives the open set; any mode outside the six open ones,
        /// such as a rectangle, gives the closed set, returned through its base type, so a caller
        /// needing the fill style must cast. It can be null if a null set was assigned.
        /// </summary>
        public OpenedShapeProperties CurrentShapeProperties
        {
            get
            {
                return (ShapeIsOpened ? m_openedShapeProperties : m_closedShapeProperties);
            }
        }

        public DrawEraseProperties()
        {
            // The private setters are used instead of plain field assignment so that both nested
            // objects are subscribed from the start, and no event is raised while constructing.
            SetOpenedShapeProperties(new OpenedShapeProperties(LineStyleEnum.lsSolid, new SizeF(1, 1)));
            // By default closed shapes get LineStyleEnum.lsNull with a solid fill, so a new closed
            // shape is filled with no outline, while open shapes default to a solid 1x1 line.
            SetClosedShapeProperties(new ClosedShapeProperties(LineStyleEnum.lsNull, new SizeF(1, 1), FillHatchStyleEnum.fhsSolid));
        }

        /// <summary>
        /// Stores copies of the given settings, so the caller's objects are neither shared nor
        /// listened to; null arguments throw in the copy constructors.
        /// </summary>
        public DrawEraseProperties(ShapeDrawingModeEnum shape, OpenedShapeProperties openedShapeProperties, ClosedShapeProperties closedShapeProperties)
        {
            m_shapeType = shape;
            SetOpenedShapeProperties(new OpenedShapeProperties(openedShapeProperties));
            SetClosedShapeProperties(new ClosedShapeProperties(closedShapeProperties));
        }

        /// <summary>
        /// Reads the other instance's private fields and deep-copies both nested objects; handlers
        /// attached to the source are not carried over.
        /// </summary>
        public DrawEraseProperties(DrawEraseProperties editingToolProperties)
        {
            m_shapeType = editingToolProperties.m_shapeType;
            SetOpenedShapeProperties(new OpenedShapeProperties(editingToolProperties.m_openedShapeProperties));
            SetClosedShapeProperties(new ClosedShapeProperties(editingToolProperties.m_closedShapeProperties));
        }

        #region Private members

        /// <summary>
        /// Exactly six modes count as open: freehand polyline, line, polyline, text, assisted
        /// polyline and point. Every other value is treated as closed.
        /// </summary>
        private bool ShapeIsOpened
        {
            get
            {
                return ((m_shapeType == ShapeDrawingModeEnum.sdmPolylineFreeHand)
                     || (m_shapeType == ShapeDrawingModeEnum.sdmLine)
                     || (m_shapeType == ShapeDrawingModeEnum.sdmPolyline )
                     || (m_shapeType == ShapeDrawingModeEnum.sdmText )
                     || (m_shapeType == ShapeDrawingModeEnum.sdmAssistedPolyline)
                     || (m_shapeType == ShapeDrawingModeEnum.sdmPoint));
            }
        }

        /// <summary>
        /// The old instance is unhooked before the reference is replaced, so a discarded object no
        /// longer forwards its changes here. A null value is accepted and leaves nothing
        /// subscribed.
        /// </summary>
        private void SetOpenedShapeProperties(OpenedShapeProperties value)
        {
            if(m_openedShapeProperties != null)
            {
                m_openedShapeProperties.PropertyChanged -= OnOpenedShapePropertiesPropertyChanged;
            }

            m_openedShapeProperties = value;

            if(m_openedShapeProperties != null)
            {
                m_openedShapeProperties.PropertyChanged += OnOpenedShapePropertiesPropertyChanged;
            }
        }

        /// <summary>
        /// Mirrors SetOpenedShapeProperties for the closed-shape settings, with the same
        /// unhook-then-hook order.
        /// </summary>
        private void SetClosedShapeProperties(ClosedShapeProperties value)
        {
            if(m_closedShapeProperties != null)
            {
                m_closedShapeProperties.PropertyChanged -= OnClosedShapePropertiesPropertyChanged;
            }

            m_closedShapeProperties = value;

            if(m_closedShapeProperties != null)
            {
                m_closedShapeProperties.PropertyChanged += OnClosedShapePropertiesPropertyChanged;
            }
        }

        /// <summary>
        /// Re-raises a nested change as this object's PropertyChanged, with this object as sender
        /// and the nested property name and previous value unchanged. Only changed events are
        /// forwarded; nested PropertyChanging is never subscribed.
        /// </summary>
        private void OnOpenedShapePropertiesPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, e.PropertyName, e.PreviousValue);
        }

        /// <summary>
        /// Identical to the open-shape handler, so a listener receiving "LineStyle" or "LineWidth"
        /// cannot tell from the name alone which of the two sets changed.
        /// </summary>
        private void OnClosedShapePropertiesPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, e.PropertyName, e.PreviousValue);
        }

        #endregion
    }

    #endregion
    #region BinaryImageEditingToolbar class

    /// <summary>
    /// Its title comes from the localized key "Toolbar.BinaryImageEditingTool", and it is filled
    /// from a single template.
    /// </summary>
    public class BinaryImageEditingToolbar : Toolbar
    {
        public BinaryImageEditingToolbar()
            : base(new LIString("Toolbar.BinaryImageEditingTool"))
        {
            // Without this template the toolbar would have no items.
            Add(new DefaultTemplate());
        }
        
        #region DefaultTemplate class

        /// <summary>
        /// Lists the toolbar items in display order. Items named "-" are separators, and dotted
        /// names such as "Shape.Line" share a prefix with a parent item whose icon matches one of
        /// its children, for instance the freehand polyline icon for "Shape". "Line Style.Null" is
        /// the only item given no icon.
        /// </summary>
        public class DefaultTemplate:
            ToolbarTemplate
        {
            public DefaultTemplate()
                : base(
                    new LIString("Toolbar.BinaryImageEditingTool"), 
                    new Template.Item[] {
                            new Template.Item("Select", Resources.Select),
                            new Template.Item("Draw", Resources.Pencil),
                            new Template.Item("Erase", Resources.Eraser),
                            new Template.Item("Fill", Resources.Fill),

                            new Template.Item("Separator1", "-"),

                            new Template.Item("Shape", Resources.Shape_FreehandPolyline),
                            new Template.Item("Shape.Freehand Polyline", Resources.Shape_FreehandPolyline),
                            new Template.Item("Shape.Assisted Polyline", Resources.Shape_AssistedPolyline_16),
                            new Template.Item("Shape.Line", Resources.Shape_Line),
                            new Template.Item("Shape.Polyline", Resources.Shape_Polyline),
                            new Template.Item("Shape.Point", Resources.point_1px),
                            new Template.Item("Shape.Separator1", "-"),
                            new Template.Item("Shape.Freehand Polygon", Resources.Shape_FreehandPolygon),
                            new Template.Item("Shape.Assisted Polygon", Resources.Shape_AssistedPolygon_16),
                            new Template.Item("Shape.Easy Polygon From Circle", Resources.Shape_EasyPolygonFromCircle_16),
                            new Template.Item("Shape.Easy Polygon From Rectangle", Resources.Shape_EasyPolygonFromRectangle_16),
                            new Template.Item("Shape.Rectangle", Resources.Shape_Rectangle),
                            new Template.Item("Shape.Ellipse", Resources.Shape_Ellipse),
                            new Template.Item("Shape.Polygon", Resources.Shape_Polygon),
                            new Template.Item("Shape.Circle3Points", Resources.Shape_Circle3Points),
                            new Template.Item("Shape.CircleBoundingBox", Resources.Shape_CircleBoundingBox),
                            new Template.Item("Shape.CircleDiameter", Resources.Shape_CircleDiameter),
                            new Template.Item("Shape.CircleRadius", Resources.Shape_CircleRadius),
                            new Template.Item("Shape.Separator2", "-"),
                            new Template.Item("Shape.Text", Resources.Shape_Text),

                            new Template.Item("Line Style", Resources.LineStyleSolid),
                            new Template.Item("Line Style.Solid", Resources.LineStyleSolid),
                            new Template.Item("Line Style.Dash", Resources.LineStyleDash),
                            new Template.Item("Line Style.Dot", Resources.LineStyleDot),
                            new Template.Item("Line Style.Dash Dot", Resources.LineStyleDashDot),
                            new Template.Item("Line Style.Dash Dot Dot", Resources.LineStyleDashDotDot),
                            new Template.Item("Line Style.Null"),

                            new Template.Item("Line Width", Resources.LineWidth1px),
                            new Template.Item("Line Width.1 pixel", Resources.LineWidth1px),
                            new Template.Item("Line Width.2 pixels", Resources.LineWidth2px),
                            new Template.Item("Line Width.3 pixels", Resources.LineWidth3px),
                            new Template.Item("Line Width.5 pixels", Resources.LineWidth5px),
                            new Template.Item("Line Width.9 pixels", Resources.LineWidth9px),
                            LineWidthCustomItem(),

                            new Template.Item("Fill/Hatch Style", Resources.FillHatchStyleSolid),
                            new Template.Item("Fill/Hatch Style.Null", Resources.FillHatchStyleNull),
                            new Template.Item("Fill/Hatch Style.Solid", Resources.FillHatchStyleSolid),
                            new Template.Item("Fill/Hatch Style.Horizontal Hatch", Resources.FillHatchStyleHorizontalHatch),
                            new Template.Item("Fill/Hatch Style.Vertical Hatch", Resources.FillHatchStyleVerticalHatch),
                            new Template.Item("Fill/Hatch Style.Forward Diagonal Hatch", Resources.FillHatchStyleForwardDiagonalHatch),
                            new Template.Item("Fill/Hatch Style.Backward Diagonal Hatch", Resources.FillHatchStyleBackwardDiagonalHatch),
                            new Template.Item("Fill/Hatch Style.Cross Hatch", Resources.FillHatchStyleCrossHatch),
                            new Template.Item("Fill/Hatch Style.Diagonal Cross Hatch", Resources.FillHatchStyleDiagonalCrossHatch),

                            new Template.Item("Separator2", "-"),
                            new Template.Item("Delete Selection", Resources.Selection_Delete),
                            new Template.Item("Invert Selection", Resources.Selection_Invert),

                            new Template.Item("Separator3", "-"),
                            new Template.Item("Undo", Resources.Undo),
                            new Template.Item("Redo", Resources.Redo),

                            new Template.Item("Separator4", "-"),
                            new Template.Item("Color", Resources.ChooseColor),
                            new Template.Item("Opacity", Resources.transparency_16),
                            OpacityCustomItem(),
                    })
            {
            }

            /// <summary>
            /// Builds the integer text box for a custom line width, limited to 1 through 100 in
            /// steps of 1, matching the listed 1, 2, 3, 5 and 9 pixel presets at the low end.
            /// </summary>
            private static Template.TextBoxItem LineWidthCustomItem()
            {
                TextBoxItem item = new TextBoxItem("Line Width.Custom", 15);
                item.IsInteger = true;

                item.Minimum = 1;
                item.Maximum = 100;
                item.Increment = 1;

                return item;
            }

            /// <summary>
            /// Builds the integer opacity control, ranging from 0 to 100 in steps of 1 and shown
            /// with a slider as well as the text box.
            /// </summary>
            private static Template.TextBoxItem OpacityCustomItem()
            {
                TextBoxItem item = new TextBoxItem("Opacity.Custom", 40);
                item.IsInteger = true;

                item.Minimum = 0;
                item.Maximum = 100;
                item.Increment = 1;

                item.UseSlider = true;

                return item;
            }
        }

        #endregion
    }

    #endregion
}
