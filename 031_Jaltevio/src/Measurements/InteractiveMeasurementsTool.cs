/*
 * Keeps measurements up to date for the single shape that is being drawn, transformed or selected
 * in a drawing tool, and copies the results into the object set behind the attribute being edited.
 * The current shape is mirrored into a private one-object ObjectSet. Its "Shape" attribute is what
 * the measurers or the ComputeMeasurements delegate work on: UpdateMeasurements fills that set,
 * and ValidateMeasurements copies each named result into the drawing tool's current attribute
 * under the same key. Which measurements run is driven by a
 * MeasurementSettingsCollectionDictionary, whose collections and settings are watched so that one
 * IMeasurementsDictionary per shape type stays in step with the selected settings. Drawing tool
 * events are only subscribed while Attribute is the tool's CurrentShapeSet, and the DrawingTool,
 * Attribute and selection handlers recompute that condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jaltevio.ObjectSets;
using Jaltevio.Geometry.TwoD;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System;

namespace Jaltevio.Measurements
{
    using Jaltevio.Drawing;
    using Jaltevio.Geometry;
    using IShape = Jaltevio.Geometry.TwoD.IShape;

    /// <summary>
    /// Interactive objects measurements tool
    /// </summary>
    public class InteractiveMeasurementsTool : Jaltevio.System.IPropertyChangeEvents
    {
        /// <summary>
        /// Delegate for computing measurements
        /// </summary>
        /// <param name="attribute"></param>
        public delegate void ComputeMeasurementsDelegate(Jaltevio.ObjectSets.IAttribute attribute);

        /// <summary>
        /// Computes the measurements.
        /// </summary>
        public ComputeMeasurementsDelegate ComputeMeasurements;

        #region private fields
        /// <summary>
        /// The tool whose drawing, move, resize, rotate and selection events decide which shape is
        /// current; its own PropertyChanged is watched so that a change of CurrentShapeSet
        /// re-evaluates HandleDTEvents.
        /// </summary>
        private IDrawingTool m_drawingTool = null;
        /// <summary>
        /// The shape set whose shapes are measured; drawing tool events are handled only while it
        /// is the drawing tool's CurrentShapeSet, and its Resolution is copied to the private Shape
        /// attribute.
        /// </summary>
        private IAttribute m_attribute = null;
        /// <summary>
        /// One WeakReference reused for the whole life of the instance; SetImage only changes its
        /// Target, and this same object is handed to every image measurer.
        /// </summary>
        private WeakReference m_image = new WeakReference(null);
        /// <summary>
        /// When true, property, move and resize events of the current shape trigger a recompute;
        /// the drawing tool's Drawn, Moved, Resized and Rotated events recompute either way.
        /// </summary>
        private bool m_onTheFlyComputation = true;

        /// <summary>
        /// Source of which measurements are selected per shape type; replaced as a whole through
        /// MeasurementSettingsDictionary.
        /// </summary>
        private MeasurementSettingsCollectionDictionary m_measurementSettingsDictionary;
        /// <summary>
        /// Indexed by (int)ShapeTypeEnum with length MeasurementSettings.ShapeCount. Each entry
        /// maps the type that MeasurementSettings.GetType returns for that shape type to the
        /// collection of measurements currently selected, and the settings event handlers below
        /// rebuild or edit it.
        /// </summary>
        private IMeasurementsDictionary[] m_measurementsDictionaries;
        /// <summary>
        /// Private object set that holds the current shape under m_key and nothing else; it is
        /// emptied whenever the shape is replaced.
        /// </summary>
        private ObjectSet m_currentObjectsOS;
        /// <summary>
        /// The "Shape" attribute of m_currentObjectsOS, passed to the measurers;
        /// ValidateMeasurements reads results back from attributes of this same object set, named
        /// after each measurement.
        /// </summary>
        private IAttribute m_currentObjectsAt;

        /// <summary>
        /// The shape being measured; its Moved, Resized and PropertyChanged events are subscribed
        /// only while it is held here.
        /// </summary>
        private IShape m_shape;
        /// <summary>
        /// Key of the current shape, used both in the private object set and in the drawing tool's
        /// shape set; a key of -1 is stored as 0.
        /// </summary>
        private Key m_key;

        /// <summary>
        /// Shared by all instances. It maps each supported concrete shape class to its
        /// ShapeTypeEnum slot and to the interface type under which that class's measurements are
        /// keyed; shapes of any class not listed are neither measured nor validated.
        /// </summary>
        internal static Jaltevio.System.Collections.Generic.Dictionary<Type, Jaltevio.System.Collections.Generic.Pair<ShapeTypeEnum, Type>> m_shapeTypeDictionary = new Jaltevio.System.Collections.Generic.Dictionary<Type, Jaltevio.System.Collections.Generic.Pair<ShapeTypeEnum, Type>>();

        /// <summary>
        /// Filled once, when the type is initialised, from the measurers registered in
        /// Globals.Measurers at that moment.
        /// </summary>
        private static MeasurerCollection m_imageMeasurers = new MeasurerCollection();
        /// <summary>
        /// Extended property name that marks a measurer as needing the image, and through which
        /// that measurer receives it.
        /// </summary>
        private static LIString m_imagePropertyName = new LIString("Property.Measurer.Image");
        #endregion

        #region constructors
        /// <summary>
        /// Runs once, before the type is first used, registering nine shape classes and picking out
        /// the image measurers.
        /// </summary>
        static InteractiveMeasurementsTool()
        {
            // Each entry pairs the ShapeTypeEnum that indexes m_measurementsDictionaries with the
            // interface type used as the key inside that dictionary; for example, LineF goes to
            // the stLine slot with key ILineF.
            m_shapeTypeDictionary.Add(typeof(BitmapShape), new Jaltevio.System.Collections.Generic.Pair<ShapeTypeEnum, Type>(ShapeTypeEnum.stBitmap, typeof(IBitmapShape)));
            m_shapeTypeDictionary.Add(typeof(PointF), new Jaltevio.System.Collections.Generic.Pair<ShapeTypeEnum, Type>(ShapeTypeEnum.stPoint, typeof(IPointF)));
            m_shapeTypeDictionary.Add(typeof(LineF), new Jaltevio.System.Collections.Generic.Pair<ShapeTypeEnum, Type>(ShapeTypeEnum.stLine, typeof(ILineF)));
            m_shapeTypeDictionary.Add(typeof(RectangleF), new Jaltevio.System.Collections.Generic.Pair<ShapeTypeEnum, Type>(ShapeTypeEnum.stRectangle, typeof(IRectangleF)));
            m_shapeTypeDictionary.Add(typeof(RotatedRectangleF), new Jaltevio.System.Collections.Generic.Pair<ShapeTypeEnum, Type>(ShapeTypeEnum.stRotatedRectangle, typeof(IRotatedRectangleF)));
            m_shapeTypeDictionary.Add(typeof(RotatedEllipseF), new Jaltevio.System.Collections.Generic.Pair<ShapeTypeEnum, Type>(ShapeTypeEnum.stRotatedEllipse, typeof(IRotatedEllipseF)));
            m_shapeTypeDictionary.Add(typeof(CircleF), new Jaltevio.System.Collections.Generic.Pair<ShapeTypeEnum, Type>(ShapeTypeEnum.seCircle, typeof(ICircleF)));
            m_shapeTypeDictionary.Add(typeof(PolygonF), new Jaltevio.System.Collections.Generic.Pair<ShapeTypeEnum, Type>(ShapeTypeEnum.stPolygon, typeof(IPolygonF)));
            m_shapeTypeDictionary.Add(typeof(ChainF), new Jaltevio.System.Collections.Generic.Pair<ShapeTypeEnum, Type>(ShapeTypeEnum.stChain, typeof(IChainF)));

            // A measurer counts as an image measurer when it already carries the image extended
            // property.
            foreach (IMeasurer measurer in Globals.Measurers)
            {
                if (ExtendedPropertiesHelper.Find(measurer, m_imagePropertyName) != null)
                    m_imageMeasurers.Add(measurer);
            }
        }
        
        /// <summary>
        /// Interactive measurements tool
        /// </summary>
        public InteractiveMeasurementsTool()
        {
            // The tool starts with its own settings dictionary, which is subscribed below just as
            // any later replacement would be.
            m_measurementSettingsDictionary = new MeasurementSettingsCollectionDictionary();

            // One measurements dictionary per shape type, so that (int)ShapeTypeEnum can index the
            // array directly.
            m_measurementsDictionaries = new IMeasurementsDictionary[MeasurementSettings.ShapeCount];

            for (int i = 0; i < m_measurementsDictionaries.Length; i++)
                m_measurementsDictionaries[i] = new MeasurementsDictionary();
            
            // The private object set gets a single IShape attribute named "Shape", which holds the
            // current shape.
            m_currentObjectsOS = new ObjectSet();
            m_currentObjectsAt = m_currentObjectsOS.Attributes.Add(typeof(IShape), "Shape");

            // Subscribes to the settings dictionary, every collection in it and every setting;
            // SetMeasurementSettingsDictionary undoes this for the old dictionary before swapping
            // it.
            HandleEvents(m_measurementSettingsDictionary, true);
        }
        #endregion

        /// <summary>
        /// Exposes the private Shape attribute that the measurers read from.
        /// </summary>
        internal IAttribute CurrentObjectsAttribute
        {
            get {return m_currentObjectsAt;}
        }

        #region IPropertyChangeEvents Members

        /// <summary>
        /// True while this instance is subscribed to the drawing tool's drawing, transform and
        /// selection events; only the HandleDTEvents setter changes it.
        /// </summary>
        private bool m_handleDTEvents = false;
        /// <summary>
        /// These three weak delegates are created by the first add; a remove does nothing before
        /// that, and UpdateMeasurements raises MeasurementsChanged only once its delegate exists.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;
        private WeakMulticastDelegate m_measurementsChanged;
        /// <summary>
        /// Raised just before the value of a property of the current instance is changed
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null) m_propertyChanging.Remove(value);
            }
        }
        /// <summary>
        /// Raised immediately after the value of a property of the current instance is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null) m_propertyChanged.Remove(value);
            }
        }
        /// <summary>
        /// Raised when measurements are changed.
        /// </summary>
        public event EventHandler MeasurementsChanged
        {
            add
            {
                if (m_measurementsChanged == null) m_measurementsChanged = new WeakMulticastDelegate();
                m_measurementsChanged.Add(value);
            }
            remove
            {
                if (m_measurementsChanged != null) m_measurementsChanged.Remove(value);
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// Drawing tool
        /// </summary>
        public IDrawingTool DrawingTool
        {
            get { return m_drawingTool; }
            set
            {
                // Goes through PropertyChangeEventsHelper.Assign with the name of the private
                // SetDrawingTool below and with both weak change delegates.
                PropertyChangeEventsHelper.Assign(this, "DrawingTool", "SetDrawingTool", value, m_propertyChanging, m_propertyChanged);
            }
        }
        /// <summary>
        /// Attribute
        /// </summary>
        public IAttribute Attribute
        {
            get { return m_attribute; }
            set
            {
                // Same pattern as DrawingTool, naming SetAttribute.
                PropertyChangeEventsHelper.Assign(this, "Attribute", "SetAttribute", value, m_propertyChanging, m_propertyChanged);
            }
        }
                
        /// <summary>
        /// Moves the PropertyChanged subscription from the old tool to the new one, then recomputes
        /// HandleDTEvents.
        /// </summary>
        private void SetDrawingTool(IDrawingTool value)
        {
            if (m_drawingTool != null)
            {
                (m_drawingTool as IPropertyChangeEvents).PropertyChanged -= OnDrawingToolPropertyChanged;
            }

            // This must run before the field is replaced. The HandleDTEvents setter unsubscribes
            // from whatever m_drawingTool holds, so running it later would detach from the new
            // tool and leave the old tool's handlers attached.
            HandleDTEvents = false;

            m_drawingTool = value;

            if (m_drawingTool != null)
            {
                (m_drawingTool as IPropertyChangeEvents).PropertyChanged += OnDrawingToolPropertyChanged;
            }

            // Drawing tool events are wanted only when both are set and the tool is currently
            // editing this instance's attribute; SetAttribute, OnDrawingToolPropertyChanged and
            // OnSelectionChanged repeat the same expression.
            HandleDTEvents = m_attribute != null && m_drawingTool != null && m_drawingTool.CurrentShapeSet == m_attribute;
        }

        /// <summary>
        /// Moves the Resolution watch to the new attribute, re-evaluates HandleDTEvents, drops the
        /// current shape and copies the resolution to the private Shape attribute.
        /// </summary>
        private void SetAttribute(IAttribute value)
        {
            if (m_attribute != null)
                (m_attribute as IPropertyChangeEvents).PropertyChanged -= OnAttributePropertyChanged;

            m_attribute = value;

            if (m_attribute != null)
                (m_attribute as IPropertyChangeEvents).PropertyChanged += OnAttributePropertyChanged;

            HandleDTEvents = m_attribute != null && m_drawingTool != null && m_drawingTool.CurrentShapeSet == m_attribute;
            
            // Clearing Shape detaches from the old shape, writes it back to the drawing tool's set
            // and empties the private object set, before any shape of the new attribute is picked
            // up.
            Shape = null;

            // Resolution is kept in step here, and afterwards by OnAttributePropertyChanged.
            if (m_attribute != null)
            {
                (m_currentObjectsAt as IShapeSet).Resolution = (m_attribute as IShapeSet).Resolution;
            }
        }
        
        /// <summary>
        /// Image object
        /// </summary>
        public Jaltevio.Images.IImage Image
        {
            // Returns null when no image was set and also once the image has been collected.
            get { return m_image.Target as Jaltevio.Images.IImage; }

            set
            {
                PropertyChangeEventsHelper.Assign(this, "Image", "SetImage", value, m_propertyChanging, m_propertyChanged);
            }
        }
        /// <summary>
        /// Holds the image only weakly and gives each image measurer the WeakReference object
        /// itself, so every measurer shares the Target set here.
        /// </summary>
        private void SetImage(Jaltevio.Images.IImage image)
        {
            m_image.Target = image;

            foreach (IMeasurer measurer in m_imageMeasurers)
            {
                ExtendedPropertiesHelper.Value[measurer, m_imagePropertyName] = m_image;
            }
        }

        /// <summary>
        /// Specifies if tool must do calculations of measurements on the fly
        /// </summary>
        public bool OnTheFlyComputation
        {
            get
            {
                return m_onTheFlyComputation;
            }
            set
            {
                // This property has no Set method, so Assign is given the backing field's name
                // instead. Turning it off stops recomputes on shape property, move and resize
                // events, but the drawing tool's Drawn, Moved, Resized and Rotated events still
                // measure and validate.
                PropertyChangeEventsHelper.Assign(this, "OnTheFlyComputation", "m_onTheFlyComputation", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Shape
        /// </summary>
        public IShape Shape
        {
            get { return m_shape; }
            // Private: the current shape changes only through SetAttribute, OnDrawingToolDrawing
            // and OnSelectionChanged.
            private set
            {
                PropertyChangeEventsHelper.Assign(this, "Shape", "SetShape", value, m_propertyChanging, m_propertyChanged);
            }
        }
        /// <summary>
        /// Detaches from the old shape and writes it back into the drawing tool's shape set, then
        /// attaches to the new shape, puts it in the private one-object set and measures it.
        /// </summary>
        private void SetShape(IShape value)
        {
            if (m_shape != null)
            {
                (m_shape as IShapeND).Moved -= OnShapeMoved;
                // Resized exists only when the shape implements ISizeableND, so both the subscribe
                // and the unsubscribe check for that interface.
                if (m_shape is Jaltevio.Geometry.ThreeD.ISizeableND) (m_shape as Jaltevio.Geometry.ThreeD.ISizeableND).Resized -= OnShapeResized;
                (m_shape as IPropertyChangeEvents).PropertyChanged -= OnShapePropertyChanged;

                Key key = (m_shape as IAttributeValue).Key;
                // The private set holds only the current shape, so it is emptied whenever that
                // shape changes.
                m_currentObjectsOS.Objects.Clear();
                // The old shape is stored back under its key only if the drawing tool's current
                // set is an attribute whose object set still contains that key, so an object
                // removed in the meantime is not re-added.
                if (m_drawingTool != null && m_drawingTool.CurrentShapeSet is IAttribute && (m_drawingTool.CurrentShapeSet as IAttribute).ObjectSet.Objects.ContainsKey(key))
                    (m_drawingTool.CurrentShapeSet as IAttribute)[key] = m_shape;
            }

            m_shape = value;

            if (m_shape != null)
            {
                (m_shape as IShapeND).Moved += OnShapeMoved;
                if (m_shape is Jaltevio.Geometry.ThreeD.ISizeableND) (m_shape as Jaltevio.Geometry.ThreeD.ISizeableND).Resized += OnShapeResized;
                (m_shape as IPropertyChangeEvents).PropertyChanged += OnShapePropertyChanged;

                // A key of -1 is mapped to 0 so that the shape still gets an entry in the private
                // set; for example, a shape reporting key -1 is stored under key 0, while any
                // other key is kept as it is.
                m_key = (m_shape as IAttributeValue).Key;
                if (m_key.Value == -1) m_key = new Key(0);
                m_currentObjectsOS.Objects.Add(m_key);
                // The same shape object is stored under m_key both in the private Shape attribute
                // and in the drawing tool's current attribute.
                m_currentObjectsAt[m_key] = m_shape;
                if (m_drawingTool.CurrentShapeSet is IAttribute)
                    (m_drawingTool.CurrentShapeSet as IAttribute)[m_key] = m_shape;

                // Measures straight away, whatever OnTheFlyComputation says.
                UpdateMeasurements();
            }
        }
        
        /// <summary>
        /// MeasurementSettingsDictionary used by the current intance
        /// </summary>
        public MeasurementSettingsCollectionDictionary MeasurementSettingsDictionary
        {
            get { return m_measurementSettingsDictionary; }
            set
            {
                PropertyChangeEventsHelper.Assign(this, "MeasurementSettingsDictionary", "SetMeasurementSettingsDictionary", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Adds new MeasurementsSettings item to the collection.
        /// </summary>
        /// <param name="shapeType">Shape type of the measurement settings</param>
        /// <param name="measurementName">Name of newly added measurement</param>
        /// <param name="displayMode">DisplayMode of measurement</param>
        /// <param name="displayStyle">DisplayStyle of measurement</param>
        /// <returns>Newly created MeasurementSettings object</returns>
        public MeasurementSettings Add(ShapeTypeEnum shapeType, LIString measurementName, MeasurementDisplayModeEnum displayMode, MeasurementDisplayStyleEnum displayStyle)
        {
            // Goes to whichever settings dictionary is current at the time of the call.
            return m_measurementSettingsDictionary.Add(shapeType, measurementName, displayMode, displayStyle);
        }
        /// <summary>
        /// Adds new MeasurementsSettings item to the collection.
        /// </summary>
        /// <param name="shapeType">Shape type of the measurement settings</param>
        /// <param name="measurementName">Name of newly added measurement</param>
        /// <param name="displayMode">DisplayMode of measurement</param>
        /// <param name="displayStyle">DisplayStyle of measurement</param>
        /// <returns>Newly created MeasurementSettings object</returns>
        public MeasurementSettings Add(ShapeTypeEnum shapeType, string measurementName, MeasurementDisplayModeEnum displayMode, MeasurementDisplayStyleEnum displayStyle)
        {
            return m_measurementSettingsDictionary.Add(shapeType, measurementName, displayMode, displayStyle);
        }
        /// <summary>
        /// Unsubscribes from the old settings, rebuilds every measurements dictionary from the
        /// selected settings of the new one and subscribes to it; a null value leaves every
        /// dictionary empty.
        /// </summary>
        private void SetMeasurementSettingsDictionary(MeasurementSettingsCollectionDictionary value)
        {
            HandleEvents(m_measurementSettingsDictionary, false);
            
            m_measurementSettingsDictionary = value;

            foreach (IMeasurementsDictionary measurementsDictionary in m_measurementsDictionaries)
            {
                measurementsDictionary.Clear();
            }

            if (m_measurementSettingsDictionary != null)
            {
                foreach (MeasurementSettingsCollection measurementSettingsCollection in value.Values)
                {
                    ShapeTypeEnum st = measurementSettingsCollection.ShapeType;
                    foreach (MeasurementSettings measurementSettings in measurementSettingsCollection)
                        if (measurementSettings.Selected)
                        {
                            // Within the slot for a shape type, measurements are keyed by the type
                            // that MeasurementSettings.GetType returns for that same shape type.
                            Type measurementsDictionaryKey = MeasurementSettings.GetType(st);
                            IMeasurementsDictionary measurementsDictionary = m_measurementsDictionaries[(int)st];
                            // A measurement already added from another collection of the same
                            // shape type is skipped, so that it is measured only once.
                            if (measurementsDictionary.ContainsKey(measurementsDictionaryKey) && measurementsDictionary[measurementsDictionaryKey].Contains(measurementSettings.Measurement))
                                continue;
                            measurementsDictionary.Add(MeasurementSettings.GetType(st), measurementSettings.Measurement);
                        }
                }
            }

            // HandleEvents ignores null, so a null dictionary just leaves the instance
            // unsubscribed.
            HandleEvents(value, true);
        }

        /// <summary>
        /// A whole settings collection has joined the dictionary: its selected measurements go into
        /// the slot for its shape type, and each of its settings and the collection itself are
        /// watched from now on.
        /// </summary>
        private void OnMSCDItemAdded(object sender, ICollectionEventArgs e)
        {
            MeasurementSettingsCollection measurementSettingsCollection = e.Item as MeasurementSettingsCollection;
            ShapeTypeEnum st = measurementSettingsCollection.ShapeType;
            foreach (MeasurementSettings measurementSettings in measurementSettingsCollection)
            {
                if (measurementSettings.Selected)
                {
                    m_measurementsDictionaries[(int)st].Add(MeasurementSettings.GetType(st), measurementSettings.Measurement);
                }
                measurementSettings.PropertyChanged += this.OnMeasurementSettingsPropertyChanged;
            }

            HandleEvents(measurementSettingsCollection, true);
        }
        /// <summary>
        /// Empties the whole slot for the removed collection's shape type, not only the
        /// measurements that collection contributed, then stops watching the collection and its
        /// settings.
        /// </summary>
        private void OnMSCDItemRemoved(object sender, ICollectionEventArgs e)
        {
            MeasurementSettingsCollection measurementSettingsCollection = e.Item as MeasurementSettingsCollection;

            ShapeTypeEnum st = measurementSettingsCollection.ShapeType;

            m_measurementsDictionaries[(int)st].Clear();

            foreach (MeasurementSettings measurementSettings in measurementSettingsCollection)
                measurementSettings.PropertyChanged -= OnMeasurementSettingsPropertyChanged;

            HandleEvents(measurementSettingsCollection, false);
        }
        /// <summary>
        /// Tied to Clearing, so the collections are still in the dictionary and can be walked to
        /// drop every subscription; every measurements slot is then emptied.
        /// </summary>
        private void OnMSCDClearing(object sender, ICollectionEventArgs e)
        {
            if (e.EventType == CollectionEventTypeEnum.cetClearing)
            {
                foreach (MeasurementSettingsCollection measurementSettingsCollection in m_measurementSettingsDictionary.Values)
                {
                    HandleEvents(measurementSettingsCollection, false);

                    foreach (MeasurementSettings measurementSettings in measurementSettingsCollection)
                        measurementSettings.PropertyChanged -= OnMeasurementSettingsPropertyChanged;
                }

                foreach (IMeasurementsDictionary measurementsDictionary in m_measurementsDictionaries)
                measurementsDictionary.Clear();
            }
        }
        /// <summary>
        /// Subscribed to the collection's ItemAdding event. The sender is the collection, and its
        /// ShapeType chooses the slot; the new setting's measurement is added if the setting is
        /// selected, and its Selected changes are watched from then on.
        /// </summary>
        private void OnMSCItemAdded(object sender, ICollectionEventArgs e)
        {
            MeasurementSettingsCollection measurementSettingsCollection = sender as MeasurementSettingsCollection;
            MeasurementSettings measurementSettings = e.Item as MeasurementSettings;

            ShapeTypeEnum st = measurementSettingsCollection.ShapeType;

            if (measurementSettings.Selected)
            {
                m_measurementsDictionaries[(int)st].Add(MeasurementSettings.GetType(st), measurementSettings.Measurement);
            }
            measurementSettings.PropertyChanged += OnMeasurementSettingsPropertyChanged;
        }
        /// <summary>
        /// Takes the shape type from the removed setting itself and removes its measurement from
        /// the matching collection only when the setting was selected, since only selected
        /// measurements were added.
        /// </summary>
        private void OnMSCItemRemoved(object sender, ICollectionEventArgs e)
        {
            MeasurementSettings measurementSettings = e.Item as MeasurementSettings;

            ShapeTypeEnum st = measurementSettings.ShapeType;

            if (measurementSettings.Selected)
            {
                m_measurementsDictionaries[(int)st][MeasurementSettings.GetType(st)].Remove(measurementSettings.Measurement);
            }

            measurementSettings.PropertyChanged -= OnMeasurementSettingsPropertyChanged;
        }
        /// <summary>
        /// Empties the slot for the cleared collection's shape type and unsubscribes from any
        /// settings the sender still enumerates.
        /// </summary>
        private void OnMSCCleared(object sender, ICollectionEventArgs e)
        {
            MeasurementSettingsCollection measurementSettingsCollection = sender as MeasurementSettingsCollection;
            ShapeTypeEnum st = measurementSettingsCollection.ShapeType;

            m_measurementsDictionaries[(int)st].Clear();

            foreach (MeasurementSettings measurementSettings in measurementSettingsCollection)
                measurementSettings.PropertyChanged -= OnMeasurementSettingsPropertyChanged;
        }
        /// <summary>
        /// Only Selected matters. Selecting adds the measurement to the slot for the setting's
        /// shape type; deselecting looks the entry up by the measurement's Name and removes what it
        /// finds.
        /// </summary>
        private void OnMeasurementSettingsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Selected")
            {
                MeasurementSettings measurementSettings = sender as MeasurementSettings;
                ShapeTypeEnum st = measurementSettings.ShapeType;

                if (measurementSettings.Selected)
                {
                    m_measurementsDictionaries[(int)st].Add(MeasurementSettings.GetType(st), measurementSettings.Measurement);
                }
                else
                {
                    IMeasurementCollection measurementCollection = m_measurementsDictionaries[(int)st][MeasurementSettings.GetType(st)];
                    measurementCollection.Remove(measurementCollection.Find(measurementSettings.Measurement.Name));
                }
            }
        }
        
        /// <summary>
        /// Keeps the private Shape attribute at the resolution of the measured attribute.
        /// </summary>
        private void OnAttributePropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Resolution")
            {
                (m_currentObjectsAt as IShapeSet).Resolution = (m_attribute as IShapeSet).Resolution;
            }
        }
        /// <summary>
        /// When the tool switches to another shape set, drawing-tool event handling is turned on or
        /// off.
        /// </summary>
        private void OnDrawingToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentShapeSet")
            {
                HandleDTEvents = m_attribute != null && m_drawingTool != null && m_drawingTool.CurrentShapeSet == m_attribute;
            }
        }
        /// <summary>
        /// While a shape is being drawn, it is taken to be the last item of the current shape set
        /// and becomes Shape.
        /// </summary>
        private void OnDrawingToolDrawing(object sender, EventArgs e)
        {
            IShapeSet shapeSet = m_drawingTool.CurrentShapeSet;

            Shape = shapeSet[shapeSet.Count - 1] as IShape;
        }
        /// <summary>
        /// At the end of a draw or a transform, results are recomputed first and then copied into
        /// the edited attribute; ValidateMeasurements reads what UpdateMeasurements has just
        /// produced, so this order is required.
        /// </summary>
        private void OnDrawingToolDrawn(object sender, EventArgs e)
        {
            UpdateMeasurements();
            ValidateMeasurements();
        }
        /// <summary>
        /// Same sequence as Drawn: measure, then copy the results into the edited attribute.
        /// </summary>
        private void OnDrawingToolMovedResizedOrRotated(object sender, EventArgs e)
        {
            UpdateMeasurements();
            ValidateMeasurements();
        }
        /// <summary>
        /// Re-checks the handling condition first. If handling has just turned off, the setter has
        /// already unsubscribed this handler, and the method returns without touching Shape.
        /// </summary>
        private void OnSelectionChanged(object sender, ICollectionEventArgs e)
        {
            HandleDTEvents = m_attribute != null && m_drawingTool != null && m_drawingTool.CurrentShapeSet == m_attribute;

            if (!m_handleDTEvents)
                return;

            // With multiple selection, only shapes belonging to the measured attribute are
            // considered; otherwise the whole selection is used. The last one in the resulting
            // list becomes Shape, or null when the list is empty.
            List<IShapeND> selected = m_drawingTool.MultipleSelectionEnabled ?
                m_drawingTool.Selection.Where(s => s.ShapeSet == m_attribute).ToList() :
                m_drawingTool.Selection.ToList();

            Shape = selected.Count == 0 ? null : selected[selected.Count - 1] as IShape;
        }
        /// <summary>
        /// EditingMode and GraphicPropertiesCollection changes are ignored; any other property
        /// change of the shape recomputes when on-the-fly computation is on, but nothing is copied
        /// to the attribute here.
        /// </summary>
        private void OnShapePropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (m_onTheFlyComputation)
            {
                if (e.PropertyName == "EditingMode")
                    return;

                if (e.PropertyName == "GraphicPropertiesCollection")
                    return;

                UpdateMeasurements();
            }
        }
        /// <summary>
        /// Move and resize events from the shape itself only recompute; copying into the attribute
        /// waits for the drawing tool's own events.
        /// </summary>
        private void OnShapeMoved(object sender, IMoveEventArgs e)
        {
            if (m_onTheFlyComputation)
                UpdateMeasurements();
        }
        private void OnShapeResized(object sender, IResizeEventArgs e)
        {
            if (m_onTheFlyComputation)
                UpdateMeasurements();
        }

        /// <summary>
        /// Specifies if the drawing tool events are handled
        /// </summary>
        public bool HandleDTEvents
        {
            // Write-only switch for the drawing tool subscriptions. Setting the value it already
            // has does nothing, which keeps handlers from being added twice; the callers in this
            // class pass true only when DrawingTool is non-null.
            set
            {
                if (value == m_handleDTEvents)
                    return;

                // Drawing, Drawn, Moved, Resized, Rotated and the three selection collection
                // events are removed and added as one set, always against the current
                // m_drawingTool.
                if (m_handleDTEvents)
                {
                    m_drawingTool.Drawing -= OnDrawingToolDrawing;
                    m_drawingTool.Drawn -= OnDrawingToolDrawn;
                    m_drawingTool.Moved -= OnDrawingToolMovedResizedOrRotated;
                    m_drawingTool.Resized -= OnDrawingToolMovedResizedOrRotated;
                    m_drawingTool.Rotated -= OnDrawingToolMovedResizedOrRotated;
                    (m_drawingTool.Selection as ICollectionEvents).ItemAdded -= OnSelectionChanged;
                    (m_drawingTool.Selection as ICollectionEvents).ItemRemoved -= OnSelectionChanged;
                    (m_drawingTool.Selection as ICollectionEvents).Cleared -= OnSelectionChanged;
                }

                m_handleDTEvents = value;

                if (m_handleDTEvents)
                {
                    m_drawingTool.Drawing += OnDrawingToolDrawing;
                    m_drawingTool.Drawn += OnDrawingToolDrawn;
                    m_drawingTool.Moved += OnDrawingToolMovedResizedOrRotated;
                    m_drawingTool.Resized += OnDrawingToolMovedResizedOrRotated;
                    m_drawingTool.Rotated += OnDrawingToolMovedResizedOrRotated;
                    (m_drawingTool.Selection as ICollectionEvents).ItemAdded += OnSelectionChanged;
                    (m_drawingTool.Selection as ICollectionEvents).ItemRemoved += OnSelectionChanged;
                    (m_drawingTool.Selection as ICollectionEvents).Cleared += OnSelectionChanged;
                }
            }
        }
        /// <summary>
        /// Subscribes or unsubscribes a settings dictionary, every collection in it and every
        /// setting's PropertyChanged. Unsubscribing runs in reverse order, with the inner items
        /// before the dictionary's own events, and null is ignored.
        /// </summary>
        private void HandleEvents(MeasurementSettingsCollectionDictionary value, bool handle)
        {
            if (value == null)
                return;

            if (handle)
            {
                (value as ICollectionEvents).ItemAdded += OnMSCDItemAdded;
                (value as ICollectionEvents).ItemRemoved += OnMSCDItemRemoved;
                (value as ICollectionEvents).Clearing += OnMSCDClearing;
                foreach (MeasurementSettingsCollection measurementSettingsCollection in value.Values)
                {
                    foreach (MeasurementSettings measurementSettings in measurementSettingsCollection)
                        measurementSettings.PropertyChanged += OnMeasurementSettingsPropertyChanged;

                    HandleEvents(measurementSettingsCollection, true);
                }
            }
            else
            {
                foreach (MeasurementSettingsCollection measurementSettingsCollection in value.Values)
                {
                    foreach (MeasurementSettings measurementSettings in measurementSettingsCollection)
                        measurementSettings.PropertyChanged -= OnMeasurementSettingsPropertyChanged;

                    HandleEvents(measurementSettingsCollection, false);
                }
                (value as ICollectionEvents).ItemAdded -= OnMSCDItemAdded;
                (value as ICollectionEvents).ItemRemoved -= OnMSCDItemRemoved;
                (value as ICollectionEvents).Clearing -= OnMSCDClearing;
            }
        }
        /// <summary>
        /// Per-collection subscription: ItemAdding goes to OnMSCItemAdded, ItemRemoved to
        /// OnMSCItemRemoved and Cleared to OnMSCCleared.
        /// </summary>
        private void HandleEvents(MeasurementSettingsCollection value, bool handle)
        {
            if (value == null)
                return;

            if (handle)
            {
                (value as ICollectionEvents).ItemAdding += OnMSCItemAdded;
                (value as ICollectionEvents).ItemRemoved += OnMSCItemRemoved;
                (value as ICollectionEvents).Cleared += OnMSCCleared;
            }
            else
            {
                (value as ICollectionEvents).ItemAdding -= OnMSCItemAdded;
                (value as ICollectionEvents).ItemRemoved -= OnMSCItemRemoved;
                (value as ICollectionEvents).Cleared -= OnMSCCleared;
            }
        }
        #endregion

        /// <summary>
        /// Measures the current shape into the private object set and then raises
        /// MeasurementsChanged; it returns early, with no event, when there is no shape or its
        /// class is not in m_shapeTypeDictionary.
        /// </summary>
        private void UpdateMeasurements()
        {
            if (Shape == null)
                return;

            if (!m_shapeTypeDictionary.ContainsKey(this.Shape.GetType()))
                return;

            // Globals.PrefixMeasurementAttributes is held at false while measuring and restored by
            // PropertyRestore on dispose; ValidateMeasurements later looks results up by the bare
            // measurement name.
            using (new PropertyRestore(typeof(Jaltevio.ObjectSets.Globals), "PrefixMeasurementAttributes", false))
            {
                // A ComputeMeasurements delegate fully replaces the built-in measurers and
                // receives the private Shape attribute; otherwise Globals.Measurers run the
                // measurements selected for this shape's type.
                if (ComputeMeasurements != null)
                {
                    ComputeMeasurements(m_currentObjectsAt);
                }
                else
                {
                    Globals.Measurers.Measure(m_currentObjectsAt, this.GetMeasurementsDictionary(this.Shape));
                }
            }

            if (m_measurementsChanged != null)
            {
                m_measurementsChanged.Invoke(this, global::System.EventArgs.Empty);
            }
        }
        /// <summary>
        /// Copies each selected measurement's result from the private set into the object set of
        /// the drawing tool's current attribute, under m_key. It needs a current shape of a
        /// registered class and an IAttribute as CurrentShapeSet.
        /// </summary>
        private void ValidateMeasurements()
        {
            if (Shape == null)
                return;

            if (!m_shapeTypeDictionary.ContainsKey(this.Shape.GetType()))
                return;

            if (!(m_drawingTool.CurrentShapeSet is IAttribute))
                return;

            IAttribute attribute = m_drawingTool.CurrentShapeSet as IAttribute;
            IMeasurementsDictionary measurementsDictionary = GetMeasurementsDictionary(this.Shape);
            // The interface type from m_shapeTypeDictionary is the key that
            // GetMeasurementsDictionary uses; for example, it is ICircleF for CircleF and
            // IRotatedRectangleF for RotatedRectangleF.
            Type type = m_shapeTypeDictionary[this.Shape.GetType()].Second;
            if (measurementsDictionary.ContainsKey(type))
            {
                foreach (IMeasurement measurement in measurementsDictionary[type])
                {
                    // A missing target attribute is created from the measurement's ValueType and
                    // Name, so the first validation adds one attribute per measurement.
                    IAttribute valueAttribute = attribute.ObjectSet.Attributes.ContainsKey(measurement.Name) ? 
                                                attribute.ObjectSet.Attributes[measurement.Name] :
                                                attribute.ObjectSet.Attributes.Add(measurement.ValueType, measurement.Name);
                    // When the private set has no attribute of that name, null is written, which
                    // overwrites any earlier value stored for this key.
                    valueAttribute[m_key] = m_currentObjectsOS.Attributes.ContainsKey(measurement.Name) ? m_currentObjectsOS.Attributes[measurement.Name][m_key] : null;
                }
            }            
        }
        /// <summary>
        /// Picks the measurements to run for a shape. Rotated rectangles and rotated ellipses get a
        /// fresh dictionary that reuses the collection held for IRectangleF in slot 1 or for
        /// IEllipseF in slot 2, re-keyed under IRotatedRectangleF or IRotatedEllipseF so that
        /// ValidateMeasurements finds it by the rotated interface. Any other class gets its own
        /// slot from m_shapeTypeDictionary, and both callers check membership in that map first.
        /// </summary>
        private IMeasurementsDictionary GetMeasurementsDictionary(IShape shape)
        {
            Type key = shape.GetType();

            IMeasurementsDictionary measurementsDictionary = null;

            if (key == typeof(RotatedRectangleF))
            {
                measurementsDictionary = new MeasurementsDictionary();
                measurementsDictionary[typeof(IRotatedRectangleF)] = m_measurementsDictionaries[1][typeof(IRectangleF)];
            }
            else if (key == typeof(RotatedEllipseF))
            {
                measurementsDictionary = new MeasurementsDictionary();
                measurementsDictionary[typeof(IRotatedEllipseF)] = m_measurementsDictionaries[2][typeof(IEllipseF)];
            }
            else
            {
                // For example, PolygonF maps to stPolygon, so slot (int)stPolygon is returned as
                // it is, the same instance the settings handlers edit.
                measurementsDictionary = m_measurementsDictionaries[(int)m_shapeTypeDictionary[key].First];
            }

            return measurementsDictionary;
        }
    }
}
