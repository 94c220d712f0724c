/*
 * Drives a tiled multi-field capture on a device that has microscope, stage and camera facets. The
 * activity's Active setter picks the device, builds one static Job shared by the option views,
 * opens a live view, and turns double-clicks and arrow keys in that view into stage moves. The Job
 * maps user-placed stage points to pixels and lays a grid of field positions over them. When
 * CaptureState becomes running it visits each field: move, focus, snap with drift retries, save,
 * then append to Positions.txt. OverlayManager redraws markers, the capture rectangle, an
 * alignment line and crosshairs on paint. The static members need a prior successful activation.
 */
#region Using directives
using System;
using System.IO;
using System.Management;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml;
using System.Text;
using System.Drawing;
using XmlTextWriter = System.Xml.XmlTextWriter;
using System.Diagnostics.CodeAnalysis;
using static Jaltevio.Library;

using Jaltevio;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.Images.Utility;
using Jaltevio.Measurements;
using Jaltevio.Microscopy;
using Jaltevio.Windows;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Math;
using Jaltevio.Images.Capture;

using Aphelion4.Controls;

using AxisEnum = Jaltevio.Microscopy.AxisEnum;
using Image = Jaltevio.Images.Image;
using RectangleF = Jaltevio.Geometry.TwoD.RectangleF;
using PointF = System.Drawing.PointF;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using ICloneable = System.ICloneable;
using Exception = System.Exception;
#endregion

namespace Aphelion4.Activities
{
    /// <summary>
    /// Description of the MultiFieldCapture
    /// </summary>
    public class MultiFieldCapture : Activity
    {
        /// <summary>
        /// The live view added to the multi-image tab on every activation. It is static so the
        /// static ImageView property, and through it the Job and OverlayManager, can reach it. It
        /// is replaced each time Active is set to true.
        /// </summary>
        static ImageView m_imageView;
        /// <summary>
        /// The one Job, created on the first successful activation and kept afterwards, because
        /// later activations find m_microscope already set and skip creation. Static members such
        /// as PixelSize and ImageToStageMatrix read its reference resolution, reference
        /// magnification and camera-stage angle, so they need this to be non-null.
        /// </summary>
        static Job m_tool;
        IWindow m_currentWindow;
        const string m_multiFieldCaptureToolPropertyName = "Internal.ImageView.MultiFieldCaptureTool";

        /// <summary>
        /// The device whose facets drive everything: Stage, Microscope, VideoCamera and SEM all
        /// look up their facet on it at every call. The search in Active does not stop at a match,
        /// so with several matching devices the last one in Globals.Devices is kept.
        /// </summary>
        static IDevice m_microscope;

        // Locking movements for X and/or Y-axies as driven by the stage.
        static AxisEnum m_lockedAxes;

        // Last stage position used to refresh the overlays
        double m_x;
        /// <summary>
        /// Together with m_x, this is compared with Stage.Position in OnImageViewUpdate, so the
        /// overlays are rebuilt only when X or Y has moved or the overlay manager has been marked
        /// invalidated.
        /// </summary>
        double m_y;

        /// <summary>
        /// The three collections returned by the overridden contextual-view properties. The
        /// constructor puts the option view in the top-right one and quick help plus the preview in
        /// the bottom-right one; the bottom collection stays empty.
        /// </summary>
        ControlCollection m_topRightContextualViews = new ControlCollection();
        ControlCollection m_bottomRightContextualViews = new ControlCollection();
        ControlCollection m_bottomContextualViews = new ControlCollection();
        /// <summary>
        /// Shown again by ToolPropertyChanged whenever the job's PreviewVisible turns false.
        /// </summary>
        QuickHelpView m_quickHelpView = new QuickHelpView(Jaltevio.Properties.Resources.MultiFieldCapture_QuickHelp, null);
        MultiFieldPreview m_preview = new MultiFieldPreview();
        /// <summary>
        /// Container for the five option sub-views. ToolPropertyChanged removes the focus-limit
        /// view and reinserts it at index 1, depending on the focus method chosen in the job.
        /// </summary>
        MultiFieldOptionsView m_optionView = new MultiFieldOptionsView();
        MultiFieldGeneralView m_generalView = new MultiFieldGeneralView();
        MultiFieldsSamplingView m_samplingView = new MultiFieldsSamplingView();
        MultiFieldsZoneView m_zoneView = new MultiFieldsZoneView();
        MultiFieldCaptureView m_captureView = new MultiFieldCaptureView();
        MultiFieldFocusLimView m_focusLimitView = new MultiFieldFocusLimView();
        /// <summary>
        /// Only read by OnImageViewMouseDoubleClick, where false makes double-clicks do nothing;
        /// nothing in this class changes it from true.
        /// </summary>
        bool m_mouseSupportEnabled = true;

        /// <summary>
        /// Names of microscope and stage controls, looked up by key. Most uses test ContainsKey
        /// first, so a device that lacks one of these controls is simply left alone.
        /// </summary>
        internal static LIString m_panelDisableControlName = new LIString("Microscope.Panel Disable");
        internal static LIString m_positionChangedDelayControlName = new LIString("Microscope.PositionChangedDelay");
        internal static LIString m_frozenControlName = new LIString("Microscope.Frozen");
        /// <summary>
        /// Returned by DiscreteMagnifications; nothing in this class assigns it, so it keeps its
        /// initial false.
        /// </summary>
        static bool m_discreteMagnifications = false;

        internal static LIString m_magnificationControlName = new LIString("Microscope.Magnification");
        /// <summary>
        /// Control whose value GetMagnification enumerates to find an entry numerically equal to a
        /// requested magnification.
        /// </summary>
        internal static LIString m_magnificationsControlName = new LIString("Microscope.MixedMagnifications");
        /// <summary>
        /// On a SEM, Job.ReferenceResolution reads this control as a double[] of per-axis pixel
        /// sizes. OverlayManager watches it and invalidates its overlays when it changes.
        /// </summary>
        internal static LIString m_pixelSizeControlName = new LIString("Microscope.Pixel Size");
        /// <summary>
        /// Backlash controls written with 2 or 0. InitializeComputation sets X and Y to 2 and Z to
        /// 0 on jog-capable stages, and OnStagePositionChanging recomputes X and Y for every move
        /// depending on its direction.
        /// </summary>
        internal static LIString m_xBacklashControlName = new LIString("Microscope.X Backlash");
        internal static LIString m_yBacklashControlName = new LIString("Microscope.Y Backlash");
        internal static LIString m_zBacklashControlName = new LIString("Microscope.Z Backlash");

        /// <summary>
        /// Boolean control toggled by the Tab key in OnImageViewKeyDown, only when the microscope
        /// exposes it.
        /// </summary>
        internal static LIString m_finePropertyName = new LIString("Microscope.Fine");

        /// <summary>
        /// These controls are wrapped in ControlRestore around the capture loop, so whatever value
        /// they had before the loop is written back when it ends.
        /// </summary>
        internal static LIString m_impliedDetectorControlName = new LIString("Zeiss.SmartSEM.DP_IMPLIED_DETECTOR");
        internal static LIString m_noiseReductionControlName = new LIString("Zeiss.SmartSEM.DP_NOISE_REDUCTION");
        internal static LIString m_nrRestoreControlName = new LIString("Zeiss.SmartSEM.NRRestore");
        /// <summary>
        /// Read by ShowNeighborImages on a SEM to build the detector part of the neighbour tiles'
        /// file names.
        /// </summary>
        internal static LIString m_detectorChannelControlName = new LIString("Microscope.Detector Type");

        /// <summary>
        /// Key of the extended property on the device that holds the selected DeviceConfiguration;
        /// Active refuses to start when it is missing.
        /// </summary>
        static readonly LIString m_currentConfigurationPropertyName = new LIString("Property.Device.CurrentConfiguration");

        /// <summary>
        /// Builds and arranges the views once. The Job and the microscope are bound later, in
        /// Active, because both need a detected device.
        /// </summary>
        public MultiFieldCapture()
            : base(new LIString("Activity.Multi Field Capture"), Jaltevio.Properties.Resources.microscope48, ActivityPrivilegeLevelEnum.aplAdministrator, true)
        {
            // Each sub-view gets its localized tab text before it is added to the option view.
            m_optionView.Text = LocalizedString("Activity.MultiFieldCapture.Multi Field Capture");
            m_generalView.Text = LocalizedString("Aphelion4.Controls.MultiFieldFileView.Settings");
            m_samplingView.Text = LocalizedString("Aphelion4.Controls.MultiFieldSamplingView.Scanning");
            m_captureView.Text = LocalizedString("Aphelion4.Controls.MultiFieldZoneView.Process");
            m_zoneView.Text = LocalizedString("Aphelion4.Controls.MultiFieldCaptureView.Area");
            m_focusLimitView.Text = LocalizedString("Aphelion4.Controls.MultiFieldCaptureView.Focus");
            // The insertion order fixes the tabs: general, focus limits, area, scanning, process.
            // Index 1, right after the general view, is the slot where ToolPropertyChanged
            // reinserts the focus-limit view.
            m_optionView.AddControl(m_generalView);
            m_optionView.AddControl(m_focusLimitView);
            m_optionView.AddControl(m_zoneView);
            m_optionView.AddControl(m_samplingView);
            m_optionView.AddControl(m_captureView);
            m_topRightContextualViews.Add(m_optionView);
            m_preview.Text = LocalizedString("Aphelion4.Controls.multifieldPreview.Preview");
            // Quick help is added first and the preview second; ToolPropertyChanged later switches
            // between them with ActivatePanel.
            m_bottomRightContextualViews.Add(m_quickHelpView);
            m_bottomRightContextualViews.Add(m_preview);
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

        /// <summary>
        /// Returns a collection that nothing in this class fills.
        /// </summary>
        public override ControlCollection BottomContextualViews
        {
            get
            {
                return m_bottomContextualViews;
            }
        }

        /// <summary>
        /// Setting true connects the activity to the microscope and opens the live view. Setting
        /// false stops grabbing, closes the view and saves the job's options to settings. Both
        /// paths run after base.Active has been updated.
        /// </summary>
        public override bool Active
        {
            set
            {
                base.Active = value;
                if (value)
                {
                    // Runs on the first activation, or on any activation after a failed device
                    // search: find the device and build the Job. Later activations keep the same
                    // Job and only refresh the overlays.
                    if (m_microscope == null)
                    {
                        // Look for a device providing a microscope, a stage and a camera
                        foreach (IDevice device in Jaltevio.System.Globals.Devices)
                        {
                            // A device qualifies only when it exposes all three facets:
                            // microscope, stage and video camera.
                            if (device.Facets.Find<IMicroscope>() != null
                                && device.Facets.Find<IStage>() != null
                                && device.Facets.Find<IVideoCamera>() != null)
                            {
                                m_microscope = device;
                                // Stage reads m_microscope, which was just assigned, so this sets
                                // WaitMoveEnd on the matching device's stage.
                                Stage.WaitMoveEnd = true;
                            }
                        }
                        // No match leaves m_microscope null, so the next activation searches
                        // again. The exception leaves the rest of the setter undone, including
                        // opening the view.
                        if (m_microscope == null)
                        {
                            throw new Exception(LocalizedString("No microscope has been detected"));
                        }

                        // The Job constructor creates an OverlayManager that subscribes to Stage
                        // and Microscope events, so the job can only be built after m_microscope
                        // is set.
                        m_tool = new Job();
                        // Lets the activity react to the job's PreviewVisible and FocusMethod
                        // changes.
                        m_tool.PropertyChanged += ToolPropertyChanged;
                        m_optionView.SetMicroscope(Microscope);
                        m_generalView.SetMicroscope(Microscope);
                        // Every view shares this one job; the same instance is also reachable
                        // statically through m_tool.
                        m_samplingView.MultiFieldJob = m_tool;
                        m_generalView.MultiFieldJob = m_tool;
                        m_zoneView.MultiFieldJob = m_tool;
                        m_captureView.MultiFieldJob = m_tool;
                        m_preview.MultiFieldJob = m_tool;
                        m_optionView.MultiFieldJob = m_tool;
                        m_focusLimitView.MultiFieldJob = m_tool;
                        // Adds the job's own handler, which runs the capture loop when
                        // CaptureState becomes running. The loop therefore executes inside that
                        // change notification.
                        m_tool.ListentCaptureEvent();
                        // The control value is read as an emulation Magnification object and its
                        // Factor becomes the reference magnification. PixelSize later divides it
                        // by the current magnification.
                        m_tool.ReferenceMagnification = (Microscope.Controls[new LIString("Microscope.ReferenceMagnification")].Value as Jaltevio.Microscopy.Emulation.Magnification).Factor;
                        // Seeds the last-seen stage position, so the first paint compares against
                        // the real position.
                        m_x = Stage.Position.X.Value;
                        m_y = Stage.Position.Y.Value;
                    }
                    else
                    {
                        // A new image view is created below, so the overlay manager drops its
                        // cached view and is marked invalidated. The next paint then rebuilds
                        // every overlay on the new view.
                        m_tool.OverlayManager.m_invalidated = true;
                        m_tool.OverlayManager.ResetLiveImageView();
                    }

                    // The configuration and its resolution are checked on every activation, not
                    // only the first, so a change of camera configuration takes effect the next
                    // time the activity is opened.
                    DeviceConfiguration configuration = ExtendedPropertiesHelper.Value[m_microscope, m_currentConfigurationPropertyName] as DeviceConfiguration;
                    if (configuration == null)
                    {
                        throw new Exception(LocalizedString("ds.A camera configuration must be defined and selected."));
                    }
                    // Looks up the calibration resolution whose name equals the configuration's. A
                    // null name or no match gives null and the exception below.
                    IResolution resolution = Find(configuration.ResolutionName);
                    if (resolution == null)
                    {
                        throw new Exception(LocalizedString("ds.A resolution must be attached to the current camera configuration."));
                    }
                    // The reference resolution, together with ReferenceMagnification, is what
                    // PixelSize, and hence every pixel-to-stage conversion, is derived from.
                    m_tool.ReferenceResolution = resolution;

                    // Adds a view for the device to the main form's multi-image tab. The handlers
                    // below are attached to that new view.
                    m_imageView = Aphelion4.Application.MainForm.MultiImageViewTab.Add(m_microscope).ImageViewControl as ImageView;
                    m_imageView.MouseDoubleClick += OnImageViewMouseDoubleClick;
                    m_imageView.KeyDown += OnImageViewKeyDown;
                    // Paint drives overlay refreshes through OnImageViewUpdate.
                    m_imageView.Paint += OnImageViewUpdate;
                    // Starts live grabbing; the early return skips the deactivation code below.
                    VideoCamera.Grabbing = true;
                    return;
                }

                // Deactivation path. VideoCamera and m_tool are dereferenced here and below, so
                // this path expects a device and a job from an earlier activation.
                if (VideoCamera != null)
                {
                    VideoCamera.Grabbing = false;
                }
                if (m_imageView != null)
                {
                    // Removes the device's view from the tab.
                    Aphelion4.Application.MainForm.MultiImageViewTab.Remove(m_microscope, true);
                }

                // Store the current options
                Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().FileFormat = m_tool.FileNameMask;
                // Job options are written back to the MultiFieldCapture settings object when the
                // activity is deactivated.
                Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().GenerateVirtualImage = m_tool.IsVirtualImage;
                Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().FieldOffset = new CoordinatesD(m_tool.SamplingXOffset, m_tool.SamplingYOffset, Jaltevio.Geometry.AxisEnum.XY);
                Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().RowCount = m_tool.ZoneRow;
                Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().ColCount = m_tool.ZoneCol;
                Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().ScanningPath = m_tool.SamplingPath;
                Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().FocusMethod = m_tool.FocusMethod;
                Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().CaptureMagnification = m_tool.Magnification;
                Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().MaximumRowCount = m_tool.MaximumRow;
                Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().MaximumRowCount = m_tool.MaximumCol;
                Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().MinDelta = m_tool.MinDelta;
            }
        }

        /// <summary>
        /// Reacts to job property changes. PreviewVisible selects which bottom-right panel is
        /// active; FocusMethod shows or hides the focus-limit tab.
        /// </summary>
        void ToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PreviewVisible")
            {
                if ((sender as Job).PreviewVisible)
                {
                    Aphelion4.Application.MainForm.ActivatePanel(m_preview);
                }
                else
                {
                    Aphelion4.Application.MainForm.ActivatePanel(m_quickHelpView);
                }
            }
            if (e.PropertyName == "FocusMethod")
            {
                // These three methods use no focus search range, so the focus-limit view is
                // removed and IsFocusSet is cleared. Every other method gets the view back.
                if (m_tool.FocusMethod == FocusMethodEnum.fmNone
                    || m_tool.FocusMethod == FocusMethodEnum.fmManual
                    || m_tool.FocusMethod == FocusMethodEnum.fmTriangulation)
                {
                    if (m_optionView.GetIndexOf(m_focusLimitView) != -1)
                    {
                        m_optionView.RemoveControl(m_focusLimitView);
                    }
                    m_tool.IsFocusSet = false;
                    return;
                }
                // GetIndexOf returns -1 when the view is absent, so the view is inserted only
                // once.
                if (m_optionView.GetIndexOf(m_focusLimitView) == -1)
                {
                    // Index 1 places it right after the general view, where the constructor first
                    // put it.
                    m_optionView.InsertControl(m_focusLimitView, 1);
                }
            }
        }

        /// <summary>
        /// A left double-click moves the stage so the clicked pixel comes to the image centre. It
        /// is ignored while a capture runs, and before a reference resolution exists, since
        /// PixelSize would throw without one.
        /// </summary>
        void OnImageViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!m_mouseSupportEnabled)
            {
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (m_tool.CaptureState == CaptureStateEnum.csRunning)
            {
                return;
            }
            if (m_tool.ReferenceResolution == null)
            {
                return;
            }
            // Center the stage on the clicked point
            PointD dataPosition = new PointD();
            // Converts the window click into image data coordinates.
            m_imageView.WindowToData(new PointD(e.X, e.Y), ref dataPosition);
            ICoordinates imageSize = VideoCamera.Mode.Size;
            // Subtracting half the image size makes the vector relative to the image centre; the
            // trailing 1 is the homogeneous coordinate. Example: on a 1024x768 camera, a click at
            // data (612, 384) gives the vector (100, 0, 1). With 0.5 µm pixels, a stage in mm,
            // axis sign +1 and no angle, X moves by 100 x 0.0005 = 0.05 mm.
            MoveStage(new double[] { dataPosition.X - imageSize.X.Value / 2.0, dataPosition.Y - imageSize.Y.Value / 2.0, 1 }, ImageToStageMatrix);
        }

        /// <summary>
        /// Arrow keys nudge the stage by half a field step in image space, P and O move Z by one
        /// stage unit, and Tab toggles the Fine control. Keys are ignored while a capture runs or
        /// when there is no reference resolution.
        /// </summary>
        void OnImageViewKeyDown(object sender, KeyEventArgs e)
        {
            if (m_tool.CaptureState == CaptureStateEnum.csRunning)
            {
                return;
            }
            if (m_tool.ReferenceResolution == null)
            {
                return;
            }
            // Field step in pixels: the used field size minus the overlap, see
            // FieldOffsetInPixels.
            ICoordinates fieldOffset = m_tool.FieldOffsetInPixels;
            // Smaller steps while the Control key is pressed
            double step = ((Control.ModifierKeys & Keys.Control) != 0) ? 0.1 : 1;
            // The third element is the homogeneous coordinate. MoveStage subtracts 1 from its
            // result, so leaving it at 1 keeps Z unchanged.
            double[] move = new double[] { 0, 0, 1 };
            switch (e.KeyCode)
            {
                case Keys.Left:
                    // Half a field step per key press. Example: a 1000-pixel step gives 500
                    // pixels, or 50 with Control held.
                    move[0] -= step * fieldOffset.X.Value / 2.0;
                    break;
                case Keys.Right:
                    move[0] += step * fieldOffset.X.Value / 2.0;
                    break;
                case Keys.Up:
                    move[1] -= step * fieldOffset.Y.Value / 2.0;
                    break;
                case Keys.Down:
                    move[1] += step * fieldOffset.Y.Value / 2.0;
                    break;
                // When the matrix's third column is (0, 0, 1), this value passes through
                // unchanged, and MoveStage turns 2 into +1 and 0 into -1 stage unit on Z.
                case Keys.P:
                    move[2]++;
                    break;
                case Keys.O:
                    move[2]--;
                    break;
                case Keys.Tab:
                    if (Microscope.Controls.ContainsKey(m_finePropertyName))
                    {
                        bool fine = (bool)Microscope.Controls[m_finePropertyName].Value;
                        Microscope.Controls[m_finePropertyName].Value = !fine;
                    }
                    break;
            }
            // Called for every key, so an unhandled key issues a move by a zero vector.
            MoveStage(move, ImageToStageMatrix);
        }

        /// <summary>
        /// Maps an image-space vector to a stage displacement, adds it to a copy of the current
        /// position and moves there. If any of X, Y or Z would leave the stage limits, the whole
        /// move is dropped rather than clamped.
        /// </summary>
        void MoveStage(double[] centeredImageC, IMatrixD imageToStageMatrix)
        {
            // Multiplies the 3x3 matrix by the homogeneous vector. The result holds the X and Y
            // displacements, with the homogeneous component in the third slot.
            double[] stageMove = MatrixD.Multiply(imageToStageMatrix, centeredImageC);
            RichPosition target = new RichPosition(Stage.Position);
            target.X += stageMove[0];
            target.Y += stageMove[1];
            // Removes the homogeneous 1, so only the P/O offset reaches Z.
            target.Z += stageMove[2] - 1;

            // Stay within the stage limits
            if (target.X < Stage.MinPosition.X || target.X > Stage.MaxPosition.X)
            {
                return;
            }
            if (target.Y < Stage.MinPosition.Y || target.Y > Stage.MaxPosition.Y)
            {
                return;
            }
            if (target.Z < Stage.MinPosition.Z || target.Z > Stage.MaxPosition.Z)
            {
                return;
            }
            Stage.MoveTo(target);
        }

        /// <summary>
        /// Moves to an absolute position, without the limit checks of the other overload.
        /// </summary>
        internal static void MoveStage(RichPosition targetPos)
        {
            Stage.MoveTo(targetPos);
        }

        /// <summary>
        /// Matrix mapping the centered camera image space onto the stage space at the current magnification.
        /// </summary>
        public static IMatrixD ImageToStageMatrix
        {
            // Pixel-to-stage matrix at the microscope's current magnification, rebuilt on every
            // read. Job.ImageToStageMatrix is cached and uses the job's capture magnification;
            // this one follows whatever magnification the microscope has now.
            get
            {
                IMatrixD matrix = MatrixD.Identity(3);
                // Pixel size in µm converted to the stage's unit for each axis. Example: 0.5 µm
                // with a stage in mm gives 0.0005.
                double pixelSizeX = Jaltevio.Measurements.Globals.Units["µm"].Convert(PixelSize[0], Stage.Unit[AxisEnum.aX]);
                double pixelSizeY = Jaltevio.Measurements.Globals.Units["µm"].Convert(PixelSize[1], Stage.Unit[AxisEnum.aY]);

                // Off-diagonal terms are zeroed explicitly, so only scale and axis sign remain
                // before the optional rotation.
                matrix[0, 1] = matrix[0, 2] = matrix[1, 0] = matrix[1, 2] = matrix[2, 0] = matrix[2, 1] = 0;
                // The axis sign flips the direction for a stage axis that runs opposite to the
                // image axis; e.g. sign -1 with 0.0005 gives -0.0005.
                matrix[0, 0] = AxisSign(AxisEnum.aX) * pixelSizeX;
                matrix[1, 1] = AxisSign(AxisEnum.aY) * pixelSizeY;
                if (m_tool.CameraStageAngle != 0)
                {
                    // The rotation is multiplied on the left, so an image vector is first scaled
                    // and signed, then rotated by the camera-stage angle, converted here from
                    // degrees to radians.
                    matrix = MatrixD.Multiply(new Rotation(m_tool.CameraStageAngle * Math.PI / 180.0).HomogeneousMatrix(), matrix);
                }
                return matrix;
            }
        }

        /// <summary>
        /// Facet lookups go through m_microscope on every call and fail with a null reference
        /// before a device has been found.
        /// </summary>
        public static IStageEx Stage
        {
            get
            {
                return m_microscope.Facets.Find<IStageEx>();
            }
        }

        public static IMicroscope Microscope
        {
            get
            {
                return m_microscope.Facets.Find<IMicroscope>();
            }
        }

        public static IVideoCamera VideoCamera
        {
            get
            {
                return m_microscope.Facets.Find<IVideoCamera>();
            }
        }

        /// <summary>
        /// Sign of the axis direction as reported by the stage. Both pixel-to-stage matrices, the
        /// backlash decisions and AlignLine use it.
        /// </summary>
        public static int AxisSign(AxisEnum axis)
        {
            return Stage.AxisSign(axis);
        }

        /// <summary>
        /// The axes that OnStagePositionChanging pins to their current value; InitializeComputation
        /// assigns it.
        /// </summary>
        public static AxisEnum LockedAxes
        {
            get
            {
                return m_lockedAxes;
            }
            set
            {
                m_lockedAxes = value;
            }
        }

        /// <summary>
        /// Pixel size in µm at the current magnification, computed from the reference resolution.
        /// </summary>
        public static double[] PixelSize
        {
            // Pixel size in µm per axis at the microscope's current magnification. The reference
            // resolution (pixels per unit at the reference magnification) is inverted and
            // converted to µm, then scaled by the reference magnification divided by the current
            // one. Throws when either reference value is missing.
            get
            {
                if (m_tool.ReferenceResolution != null && m_tool.ReferenceMagnification.HasValue)
                {
                    // Example: reference 100x with the microscope at 200x gives a ratio of 0.5.
                    double ratio = m_tool.ReferenceMagnification.Value / Microscope.Magnification;
                    double resolutionX = m_tool.ReferenceResolution[Jaltevio.Geometry.AxisEnum.X];
                    double resolutionY = m_tool.ReferenceResolution[Jaltevio.Geometry.AxisEnum.Y];
                    // 1/resolution is a length per pixel in the resolution's unit. Example: 2
                    // pixels per µm gives 0.5 µm, which the ratio 0.5 above turns into 0.25 µm.
                    double pixelSizeX = m_tool.ReferenceResolution.Unit[Jaltevio.Geometry.AxisEnum.X].Convert(1 / resolutionX, Jaltevio.Measurements.Globals.Units["µm"]);
                    double pixelSizeY = m_tool.ReferenceResolution.Unit[Jaltevio.Geometry.AxisEnum.Y].Convert(1 / resolutionY, Jaltevio.Measurements.Globals.Units["µm"]);
                    return new double[] { pixelSizeX * ratio, pixelSizeY * ratio };
                }
                throw new Exception(LocalizedString("VIS.Pixel size cannot be determined"));
            }
        }

        /// <summary>
        /// Null on microscopes without a SEM facet. Many Job paths branch on this to choose between
        /// setting the working distance and moving the stage in Z.
        /// </summary>
        public static ISEM SEM
        {
            get
            {
                return m_microscope.Facets.Find<ISEM>();
            }
        }

        public static bool IsZeissSEM
        {
            get
            {
                // Matches the runtime type's full name exactly, so any other SEM implementation
                // reports false. Hysteresis correction and the microscope state check depend on
                // this.
                return SEM != null && SEM.GetType().FullName == "Jaltevio.Microscopy.Zeiss.SEM+CSEM";
            }
        }

        public static bool DiscreteMagnifications
        {
            get
            {
                return m_discreteMagnifications;
            }
        }

        public static ImageView ImageView
        {
            get
            {
                return m_imageView;
            }
        }

        /// <summary>
        /// Camera image size divided by the job's resolution (pixels per µm at capture
        /// magnification), giving the field size in µm. Example: 2048 pixels at 4 pixels/µm is 512
        /// µm.
        /// </summary>
        public static ICoordinatesD FieldSize
        {
            get
            {
                ICoordinates imageSize = VideoCamera.Mode.Size;
                IResolution resolution = m_tool.Resolution;
                return new CoordinatesD(Jaltevio.Geometry.AxisEnum.XY)
                {
                    X = imageSize.X.Value / resolution[Jaltevio.Geometry.AxisEnum.X],
                    Y = imageSize.Y.Value / resolution[Jaltevio.Geometry.AxisEnum.Y]
                };
            }
        }

        /// <summary>
        /// Clips a segment to a rectangle.
        /// </summary>
        /// <returns>The clipped segment, null if the segment does not cross the rectangle.</returns>
        public static PointD[] Intersection(PointD[] segment, RectangleD rectangle)
        {
            // Clips a segment to an axis-aligned rectangle. The inside test assumes Top is not
            // greater than Bottom, as in the window coordinates passed by UpdateLineOverlay. If
            // both ends are inside, the segment is returned unchanged; otherwise it is intersected
            // with the four edges.
            PointD start = segment[0];
            PointD end = segment[1];
            List<PointD> insidePoints = new List<PointD>();
            if (start.X >= rectangle.Left && start.X <= rectangle.Right && start.Y >= rectangle.Top && start.Y <= rectangle.Bottom)
            {
                insidePoints.Add(start);
            }
            if (end.X >= rectangle.Left && end.X <= rectangle.Right && end.Y >= rectangle.Top && end.Y <= rectangle.Bottom)
            {
                insidePoints.Add(end);
            }
            // Fully inside: nothing to clip.
            if (insidePoints.Count == 2)
            {
                return new PointD[] { start, end };
            }

            // Each edge is tested as a segment, so only crossings within the edge's own extent
            // count.
            PointD? top = Intersection(segment, new PointD[] { new PointD(rectangle.Left, rectangle.Top), new PointD(rectangle.Right, rectangle.Top) });
            PointD? bottom = Intersection(segment, new PointD[] { new PointD(rectangle.Left, rectangle.Bottom), new PointD(rectangle.Right, rectangle.Bottom) });
            PointD? left = Intersection(segment, new PointD[] { new PointD(rectangle.Left, rectangle.Top), new PointD(rectangle.Left, rectangle.Bottom) });
            PointD? right = Intersection(segment, new PointD[] { new PointD(rectangle.Right, rectangle.Top), new PointD(rectangle.Right, rectangle.Bottom) });
            List<PointD> borderPoints = new List<PointD>();
            if (top.HasValue)
            {
                borderPoints.Add(top.Value);
            }
            if (bottom.HasValue)
            {
                borderPoints.Add(bottom.Value);
            }
            if (left.HasValue)
            {
                borderPoints.Add(left.Value);
            }
            if (right.HasValue)
            {
                borderPoints.Add(right.Value);
            }
            // No crossing and not fully inside: the segment misses the rectangle.
            if (borderPoints.Count == 0)
            {
                return null;
            }
            // Both ends outside: the two crossings bound the visible part. A segment through a
            // corner can hit two edges at the same point.
            if (insidePoints.Count == 0)
            {
                start = borderPoints[0];
                end = borderPoints[1];
            }
            else
            {
                // Keep the border point lying between both ends of the segment
                PointD borderPoint = borderPoints[0];
                // One end inside: of the first two crossings, keep the one lying between the ends,
                // where the dot product (B-S)·(B-E) is negative. Example: S=(0,0), E=(10,0),
                // B=(4,0) gives 4·(-6) = -24, so B is kept. The result runs from that border point
                // to the inside end, whichever end was inside.
                start = ((borderPoint.X - start.X) * (borderPoint.X - end.X) + (borderPoint.Y - start.Y) * (borderPoint.Y - end.Y) < 0) ? borderPoints[0] : borderPoints[1];
                end = insidePoints[0];
            }
            return new PointD[] { start, end };
        }

        /// <summary>
        /// Intersects two segments by intersecting their lines, then keeps the point only if it
        /// lies on both segments.
        /// </summary>
        public static PointD? Intersection(PointD[] segment1, PointD[] segment2)
        {
            double[] lineEquation1 = LineEquation(segment1[0].X, segment1[0].Y, segment1[1].X, segment1[1].Y);
            double[] lineEquation2 = LineEquation(segment2[0].X, segment2[0].Y, segment2[1].X, segment2[1].Y);
            PointD? intersection = Intersection(lineEquation1, lineEquation2);
            if (intersection.HasValue)
            {
                // The intersection must lie on both segments
                double product1 = (intersection.Value.X - segment1[0].X) * (intersection.Value.X - segment1[1].X) + (intersection.Value.Y - segment1[0].Y) * (intersection.Value.Y - segment1[1].Y);
                // The dot product of the vectors from the point to a segment's two ends is at most
                // zero exactly when the point lies between them, ends included. Example: point
                // (5,0) on (0,0)-(10,0) gives 5·(-5) = -25.
                double product2 = (intersection.Value.X - segment2[0].X) * (intersection.Value.X - segment2[1].X) + (intersection.Value.Y - segment2[0].Y) * (intersection.Value.Y - segment2[1].Y);
                if (product1 <= 0 && product2 <= 0)
                {
                    return intersection;
                }
            }
            return null;
        }

        /// <summary>
        /// Intersects two lines given as (a, b, c) coefficients from LineEquation. The coefficients
        /// go into a 3x3 matrix, and its inverse is applied to (0, 0, 1). The determinant is a1·b2
        /// - a2·b1, which is zero for parallel lines; any exception from Inverse is swallowed and
        /// null is returned.
        /// </summary>
        public static PointD? Intersection(double[] lineEquation1, double[] lineEquation2)
        {
            IMatrixD matrix = MatrixD.Identity(3);
            matrix[0, 0] = lineEquation1[0];
            matrix[0, 1] = lineEquation2[0];
            matrix[1, 0] = lineEquation1[1];
            matrix[1, 1] = lineEquation2[1];
            matrix[2, 0] = lineEquation1[2];
            matrix[2, 1] = lineEquation2[2];
            try
            {
                double[] point = MatrixD.Multiply(MatrixD.Inverse(matrix), new double[] { 0, 0, 1 });
                return new PointD(point[0], point[1]);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Returns (a, b, c) with a·x + b·y + c = 0. Vertical lines give (1, 0, -x1); otherwise b
        /// is 1 and a is minus the slope. Example: (0,1)-(2,5) gives a = -2 and c = -1, i.e. y = 2x
        /// + 1, and (2,5) satisfies -4 + 5 - 1 = 0.
        /// </summary>
        public static double[] LineEquation(double x1, double y1, double x2, double y2)
        {
            double[] equation = new double[3];
            if (x1 == x2)
            {
                equation[0] = 1;
                equation[1] = 0;
                equation[2] = -x1;
            }
            else
            {
                equation[0] = (y1 - y2) / (x2 - x1);
                equation[1] = 1;
                equation[2] = -equation[0] * x1 - y1;
            }
            return equation;
        }

        /// <summary>
        /// Paint handler that refreshes the overlays only when the stage has moved since the last
        /// refresh or the overlay manager is marked invalidated. Any exception is swallowed so
        /// painting continues.
        /// </summary>
        void OnImageViewUpdate(object sender, PaintEventArgs e)
        {
            try
            {
                IReadOnlyPosition position = Stage.Position;
                if (position.X == m_x && position.Y == m_y && !m_tool.OverlayManager.m_invalidated)
                {
                    return;
                }
                // Remembered before UpdateOverlay, so the next paint at the same position returns
                // early.
                m_x = position.X.Value;
                m_y = position.Y.Value;
                m_tool.OverlayManager.UpdateOverlay();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stage position-changing handler. Locked axes are pinned by writing the current value
        /// into the final position, which is cast to Position to make it writable. On jog-capable
        /// stages with jog enabled, X and Y each get backlash control 2 when the move goes toward
        /// smaller signed coordinates by more than the accuracy, and 0 otherwise.
        /// </summary>
        static void OnStagePositionChanging(object sender, IPositionChangeEventArgs e)
        {
            if ((m_lockedAxes & AxisEnum.aX) != 0)
            {
                ((Position)e.FinalPosition).X = e.CurrentPosition.X;
            }
            if ((m_lockedAxes & AxisEnum.aY) != 0)
            {
                ((Position)e.FinalPosition).Y = e.CurrentPosition.Y;
            }
            if ((Stage.ExtendedFeatures & ExtendedStageFeatureEnum.esfJog) != 0 && Stage.JogEnabled && e.FinalPosition != null)
            {
                // The tolerance defaults to 0.001 when the stage reports no accuracy; otherwise
                // the X accuracy is used for both axes.
                double accuracy = ((Stage.ExtendedFeatures & ExtendedStageFeatureEnum.esfAccuracy) == 0) ? 0.001 : Stage.Accuracy[AxisEnum.aX].Value;
                // Example: sign +1, current X 10, final X 9.5, accuracy 0.001: 9.5 < 9.999, so 2.
                // Moving to 10.5 gives 0. Sign -1 reverses which direction counts.
                Stage.Controls[m_xBacklashControlName].Value = (AxisSign(AxisEnum.aX) * e.FinalPosition.X < AxisSign(AxisEnum.aX) * e.CurrentPosition.X - accuracy) ? 2 : 0;
                Stage.Controls[m_yBacklashControlName].Value = (AxisSign(AxisEnum.aY) * e.FinalPosition.Y < AxisSign(AxisEnum.aY) * e.CurrentPosition.Y - accuracy) ? 2 : 0;
            }
        }

        /// <summary>
        /// Finds the calibration resolution by exact name, returning the first match or null.
        /// </summary>
        IResolution Find(LIString resolutionName)
        {
            if (resolutionName == null)
            {
                return null;
            }
            foreach (IResolution resolution in Aphelion4.Application.Settings.Calibration.Resolutions)
            {
                if (resolution.Name() == resolutionName)
                {
                    return resolution;
                }
            }
            return null;
        }

        /// <summary>
        /// Scoped change to a microscope control. The first constructor records the current value,
        /// the second also sets a new one, and Dispose writes the recorded value back. It is used
        /// in using blocks around the capture loop, and a control missing from Controls is skipped
        /// at each step.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
        internal class ControlRestore : IDisposable
        {
            LIString m_controlName;
            object m_value;

            public ControlRestore(LIString controlName)
            {
                m_controlName = controlName;

                if (MultiFieldCapture.Microscope.Controls.ContainsKey(m_controlName))
                {
                    m_value = MultiFieldCapture.Microscope.Controls[m_controlName].Value;
                }
            }

            /// <summary>
            /// Chains to the recording constructor first, so the value Dispose restores is the one
            /// from before newValue.
            /// </summary>
            public ControlRestore(LIString controlName, object newValue)
                : this(controlName)
            {
                if (MultiFieldCapture.Microscope.Controls.ContainsKey(m_controlName))
                {
                    MultiFieldCapture.Microscope.Controls[m_controlName].Value = newValue;
                }
            }

            public void Dispose()
            {
                if (MultiFieldCapture.Microscope.Controls.ContainsKey(m_controlName))
                {
                    MultiFieldCapture.Microscope.Controls[m_controlName].Value = m_value;
                }
            }
        }
        
        /// <summary>
        /// This class handles all the stuff associated with scanning the stage and
        /// generating the images.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "msg")]
        internal class Job : IPropertyChangeEvents
        {
            #region PropertyChanges related members

            /// <summary>
            /// Backing stores for the change events, created on first subscription; a remove before
            /// any add does nothing. Every notifying setter passes both stores to
            /// PropertyChangeEventsHelper.Assign.
            /// </summary>
            WeakMulticastDelegate m_propertyChanging;
            WeakMulticastDelegate m_propertyChanged;

            /// <summary>
            /// Event occurring when a property is about to change.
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
            /// Event occuring when a property has changed.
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
            
            /// <summary>
            /// Capture magnification. The microscope is switched to it when a capture starts, and
            /// Job.PixelSize scales to it.
            /// </summary>
            double m_magnification = 10;

            /// <summary>
            /// Returned by RotationCenter and used by OverlayManager.AlignLine as the centre of the
            /// XY rotation.
            /// </summary>
            ICoordinatesD m_rotationCenter = new CoordinatesD(63.4, 65.4, Jaltevio.Geometry.AxisEnum.XY);
            /// <summary>
            /// Capture rectangle
            /// </summary>
            IRectangleF m_capturePolygonBounds;
            /// <summary>
            /// Stage-space rectangle grown around the capture rectangle by one field, ROI offset
            /// included. GetCaptureRectangle computes it and the overlay draws it.
            /// </summary>
            IRectangleF m_extendedCapturePolygonBounds;
           
            /// <summary>
            /// When true and an ROI exists, saved images are cropped to the ROI.
            /// </summary>
            bool m_saveROIOnly = true;
            IRectangleF m_rectangleOfInterest;
            /// <summary>
            /// User-placed stage points. Adding or removing items fires handlers that keep
            /// m_capturePolygonLoops and m_positions in step and recompute the capture rectangle
            /// and the focus plane.
            /// </summary>
            StrongCollection<RichPosition> m_capturePolygonPos = new StrongCollection<RichPosition>();
            /// <summary>
            /// Each pair is (first index, point count) of one polygon loop; only the last loop
            /// grows or shrinks.
            /// </summary>
            StrongCollection<Pair<int, int>> m_capturePolygonLoops = new StrongCollection<Pair<int, int>>();
            /// <summary>
            /// Every point the overlay shows: the polygon points plus the alignment points added by
            /// OverlayManager.
            /// </summary>
            StrongCollection<RichPosition> m_positions = new StrongCollection<RichPosition>();

            bool m_useSeparateImageInfoFiles;
            string m_cameraModeName;
            /// <summary>
            /// Composite format built by InitializeComputation from FileFolder and FileNameMask,
            /// with {0} for the detector, {1} for the row and {2} for the column.
            /// </summary>
            string m_fileMask;
            /// <summary>
            /// Overlap between neighbouring fields in pixels, subtracted from the used field size
            /// to get the step.
            /// </summary>
            ICoordinates m_overlapSize = new Coordinates(0, 0, Jaltevio.Geometry.AxisEnum.XY);
            string m_fileFolder;
            string m_fileName;
            FocusMethodEnum m_focusMethod;
            SamplingPathEnum m_samplingPath;
            double m_samplingXOffset;
            double m_samplingYOffset;    
            // Number of images scanned vertically: row count
            int m_rowCount;
            // Number of images scanned horizontally: column count
            int m_colCount;
            /// <summary>
            /// Stored to settings on deactivation through MaximumRow and MaximumCol.
            /// </summary>
            int m_rowMax = 1000;
            int m_colMax = 1000;
            /// <summary>
            /// Cached pixel-to-stage matrix and its inverse, recomputed on the next read while the
            /// flag is true. The flag starts true, so the first read builds both.
            /// </summary>
            IMatrixD m_imageToStageMatrix;
            IMatrixD m_stageToImageMatrix;
            bool m_imageToStageMatrixInvalidated = true;
            /// <summary>
            /// Angle in degrees between the camera and stage horizontal axes.
            /// </summary>
            double m_cameraStageAngle;
            /// <summary>
            /// Null until Active assigns it; on a SEM the getter returns the SEM's magnification
            /// instead.
            /// </summary>
            double? m_referenceMagnification;
            IResolution m_referenceResolution;
            /// <summary>
            /// Starts stopped, which is the only state in which InitializeComputation does any
            /// work.
            /// </summary>
            CaptureStateEnum m_captureState = CaptureStateEnum.csStopped;
            bool m_reqConf;
            bool m_freezeOnEnd;
            bool m_ehtOffEnd;
            LIStringCollection m_monitoredMicroscopeControlNames = new LIStringCollection();
            /// <summary>
            /// Milliseconds written to the stage's position-changed delay control at
            /// initialization.
            /// </summary>
            int m_postMoveDelay = 500;    //ms
            /// <summary>
            /// InitializeComputation throws when the field grid exceeds this count.
            /// </summary>
            int m_maximumFieldCount = 40000;
            /// <summary>
            /// When false, grabbing stops during a capture and the capture view is made current.
            /// </summary>
            bool m_stayInLiveMode = true;
            /// <summary>
            /// Set true through PropertyRestore for the whole loop, so a CaptureState change back
            /// to running while the loop is active returns at once instead of starting a second
            /// loop.
            /// </summary>
            bool m_inLoop;
            DeviceControlDictionary m_monitoredMicroscopeControls = new DeviceControlDictionary();
            /// <summary>
            /// Value of each monitored control at initialization, keyed by name;
            /// OnSEMControlsPropertyChanged writes these back while a capture runs.
            /// </summary>
            global::System.Collections.Generic.Dictionary<string, object> m_controlValues = new global::System.Collections.Generic.Dictionary<string, object>();
            /// <summary>
            /// GetStagePosition averages this many reads spaced this many milliseconds apart; the
            /// defaults give 10 reads over about 200 ms.
            /// </summary>
            int m_stagePositionSamplingInterval = 20;
            int m_stagePositionSamplingCount = 10;

            /// <summary>
            /// Fields processed so far, successes and failures alike. It is also the index of the
            /// first move when a capture starts or resumes.
            /// </summary>
            int m_capturedFieldCount;
            DateTime m_startTime;
            int m_startCount;

            /// <summary>
            /// Field positions in scan order, indexed by the Index that InitializeComputation
            /// assigns.
            /// </summary>
            internal RichPosition[] m_fieldsPositions;
            /// <summary>
            /// Folders created and file names written during the current run, used by
            /// EraseCapturedImages. Both lists are reset each time the capture loop starts.
            /// </summary>
            List<string> m_imgFolders = new List<string>();
            List<string> m_imgFileNames = new List<string>();

            ICoordinatesD m_capturePolygonSizeInPixels;
            CapturePolygonModeEnum m_capturePolygonMode;

            /// <summary>
            /// [left offset, bottom offset, width, height] in pixels relative to a field centre,
            /// from GetFieldExtents.
            /// </summary>
            int[] m_fieldExtents;
            int m_fieldCount;
            int m_positionsFontSize = 20;

            int m_zoneRow = 1;
            int m_zoneCol = 1;

            /// <summary>
            /// Bracket width at which FocusAutomatic stops narrowing.
            /// </summary>
            double m_deltaMin = 0.01;

            double m_autoDelta = 10.0;
            double m_autoWTrigDelta = 1.0;
            /// <summary>
            /// Focus plane (A, B, C) with z = A·x + B·y + C in stage units, fitted by
            /// GetCaptureRectangle from at least three focus points. It is null when there are
            /// fewer points or the fit fails.
            /// </summary>
            double[] m_samplePlaneEquation;

            /// <summary>
            /// Drift tolerance and retry limit for snapping; a retry count of 0 or less disables
            /// the drift check.
            /// </summary>
            internal double m_maximumStageDrift;
            internal int m_maximumStageDriftRetryCount;

            /// <summary>
            /// Last snapped image. It is reused and cleared for skipped fields, so they produce a
            /// blank of the same size.
            /// </summary>
            IImage m_capturedImage;
            internal double[] m_contrast;
            internal double[] m_brightness;
            /// <summary>
            /// Counts the fields whose processing threw; reset by InitializeComputation.
            /// </summary>
            int m_failureCount;
            int m_remainingFieldCount;

            /// <summary>
            /// Capture polygon in image pixel coordinates, used to decide which fields to skip.
            /// </summary>
            IMultiPolygonF m_capturePolygon;
            double m_progressValue;

            bool m_dispOverlay = true;
            Color m_previewCapturedColor = Color.PaleGreen;
            Color m_previewNotCapturedColor = Color.Red;
            Color m_previewPolygonColor = Color.LightSkyBlue;
            Color m_captureRectangleColor = Color.LightGreen;
            Color m_alignmentLineColor = Color.Orange;
            Color m_focusPositionsColor = Color.GreenYellow;
            Color m_positionsColor = Color.DarkOrange;

            /// <summary>
            /// Drives which bottom-right panel the activity activates.
            /// </summary>
            bool m_previewVisible;
            OverlayManager m_overlayManager;

            /// <summary>
            /// When true, a virtual-image XML is written to FileName after all fields are done.
            /// </summary>
            bool m_isVirtualImage;
            DefinitionMethodEnum m_rectangleDefMethod;

            bool m_focusSet = false;
            bool m_focusTriangulationEnabled = true;

            /// <summary>
            /// The mask as typed by the user, with {Detector}, {Row} and {Col} placeholders; it is
            /// turned into m_fileMask at initialization.
            /// </summary>
            string m_UIfileMask = "";

            // Standard constructor
            public Job()
            {
                // The overlay manager subscribes to Stage and Microscope in its constructor, so a
                // Job can only be built once MultiFieldCapture has a device.
                m_overlayManager = new OverlayManager();
                m_overlayManager.MultiFieldJob = this;
                

                // Keeps loops, names and the capture rectangle in step with the point collection.
                m_capturePolygonPos.ItemAdded += OnCapturePolygonItemAdded;
                m_capturePolygonPos.ItemRemoved += OnCapturePolygonItemRemoved;
            }

            /// <summary>
            /// Called once by MultiFieldCapture after creating the job. Each call adds another
            /// subscription of the capture-loop handler.
            /// </summary>
            public void ListentCaptureEvent()
            {
                this.PropertyChanged += OnJobPropertyChanged;
            }

            public int ZoneRow
            {
                get
                {
                    return m_zoneRow;
                }
                set
                {
                    m_zoneRow = value;
                }
            }

            public int ZoneCol
            {
                get
                {
                    return m_zoneCol;
                }
                set
                {
                    m_zoneCol = value;
                }
            }

            public int MaximumRow
            {
                get
                {
                    return m_rowMax;
                }
                set
                {
                    m_rowMax = value;
                }
            }
            public int MaximumCol
            {
                get
                {
                    return m_colMax;
                }
                set
                {
                    m_colMax = value;
                }
            }

            public double MinDelta
            {
                get
                {
                    return m_deltaMin;
                }
                set
                {
                    m_deltaMin = value;
                }
            }

            /// <summary>
            /// Half-width of the initial focus bracket for the automatic method, read from
            /// settings.
            /// </summary>
            double AutoDelta
            {
                get
                {
                    return Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().AutoDelta;
                }
            }

            /// <summary>
            /// The same for the automatic-with-triangulation method, which starts from the plane's
            /// Z.
            /// </summary>
            double AutoWTrigDelta
            {
                get
                {
                    return Aphelion4.Application.Settings.Get<Aphelion4.Settings.MultiFieldCapture>().AutoWTrigDelta;
                }
            }
            /// <summary>
            /// The user-facing mask. UseTIFF and WriteVirtualImgXML read it as typed;
            /// InitializeComputation converts it into m_fileMask.
            /// </summary>
            public string FileNameMask
            {
                get
                {
                    return m_UIfileMask;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "FileNameMask", "m_UIfileMask", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public string FileFolder
            {
                get
                {
                    return m_fileFolder;
                }
                set
                {
                    m_fileFolder = value;
                }
            }

            public string FileName
            {
                get
                {
                    return m_fileName;
                }
                set
                {
                    m_fileName = value;
                }
            }

            public bool IsVirtualImage
            {
                get
                {
                    return m_isVirtualImage;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "IsVirtualImage", "m_isVirtualImage", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// Cleared by the activity when the focus method needs no focus limits.
            /// </summary>
            public bool IsFocusSet
            {
                get
                {
                    return m_focusSet;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "IsFocusSet", "m_focusSet", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public FocusMethodEnum FocusMethod
            {
                get
                {
                    return m_focusMethod;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "FocusMethod", "m_focusMethod", value, m_propertyChanging, m_propertyChanged);
                }
            }
            /// <summary>
            /// Progress as a count of fields processed, set from UpdateProgression and
            /// InitializeComputation.
            /// </summary>
            public double ProgressValue
            {
                get
                {                         
                    return m_progressValue;
                }
                set
                {
                    // The field is set to -1 before the assignment, so the helper receives -1 as
                    // the previous value.
                    m_progressValue = -1;
                    PropertyChangeEventsHelper.Assign(this, "ProgressValue", "m_progressValue", value, m_propertyChanging, m_propertyChanged);                 
                }
            }

            /// <summary>
            /// Row-by-row or serpentine order, which InitializeComputation uses to number the
            /// fields.
            /// </summary>
            public SamplingPathEnum SamplingPath
            {
                get
                {
                    return m_samplingPath;
                }
                set
                {
                    m_samplingPath = value;
                }
            }

            /// <summary>
            /// Extra pixel spacing added to each field step in X; also stored to settings.
            /// </summary>
            public double SamplingXOffset
            {
                get
                {
                    return m_samplingXOffset;
                }
                set
                {                    
                    PropertyChangeEventsHelper.Assign(this, "SamplingXOffset", "m_samplingXOffset", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public double SamplingYOffset
            {
                get
                {
                    return m_samplingYOffset;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "SamplingYOffset", "m_samplingYOffset", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// This member holds the capture polygon. It has a one-to-one correspondence
            /// with the image pixel space.
            /// </summary>
            [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
            public StrongCollection<RichPosition> CapturePolygon
            {
                get
                {
                    return m_capturePolygonPos;
                }
            }

            [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
            public Jaltevio.System.Collections.Generic.ICollection<Pair<int, int>> CapturePolygonLoops
            {
                get
                {
                    return m_capturePolygonLoops;
                }
            }

            /// <summary>
            /// This member holds the number of images scanned vertically.
            /// </summary>
            public int RowCount
            {
                get
                {
                    return m_rowCount;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "RowCount", "m_rowCount", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// This member holds the number of images scanned horizontally.
            /// </summary>
            public int ColCount
            {
                get
                {
                    return m_colCount;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "ColCount", "m_colCount", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// Step between field centres in pixels. Example: a 1024-pixel field with a 100-pixel
            /// overlap gives 924.
            /// </summary>
            public ICoordinates FieldOffsetInPixels
            {
                get
                {
                    ICoordinates fieldSize = UsedFieldSizeInPixels;
                    return new Coordinates(Jaltevio.Geometry.AxisEnum.XY)
                    {
                        X = fieldSize.X - OverlapSize.X,
                        Y = fieldSize.Y - OverlapSize.Y
                    };
                }
            }

            /// <summary>
            /// This member holds the size of each image in real world units. The size can
            /// be a sub-rectangle of the camera's physical size.
            /// </summary>
            /// <seealso cref="UsedFieldSizeInPixels"></seealso>
            public ICoordinatesD UsedFieldSize
            {
                // The ROI size, or the camera size without an ROI, divided by the resolution in
                // pixels per µm. Example: 1000 pixels at 2 pixels/µm give 500 µm.
                get
                {
                    ICoordinates fieldSize = ImageSize;
                    IResolution resolution = Resolution;
                    return new CoordinatesD(Jaltevio.Geometry.AxisEnum.XY) 
                    {
                        X = ((RectangleOfInterest != null) ? RectangleOfInterest.BoundingBox.Width : fieldSize.X.Value) / resolution[Jaltevio.Geometry.AxisEnum.X], 
                        Y = ((RectangleOfInterest != null) ? RectangleOfInterest.BoundingBox.Height : fieldSize.Y.Value) / resolution[Jaltevio.Geometry.AxisEnum.Y] 
                    };
                }
            }

            /// <summary>
            /// This member holds the size of each image in pixels. The size can
            /// be a sub-rectangle of the camera's physical size.
            /// </summary>
            /// <seealso cref="UsedFieldSize"></seealso>
            public ICoordinates UsedFieldSizeInPixels
            {
                // Same as UsedFieldSize but in whole pixels; the ROI size is truncated to int.
                get
                {
                    ICoordinates fieldSize = ImageSize;
                    return new Coordinates(Jaltevio.Geometry.AxisEnum.XY)
                    {
                        X = (RectangleOfInterest != null) ? (int)RectangleOfInterest.BoundingBox.Width : (int)fieldSize.X.Value,
                        Y = (RectangleOfInterest != null) ? (int)RectangleOfInterest.BoundingBox.Height : (int)fieldSize.Y.Value
                    };
                }
            }

            public ICoordinates OverlapSize
            {
                get
                {
                    return m_overlapSize;
                }
                set
                {
                    // Do not compare directly for equality, Because once this value has been stored
                    // m_overlapSize is actualy of type Coordinates, with members of type long, and
                    // not of type ICoordinates
                    if ((m_overlapSize.X == value.X) && (m_overlapSize.Y == value.Y))
                    {
                        // Equal X and Y leave the value and its listeners untouched.
                        return;
                    }

                    PropertyChangeEventsHelper.Assign(this, "OverlapSize", "m_overlapSize", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public bool PreviewVisible
            {
                get
                {
                    return m_previewVisible;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "PreviewVisible", "m_previewVisible", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// This member holds the size of camera's active sensor.
            /// </summary>
            /// <seealso cref="CameraMode"></seealso>
            public ICoordinates ImageSize
            {
                // Size of the current camera mode; reading it may reselect the mode, see
                // CameraMode.
                get
                {
                    return CameraMode.Size;
                }
            }

            public double Magnification
            {
                get
                {
                    return m_magnification;
                }
                // The matrix is invalidated before GetCaptureRectangle, so that call uses the
                // pixel size at the new magnification. Points mapped to pixels and back give the
                // same capture rectangle. The extended rectangle, which adds one field in pixels,
                // does change size, and the field grid is recomputed when a rectangle exists.
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "Magnification", "m_magnification", value, m_propertyChanging, m_propertyChanged);
                    ImageToStageMatrixInvalidated = true;
                    SetCaptureRectangle(GetCaptureRectangle(out m_samplePlaneEquation));
                    // InitializeComputation does nothing unless the capture is stopped.
                    if (CaptureRectangle != null)
                    {
                        InitializeComputation();
                    }
                }
            }

            /// <summary>
            /// This member holds the camera mode currently used for the capture.
            /// </summary>
            /// <seealso cref="ImageSize"/>
            public IMode CameraMode
            {
                // Returns the camera mode named m_cameraModeName. If the lookup throws, for an
                // unset or unknown name, the first available mode's name is stored and that mode
                // is returned.
                get
                {
                    try
                    {
                        return MultiFieldCapture.VideoCamera.AvailableModes[m_cameraModeName];
                    }
                    catch
                    {
                        m_cameraModeName = ((Jaltevio.System.Collections.Generic.IDictionary<LIString, IMode>)MultiFieldCapture.VideoCamera.AvailableModes).Keys[0].DefaultLocalizedString;
                        return MultiFieldCapture.VideoCamera.AvailableModes[m_cameraModeName];
                    }
                }
            }

            public IRectangleF RectangleOfInterest
            {
                get
                {
                    return m_rectangleOfInterest;
                }
                // Clamps each corner of a new ROI into [0, image size] and raises the change only
                // when the clamped corners differ. Example: in a 1024-wide image, X1 -5 and X2
                // 1100 become 0 and 1024. The rectangle object that was passed in is modified.
                set
                {
                    // Same object, or both null: nothing to do.
                    if (value == m_rectangleOfInterest)
                        return;

                    // Validate borders
                    if (value != null)
                    {
                        value.X1 = Math.Max(0, Math.Min((float)ImageSize.X.Value, value.X1));
                        value.Y1 = Math.Max(0, Math.Min((float)ImageSize.Y.Value, value.Y1));
                        value.X2 = Math.Max(0, Math.Min((float)ImageSize.X.Value, value.X2));
                        value.Y2 = Math.Max(0, Math.Min((float)ImageSize.Y.Value, value.Y2));

                        //Check for changes.
                        if (m_rectangleOfInterest != null
                            && value.X1 == m_rectangleOfInterest.X1
                            && value.Y1 == m_rectangleOfInterest.Y1
                            && value.X2 == m_rectangleOfInterest.X2
                            && value.Y2 == m_rectangleOfInterest.Y2)
                            return;
                    }

                    PropertyChangeEventsHelper.Assign(this, "RectangleOfInterest", "m_rectangleOfInterest", value, m_propertyChanging, m_propertyChanged);
                }
            }

            internal bool ImageToStageMatrixInvalidated
            {
                get
                {
                    return m_imageToStageMatrixInvalidated;
                }

                set
                {
                    m_imageToStageMatrixInvalidated = value;
                }
            }

            /// <summary>
            /// This member holds the 3x3 matrix mapping the camera's image space onto the stage space.
            /// </summary>
            public Jaltevio.Math.IMatrixD ImageToStageMatrix
            {
                // Cached pixel-to-stage matrix at the job's capture magnification: a diagonal of
                // axis sign times pixel size in stage units, then rotated by CameraStageAngle. It
                // is recomputed only while ImageToStageMatrixInvalidated is true, and the inverse
                // is refreshed in the same pass.
                [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
                get
                {
                    if (ImageToStageMatrixInvalidated)
                    {
                        if (m_imageToStageMatrix == null)
                        {
                            m_imageToStageMatrix = MatrixD.Identity(3);
                        }
                        // Job.PixelSize in µm converted to the stage unit; despite the _mm suffix,
                        // the target is whatever unit the stage reports.
                        double pixelSizeX_mm = Jaltevio.Measurements.Globals.Units["µm"].Convert(PixelSize[0], MultiFieldCapture.Stage.Unit[AxisEnum.aX]);
                        double pixelSizeY_mm = Jaltevio.Measurements.Globals.Units["µm"].Convert(PixelSize[1], MultiFieldCapture.Stage.Unit[AxisEnum.aY]);

                        m_imageToStageMatrix[0, 1] = m_imageToStageMatrix[0, 2] = m_imageToStageMatrix[1, 0] = m_imageToStageMatrix[1, 2] = m_imageToStageMatrix[2, 0] = m_imageToStageMatrix[2, 1] = 0;
                        m_imageToStageMatrix[0, 0] = MultiFieldCapture.AxisSign(AxisEnum.aX) * pixelSizeX_mm;
                        m_imageToStageMatrix[1, 1] = MultiFieldCapture.AxisSign(AxisEnum.aY) * pixelSizeY_mm;

                        if (m_cameraStageAngle != 0)
                        {
                            m_imageToStageMatrix = MatrixD.Multiply(new Rotation(m_cameraStageAngle * Math.PI / 180.0).HomogeneousMatrix(), m_imageToStageMatrix);
                        }
                        // The inverse is computed here rather than in StageToImageMatrix, so both
                        // matrices always come from the same pass.
                        m_stageToImageMatrix = MatrixD.Inverse(m_imageToStageMatrix);
                        ImageToStageMatrixInvalidated = false;
                    }
                    return m_imageToStageMatrix;
                }
            }

            /// <summary>
            /// This member holds the 3x3 matrix mapping the stage space onto the camera's image space.
            /// </summary>
            public Jaltevio.Math.IMatrixD StageToImageMatrix
            {
                [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
                get
                {
                    // Reading ImageToStageMatrix recomputes m_stageToImageMatrix as a side effect.
                    if (ImageToStageMatrixInvalidated)
                    {
                        // Recompute inverse matrix
                        IMatrixD m = ImageToStageMatrix;
                    }
                    return m_stageToImageMatrix;
                }
            }

            /// <summary>
            /// Pixel size at the job's magnification, derived from the static PixelSize at the
            /// microscope's current magnification. Example: 0.5 µm at microscope 100x with the job
            /// at 200x gives den 2, so 0.25 µm. The magnification control's value must be a boxed
            /// double.
            /// </summary>
            public double[] PixelSize
            {
                [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")] 
                get
                {
                    double den = Magnification / (double)Microscope.Controls[m_magnificationControlName].Value;
                    double[] pixelSize = new double[2];
                    return new double[] 
                                { MultiFieldCapture.PixelSize[0] / den, 
                                MultiFieldCapture.PixelSize[1] / den };
                }
            }

            /// <summary>
            /// This member holds the angle in degrees between the camera's horizontal axis
            /// and the stage's horizontal axis.
            /// </summary>
            /// <seealso cref="ImageToStageMatrix"></seealso>
            /// <seealso cref="StageToImageMatrix"></seealso>
            public double CameraStageAngle
            {
                get
                {
                    return m_cameraStageAngle;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "CameraStageAngle", "m_cameraStageAngle", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// On a SEM, the SEM's live magnification is returned and the stored value is ignored.
            /// </summary>
            public double? ReferenceMagnification
            {
                get
                {
                    if (MultiFieldCapture.SEM != null)
                    {
                        return MultiFieldCapture.SEM.Magnification;
                    }
                    return m_referenceMagnification;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "ReferenceMagnification", "m_referenceMagnification", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public IResolution ReferenceResolution
            {
                get
                {
                    // On a SEM, once a reference resolution is set, it is rewritten from the SEM's
                    // pixel-size control on each read, as 1/size per axis. Example: a size of
                    // 0.002 gives 500 pixels per unit.
                    if (MultiFieldCapture.SEM != null && m_referenceResolution != null)
                    {
                        // On a SEM the reference resolution, once set, is rewritten from the SEM's
                        // live pixel size each time it is read.
                        double[] res = (double[])MultiFieldCapture.SEM.Controls[MultiFieldCapture.m_pixelSizeControlName].Value;
                        m_referenceResolution[Jaltevio.Geometry.AxisEnum.X] = 1 / res[0];
                        m_referenceResolution[Jaltevio.Geometry.AxisEnum.Y] = 1 / res[1];
                        return m_referenceResolution;
                    }
                    return m_referenceResolution;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "ReferenceResolution", "m_referenceResolution", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// This member holds the job's execution status.
            /// </summary>
            public CaptureStateEnum CaptureState
            {
                get
                {
                    return m_captureState;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "CaptureState", "m_captureState", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// This method gets called each time a user clicks on the Capture button.
            /// </summary>
            public void StartComputation()
            {
                // Returns early when the disk-space check fails or the user declines. The estimate
                // uses the remaining field count from the last initialization.
                if (!CheckDiskSpace())
                {
                    return;
                }

                // Recomputes positions while still stopped; setting running then starts the loop
                // in OnJobPropertyChanged.
                InitializeComputation();
                CaptureState = CaptureStateEnum.csRunning;
            }

            /// <summary>
            /// This method is called to cancel a capture in progress.
            /// </summary>
            public void CancelComputation()
            {
                // Asks for confirmation only when at least one field has been processed. Stopping
                // first lets InitializeComputation run, which resets counts and positions; then
                // the current run's files are deleted without a second prompt.
                if (CapturedFieldCount > 0 && MessageBox.Show(LocalizedString("Do you want to cancel the capture and erase all the images captured so far ?")
                                                            , Application.AssemblyProduct
                                                            , MessageBoxButtons.YesNo
                                                            , MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                CaptureState = CaptureStateEnum.csStopped;
                InitializeComputation();

                using (new PropertyRestore(Application.MainForm, "Cursor", Cursors.WaitCursor))
                {
                    EraseCapturedImages(null);
                }
            }

            /// <summary>
            /// This method gets called each time a user clicks on the Pause button.
            /// </summary>
            public void PauseComputation()
            {
                // The loop sees a state other than running at its next check and stops. Captured
                // fields keep their flags, so resuming continues with the rest.
                CaptureState = CaptureStateEnum.csPaused;
            }

            /// <summary>
            /// This member gets called each time a user clicks on the Resume button.
            /// </summary>
            public void ResumeComputation()
            {
                // Outside the loop this restarts it; inside the loop, m_inLoop makes the handler
                // return.
                CaptureState = CaptureStateEnum.csRunning;
            }

            public bool ReqConfirmation
            {
                get
                {
                    return m_reqConf;
                }
                set
                {
                    m_reqConf = value;
                }
            }

            public bool FreezeOnEnd
            {
                get
                {
                    return m_freezeOnEnd;
                }
                set
                {
                    m_freezeOnEnd = value;
                }
            }

            public bool EHTOffEnd
            {
                get
                {
                    return m_ehtOffEnd;
                }
                set
                {
                    m_ehtOffEnd = value;
                }
            }
             

            /// <summary>
            /// This member holds the number of captured fields.
            /// </summary>
            public int CapturedFieldCount
            {
                get
                {
                    return m_capturedFieldCount;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "CapturedFieldCount", "m_capturedFieldCount", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public DefinitionMethodEnum RectangleDefMethod
            {
                get
                {
                    return m_rectangleDefMethod;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "RectangleDefMethod", "m_rectangleDefMethod", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// Runs the whole capture when CaptureState changes to running, and restores live mode,
            /// joystick and panel for any other state. Setting the state from inside the loop
            /// re-enters this handler, so the else branch runs before the loop has returned.
            /// </summary>
            void OnJobPropertyChanged(object sender, IPropertyChangedEventArgs e)
            {
                if (e.PropertyName == "CaptureState")
                {
                    // Start / Resume
                    if (CaptureState == CaptureStateEnum.csRunning)
                    {
                        if (m_inLoop)
                        { 
                            return; 
                        }

                        // The capture runs at the job's magnification.
                        if (MultiFieldCapture.Microscope.Magnification != Magnification)
                        {
                            MultiFieldCapture.Microscope.Magnification = Magnification;
                        }

                        if (!StayInLiveMode)
                        {
                            MultiFieldCapture.VideoCamera.Grabbing = false;
                        }
                        
                        // New lists for this run; files written in a run before a pause are no
                        // longer listed afterwards.
                        m_imgFolders = new List<string>();
                        m_imgFileNames = new List<string>();

                        // Moves to the field at index CapturedFieldCount and disables the joystick
                        // before the loop starts.
                        MultiFieldCapture.Stage.MoveTo(m_fieldsPositions[CapturedFieldCount]);
                        MultiFieldCapture.Stage.JoystickEnabled = false;

                        // The panel is disabled (1) here; the else branch writes 0 back.
                        if (MultiFieldCapture.Microscope.Controls.ContainsKey(MultiFieldCapture.m_panelDisableControlName))
                        {
                            MultiFieldCapture.Microscope.Controls[MultiFieldCapture.m_panelDisableControlName].Value = 1;
                        }

                        // Start time and start count let progress be measured from this run.
                        m_startTime = DateTime.Now;
                        m_startCount = CapturedFieldCount;

                        // The noise-reduction control is saved and restored, m_inLoop is true for
                        // the duration of the loop, and NRRestore is set to false until the loop
                        // ends. Fields are visited in scan-index order while the state stays
                        // running.
                        using (new ControlRestore(MultiFieldCapture.m_noiseReductionControlName))
                        using (new PropertyRestore(this, "m_inLoop", true))
                        using (new ControlRestore(MultiFieldCapture.m_nrRestoreControlName, false /* No NR */))
                        for (int i = 0; i < m_fieldCount && CaptureState == CaptureStateEnum.csRunning; ++i)
                        {
                                RichPosition position = m_fieldsPositions[i];
                            // Fields already captured, e.g. before a pause, are skipped.
                            if (!position.Captured)
                            {
                                try
                                {
                                    // Skipped fields, those outside the polygon, get no state
                                    // check, no move and no focus.
                                    if (!position.Skip)
                                    {
                                        // May pause the capture on a SEM error flag; the state is
                                        // tested right after.
                                        CheckMicroscopeState();

                                        if (CaptureState != CaptureStateEnum.csRunning) 
                                        { 
                                            break; 
                                        }

                                        // Keeps the current Z, so the XY move starts from the
                                        // focus reached at the previous field.
                                        position.Z = MultiFieldCapture.Stage.Position.Z;
                                        MultiFieldCapture.Stage.MoveTo(position);

                                        // Focus: when a plane is fitted, it sets a first Z for
                                        // every method except none and manual. The automatic
                                        // methods then search around that Z with their own bracket
                                        // width. The resulting Z is written back into the
                                        // position.
                                        if (m_focusMethod != FocusMethodEnum.fmNone && m_focusMethod != FocusMethodEnum.fmManual)
                                        {
                                            if (m_samplePlaneEquation != null)
                                            {
                                                FocusTriangulation(position, m_samplePlaneEquation);
                                            }

                                            if (m_focusMethod == FocusMethodEnum.fmAutomatic)
                                            {
                                                FocusAutomatic(position, AutoDelta, m_deltaMin);
                                            }

                                            if (m_focusMethod == FocusMethodEnum.fmAutoWTriangulation)
                                            {
                                                FocusAutomatic(position, AutoWTrigDelta, m_deltaMin);
                                            }

                                            position.Z = MultiFieldCapture.Stage.Position.Z;
                                        }
                                        // Confirmation mode shows the captured neighbours, then
                                        // asks. No cancels the capture, which may ask again before
                                        // erasing files.
                                        if (ReqConfirmation)
                                        {
                                            ShowNeighborImages(i);
                                            if (MessageBox.Show(LocalizedString("Do you want to capture the current image?")
                                                            , Application.AssemblyProduct
                                                            , MessageBoxButtons.YesNo
                                                            , MessageBoxIcon.Question) == DialogResult.No)
                                            {
                                                CancelComputation();
                                            }
                                            HideNeighborImages();
                                        }
                                    }

                                    if (CaptureState != CaptureStateEnum.csRunning) 
                                    { 
                                        break; 
                                    }

                                    // Snap the image, retrying while the stage drifts more than allowed
                                    RichPosition fieldPositionBeforeSnap = null, fieldPositionAfterSnap = null;
                                    // Allows up to maxRetryCount + 1 snaps. With 0 retries the
                                    // tolerance becomes double.MaxValue, so the first snap is
                                    // always accepted. Example: 2 retries and a 0.001 tolerance
                                    // allow three snaps, each bracketed by two averaged position
                                    // reads.
                                    int retryCount = 0;
                                    int maxRetryCount = Math.Max(0, m_maximumStageDriftRetryCount);
                                    double maximumStageDrift = (maxRetryCount > 0) ? m_maximumStageDrift : double.MaxValue;
                                    bool unstablePosition = false;
                                    for (; retryCount <= maxRetryCount && CaptureState == CaptureStateEnum.csRunning; retryCount++)
                                    {
                                        // Averaged position before the snap; with the defaults
                                        // each read takes about 200 ms.
                                        fieldPositionBeforeSnap = GetStagePosition(MultiFieldCapture.Stage);
                                        // Invoke the underlying camera
                                        if (!position.Skip)
                                        {
                                            m_capturedImage = MultiFieldCapture.VideoCamera.Snap();
                                            fieldPositionAfterSnap = GetStagePosition(MultiFieldCapture.Stage);
                                        }
                                        else
                                        {
                                            // Skipped fields reuse the last image, snapping once
                                            // only when there is none yet, and clear it so a blank
                                            // of the right size is saved. Before and after are set
                                            // to the requested position, and the skip flag ends
                                            // the retry loop after one pass.
                                            if (m_capturedImage == null)
                                            {
                                                m_capturedImage = MultiFieldCapture.VideoCamera.Snap();
                                            }
                                            Jaltevio.Images.Utility.Functions.Clear(m_capturedImage);
                                            fieldPositionBeforeSnap = fieldPositionAfterSnap = position;
                                        }
                                        position.Time = DateTime.Now;

                                        // Drift is the XY distance between the averaged positions
                                        // before and after the snap.
                                        if (position.Skip ||
                                            Distance(fieldPositionBeforeSnap, fieldPositionAfterSnap) <= maximumStageDrift)
                                        {
                                            break;
                                        }
                                        // On the last allowed retry a medium warning is logged and
                                        // unstablePosition is cleared, so the harmless message
                                        // below is not issued too. The loop then ends with the
                                        // last snap kept.
                                        if (retryCount == maxRetryCount && maxRetryCount > 0)
                                        {                            
                                            Jaltevio.Library.ErrorManager.Warn(new Exception(string.Format(LocalizedString("Stage position still unstable after {0} retries (field #{1})"), retryCount, i))
                                                , WarningLevelEnum.wlMedium, "");
                                            unstablePosition = false;
                                        }
                                        else
                                        {
                                            // Records that at least one retry was needed; a later
                                            // stable snap then produces the harmless message
                                            // below.
                                            unstablePosition = true;
                                        }
                                        // Moves back to the requested position before the next
                                        // try.
                                        MultiFieldCapture.Stage.MoveTo(position);
                                    } // while unstable

                                    if (CaptureState != CaptureStateEnum.csRunning)
                                    {
                                        break;
                                    }
                                    if (unstablePosition)
                                    {
                                        Jaltevio.Library.ErrorManager.Warn(new Exception(string.Format(LocalizedString("Stage position reached stability after {0} retries (field #{1})"), retryCount, i))
                                            , WarningLevelEnum.wlHarmless, "");
                                    }

                                    // Get WD if we are on a SEM
                                    if (MultiFieldCapture.SEM != null)
                                    {
                                        // On a SEM, the working distance is stored with the field.
                                        position.WD = MultiFieldCapture.SEM.WorkingDistance;
                                    }


                                    // The field is marked captured before writing; a cancelled
                                    // save sets it back to false.
                                    position.Captured = true;
                                    // Check whether the image has several bands
                                    LIString[] imageBandNames = (LIString[])ExtendedPropertiesHelper.Value[m_capturedImage, new LIString("Property.Image.BandNames")];
                                    // The band count is the size of the B axis when present, else
                                    // 1.
                                    int bands = m_capturedImage.Size.Axes.HasFlag(Jaltevio.Geometry.AxisEnum.B)? (int)m_capturedImage.Size.B.Value : 1;
                                    List<IImage> workImages = new List<IImage>();
                                    // Non-colour images with several bands are split into one
                                    // image per band, each saved to its own file; colour or
                                    // single-band images are saved as they are.
                                    if (!(m_capturedImage.Format is Jaltevio.Images.Color.IColorFormat) && (bands > 1))
                                    {
                                        for (int bandIndex = 0; bandIndex < bands; bandIndex++)
                                        {
                                            Image image = new Image();
                                            Jaltevio.Images.Utility.Functions.ExtractBand(m_capturedImage, image, bandIndex);
                                            workImages.Add(image);
                                        }
                                    }
                                    else
                                    {
                                        workImages.Add(m_capturedImage);
                                    }

                                    for (int workImageIndex = 0; workImageIndex < workImages.Count; workImageIndex++)
                                    {
                                        IImage imageToSave = workImages[workImageIndex];
                                        string detectorName = "";
                                        // Get the detector name
                                        if (imageBandNames != null)
                                        {
                                            // Detector part of the file name: the band's name, or
                                            // Band0, Band1 and so on when the band list is
                                            // shorter. It is empty when the image has no band
                                            // names.
                                            detectorName = (workImageIndex < imageBandNames.Length) ? imageBandNames[workImageIndex].LocalizedString : string.Format(LocalizedString("Band{0}"), workImageIndex);
                                        }
                                        // Example: FileNameMask {Detector}_{Row:000}_{Col:000}.tif
                                        // becomes {0}_{1:000}_{2:000}.tif, so detector SE at row
                                        // 3, column 7 gives SE_003_007.tif inside FileFolder.
                                        string fileName = string.Format(m_fileMask, detectorName, position.Row, position.Col).Replace("/", "\\");
                                        #region Create the subfolders if needed
                                        // The folder is everything before the last backslash.
                                        // m_fileMask always starts with FileFolder and a
                                        // backslash, so one exists.
                                        string folderName = fileName.Substring(0, fileName.LastIndexOf('\\'));
                                        // Remember m_imgFileNames used for file deletion
                                        m_imgFileNames.Add(fileName);
                                        // Create the nonexisting folders
                                        if (!Directory.Exists(folderName))
                                        {
                                            // Only folders this run created are recorded, so
                                            // erasing removes them and nothing older.
                                            m_imgFolders.Add(folderName);
                                            Directory.CreateDirectory(folderName);
                                        }
                                        #endregion

                                        // Should we store a clipped image
                                        if (SaveROIOnly && RectangleOfInterest != null)
                                        {
                                            // The ROI is set on the captured image, and SubCopy
                                            // with true clips into a new image that then takes the
                                            // source resolution.
                                            IRectangleF roi = RectangleOfInterest;
                                            ((Image)imageToSave).ROI = new ShapeSet(new RectangleF(roi.X1, roi.Y1, roi.X2, roi.Y2, Jaltevio.Geometry.AxisEnum.XY));
                                            Image imageToStore = new Image();
                                            // Copy and clip by ROI
                                            Jaltevio.Images.Utility.Functions.SubCopy(imageToSave, imageToStore, true);
                                            imageToStore.Resolution = ((Image)imageToSave).Resolution;
                                            // Wait the user to solve the disk space problem
                                            for (bool ask = true; ask == true; )
                                            {
                                                try
                                                {
                                                    // The position info is written only with the first
                                                    // band, so each field adds one line to
                                                    // Positions.txt.
                                                    WriteCaptureImg(imageToStore, fileName, position, fieldPositionBeforeSnap, fieldPositionAfterSnap, workImageIndex == 0);
                                                    ask = false;
                                                }
                                                catch
                                                {
                                                    // Handle the exception cases
                                                    if (MessageBox.Show(LocalizedString("The image could not be saved.\nCheck that you have enough disk space.")
                                                                    , Application.AssemblyProduct
                                                                    , MessageBoxButtons.RetryCancel
                                                                    , MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                                                    {
                                                        // Cancel: the field is marked not captured, its info
                                                        // is still appended to Positions.txt, and the
                                                        // capture is paused. Retry writes again.
                                                        ask = false;
                                                        position.Captured = false;
                                                        WriteInfoFile(imageToStore, position, fieldPositionBeforeSnap, fieldPositionAfterSnap);
                                                        CaptureState = CaptureStateEnum.csPaused;
                                                    }
                                                }
                                            }
                                            if (CaptureState != CaptureStateEnum.csRunning)
                                            {
                                                break;
                                            }
                                            // Raising CapturedImage lets listeners show the image
                                            // just saved.
                                            CapturedImage = imageToStore;
                                        }
                                        else
                                        {
                                            // Wait the user to solve the disk space problem
                                            for (bool ask = true; ask == true; )
                                            {
                                                try
                                                {
                                                    WriteCaptureImg(imageToSave, fileName, position, fieldPositionBeforeSnap, fieldPositionAfterSnap, workImageIndex == 0);
                                                    ask = false;
                                                }
                                                catch
                                                {
                                                    // Handle the exception cases
                                                    if (MessageBox.Show(LocalizedString("The image could not be saved.\nCheck that you have enough disk space.")
                                                                    , Application.AssemblyProduct
                                                                    , MessageBoxButtons.RetryCancel
                                                                    , MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                                                    {
                                                        ask = false;
                                                        position.Captured = false;
                                                        WriteInfoFile(imageToSave, position, fieldPositionBeforeSnap, fieldPositionAfterSnap);
                                                        CaptureState = CaptureStateEnum.csPaused;
                                                    }
                                                }
                                            }
                                            if (CaptureState != CaptureStateEnum.csRunning)
                                            {
                                                break;
                                            }

                                            CapturedImage = imageToSave;
                                        }
                                        // Without live mode, the capture view is brought to the
                                        // front so the snaps are visible.
                                        if (!StayInLiveMode && Aphelion4.Application.MainForm.CurrentImageView != MultiFieldCapture.ImageView)
                                        {
                                            Aphelion4.Application.MainForm.CurrentImageView = MultiFieldCapture.ImageView;
                                        }
                                    }

                                    if (CaptureState != CaptureStateEnum.csRunning)
                                    {
                                        break;
                                    }

                                    // Contrast and brightness of the last snap are kept in
                                    // internal fields.
                                    m_contrast = (double[])ExtendedPropertiesHelper.Value[m_capturedImage, new LIString("Property.Image.Contrast")];
                                    m_brightness = (double[])ExtendedPropertiesHelper.Value[m_capturedImage, new LIString("Property.Image.Brightness")];

                                    // The processed count and progress advance only after the
                                    // whole field is saved.
                                    CapturedFieldCount++;
                                    UpdateProgression(i);
                                }
                                catch (Exception ex)
                                {
                                    // Any exception for a field is logged, and the field counts as
                                    // processed and failed, so the capture can still finish.
                                    Jaltevio.Library.ErrorManager.Warn(ex, WarningLevelEnum.wlMedium);
                                    CapturedFieldCount++;
                                    m_failureCount++;
                                    UpdateProgression(i);
                                }
                            }
                        }

                        // Zero remaining means every field was processed. A paused or cancelled
                        // loop leaves it above zero and the state as it was set.
                        if (m_remainingFieldCount == 0)
                        {
                            if (IsVirtualImage)
                            {
                                WriteVirtualImgXML();
                            }

                            // Positions.txt is deleted after a complete run, so it only persists
                            // for unfinished captures.
                            EraseCaptureFieldsPosition();
                            m_imgFolders.Clear();
                            m_imgFileNames.Clear();
                            // Stopping re-enters this handler's else branch, which restores live
                            // mode and the joystick.
                            CaptureState = CaptureStateEnum.csStopped;
                        }
                    }
                    else
                    {
                        // Back to live mode and give the stage control back to the user
                        MultiFieldCapture.VideoCamera.Grabbing = true;
                        // Any state other than running lands here: grabbing restarts, and the
                        // joystick and control panel are given back.
                        MultiFieldCapture.Stage.JoystickEnabled = true;

                        if (MultiFieldCapture.Microscope.Controls.ContainsKey(MultiFieldCapture.m_panelDisableControlName))
                        {
                            MultiFieldCapture.Microscope.Controls[MultiFieldCapture.m_panelDisableControlName].Value = 0;
                        }
                    }
                }
            }

            public int FieldCount
            {
                get
                {
                    return m_fieldCount;
                }
            }

            public int FailureCount
            {
                get
                {
                    return m_failureCount;
                }
            }

            public DateTime StartTime
            {
                get
                {
                    return m_startTime;
                }
            }

            public int StartCount
            {
                get
                {
                    return m_startCount;
                }
            }

            void UpdateProgression(int fieldIndex)
            {
                ProgressValue = CapturedFieldCount;
                // Remaining fields are the total minus those processed; failures count as
                // processed.
                m_remainingFieldCount = m_fieldCount - CapturedFieldCount;
            }

            #region Computation handling members

            /// <summary>
            /// This member computes the fields positions and initializes all the associated members.
            /// </summary>
            public void InitializeComputation()
            {
                // Computes everything a capture needs. It does nothing unless the capture is
                // stopped, so running or paused jobs keep their positions. At least two polygon
                // points are required, since the grid uses CapturePolygonSizeInPixels and
                // CaptureRectangle.
                if (CaptureState == CaptureStateEnum.csStopped)
                {
                    // Initialize here the members involved in the capture
                    ((IPropertyChangeEvents)MonitoredMicroscopeControls).PropertyChanged += OnSEMControlsPropertyChanged;
                    // The values at the start are those that OnSEMControlsPropertyChanged puts back
                    // while the capture runs.
                    foreach (IDeviceControl control in MonitoredMicroscopeControls.Values)
                    {
                        // Snapshot of the monitored control values at initialization.
                        m_controlValues[control.Name.Value] = control.Value;
                    }
                    
                    // Hysteresis correction
                    HysteresisCorrection(true);

                    // Determine if the stage has the backlash features
                    if ((MultiFieldCapture.Stage.ExtendedFeatures & ExtendedStageFeatureEnum.esfJog) != 0)
                    {
                        // Jog-capable stages get jog enabled, X and Y backlash control 2, and Z
                        // backlash 0.
                        MultiFieldCapture.Stage.JogEnabled = true;
                        if (MultiFieldCapture.Stage.Controls.ContainsKey(MultiFieldCapture.m_xBacklashControlName)) 
                        {
                            MultiFieldCapture.Stage.Controls[MultiFieldCapture.m_xBacklashControlName].Value = 2; //JogA
                        }
                        if (MultiFieldCapture.Stage.Controls.ContainsKey(MultiFieldCapture.m_yBacklashControlName)) 
                        {
                            MultiFieldCapture.Stage.Controls[MultiFieldCapture.m_yBacklashControlName].Value = 2; //JogA
                        }

                        if (MultiFieldCapture.Stage.Controls.ContainsKey(MultiFieldCapture.m_zBacklashControlName))
                        {
                            MultiFieldCapture.Stage.Controls[MultiFieldCapture.m_zBacklashControlName].Value = 0;
                        }
                    }

                    // Unlock x and y moves on the stage.
                    if ((MultiFieldCapture.Stage.ExtendedFeatures & ExtendedStageFeatureEnum.esfLockAxes) != 0)
                    {
                        // The X and Y stage locks are cleared. The static LockedAxes that
                        // OnStagePositionChanging applies is then derived from the stage's
                        // remaining locks.
                        MultiFieldCapture.Stage.LockedAxes &= ~AxisEnum.aX;
                        MultiFieldCapture.Stage.LockedAxes &= ~AxisEnum.aY;

                        // Unlock for the drift compensation
                        MultiFieldCapture.LockedAxes = MultiFieldCapture.Stage.LockedAxes & ~AxisEnum.aX;
                        MultiFieldCapture.LockedAxes = MultiFieldCapture.Stage.LockedAxes & ~AxisEnum.aY;
                    }

                    // Set step duration
                    if (MultiFieldCapture.Stage.Controls.ContainsKey(MultiFieldCapture.m_positionChangedDelayControlName))
                    {
                        // Milliseconds taken from PostMoveDelay.
                        MultiFieldCapture.Stage.Controls[MultiFieldCapture.m_positionChangedDelayControlName].Value = PostMoveDelay;
                    }

                    if (MultiFieldCapture.Microscope.Controls.ContainsKey(MultiFieldCapture.m_frozenControlName))
                    {
                        // Frozen is set to 0 on microscopes that have the control. The polygon,
                        // the field extents and a null m_capturedImage are prepared next, before
                        // the grid size is computed.
                        MultiFieldCapture.Microscope.Controls[MultiFieldCapture.m_frozenControlName].Value = 0;
                    }


                    // Compute capture polygon (Image Size)
                    m_capturePolygon = GetCapturePolygon();
                    // Compute all field's extents
                    m_fieldExtents = GetFieldExtents();
                    // Clean the capture images
                    m_capturedImage = null;

                    // Add 2 tiles for alignment
                    int colCount = (int)new Jaltevio.Math.Approximator(2.0 / (FieldOffsetInPixels.X.Value +  SamplingXOffset)).Ceil((CapturePolygonSizeInPixels.X.Value + FieldOffsetInPixels.X.Value)/(FieldOffsetInPixels.X.Value + SamplingXOffset));
                    // Columns = ceil((polygon width + step) / (step + offset)). The first field's
                    // stage position is the polygon's corner, and the extra step covers the last
                    // partial field. Example: a 3000-pixel polygon, 924 step and offset 0 give
                    // 3924 / 924 = 4.25, so 5 columns. Rows use Y the same way.
                    int rowCount = (int)new Jaltevio.Math.Approximator(2.0 / (FieldOffsetInPixels.Y.Value + SamplingYOffset)).Ceil((CapturePolygonSizeInPixels.Y.Value + FieldOffsetInPixels.Y.Value)/(FieldOffsetInPixels.Y.Value + SamplingYOffset));
                    
                    m_fieldCount = colCount * rowCount;
                    // Throws before ColCount and RowCount are updated when the grid is too large;
                    // e.g. 250 x 200 = 50000 exceeds 40000.
                    if (m_fieldCount > MaximumFieldCount)
                    {
                        throw new Exception(string.Format(LocalizedString("The number of images ({0}) exceeds the maximum allowed ({1})"), m_fieldCount, MaximumFieldCount));
                    }

                    ColCount = colCount;
                    RowCount = rowCount;

                    #region Compute the capture file mask

                    // Placeholders become composite-format indexes: {Detector becomes {0, {Row
                    // becomes {1 and {Col becomes {2, so any format part after the name is kept.
                    m_fileMask = FileFolder + "\\" + FileNameMask.Replace(@"{Detector", "{0").Replace(@"{Row", @"{1").Replace(@"{Col", @"{2");

                    #endregion

                    // Display wait cursor
                    using (new PropertyRestore(Application.MainForm, "Cursor", Cursors.WaitCursor))
                    {
                        RichPosition[] fieldsPositions = new RichPosition[m_fieldCount];

                        // Origin of the grid: the stage corner of the capture rectangle, i.e. the
                        // lower corner of the polygon's pixel bounds mapped back to stage.
                        float cx = CaptureRectangle.X1;
                        float cy = CaptureRectangle.Y1;

                        // Each field copies the current position, so axes other than X and Y keep
                        // their current values.
                        IReadOnlyPosition position = MultiFieldCapture.Stage.Position;
                        for (int i = 0; i < rowCount; i++)
                        {
                            for (int j = 0; j < colCount; j++)
                            {
                                RichPosition fieldPosition = new RichPosition(position);
                                // Pixel offset of field (i, j) from the origin. Example: j = 2,
                                // step 924, offset 0 gives 1848 pixels, which with 0.0005 mm
                                // pixels, sign +1 and no angle adds 0.924 mm to X.
                                double[] p = new double[] { j * (FieldOffsetInPixels.X.Value + SamplingXOffset), i * (FieldOffsetInPixels.Y.Value + SamplingYOffset), 1 };
                                double[] m = MatrixD.Multiply(ImageToStageMatrix, p);
                                fieldPosition.X = cx + m[0];
                                fieldPosition.Y = cy + m[1];
                                fieldPosition.Row = i;
                                fieldPosition.Col = j;
                                // Row-by-row numbers fields i·cols + j. Serpentine reverses odd
                                // rows: with 3 columns, row 1, column 0 gets (1+1)·3 - 0 - 1 = 5,
                                // so the second row is visited from its last column back to its
                                // first.
                                int fieldIndex = (SamplingPath == SamplingPathEnum.spRowByRow) ?
                                    i * colCount + j :
                                    ((i % 2 == 0) ? i * colCount + j : (i + 1) * colCount - j - 1);
                                fieldPosition.Index = fieldIndex;
                                fieldsPositions[fieldIndex] = fieldPosition;

                                // Should we skip this field?
                                if (CapturePolygonMode != CapturePolygonModeEnum.cpmBoundingRectangle)
                                {
                                    // Compute the extents of the image
                                    double[] fieldCenter = MatrixD.Multiply(StageToImageMatrix, new double[] { fieldPosition.X.Value, fieldPosition.Y.Value, 1 });
                                    // The field's rectangle in pixel space: the centre comes from
                                    // the inverse matrix, then the extents from GetFieldExtents
                                    // are added.
                                    MultiPolygonF fieldPolygon = new MultiPolygonF(Jaltevio.Geometry.AxisEnum.XY);

                                    float left = (float)fieldCenter[0] + m_fieldExtents[0];
                                    float bottom = (float)fieldCenter[1] + m_fieldExtents[1];
                                    float right = left + m_fieldExtents[2];
                                    float top = bottom + m_fieldExtents[3];
                                    PointFCollection loopPoints = new PointFCollection();
                                    loopPoints.Add(new PointF(left, bottom));
                                    loopPoints.Add(new PointF(right, bottom));
                                    loopPoints.Add(new PointF(right, top));
                                    loopPoints.Add(new PointF(left, top));
                                    fieldPolygon.Loops.Add(loopPoints);

                                    // Intersecting mode skips fields that do not touch the
                                    // polygon; included mode skips fields with any part outside
                                    // it. Bounding-rectangle mode skips none.
                                    if (CapturePolygonMode == CapturePolygonModeEnum.cpmIntersectingPolygon)
                                    {
                                        if (MultiPolygonF.Intersection(m_capturePolygon, fieldPolygon) == null)
                                        {
                                            fieldPosition.Skip = true;
                                        }
                                    }
                                    else if (CapturePolygonMode == CapturePolygonModeEnum.cpmIncludedInPolygon)
                                    {
                                        if (MultiPolygonF.Difference(fieldPolygon, m_capturePolygon) != null)
                                        {
                                            fieldPosition.Skip = true;
                                        }
                                    }
                                }
                            }
                        }

                        // Counts and progress are reset; assigning FieldPositions notifies
                        // listeners of the new grid.
                        CapturedFieldCount = 0;
                        m_startTime = DateTime.Now;
                        ProgressValue = CapturedFieldCount;
                        m_remainingFieldCount = m_fieldCount - CapturedFieldCount;
                        m_failureCount = 0;
                        FieldPositions = fieldsPositions;
                    }
                }
            }

            /// <summary>
            /// This member holds the computed sequence of fields positions. Stored
            /// in for protocol purpose.
            /// </summary>
            public RichPosition[] FieldPositions
            {
                get
                {
                    return m_fieldsPositions;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "FieldPositions",
                        "m_fieldsPositions", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// True when the text after the last dot of FileNameMask is tif or tiff, in any case.
            /// Example: {Row}_{Col}.TIF gives tif. Split always returns at least one element.
            /// </summary>
            bool UseTIFF()
            {
                string[] filenameSegment = FileNameMask.Split(new char[] { '.' });
                string extension = filenameSegment.Length > 0 ? filenameSegment[filenameSegment.Length - 1].ToLower() : "";
                return extension == "tiff" || extension == "tif";
            }


            #region Computation handling members

            /// <summary>
            /// Estimates one byte per pixel per band for every remaining field and compares the
            /// total with the free space. Example: 1024 x 768, one band, 100 fields: 78,643,200
            /// bytes, about 75 MB. Returns false when the user cancels the unknown-space prompt,
            /// and true when space suffices or the user accepts the risk.
            /// </summary>
            bool CheckDiskSpace()
            {
                int fieldCount = m_remainingFieldCount;

                // Retrieve the required disk space
                ICoordinates fieldSize = ImageSize;
                ulong bands = (ulong)(fieldSize.Axes.HasFlag(Jaltevio.Geometry.AxisEnum.B) ? fieldSize.B.Value : 1);
                ulong singleImageSize = (ulong)((fieldSize.X.Value * fieldSize.Y.Value * (long)bands * 100) / 100);
                ulong totalImageSize = (ulong)fieldCount * singleImageSize;

                // Get free space
                long folderFreeSpace = DiskFreeSpace(FileFolder, totalImageSize / (1024 * 1024));
                if (folderFreeSpace < 0)
                {
                    return false;
                }

                return totalImageSize < (ulong)folderFreeSpace || MessageBox.Show(string.Format(LocalizedString("ds.The application may exceed the disk capacity ({0} MB required).\nDo you want to continue anyway ?"), totalImageSize / (1024.0 * 1024.0))
                        , Application.AssemblyProduct
                        , MessageBoxButtons.YesNo
                        , MessageBoxIcon.Exclamation) == DialogResult.Yes;
            }

            /// <summary>
            /// Deletes Positions.txt, the files written in the current run, and the folders that
            /// run created, each with its SubResolutions folder. A non-empty text asks first and
            /// returns false on Cancel.
            /// </summary>
            public bool EraseCapturedImages(string confirmationText)
            {
                if (!string.IsNullOrEmpty(confirmationText))
                {
                    if (MessageBox.Show(confirmationText
                        , Application.AssemblyProduct
                        , MessageBoxButtons.OKCancel
                        , MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }

                CapturedFieldCount = 0;
                // File.Delete does not throw when the file is absent.
                File.Delete(PositionsFilePath);
                foreach (string fileName in m_imgFileNames)
                {
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }

                foreach (string imgFolder in m_imgFolders)
                {
                    if (Directory.Exists(imgFolder))
                    {
                        Directory.Delete(imgFolder, true);
                    }
                    if (Directory.Exists(imgFolder + @"\SubResolutions"))
                    {
                        Directory.Delete(imgFolder + @"\SubResolutions", true);
                    }
                }
                return true;
            }

            /// <summary>
            /// Returns the entry of the mixed-magnifications control that converts, with invariant
            /// culture, to exactly the requested value, or null when none does.
            /// </summary>
            internal static object GetMagnification(IMicroscope microscope, double magnification)
            {
                foreach (object value in (IEnumerable)microscope.Controls[m_magnificationsControlName].Value)
                {
                    if (Convert.ToDouble(value,NumberFormatInfo.InvariantInfo) == magnification)
                    {
                        return value;
                    }
                }
                return null;
            }

            #endregion

            public DeviceControlDictionary MonitoredMicroscopeControls
            {
                get
                {
                    return m_monitoredMicroscopeControls;
                }
            }

            /// <summary>
            /// While a capture runs, any writable monitored control that changes is set back to its
            /// value from initialization; at other times changes pass through.
            /// </summary>
            void OnSEMControlsPropertyChanged(object sender, IPropertyChangedEventArgs e)
            {
                // Are we computing?
                if (CaptureState == CaptureStateEnum.csRunning)
                {
                    IDeviceControl SEMControl = e.ForwardedArgsSender as IDeviceControl;
                    if (!SEMControl.IsReadOnly)
                    {
                        SEMControl.Value = m_controlValues[SEMControl.Name.Value];
                        
                    }
                }
            }

            /// <summary>
            /// This member performs a hysteresis correction on Zeiss SEMs. Does nothing
            /// on other microscopes.
            /// </summary>
            /// <param name="requestConfirmation">True indicates the end user must confirm the correction.
            /// False does not send a confirmation request to the end user.</param>
            public static void HysteresisCorrection(bool requestConfirmation)
            {
                // Does nothing unless the microscope's SEM is the type that IsZeissSEM matches.
                if (MultiFieldCapture.SEM == null || !MultiFieldCapture.IsZeissSEM)
                {
                    return;
                }

                // Do we need confirmation
                if (requestConfirmation && MessageBox.Show(LocalizedString("Do you want to perform hysteresis correction now ?")
                                        , Application.AssemblyProduct
                                        , MessageBoxButtons.YesNo
                                        , MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // Wait cursor
                using (new PropertyRestore(Application.MainForm, "Cursor", Cursors.WaitCursor))
                {
                    // Make the correction
                    MultiFieldCapture.SEM.Controls[new LIString("Zeiss.SmartSEM.DP_C3HYSTERESIS")].Value = 1;
                }
            }

          /// <summary>
            /// This member holds the delay between two motions. This could be the duration of each
            /// step when scanning the capture area.
            /// </summary>
            public int PostMoveDelay
            {
                get
                {
                    return m_postMoveDelay;
                }
                internal set
                {
                    m_postMoveDelay = value;
                }
            }

            /// <summary>
            /// This member computes the capture rectangle. 
            /// </summary>
            /// <returns>The bounding rectangle of the capture polygon. </returns>
            /// <seealso cref="CaptureRectangle"/>
            RectangleF GetCaptureRectangle(out double[] planeEquation)
            {
                // Computes the stage rectangle bounding the polygon points, the extended rectangle
                // and the polygon size in pixels, then fits the focus plane. Returns null with
                // fewer than two non-focus-only points, or when the plane fit is degenerate.
                // planeEquation stays null unless the fit succeeds.
                planeEquation = null;
                int polygonPointCount = 0;
                foreach (RichPosition candidate in m_capturePolygonPos)
                {
                    polygonPointCount += candidate.FocusOnly ? 0 : 1;
                }
                if (polygonPointCount < 2)
                {
                    return null;
                }

                var imagePoints = new List<double[]>();
                double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
                for (int i = 0; i < m_capturePolygonPos.Count; i++)
                {
                    RichPosition stagePoint = m_capturePolygonPos[i];
                    if (stagePoint.FocusOnly)
                    {
                        continue;
                    }
                    // Stage points are mapped to pixel space, so the bounds are axis-aligned in
                    // the image even when the camera is rotated.
                    double[] imagePoint = MatrixD.Multiply(StageToImageMatrix, new double[] { stagePoint.X.Value, stagePoint.Y.Value, 1 });
                    if (imagePoint[0] < minX) { minX = imagePoint[0]; }
                    if (imagePoint[0] > maxX) { maxX = imagePoint[0]; }
                    if (imagePoint[1] < minY) { minY = imagePoint[1]; }
                    if (imagePoint[1] > maxY) { maxY = imagePoint[1]; }
                }
                // Polygon size in pixels, the basis of the column and row counts.
                m_capturePolygonSizeInPixels = new CoordinatesD(Jaltevio.Geometry.AxisEnum.XY) { X = maxX - minX, Y = maxY - minY };
                double[] min = MatrixD.Multiply(ImageToStageMatrix, new double[] { minX, minY, 1 });
                double[] max = MatrixD.Multiply(ImageToStageMatrix, new double[] { maxX, maxY, 1 });
                // Stage corners of the pixel bounds.
                RectangleF newRect = new RectangleF((float)min[0], (float)min[1], (float)max[0], (float)max[1], Jaltevio.Geometry.AxisEnum.XY);
                int fieldWidth = (RectangleOfInterest == null) ? (int)ImageSize.X.Value : (int)RectangleOfInterest.BoundingBox.Width;
                int fieldHeight = (RectangleOfInterest == null) ? (int)ImageSize.Y.Value : (int)RectangleOfInterest.BoundingBox.Height;
                // Pixel offset of the saved field's corner from its centre: minus half the image,
                // plus the ROI origin. Example: 1024 wide with ROI left 100 gives -412.
                int roiPosX = -(int)ImageSize.X.Value / 2;
                int roiPosY = -(int)ImageSize.Y.Value / 2;
                if (RectangleOfInterest != null)
                {
                    roiPosX += (int)RectangleOfInterest.BoundingBox.Left;
                    roiPosY += (int)RectangleOfInterest.BoundingBox.Top;
                }
                minX += roiPosX;
                minY += roiPosY;
                // Max is extended by the field size, so the extended rectangle covers the fields
                // placed around the polygon's corners.
                maxX += roiPosX + fieldWidth;
                maxY += roiPosY + fieldHeight;
                min = MatrixD.Multiply(ImageToStageMatrix, new double[] { minX, minY, 1 });
                max = MatrixD.Multiply(ImageToStageMatrix, new double[] { maxX, maxY, 1 });
                m_extendedCapturePolygonBounds = new RectangleF((float)min[0], (float)min[1], (float)max[0], (float)max[1], Jaltevio.Geometry.AxisEnum.XY);

                // The plane needs three focus points; with fewer, the rectangle is returned
                // without a plane.
                if (FocusPositionCount() < 3)
                {
                    return newRect;
                }

                double sumX = 0, sumY = 0, sumZ = 0;
                double sumXX = 0, sumYY = 0, sumXY = 0, sumXZ = 0, sumYZ = 0;
                // Coordinates are scaled by 1000 for the sums; the slopes are unaffected and the
                // intercept is divided back.
                double factor = 1000;
                int clickCount = 0;
                foreach (RichPosition stagePoint in m_capturePolygonPos)
                {
                    if (!stagePoint.Focus)
                    {
                        continue;
                    }
                    // Heights are stage Z plus the stored working distance, so on a SEM the plane
                    // describes the in-focus surface.
                    double x = stagePoint.X.Value * factor, y = stagePoint.Y.Value * factor, z = (stagePoint.Z.Value + (stagePoint.WD.HasValue ? stagePoint.WD.Value : 0)) * factor;
                    sumX += x;
                    sumY += y;
                    sumZ += z;
                    sumXX += x * x;
                    sumYY += y * y;
                    sumXY += x * y;
                    sumXZ += z * x;
                    sumYZ += z * y;
                    clickCount++;
                }
                // Centred sums of the normal equations for z = A·x + B·y + D. Example: points
                // (0,0,1), (1,0,2) and (0,1,3) give A = 1, B = 2, D = 1, i.e. z = 1 + x + 2y.
                double a13 = sumXZ - sumZ * sumX / clickCount;
                double a23 = sumYZ - sumZ * sumY / clickCount;
                double a11 = sumXX - sumX * sumX / clickCount;
                double a12 = sumXY - sumX * sumY / clickCount;
                double a22 = sumYY - sumY * sumY / clickCount;

                // Zero when the focus points' X and Y are collinear, so no plane is defined and
                // null is returned.
                double denom = a12 * a12 - a11 * a22;
                // Can we train a plane?
                if (denom == 0)
                {
                    return null;
                }
                double A = (a23 * a12 - a13 * a22) / denom, B = (a13 * a12 - a23 * a11) / denom; 
                double D = (sumZ - (A * sumX + B * sumY))/clickCount;
                planeEquation = new double[]{A, B, D/factor};
                // shortest distance to the plane
                double norm2 = Math.Sqrt(A*A + B*B + 1);
                // Distances from each focus point to the plane are computed into a local list.
                List<double> distance = new List<double>();
                foreach (RichPosition stagePoint in m_capturePolygonPos)
                {
                    if (!stagePoint.Focus)
                    {
                        continue;
                    }
                    double x = stagePoint.X.Value, y = stagePoint.Y.Value, z = stagePoint.Z.Value + (stagePoint.WD.HasValue ? stagePoint.WD.Value : 0);
                    distance.Add(Math.Abs(planeEquation[0]*x + planeEquation[1]*y - z + planeEquation[2])/norm2);
                }
                return newRect;
            }

            /// <summary>
            /// This property member sets the capture rectangle.
            /// </summary>
            /// <param name="value">The new Rectangle value, or null to reset the capture polygon</param>
            internal void SetCaptureRectangle(IRectangleF value)
            {
                // A non-null value clears the field first, so in that case the helper receives
                // null as the previous value.
                if (null != value)
                {
                    // This overrides the polygon definition method
                    m_capturePolygonBounds = null;
                }
                PropertyChangeEventsHelper.Assign(this, "CaptureRectangle", "m_capturePolygonBounds", value, m_propertyChanging, m_propertyChanged);
            }

            /// <summary>
            /// Builds the capture polygon in pixel space. Two points of any kind give the
            /// axis-aligned rectangle they span. More points give one loop per CapturePolygonLoops
            /// entry, taking its index range from CapturePolygon. Fewer than two give null.
            /// </summary>
            internal IMultiPolygonF GetCapturePolygon()
            {
                if (m_capturePolygonPos.Count < 2)
                {
                    return null;
                }
                MultiPolygonF capturePolygon = new MultiPolygonF(Jaltevio.Geometry.AxisEnum.XY);
                if (m_capturePolygonPos.Count == 2)
                {
                    double[] min = MatrixD.Multiply(StageToImageMatrix, new double[] { m_capturePolygonPos[0].X.Value, m_capturePolygonPos[0].Y.Value, 1 });
                    double[] max = MatrixD.Multiply(StageToImageMatrix, new double[] { m_capturePolygonPos[1].X.Value, m_capturePolygonPos[1].Y.Value, 1 });
                    PointFCollection loopPoints = new PointFCollection();
                    loopPoints.Add(new PointF((float)min[0], (float)min[1]));
                    loopPoints.Add(new PointF((float)max[0], (float)min[1]));
                    loopPoints.Add(new PointF((float)max[0], (float)max[1]));
                    loopPoints.Add(new PointF((float)min[0], (float)max[1]));
                    capturePolygon.Loops.Add(loopPoints);
                }
                else
                {
                    for (int i = 0; i < CapturePolygonLoops.Count; i++)
                    {
                        Pair<int, int> polygonLoop = CapturePolygonLoops[i];
                        PointFCollection loopPoints = new PointFCollection();
                        for (int j = polygonLoop.First; j < polygonLoop.First + polygonLoop.Second; j++)
                        {
                            RichPosition fieldPosition = CapturePolygon[j];
                            double[] screen = MatrixD.Multiply(StageToImageMatrix, new double[] { fieldPosition.X.Value, fieldPosition.Y.Value, 1 });
                            loopPoints.Add(new PointF((float)screen[0], (float)screen[1]));
                        }
                        capturePolygon.Loops.Add(loopPoints);
                    }
                }
                return capturePolygon;
            }

            void OnCapturePolygonItemAdded(object sender, ICollectionEventArgs e)
            {
                // Focus-only points only get a name. Other points are flagged as polygon points,
                // named by the collection count, and appended to the last loop, and the capture
                // state is reset.
                RichPosition newPosition = (RichPosition)e.Item;
                if (newPosition.FocusOnly)
                {
                    newPosition.Name = new LIString(string.Format(LocalizedString("Focused Position {0}"), FocusOnlyPositionCount()), false);
                }
                else
                {
                    newPosition.Polygon = true;
                    newPosition.Name = new LIString(string.Format(LocalizedString("Polygon - Point {0}"), m_capturePolygonPos.Count), false);
                    if (m_capturePolygonLoops.Count == 0)
                    {
                        // The first polygon point opens a loop starting at m_positions.Count,
                        // taken before this point is added.
                        m_capturePolygonLoops.Add(new Pair<int, int>(m_positions.Count, 1));
                    }
                    else
                    {
                        // This should be the last loop
                        Pair<int, int> lastLoop = m_capturePolygonLoops[m_capturePolygonLoops.Count - 1];
                        m_capturePolygonLoops[m_capturePolygonLoops.Count - 1] = new Pair<int, int>(lastLoop.First, lastLoop.Second + 1);
                    }
                    // Changing the polygon invalidates a previous capture; the reset bypasses
                    // notifications.
                    CleanCaptureState();
                }
                m_positions.Add(e.Item as RichPosition);
                // Recomputes the rectangle and the focus plane after every addition.
                SetCaptureRectangle(GetCaptureRectangle(out m_samplePlaneEquation));
            }
            void OnCapturePolygonItemRemoved(object sender, ICollectionEventArgs e)
            {
                // Removal treats the point as part of the last loop, which shrinks and is dropped
                // at zero. Field positions are cleared and the rectangle is recomputed.
                RichPosition removedPosition = e.Item as RichPosition;
                m_positions.Remove(removedPosition);
                if (!removedPosition.FocusOnly && m_capturePolygonLoops.Count > 0)
                {
                    // This should be the last loop
                    Pair<int, int> lastLoop = m_capturePolygonLoops[m_capturePolygonLoops.Count - 1];
                    m_capturePolygonLoops[m_capturePolygonLoops.Count - 1] = new Pair<int, int>(lastLoop.First, lastLoop.Second - 1);
                    if (m_capturePolygonLoops[m_capturePolygonLoops.Count - 1].Second == 0)
                    {
                        m_capturePolygonLoops.RemoveAt(m_capturePolygonLoops.Count - 1);
                    }
                }
                FieldPositions = null;
                SetCaptureRectangle(GetCaptureRectangle(out m_samplePlaneEquation));
            }

            /// <summary>
            /// Computes the offsets around each location of the stage as the stage is raster scanned.
            /// </summary>
            /// <returns>An array of four values: extent to the left, to the bottom, overall width and height</returns>
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
            internal int[] GetFieldExtents()
            {
                // Compute the offset of the image to the stage position
                int[] extents = new int[4];
                // Example: 1024 x 768 without ROI gives [-512, -384, 1024, 768]. An 800 x 600 ROI
                // at left 100, top 50 gives [-412, -334, 800, 600].
                extents[0] = -(int)ImageSize.X.Value / 2;
                extents[1] = -(int)ImageSize.Y.Value / 2;
                extents[2] = (RectangleOfInterest == null) ? (int)ImageSize.X.Value : (int)RectangleOfInterest.BoundingBox.Width;
                extents[3] = (RectangleOfInterest == null) ? (int)ImageSize.Y.Value : (int)RectangleOfInterest.BoundingBox.Height;
                // If there is an ROI, the actual scanning is shifted by the ROI origin
                if (RectangleOfInterest != null)
                {
                    extents[0] += (int)RectangleOfInterest.BoundingBox.Left;
                    extents[1] += (int)RectangleOfInterest.BoundingBox.Top;
                }
                return extents;
            }

            /// <summary>
            /// This member holds the capture polygon size in pixels (is the same as the capture rectangle, when the
            /// capture rectangle option is selected)
            /// </summary>
            public ICoordinatesD CapturePolygonSizeInPixels
            {
                get
                {
                    // Null until GetCaptureRectangle has seen two polygon points.
                    return m_capturePolygonSizeInPixels;
                }
            }

            public int MaximumFieldCount
            {
                get
                {
                    return m_maximumFieldCount;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "MaximumFieldCount", "m_maximumFieldCount", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// Determines what part of the image gets captured
            /// </summary>
            public CapturePolygonModeEnum CapturePolygonMode
            {
                get
                {
                    return m_capturePolygonMode;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "CapturePolygonMode", "m_capturePolygonMode", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// Read captured fields positions from the file indicated by PositionsFilePath
            /// Computes the new number of captured fields.
            /// </summary>
            /// <returns></returns>
            int ReadCapturedFieldsPositions()
            {
                // Merges Positions.txt into m_fieldsPositions. Each line is an XML position whose
                // Index selects the entry to replace, and the current Skip flag is kept. Returns
                // the net change in captured fields: +1 per newly captured field, -1 per field no
                // longer captured. A missing file gives 0, and m_fieldsPositions must already hold
                // the grid.
                if (!File.Exists(PositionsFilePath))
                {
                    return 0;
                }

                string[] capturedFieldsPositions = File.ReadAllLines(PositionsFilePath);
                int deltaCaptureStatus = 0;
                foreach (string fieldPosition in capturedFieldsPositions)
                {
                    // Read back XML fragments
                    using (XmlReader xmlReader = new XmlTextReader(new StringReader(fieldPosition)))
                    {
                        xmlReader.MoveToContent();
                        RichPosition capturedPosition;
                        ReadXml(xmlReader, out capturedPosition, false);
                        // Retrieve field's index
                        int capturedPositionIndex = capturedPosition.Index.Value;
                        // Read captured flag
                        bool captureStatus = capturedPosition.Captured;
                        // Example: the file marks fields 3 and 5 captured where the grid had
                        // false, and field 7 not captured where it had true: 1 + 1 - 1 = 1.
                        deltaCaptureStatus += (captureStatus == m_fieldsPositions[capturedPositionIndex].Captured) ?
                            0 : ((captureStatus) ? 1 : -1);
                        capturedPosition.Skip |= m_fieldsPositions[capturedPositionIndex].Skip;
                        // Update field's position
                        m_fieldsPositions[capturedPositionIndex] = capturedPosition;
                    }
                }
                return deltaCaptureStatus;
            }

            void EraseCaptureFieldsPosition()
            {    
                    if (File.Exists(PositionsFilePath))
                    {
                        File.Delete(PositionsFilePath);
                    }
            }

            /// <summary>
            /// When true, stays in live mode while capturing images.
            /// </summary>
            /// <seealso cref="EraseCapturedImages"/>
            public bool StayInLiveMode
            {
                get
                {
                    return m_stayInLiveMode;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "StayInLiveMode", "m_stayInLiveMode", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// This member checks the microscope state. If any error flag is raised,
            /// then the capture is paused and an error message is stored in the log file.
            /// </summary>
            void CheckMicroscopeState()
            {
                // Only Zeiss SEMs report error flags
                if (MultiFieldCapture.IsZeissSEM)
                {
                    // Flags and the lock state each must report. Any mismatch pauses the capture
                    // and logs a serious warning and a trace; all flags are checked, so several
                    // mismatches give several messages.
                    string[] flags = { "DP_WATER_OK", "DP_EHT_TRIPPED", "DP_EXTRACTOR_TRIP", "DP_PENNING_FAIL", "DP_COLUMN_CHAMBER_VALVE" };
                    int[] values = { (int)LockStateEnum.lsLocked, (int)LockStateEnum.lsUnlocked, (int)LockStateEnum.lsUnlocked, (int)LockStateEnum.lsUnlocked, (int)LockStateEnum.lsLocked };
                    for (int i = 0; i < flags.Length; i++)
                    {
                        object objValue = MultiFieldCapture.SEM.Controls[new LIString("Zeiss.SmartSEM." + flags[i])].Value;
                        // Should we report an error?
                        if ((int)objValue != values[i])
                        {
                            CaptureState = CaptureStateEnum.csPaused;
                            string errorMessage = string.Format(
                                LocalizedString("ds.SEM Error: {0} = {1}. Captured has been interrupted."),
                                LocalizedString("Zeiss.SmartSEM." + flags[i]), 
                                LocalizedString(objValue.GetType().FullName + "." + objValue.ToString()));
                            Jaltevio.Library.ErrorManager.Warn(new Exception(errorMessage), WarningLevelEnum.wlSerious, "Zeiss.SEM");
                            TraceManager.Trace(errorMessage, 0, "Zeiss.SEM");
                        }
                    }
                }
            }

            public double[] SamplePlaneEquation
            {
                get
                {
                    return m_samplePlaneEquation;
                }
            }            

            /// <summary>
            /// Sets the focus to newZ, snaps, and returns the mean of a morphological gradient over
            /// all pixels. On a SEM the working distance is set so that stage Z plus WD equals
            /// newZ; otherwise the stage moves in Z.
            /// </summary>
            double AutoFocusFactor(IReadOnlyPosition position, double newZ)
            {
                // Change WD
                if (MultiFieldCapture.SEM != null)
                {
                    MultiFieldCapture.SEM.WorkingDistance = newZ - MultiFieldCapture.Stage.Position.Z.Value;
                }
                else
                {
                    Position newPosition = (Position)((ICloneable)position).Clone();
                    newPosition.Z = newZ;
                    MultiFieldCapture.Stage.MoveTo(newPosition);
                }
                // Measure a focus factor
                IImage clonedImage = MultiFieldCapture.VideoCamera.Snap();
                Image morphImage = new Image();
                try
                {
                    // Gradient with a one-dimensional left-right structuring element. Its summed
                    // volume divided by the pixel count gives the value FocusAutomatic compares.
                    Jaltevio.Images.EdgeDetection.Functions.MorphoGradient(clonedImage, morphImage, PredefinedStructuringElementEnum.Seg1_LeftRightInf, 3.0, Jaltevio.Images.EdgeDetection.MorphoGradientTypeEnum.mgtMin);
                    double[] values = null;
                    Jaltevio.Images.Measurements.Functions.Volume(morphImage, ref values);
                    double totalVolume = 0;
                    for (int v = 0; v < values.Length; v++)
                    {
                        totalVolume += values[v];
                    }
                    totalVolume /= (clonedImage.Size.X.Value * clonedImage.Size.Y.Value);
                    return totalVolume;
                }
                finally
                {
                    // The gradient image is disposed even when measuring throws.
                    if (morphImage != null)
                    {
                        ((IDisposable)morphImage).Dispose();
                    }
                }
            }

            /// <summary>
            /// Moves focus to the plane's height at the field's X and Y. Example: plane (0.001, 0,
            /// 5) at X = 100 gives 5.1; with stage Z at 5.0, a SEM gets WD 0.1.
            /// </summary>
            void FocusTriangulation(IReadOnlyPosition position, double[] planeEquation)
            {
                // Determine the working distance
                double z = MultiFieldCapture.Stage.Position.Z.Value + ((MultiFieldCapture.SEM != null) ? MultiFieldCapture.SEM.WorkingDistance : 0); 
                double A = planeEquation[0], B = planeEquation[1], C = planeEquation[2];
                z = A * position.X.Value + B * position.Y.Value + C;
                // Change WD
                if (MultiFieldCapture.SEM != null)
                {
                    MultiFieldCapture.SEM.WorkingDistance = z - MultiFieldCapture.Stage.Position.Z.Value;
                }
                else
                {
                    Position newPosition = (Position)((ICloneable)position).Clone();
                    newPosition.Z = z;
                    MultiFieldCapture.Stage.MoveTo(newPosition);
                }
            }

            /// <summary>
            /// Bracketing search for the focus height that maximises AutoFocusFactor. The bracket
            /// [z - delta, z + delta] is scored at both ends. Each pass scores the middle, moves
            /// the worse end there and halves the width, until the width is at most minDelta or the
            /// end scores differ by no more than precision. The better end is then applied.
            /// </summary>
            void FocusAutomatic(IReadOnlyPosition position, double delta, double minDelta, double precision = 0.0001)
            {
                // Start height: stage Z plus the working distance on a SEM, stage Z otherwise.
                double z = MultiFieldCapture.Stage.Position.Z.Value + ((MultiFieldCapture.SEM != null) ? MultiFieldCapture.SEM.WorkingDistance : 0);
                // Bracket the optimum
                double d = delta, upperZ = z + d, lowerZ = z - d;
                double focusVariable = double.NaN, upperFocusVariable = double.NaN, lowerFocusVariable = double.NaN;
                // Find out whether the focus factor is increasing with z+d or with z-d
                lowerFocusVariable = AutoFocusFactor(position, lowerZ);
                upperFocusVariable = AutoFocusFactor(position, upperZ);
                // Example: delta 10 and minDelta 0.01 give widths 10, 5, 2.5 and so on, reaching
                // 0.0098 after eleven passes, so at most thirteen snaps including the two end
                // scores.
                while (  d > minDelta && Math.Abs(upperFocusVariable - lowerFocusVariable) > precision )
                {
                    focusVariable = AutoFocusFactor(position, z);
                    // Check which direction to follow
                    if (lowerFocusVariable < upperFocusVariable)
                    {
                        // On the first pass z is the original centre. Example: z 10, bracket [9,
                        // 11], scores 0.2 and 0.5: lowerZ becomes 10 and the next z is 10.5.
                        lowerZ = z; lowerFocusVariable = focusVariable;
                    }
                    else
                    {
                        upperZ = z; upperFocusVariable = focusVariable;
                    }
                    z = (lowerZ + upperZ) / 2;
                    d = upperZ - lowerZ;
                }
                if (lowerFocusVariable < upperFocusVariable)
                {
                    z = upperZ;
                }
                else
                {
                    z = lowerZ;
                }
                // Change WD
                if (MultiFieldCapture.SEM != null)
                {
                    MultiFieldCapture.SEM.WorkingDistance = z - MultiFieldCapture.Stage.Position.Z.Value;
                }
                else
                {
                    Position newPosition = (Position)((ICloneable)position).Clone();
                    newPosition.Z = z;
                    MultiFieldCapture.Stage.MoveTo(newPosition);
                }
            }
            /// <summary>
            /// In confirmation mode, loads up to eight already captured neighbour tiles from disk
            /// into the image view around the current field; nothing is loaded when the camera is
            /// rotated. Neighbours are found by index arithmetic on a grid of ColCount columns,
            /// indices falling off an edge are dropped, and load failures are ignored.
            /// </summary>
            void ShowNeighborImages(int index)
            {
                if (m_cameraStageAngle != 0)
                {
                    // Cannot load them because they have a rotated offset
                    return;
                }
                Jaltevio.Images.ImageView imageView = MultiFieldCapture.ImageView;
                using (new PropertyRestore(imageView, "SuspendUpdate", true))
                {
                    // Import file content
                    string detectorName = "";
                    if (MultiFieldCapture.SEM != null)
                    {
                        object value = MultiFieldCapture.Microscope.Controls[m_detectorChannelControlName].Value;
                        detectorName = LocalizedString(value.GetType().FullName + "." + value.ToString());
                    }

                    int colCount = ColCount;
                    int rowCount = RowCount;
                    // Tile spacing in pixels: the used field size minus the overlap.
                    int offsetX = (int)UsedFieldSizeInPixels.X.Value - (int)OverlapSize.X.Value;
                    int offsetY = (int)UsedFieldSizeInPixels.Y.Value - (int)OverlapSize.Y.Value;
                    int roiOriginX = 0, roiOriginY = 0;
                    // With cropped saves, the tiles are shifted by the ROI origin so they line up
                    // with the cropped data.
                    if (SaveROIOnly && RectangleOfInterest != null)
                    {
                        roiOriginX = (int)RectangleOfInterest.X1;
                        roiOriginY = (int)RectangleOfInterest.Y1;
                    }
                    // Origins in the order top-left, top, top-right, left, right, bottom-left,
                    // bottom, bottom-right, matching adjacentIndex.
                    int[] originX = new int[] { -offsetX + roiOriginX, roiOriginX, offsetX + roiOriginX, -offsetX + roiOriginX, offsetX + roiOriginX, -offsetX + roiOriginX, roiOriginX, offsetX + roiOriginX };
                    int[] originY = new int[] { -offsetY + roiOriginY, -offsetY + roiOriginY, -offsetY + roiOriginY, roiOriginY, roiOriginY, offsetY + roiOriginY, offsetY + roiOriginY, offsetY + roiOriginY };
                    int?[] adjacentIndex = new int?[] {  -(colCount + 1),  -colCount,  -(colCount-1),  
                                -1,  1,  
                                (colCount - 1),  colCount,  (colCount + 1)};
                    // Example: with 4 columns, index 4 is the first of row 1, so the left-side
                    // entries 0, 3 and 5 are removed; without this, 4 - 5 = -1 would be read.
                    if (index % colCount == 0)
                    {
                        adjacentIndex[0] = adjacentIndex[3] = adjacentIndex[5] = null;
                    }
                    if (index % colCount == colCount - 1)
                    {
                        adjacentIndex[2] = adjacentIndex[4] = adjacentIndex[7] = null;
                    }
                    if (index < colCount)
                    {
                        adjacentIndex[0] = adjacentIndex[1] = adjacentIndex[2] = null;
                    }
                    // Fields in the last row lose the three neighbours below.
                    if (index >= (rowCount - 1) * colCount)
                    {
                        adjacentIndex[5] = adjacentIndex[6] = adjacentIndex[7] = null;
                    }
                    for (int i = 0; i < adjacentIndex.Length; i++)
                    {
                        if (adjacentIndex[i] != null)
                        {
                            int originalIndex = index + adjacentIndex[i].Value;
                            RichPosition position = m_fieldsPositions[originalIndex];
                            if (position.Captured)
                            {
                                string fileName = string.Format(m_fileMask, detectorName, position.Row, position.Col).Replace("/", "\\");
                                Image tile = null;
                                try
                                {
                                    tile = new Image(fileName);
                                    tile.Origin = new Coordinates(originX[i], originY[i], Jaltevio.Geometry.AxisEnum.XY);
                                    // Inserted at the start of the view data; HideNeighborImages
                                    // removes every image afterwards.
                                    imageView.Data.Insert(0, tile);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Removes every IImage from the view data and keeps shape sets such as the overlays.
            /// </summary>
            void HideNeighborImages()
            {
                Jaltevio.Images.ImageView imageView = MultiFieldCapture.ImageView;
                using (new PropertyRestore(imageView, "SuspendUpdate", true))
                {
                    int i = 0;
                    while (i < imageView.Data.Count)
                    {
                        if (imageView.Data[i] is IImage)
                        {
                            imageView.Data.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }
            /// <summary>
            /// Returns the stage position averaged over m_stagePositionSamplingCount reads spaced
            /// m_stagePositionSamplingInterval ms apart, or a single read when the count is 0 or
            /// less. Each axis flag present on the stage, from 1 up to aM, is summed with weight
            /// 1/count.
            /// </summary>
            public RichPosition GetStagePosition(IStage stage)
            {
                if (m_stagePositionSamplingCount <= 0)
                {
                    return new RichPosition(stage.Position);
                }
                int interval = m_stagePositionSamplingInterval;
                int sampleCount = m_stagePositionSamplingCount;
                RichPosition position = new RichPosition(stage.Position.Axes);
                int axesMask = (int)position.Axes;   
                TimeSpan delay = new TimeSpan(0, 0, 0, 0, interval);
                // The sleep is capped by the time left until end, so the whole sampling lasts
                // about count x interval.
                DateTime end = DateTime.Now + new TimeSpan(0, 0, 0, 0, sampleCount * interval);
                for (int i = 0; i < sampleCount; i++)
                {
                    IReadOnlyPosition readPosition = stage.Position;
                    for (int j = 1; j <= (int)AxisEnum.aM; j <<= 1)
                    {
                        if ((j & axesMask) != 0)
                        {
                            position[(AxisEnum)j] += readPosition[(AxisEnum)j] / (double)sampleCount;
                        }
                    }
                    // Sleep if end is not reached
                    if (DateTime.Now < end)
                    {
                        Thread.Sleep((int)Math.Min(delay.TotalMilliseconds, (end - DateTime.Now).TotalMilliseconds));
                    }
                }
                return position;
            }

            /// <summary>
            /// Distance in the XY plane only; Z and the other axes are ignored.
            /// </summary>
            public static double Distance(RichPosition position1, RichPosition position2)
            {
                double dx = position1.X.Value - position2.X.Value, dy = position1.Y.Value - position2.Y.Value;
                return Math.Sqrt(dx * dx + dy * dy);
            }

            /// <summary>
            /// This member holds a boolean, true if only the image ROI must be saved.
            /// In this case the image is cropped according to the ROI.
            /// </summary>
            public bool SaveROIOnly
            {
                get
                {
                    return m_saveROIOnly;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "SaveROIOnly", "m_saveROIOnly", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public IImage CapturedImage
            {
                get
                {
                    return m_capturedImage;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "CapturedImage", "m_capturedImage", value, m_propertyChanging, m_propertyChanged);
                }
            }

            #region Draw field's position members

            bool m_drawFieldPos;
            public bool DrawFieldPos
            {
                get
                {
                    return m_drawFieldPos;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "DrawFieldPos", "m_drawFieldPos", value, m_propertyChanging, m_propertyChanged);
                }
            }

            #endregion

            /// <summary>
            /// Stamps the image with the job's resolution in µm, writes it to fileName, and appends
            /// the position info when writeInfo is true.
            /// </summary>
            public void WriteCaptureImg(IImage image, string fileName, RichPosition requestedPosition, RichPosition positionBeforeSnap, RichPosition positionAfterSnap, bool writeInfo)
            {
                // The image is written first, so the info can use the file name it was saved
                // under.
                ((Image)image).Resolution = Resolution;
                image.Write(fileName);
                if (writeInfo)
                {                    
                    WriteInfoFile(image, requestedPosition, positionBeforeSnap, positionAfterSnap);

                }
            }

            /// <summary>
            /// Appends the requested, before-snap and after-snap positions as one XML line to
            /// Positions.txt, retrying every 10 ms on any exception. When separate info files are
            /// enabled, it also writes an indented Unicode XML with the same base name next to the
            /// image.
            /// </summary>
            public void WriteInfoFile(IImage image, RichPosition requestedPosition, RichPosition positionBeforeSnap, RichPosition positionAfterSnap)
            {
                // Serialize its information in memory
                StringWriter stringWriter = new StringWriter();
                XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
                // Write the position
                WriteXml(xmlWriter, requestedPosition, positionBeforeSnap, positionAfterSnap, false, "Position");
                // Append the XML fragment to the captured positions, retrying while the file is busy
                while (true)
                {
                    try
                    {
                        File.AppendAllText(PositionsFilePath, stringWriter.ToString() + "\n");
                    }
                    catch
                    {
                        Thread.Sleep(10);
                        continue;
                    }
                    break;
                }

                if (UseSeparateImageInfoFiles)
                {
                    string baseFileName = ((Image)image).FileName;
                    // Example: the image F\SE_3_7.tif gets the info file F\SE_3_7.xml.
                    using (XmlTextWriter imageXmlWriter = new XmlTextWriter(string.Format("{0}\\{1}.xml", Path.GetDirectoryName(baseFileName), Path.GetFileNameWithoutExtension(baseFileName)), new UnicodeEncoding()))
                    {
                        imageXmlWriter.Formatting = Formatting.Indented;
                        // Begin image tag
                        imageXmlWriter.WriteStartElement("ImageProperties");
                        // All Positions
                        WriteXml(imageXmlWriter, requestedPosition, positionBeforeSnap, positionAfterSnap, false, "Position");
                        // Magnification
                        imageXmlWriter.WriteElementString("Magnification", MultiFieldCapture.Microscope.Magnification.ToString(NumberFormatInfo.InvariantInfo));
                        // ROI
                        WriteXml(imageXmlWriter, RectangleOfInterest, "ROI");
                        // Save ROI element
                        imageXmlWriter.WriteElementString("SaveROIOnly", SaveROIOnly.ToString());
                        // End image tag
                        imageXmlWriter.WriteFullEndElement();
                    }
                }
            }


            /// <summary>
            /// This member provides the disk's free space in bytes.
            /// </summary>
            /// <param name="folderName">This name specifies the disk to query.</param>
            /// <returns>The disk free space in bytes, long.MaxValue if the
            /// free space is unknown to the application.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public long DiskFreeSpace(string folderName, ulong requiredMB)
            {
                // For a rooted path, asks WMI for the FreeSpace of the logical disk named by the
                // path's first two characters, such as C:. Any failure, or a non-rooted path,
                // prompts the user: Cancel returns -1, and OK returns long.MaxValue so the caller
                // proceeds.
                if (Path.IsPathRooted(folderName))
                {
                    try
                    {
                        // Get the maximum space of the volume
                       ManagementObject disk =
                            new ManagementObject(string.Format(@"win32_logicaldisk.deviceid=""{0}""", folderName.Substring(0, 2)));
                        disk.Get();
                        return (long)(ulong)disk["FreeSpace"];
                    }
                    catch
                    {
                    }
                }

                if (MessageBox.Show(
                    string.Format(LocalizedString("ds.The space available on the disk could not be computed.\nCheck that you have enough space to perform the capture ({0}MB required).")
                            , requiredMB)
                    , Application.AssemblyProduct
                    , MessageBoxButtons.OKCancel
                    , MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                {
                    return -1L;
                }
                return long.MaxValue;
            }            

            public void ReadXml(XmlReader xmlReader, out RichPosition position, bool readName)
            {
                ReadXml(xmlReader, out position, readName, "Position");
            }

            public void ReadXml(XmlReader xmlReader, out RichPosition position, bool readName, string tagName)
            {
                // Passes the same variable for all three outputs.
                ReadXml(xmlReader, out position, out position, out position, readName, tagName);
            }
            /// <summary>
            /// Reads the main position and optional before/after positions from the current
            /// element's attributes, then consumes its start tag. Each attribute is looked up under
            /// its plain name first, then under the localized VIC. name that WriteXml may use. An
            /// absent X1 or X2 makes that output the main position object.
            /// </summary>
            public void ReadXml(XmlReader xmlReader, out RichPosition position, out RichPosition position1, out RichPosition position2, bool readName, string tagName)
            {
                string name = (readName) ? GetAttribute(xmlReader, "Name") : "";
                // Not very elegant but efficient code to get read all the measured values associated with a drawn point
                string[] strings = new string[] { "X", "Y", "Z", "R", "TX", "TY", "M", "WD", "Focus", "FocusOnly", "Index", "Row", "Column", "Captured", "Time" };
                string[] strings1 = new string[] { "X1", "Y1", "Z1", "R1", "TX1", "TY1", "M1" };
                string[] strings2 = new string[] { "X2", "Y2", "Z2", "R2", "TX2", "TY2", "M2" };
                string[] attributes = new string[strings.Length];
                string[] attributes1 = new string[strings1.Length];
                string[] attributes2 = new string[strings2.Length];
                // The seven axis values X, Y, Z, R, TX, TY and M; the attributes after index 6 are
                // handled one by one below.
                double?[] values = new double?[7];
                double?[] values1 = new double?[7];
                double?[] values2 = new double?[7];
                for (int i = 0; i < strings.Length; i++)
                {
                    attributes[i] = GetAttribute(xmlReader, strings[i]);
                }
                for (int i = 0; i < strings1.Length; i++)
                {
                    attributes1[i] = GetAttribute(xmlReader, strings1[i]);
                }
                for (int i = 0; i < strings2.Length; i++)
                {
                    attributes2[i] = GetAttribute(xmlReader, strings2[i]);
                }
                for (int i = 0; i < values.Length; i++)
                {
                    if (!string.IsNullOrEmpty(attributes[i]))
                    {
                        // Invariant parsing matches WriteXml's invariant formatting, e.g. X="1.5"
                        // reads as 1.5 in any culture.
                        values[i] = double.Parse(attributes[i], NumberStyles.Float, NumberFormatInfo.InvariantInfo);
                    }
                }
                for (int i = 0; i < values1.Length; i++)
                {
                    if (!string.IsNullOrEmpty(attributes1[i]))
                    {
                        values1[i] = double.Parse(attributes1[i], NumberStyles.Float, NumberFormatInfo.InvariantInfo);
                    }
                }
                for (int i = 0; i < values2.Length; i++)
                {
                    if (!string.IsNullOrEmpty(attributes2[i]))
                    {
                        values2[i] = double.Parse(attributes2[i], NumberStyles.Float, NumberFormatInfo.InvariantInfo);
                    }
                }

                // Attributes are read before the start tag is consumed.
                xmlReader.ReadStartElement(tagName);

                position = new RichPosition(values[0], values[1], values[2], values[3], values[4], values[5], values[6]);
                if (!values1[0].HasValue) // If X1 is null, then the others will as well
                {
                    position1 = position;
                }
                else
                {
                    position1 = new RichPosition(values1[0], values1[1], values1[2], values1[3], values1[4], values1[5], values1[6]);
                }
                if (!values2[0].HasValue) // If X2 is null, then the others will as well
                {
                    position2 = position;
                }
                else
                {
                    position2 = new RichPosition(values2[0], values2[1], values2[2], values2[3], values2[4], values2[5], values2[6]);
                }
                if (!string.IsNullOrEmpty(name))
                {
                    position.Name = new LIString(name, false);
                }
                if (!string.IsNullOrEmpty(attributes[7]))
                {
                    position.WD = double.Parse(attributes[7], NumberFormatInfo.InvariantInfo);
                }
                // Presence is enough: any non-empty Focus or FocusOnly value sets the flag.
                if (!string.IsNullOrEmpty(attributes[8]))
                {
                    position.Focus = true;
                }
                // FocusOnly also sets Focus through its property.
                if (!string.IsNullOrEmpty(attributes[9]))
                {
                    position.FocusOnly = true;
                }
                if (!string.IsNullOrEmpty(attributes[10]))
                {
                    position.Index = int.Parse(attributes[10], NumberFormatInfo.InvariantInfo);
                }
                if (!string.IsNullOrEmpty(attributes[11]))
                {
                    position.Row = int.Parse(attributes[11], NumberFormatInfo.InvariantInfo);
                }
                if (!string.IsNullOrEmpty(attributes[12]))
                {
                    position.Col = int.Parse(attributes[12], NumberFormatInfo.InvariantInfo);
                }
                if (!string.IsNullOrEmpty(attributes[13]))
                {
                    position.Captured = bool.Parse(attributes[13]);
                }
                if (!string.IsNullOrEmpty(attributes[14]))
                {
                    // Uses current-culture parsing, matching the G format that WriteXml uses.
                    position.Time = DateTime.Parse(attributes[14]);
                }
            }

            /// <summary>
            /// Pixels per µm for each axis at the job's magnification, the inverse of
            /// Job.PixelSize. Example: 0.25 µm gives 4 pixels per µm.
            /// </summary>
            public IResolution Resolution
            {
                get
                {
                    double[] resolution = PixelSize;
                    return new Resolution(Jaltevio.Geometry.AxisEnum.XY)
                    {
                        Unit =
                        {
                            [Jaltevio.Geometry.AxisEnum.X] = Jaltevio.Measurements.Globals.Units["µm"],
                            [Jaltevio.Geometry.AxisEnum.Y] = Jaltevio.Measurements.Globals.Units["µm"]
                        },
                        [Jaltevio.Geometry.AxisEnum.X] = 1 / resolution[0],
                        [Jaltevio.Geometry.AxisEnum.Y] = 1 / resolution[1]
                    };
                }
            }

            /// <summary>
            /// Writes one element with an attribute for each axis present on each position; the
            /// before/after positions add suffixed attributes only when they differ from the main
            /// one. Optional fields are written when set, and Captured only when true. Focus is
            /// omitted when FocusOnly is written, since reading FocusOnly restores it.
            /// </summary>
            public void WriteXml(XmlWriter xmlWriter, RichPosition position, RichPosition position1, RichPosition position2, bool writeName, string tagName)
            {
                xmlWriter.WriteStartElement(tagName);
                if (writeName)
                {
                    // Name, Index, Row, Column, Time, Captured and the focus flags use localized
                    // attribute names, which GetAttribute accepts as its fallback when reading.
                    xmlWriter.WriteAttributeString(LocalizedString("VIC."+"Name"), position.Name.LocalizedString);
                }

                // Write position
                if ((position.Axes & AxisEnum.aX) != 0)
                    xmlWriter.WriteAttributeString("X", position.X.Value.ToString(NumberFormatInfo.InvariantInfo));
                if ((position.Axes & AxisEnum.aY) != 0)
                    xmlWriter.WriteAttributeString("Y", position.Y.Value.ToString(NumberFormatInfo.InvariantInfo));
                if ((position.Axes & AxisEnum.aZ) != 0)
                    xmlWriter.WriteAttributeString("Z", position.Z.Value.ToString(NumberFormatInfo.InvariantInfo));
                if ((position.Axes & AxisEnum.aR) != 0)
                    xmlWriter.WriteAttributeString("R", position.R.Value.ToString(NumberFormatInfo.InvariantInfo));
                if ((position.Axes & AxisEnum.aTX) != 0)
                    xmlWriter.WriteAttributeString("TX", position.TX.Value.ToString(NumberFormatInfo.InvariantInfo));
                if ((position.Axes & AxisEnum.aTY) != 0)
                    xmlWriter.WriteAttributeString("TY", position.TY.Value.ToString(NumberFormatInfo.InvariantInfo));
                if ((position.Axes & AxisEnum.aM) != 0)
                    xmlWriter.WriteAttributeString("M", position.M.Value.ToString(NumberFormatInfo.InvariantInfo));
                if (position1 != position)
                {
                    if ((position1.Axes & AxisEnum.aX) != 0)
                        xmlWriter.WriteAttributeString("X1", position1.X.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position1.Axes & AxisEnum.aY) != 0)
                        xmlWriter.WriteAttributeString("Y1", position1.Y.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position1.Axes & AxisEnum.aZ) != 0)
                        xmlWriter.WriteAttributeString("Z1", position1.Z.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position1.Axes & AxisEnum.aR) != 0)
                        xmlWriter.WriteAttributeString("R1", position1.R.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position1.Axes & AxisEnum.aTX) != 0)
                        xmlWriter.WriteAttributeString("TX1", position1.TX.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position1.Axes & AxisEnum.aTY) != 0)
                        xmlWriter.WriteAttributeString("TY1", position1.TY.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position1.Axes & AxisEnum.aM) != 0)
                        xmlWriter.WriteAttributeString("M1", position1.M.Value.ToString(NumberFormatInfo.InvariantInfo));
                }
                if (position2 != position)
                {
                    if ((position2.Axes & AxisEnum.aX) != 0)
                        xmlWriter.WriteAttributeString("X2", position2.X.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position2.Axes & AxisEnum.aY) != 0)
                        xmlWriter.WriteAttributeString("Y2", position2.Y.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position2.Axes & AxisEnum.aZ) != 0)
                        xmlWriter.WriteAttributeString("Z2", position2.Z.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position2.Axes & AxisEnum.aR) != 0)
                        xmlWriter.WriteAttributeString("R2", position2.R.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position2.Axes & AxisEnum.aTX) != 0)
                        xmlWriter.WriteAttributeString("TX2", position2.TX.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position2.Axes & AxisEnum.aTY) != 0)
                        xmlWriter.WriteAttributeString("TY2", position2.TY.Value.ToString(NumberFormatInfo.InvariantInfo));
                    if ((position2.Axes & AxisEnum.aM) != 0)
                        xmlWriter.WriteAttributeString("M2", position2.M.Value.ToString(NumberFormatInfo.InvariantInfo));
                }
                if (position.WD != null)
                {
                    xmlWriter.WriteAttributeString("WD", position.WD.Value.ToString(NumberFormatInfo.InvariantInfo));
                }
                if (position.Index != null)
                {
                    xmlWriter.WriteAttributeString(LocalizedString("VIC."+"Index"), position.Index.Value.ToString(NumberFormatInfo.InvariantInfo));
                }
                if (position.Row != null)
                {
                    xmlWriter.WriteAttributeString(LocalizedString("VIC." + "Row"), position.Row.Value.ToString(NumberFormatInfo.InvariantInfo));
                }
                if (position.Col != null)
                {
                    xmlWriter.WriteAttributeString(LocalizedString("VIC." + "Column"), position.Col.Value.ToString(NumberFormatInfo.InvariantInfo));
                }
                if (position.Time != null)
                {
                    xmlWriter.WriteAttributeString(LocalizedString("VIC." + "Time"), position.Time.Value.ToString("G"));
                }
                if (position.Captured != false)
                {
                    xmlWriter.WriteAttributeString(LocalizedString("VIC." + "Captured"), position.Captured.ToString());
                }
                if (position.FocusOnly)
                {
                    xmlWriter.WriteAttributeString(LocalizedString("VIC." + "FocusOnly"), true.ToString());
                }
                else if (position.Focus)
                {
                    xmlWriter.WriteAttributeString(LocalizedString("VIC." + "Focus"), true.ToString());
                }
                xmlWriter.WriteEndElement();
            }

            public void WriteXml(XmlWriter xmlWriter, RichPosition position, bool writeName, string tagName)
            {
                WriteXml(xmlWriter, position, position, position, writeName, tagName);
            }
            public void WriteXml(XmlWriter xmlWriter, RichPosition position, bool writeName)
            {
                WriteXml(xmlWriter, position, writeName, "Position");
            }
            /// <summary>
            /// Writes an ROI element with X1, Y1, X2 and Y2, or an empty element when there is no
            /// ROI.
            /// </summary>
            public void WriteXml(XmlWriter xmlWriter, IRectangleF rectangle, string tagName)
            {
                xmlWriter.WriteStartElement(tagName);
                if (rectangle != null)
                {
                    xmlWriter.WriteAttributeString("X1", rectangle.X1.ToString(NumberFormatInfo.InvariantInfo));
                    xmlWriter.WriteAttributeString("Y1", rectangle.Y1.ToString(NumberFormatInfo.InvariantInfo));
                    xmlWriter.WriteAttributeString("X2", rectangle.X2.ToString(NumberFormatInfo.InvariantInfo));
                    xmlWriter.WriteAttributeString("Y2", rectangle.Y2.ToString(NumberFormatInfo.InvariantInfo));
                }
                xmlWriter.WriteEndElement();
            }

            /// <summary>
            /// Writes the virtual-image descriptor to FileName after a complete run: assembly
            /// version, mask, grid size, and an Options block with image and overlap sizes, the X
            /// pixel size and fixed values.
            /// </summary>
            public void WriteVirtualImgXML()
            {
                using (XmlTextWriter xmlWriter = new XmlTextWriter(FileName, new UnicodeEncoding()))
                {
                    xmlWriter.Formatting = Formatting.Indented;
                    xmlWriter.WriteStartDocument();
                    
                    xmlWriter.WriteStartElement("VirtualImage");
                    xmlWriter.WriteElementString("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
                    xmlWriter.WriteElementString("ImageFileMask", FileNameMask);
                    xmlWriter.WriteElementString("RowCount", RowCount.ToString(NumberFormatInfo.InvariantInfo));
                    xmlWriter.WriteElementString("ColCount", ColCount.ToString(NumberFormatInfo.InvariantInfo));
                    xmlWriter.WriteStartElement("Options");
                    xmlWriter.WriteStartElement("FullResolutionFolder");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("ImageSize");
                    xmlWriter.WriteAttributeString("X", ImageSize.X.ToString());
                    xmlWriter.WriteAttributeString("Y", ImageSize.Y.ToString());
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("OverlapSize");
                    xmlWriter.WriteAttributeString("X", OverlapSize.X.ToString());
                    xmlWriter.WriteAttributeString("Y", OverlapSize.Y.ToString());
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteElementString("PixelSize", PixelSize[0].ToString(NumberFormatInfo.InvariantInfo));
                    xmlWriter.WriteStartElement("ROI");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteElementString("StageRepeatability", "1");
                    xmlWriter.WriteElementString("MergeMethod", "mmZOrder");
                    xmlWriter.WriteStartElement("Detectors");
                    xmlWriter.WriteElementString("Detector", "");
                    xmlWriter.WriteEndElement();

                    // Closes Options; the final WriteEndElement closes VirtualImage.
                    xmlWriter.WriteFullEndElement();
                    
                    xmlWriter.WriteEndElement();
                }
            }

            public bool UseSeparateImageInfoFiles
            {
                get
                {
                    return m_useSeparateImageInfoFiles;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "UseSeparateImageInfoFiles", "m_useSeparateImageInfoFiles", value, m_propertyChanging, m_propertyChanged);
                }
            }

            #endregion

            #region Helper Methods

            /// <summary>
            /// Tries the plain attribute name, then the localized VIC. form.
            /// </summary>
            static string GetAttribute(XmlReader xmlReader, string tagName)
            {
                string value = xmlReader.GetAttribute(tagName);
                if (value == null)
                {
                    value = xmlReader.GetAttribute(LocalizedString("VIC." + tagName));
                }
                return value;
            }
            /// <summary>
            /// Always FileFolder followed by \Positions.txt.
            /// </summary>
            internal string PositionsFilePath
            {
                get
                {
                    return string.Format(@"{0}\Positions.txt", FileFolder);
                }
            }

            #endregion

            /// <summary>
            /// Focus-only points count here too, since setting FocusOnly also sets Focus.
            /// </summary>
            public int FocusPositionCount()
            {
                int count = 0;
                foreach (RichPosition position in m_capturePolygonPos)
                {
                    count += position.Focus ? 1 : 0;
                }
                return count;
            }

            public int FocusOnlyPositionCount()
            {
                int count = 0;
                foreach (RichPosition position in m_capturePolygonPos)
                {
                    count += position.FocusOnly ? 1 : 0;
                }
                return count;
            }

            /// <summary>
            /// This member holds the rectangular area to be scanned.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "void")]
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "double")]
            public IRectangleF CaptureRectangle
            {
                // Stage-space bounds of the polygon points, set through SetCaptureRectangle; null
                // with fewer than two points.
                get
                {
                    return m_capturePolygonBounds;
                }
            }

            public IRectangleF ExtendedCaptureRectangle
            {
                get
                {
                    return m_extendedCapturePolygonBounds;
                }
            }

            /// <summary>
            /// Resets the state and the counts by writing the fields directly, so no change
            /// notifications are raised.
            /// </summary>
            void CleanCaptureState()
            {
                m_captureState = CaptureStateEnum.csStopped;
                m_capturedFieldCount = 0;
                m_colCount = 0;
                m_rowCount = 0;
            }
            public Color PreviewPolygonColor
            {
                get
                {
                    return m_previewPolygonColor;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "PreviewPolygonColor", "m_previewPolygonColor", value, m_propertyChanging, m_propertyChanged);
                }
            }
            public Color PreviewNotCapturedColor
            {
                get
                {
                    return m_previewNotCapturedColor;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "PreviewNotCapturedColor", "m_previewNotCapturedColor", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public Color PreviewCapturedColor
            {
                get
                {
                    return m_previewCapturedColor;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "PreviewCapturedColor", "m_previewCapturedColor", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// OverlayManager copies the positions, focus-positions and alignment-line colours when
            /// the job is assigned to it.
            /// </summary>
            public Color PositionsColor
            {
                get
                {
                    return m_positionsColor;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "PositionsColor", "m_positionsColor", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public Color FocusPositionsColor
            {
                get
                {
                    return m_focusPositionsColor;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "FocusPositionsColor", "m_focusPositionsColor", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public Color AlignmentLineColor
            {
                get
                {
                    return m_alignmentLineColor;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "AlignmentLineColor", "m_alignmentLineColor", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public Color CaptureRectangleColor
            {
                get
                {
                    return m_captureRectangleColor;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "CaptureRectangleColor", "m_captureRectangleColor", value, m_propertyChanging, m_propertyChanged);
                }
            }

            [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
            public StrongCollection<RichPosition> Positions
            {
                get
                {
                    return m_positions;
                }
            }

            public ICoordinatesD RotationCenter
            {
                get
                {
                    return m_rotationCenter;
                }
            }

            /// <summary>
            /// Base font size, scaled in the overlay by the camera width divided by 1024.
            /// </summary>
            public int PositionsFontSize
            {
                get
                {
                    return m_positionsFontSize;
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "PositionsFontSize", "m_positionsFontSize", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public OverlayManager OverlayManager
            {
                get
                {
                    return m_overlayManager;
                }
            }

            /// <summary>
            /// Invalidates the cached matrix, so the next read rebuilds it.
            /// </summary>
            void OnStagePositionChanged(object sender, IPositionChangeEventArgs e)
            {
                ImageToStageMatrixInvalidated = true;
            }

            void OnMicroscopeControlsPropertyChanged(object sender, IPropertyChangedEventArgs e)
            {
                // Only a change of the magnification control invalidates the matrix.
                if (e.PropertyName == "Item" &&
                    ((IDeviceControl)e.ForwardedArgsSender).Name == m_magnificationControlName)
                {
                    ImageToStageMatrixInvalidated = true;
                }
            }
        }

        /// <summary>
        /// This class overlay the live image with position information.
        /// </summary>
        internal class OverlayManager : IPropertyChangeEvents
        {
            #region Position changes related members

            /// <summary>
            /// Event stores created on first subscription, as in Job; SetLine passes them to Assign
            /// when Line changes.
            /// </summary>
            WeakMulticastDelegate m_propertyChanging;
            WeakMulticastDelegate m_propertyChanged;

            /// <summary>
            /// Event occurring when a property is about to change.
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
            /// Event occuring when a property has changed.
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
            #region Private members
            /// <summary>
            /// Drawing tool used to draw and edit the alignment line on the live view; its current
            /// shape set is m_lineSS.
            /// </summary>
            DrawingTool m_drawingTool = new DrawingTool();
            /// <summary>
            /// The alignment line in image data coordinates, moved by UpdateLineOverlay so it
            /// follows m_p1 and m_p2.
            /// </summary>
            [System.Reflection.Obfuscation(Feature = "renaming")]
            LineF m_line;
            /// <summary>
            /// Visibility switches; their setters redraw the affected overlay.
            /// </summary>
            bool m_showPositions = true;
            bool m_showCaptureRectangle = true;
            /// <summary>
            /// Shape sets added to the live view's data the first time LiveImageView is accessed.
            /// </summary>
            ShapeSet m_positionsSS = new ShapeSet();
            ShapeSet m_focusPositionsSS = new ShapeSet();
            ShapeSet m_lineSS = new ShapeSet();
            ShapeSet m_rectangleSS = new ShapeSet();
            ShapeSet m_crosshairs = new ShapeSet();
            /// <summary>
            /// Crosshair gap radius in pixels for a 1024-wide image, scaled by the actual width.
            /// </summary>
            int m_crossHairsCenterRadius = 10;
            /// <summary>
            /// Snapshots filled by UpdateMembers; m_imageSize must be set before IsVisible or the
            /// rectangle overlay runs.
            /// </summary>
            ICoordinatesD m_fieldSize;
            ICoordinates m_imageSize;
            double[] m_pixelSize;
            IReadOnlyPosition m_stagePosition;
            System.Collections.Generic.ICollection<RichPosition> m_positions;
            /// <summary>
            /// Alignment line end points in stage units, hidden from the position overlay.
            /// </summary>
            RichPosition m_p1;
            RichPosition m_p2;
            /// <summary>
            /// Text style shared by both position shape sets, resized in UpdatePositionsOverlay.
            /// </summary>
            TextProperties m_textProperties = new TextProperties();
            /// <summary>
            /// Cached view; ResetLiveImageView clears it so the shape sets get added to a new view.
            /// </summary>
            ImageView m_liveImageView;
            /// <summary>
            /// Set while this class edits the line itself, so OnLinePropertyChanged ignores those
            /// changes.
            /// </summary>
            [System.Reflection.Obfuscation(Feature = "renaming")]
            bool m_skipEvents;
            /// <summary>
            /// Compares stage coordinates with a tolerance of two pixel sizes.
            /// </summary>
            Approximator m_approximator = new Approximator();
            /// <summary>
            /// True when the stage, magnification or pixel size has changed; it makes the next
            /// paint rebuild the overlays.
            /// </summary>
            internal bool m_invalidated;
            MultiFieldCapture.Job m_multiFieldJob;

            #endregion
            #region Standard members
            /// <summary>
            /// Configures the hatched rectangle, a line tool with its move and resize inputs
            /// removed, and hidden crosshairs. It subscribes to stage moves, microscope control
            /// changes, line drawing and selection clearing.
            /// </summary>
            public OverlayManager()
            {
                m_rectangleSS.StandardProperties.FillStyle = FillStyleEnum.fsHatch;
                m_rectangleSS.StandardProperties.HatchStyle = HatchStyleEnum.hsBackwardDiagonal;

                m_drawingTool.CurrentShapeSet = m_lineSS;
                m_drawingTool.DrawingMode = DrawingModeEnum.dmNone;
                m_drawingTool.PostDrawingMode = PostDrawingModeEnum.pdmEdit;
                m_drawingTool.AllowMove = false;
                m_drawingTool.UseShadow = false;
                m_drawingTool.Commands.EditingMode[EditingModeEnum.emMove].InputEvents.Clear();
                m_drawingTool.Commands.EditingMode[EditingModeEnum.emResize].InputEvents.Clear();
                m_crosshairs.StandardProperties.LineColor = Color.FromArgb(0x5c, 0xff, 0x0);
                m_crosshairs.StandardProperties.Visible = false;
                // The crosshairs are sized from the current camera mode here.
                UpdateCrosshairsOverlay();

                MultiFieldCapture.Stage.PositionChanged += OnStagePositionChanged;
                ((IPropertyChangeEvents)MultiFieldCapture.Microscope.Controls).PropertyChanged += OnSEMControlsPropertyChanged;
                m_drawingTool.Drawn += OnLineDrawn;
                ((ICollectionEvents)m_drawingTool.Selection).Cleared += OnDrawingToolSelectionCleared;
            }

            /// <summary>
            /// Assigning a job swaps the property subscription, copies the job's colours and loads
            /// its positions. Text properties are added to the position shape sets on each
            /// assignment.
            /// </summary>
            internal MultiFieldCapture.Job MultiFieldJob
            {
                get
                {
                    return m_multiFieldJob;
                }
                set
                {
                    if (m_multiFieldJob == value)
                    {
                        return;                        
                    }

                    if (m_multiFieldJob != null)
                    {
                        m_multiFieldJob.PropertyChanged -= MultiFieldCaptureJob_PropertyChanged;
                    }

                    m_multiFieldJob = value;

                    if (m_multiFieldJob != null)
                    {
                        m_multiFieldJob.PropertyChanged += MultiFieldCaptureJob_PropertyChanged;

                        // Apply the current property values
                        m_positionsSS.StandardProperties.LineColor = m_multiFieldJob.PositionsColor;
                        m_positionsSS.StandardProperties.FillColor = m_multiFieldJob.PositionsColor;
                        m_positionsSS.GraphicPropertiesCollection.Add(m_textProperties);
                        m_focusPositionsSS.StandardProperties.LineColor = m_multiFieldJob.FocusPositionsColor;
                        m_focusPositionsSS.StandardProperties.FillColor = m_multiFieldJob.FocusPositionsColor;
                        m_focusPositionsSS.GraphicPropertiesCollection.Add(m_textProperties);
                        m_lineSS.StandardProperties.LineColor = m_multiFieldJob.AlignmentLineColor;
                        m_lineSS.StandardProperties.FillColor = m_multiFieldJob.AlignmentLineColor;
                        // When called from the Job constructor, the job has no reference
                        // resolution yet, so UpdateMembers returns early there.
                        m_invalidated = true;
                        UpdateMembers();
                        // Binds to the job's Positions, so additions and removals update the
                        // overlay.
                        SetPositions(m_multiFieldJob.Positions);
                    }
                }
            }

            void MultiFieldCaptureJob_PropertyChanged(object sender, IPropertyChangedEventArgs e)
            {
                string propertyName = e.PropertyName;
                switch (propertyName)
                {
                    // Only capture rectangle changes redraw immediately; other changes wait for
                    // invalidation.
                    case "CaptureRectangle":
                        UpdateCaptureRectangleOverlay();
                        break;
                    case "RegistrationDone":
                        m_invalidated = true;
                        break;
                }
            }

            public bool ShowPositions
            {
                get
                {
                    return m_showPositions;
                }
                set
                {
                    m_showPositions = value;
                    UpdatePositionsOverlay();
                }
            }

            public bool ShowCaptureRectangle
            {
                get
                {
                    return m_showCaptureRectangle;
                }
                set
                {
                    m_showCaptureRectangle = value;
                    UpdateCaptureRectangleOverlay();
                }
            }

            /// <summary>
            /// Shows or hides the crosshair shape set without rebuilding it.
            /// </summary>
            public bool ShowCrosshairs
            {
                get
                {
                    return (bool)m_crosshairs.StandardProperties.Visible;
                }
                set
                {
                    m_crosshairs.StandardProperties.Visible = value;
                }
            }


            /// <summary>
            /// Enabling binds the tool to the live view in line mode. Disabling clears the line and
            /// removes both alignment points from the job's positions.
            /// </summary>
            public bool LineDrawingEnabled
            {
                get
                {
                    return m_drawingTool.DrawingMode != DrawingModeEnum.dmNone;
                }
                set
                {
                    if (value)
                    {
                        m_drawingTool.Window = MultiFieldCapture.ImageView;
                        m_drawingTool.DrawingMode = DrawingModeEnum.dmLine;
                    }
                    else
                    {
                        m_drawingTool.DrawingMode = DrawingModeEnum.dmNone;
                        m_lineSS.Clear();
                        SetLine(null);
                        MultiFieldJob.Positions.Remove(m_p1);
                        MultiFieldJob.Positions.Remove(m_p2);
                    }
                }
            }
            [System.Reflection.Obfuscation(Feature = "renaming")]
            public ILineF Line
            {
                get
                {
                    return m_line;
                }
            }
            #endregion

            #region Public methods

            /// <summary>
            /// Rotates the stage so the alignment line becomes horizontal or vertical, optionally
            /// by a further 180°, then rotates the stage XY and both alignment points about
            /// RotationCenter. WaitMoveEnd is held true for the duration.
            /// </summary>
            public void AlignLine(bool horizontal, bool rotate180)
            {
                using (new PropertyRestore(MultiFieldCapture.Stage, "WaitMoveEnd", true))
                {
                    // Angle of p1→p2. Horizontal alignment folds it into [-π/2, π/2] and vertical
                    // alignment into [0, π]. Example: p1 (0,0), p2 (1,1) gives π/4, so the
                    // rotation is -π/4 for horizontal or π/4 for vertical.
                    double angle = Math.Atan2(m_p2.Y.Value - m_p1.Y.Value, m_p2.X.Value - m_p1.X.Value);
                    if (horizontal)
                    {
                        if (angle > Math.PI / 2)
                        {
                            angle -= Math.PI;
                        }
                        if (angle < -Math.PI / 2)
                        {
                            angle += Math.PI;
                        }
                    }
                    else
                    {
                        if (angle < 0)
                        {
                            angle += Math.PI;
                        }
                    }
                    double rotation = (horizontal) ? -angle : (Math.PI / 2 - angle);
                    rotation += (rotate180) ? Math.PI : 0;

                    Position p = new Position(MultiFieldCapture.Stage.Position);
                    // R moves by the rotation times the R axis sign.
                    p.R += rotation * MultiFieldCapture.AxisSign(AxisEnum.aR);
                    MultiFieldCapture.Stage.MoveTo(p);
                    // The same rotation is applied to the stage XY and to the points, so they stay
                    // consistent with the rotated sample.
                    IMatrixD m = new Rotation(rotation, MultiFieldJob.RotationCenter).HomogeneousMatrix();
                    double[] p0 = MatrixD.Multiply(m, new double[] { p.X.Value, p.Y.Value, 1 });
                    double[] p1 = MatrixD.Multiply(m, new double[] { m_p1.X.Value, m_p1.Y.Value, 1 });
                    double[] p2 = MatrixD.Multiply(m, new double[] { m_p2.X.Value, m_p2.Y.Value, 1 });
                    p.X = p0[0];
                    p.Y = p0[1];
                    MultiFieldCapture.Stage.MoveTo(p);
                    m_p1.X = p1[0];
                    m_p1.Y = p1[1];
                    m_p2.X = p2[0];
                    m_p2.Y = p2[1];
                    m_p1.R = m_p2.R = p.R;
                    UpdateLineOverlay();
                }
            }


            #endregion

            #region Event handlers

            /// <summary>
            /// Adds a marker for a visible new position without redrawing the rest.
            /// </summary>
            void OnPositionAdded(object sender, ICollectionEventArgs e)
            {
                RichPosition richPosition = (RichPosition)e.Item;
                ICoordinatesD displayPosition;
                if (IsVisible(richPosition, out displayPosition))
                {
                    AddPositionOverlay(richPosition.Name.LocalizedString, displayPosition, richPosition.Focus);
                }
            }

            /// <summary>
            /// A removal rebuilds the whole position overlay.
            /// </summary>
            void OnPositionRemoved(object sender, ICollectionEventArgs e)
            {
                UpdatePositionsOverlay();
            }

            void OnStagePositionChanged(object sender, IPositionChangeEventArgs e)
            {
                m_invalidated = true;
            }

            void OnSEMControlsPropertyChanged(object sender, IPropertyChangedEventArgs e)
            {
                LIString name = ((IDeviceControl)e.ForwardedArgsSender).Name;
                if (name == MultiFieldCapture.m_magnificationControlName || name == MultiFieldCapture.m_pixelSizeControlName)
                {
                    m_invalidated = true;
                }
            }
                        
            /// <summary>
            /// After a line is drawn, creates hidden alignment points from the current stage
            /// position, sets their X and Y from the line ends, and adds them to the job's
            /// positions. An empty shape set, e.g. after a double-click, puts the tool back into
            /// line mode.
            /// </summary>
            void OnLineDrawn(object sender, EventArgs e)
            {
                // It may happen if the use made a double-click instead of a simple click, so create a new point
                if (m_lineSS.Count == 0)
                {
                    m_drawingTool.DrawingMode = DrawingModeEnum.dmLine;
                    return;
                }

                LineF line = m_lineSS[0] as LineF;
                m_p1 = new RichPosition(MultiFieldCapture.Stage.Position);
                m_p2 = new RichPosition(MultiFieldCapture.Stage.Position);
                m_p1.Name = new LIString(LocalizedString("Alignment Point 1"), false);
                m_p2.Name = new LIString(LocalizedString("Alignment Point 2"), false);                
                m_p1.Hidden = m_p2.Hidden = true;
                
                // ImageToStage writes only the pixel offset from the image centre converted to
                // stage units; the current stage X and Y are not added.
                ImageToStage(line.X1, line.Y1, ref m_p1);
                ImageToStage(line.X2, line.Y2, ref m_p2);
                MultiFieldJob.Positions.Add(m_p1);
                MultiFieldJob.Positions.Add(m_p2);
                SetLine(line);
            }

            /// <summary>
            /// Reselects the line whenever the selection is cleared, so it stays editable.
            /// </summary>
            void OnDrawingToolSelectionCleared(object sender, ICollectionEventArgs e)
            {
                if (m_line == null)
                {
                    return;
                }
                m_drawingTool.Selection.Add(m_line);
            }

            /// <summary>
            /// When the user drags a line end, the previous and new positions of that end are
            /// converted to stage units, and the alignment point that matched the previous end is
            /// moved. m_p1 is tested within two pixel sizes; otherwise m_p2 moves.
            /// </summary>
            void OnLinePropertyChanged(object sender, IPropertyChangedEventArgs e)
            {
                if (m_skipEvents)
                {
                    return;
                }
                PointD startPoint, endPoint;
                switch (e.PropertyName)
                {
                    case "X1":
                        // endPoint holds the value before the change and startPoint the value
                        // after it.
                        endPoint = new PointD((float)e.PreviousValue, ((ILineF)sender).Y1);
                        startPoint = new PointD(((ILineF)sender).X1, ((ILineF)sender).Y1);
                        break;
                    case "Y1":
                        endPoint = new PointD(((ILineF)sender).X1, (float)e.PreviousValue);
                        startPoint = new PointD(((ILineF)sender).X1, ((ILineF)sender).Y1);
                        break;
                    case "X2":
                        endPoint = new PointD((float)e.PreviousValue, ((ILineF)sender).Y2);
                        startPoint = new PointD(((ILineF)sender).X2, ((ILineF)sender).Y2);
                        break;
                    case "Y2":
                        endPoint = new PointD(((ILineF)sender).X2, (float)e.PreviousValue);
                        startPoint = new PointD(((ILineF)sender).X2, ((ILineF)sender).Y2);
                        break;
                    // The editing mode is forced back to move under the skip guard.
                    case "EditingMode":
                        using (new PropertyRestore(this, "m_skipEvents", true))
                        {
                            ((IEditableShape)m_line).EditingMode = EditingModeEnum.emMove;
                        }
                        return;
                    default:
                        // Do not modify positions for other cases
                        return;
                }

                RichPosition startPosition = new RichPosition(MultiFieldCapture.Stage.Axes);
                RichPosition endPosition = new RichPosition(MultiFieldCapture.Stage.Axes);
                ImageToStage(startPoint.X, startPoint.Y, ref startPosition);
                ImageToStage(endPoint.X, endPoint.Y, ref endPosition);
                // Tolerance of two job pixel sizes.
                m_approximator.Epsilon = 2 * MultiFieldJob.PixelSize[0];

                if (m_approximator.Equal((double)m_p1.X, (double)endPosition.X)
                    && m_approximator.Equal((double)m_p1.Y, (double)endPosition.Y))
                {
                    m_p1.X = startPosition.X;
                    m_p1.Y = startPosition.Y;
                }
                else
                {
                    m_p2.X = startPosition.X;
                    m_p2.Y = startPosition.Y;
                }

                UpdateLineOverlay();
            }

            /// <summary>
            /// Zooming changes window coordinates, so the clipped line is recomputed.
            /// </summary>
            void OnLiveImageViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
            {
                if (e.PropertyName == "ZoomRectangle")
                {
                    UpdateLineOverlay();
                }
            }

            #endregion

            #region Private methods

            /// <summary>
            /// Binds to MultiFieldCapture.ImageView on first use, adding the position, focus,
            /// rectangle and crosshair shape sets and a zoom listener. Returns null while no view
            /// exists.
            /// </summary>
            [SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults")]
            ImageView LiveImageView
            {
                get
                {
                    if (m_liveImageView == null)
                    {
                        m_liveImageView = MultiFieldCapture.ImageView;
                        if (m_liveImageView == null)
                        {
                            return null;
                        }
                        MultiFieldCapture.ImageView.Data.Add(m_positionsSS);
                        MultiFieldCapture.ImageView.Data.Add(m_focusPositionsSS);
                        MultiFieldCapture.ImageView.Data.Add(m_rectangleSS);
                        MultiFieldCapture.ImageView.Data.Add(m_crosshairs);
                        m_liveImageView.PropertyChanged += OnLiveImageViewPropertyChanged;
                    }
                    return m_liveImageView;
                }
            }

            /// <summary>
            /// Clears the markers, moves the item handlers from the old collection to the new one,
            /// and redraws.
            /// </summary>
            void SetPositions(System.Collections.Generic.ICollection<RichPosition> value)
            {
                m_positionsSS.Clear();
                m_focusPositionsSS.Clear();
                if (m_positions != null)  // if there's a Position List 
                { 
                    // Removes the eventsAdd from the previous position Repository 
                    HandleEvents(m_positions, false);
                }
                m_positions = value;
                if (m_positions != null)
                { // if there's a new repository in store 
                    // Installs the new one if it is different of null
                    HandleEvents(m_positions, true);
                    UpdatePositionsOverlay();
                }
            }

            /// <summary>
            /// The collection must implement ICollectionEvents.
            /// </summary>
            void HandleEvents(System.Collections.Generic.ICollection<RichPosition> positions, bool handle)
            {
                ICollectionEvents collectionEvent = positions as ICollectionEvents;
                if (handle)
                {
                    collectionEvent.ItemAdded += OnPositionAdded;
                    collectionEvent.ItemRemoved += OnPositionRemoved;
                }
                else
                {
                    collectionEvent.ItemAdded -= OnPositionAdded;
                    collectionEvent.ItemRemoved -= OnPositionRemoved;
                }
            }

            /// <summary>
            /// Converts image pixel coordinates to a stage offset: shift to the image centre, then
            /// multiply by the static matrix. Example: 612 in a 1024-wide image with a 0.0005 scale
            /// gives 0.05.
            /// </summary>
            void ImageToStage(double x, double y, ref RichPosition stagePosition)
            {
                ICoordinates imageSize = MultiFieldCapture.VideoCamera.Mode.Size;
                double[] p = MatrixD.Multiply(MultiFieldCapture.ImageToStageMatrix, new double[] { x - imageSize.X.Value / 2.0, y - imageSize.Y.Value / 2.0, 1 });
                stagePosition.X = p[0];
                stagePosition.Y = p[1];
            }
            /// <summary>
            /// Inverse of ImageToStage, using the static matrix inverted on every call. Example:
            /// 0.05 maps back to 100 + 512 = 612.
            /// </summary>
            void StageToImage(double x, double y, ref ICoordinatesD imagePosition)
            {
                double[] p = MatrixD.Multiply(MatrixD.Inverse(MultiFieldCapture.ImageToStageMatrix), new double[] { x, y, 1 });
                imagePosition.X = p[0] + MultiFieldCapture.VideoCamera.Mode.Size.X.Value / 2.0;
                imagePosition.Y = p[1] + MultiFieldCapture.VideoCamera.Mode.Size.Y.Value / 2.0;
            }
            /// <summary>
            /// Goes from stage to image data, then to window coordinates of the live view.
            /// </summary>
            void StageToWindow(double x, double y, ref PointD windowPosition)
            {
                ICoordinatesD dataPosition = new CoordinatesD(Jaltevio.Geometry.AxisEnum.XY);
                StageToImage(x, y, ref dataPosition);
                LiveImageView.DataToWindow(new PointD(dataPosition.X.Value, dataPosition.Y.Value), ref windowPosition);
            }
            /// <summary>
            /// Converts a stage position to live-image pixels relative to the current stage
            /// position and reports whether it falls inside the frame; hidden positions report
            /// false. Example: 1024 wide with 0.0005 mm pixels: 0.1 mm right of the stage is 712
            /// (visible), 0.3 mm is 1112 (outside).
            /// </summary>
            bool IsVisible(RichPosition stagePosition, out ICoordinatesD imagePosition)
            {
                imagePosition = new CoordinatesD(Jaltevio.Geometry.AxisEnum.XY);
                ICoordinatesD center = new CoordinatesD(Jaltevio.Geometry.AxisEnum.XY);
                if (stagePosition.Hidden)
                {
                    return false;
                }
                StageToImage(stagePosition.X.Value, stagePosition.Y.Value, ref imagePosition);
                StageToImage(MultiFieldCapture.Stage.Position.X.Value, MultiFieldCapture.Stage.Position.Y.Value, ref center);
                imagePosition = CoordinatesD.Subtract(imagePosition, center);
                imagePosition = CoordinatesD.Add(imagePosition, new CoordinatesD(m_imageSize.X.Value / 2.0, m_imageSize.Y.Value / 2.0, Jaltevio.Geometry.AxisEnum.XY));
                if (imagePosition.X < 0 || imagePosition.Y < 0
                    || imagePosition.X >= m_imageSize.X
                    || imagePosition.Y >= m_imageSize.Y)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Moves the property-change subscription from the previous line to the new one.
            /// </summary>
            void SetLine(ILineF line)
            {
                if (m_line != null)
                {
                    ((IPropertyChangeEvents)m_line).PropertyChanged -= OnLinePropertyChanged;
                }
                PropertyChangeEventsHelper.Assign(this, "Line", "m_line", line, m_propertyChanging, m_propertyChanged);
                if (m_line != null)
                {
                    ((IPropertyChangeEvents)m_line).PropertyChanged += OnLinePropertyChanged;
                }
            }

            public void ResetLiveImageView()
            {
                m_liveImageView = null;
            }
            #endregion

            #region Overlay handling

            /// <summary>
            /// Draws a 10-pixel cross with the name 8 pixels to its right, in the focus set or the
            /// normal set.
            /// </summary>
            void AddPositionOverlay(string name, ICoordinatesD displayPosition, bool isFocus)
            {
                float x = (float)displayPosition.X.Value;
                float y = (float)displayPosition.Y.Value;
                ShapeSet currentPosSS = isFocus ? m_focusPositionsSS : m_positionsSS;
                currentPosSS.Add(new LineF(x - 5, y, x + 5, y, Jaltevio.Geometry.AxisEnum.XY));
                currentPosSS.Add(new LineF(x, y - 5, x, y + 5, Jaltevio.Geometry.AxisEnum.XY));
                currentPosSS.Add(new Text(name, x + 8, y));
            }

            /// <summary>
            /// Refreshes the snapshots. Without a reference resolution it returns early, because
            /// PixelSize would throw.
            /// </summary>
            void UpdateMembers()
            {
                if (MultiFieldJob.ReferenceResolution == null)
                {
                    return;
                }
                
                m_fieldSize = MultiFieldCapture.FieldSize;
                m_imageSize = MultiFieldCapture.VideoCamera.Mode.Size;
                m_pixelSize = MultiFieldCapture.PixelSize;
                m_stagePosition = MultiFieldCapture.Stage.Position;
            }

            /// <summary>
            /// Rebuilds all overlays with view updates suspended; the invalidated flag is cleared
            /// only when a view exists.
            /// </summary>
            internal void UpdateOverlay()
            {
                UpdateMembers();
                if (LiveImageView != null)
                {
                    using (new PropertyRestore(LiveImageView, "SuspendUpdate", true))
                    {
                        UpdatePositionsOverlay();
                        UpdateLineOverlay();
                        UpdateCaptureRectangleOverlay();
                        UpdateCrosshairsOverlay();
                    }
                    m_invalidated = false;
                }
            }

            /// <summary>
            /// Redraws every position marker that is visible in the current frame.
            /// </summary>
            void UpdatePositionsOverlay()
            {
                if (LiveImageView != null)
                {
                    using (new PropertyRestore(LiveImageView, "SuspendUpdate", true))
                    {
                        m_positionsSS.Clear();
                        m_focusPositionsSS.Clear();
                        if (!m_showPositions)
                        {
                            return;
                        }
                        if (m_positions == null)
                        {
                            return;
                        }
                        // Example: font size 20 on a 2048-wide camera gives 40 points.
                        float newSizeInPoint = (float)MultiFieldJob.PositionsFontSize * (int)MultiFieldCapture.VideoCamera.Mode.Size.X / 1024;
                        if (newSizeInPoint != m_textProperties.Font.SizeInPoints)
                        {
                            m_textProperties.Font = new Font(m_textProperties.Font.Name, newSizeInPoint);
                        }
                        foreach (RichPosition position in m_positions)
                        {
                            ICoordinatesD displayPosition;
                            if (IsVisible(position, out displayPosition))
                            {
                                AddPositionOverlay(position.Name.LocalizedString, displayPosition, position.Focus);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Maps both alignment points to window coordinates and clips the segment to the view
            /// grown by 10 pixels. The line is hidden when it misses; otherwise its ends are set in
            /// data coordinates under the skip guard.
            /// </summary>
            void UpdateLineOverlay()
            {
                if (m_line == null)
                {
                    return;
                }
                PointD startWindowPosition = new PointD(), endWindowPosition = new PointD();
                StageToWindow(m_p1.X.Value, m_p1.Y.Value, ref startWindowPosition);
                StageToWindow(m_p2.X.Value, m_p2.Y.Value, ref endWindowPosition);
                // Clip to window coordinates
                double delta = 10;
                PointD[] points = MultiFieldCapture.Intersection(new PointD[] { startWindowPosition, endWindowPosition }, new RectangleD(-delta, -delta, LiveImageView.Width + 2 * delta, LiveImageView.Height + 2 * delta));
                m_lineSS.StandardProperties.Visible = points != null;
                if (points != null)
                {
                    PointD startDataPosition = new PointD(), endDataPosition = new PointD();
                    LiveImageView.WindowToData(points[0], ref startDataPosition);
                    LiveImageView.WindowToData(points[1], ref endDataPosition);
                    using (new PropertyRestore(this, "m_skipEvents", true))
                    {
                        using (new PropertyRestore(LiveImageView, "SuspendUpdate", true))
                        {
                            m_line.X1 = (float)startDataPosition.X;
                            m_line.Y1 = (float)startDataPosition.Y;
                            m_line.X2 = (float)endDataPosition.X;
                            m_line.Y2 = (float)endDataPosition.Y;
                        }
                    }
                }
            }

            /// <summary>
            /// Draws the extended capture rectangle as a hatched rectangle in live-image pixels
            /// relative to the current stage position, clipped to the image.
            /// </summary>
            void UpdateCaptureRectangleOverlay()
            {
                m_rectangleSS.Clear();
                if (!m_showCaptureRectangle)
                {
                    return;
                }
                if (MultiFieldJob.CaptureRectangle == null)
                {
                    return;
                }
                using (new PropertyRestore(LiveImageView, "SuspendUpdate", true))
                {
                    // draw the capture area enclosing the field position
                    IRectangleF captureRectangle = MultiFieldJob.ExtendedCaptureRectangle;
                    ICoordinatesD bottom = new CoordinatesD(Jaltevio.Geometry.AxisEnum.XY);
                    StageToImage(captureRectangle.X1, captureRectangle.Y1, ref bottom);
                    ICoordinatesD topRight = new CoordinatesD(Jaltevio.Geometry.AxisEnum.XY);
                    StageToImage(captureRectangle.X2, captureRectangle.Y2, ref topRight);
                    ICoordinatesD stagePosition = new CoordinatesD(Jaltevio.Geometry.AxisEnum.XY);
                    StageToImage(MultiFieldCapture.Stage.Position.X.Value, MultiFieldCapture.Stage.Position.Y.Value, ref stagePosition);
                    // Example: a corner 0.1 mm left of the stage with 0.0005 mm pixels gives -200
                    // + 512 = 312.
                    bottom = CoordinatesD.Subtract(bottom, stagePosition);
                    topRight = CoordinatesD.Subtract(topRight, stagePosition);
                    bottom = CoordinatesD.Add(bottom, new CoordinatesD(m_imageSize.X.Value / 2.0, m_imageSize.Y.Value / 2.0, Jaltevio.Geometry.AxisEnum.XY));
                    topRight = CoordinatesD.Add(topRight, new CoordinatesD(m_imageSize.X.Value / 2.0, m_imageSize.Y.Value / 2.0, Jaltevio.Geometry.AxisEnum.XY));
                    // It's a rectangle, break it
                    RectangleF polygon = new RectangleF(Jaltevio.Geometry.AxisEnum.XY);
                    // Min and max order the corners whatever the axis signs.
                    polygon.X1 = Math.Min((float)bottom.X.Value, (float)topRight.X.Value);
                    polygon.X2 = Math.Max((float)bottom.X.Value, (float)topRight.X.Value);
                    polygon.Y1 = Math.Min((float)bottom.Y.Value, (float)topRight.Y.Value);
                    polygon.Y2 = Math.Max((float)bottom.Y.Value, (float)topRight.Y.Value);
                    //clip to image
                    polygon.X1 = Math.Max(0, Math.Min((float)m_imageSize.X.Value, polygon.X1));
                    polygon.X2 = Math.Max(0, Math.Min((float)m_imageSize.X.Value, polygon.X2));
                    polygon.Y1 = Math.Max(0, Math.Min((float)m_imageSize.Y.Value, polygon.Y1));
                    polygon.Y2 = Math.Max(0, Math.Min((float)m_imageSize.Y.Value, polygon.Y2));
                    m_rectangleSS.Add(polygon);
                }
            }

            /// <summary>
            /// Four arms leaving a gap of the centre radius, plus a circle and a centre point;
            /// every coordinate is shifted by half a pixel. Example: width 1000 gives a radius of
            /// 10·1000/1024 = 9 in integer arithmetic and a centre x of 499.5.
            /// </summary>
            void UpdateCrosshairsOverlay()
            {
                int width = (int)MultiFieldCapture.VideoCamera.Mode.Size.X, height = (int)MultiFieldCapture.VideoCamera.Mode.Size.Y;
                float centerRadius = m_crossHairsCenterRadius * width / 1024;
                m_crosshairs.Clear();
                m_crosshairs.Add(new LineF(-.5f, height / 2 - .5f, width / 2 - centerRadius - .5f, height / 2 - .5f, Jaltevio.Geometry.AxisEnum.XY));
                m_crosshairs.Add(new LineF(width / 2 + centerRadius - .5f, height / 2 - .5f, width - .5f, height / 2 - .5f, Jaltevio.Geometry.AxisEnum.XY));
                m_crosshairs.Add(new LineF(width / 2 - .5f, -.5f, width / 2 - .5f, height / 2 - centerRadius - .5f, Jaltevio.Geometry.AxisEnum.XY));
                m_crosshairs.Add(new LineF(width / 2 - .5f, height / 2 + centerRadius - .5f, width / 2 - .5f, height - .5f, Jaltevio.Geometry.AxisEnum.XY));
                m_crosshairs.Add(new CircleF(width / 2 - .5f, height / 2 - .5f, centerRadius, Jaltevio.Geometry.AxisEnum.XY));
                m_crosshairs.Add(new Jaltevio.Geometry.TwoD.PointF(width / 2 - .5f, height / 2 - .5f, Jaltevio.Geometry.AxisEnum.XY));
            }

            #endregion
        }

        /// <summary>
        /// Internal class to support storing stage position. Allows nulls
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
        internal class RichPosition : Position, ICloneable, IFormattable
        {
            public bool Polygon = false;  // needed to detect individual points from bounding rectangle
            public bool Focus = false;
            bool m_focusOnly = false;     // Used to add and move focus positions manually
            /// <summary>
            /// Set when a field is saved; WriteXml writes it only when true.
            /// </summary>
            public bool Captured = false;
            public bool Hidden = false;   // Used to hide points created on purpose but not visible to the user
            public Nullable<double> WD;       // Working distance in mm (SEM) or Z added offset (Optical)
            public Nullable<int> Index;   // Position index in the scanning sequence
            public Nullable<int> Row;     // Absolute row index in scanned surface
            public Nullable<int> Col;     // Absolute column index in scanned surface
            public Nullable<DateTime> Time;  // Time the when the point was get
            public LIString Name;         // Displayed in overlays
            /// <summary>
            /// Fields outside the capture polygon; they are saved as blank images.
            /// </summary>
            public bool Skip = false;
            /// <summary>
            /// Clones the object
            /// </summary>
            /// <returns></returns>
            public object Clone()
            {
                return new RichPosition(X, Y, Z, R, TX, TY, M)
                {
                    Polygon = Polygon,
                    Focus = Focus,
                    FocusOnly = FocusOnly,
                    Captured = Captured,
                    Hidden = Hidden,
                    WD = WD,
                    Index = Index,
                    Row = Row,
                    Col = Col,
                    Time = Time,
                    Name = Name,
                    Skip = Skip
                };
            }

            public bool FocusOnly
            {
                get
                {
                    return m_focusOnly;
                }
                // True forces Focus; false leaves Focus as it is.
                set
                {
                    m_focusOnly = value;
                    // Ensure consistence
                    if (m_focusOnly)
                    {
                        Focus = true;
                    }
                }
            }

            public RichPosition(AxisEnum axes)
                : base(axes)
            {
            }
            public RichPosition(double? x, double? y, double? z, double? r, double? tx, double? ty, double? m)
                : base(x, y, z, r, tx, ty, m)
            {
            }

            public RichPosition(IReadOnlyPosition rhs)
                : base(rhs)
            {
            }
            
            public override string ToString()
            {
                return ToString("", null);
            }

            /// <summary>
            /// Named positions show their name. Others list each axis flag from 1 to aM as its
            /// value or null, separated by commas, with the final separator removed. Focused
            /// positions get a (focused) suffix.
            /// </summary>
            public string ToString(string format, IFormatProvider formatProvider)
            {
                if (Name != null)
                {
                    return Name.LocalizedString + (Focus ? " "+LocalizedString("(focused)") : "");
                }
                string value = "";
                for (int i = 1; i <= (int)AxisEnum.aM; i <<= 1)
                {
                    AxisEnum currentAxis = (AxisEnum)i;
                    value = string.Format("{0}{1}, ", value, (Axes & currentAxis) != 0 ? ((double)this[currentAxis]).ToString(format, formatProvider) : "null");
                }
                return value.Substring(0, value.Length - 2) + (Focus ? " " + LocalizedString("(focused)") : "");
            }
        }

        /// <summary>
        /// How InitializeComputation filters fields against the polygon.
        /// </summary>
        public enum CapturePolygonModeEnum
        {
            cpmBoundingRectangle,
            cpmIntersectingPolygon,
            cpmIncludedInPolygon
        }
    }
}
