/*
 * Lets the user work with five interactive shape tools (profile, histogram, ROI, graphic and shape
 * argument) on one shared drawing tool, with only one of them active at a time. Making a tool
 * current moves its shape set to the end of the window's data, makes that set the drawing tool's
 * current set, and stores the tool type on the window so it can be restored when that window
 * returns. When the drawing tool's current set or window changes from outside, the change comes
 * back through a property-changed handler, and four skip flags stop the two paths from feeding
 * each other. Selected shapes are copied to and pasted from the Windows Forms clipboard as
 * binary-serialized bytes under one of two format names. When a chart view is attached, profile
 * and histogram results are shown in it, and the profile chart's selected range is drawn on the
 * image as two marker lines. DrawingTool must be set, and must have a window, before tool
 * switching has any effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Commands;
using Jaltevio.Windows;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Measurements;
using Jaltevio.Images;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using System.Windows.Forms;
using Jaltevio.Math;

using Jaltevio.Charts;
using Jaltevio.Charts.Interactor;

using Jaltevio.System.Collections;
using ICloneable = System.ICloneable;

namespace Aphelion4.Tools
{
    /// <summary>
    /// Serves as the command container for the tool commands and raises changing and changed
    /// notifications for CurrentTool and ChartView.
    /// </summary>
    public class InteractiveShapesTools : Jaltevio.Commands.ICommandContainer, Jaltevio.System.IPropertyChangeEvents

    {

        #region Constructor

        /// <summary>
        /// Builds the two marker lines, creates the commands and attaches handlers. The drawing
        /// tool and chart view handlers are attached later, in their setters.
        /// </summary>
        public InteractiveShapesTools()
        {

            // Index 0 is the low marker and index 1 is the high marker. UpdateProfileMarkers
            // relies on this through the two alias fields.
            m_profileMarkersShapeSet.Add(new LineF(AxisEnum.X)); //low
            m_profileMarkersShapeSet.Add(new LineF(AxisEnum.X)); //high

            // The fields point at the same objects held in the set, so setting their coordinates
            // moves the drawn markers without adding them to the set again.
            m_profileMarkerMin = m_profileMarkersShapeSet[0] as LineF;
            m_profileMarkerMax = m_profileMarkersShapeSet[1] as LineF;

            // CommandCollection reads the owner's tool fields to set command Tags. Field
            // initializers run before this constructor body, so those fields are already set.
            m_commands = new CommandCollection(this);

            // All five tool toggles share one handler, which finds its tool through the command's
            // Tag.
            m_commands.Profile.Executing      += new ExecutionEventHandler(OnCommandExecuting);
            m_commands.Histogram.Executing    += new ExecutionEventHandler(OnCommandExecuting);
            m_commands.ROI.Executing          += new ExecutionEventHandler(OnCommandExecuting);
            m_commands.Graphic.Executing      += new ExecutionEventHandler(OnCommandExecuting);
            m_commands.ShapeArgument.Executing += new ExecutionEventHandler(OnCommandExecuting);
            m_commands.CopyShapes.Executing         += new ExecutionEventHandler(OnCopyShapesExecuting);
            m_commands.PasteShapes.Executing        += new ExecutionEventHandler(OnPasteShapesExecuting);
            m_commands.PasteShapesAsGraphic.Executing  += new ExecutionEventHandler(OnPasteShapesAsGraphicExecuting);
            m_commands.PasteShapesAsProfile.Executing  += new ExecutionEventHandler(OnPasteShapesAsProfileExecuting);
            m_commands.PasteShapesAsHistogram.Executing += new ExecutionEventHandler(OnPasteShapesAsHistogramExecuting);
            m_commands.PasteShapesAsROI.Executing      += new ExecutionEventHandler(OnPasteShapesAsROIExecuting);

            // The handlers for these two tool instances are attached once for the object's
            // lifetime, because the tools are created together with this object.
            ShapeArgumentTool.PropertyChanged += OnShapeArgumentToolPropertyChanged;
            ProfileTool.PropertyChanged += OnProfileToolPropertyChanged;
        }

        #endregion

        #region IPropertyChangeEvents - Interface

        /// <summary>
        /// The listener list is created on the first add. A remove before any add does nothing.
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

        #endregion

        #region ICommandContainer - Interface

        /// <summary>
        /// Returns the same collection as the public Commands property.
        /// </summary>
        ICommandCollection ICommandContainer.Commands { get { return m_commands; } }

        #endregion

        #region Events - Process
        /// <summary>
        /// Keeps CurrentTool in step when the drawing tool's current shape set or window changes
        /// from outside. It returns at once while SetCurrentTool reorders shape sets, because that
        /// raises this event itself.
        /// </summary>
        private void OnDrawingToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (m_skipEvent) return;

            // Example: if the user picks the histogram shape set directly in the drawing tool,
            // CurrentTool becomes HistogramTool.
            if (e.PropertyName == "CurrentShapeSet")
            {
                // The markers belong to the profile shape set. They are removed when the user
                // leaves that set.
                if (e.PreviousValue == ProfileTool.ShapeSet && ProfileTool.ShapeSet != null)
                {
                    ShowProfileMarkers(m_drawingTool.Window, false);
                }

                // The three flags are held true for the using blocks. SetCurrentTool then keeps
                // the current drawing mode, keeps the stored per-window tool type, and does not
                // set CurrentShapeSet back, which would raise this event again.
                using (new PropertyRestore(this, "m_skipSetLastDrawingMode", true))
                {
                    using (new PropertyRestore(this, "m_skipCurrentToolPropertyUpdate", true))
                    {
                        using (new PropertyRestore(this, "m_skipSetCurrentShapeSet", true))
                        {
                            // The sets are compared by reference. A set that belongs to none of
                            // the five tools leaves no current tool.
                            if (m_drawingTool.CurrentShapeSet == null)
                            {
                                CurrentTool = null;
                            }
                            else if (m_drawingTool.CurrentShapeSet == ProfileTool.ShapeSet)
                            {
                                CurrentTool = ProfileTool;
                            }
                            else if (m_drawingTool.CurrentShapeSet == HistogramTool.ShapeSet)
                            {
                                CurrentTool = HistogramTool;
                            }
                            else if (m_drawingTool.CurrentShapeSet == ROITool.ShapeSet)
                            {
                                CurrentTool = ROITool;
                            }
                            else if (m_drawingTool.CurrentShapeSet == GraphicTool.ShapeSet)
                            {
                                CurrentTool = GraphicTool;
                            }
                            else if (m_drawingTool.CurrentShapeSet == ShapeArgumentTool.ShapeSet)
                            {
                                CurrentTool = ShapeArgumentTool;
                            }
                            else
                            {
                                CurrentTool = null;
                            }
                        }
                    }
                }
            }
            else if (e.PropertyName == "Window")
            {
                // The markers are removed from the window that is being left.
                ShowProfileMarkers(e.PreviousValue as IWindow, false); //previous window's markers won't be hidden if instances differ

                if (m_drawingTool.Window != null)
                {
                    // Reads the tool type that SetCurrentTool stored on this window. If nothing is
                    // stored, the current tool stays as it is.
                    object value = ExtendedPropertiesHelper.Value[m_drawingTool.Window, m_currentToolPropertyName];
                    if (value != null)
                    {
                        // Going through UInt16 accepts the stored value whether it is the boxed
                        // enum or a plain number.
                        CurrentToolType = (InteractiveShapesToolTypeEnum)Enum.ToObject(typeof(InteractiveShapesToolTypeEnum), Convert.ToUInt16(value));
                    }
                }

                // The commands' Enabled and Checked states depend on whether there is a window, so
                // they are recomputed here.
                UpdateCommandsState();
            }
        }

        /// <summary>
        /// Only a change to Enabled matters, because UpdateCommandsState ties the ShapeArgument
        /// command to it.
        /// </summary>
        private void OnShapeArgumentToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Enabled")
            {
                UpdateCommandsState();
            }
        }

        /// <summary>
        /// Reacts to any property change of the profile tool. Once the tool has no current shape,
        /// the markers are removed from the drawing tool's window.
        /// </summary>
        private void OnProfileToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (ProfileTool.CurrentShape == null && m_drawingTool != null)
            {
                ShowProfileMarkers(m_drawingTool.Window, false);
            }
        }

        /// <summary>
        /// Maps between the current tool instance and its enum value, comparing by reference. This
        /// value is what gets stored on each window.
        /// </summary>
        private InteractiveShapesToolTypeEnum CurrentToolType
        {
            get
            {
                if (m_currentTool == m_graphicTool) return InteractiveShapesToolTypeEnum.isttGraphic;
                else if (m_currentTool == m_profileTool) return InteractiveShapesToolTypeEnum.isttProfile;
                else if (m_currentTool == m_histogramTool) return InteractiveShapesToolTypeEnum.isttHistogram;
                else if (m_currentTool == m_roiTool) return InteractiveShapesToolTypeEnum.isttROI;
                else if (m_currentTool == m_shapeArgumentTool) return InteractiveShapesToolTypeEnum.isttShapeArgument;
                else return InteractiveShapesToolTypeEnum.isttNone;
            }
            // A value with no matching case leaves the current tool as it is.
            set
            {
                switch (value)
                {
                    case InteractiveShapesToolTypeEnum.isttNone:
                        CurrentTool = null;
                        break;
                    case InteractiveShapesToolTypeEnum.isttGraphic:
                        CurrentTool = m_graphicTool;
                        break;
                    case InteractiveShapesToolTypeEnum.isttProfile:
                        CurrentTool = m_profileTool;
                        break;
                    case InteractiveShapesToolTypeEnum.isttHistogram:
                        CurrentTool = m_histogramTool;
                        break;
                    case InteractiveShapesToolTypeEnum.isttROI:
                        CurrentTool = m_roiTool;
                        break;
                    case InteractiveShapesToolTypeEnum.isttShapeArgument:
                        CurrentTool = m_shapeArgumentTool;
                        break;
                }
            }
        }

        /// <summary>
        /// Flips the toggle and makes its Tag tool current, or clears the current tool when the
        /// toggle is switched off. After SetCurrentTool completes, UpdateCommandsState recomputes
        /// Checked from the drawing tool's current shape set.
        /// </summary>
        private void OnCommandExecuting(object sender, IExecutionEventArgs e)
        {
            Command command = sender as Command;
            command.Checked = ! command.Checked;
            CurrentTool = command.Checked ?
                (sender as Command).Tag as InteractiveShapesToolBase : null;
        }

        /// <summary>
        /// Copying is allowed exactly when the drawing tool allows its selection to be deleted.
        /// </summary>
        private void OnDeleteSelectionPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                // The Copy command's Enabled state is kept equal to that of the DeleteSelection
                // command.
                m_commands.CopyShapes.Enabled = m_drawingTool.Commands.DeleteSelection.Enabled;
            }
        }

        /// <summary>
        /// Serializes clones of the selected shapes and places them on the clipboard. Example: two
        /// selected lines go under the lines format, while a line together with any non-line shape
        /// goes under the shapes format. An empty selection keeps linesOnly true.
        /// </summary>
        private void OnCopyShapesExecuting(object sender, IExecutionEventArgs e)
        {
            bool linesOnly = true;

            using (Jaltevio.System.Serialization.Binary.Writer writer = new Jaltevio.System.Serialization.Binary.Writer(true))
            {
                ShapeCollection clipboardShapes = new ShapeCollection();

                foreach (IShapeND shape in DrawingTool.Selection)
                {
                    //the shape needs to be cloned - to copy "style properties"
                    IShapeND clonedShape = (IShapeND)(shape as ICloneable).Clone();

                    //selected edit state causes the first handle to be highlighted after pasting.
                    //set the unselected edit state before adding to the collection:
                    if (clonedShape is IEditableShape)
                    {
                        (clonedShape as IEditableShape).EditingMode = EditingModeEnum.emNone;
                    }

                    clipboardShapes.Add(clonedShape);

                    // Stays true only while every shape so far is an ILineF.
                    linesOnly &= (clonedShape is ILineF);
                }

                // The whole collection is written in one call, so paste reads it back as one
                // ShapeCollection.
                writer.Write(clipboardShapes);

                // The serialized data sits in unmanaged memory. It is copied into a managed array
                // because Clipboard.SetData is given a byte array.
                byte[] clipboardData = new byte[writer.Data.Size];
                System.Runtime.InteropServices.Marshal.Copy(writer.Data.Address, clipboardData, 0, clipboardData.Length);
                System.Windows.Forms.Clipboard.SetData(
                    linesOnly ? m_clipboardLinesDataName : m_clipboardShapesDataName,
                    clipboardData);
            }
        }

        /// <summary>
        /// Prefers the shapes format and falls back to the lines format. The bytes are copied back
        /// into unmanaged Memory for the binary reader, and the result is pasted into the current
        /// tool. With no current tool, or no data in either format, nothing is pasted.
        /// </summary>
        private void OnPasteShapesExecuting(object sender, IExecutionEventArgs e)
        {
            byte[] clipboardData = System.Windows.Forms.Clipboard.GetData(m_clipboardShapesDataName) as byte[];
            if (clipboardData == null)
            {
                //shapes stored as lines only in the clipboard
                clipboardData = System.Windows.Forms.Clipboard.GetData(m_clipboardLinesDataName) as byte[];
            }

            if (clipboardData != null)
            {
                //shapes in clipboard
                Memory clipboardMemory = new Memory(clipboardData.Length, false);
                // Copies the whole array, so the reader sees exactly the bytes that the copy
                // handler wrote.
                System.Runtime.InteropServices.Marshal.Copy(clipboardData, 0, clipboardMemory.Address, clipboardData.Length);

                using (Jaltevio.System.Serialization.Binary.Reader reader = new Jaltevio.System.Serialization.Binary.Reader(clipboardMemory))
                {
                    // The reader receives the object by reference. The result is cast to
                    // ShapeCollection afterwards, matching what the copy handler wrote.
                    object shapesObject = new ShapeCollection();
                    reader.Read(ref shapesObject);

                    if (m_currentTool != null)
                        m_currentTool.Paste((ShapeCollection)shapesObject);
                }
            }
        }

        /// <summary>
        /// Each "paste as" command switches the current tool first, so the shared paste handler
        /// pastes into that tool.
        /// </summary>
        private void OnPasteShapesAsGraphicExecuting(object sender, IExecutionEventArgs e)
        {
            CurrentTool = GraphicTool;

            OnPasteShapesExecuting(sender, e);
        }

        private void OnPasteShapesAsProfileExecuting(object sender, IExecutionEventArgs e)
        {
            CurrentTool = ProfileTool;

            OnPasteShapesExecuting(sender, e);
        }

        private void OnPasteShapesAsHistogramExecuting(object sender, IExecutionEventArgs e)
        {
            CurrentTool = HistogramTool;

            OnPasteShapesExecuting(sender, e);
        }

        private void OnPasteShapesAsROIExecuting(object sender, IExecutionEventArgs e)
        {
            CurrentTool = ROITool;

            OnPasteShapesExecuting(sender, e);
        }

        /// <summary>
        /// Recomputes which paste commands can run. The lines format counts as shapes too, but
        /// Paste As Profile is offered only when the clipboard holds lines alone. Plain Paste also
        /// needs a current tool.
        /// </summary>
        private void OnClipboardChanged(object sender, EventArgs e)
        {
            bool containsOnlyLines = System.Windows.Forms.Clipboard.ContainsData(m_clipboardLinesDataName);
            bool containsShapes = containsOnlyLines | System.Windows.Forms.Clipboard.ContainsData(m_clipboardShapesDataName);

            m_commands.PasteShapes.Enabled =
                m_currentTool != null && containsShapes;
            m_commands.PasteShapesAsGraphic.Enabled = containsShapes;
            m_commands.PasteShapesAsProfile.Enabled = containsOnlyLines;
            m_commands.PasteShapesAsHistogram.Enabled = containsShapes;
            m_commands.PasteShapesAsROI.Enabled = containsShapes;
        }

        /// <summary>
        /// Does nothing without a chart view. Otherwise the old markers are removed, because range
        /// indices refer to the previous profile. The new profile is kept so UpdateProfileMarkers
        /// can turn indices into image coordinates.
        /// </summary>
        private void OnProfileChanged(object sender, ProfileChangedEventArgs e)
        {
            if (m_chartView == null) return;

            ShowProfileMarkers(m_drawingTool.Window, false);

            m_profile = e.Profile;
            // The cast gives null when the profile is not IChartable2D, and that null is assigned
            // to the chart.
            m_chartView.Data = e.Profile as IChartable2D;

            RefreshChart();
        }

        /// <summary>
        /// Shows the new histogram in the chart. The profile markers are left as they are.
        /// </summary>
        private void OnHistogramChanged(object sender, HistogramChangedEventArgs e)
        {
            if (m_chartView == null) return;

            m_chartView.Data = e.Histogram as IChartable2D;

            RefreshChart();
        }

        #endregion

        #region Update

        /// <summary>
        /// Runs the CurrentTool assignment, because the setter passes this method's name to
        /// PropertyChangeEventsHelper. With no drawing tool or no window it returns before
        /// m_currentTool changes. The skip flags are raised only by OnDrawingToolPropertyChanged.
        /// </summary>
        private void SetCurrentTool(IInteractiveShapesTool tool)
        {
            if (m_drawingTool == null) return;
            if (m_drawingTool.Window == null) return;

            m_currentTool = tool;

            // A null tool clears the drawing tool's current shape set, unless the change came from
            // the drawing tool itself.
            if (m_currentTool == null)
            {
                if (!m_skipSetCurrentShapeSet) DrawingTool.CurrentShapeSet = null;
            }
            else
            {
                //show tool shapeset if it is not already shown

                //bring tool shape set to foreground and select current tool, both ways set the shape set in the tool:
                if (!DrawingTool.Window.Data.Contains(m_currentTool.ShapeSet))
                {
                    // The new-set branch does not suppress the event. The resulting
                    // CurrentShapeSet change comes back through OnDrawingToolPropertyChanged,
                    // which assigns the same tool with the skip flags raised.
                    DrawingTool.Window.Data.Add(m_currentTool.ShapeSet);
                    DrawingTool.CurrentShapeSet = m_currentTool.ShapeSet;
                }
                else
                {
                    // m_skipEvent keeps the remove, add and current-set changes below from being
                    // handled as changes made from outside.
                    using (new PropertyRestore(this, "m_skipEvent", true))
                    {
                            int index = DrawingTool.Window.Data.IndexOf(m_currentTool.ShapeSet);
                            // Moves the set to the last position only when it is not already
                            // there. Example: with Data [A, P, H], choosing P (index 1 of 3) gives
                            // [A, H, P].
                            if (index != DrawingTool.Window.Data.Count - 1)
                            {
                                DrawingTool.Window.Data.Remove(m_currentTool.ShapeSet);
                                DrawingTool.Window.Data.Add(m_currentTool.ShapeSet);
                            }

                            DrawingTool.CurrentShapeSet = m_currentTool.ShapeSet;
                    }
                }

                // Restores the drawing mode the tool last used, when it has one.
                if (!m_skipSetLastDrawingMode && m_currentTool.LastDrawingMode.HasValue)
                {
                    DrawingTool.DrawingMode = m_currentTool.LastDrawingMode.Value;
                }
            }

            // Stores the tool type on the window so the Window branch of
            // OnDrawingToolPropertyChanged can restore it later.
            if (!m_skipCurrentToolPropertyUpdate)
            {
                ExtendedPropertiesHelper.Value[m_drawingTool.Window, m_currentToolPropertyName] =
                    CurrentToolType;
            }

            UpdateCommandsState();
        }

        /// <summary>
        /// Recomputes Enabled and Checked for the tool commands, the drawing modes, the profile
        /// tool's commands and Paste. Checked comes from the drawing tool's current shape set, not
        /// from m_currentTool.
        /// </summary>
        private void UpdateCommandsState()
        {
            if (m_drawingTool == null) return;

            IWindow window = m_drawingTool.Window;

            // Here "visible" means the drawing tool has a window.
            bool visible = m_drawingTool.Window != null;

            m_commands.Profile.Enabled = visible && ProfileTool.Enabled;
            m_commands.Histogram.Enabled = visible && HistogramTool.Enabled;
            m_commands.ROI.Enabled = visible && ROITool.Enabled;
            m_commands.Graphic.Enabled = visible && GraphicTool.Enabled;
            m_commands.ShapeArgument.Enabled = visible && ShapeArgumentTool.Enabled;

            m_commands.Profile.Checked = m_drawingTool.CurrentShapeSet != null && m_drawingTool.CurrentShapeSet == ProfileTool.ShapeSet;
            m_commands.Histogram.Checked = m_drawingTool.CurrentShapeSet != null && m_drawingTool.CurrentShapeSet == HistogramTool.ShapeSet;
            m_commands.ROI.Checked = m_drawingTool.CurrentShapeSet != null && m_drawingTool.CurrentShapeSet == ROITool.ShapeSet;
            m_commands.Graphic.Checked = m_drawingTool.CurrentShapeSet != null && m_drawingTool.CurrentShapeSet == GraphicTool.ShapeSet;
            m_commands.ShapeArgument.Checked = m_drawingTool.CurrentShapeSet != null && m_drawingTool.CurrentShapeSet == ShapeArgumentTool.ShapeSet;

            bool isGraphic = m_commands.Graphic.Checked;
            bool isProfile = m_commands.Profile.Checked;
            // Rules per mode: Select needs only a window; Line needs a current tool; Text needs
            // Graphic; every other mode needs a current tool other than Profile. Example: with
            // Profile active, Line is enabled but Rectangle and Text are not.
            foreach (DrawingModeEnum mode in Enum.GetValues(typeof(DrawingModeEnum)))
            {
                if (mode == DrawingModeEnum.dmSelect)
                {
                    m_drawingTool.Commands.DrawingMode[mode].Enabled = window != null;
                }
                else if (mode == DrawingModeEnum.dmLine)
                {
                    m_drawingTool.Commands.DrawingMode[mode].Enabled = m_currentTool != null && window != null;
                }
                else if (mode == DrawingModeEnum.dmText)
                {
                    m_drawingTool.Commands.DrawingMode[mode].Enabled = isGraphic && window != null;
                }
                else m_drawingTool.Commands.DrawingMode[mode].Enabled = !isProfile && m_currentTool != null && window != null;
            }

            // The profile tool's own commands are enabled only while Profile is the checked tool.
            foreach(ICommand command in m_profileTool.Commands)
            {
                command.Enabled = isProfile && m_currentTool != null;
            }

            // Plain Paste needs a current tool and data in either clipboard format, the same rule
            // OnClipboardChanged uses.
            m_commands.PasteShapes.Enabled = m_currentTool != null &&
                (System.Windows.Forms.Clipboard.ContainsData(m_clipboardShapesDataName) || System.Windows.Forms.Clipboard.ContainsData(m_clipboardLinesDataName));
        }

        /// <summary>
        /// A new selected range in the profile chart moves the image markers to it.
        /// </summary>
        private void OnProfileSelectionItemAdded(object sender, ICollectionEventArgs e)
        {
            UpdateProfileMarkers(e.Item as IRangeD);
        }

        /// <summary>
        /// Resizing a selected range moves the markers to its new ends.
        /// </summary>
        private void OnProfileSelectedRangeResized(int rangeIndex, RangeD formerValue, IRangeD range)
        {
            UpdateProfileMarkers(range);
        }

        /// <summary>
        /// Places the two marker lines across the profile line at the points of the range's lower
        /// and upper ends. Returns without a line-shaped current profile shape, a stored profile or
        /// an image.
        /// </summary>
        private void UpdateProfileMarkers(IRangeD range)
        {
            ILineF line = m_profileTool.CurrentShape as ILineF;
            if (line == null || m_profile == null || m_profileTool.Image == null) return;

            ICoordinates origin = m_profileTool.Image.Origin();
            // The image origin is added so that profile coordinates become drawing coordinates. A
            // null origin counts as (0, 0).
            int orgX = origin == null ? 0 : (int)origin.X;
            int orgY = origin == null ? 0 : (int)origin.Y;

            //data with min dimension 1 profile:
            double l = Math.Sqrt((line.X2 - line.X1) * (line.X2 - line.X1) + (line.Y2 - line.Y1) * (line.Y2 - line.Y1));
            // Example: a line from (0,0) to (200,0) has l = 200, so width = max(20, 10) = 20. A
            // 50-pixel line gets the 10-pixel minimum.
            double width = Math.Max(l * 0.1, 10);

            //line orthogonal to cursor line, with 10% line width
            PointD orthoVector = new PointD((line.Y1 - line.Y2) / l, (line.X2 - line.X1) / l);

            // The range ends are truncated to int and clamped into 0..Count-1. Example with Count
            // 300: Minimum -3 gives index 0, and Maximum 500 gives index 299.
            ICoordinates lowPoint = m_profile.Coordinates[Math.Min(m_profile.Count - 1, (long)Math.Max(0, (int)range.Minimum))];
            ICoordinates highPoint = m_profile.Coordinates[Math.Max(0, Math.Min(m_profile.Count - 1, (long)(int)range.Maximum))];

            // The window is given to SuspendUpdateRestorer for the eight coordinate writes and the
            // show.
            using (new SuspendUpdateRestorer(m_drawingTool.Window as ISuspendUpdate))
            {
                // The 0.5 moves the marker to the pixel centre. The ends lie width/2 on each side
                // of the point. Example: point (40,7), origin (0,0), width 20 and direction (0,1)
                // give a marker from (40.5, 17.5) to (40.5, -2.5).
                m_profileMarkerMin.X1 = (float)(orgX + lowPoint.X + 0.5 + orthoVector.X * width / 2);
                m_profileMarkerMin.Y1 = (float)(orgY + lowPoint.Y + 0.5 + orthoVector.Y * width / 2);
                m_profileMarkerMin.X2 = (float)(orgX + lowPoint.X + 0.5 - orthoVector.X * width / 2);
                m_profileMarkerMin.Y2 = (float)(orgY + lowPoint.Y + 0.5 - orthoVector.Y * width / 2);

                m_profileMarkerMax.X1 = (float)(orgX + highPoint.X + 0.5 + orthoVector.X * width / 2);
                m_profileMarkerMax.Y1 = (float)(orgY + highPoint.Y + 0.5 + orthoVector.Y * width / 2);
                m_profileMarkerMax.X2 = (float)(orgX + highPoint.X + 0.5 - orthoVector.X * width / 2);
                m_profileMarkerMax.Y2 = (float)(orgY + highPoint.Y + 0.5 - orthoVector.Y * width / 2);

                // The markers share the profile shape set's graphic properties.
                m_profileMarkersShapeSet.GraphicPropertiesCollection = (m_profileTool.ShapeSet as Jaltevio.Drawing.IDrawable).GraphicPropertiesCollection;

                ShowProfileMarkers(m_drawingTool.Window, true);
            }
        }

        /// <summary>
        /// Adds or removes the marker set only when its presence differs from show. A null window
        /// does nothing.
        /// </summary>
        private void ShowProfileMarkers(IWindow window, bool show)
        {
            if (window == null) return;

            if (window.Data.Contains(m_profileMarkersShapeSet))
            {
                if (!show)
                {
                    window.Data.Remove(m_profileMarkersShapeSet);
                }
            }
            else
            {
                if(show)
                {
                    window.Data.Add(m_profileMarkersShapeSet);

                    // The marker set is kept out of the drawing tool's ShapeSets, so it is shown
                    // in the window without being one of the drawing tool's shape sets.
                    m_drawingTool.ShapeSets.Remove(m_profileMarkersShapeSet);
                }
            }
        }

        /// <summary>
        /// Runs the ChartView assignment, which PropertyChangeEventsHelper calls by name. Handlers
        /// on the previous chart and tools are detached before the handlers for the new view are
        /// attached.
        /// </summary>
        private void SetChartView(ChartView value)
        {
            if (m_chartView != null)
            {
                m_profileTool.ProfileChanged -= new ProfileChangedEventHandler(OnProfileChanged);
                m_histogramTool.HistogramChanged -= OnHistogramChanged;

                (m_profileInteractor.SelectedRanges as ICollectionEvents).ItemAdded -= new CollectionEventHandler(OnProfileSelectionItemAdded);

                m_profileInteractor = null;
            }

            m_chartView = value;

            if (m_chartView != null)
            {
                // The profile interactor is looked up by the Profile type. Its selected ranges
                // drive UpdateProfileMarkers.
                m_profileInteractor = m_chartView.Interactors[typeof(Profile)] as ProfileInteractor;

                m_profileTool.ProfileChanged += new ProfileChangedEventHandler(OnProfileChanged);
                m_histogramTool.HistogramChanged += OnHistogramChanged;

                (m_profileInteractor.SelectedRanges as ICollectionEvents).ItemAdded += new CollectionEventHandler(OnProfileSelectionItemAdded);
                m_profileInteractor.SelectedRangeResized += new OneAxisInteractor.SelectedRangeResizedHandler(OnProfileSelectedRangeResized);
            }
        }

        /// <summary>
        /// Refresh runs through ExtensionMethods.UIThread, with the chart view as its target.
        /// </summary>
        private void RefreshChart()
        {
            ExtensionMethods.UIThread(m_chartView, () =>
            {
                m_chartView.Refresh();
            });
        }

        #endregion

        private CommandCollection m_commands = null;
        /// <summary>
        /// Only a Jaltevio.Drawing.DrawingTool is kept, because the DrawingTool setter casts with
        /// "as".
        /// </summary>
        private Jaltevio.Drawing.DrawingTool m_drawingTool = null;
        private Jaltevio.Charts.ChartView m_chartView = null;

        private ProfileInteractor m_profileInteractor = null;
        /// <summary>
        /// The last profile received from OnProfileChanged. Range indices are looked up in its
        /// Coordinates.
        /// </summary>
        private Jaltevio.Measurements.IProfile m_profile = null;
        /// <summary>
        /// These point at entries 0 and 1 of m_profileMarkersShapeSet, set in the constructor.
        /// </summary>
        private LineF m_profileMarkerMin;
        private LineF m_profileMarkerMax;

        /// <summary>
        /// The public typed collection. ICommandContainer.Commands returns the same instance.
        /// </summary>
        public CommandCollection Commands { get { return m_commands; } }

        /// <summary>
        /// Assignment goes through PropertyChangeEventsHelper, given the SetCurrentTool method name
        /// and both listener lists, so CurrentTool listeners hear of the change.
        /// </summary>
        public IInteractiveShapesTool CurrentTool
        {
            get { return m_currentTool; }
            set
            {
                PropertyChangeEventsHelper.Assign(this, "CurrentTool", "SetCurrentTool", value, m_propertyChanging, m_propertyChanged);
            }
        }
        private IInteractiveShapesTool m_currentTool = null;

        public IDrawingTool DrawingTool
        {
            get { return m_drawingTool; }
            // Moves handlers and tools from the old drawing tool to the new one, then rebuilds and
            // recomputes the commands.
            set
            { 
                if(m_drawingTool != null)
                {
                    m_drawingTool.PropertyChanged -= new PropertyChangedEventHandler(OnDrawingToolPropertyChanged);
                    (m_drawingTool.Commands.DeleteSelection as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnDeleteSelectionPropertyChanged);
                    // The clipboard Changed event is static, so it is attached once per drawing
                    // tool and detached here so it is not attached twice.
                    Jaltevio.System.Clipboard.Changed -= new EventHandler(OnClipboardChanged);
                }

                // Only Jaltevio.Drawing.DrawingTool is kept. Any other IDrawingTool is stored as
                // null.
                m_drawingTool = value as Jaltevio.Drawing.DrawingTool;

                // Every tool receives the same drawing tool, including null.
                m_profileTool.DrawingTool = m_drawingTool;
                m_histogramTool.DrawingTool = m_drawingTool;
                m_roiTool.DrawingTool = m_drawingTool;
                m_graphicTool.DrawingTool = m_drawingTool;
                m_shapeArgumentTool.DrawingTool = m_drawingTool;

                if (m_drawingTool != null)
                {
                    m_drawingTool.PropertyChanged += new PropertyChangedEventHandler(OnDrawingToolPropertyChanged);
                    (m_drawingTool.Commands.DeleteSelection as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnDeleteSelectionPropertyChanged);
                    Jaltevio.System.Clipboard.Changed += new EventHandler(OnClipboardChanged);
                }

                // Update must run after m_drawingTool is stored, because it reads DrawingTool to
                // add the drawing-mode commands.
                m_commands.Update();
                UpdateCommandsState();
            }
        }

        /// <summary>
        /// Each getter returns the single tool instance created with this object.
        /// </summary>
        public ProfileTool ProfileTool { get { return m_profileTool; } }
        public HistogramTool HistogramTool { get { return m_histogramTool; } }
        public ROITool ROITool { get { return m_roiTool; } }
        public GraphicTool GraphicTool { get { return m_graphicTool; } }
        public ShapeArgumentTool ShapeArgumentTool { get { return m_shapeArgumentTool; } }

        /// <summary>
        /// Assignment goes through PropertyChangeEventsHelper, which is given the SetChartView
        /// method name.
        /// </summary>
        public Jaltevio.Charts.ChartView ChartView
        {
            get { return m_chartView; }
            set 
            { 
                PropertyChangeEventsHelper.Assign(this, "ChartView", "SetChartView", value, m_propertyChanging, m_propertyChanged);
            }
        }

        private Jaltevio.System.WeakMulticastDelegate m_propertyChanging = null;
        private Jaltevio.System.WeakMulticastDelegate m_propertyChanged = null;

        /// <summary>
        /// The format used for mixed shapes. Paste tries it first.
        /// </summary>
        private static string m_clipboardShapesDataName = "Aphelion.Shapes";
        /// <summary>
        /// The format used when every copied shape is a line. Only this one enables Paste As
        /// Profile.
        /// </summary>
        private static string m_clipboardLinesDataName = "Aphelion.Lines";

        /// <summary>
        /// The key under which each window stores its current tool type, as an extended property.
        /// </summary>
        private static LIString m_currentToolPropertyName = new LIString("Property.Internal.InteractiveShapesTools.CurrentTool");

        private ProfileTool m_profileTool = new ProfileTool();
        private HistogramTool m_histogramTool = new HistogramTool();
        private ROITool m_roiTool = new ROITool();
        private GraphicTool m_graphicTool = new GraphicTool();
        private ShapeArgumentTool m_shapeArgumentTool = new ShapeArgumentTool();

        /// <summary>
        /// Holds the two profile markers. It is added to and removed from windows by
        /// ShowProfileMarkers and kept out of the drawing tool's ShapeSets.
        /// </summary>
        ShapeSet m_profileMarkersShapeSet = new ShapeSet();

        /// <summary>
        /// m_skipEvent makes OnDrawingToolPropertyChanged ignore changes. The other three flags are
        /// read by SetCurrentTool and raised only while OnDrawingToolPropertyChanged assigns
        /// CurrentTool.
        /// </summary>
        private bool m_skipEvent = false;
        private bool m_skipSetLastDrawingMode = false;
        private bool m_skipCurrentToolPropertyUpdate = false;
        private bool m_skipSetCurrentShapeSet = false;

        #region Subclases

        /// <summary>
        /// Holds the five tool toggles and the six clipboard commands. Update rebuilds the list to
        /// also contain the profile tool's commands and the drawing tool's mode and delete
        /// commands.
        /// </summary>
        public class CommandCollection : Jaltevio.Commands.CommandCollection
        {
            private InteractiveShapesTools m_owner;

            /// <summary>
            /// Each command takes a localized name and the input events that trigger it, here a
            /// toolbar item.
            /// </summary>
            private Command m_profile = new Command(
                new LIString("Command.InteractiveShapesTool.Profile"),
                new InputEvent("Toolbar.InteractiveShapesTool.Profile"));
            private Command m_histogram = new Command(
                new LIString("Command.InteractiveShapesTool.Histogram"),
                new InputEvent("Toolbar.InteractiveShapesTool.Histogram"));
            private Command m_roi = new Command(
                new LIString("Command.InteractiveShapesTool.ROI"),
                new InputEvent("Toolbar.InteractiveShapesTool.ROI"));
            private Command m_graphic = new Command(
                new LIString("Command.InteractiveShapesTool.Graphic"),
                new InputEvent("Toolbar.InteractiveShapesTool.Graphic"));
            private Command m_shapeArgument = new Command(
                new LIString("Command.InteractiveShapesTool.ShapeArgument"),
                new InputEvent("Toolbar.InteractiveShapesTool.ShapeArgument"));

            /// <summary>
            /// Copy responds to the Edit menu, the main toolbar and Ctrl+C.
            /// </summary>
            private Command m_copyShapes = new Command(
                new LIString("Command.InteractiveShapesTool.Copy Shapes"),
                new InputEvent("Menu.Application.Edit.Copy"),
                new InputEvent("Toolbar.Main.Copy"),
                new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.ketDown, Keys.C));
            /// <summary>
            /// Paste responds to the Edit menu, the main toolbar and Ctrl+V.
            /// </summary>
            private Command m_pasteShapes = new Command(
                new LIString("Command.InteractiveShapesTool.Paste Shapes"),
                new InputEvent("Menu.Application.Edit.Paste"),
                new InputEvent("Toolbar.Main.Paste"),
                new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.ketDown, Keys.V));
            /// <summary>
            /// The "paste as" commands appear in the Edit menu and in the image view context menu.
            /// </summary>
            private Command m_pasteShapesAsGraphic = new Command(
                new LIString("Command.InteractiveShapesTool.Paste Shapes As Graphic"),
                new InputEvent("Menu.Application.Edit.Paste As.Graphic"),
                new InputEvent("Menu.TwoDImageViewContextMenu.Paste As.Graphic"));
            private Command m_pasteShapesAsProfile = new Command(
                new LIString("Command.InteractiveShapesTool.Paste Shapes As Profile"),
                new InputEvent("Menu.Application.Edit.Paste As.Profile"),
                new InputEvent("Menu.TwoDImageViewContextMenu.Paste As.Profile"));
            private Command m_pasteShapesAsHistogram = new Command(
                new LIString("Command.InteractiveShapesTool.Paste Shapes As Histogram"),
                new InputEvent("Menu.Application.Edit.Paste As.Histogram"),
                new InputEvent("Menu.TwoDImageViewContextMenu.Paste As.Histogram"));
            private Command m_pasteShapesAsROI = new Command(
                new LIString("Command.InteractiveShapesTool.Paste Shapes As ROI"),
                new InputEvent("Menu.Application.Edit.Paste As.ROI"),
                new InputEvent("Menu.TwoDImageViewContextMenu.Paste As.ROI"));

            public Command Profile { get { return m_profile; } }
            public Command Histogram { get { return m_histogram; } }
            public Command ROI { get { return m_roi; } }
            public Command Graphic { get { return m_graphic; } }
            public Command ShapeArgument { get { return m_shapeArgument; } }
            public Command CopyShapes { get { return m_copyShapes; } }
            public Command PasteShapes { get { return m_pasteShapes; } }
            public Command PasteShapesAsGraphic { get { return m_pasteShapesAsGraphic; } }
            public Command PasteShapesAsProfile { get { return m_pasteShapesAsProfile; } }
            public Command PasteShapesAsHistogram { get { return m_pasteShapesAsHistogram; } }
            public Command PasteShapesAsROI { get { return m_pasteShapesAsROI; } }

            /// <summary>
            /// Sets the Tags to the owner's tool instances, which OnCommandExecuting reads. It also
            /// binds toolbar items to the profile tool's horizontal and vertical line modes.
            /// </summary>
            internal CommandCollection(InteractiveShapesTools owner)
            {
                m_owner = owner;
                // The Text of Copy and Paste is set to their Name.
                m_copyShapes.Text = m_copyShapes.Name;
                m_pasteShapes.Text = m_pasteShapes.Name;

                InsertFixedCommands();

                // The five tool commands act as on/off toggles. Only Checked changes are handled,
                // in OnCommandExecuting.
                m_profile.Toggle = m_histogram.Toggle = m_roi.Toggle = m_graphic.Toggle = m_shapeArgument.Toggle = true;

                m_profile.Tag = m_owner.m_profileTool;
                m_histogram.Tag = m_owner.m_histogramTool;
                m_roi.Tag = m_owner.m_roiTool;
                m_graphic.Tag = m_owner.m_graphicTool;
                // The ShapeArgumentTool property returns the same instance as m_shapeArgumentTool.
                m_shapeArgument.Tag = m_owner.ShapeArgumentTool;

                m_owner.m_profileTool.Commands.ProfileDrawingMode[ProfileDrawingModeEnum.pdmHorizontalLine].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.HorizontalLine"));
                m_owner.m_profileTool.Commands.ProfileDrawingMode[ProfileDrawingModeEnum.pdmVerticalLine].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.VerticalLine"));
            }

            /// <summary>
            /// Adds the eleven fixed commands in this order. Update calls it again after Clear.
            /// </summary>
            private void InsertFixedCommands()
            {
                Add(m_profile);
                Add(m_histogram);
                Add(m_roi);
                Add(m_graphic);
                Add(m_shapeArgument);
                Add(m_copyShapes);
                Add(m_pasteShapes);
                Add(m_pasteShapesAsGraphic);
                Add(m_pasteShapesAsProfile);
                Add(m_pasteShapesAsHistogram);
                Add(m_pasteShapesAsROI);
            }

            /// <summary>
            /// Enabled here depends only on whether a drawing tool exists. UpdateCommandsState
            /// later also requires a window.
            /// </summary>
            internal void Update()
            {
                bool visible = m_owner.DrawingTool != null;

                m_profile.Enabled = visible && m_owner.ProfileTool.Enabled;
                m_histogram.Enabled = visible && m_owner.HistogramTool.Enabled;
                m_roi.Enabled = visible && m_owner.ROITool.Enabled;
                m_graphic.Enabled = visible && m_owner.GraphicTool.Enabled;
                m_shapeArgument.Enabled = visible && m_owner.ShapeArgumentTool.Enabled;
                

                // Clear followed by InsertFixedCommands means commands from a previous drawing
                // tool are not carried over.
                Clear();

                InsertFixedCommands();
                foreach (ICommand command in m_owner.m_profileTool.Commands)
                {
                    Add(command);
                }

                if (m_owner.DrawingTool != null)
                {
                    // The cast succeeds whenever DrawingTool is non-null, because the setter keeps
                    // only this type.
                    Jaltevio.Drawing.DrawingTool drawingTool = m_owner.DrawingTool as Jaltevio.Drawing.DrawingTool;
                    foreach (DrawingModeEnum mode in Enum.GetValues(typeof(DrawingModeEnum)))
                    {
                        Add(drawingTool.Commands.DrawingMode[mode]);
                    }
                    Add(drawingTool.Commands.DeleteSelection);

                    //Already configured?
                    if (drawingTool.Commands.DrawingMode[DrawingModeEnum.dmSelect].InputEvents.Contains(new InputEvent("Toolbar.InteractiveShapesTool.Select")))
                    {
                        return;
                    }

                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmSelect].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Select"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmPoint].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.Point"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmLine].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.Line"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmPolyline].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.Polyline"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmPolylineFreeHand].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.PolylineFreeHand"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmRectangle].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.Rectangle"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmCircle3Points].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.Circle3Points"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmCircleBoundingBox].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.CircleBoundingBox"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmCircleDiameter].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.CircleDiameter"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmCircleRadius].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.CircleRadius"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmEllipse].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.Ellipse"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmPolygon].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.Polygon"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmPolygonFreeHand].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.PolygonFreeHand"));
                    drawingTool.Commands.DrawingMode[DrawingModeEnum.dmText].InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.Shape.Text"));

                    // The toolbar delete item triggers the drawing tool's DeleteSelection command.
                    drawingTool.Commands.DeleteSelection.InputEvents.Add(new InputEvent("Toolbar.InteractiveShapesTool.DeleteSelection"));
                }
            }
        }
        #endregion
    }
}
