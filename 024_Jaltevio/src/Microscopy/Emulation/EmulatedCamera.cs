/*
 * Emulates a video camera over a virtual sample: frames are cut from a tiled image, or drawn as
 * text showing the stage position when there is none, at the region that the emulated stage
 * position, stage rotation and microscope magnification put under the camera. Settings arrive as
 * XML through ReadXml and are parsed only when Open becomes true, which builds the single Default
 * mode. InitializeControls then adds X, Y, Z, magnification, exposure and gain controls to that
 * mode, and it needs Device to be set. Control writes move the stage or change the magnification,
 * and stage or microscope changes flow back into the controls while m_skipEvents blocks the echo.
 * Stage moves rebuild the transformation matrices and drop the cached frame, and a Windows Forms
 * timer rebuilds the frame on demand and hands it to ImageAvailable listeners.
 */
using System;
using System.IO;

using System.Globalization;
using System.Windows.Forms;
using System.Xml;

using Jaltevio.IO;
using Jaltevio.Images;
using Jaltevio.Images.Arithmetic;
using Jaltevio.Images.Capture;
using Jaltevio.Images.Color;
using Jaltevio.Images.Geometry;
using Jaltevio.Interop;
using Jaltevio.Math;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using static Jaltevio.Library;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Utility;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Timer = System.Windows.Forms.Timer;
using Exception = System.Exception;

namespace Jaltevio.Microscopy.Emulation {
  using AxisEnum = Jaltevio.Geometry.AxisEnum;

  /// <summary>
  /// Camera facet of the emulated device, tied to one stage and one microscope for its lifetime;
  /// the cached frame m_image is shared by the timer, Snap and UpdateMatrices.
  /// </summary>
  public class EmulatedCamera : IVideoCamera, IImager, IDeviceFacet, IImageSource, IProxyContainer, Jaltevio.System.Serialization.Xml.ISerializable, IPropertyChangeEvents {
    #region Private members

    #region State members
    /// <summary>
    /// Set only through Open; while false, UpdateMatrices returns without touching the matrices or
    /// the cached frame.
    /// </summary>
    private bool m_open = false;
    #endregion

    #region Capturing members
    // To lock the image
    private object m_imageLock = new object();

    /// <summary>
    /// Interval is set in the constructor from m_frameInterval, and Tick drives OnTimerTick.
    /// </summary>
    private Timer m_timer = new Timer();
    #endregion

    // Location convenience members
    private IDevice m_device;

    // Collaborator instances
    private EmulatedStage m_stage;
    private EmulatedMicroscope m_microscope;

    // Modes members
    private ModeDictionary m_availableModes = new ModeDictionary();
    private IMode m_mode;

    #region Image emulation members

    /// <summary>
    /// Cached frame: GetImage rebuilds it only when it is null, and UpdateMatrices or a size change
    /// seen in OnTimerTick sets it back to null, so an unchanged stage yields the same image object
    /// on each tick.
    /// </summary>
    internal IImage m_image;
    /// <summary>
    /// Supplies the tolerant Equal test and the IntegralPart conversion used when the float view
    /// box and transforms become pixel values.
    /// </summary>
    private IApproximator m_approximator = new Approximator();

    /// <summary>
    /// Created on the first text-mode frame with one object (key 1), whose Text attribute m_text
    /// points to; later frames only change the string.
    /// </summary>
    private ObjectSet m_os;
    private IText m_text;

    /// <summary>
    /// Reference magnification and pixel size read in ReadXml(string); they scale the frame
    /// resolution and the camera-to-stage matrix relative to the current magnification.
    /// </summary>
    private double m_magification0;
    private double m_pixelSize0;

    /// <summary>
    /// Used in UpdateMatrices as the elevation and roll of the virtual image's rotation.
    /// </summary>
    private double m_rollAngle = 0;
    private double m_elevationAngle = 0;

    #region Virtual image members

    /// <summary>
    /// Timer interval in milliseconds: 200 ms gives at most five frames per second.
    /// </summary>
    private const int m_frameInterval = 200;

    /// <summary>
    /// Holds the parsed XML settings: tiled image, pixel resolution, image size and the virtual
    /// image's placement on the stage.
    /// </summary>
    private VirtualImage m_virtualImage;

    #endregion // Virtual image members

    /// <summary>
    /// Virtual image to stage transform (4x4 homogeneous), built from the resolution, the rotations
    /// and the image's stage position.
    /// </summary>
    private IMatrixD m_matrixVImageStage;

    /// <summary>
    /// Camera to stage transform, built from the stage's actual position, the axis signs and the
    /// magnification scale.
    /// </summary>
    private IMatrixD m_matrixCameraStage;

    /// <summary>
    /// Camera to virtual image transform, the inverse of m_matrixVImageStage times
    /// m_matrixCameraStage; GetImage maps the frame corners through it.
    /// </summary>
    private IMatrixD m_matrixCameraVImage;

    /// <summary>
    /// Each sign is +1 when bounds[0] is below bounds[1] on that axis, else -1; -1 mirrors the axis
    /// and measures the position from the hardware maximum.
    /// </summary>
    private int m_xSign;

    private int m_ySign;

    private int m_zSign;

    #endregion // Image emulation members

    #region Device controls members

    /// <summary>
    /// Held true while stage or microscope changes are copied into the controls, so the control
    /// handlers do not send the same value back as a new move.
    /// </summary>
    private bool m_skipEvents = false;

    private ScalarDeviceControl m_x;

    private ScalarDeviceControl m_y;

    private ScalarDeviceControl m_z;

    private ScalarDeviceControl m_magnification;

    private ScalarDeviceControl m_exposure;

    private ScalarDeviceControl m_gain;

    #endregion

    /// <summary>
    /// Raw outer XML kept by ReadXml(XmlReader) and parsed each time Open turns true, so it has to
    /// be stored before the first opening.
    /// </summary>
    private string m_xml;

    /// <summary>
    /// Key of the microscope control that lists the allowed magnifications, read in
    /// InitializeControls.
    /// </summary>
    private static LIString m_magnificationsPropertyName = new LIString("Microscope.Magnifications");

    #endregion // Private members

    #region Public members

    #region IPropertyChangeEvents members
    public event PropertyChangedEventHandler PropertyChanged;

    public event PropertyChangingEventHandler PropertyChanging;
    #endregion

    #region ICProxyContainer members
    SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
    public SafeProxyHandle ProxyHandle {
      get { return m_proxyHandle; }
    }
    #endregion

    #region ICFramed members
    public bool Open {
      get {
        return m_open;
      }

      set {
        // Setting the current value again is a no-op, so it neither re-parses the settings nor
        // touches grabbing.
        if (value == m_open)
          return;

        // Closing stops the timer before the flag changes, so no further frames are emitted.
        if (!value)
          Grabbing = false;

        m_open = value;

        // Each opening re-parses m_xml, which reloads the virtual image and replaces the available
        // modes with a new Default mode.
        if(m_open){
          ReadXml(m_xml);
        }
      }
    }

    public IDevice Device {
      get {
        return m_device;
      }

      internal set {
        m_device = value;
      }
    }

    #endregion // ICFramed members

    #region IVideoImager members
    public bool IsStream {
      get {
        return true;
      }
    }

    public IModeDictionary AvailableModes {
      get {
        return m_availableModes;
      }
    }

    public IMode Mode {
      get { return m_mode; }
      set { }
    }

    /// <summary>
    /// Grabbing is the Windows Forms timer's state, so frames are produced on the UI thread every
    /// 200 ms. A change is told to the listeners (the capture tool enables Live and Pause by it).
    /// </summary>
    public bool Grabbing {
      get {
        return m_timer.Enabled;
      }
      set {
        bool old = m_timer.Enabled;
        m_timer.Enabled = value;
        // Only a real change raises PropertyChanged, and the event args carry the previous value.
        if (old != value && PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Grabbing", old));
      }
    }

    public IMemory Memory {
      get {
        throw new Exception("The method or operation is not implemented.");
      }
      set {
        throw new Exception("The method or operation is not implemented.");
      }
    }

    public event ImageAvailableEventHandler BeforeImageAvailable;

    public event ImageAvailableEventHandler ImageAvailable;
    /// <summary>
    /// Returns the cached frame and builds it first only if it was dropped, so with no stage move
    /// in between this is the same object the timer last delivered.
    /// </summary>
    public IImage Snap() {
      GetImage();
      return m_image;
    }

    #endregion // IVideoImager members

    #region ISerializable members
    /// <summary>
    /// Only stores the element's outer XML; parsing waits until Open is set to true.
    /// </summary>
    public void ReadXml(XmlReader xmlReader) {
      m_xml = xmlReader.ReadOuterXml();
    }

    public void WriteXml(XmlWriter xmlWriter) {
    }
    #endregion // ISerializable members

    #endregion // Public members

    #region Public Singleton constructor

    /// <summary>
    /// Creates its own VirtualImage on the same stage and microscope and subscribes to stage moves;
    /// the timer is configured but stays disabled until Grabbing is set.
    /// </summary>
    public EmulatedCamera(EmulatedStage stage, EmulatedMicroscope microscope) {
      // Initializes collaborators
      m_stage = stage;
      m_microscope = microscope;
      m_virtualImage = new VirtualImage(m_stage, m_microscope);

      // Subscribes to stage position changes
      m_stage.PositionChanged += OnStagePositionChanged;

      // Video capturing timer 
      m_timer.Interval = m_frameInterval;
      m_timer.Tick += OnTimerTick;
    }

    #endregion // Public Singleton constructor

    #region Internal members

    /// <summary>
    /// Parses the settings into m_virtualImage, reads the reference magnification and pixel size
    /// from the microscope, then replaces the available modes with one Default mode sized from
    /// ImageWidth and ImageHeight; InitializeControls adds its controls to m_mode, so this must run
    /// before it.
    /// </summary>
    internal void ReadXml(string xml) {
      m_virtualImage.ReadXml(xml);

      // Use the reference magnification and pixel size as they were at
      // image capture
      m_magification0 = (((IExtendedProperty)m_microscope.Controls[EmulatedMicroscope.m_referenceMagnificationPropertyName]).Value as Magnification).Factor;
      m_pixelSize0 = (double)((IExtendedProperty)m_microscope.Controls[EmulatedMicroscope.m_referencePixelSizePropertyName]).Value;

      Mode m;

      // A color tiled image gives a 3-band XY plus B mode in the tiled image's own format; text
      // mode or a non-color image gives a single-plane uniform XY mode.
      if (m_virtualImage.m_tiledImage != null && m_virtualImage.m_tiledImage.Format is IColorFormat) {
        IFormat format = m_virtualImage.m_tiledImage.Format;
        m = new Mode(
            new Coordinates(
                m_virtualImage.m_imageSize[0],
                m_virtualImage.m_imageSize[1],
                3,
                AxisEnum.XY | AxisEnum.B
                ),
            format,
            5,
            new DeviceControlDictionary()
            );
      }
      else {
        m = new Mode(
            new Coordinates(
                m_virtualImage.m_imageSize[0],
                m_virtualImage.m_imageSize[1],
                AxisEnum.XY
                ),
            new UniformFormat(
                new StorageOrder("XY")
                ),
            5,
            new DeviceControlDictionary()
            );
      }

      // Clearing and then adding leaves exactly one mode, which m_mode points at.
      m.PropertyChanged += OnModePropertyChanged;
      m_availableModes.Clear();
      m_availableModes.Add(new LIString("Default"), m);

      m_mode = m;
    }

    /// <summary>
    /// Builds the six controls, fills the magnification choices from the microscope and links both
    /// directions: control changes go to the stage or microscope, and microscope magnification
    /// changes come back. Needs Device set and Open already called, because it reads the microscope
    /// facet and adds to m_mode.
    /// </summary>
    internal void InitializeControls() {
      IMicroscope microscope = m_device.Facets.Find<IMicroscope>();
      StrongCollection<Magnification> magnifications = ((IExtendedProperty)microscope.Controls[m_magnificationsPropertyName]).Value as StrongCollection<Magnification>;

      // X, Y and Z start at the stage position and are bounded by the stage's MinPosition to
      // MaxPosition range on that axis.
      m_x = new ScalarDeviceControl(
        new LIString("X", false),
        m_stage.Position.X.Value,
        DeviceControlFeaturesEnum.dcfRead | DeviceControlFeaturesEnum.dcfWrite,
        DeviceControlStateEnum.dcsNone,
        new RangeD(
          m_stage.MinPosition.X.Value,
          m_stage.MaxPosition.X.Value
        ),
        1
      );

      m_y = new ScalarDeviceControl(
        new LIString("Y", false),
        m_stage.Position.Y.Value,
        DeviceControlFeaturesEnum.dcfRead | DeviceControlFeaturesEnum.dcfWrite,
        DeviceControlStateEnum.dcsNone,
        new RangeD(
          m_stage.MinPosition.Y.Value,
          m_stage.MaxPosition.Y.Value
        ),
        1
      );

      m_z = new ScalarDeviceControl(
        new LIString("Z", false),
        m_stage.Position.Z.Value,
        DeviceControlFeaturesEnum.dcfRead | DeviceControlFeaturesEnum.dcfWrite,
        DeviceControlStateEnum.dcsNone,
        new RangeD(
          m_stage.MinPosition.Z.Value,
          m_stage.MaxPosition.Z.Value
        ),
        0.1
      );

      m_magnification = new ScalarDeviceControl(
        new LIString("Magnification", false),
        microscope.Magnification,
        DeviceControlFeaturesEnum.dcfRead | DeviceControlFeaturesEnum.dcfWrite,
        DeviceControlStateEnum.dcsNone
      );

      // Exposure ranges from 1 to 1000 and starts at 1.
      m_exposure = new ScalarDeviceControl(
        new LIString("Exposure", false), 
        1d,
        DeviceControlFeaturesEnum.dcfRead | DeviceControlFeaturesEnum.dcfWrite,
        DeviceControlStateEnum.dcsNone,
        new RangeD(
          1,
          1000
        ),
        1
      );

      // Gain ranges from 0 to 10 and starts at 0; GetImage multiplies frames by gain + 1.
      m_gain = new ScalarDeviceControl(
        new LIString("Gain", false), 
        0d,
        DeviceControlFeaturesEnum.dcfRead | DeviceControlFeaturesEnum.dcfWrite,
        DeviceControlStateEnum.dcsNone,
        new RangeD(
          0,
          10
        ),
        0.1
      );

      // Each allowed value pairs a magnification factor with its name, in the order of the
      // microscope's list.
      Pair<object, LIString>[] allowedMagnificationValues = new Pair<object, LIString>[magnifications.Count];

      for (int i = 0; i < magnifications.Count; i++) {
        allowedMagnificationValues[i].First = magnifications[i].Factor;
        allowedMagnificationValues[i].Second = new LIString(magnifications[i].Name);
      }

      m_magnification.AllowedValues = allowedMagnificationValues;

      // Handlers are attached after the controls receive their start values, so building the
      // controls triggers no stage move.
      m_x.PropertyChanged += OnXPropertyChanged;
      m_y.PropertyChanged += OnYPropertyChanged;
      m_z.PropertyChanged += OnZPropertyChanged;
      m_magnification.PropertyChanged += OnMagnificationPropertyChanged;

      m_mode.Controls.Add(m_x);
      m_mode.Controls.Add(m_y);
      m_mode.Controls.Add(m_z);
      m_mode.Controls.Add(m_magnification);
      m_mode.Controls.Add(m_exposure);
      m_mode.Controls.Add(m_gain);

      (microscope as IPropertyChangeEvents).PropertyChanged += OnMicroscopePropertyChanged;
    }

    #endregion // Internal members

    #region Private members

    #region Device controls event handlers

    /// <summary>
    /// Moves the stage to the control's new X and keeps the current Y and Z; the Y and Z handlers
    /// do the same for their own axis.
    /// </summary>
    private void OnXPropertyChanged(object sender, IPropertyChangedEventArgs e) {
      if (m_skipEvents)
        return;

      m_stage.MoveTo(
          new Position(
              (double)((sender as ScalarDeviceControl) as IDeviceControl).Value,
              m_stage.Position.Y.Value,
              m_stage.Position.Z.Value
              )
          );
    }

    private void OnYPropertyChanged(object sender, IPropertyChangedEventArgs e) {
      if (m_skipEvents)
        return;

      m_stage.MoveTo(
          new Position(
              m_stage.Position.X.Value,
              (double)((sender as ScalarDeviceControl) as IDeviceControl).Value,
              m_stage.Position.Z.Value
          )
      );
    }

    private void OnZPropertyChanged(object sender, IPropertyChangedEventArgs e) {
      if (m_skipEvents)
        return;

      m_stage.MoveTo(
          new Position(
              m_stage.Position.X.Value,
              m_stage.Position.Y.Value,
              (double)((sender as ScalarDeviceControl) as IDeviceControl).Value
          )
      );
    }

    /// <summary>
    /// Forwards the chosen factor to the microscope facet; a Magnification change the microscope
    /// reports back is written under m_skipEvents, so it does not return here.
    /// </summary>
    private void OnMagnificationPropertyChanged(object sender, IPropertyChangedEventArgs e) {
      if (m_skipEvents)
        return;

      m_device.Facets.Find<IMicroscope>().Magnification = (double)m_magnification.Value;
    }

    #endregion // Device controls event handlers

    #region Events handling

    /// <summary>
    /// Event that triggers when the stage position changes.
    /// </summary>
    /// <param name="sender">Instance triggering the event.</param>
    /// <param name="e">Position change event data.</param>
    private void OnStagePositionChanged(object sender, IPositionChangeEventArgs e) {
      // Rebuilds the matrices and drops the cached frame before the controls are updated, so the
      // next tick renders the new position.
      UpdateMatrices();      

      using (new PropertyRestore(this, "m_skipEvents", true)) {
        // Each axis clamps the stage's actual position into the span between the two bounds,
        // whichever of them is larger; e.g. bounds 100 and 0 with actual X 120 give max(0,
        // min(100, 120)) = 100.
        double X = global::System.Math.Max(
            global::System.Math.Min(m_stage.m_bounds[0].X.Value, m_stage.m_bounds[1].X.Value),
            global::System.Math.Min(
              global::System.Math.Max(m_stage.m_bounds[0].X.Value, m_stage.m_bounds[1].X.Value),
              m_stage.m_actualPosition.X.Value
            )
        );

        double Y = global::System.Math.Max(
            global::System.Math.Min(m_stage.m_bounds[0].Y.Value, m_stage.m_bounds[1].Y.Value),
            global::System.Math.Min(
              global::System.Math.Max(m_stage.m_bounds[0].Y.Value, m_stage.m_bounds[1].Y.Value),
              m_stage.m_actualPosition.Y.Value
            )
        );

        double Z = global::System.Math.Max(
            global::System.Math.Min(m_stage.m_bounds[0].Z.Value, m_stage.m_bounds[1].Z.Value),
            global::System.Math.Min(
              global::System.Math.Max(m_stage.m_bounds[0].Z.Value, m_stage.m_bounds[1].Z.Value),
              m_stage.m_actualPosition.Z.Value
            )
        );

        (m_x as IDeviceControl).Value = X;
        (m_y as IDeviceControl).Value = Y;
        (m_z as IDeviceControl).Value = Z;
      }
    }

    void OnMicroscopePropertyChanged(object sender, IPropertyChangedEventArgs e) {
      // Only Magnification changes are copied into the control, under m_skipEvents, so
      // OnMagnificationPropertyChanged does not send the value back to the microscope.
      if (e.PropertyName == "Magnification") {
        using (new PropertyRestore(this, "m_skipEvents", true)) {
          m_magnification.Value = m_device.Facets.Find<IMicroscope>().Magnification;
        }
      }

    }

    #endregion // Events handling

    #region Image handling

    /// <summary>
    /// Gets the current magnification of the microscope.
    /// </summary>
    private double Magnification {
      get {
        return Microscope.Magnification;
      }
    }

    /// <summary>
    /// Emulates a live image and keeps it as the current image.
    /// </summary>
    private void GetImage() {
      // Returns at once while a cached frame exists; every step below runs only after the cache
      // was dropped.
      if (m_image != null)
        return;

      // The matrices are built on first use if no stage move has built them yet.
      if (m_matrixVImageStage == null) {
        UpdateMatrices();
      }

      double w = (double)m_mode.Size.X;
      double h = (double)m_mode.Size.Y;

      // The four frame corners centered on the origin as homogeneous 4-tuples; for a 640 x 480
      // mode they run from (-320, -240) to (320, 240).
      double[][] a = new double[4][] {
        new double[] {-w / 2, -h / 2, 0, 1}, //(0, 0),
        new double[] { w / 2, -h / 2, 0, 1}, //(width, 0),
        new double[] {-w / 2,  h / 2, 0, 1}, //(0, height),
        new double[] { w / 2,  h / 2, 0, 1}  //(width, height)
      };

      double ix = double.MaxValue;
      double ax = double.MinValue;
      double iy = double.MaxValue;
      double ay = double.MinValue;

      // Each corner is mapped into virtual image coordinates, and the loop keeps the min and max
      // of x and y, giving the axis-aligned box that holds the possibly rotated view.
      for (int i = 0; i < 4; i++) {
        a[i] = MatrixD.Multiply(
            m_matrixCameraVImage,
            a[i]
        );

        ix = global::System.Math.Min(ix, a[i][0]);
        ax = global::System.Math.Max(ax, a[i][0]);
        iy = global::System.Math.Min(iy, a[i][1]);
        ay = global::System.Math.Max(ay, a[i][1]);
      }

      BoxD box0 = new BoxD(ix, iy, ax, ay, AxisEnum.XY);

      // The integer box starts at the integral part of the float origin and adds the integral part
      // of the float size, so its width and height follow the float box's size rather than its
      // rounded far corner.
      long ix0 = m_approximator.IntegralPart(box0.P1.X.Value);
      long iy0 = m_approximator.IntegralPart(box0.P1.Y.Value);
      long ax0 = ix0 + m_approximator.IntegralPart(box0.Size.X.Value);
      long ay0 = iy0 + m_approximator.IntegralPart(box0.Size.Y.Value);

      Box box = new Box(ix0, iy0, ax0, ay0, AxisEnum.XY);

      ICoordinates size = new Coordinates(
          (int)m_mode.Size.X,
          (int)m_mode.Size.Y,
          AxisEnum.XY
      );

      // If the box's aspect ratio d differs from the mode's ratio r, one side of the requested
      // size is changed to match d: 640 x 480 (r 1.33) over an 800 x 400 box (d 2) gives r/d 0.67,
      // so X becomes 480 * 2 = 960; over a 400 x 400 box r/d is 1.33, so Y becomes 640 / 1 = 640.
      double r = (double)size.X / (double)size.Y;
      double d = (double)box.Size.X / (double)box.Size.Y;

      if (!m_approximator.Equal(r, d)) {
        if ((r / d) < 1)
          size.X = (long)((long)size.Y * d);
        else
          size.Y = (long)((long)size.X / d);
      }

      #region With tiled virtual image as input
      // With a tiled image, the box is read at the requested size through the multi-resolution
      // access, and the result's Origin is set to null.
      if (m_virtualImage.m_tiledImage != null) {
        MultiResolutionImageAccessProperties p =
            new MultiResolutionImageAccessProperties(
                box,
                size
            );

        IMultiResolutionImageAccess mria = m_virtualImage.m_tiledImage.Access(p);

        m_image = mria.Image;
        (m_image as Image).Origin = null;
      }
      #endregion
      #region With text as "input"
      else {
        // The frame carries the format of the camera's mode.
        m_image = new Image(
            size,
            m_mode.Format
        );

        // Without a tiled image, a frame of the requested size in the mode's format receives a
        // centered text shape; the object set is built once, positioned from the first frame's
        // size, and then reused.
        if (m_os == null) {
          m_os = new ObjectSet();
          m_os.Attributes.Add(typeof(IShape), "Text");
          m_os.Objects.Add(new Key(1));
          m_os.Attributes["Text"][new Key(1)] = new Text(
              "toto",
              (long)size.X / 2f,
              (long)size.Y / 2f
          );
          m_text = (m_os.Attributes["Text"][new Key(1)] as Text);
          m_text.Alignment = Drawing.AlignmentEnum.aCenterX | Drawing.AlignmentEnum.aCenterY;
        }

        // Each text frame shows the current stage position as a string, drawn with value 255.
        m_text.String = m_stage.Position.ToString();

        Jaltevio.ObjectSets.Utility.Functions.ToImage(
            m_os.Attributes["Text"],
            m_image,
            255
        );
      }
      #endregion

      global::System.GC.Collect();
      global::System.GC.WaitForPendingFinalizers();

      // s converts virtual image units into pixels of the fetched frame (960 pixels over an 800
      // wide box gives 1.2); each corner is shifted to the box origin and scaled by it, so p1
      // holds the corners' pixel positions.
      double s = (double)size.X / (double)box.Size.X;

      int[,] p1 = new int[4, 2];
      for (int i = 0; i < 4; i++) {
        for (int i2 = 0; i2 < 2; i2++)
          p1[i, i2] = (int)m_approximator.IntegralPart(
              s * (a[i][i2] - box0.P1[i2])
          );
      }

      // The angle adds the virtual image's and the stage's R values, and the rotation turns about
      // the middle of the corners' x span and y span.
      double ang = m_virtualImage.m_position.R.Value + m_stage.Position.R.Value;
      IMatrixD transf1 = (new Rotation(ang, new CoordinatesD((p1[0, 0] + p1[1, 0]) / 2, (p1[0, 1] + p1[2, 1]) / 2))).HomogeneousMatrix();

      // transf2 shifts corner 0 to the origin and transf3 scales the corner spans to the mode's
      // width and height; the three are combined into one matrix.
      IMatrixD transf2 = MatrixD.Identity(3);
      transf2[2, 0] = -p1[0, 0];
      transf2[2, 1] = -p1[0, 1];

      IMatrixD transf3 = MatrixD.Identity(3);
      transf3[0, 0] = (double)m_mode.Size.X / (double)(p1[1, 0] - p1[0, 0]);
      transf3[1, 1] = (double)m_mode.Size.Y / (double)(p1[2, 1] - p1[0, 1]);

      IMatrixD transf = MatrixD.Multiply(transf3, MatrixD.Multiply(transf2, transf1));

      IMatrixD t = MatrixD.Identity(3);

      // The flag becomes false as soon as any entry differs from the identity beyond the
      // approximator's tolerance, and only then is the frame resampled bilinearly with zero
      // padding into a mode-sized image; an identity transform keeps the fetched frame as it is.
      bool different = true;
      for (int r2 = 0; r2 < 3; r2++) {
        for (int c = 0; c < 3; c++) {
          if (!m_approximator.Equal(transf[c, r2], t[c, r2])) {
            different = false;
            break;
          }
        }
      }

      if (!different) {
        IImage rotatedImage = new Image(m_mode.Size, m_image.Format);

        Jaltevio.Images.Geometry.Functions.AffineMap(
            m_image,
            rotatedImage,
            transf,
            InterpolationTypeEnum.itBilinear,
            new Jaltevio.Images.Padding(PaddingTypeEnum.ptConstant, 0),
            false
        );

        m_image = rotatedImage;
      }

      // A gain of 0 leaves the pixels unchanged; otherwise they are multiplied in place by gain +
      // 1, so a gain of 1.5 scales them by 2.5.
      double gain = (double)m_gain.Value;
      double exposure = (double)m_exposure.Value;

      if (gain != 0) {
        Jaltevio.Images.Arithmetic.Functions.Multiply(m_image, gain + 1, m_image);
      }

      // Write resolution in image extended properties
      Measurements.Resolution resolution = new Measurements.Resolution(AxisEnum.XY);
      // Frame resolution scales the virtual image's pixels per unit by the current over the
      // reference magnification: PixelSize 0.5 gives 2, and magnification 20 against a reference
      // of 10 gives 4, in the stage's unit.
      resolution[AxisEnum.X] = m_virtualImage.m_resolution[0] * Magnification / m_magification0;
      resolution[AxisEnum.Y] = m_virtualImage.m_resolution[1] * Magnification / m_magification0;
      resolution.Unit[AxisEnum.X] = m_stage.Unit[Microscopy.AxisEnum.aX];
      resolution.Unit[AxisEnum.Y] = m_stage.Unit[Microscopy.AxisEnum.aY];

      // Stored as the Property.Image.Resolution extended property of the frame, so listeners
      // receive it with the image.
      ExtendedPropertiesHelper.Value[m_image, new LIString("Property.Image.Resolution")] = resolution;
    }
    #endregion

    #region Timer methods

    /// <summary>
    /// Runs under m_imageLock, which UpdateMatrices also takes to drop the frame, so the frame is
    /// not cleared while it is built or delivered; exceptions go to ExceptionHandler instead of
    /// escaping the timer callback.
    /// </summary>
    private void OnTimerTick(object sender, EventArgs e) {
      try {
        // Always use the current image at first frame position because no more than one frame is taken at the moment

        lock (m_imageLock) {
          GetImage();

          // The size is cloned before the events so that a change made by a listener can be
          // detected afterwards; in that case the cache is dropped and the next tick builds a new
          // frame.
          Coordinates size = (m_image.Size as ICloneable).Clone() as Coordinates;

          // Rise be-event before exposure starts
          if (BeforeImageAvailable != null) {
            // BeforeImageAvailable and ImageAvailable are raised back to back with the same image
            // object.
            BeforeImageAvailable(this, new ImageAvailableEventArgs(m_image));
          }

          // Rise after-event when exposure has finished
          if (ImageAvailable != null) {
            ImageAvailable(this, new ImageAvailableEventArgs(m_image));
          }

          // Delete image if new image size requested
          if (!size.Equals(m_image.Size))
            m_image = null;
        }
      }
      catch (Exception ex) {
        ExceptionHandler.HandleException(ex);
      }
    }
    #endregion // Timer methods

    #region Mode methods
    private void OnModePropertyChanged(object sender, IPropertyChangedEventArgs e) {
      switch (e.PropertyName) {
        case "Controls":
          IDeviceControl c = (e.ForwardedArgs as IPropertyChangedEventArgs).ForwardedArgsSender as IDeviceControl;
          break;
        case "Size":
          break;
      }
    }

    #endregion

    #region Convenience methods
    private IMicroscope Microscope {
      get {
        return Device.Facets.Find<IMicroscope>();
      }
    }
    #endregion

    #region Matrices management

    /// <summary>
    /// Updates the matrices involved in the process of getting images.
    /// </summary>
    internal void UpdateMatrices() {
      // Returns when closed; otherwise it rebuilds all three matrices and ends by dropping the
      // cached frame under m_imageLock.
      if (!m_open)
        return;

      # region Update some accumulators
      IMatrixD rapiRotation;
      IMatrixD rapiTranslation;

      IPosition pos = m_virtualImage.m_position;

      // Rotation by the virtual image's R, followed by a second rotation using elevation and roll
      // about the point at half the image's X and Y position.
      rapiRotation = (new Rotation(0, 0, pos.R.Value)).HomogeneousMatrix();

      rapiTranslation = (
          new Rotation(
              m_elevationAngle,
              0,
              m_rollAngle,
              new CoordinatesD(pos.X.Value / 2, pos.Y.Value / 2, 0, AxisEnum.XY | AxisEnum.Z)
          )
      ).HomogeneousMatrix();

      // Scales x and y by 1 / m_resolution, which equals PixelSize, turning virtual image pixels
      // into stage units.
      IMatrixD resolution = MatrixD.Identity(4);
      resolution[0, 0] = 1 / m_virtualImage.m_resolution[0];
      resolution[1, 1] = 1 / m_virtualImage.m_resolution[0];

      // Each matrix has one extra column and one extra row, because the Projection class works
      // with 4-tuples, but I need 3x3 images
      m_matrixVImageStage = MatrixD.Multiply(resolution, MatrixD.Multiply(rapiTranslation, rapiRotation));

      // Row 3 holds the translation, so the image's stage position goes into its first three
      // entries.
      m_matrixVImageStage[3, 0] = pos.X.Value;
      m_matrixVImageStage[3, 1] = pos.Y.Value;
      m_matrixVImageStage[3, 2] = pos.Z.Value;
      # endregion

      # region Update accumulators for u, v axes
      IPosition positionStage0 = new Position(m_virtualImage.m_stage.m_actualPosition);

      m_xSign = m_virtualImage.m_stage.m_bounds[0].X < m_virtualImage.m_stage.m_bounds[1].X ? 1 : -1;
      m_ySign = m_virtualImage.m_stage.m_bounds[0].Y < m_virtualImage.m_stage.m_bounds[1].Y ? 1 : -1;
      m_zSign = m_virtualImage.m_stage.m_bounds[0].Z < m_virtualImage.m_stage.m_bounds[1].Z ? 1 : -1;

      // Scale for camera x and y: pixel size 5 at reference magnification 10, viewed at 20, gives
      // 5 * 10 / 20 = 2.5; doubling the magnification halves it.
      double fact = (m_pixelSize0 * m_magification0) / Magnification;

      m_matrixCameraStage = (new Rotation(0, positionStage0.R.Value, 0)).HomogeneousMatrix();

      // With a sign of -1, the translation is measured from the hardware maximum (maximum 1000 and
      // position 300 give 700), and the diagonal entries below carry the sign so that axis runs
      // mirrored.
      m_matrixCameraStage[3, 0] = m_xSign == 1 ? positionStage0.X.Value : m_virtualImage.m_stage.m_hardwareMaxPosition.X.Value - positionStage0.X.Value;
      m_matrixCameraStage[3, 1] = m_ySign == 1 ? positionStage0.Y.Value : m_virtualImage.m_stage.m_hardwareMaxPosition.Y.Value - positionStage0.Y.Value;
      m_matrixCameraStage[3, 2] = m_zSign == 1 ? positionStage0.Z.Value : m_virtualImage.m_stage.m_hardwareMaxPosition.Z.Value - positionStage0.Z.Value;

      m_matrixCameraStage[0, 0] *= fact * m_xSign;
      m_matrixCameraStage[1, 1] *= fact * m_ySign;
      m_matrixCameraStage[2, 2] *= m_zSign;

      # region Calculate transformation and its inverse
      //  camera to virtual image transformation
      m_matrixCameraVImage = MatrixD.Multiply(MatrixD.Inverse(m_matrixVImageStage), m_matrixCameraStage);

      # endregion // Calculate transformation and its inverse
      # endregion // Update accumulators for u, v axes
      
      // Delete image
      lock(m_imageLock)
        m_image = null;
    }

    #endregion // Matrices management

    #endregion // Private members

    /// <summary>
    /// Parsed settings of the emulation; the camera reads its internal fields directly, and ReadXml
    /// also rewrites the stage's unit and bounds.
    /// </summary>
    private class VirtualImage {
      internal string m_virtualImageFileName;
      internal EmulatedStage m_stage;
      internal EmulatedMicroscope m_microscope;
      internal TiledImage m_tiledImage;
      internal double[] m_resolution = new double[2];
      internal int[] m_imageSize = new int[2];                        // Image size is the same as the camera's original size
      /// <summary>
      /// Placement of the virtual image on the stage, reset to zero on every ReadXml.
      /// </summary>
      internal IPosition m_position;
      private double m_magnification;

      public VirtualImage(EmulatedStage stage, EmulatedMicroscope microscope) {
        m_stage = stage;
        m_microscope = microscope;
      }

      /// <summary>
      /// Reads child elements after the root start tag in fixed order: VirtualImage, Unit,
      /// PixelSize, ImageWidth, ImageHeight; ReadElementString expects each in turn, so a different
      /// order or a missing element throws. DTDs are prohibited, so a document carrying one throws
      /// instead of being processed.
      /// </summary>
      public void ReadXml(string xml) {
        using (XmlTextReader r = new XmlTextReader(new StringReader(xml))) {
          r.DtdProcessing = DtdProcessing.Prohibit;
          r.MoveToContent();
          r.ReadStartElement();

          // Virtual image filename
          m_virtualImageFileName = r.ReadElementString("VirtualImage");

          // Read distance unit
          string unit = r.ReadElementString("Unit");
          // Read tile resolution
          double res = double.Parse(r.ReadElementString("PixelSize"), NumberFormatInfo.InvariantInfo);

          // Read tile size
          m_imageSize[0] = int.Parse(r.ReadElementString("ImageWidth"));
          m_imageSize[1] = int.Parse(r.ReadElementString("ImageHeight"));

          // Load virtual image if provided
          if (!string.IsNullOrEmpty(m_virtualImageFileName)) {
            // A .vai file, in any letter case, goes through the registered readers with disk
            // conversion; any other name is opened as a TiledImage directly, and an empty name
            // loads nothing.
            if (global::System.IO.Path.GetExtension(m_virtualImageFileName.ToLower()) == ".vai") {
              m_tiledImage = Jaltevio.IO.Globals.Readers.Read(m_virtualImageFileName, ConversionOptionsEnum.Disk) as TiledImage;
            }
            else {
              m_tiledImage = new TiledImage(m_virtualImageFileName, true);
            }
          }

          // Set the virtual image position to 0, 0, 0.
          m_position = new Position(m_stage.Axes);
          m_position.X = 0;
          m_position.Y = 0;
          m_position.Z = 0;
          m_position.R = 0;

          // Resolution is pixels per unit, the reciprocal of PixelSize: 0.5 gives 2.
          m_resolution[0] = 1 / res;
          m_resolution[1] = 1 / res;

          // Set the stage unit to the virtual image unit
          m_stage.m_unit = Measurements.Globals.Units[unit];

          // Extend stage bounds to fit virtual image size
          if (m_tiledImage != null) {
            // bounds[0] becomes the image's extent in stage units (PixelSize 0.5 and 20000 pixels
            // wide give X 10000) before UpdateMinMax recomputes the stage limits.
            m_stage.m_bounds[0].X = res * m_tiledImage.Size.X;
            m_stage.m_bounds[0].Y = res * m_tiledImage.Size.Y;
          }
          m_stage.UpdateMinMax();

          // Read reference magnification
          m_magnification = (((IExtendedProperty)m_microscope.Controls[new LIString("Microscope.ReferenceMagnification")]).Value as Magnification).Factor;
        }
      }
    }
  }
}
