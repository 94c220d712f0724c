/*
 * Lets the user edit a spatial object attribute of the current image view as a binary image
 * painted with a brush tool. When the current view item changes, the activity flushes and detaches
 * from the previous window, then builds a blank binary image matching the new window's image or
 * device bounds, rasterizes the window's default automatic attribute into it and hides that
 * attribute while the tool shows the bitmap. Edits flow back into the attribute as clusters on
 * every thumbnail change, before attribute conversion commands run, and on detach. The first
 * unsaved edit with no attribute creates a new object set with a BITMAP attribute. Editing
 * settings and tool properties are mirrored both ways under a shared re-entrancy flag, and the
 * tool's undo stack is handed to the main form only while a binary image is attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.IO;
using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.Images.Utility;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Windows;
using Jaltevio.Library;
using Jaltevio.Measurements;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Bitmaps.Generation;
using Jaltevio.Images.Measurements;
using Jaltevio.Commands.Acquisition;
using Aphelion4.Controls;
using Aphelion4.Properties;
using Jaltevio.Preview;
using Image = Jaltevio.Images.Image;

namespace Aphelion4.Activities
{
    /// <summary>
    /// Activity that owns one binary editing tool and one drawing tool for the whole session and
    /// reattaches them to whichever window is current.
    /// </summary>
    public class Editing : Activity
    {
        private BinaryImageEditingToolbar m_bieToolbar = new BinaryImageEditingToolbar();
        /// <summary>
        /// Attribute whose content is currently loaded in the tool's binary image; it is kept
        /// hidden while edited and is null when nothing was found to edit or after a detach.
        /// </summary>
        private ISpatialAttribute m_editedAttribute = null;
        private ControlCollection m_topRightContextualViews = new ControlCollection();
        private ControlCollection m_bottomRightContextualViews = new ControlCollection();
        private QuickHelpView m_quickHelpView = new QuickHelpView(Resources.Editing_QuickHelp, "Editing");
        private BinaryImageEditingTool m_bieTool = new BinaryImageEditingTool();
        private DrawingTool m_drawingTool = new DrawingTool();
        /// <summary>
        /// Key used to read the current device configuration from a device's extended properties,
        /// so a device window's bitmap can get the calibrated resolution.
        /// </summary>
        private static readonly LIString m_currentConfigurationPropertyName = new LIString("Property.Device.CurrentConfiguration");
        /// <summary>
        /// While true, OnCurrentMultiImageViewItemDataChange returns at once; it is raised around
        /// the detach done when the edited attribute is removed, so data changes caused by that
        /// detach are not handled again.
        /// </summary>
        private bool m_skipMIVItemDataChange = false;
        /// <summary>
        /// Shared guard for the two property sync handlers, so a setting pushed to the tool (or the
        /// reverse) does not echo back into the handler that sent it.
        /// </summary>
        private bool m_skipPropertyChangedEvent = false;

        public Editing()
            : base(new LIString("Activity.Object Editing"), Resources.editing48, ActivityPrivilegeLevelEnum.aplBoth, true)
        {
            // Each call removes only the first toolbar item whose node full name matches; a name
            // that is not found is ignored.
            RemoveItem(m_bieToolbar, "Toolbar.BinaryImageEditingTool.Line Style");
            RemoveItem(m_bieToolbar, "Toolbar.BinaryImageEditingTool.Fill/Hatch Style");
            RemoveItem(m_bieToolbar, "Toolbar.BinaryImageEditingTool.Separator3");
            RemoveItem(m_bieToolbar, "Toolbar.BinaryImageEditingTool.Undo");
            RemoveItem(m_bieToolbar, "Toolbar.BinaryImageEditingTool.Redo");

            Toolbars.Add(m_bieToolbar);

            m_topRightContextualViews.Add(m_quickHelpView);
            Helper.SetHelp(new System.Windows.Forms.Control[] { m_quickHelpView }, "Documentation.ObjectEditing");

            m_bieToolbar.Add(m_bieTool.Commands);
            m_bieTool.Color = Color.Red;
            m_bieTool.DrawProperties.ShapeType = ShapeDrawingModeEnum.sdmFreehand;

            m_drawingTool.Drawn += new EventHandler(OnDrawingTool_Drawn);

            // ctFourMinusOneDiagonal selects the 4-neighbour graph and every other connectivity
            // setting selects the 8-neighbour graph; OnEditingSettingsPropertyChanged repeats the
            // same mapping.
            m_bieTool.ConnectivityGraph = (Application.Settings.Editing.Connectivity == ConnectivityEnum.ctFourMinusOneDiagonal) ? PredefinedNgbGraphEnum.cxNgb4 : PredefinedNgbGraphEnum.cxNgb8;
            m_bieTool.Opacity = Application.Settings.Editing.Opacity;
            m_bieTool.Color = Application.Settings.Editing.Color;

            // Settings drive the tool and tool changes write back to settings, giving a two-way
            // sync guarded by m_skipPropertyChangedEvent.
            Application.Settings.Editing.PropertyChanged += new PropertyChangedEventHandler(OnEditingSettingsPropertyChanged);
            m_bieTool.PropertyChanged += new PropertyChangedEventHandler(m_bieTool_PropertyChanged);
            // Commands added to or removed from the application are watched so attribute
            // conversion commands can flush pending edits before they run.
            Application.Commands.ItemAdded += new CollectionEventHandler(OnApplicationCommandsItemAdded);
            Application.Commands.ItemRemoved += new CollectionEventHandler(OnApplicationCommandsItemRemoved);
            Application.Add(new LIString("Aphelion4.CommandContainers.Editing"), m_bieTool);
        }

        private void OnApplicationCommandsItemAdded(object sender, ICollectionEventArgs e)
        {
            // Only commands added while this activity is active get the hook; commands added while
            // it is inactive are not hooked later.
            if (Active)
            {
                ICommand command = e.Item as ICommand;
                if (Application.Commands.AttributeConversionCommands.Contains(command))
                {
                    command.Executing += new ExecutionEventHandler(OnAttributeConversionCommandExecuting);
                    TraceManager.Trace("OnApplicationCommandsItemAdded: command name='" + command.Name + "'", 3, "BinaryEditing");
                }
            }
        }

        private void OnApplicationCommandsItemRemoved(object sender, ICollectionEventArgs e)
        {
            ICommand command = e.Item as ICommand;

            // Detaching a handler that was never attached is a no-op for C# events, so every
            // removed command can be unhooked without checking.
            command.Executing -= new ExecutionEventHandler(OnAttributeConversionCommandExecuting);

            TraceManager.Trace("OnApplicationCommandsItemRemoved: command name='" + command.Name + "'", 3, "BinaryEditing");
        }

        private void RemoveItem(Toolbar toolbar, String itemFullName)
        {
            // Linear scan by tag; items whose tag is not a command centre node are skipped.
            for (Int32 i = 0; i < toolbar.Items.Count; i++)
            {
                if (toolbar.Items[i].Tag is Jaltevio.Commands.CommandCenter.Node && (toolbar.Items[i].Tag as Jaltevio.Commands.CommandCenter.Node).FullName == itemFullName)
                {
                    toolbar.Items.RemoveAt(i);
                    return;
                }
            }
        }

        public override ControlCollection TopRightContextualViews
        {
            get
            {
                return m_topRightContextualViews;
            }
        }

        public override ControlCollection BottomRightContextualViews
        {
            get
            {
                return m_bottomRightContextualViews;
            }
        }

        public override System.Drawing.Icon Icon
        {
            get
            {
                return Resources.edit_picture;
            }
        }

        public override bool Active
        {
            set
            {
                // Deactivation only makes the edited attribute visible again; the binary image
                // stays attached to the tool and nothing is flushed here.
                base.Active = value;

                if (!value)
                {
                    if (m_editedAttribute != null)
                    {
                        (m_editedAttribute as IDrawable).StandardProperties.Visible = true;
                    }
                }
            }
        }

        protected override void OnCurrentMultiImageViewItemChanged(MultiImageView.Item previousItem, MultiImageView.Item newItem)
        {
            TraceManager.Trace(
                               String.Format("OnCurrentMultiImageViewItemChanged: previousItem='{0}', newItem='{1}",
                                             (previousItem != null) ? previousItem.Title : "",
                                             (newItem != null) ? newItem.Title : "")
                               , 3, "BinaryEditing");

            // Order matters: the previous window is flushed and detached first, then the undo
            // history is dropped, and only then is the new window attached.
            if (previousItem != null)
            {
                ValidateChangesAndDetachFromWindow(previousItem.ImageViewWindow);
            }
            // Undo actions refer to the previous binary image, so they are cleared and the main
            // form loses the stack until a new image exists.
            m_bieTool.UndoableActionStack.Clear();
            Application.MainForm.UndoableActionStack = null;

            if (newItem != null)
            {
                EditAttributeInWindow(Helper.GetDefaultAutomaticAttribute(newItem.ImageViewWindow), newItem.ImageViewWindow);
                // The main form gets the tool's undo stack only if EditAttributeInWindow could
                // build an image; for data that is neither an image nor a device it stays null.
                if (m_bieTool.BinaryImage != null)
                {
                    Application.MainForm.UndoableActionStack = m_bieTool.UndoableActionStack;
                }
            }
        }

        /// <summary>
        /// Pending strokes are pushed first into the binary image and then into the edited
        /// attribute, so a conversion command works on the current edits.
        /// </summary>
        private void OnAttributeConversionCommandExecuting(object sender, IExecutionEventArgs e)
        {
            if (m_bieTool != null)
            {
                m_bieTool.FlushToBinaryImage();
                FlushToolToEditedAttribute();
            }
        }

        /// <summary>
        /// Flushes edits into the edited attribute, shows it again, returns the tool to automatic
        /// mode and clears every tool reference, all with window updates suspended.
        /// </summary>
        private void ValidateChangesAndDetachFromWindow(IWindow window)
        {
            using (new PropertyRestore(window, "SuspendUpdate", true))
            {
                if (m_bieTool.BinaryImage != null)
                {
                    m_bieTool.FlushToBinaryImage();

                    if (m_editedAttribute != null)
                    {
                        FlushToolToEditedAttribute();
                        (m_editedAttribute as IDrawable).StandardProperties.Visible = true;
                    }
                }
                // Expert mode is dropped on detach so the next window starts in automatic mode,
                // where each drawn stroke marks the image unsaved.
                if (m_bieTool.EditingMode == BinaryImageEditingModeEnum.bemExpert)
                {
                    m_bieTool.EditingMode = BinaryImageEditingModeEnum.bemAutomatic;
                }
                if (m_bieTool.BinaryImage != null)
                {
                    (m_bieTool.BinaryImage as Image).PropertyChanged -= new PropertyChangedEventHandler(binaryImage_PropertyChanged);
                }
                // After these lines the tool has no image, window or drawing tool, and
                // m_editedAttribute is null; callers that still need the window must read it
                // before calling.
                m_bieTool.BinaryImage = null;
                m_bieTool.Window = null;
                m_bieTool.DrawingTool = null;
                m_editedAttribute = null;

                Object imageData = Helper.GetImageData(window);
                if (imageData != null)
                {
                    // The index in window data is reused on Viewables(), so this relies on both
                    // lists being in the same order; the mask is removed only when the viewer at
                    // that index is a multi-band viewer.
                    Int32 dataIndex = window.Data.IndexOf(imageData);
                    if (dataIndex > -1)
                    {
                        if ((window as IImageView).Viewables()[dataIndex] is MultiBandImageViewer)
                        {
                            ((window as IImageView).Viewables()[dataIndex] as MultiBandImageViewer).Mask = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a blank XY binary image matching the window's content and loads spatialAttribute
        /// into it; if no image can be built, the tool and m_editedAttribute are left as they were.
        /// </summary>
        private void EditAttributeInWindow(ISpatialAttribute spatialAttribute, IWindow currentWindow)
        {
            using (new PropertyRestore(currentWindow, "SuspendUpdate", true))
            {
                Object imageData = Helper.GetImageData(currentWindow);
                Image image = null;

                if (imageData is IImage)
                {
                    ICoordinates size = (imageData as IImage).Size;
                    // An image size is copied only when both X and Y are known, together with the
                    // source image's origin and resolution.
                    if (size.X.HasValue && size.Y.HasValue)
                    {
                        image = new Image(
                                            new Coordinates(size.X.Value, size.Y.Value),
                                            new UniformFormat(new StorageOrder("XY"))
                                         );
                        image.Origin = (imageData as IImage).Origin();
                        image.Resolution = (imageData as IImage).Resolution;
                    }
                }
                else if (imageData is IDevice)
                {
                    // Device bounds are doubles cast to long, so fractions are truncated: Left
                    // 10.7 and Width 640.9 give origin X 10 and width 640.
                    Jaltevio.Drawing.RectangleD bounds = (currentWindow as ISpatialDataView).DataBounds;

                    image = new Image(
                                        new Coordinates((long)bounds.Width, (long)bounds.Height),
                                        new UniformFormat(new StorageOrder("XY"))
                                     );
                    // Origin is set only for bounds not starting at 0,0; otherwise the new image
                    // keeps its own default origin.
                    if ((bounds.Left != 0.0) || (bounds.Top != 0.0))
                    {
                        image.Origin = new Coordinates((long)bounds.Left, (long)bounds.Top);
                    }

                    DeviceConfiguration config = ExtendedPropertiesHelper.Value[imageData, m_currentConfigurationPropertyName] as DeviceConfiguration;
                    if (config != null && config.ResolutionName != null)
                    {
                        // Resolution comes from the calibration settings by the configuration's
                        // resolution name, and only when a configuration with a name is found.
                        image.Resolution = ExtendedPropertiesHelper.Find<IResolution>(Application.Settings.Calibration.Resolutions, config.ResolutionName, true);
                    }
                }

                if (image != null)
                {
                    image.SetCategory(PredefinedImageCategoryEnum.icBinary);
                    // The image is cleared before the attribute is rasterized in, so a null
                    // attribute leaves an empty bitmap ready for new drawing.
                    Jaltevio.Images.Utility.Functions.Clear(image);
                    m_editedAttribute = spatialAttribute;

                    if (m_editedAttribute != null)
                    {
                        Jaltevio.ObjectSets.Utility.Functions.ToImage(m_editedAttribute, image, 1);
                        // StandardProperties may be missing, so a graphic properties collection is
                        // created if needed and a StandardProperties entry is added before hiding
                        // the attribute.
                        if ((m_editedAttribute as IDrawable).StandardProperties == null)
                        {
                            if ((m_editedAttribute as IDrawable).GraphicPropertiesCollection == null)
                            {
                                (m_editedAttribute as IDrawable).GraphicPropertiesCollection = new GraphicPropertiesCollection();
                            }
                            (m_editedAttribute as IDrawable).GraphicPropertiesCollection.Add(new StandardProperties());
                        }

                        (m_editedAttribute as IDrawable).StandardProperties.Visible = false;
                    }

                    // The drawing tool and window are given to the tool before the image it edits.
                    m_bieTool.DrawingTool = m_drawingTool;
                    m_bieTool.Window = currentWindow;
                    m_bieTool.BinaryImage = image;
                    // Marked saved right after attaching, so only a later change to unsaved
                    // triggers binaryImage_PropertyChanged.
                    image.Saved = true;

                    image.PropertyChanged += new PropertyChangedEventHandler(binaryImage_PropertyChanged);
                    image.ThumbnailsChanged += new PreviewsChangedEventHandler(binaryImage_ThumbnailsChanged);

                    // Shape sets of the drawing tool are kept out of the title bar and their
                    // points are drawn as plus symbols.
                    foreach (IShapeSet shapeSet in m_drawingTool.ShapeSets)
                    {
                        if (shapeSet is ShapeSet)
                        {
                            if (shapeSet is IExtendedPropertiesContainer)
                            {
                                (shapeSet).SetShowInTitleBar(false);
                            }
                            IPointProperties pointProperties = (shapeSet as ShapeSet).GraphicPropertiesCollection.Find<IPointProperties>();
                            if (pointProperties != null)
                            {
                                pointProperties.Symbol = PointSymbolEnum.psPlus;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the edited attribute's shapes as clusters of the binary image using the tool's
        /// connectivity graph; the image ROI is given null through PropertyRestore for the call.
        /// </summary>
        private void FlushToolToEditedAttribute()
        {
            if (m_editedAttribute != null)
            {
                using (new PropertyRestore(m_bieTool.BinaryImage as Image, "ROI", null))
                {
                    Jaltevio.ObjectSets.Bitmaps.Generation.Functions.Clusters(m_bieTool.BinaryImage, m_editedAttribute, m_bieTool.ConnectivityGraph);
                }
            }
        }

        /// <summary>
        /// Every thumbnail change of the binary image resyncs the attribute, so the object set
        /// follows the drawing as it happens.
        /// </summary>
        private void binaryImage_ThumbnailsChanged(object sender, IPreviewsChangedEventArgs e)
        {
            TraceManager.Trace(String.Format("binaryImage_ThumbnailsChanged: FlushEditedAttribute"), 3, "BinaryEditing");
            FlushToolToEditedAttribute();

        }

        /// <summary>
        /// Reacts only to Saved changing to false: an existing attribute marks its object set
        /// unsaved, otherwise a new object set is created to receive the drawing.
        /// </summary>
        private void binaryImage_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Saved")
            {
                TraceManager.Trace(String.Format("binaryImage_PropertyChanged: Saved={0}", (sender as Image).Saved), 3, "BinaryEditing");
                if (!(sender as Image).Saved)
                {
                    if (m_editedAttribute != null)
                    {
                        (m_editedAttribute.ObjectSet as ISaveable).Saved = false;
                    }
                    else
                    {
                        IWindow currentWindow = m_bieTool.Window;

                        ObjectSet objectSet = new ObjectSet();
                        // m_editedAttribute is set before the attribute is added to window data,
                        // so an insert notification for it finds an edited attribute and does not
                        // rebuild the image.
                        m_editedAttribute = objectSet.Attributes.Add(typeof(IBitmapShape), new LIString("BITMAP")) as ISpatialAttribute;

                        if ((m_editedAttribute as IDrawable).StandardProperties == null)
                        {
                            if ((m_editedAttribute as IDrawable).GraphicPropertiesCollection == null)
                            {
                                (m_editedAttribute as IDrawable).GraphicPropertiesCollection = new GraphicPropertiesCollection();
                            }
                            (m_editedAttribute as IDrawable).GraphicPropertiesCollection.Add(new StandardProperties());
                        }

                        (m_editedAttribute as IDrawable).StandardProperties.Visible = false;

                        // The new set becomes the window's automatic object set and its BITMAP
                        // attribute joins the window data, left unsaved.
                        Application.Project.SetAutomaticObjectSet(currentWindow, objectSet);
                        currentWindow.Data.Add(objectSet.Attributes["BITMAP"]);
                        objectSet.Saved = false;
                    }
                }
            }
        }

        protected override void OnCurrentMultiImageViewItemDataChange(Object sender, ICollectionEventArgs e)
        {
            if (m_skipMIVItemDataChange)
            {
                return;
            }

            base.OnCurrentMultiImageViewItemDataChange(sender, e);
            TraceManager.Trace(
                                String.Format("OnCurrentMultiImageViewItemDataChange: sender='{0}', EventType='{1}', Index={2}, Item='{3}",
                                                Application.MainForm.CurrentMultiImageViewItem.Title,
                                                e.EventType, e.Index, e.Item
                                            )
                               , 3, "BinaryEditing");

            // Only spatial attributes matter; inserts and removes are handled, other event types
            // fall through.
            if (!(e.Item is ISpatialAttribute))
            {
                return;
            }
            else if (e.EventType == CollectionEventTypeEnum.ceInsert)
            {
                // An insert is only considered for bitmap attributes while an image is attached,
                // and never for the drawing tool's own shape sets.
                if ((e.Item as ISpatialAttribute).DataType != typeof(IBitmapShape))
                {
                    return;
                }
                if (m_bieTool.BinaryImage == null)
                {
                    return;
                }
                if ((m_bieTool.DrawingTool != null) && (((IEnumerable<Object>)m_bieTool.DrawingTool.ShapeSets).Contains(e.Item)))
                {
                    return;
                }
                IWindow currentWindow = m_bieTool.Window;
                // The inserted attribute replaces the current image only when no attribute is
                // being edited and the image is empty, so existing strokes are never discarded.
                if (m_editedAttribute == null)
                {
                    // One-element buffer; a volume of 0.0 means no pixel is set, any other value
                    // keeps the current drawing.
                    Double[] volume = new Double[1];
                    if (m_bieTool.BinaryImage != null)
                    {
                        Jaltevio.Images.Measurements.Functions.Volume(m_bieTool.BinaryImage, out volume);
                    }
                    // The empty image is dropped and the tool detached before
                    // EditAttributeInWindow loads the inserted attribute into a fresh image in the
                    // same window.
                    if (volume[0] == 0.0)
                    {
                        ((m_bieTool.BinaryImage) as Image).PropertyChanged -= new PropertyChangedEventHandler(binaryImage_PropertyChanged);
                        m_bieTool.BinaryImage = null;
                        m_bieTool.Window = null;
                        m_bieTool.DrawingTool = null;

                        m_bieTool.UndoableActionStack.Clear();
                        Application.MainForm.UndoableActionStack = null;

                        EditAttributeInWindow(e.Item as ISpatialAttribute, currentWindow);

                        if (m_bieTool.BinaryImage != null)
                        {
                            Application.MainForm.UndoableActionStack = m_bieTool.UndoableActionStack;
                        }
                    }
                }
            }
            else if (e.EventType == CollectionEventTypeEnum.ceRemove)
            {
                // The window is captured before detaching because
                // ValidateChangesAndDetachFromWindow clears m_bieTool.Window; editing then moves
                // to the window's default automatic attribute.
                if (m_editedAttribute == e.Item)
                {
                    IWindow window = m_bieTool.Window;
                    using (new PropertyRestore(this, "m_skipMIVItemDataChange", true))
                    {
                        ValidateChangesAndDetachFromWindow(window);
                    }
                    m_bieTool.UndoableActionStack.Clear();
                    Application.MainForm.UndoableActionStack = null;

                    EditAttributeInWindow(Helper.GetDefaultAutomaticAttribute(window), window);

                    if (m_bieTool.BinaryImage != null)
                    {
                        Application.MainForm.UndoableActionStack = m_bieTool.UndoableActionStack;
                    }
                }
            }
        }

        /// <summary>
        /// In automatic mode each finished drawing marks the image unsaved, which creates or flags
        /// the object set via binaryImage_PropertyChanged; expert mode leaves Saved alone.
        /// </summary>
        private void OnDrawingTool_Drawn(object sender, EventArgs e)
        {
            if ((m_bieTool != null) && (m_bieTool.BinaryImage != null))
            {
                if (m_bieTool.EditingMode == BinaryImageEditingModeEnum.bemAutomatic)
                {
                    (m_bieTool.BinaryImage as Image).Saved = false;
                }
            }
        }

        /// <summary>
        /// Pushes connectivity, opacity and color settings into the tool; other setting names are
        /// ignored.
        /// </summary>
        private void OnEditingSettingsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (m_skipPropertyChangedEvent)
            {
                return;
            }

            using (new PropertyRestore(this, "m_skipPropertyChangedEvent", true))
            {
                if (e.PropertyName == "Connectivity")
                {
                    m_bieTool.ConnectivityGraph = (Application.Settings.Editing.Connectivity == ConnectivityEnum.ctFourMinusOneDiagonal) ? PredefinedNgbGraphEnum.cxNgb4 : PredefinedNgbGraphEnum.cxNgb8;
                }
                else if (e.PropertyName == "Opacity")
                {
                    m_bieTool.Opacity = Application.Settings.Editing.Opacity;
                }
                else if (e.PropertyName == "Color")
                {
                    m_bieTool.Color = Application.Settings.Editing.Color;
                }
            }
        }

        /// <summary>
        /// Writes the tool's opacity and color back to settings; connectivity is not written back
        /// from the tool.
        /// </summary>
        private void m_bieTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (m_skipPropertyChangedEvent)
            {
                return;
            }
            
            using (new PropertyRestore(this, "m_skipPropertyChangedEvent", true))
            {
                if (e.PropertyName == "Opacity")
                {
                    Application.Settings.Editing.Opacity = m_bieTool.Opacity;
                }
                else if (e.PropertyName == "Color")
                {
                    Application.Settings.Editing.Color = m_bieTool.Color;
                }
            }
        }
    }
}
