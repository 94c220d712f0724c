using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.Images;
using Jaltevio.Images.Utility;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Drawing;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Utility;
using Jaltevio.ObjectSets.Bitmaps;
using Jaltevio.ObjectSets.Bitmaps.Generation;
using static Jaltevio.Library;

using Aphelion4.Controls;
using Aphelion4.Properties;

namespace Aphelion4.Activities
{
    /// <summary>
    /// Represents the object editing activity.
    /// </summary>
    public class Editing : Activity
    {
        #region ' Constructor '

        /// <summary>
        /// Initializes a new instance of the <see cref="Editing"/> class. 
        /// </summary>
        public Editing()
            : base(new Jaltevio.System.LIString("Activity.Object Editing"), Resources.editing48, ActivityPrivilegeLevelEnum.aplBoth, true)
        {
            #region ' Reorganize Binary Image Editing Toolbar '
            RemoveItem(m_bieToolbar, "Toolbar.BinaryImageEditingTool.Line Style");
            RemoveItem(m_bieToolbar, "Toolbar.BinaryImageEditingTool.Fill/Hatch Style");
            RemoveItem(m_bieToolbar, "Toolbar.BinaryImageEditingTool.Separator3");
            RemoveItem(m_bieToolbar, "Toolbar.BinaryImageEditingTool.Undo");
            RemoveItem(m_bieToolbar, "Toolbar.BinaryImageEditingTool.Redo");
            this.Toolbars.Add(m_bieToolbar);
            #endregion

            #region ' Other controls '
            m_topRightContextualViews.Add(m_quickHelpView);
            Helper.SetHelp(new Control[] { m_quickHelpView }, "Documentation.ObjectEditing");
            #endregion

            #region ' Configure tools '
            m_bieToolbar.Add(m_bieTool.Commands);

            // This color is replaced by the settings color a few lines below.
            m_bieTool.Color = System.Drawing.Color.Red;
            m_bieTool.DrawProperties.ShapeType = ShapeDrawingModeEnum.sdmPolylineFreeHand;

            m_drawingTool.Drawn += new EventHandler(OnDrawingTool_Drawn);

            // Settings hold a ConnectivityEnum, but the tool takes a neighbourhood graph. Any
            // value other than Eight maps to Four.
            m_bieTool.ConnectivityGraph = (Application.Settings.Editing.Connectivity == Jaltevio.Geometry.TwoD.ConnectivityEnum.cnEightAdjacency ? PredefinedNgbGraphEnum.Square8 : PredefinedNgbGraphEnum.Square4);
            m_bieTool.Opacity = Application.Settings.Editing.Opacity;
            m_bieTool.Color = Application.Settings.Editing.Color;
            // Settings and tool are linked in both directions. m_skipPropertyChangedEvent stops an
            // update in one direction from echoing back through the other handler.
            Application.Settings.Editing.PropertyChanged += new PropertyChangedEventHandler(OnEditingSettingsPropertyChanged);
            m_bieTool.PropertyChanged += new PropertyChangedEventHandler(m_bieTool_PropertyChanged);
            #endregion
            Application.Commands.ItemAdded +=
                new Jaltevio.System.Collections.CollectionEventHandler(OnApplicationCommandsItemAdded);
            Application.Commands.ItemRemoved +=
                new Jaltevio.System.Collections.CollectionEventHandler(OnApplicationCommandsItemRemoved);

            // The tool is registered under this container name, so its commands are exposed in the
            // application's command set.
            Application.Add(new LIString("Aphelion4.CommandContainers.Editing"), m_bieTool);
        }

        /// <summary>
        /// Called when the application commands collection has a new item added.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The Jaltevio.System.Collections.ICollectionEventArgs instance containing the event data.</param>
        private void OnApplicationCommandsItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Conversion commands added while the activity is inactive get no hook. Removal below
            // always unhooks, and removing a handler that was never added does nothing.
            if (Active)
            {
                Jaltevio.Commands.ICommand command = e.Item as Jaltevio.Commands.ICommand;
                if (Application.Commands.AttributeConversionCommands.Contains(command))
                {
                    command.Executing += new Jaltevio.Commands.ExecutionEventHandler(OnAttributeConversionCommandExecuting);
                    TraceManager.Trace(string.Format("OnApplicationCommandsItemAdded: command name='{0}'", command.Name), TraceLevel.DETAIL, "BinaryEditing");
                }
            }
        }

        /// <summary>
        /// Called when the application commands collection has an item removed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The Jaltevio.System.Collections.ICollectionEventArgs instance containing the event data.</param>
        private void OnApplicationCommandsItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            Jaltevio.Commands.ICommand command = e.Item as Jaltevio.Commands.ICommand;
            command.Executing -= new Jaltevio.Commands.ExecutionEventHandler(OnAttributeConversionCommandExecuting);
            TraceManager.Trace(string.Format("OnApplicationCommandsItemRemoved: command name='{0}'", command.Name), TraceLevel.DETAIL, "BinaryEditing");
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="toolbar">The toolbar.</param>
        /// <param name="itemFullName">The item's full name.</param>
        private void RemoveItem(Toolbar toolbar, string itemFullName)
        {
            // Only the first item with a matching full name is removed. The loop stops right after
            // RemoveAt, so the shifted indices are never used.
            for (int i = 0; i < toolbar.Items.Count; i++)
            {
                if (toolbar.Items[i].Tag is Jaltevio.Commands.CommandCenter.Node)
                {
                    if ((toolbar.Items[i].Tag as Jaltevio.Commands.CommandCenter.Node).FullName == itemFullName)
                    {
                        toolbar.Items.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        #endregion

        #region ' Public members '

        /// <summary>
        /// Gets the controls to be placed in the top-right contextual area.
        /// </summary>
        /// <remarks>
        /// This methods adds a quick help view to the new activity's top-right contextual view.
        /// </remarks>
        public override Jaltevio.Windows.ControlCollection TopRightContextualViews
        {
            get
            {
                return m_topRightContextualViews;
            }
        }

        /// <summary>
        /// Gets the controls to be placed in the bottom-right contextual area.
        /// </summary>
        public override Jaltevio.Windows.ControlCollection BottomRightContextualViews
        {
            get
            {
                return m_bottomRightContextualViews;
            }
        }

        /// <summary>
        /// Gets the new activity Image.
        /// </summary>
        public override System.Drawing.Icon Icon
        {
            get
            {
                return Resources.edit_picture;
            }
        }

        /// <summary>
        /// This non-public method is called when the selection in the MultiImageView control changes.
        /// </summary>
        /// <param name="previousItem">The previous item.</param>
        /// <param name="newItem">The new item.</param>
        protected override void OnCurrentMultiImageViewItemChanged(Jaltevio.Images.MultiImageView.Item previousItem, Jaltevio.Images.MultiImageView.Item newItem)
        {
            TraceManager.Trace(string.Format("OnCurrentMultiImageViewItemChanged: previousItem='{0}', newItem='{1}",
                (previousItem != null ? previousItem.Title : ""), (newItem != null ? newItem.Title : "")), TraceLevel.DETAIL, "BinaryEditing");

            if (previousItem != null)
            {
                ValidateChangesAndDetachFromWindow(previousItem.ImageViewWindow);
            }

            // Undo history belongs to one mask. It is cleared on every image switch, and it is
            // offered to the main form only when a new mask was actually created.
            m_bieTool.UndoableActionStack.Clear();
            Application.MainForm.UndoableActionStack = null;

            if (newItem != null)
            {
                EditAttributeInWindow(Helper.GetDefaultAutomaticAttribute(newItem.ImageViewWindow), newItem.ImageViewWindow);
                if (m_bieTool.BinaryImage != null)
                    Application.MainForm.UndoableActionStack = m_bieTool.UndoableActionStack;
            }
        }

        /// <summary>
        /// This non-public method is called when an attribute conversion command is executing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The execution event args.</param>
        private void OnAttributeConversionCommandExecuting(object sender, Jaltevio.Commands.IExecutionEventArgs e)
        {
            // The attribute conversion commands remove the object being edited from the ObjectSet and they 
            // setup the new attributes to replace them.  When this happens the draw tool will be out of sync.
            // Therefore this catches the attribute conversion command requests and tries to "preserver" the
            // objects being edited by corrected the draw tool before the conversion command is processed/
            if (m_bieTool != null)
            {
                // The tool's strokes are flushed into the image, and the image into the attribute,
                // in that order, so that the conversion works on the latest edits.
                m_bieTool.FlushToBinaryImage();
                FlushToolToEditedAttribute();
            }
        }

        #endregion

        #region ' Private members '

        /// <summary>
        /// Validates the changes and detaches the binary image from the specified window.
        /// </summary>
        /// <param name="window">The window.</param>
        private void ValidateChangesAndDetachFromWindow(IWindow window)
        {
            // Suspending window updates makes the flush, unhook and mask reset below appear as one
            // change; PropertyRestore puts the previous SuspendUpdate value back when the block
            // exits, even on an exception.
            using (new PropertyRestore(window, "SuspendUpdate", true))
            {
                if (m_bieTool.BinaryImage != null)
                {
                    // Pending tool strokes must reach the binary image before it is detached, or
                    // the last edits are dropped and never reach the object set.
                    m_bieTool.FlushToBinaryImage();
                    if (m_editedAttribute != null)
                    {
                        FlushToolToEditedAttribute();
                        (m_editedAttribute as IDrawable).StandardProperties.Visible = true;
                    }
                }
                // Select mode is left before the image is removed, so the tool is back in
                // drawing mode when the next image is attached.
                if (m_bieTool.EditingMode == BinaryImageEditingModeEnum.biemSelect)
                    m_bieTool.EditingMode = BinaryImageEditingModeEnum.biemDraw;
                if (m_bieTool.BinaryImage != null)
                    (m_bieTool.BinaryImage as Image).PropertyChanged -= new PropertyChangedEventHandler(binaryImage_PropertyChanged);

                // The image is cleared from the tool before the window and drawing tool, and the
                // PropertyChanged handler is removed just above, so no Saved notification from
                // this image reaches the activity once it is detached.
                m_bieTool.BinaryImage = null;
                m_bieTool.Window = null;
                m_bieTool.DrawingTool = null;
                m_editedAttribute = null;

                // The viewer that shows the image data sits at the same index in Viewables() as
                // the data in window.Data, so the data's index is used to find it and remove the
                // mask overlay.
                object oldImageData = Helper.GetImageData(window);
                if (oldImageData != null)
                {
                    int i = window.Data.IndexOf(oldImageData);
                    if (i > -1 && (window as IImageView).Viewables()[i] is MultiBandImageViewer)
                        ((window as IImageView).Viewables()[i] as MultiBandImageViewer).Mask = null;
                }
            }
        }

        /// <summary>
        /// Edits the specified attribute in the specified window.
        /// </summary>
        /// <param name="spatialAttribute">The spatial attribute.</param>
        /// <param name="currentWindow">The current window.</param>
        private void EditAttributeInWindow(ISpatialAttribute spatialAttribute, IWindow currentWindow)
        {
            // The mask is sized from the current window's data. A still image gives its own size,
            // origin and resolution. A live device gives the view's data bounds, cast to whole
            // pixels, so 640.7 x 480.2 becomes 640 x 480.
            using (new PropertyRestore(currentWindow, "SuspendUpdate", true))
            {
                #region ' Create binary image '
                object data = Helper.GetImageData(currentWindow);
                Image binaryImage = null;
                if (data is IImage)
                {
                    Jaltevio.Geometry.ICoordinates size = (data as IImage).Size;
                    // An image whose X or Y size has no value gets no mask. binaryImage then stays
                    // null and nothing below is attached.
                    if (size.X.HasValue && size.Y.HasValue)
                    {
                        binaryImage = new Image(
                            new Jaltevio.Geometry.Coordinates(size.X.Value, size.Y.Value),
                            new UniformFormat(new StorageOrder("XY")));
                        binaryImage.Origin = (data as IImage).Origin();
                        binaryImage.Resolution = (data as IImage).Resolution;
                    }
                }
                else if (data is IDevice)
                {
                    Jaltevio.Drawing.RectangleD bounds = (currentWindow as ISpatialDataView).DataBounds;
                    binaryImage = new Image(
                        new Jaltevio.Geometry.Coordinates((long)bounds.Width, (long)bounds.Height),
                        new UniformFormat(new StorageOrder("XY")));
                    // The origin is set only when the bounds do not start at zero, so a device
                    // view at the origin keeps the image's default origin.
                    if (bounds.Left != 0.0 || bounds.Top != 0.0)
                        binaryImage.Origin = new Jaltevio.Geometry.Coordinates((long)bounds.Left, (long)bounds.Top);
                    DeviceConfiguration conf = ExtendedPropertiesHelper.Value[data, m_currentConfigurationPropertyName] as DeviceConfiguration;
                    if (conf != null && conf.ResolutionName != null)
                    {
                        // Resolution comes from the device's current configuration, matched by
                        // name in the calibration settings. With no configuration or no resolution
                        // name, the mask keeps its default resolution.
                        binaryImage.Resolution = ExtendedPropertiesHelper.Find(Application.Settings.Calibration.Resolutions, conf.ResolutionName, true);
                    }
                }
                #endregion

                if (binaryImage != null)
                {
                    binaryImage.SetCategory(PredefinedImageCategoryEnum.picBinary);
                    // The mask must start empty before the attribute is drawn into it. Pixels
                    // written with value 1 then show exactly the objects being edited.
                    binaryImage.Clear();

                    m_editedAttribute = spatialAttribute;
                    // A null attribute still gives an attached, empty mask. Drawing on it later
                    // creates a new object set in binaryImage_PropertyChanged.
                    if (m_editedAttribute != null)
                    {
                        (m_editedAttribute as IAttribute).ToImage(binaryImage, 1);
                        // The attribute may not have standard properties yet. They are created
                        // here so its visibility can be set on the next line.
                        if ((m_editedAttribute as IDrawable).StandardProperties == null)
                        {
                            if ((m_editedAttribute as IDrawable).GraphicPropertiesCollection == null)
                                (m_editedAttribute as IDrawable).GraphicPropertiesCollection = new GraphicPropertiesCollection();
                            (m_editedAttribute as IDrawable).GraphicPropertiesCollection.Add(new StandardProperties());
                        }
                        (m_editedAttribute as IDrawable).StandardProperties.Visible = false;
                    }

                    // The drawing tool and window are given to the tool before the image, so
                    // everything the tool needs is in place when it receives the image.
                    m_bieTool.DrawingTool = m_drawingTool;
                    m_bieTool.Window = currentWindow;
                    m_bieTool.BinaryImage = binaryImage;
                    // Saved is set to true after loading the attribute, so that loading does not
                    // count as a user edit. The Saved handler is attached only on the next line,
                    // so this assignment does not trigger it.
                    binaryImage.Saved = true;

                    binaryImage.PropertyChanged += new PropertyChangedEventHandler(binaryImage_PropertyChanged);
                    binaryImage.ThumbnailsChanged += new Jaltevio.Preview.PreviewsChangedEventHandler(binaryImage_ThumbnailsChanged);

                    foreach (IShapeSet ss in m_drawingTool.ShapeSets)
                    {
                        if (ss is ShapeSet)
                        {
                            if(ss is IExtendedPropertiesContainer) (ss as IExtendedPropertiesContainer).SetShowInTitleBar(false);
                            IPointProperties pp = (ss as ShapeSet).GraphicPropertiesCollection.Find<IPointProperties>();
                            if (pp != null)
                                pp.Symbol = PointSymbolEnum.psDiamond;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flushes the drawing tool contents to the edited attribute.
        /// </summary>
        private void FlushToolToEditedAttribute()
        {
            if (m_editedAttribute != null)
            {
                // ROI is cleared for the conversion, and the previous ROI is put back afterwards.
                // This lets Clusters see the whole mask rather than just the region of interest.
                using (new PropertyRestore(m_bieTool.BinaryImage as Image, "ROI", null))
                {
                    // The attribute's objects are rebuilt from the connected regions of the mask,
                    // using the tool's current 4- or 8-connectivity, so one stroke that touches
                    // two blobs merges them.
                    Jaltevio.ObjectSets.Bitmaps.Generation.Functions.Clusters(
                        m_bieTool.BinaryImage, 
                        m_editedAttribute as IAttribute,
                        m_bieTool.ConnectivityGraph);
                }
            }
        }
        #endregion


        #region ' Methods for monitoring changes in the edited images and in the window '

        /// <summary>
        /// Called when [binary image preview changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The Jaltevio.Preview.IPreviewsChangedEventArgs instance containing the event data.</param>
        void binaryImage_ThumbnailsChanged(object sender, Jaltevio.Preview.IPreviewsChangedEventArgs e)
        {
            TraceManager.Trace(string.Format("binaryImage_ThumbnailsChanged: FlushEditedAttribute"), TraceLevel.DETAIL, "BinaryEditing");
            // Every thumbnail change pushes the mask back into the attribute, so the object set
            // follows each stroke.
            FlushToolToEditedAttribute();
        }

        /// <summary>
        /// Called when [binary image property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The Jaltevio.System.IPropertyChangedEventArgs instance containing the event data.</param>
        void binaryImage_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Saved")
            {
                TraceManager.Trace(string.Format("binaryImage_PropertyChanged: Saved={0}", (sender as Image).Saved), TraceLevel.DETAIL, "BinaryEditing");
                // Only the change to unsaved matters here. Setting Saved back to true, as
                // attaching does, is ignored.
                if (!(sender as Image).Saved)
                {
                    if (m_editedAttribute != null)
                        ((m_editedAttribute as IAttribute).ObjectSet as Jaltevio.IO.ISaveable).Saved = false;
                    else
                    {
                        // User has added binary information to the image data by selecting control
                        // points...  we need to add the attribute to the set so that it can eventually
                        // be reconverted into displayable binary.
                        IWindow window = m_bieTool.Window;
                        // No attribute was being edited, so the first edit creates a new object
                        // set with a BITMAP attribute. That object set is then set as the window's
                        // automatic object set and added to the window data, so later flushes have
                        // a target.
                        ObjectSet os = new ObjectSet();
                        m_editedAttribute = os.Attributes.Add(typeof(IBitmapShape), new LIString("BITMAP")) as ISpatialAttribute;
                        if ((m_editedAttribute as IDrawable).StandardProperties == null)
                        {
                            if ((m_editedAttribute as IDrawable).GraphicPropertiesCollection == null)
                                (m_editedAttribute as IDrawable).GraphicPropertiesCollection = new GraphicPropertiesCollection();
                            (m_editedAttribute as IDrawable).GraphicPropertiesCollection.Add(new StandardProperties());
                        }
                        (m_editedAttribute as IDrawable).StandardProperties.Visible = false;

                        Application.Project.SetAutomaticObjectSet(window, os);
                        (window.Data as System.Collections.Generic.ICollection<object>).Add(os.Attributes["BITMAP"]);
                        // The new set is marked unsaved, so the edit that created it counts as a
                        // change that needs saving.
                        os.Saved = false;
                    }
                }
            }
        }

        #region ' Monitoring changes in window contents '

        /// <summary>
        /// This non-public method is called when the sequence of drawing instructions in the ImageViewWindow 
        /// being edited.  Typically this means that the image has been modified.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The Jaltevio.System.Collections.ICollectionEventArgs instance containing the event data.</param>
        protected override void OnCurrentMultiImageViewItemDataChange(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Don't respond to data change events during initial synchronization with image data
            // (or whenever  window's data is temporarily replaced).
            if (m_skipMIVItemDataChange)
                return;

            // The base handler runs only after the skip flag check, so suppressed changes are
            // hidden from the base as well.
            base.OnCurrentMultiImageViewItemDataChange(sender, e);

            TraceManager.Trace(string.Format("OnCurrentMultiImageViewItemDataChange: sender='{0}', EventType='{1}', Index={2}, Item='{3}",
                Application.MainForm.CurrentMultiImageViewItem.Title, e.EventType, e.Index, e.Item), TraceLevel.DETAIL, "BinaryEditing");
            #region ' ISpatialAttribute '
            if (e.Item is ISpatialAttribute)
            {
                // Added item
                if (e.EventType == Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemAdded)
                {
                    // We only support bitmap data at the moment (rather than smooth or jagged)
                    if ((e.Item as ISpatialAttribute).DataType != typeof(IBitmapShape))
                        return;
                    // If there is no binary image, then a drawing operation has just added data to an attribute
                    // that the user wishes to edit.  Otherwise, the user is adding information to an auto
                    // generated binary image that will bew deleted later without saving it to the dataset. 
                    // Note that this means the data is no longer synced.
                    if (m_bieTool.BinaryImage == null)
                        return;
                    // Next, we don't want to react when we inject information into the draw tool
                    if (m_bieTool.DrawingTool != null && m_bieTool.DrawingTool.ShapeSets.Contains(e.Item))
                        return;

                    IWindow window = m_bieTool.Window;
                    if (m_editedAttribute == null)
                    {
                        // If the image is clear, then ignore it (it's probably just the structure of the attribute
                        // being set up).
                        double[] volume = new double[1];
                        // volume starts as a single zero, so a missing mask counts as clear.
                        if (m_bieTool.BinaryImage != null)
                            Jaltevio.Images.Measurements.Functions.Volume(m_bieTool.BinaryImage, ref volume);
                        // The added attribute is only adopted when the mask is still empty.
                        // Editing restarts on the new attribute, so no drawn pixels are lost.
                        if (volume[0] == 0.0)
                        {
                            (m_bieTool.BinaryImage as Image).PropertyChanged -= new PropertyChangedEventHandler(binaryImage_PropertyChanged);
                            m_bieTool.BinaryImage = null;
                            m_bieTool.Window = null;
                            m_bieTool.DrawingTool = null;
                            m_bieTool.UndoableActionStack.Clear();
                            Application.MainForm.UndoableActionStack = null;

                            EditAttributeInWindow(e.Item as ISpatialAttribute, window);
                            if (m_bieTool.BinaryImage != null)
                                Application.MainForm.UndoableActionStack = m_bieTool.UndoableActionStack;
                        }
                    }
                }
                // Deleted object
                else if (e.EventType == Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemRemoved)
                {
                    // Only removal of the attribute being edited matters. The skip flag hides the
                    // data changes that the detach itself causes, and editing then moves on to the
                    // window's default automatic attribute.
                    if (m_editedAttribute == e.Item)
                    {
                        IWindow window = m_bieTool.Window;
                        using (new PropertyRestore(this, "m_skipMIVItemDataChange", true))
                        {
                            //The item has been deleted by the user, no need to update it.
                            ValidateChangesAndDetachFromWindow(window);
                        }
                        m_bieTool.UndoableActionStack.Clear();
                        Application.MainForm.UndoableActionStack = null;

                        EditAttributeInWindow(Helper.GetDefaultAutomaticAttribute(window), window);
                        if (m_bieTool.BinaryImage != null)
                            Application.MainForm.UndoableActionStack = m_bieTool.UndoableActionStack;
                    }
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Called when the drawing tool draws on its tool.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnDrawingTool_Drawn(object sender, EventArgs e)
        {
            // Only freehand drawing marks the mask as changed. The Saved handler then carries this
            // change to the object set.
            if (m_bieTool != null && m_bieTool.BinaryImage != null)
                if (m_bieTool.EditingMode == BinaryImageEditingModeEnum.biemDraw)
                    (m_bieTool.BinaryImage as Image).Saved = false;
        }

        /// <summary>
        /// Called when editing options are changed by the user.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Jaltevio.System.IPropertyChangedEventArgs"/> instance containing the event data.</param>
        void OnEditingSettingsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // The flag is restored when the block exits, so a tool change made from here does not
            // write back into the settings.
            if (m_skipPropertyChangedEvent)
                return;

            using (new PropertyRestore(this, "m_skipPropertyChangedEvent", true))
            {
                if (e.PropertyName == "Connectivity")
                    m_bieTool.ConnectivityGraph = (Application.Settings.Editing.Connectivity == Jaltevio.Geometry.TwoD.ConnectivityEnum.cnEightAdjacency ? PredefinedNgbGraphEnum.Square8 : PredefinedNgbGraphEnum.Square4);
                else if (e.PropertyName == "Opacity")
                    m_bieTool.Opacity = Application.Settings.Editing.Opacity;
                else if (e.PropertyName == "Color")
                    m_bieTool.Color = Application.Settings.Editing.Color;
            }
        }

        /// <summary>
        /// This non-public method is called when a property of the binary image editing tool changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Jaltevio.System.IPropertyChangedEventArgs"/> instance containing the event data.</param>
        void m_bieTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (m_skipPropertyChangedEvent)
                return;

            // Connectivity is not copied back to the settings. It only flows from the settings to
            // the tool.
            using (new PropertyRestore(this, "m_skipPropertyChangedEvent", true))
            {
                if (e.PropertyName == "Opacity")
                    Application.Settings.Editing.Opacity = m_bieTool.Opacity;
                else if (e.PropertyName == "Color")
                    Application.Settings.Editing.Color= m_bieTool.Color;
            }
        }
        #endregion

        #region ' Private data members '
        private Jaltevio.Images.BinaryImageEditingToolbar m_bieToolbar = new Jaltevio.Images.BinaryImageEditingToolbar(); 
        private Jaltevio.Windows.ControlCollection m_topRightContextualViews = new Jaltevio.Windows.ControlCollection();
        private Jaltevio.Windows.ControlCollection m_bottomRightContextualViews = new Jaltevio.Windows.ControlCollection();
        private QuickHelpView m_quickHelpView = new QuickHelpView(Aphelion4.Properties.Resources.Editing_QuickHelp, "Editing");

        private BinaryImageEditingTool m_bieTool = new BinaryImageEditingTool();
        private DrawingTool m_drawingTool = new DrawingTool();

        private ISpatialAttribute m_editedAttribute = null;
        private bool m_skipMIVItemDataChange = false;
        private bool m_skipPropertyChangedEvent = false;

        private static LIString m_currentConfigurationPropertyName = new LIString("Property.Device.CurrentConfiguration");

        override public bool Active
        {
            set
            {
                base.Active = value;
                // Deactivating while an attribute is edited shows its objects again, because
                // EditAttributeInWindow had hidden them.
                if (!value && m_editedAttribute != null)
                {
                    (m_editedAttribute as IDrawable).StandardProperties.Visible = true;
                }
            }
        }
        #endregion

    }
}
