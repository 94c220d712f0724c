/*
 * Declares the contracts of the multi-field capture model: positions and stages, microscope and
 * EDS facets, and a capture tool with its region samplers, scanning orders and focus methods. An
 * IRegionSampler cuts a region's shape into fields, an IScanningOrder reorders them, and an
 * IFocusMethod places the stage for each field. Fields expose Row, Column and Index as read-only,
 * and implementations in this assembly set them through IFieldInternal.
 */
using System;
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Math;
using Jaltevio.Images;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Measurements;

namespace Jaltevio.Microscopy
{
    /// <summary>
    /// Each member is a single bit, so axes combine into one value such as aX | aY. UnitIndexer
    /// accepts only single axes.
    /// </summary>
    [Flags]
    public enum AxisEnum
    {
        aX = 1 << 0, // 1
        aY = 1 << 1, // 2
        aZ = 1 << 2, // 4
        aR = 1 << 3, // 8
        aTX = 1 << 4, // 16
        aTY = 1 << 5, // 32
        aM = 1 << 6 // 64
    }

    /// <summary>
    /// These are capability bits of an IStageEx. A feature such as Accuracy should be read only
    /// after its bit is checked, as Triangulation does with esfAccuracy.
    /// </summary>
    [Flags]
    public enum ExtendedStageFeatureEnum
    {
        esfUserLimits = 1 << 0,
        esfSpeed = 1 << 1,
        esfAcceleration = 1 << 2, 
        esfJog = 1 << 3,
        esfLockAxes = 1 << 4,
        esfWaitMoveEnd = 1 << 5,
        esfAccuracy = 1 << 6
    }

    public enum ExecutionStateEnum
    {
        esStopped,
        esRunning,
        esPaused
    }

    public enum CaptureModeEnum
    {
        cmSingleImage,
        cmMultiFocusImage,
        cmImageStack
    }

    /// <summary>
    /// Hides the read-only members with settable ones. Axis values are nullable doubles.
    /// </summary>
    public interface IPosition : IReadOnlyPosition, IPropertyChangeEvents
    {
        new double? X { get; set; }
        new double? Y { get; set; }
        new double? Z { get; set; }
        new double? R { get; set; }
        new double? TX { get; set; }
        new double? TY { get; set; }
        new double? M { get; set; }
        new double? this[AxisEnum axis] { get; set; }
    }

    public interface IReadOnlyPosition
    {
        /// <summary>
        /// The set of axes this position carries. Triangulation builds its tolerance position from
        /// it.
        /// </summary>
        AxisEnum Axes { get; }
        double? X { get; }
        double? Y { get; }
        double? Z { get; }
        double? R { get; }
        double? TX { get; }
        double? TY { get; }
        double? M { get; }
        double? this[AxisEnum axis] { get; }
    }

    public interface IPositionChangeEventArgs
    {
        IReadOnlyPosition CurrentPosition { get; }
        IReadOnlyPosition FinalPosition { get; }
    }

    /// <summary>
    /// Found on a device through Facets.Find&lt;IStage&gt;(). Move takes a delta, while MoveTo
    /// takes a target position.
    /// </summary>
    public interface IStage : IDeviceFacet
    {
        void Initialize();
        void Calibrate();
        void Reset();
        AxisEnum Axes { get; }
        IIndexer<IUnit, AxisEnum> Unit { get; }
        IReadOnlyPosition Position { get; }
        IReadOnlyPosition HardwareMinPosition { get; }
        IReadOnlyPosition HardwareMaxPosition { get; }
        void Move(IReadOnlyPosition delta);
        void MoveTo(IReadOnlyPosition position);
        bool JoystickEnabled { get; set; }
        int AxisSign(AxisEnum axis);

        event PositionChangeEventHandler PositionChanging;
        event PositionChangeEventHandler PositionChanged;
    }

    /// <summary>
    /// Which of these extras are available is given by ExtendedFeatures.
    /// </summary>
    public interface IStageEx : IStage, IDeviceFacet
    {
        ExtendedStageFeatureEnum ExtendedFeatures { get; }
        IPosition MinPosition { get; }
        IPosition MaxPosition { get; }
        IIndexer<double, AxisEnum> Speed { get; }
        IIndexer<double, AxisEnum> Acceleration { get; }
        bool JogEnabled { get; set; }
        AxisEnum LockedAxes { get; set; }
        bool WaitMoveEnd { get; set; }
        /// <summary>
        /// Per-axis accuracy, valid when esfAccuracy is set. Triangulation uses a tenth of it as
        /// its match tolerance.
        /// </summary>
        IPosition Accuracy { get; }
        IDeviceControlDictionary Controls { get; }
    }

    public delegate void PositionChangeEventHandler(object sender, IPositionChangeEventArgs e);

    public interface IMicroscope : IDeviceFacet
    {
        double Magnification { get; set; }
        IDeviceControlDictionary Controls { get; }
    }

    public interface ISEM : IMicroscope, IDeviceFacet
    {
        double WorkingDistance { get; set; }
    }

    public interface IEDS : IDeviceFacet
    {
        String Spectrometer { get; set; }
        String SpectrumMode { get; set; }
        IList<String> Elements { get; set; }
        IDeviceControlDictionary Controls { get; }

        void AcquireSpectrum(ICoordinates location, double durationInS);
        void AcquireSpectrum(IShape shape, double durationInS, double liveTimePerPositionInS);
        void ReadSpectrum(String fileName);
        void WriteSpectrum(String fileName);
        bool AnalyzeSpectrum(String analyzeMethod);
        String QuantifySpectrum(int buffer, String methodName, String parameters);
        global::System.Collections.Generic.IDictionary<String, IElementResult> AnalyzisResults { get; }
    }

    public interface IElementResult
    {
        double WeightPercent { get; }
        double NormalizedWeightPercent { get; }
        double NetCounts { get; }
    }

    /// <summary>
    /// Pairs the exception with the field that was being processed.
    /// </summary>
    public interface IFailureEventArgs
    {
        global::System.Exception Exception { get; }
        IField Field { get; }
    }
    public delegate void FailureEventHandler(object sender, IFailureEventArgs e);

    public interface IFieldAvailableEventArgs
    {
        IField Field { get; }
    }
    public delegate void FieldAvailableEventHandler(object sender, IFieldAvailableEventArgs e);

    /// <summary>
    /// Progress report that Equidistant raises once per field, with Current running from 1 to
    /// Count.
    /// </summary>
    public interface IFieldComputedEventArgs
    {
        int Current { get; }
        int Count { get; }
    }
    public delegate void FieldComputedEventHandler(object sender, IFieldComputedEventArgs e);

    /// <summary>
    /// Equidistant reads Device to find the stage axes and CameraStageMatrix to map field centers
    /// from camera to stage coordinates. A null matrix leaves the centers unmapped.
    /// </summary>
    public interface IMultiFieldCaptureTool
    {
        IDevice Device { get; set; }
        IMatrixD CameraStageMatrix { get; set; }
        ICoordinatesD FieldSize { get; set; }
        CaptureModeEnum CaptureMode { get; set; }
        IRegionCollection Regions { get; set; }
        ISampleCollection Samples { get; set; }
        IRegionSampler RegionSampler { get; set; }
        IScanningOrder ScanningOrder { get; set; }
        IFocusMethod FocusMethod { get; set; }
        IPosition FlatFieldPosition { get; set; }
        double[] SamplePlaneEquation { get; set; }
        Boolean Save { get; set; }
        Boolean Overwrite { get; set; }
        String FileMask { get; set; }
        TimeSpan TimeoutDelay { get; set; }

        void Start();
        void Pause();
        void Resume();
        void Stop();
        void Cancel();
        ExecutionStateEnum ExecutionState { get; }

        event FieldAvailableEventHandler FieldAvailable;
        event FieldComputedEventHandler FieldComputed;
        event FailureEventHandler Failure;
    }

    /// <summary>
    /// Samplers assign Index in row-major order, and scanning orders may renumber it.
    /// </summary>
    public interface IField
    {
        IImageCollection Images { get; }
        IPosition Position { get; set; }
        IRegion Region { get; }
        bool Captured { get; set; }
        int? Row { get; }
        int? Column { get; }
        int? Index { get; }
    }

    /// <summary>
    /// Setter side of IField's grid coordinates, reached by casting a Field.
    /// </summary>
    internal interface IFieldInternal
    {
        int? Row { set; }
        int? Column { set; }
        int? Index { set; }
    }

    public interface IRegionSampler
    {
        ICoordinatesD PixelSize { get; set; }
        int FieldCount(IRegion region, ICoordinatesD fieldSize);
        IFieldCollection Fields(IRegion region, ICoordinatesD fieldSize);

        event FieldComputedEventHandler FieldComputed;
    }

    /// <summary>
    /// Sort may return a new collection, as Snake does, or the same one, as Video does.
    /// </summary>
    public interface IScanningOrder
    {
        IFieldCollection Sort(IFieldCollection fields);
    }

    /// <summary>
    /// Focus returns the target position, but success or failure is reported through the events,
    /// possibly after Focus has returned.
    /// </summary>
    public interface IFocusMethod
    {
        IPosition Focus(IField field, IDevice device, IPosition previousPosition, double[] samplePlaneEquation);

        event EventHandler FocusSucceeded;
        event EventHandler FocusFailed;
    }

    public interface IRegion
    {
        IShape Shape { get; }
        IFieldCollection Fields { get; set; }
        ISample Sample { get; }
        IMatrixD RegionSampleMatrix { get; set; }
        IIndexer<IUnit, AxisEnum> Unit { get; }
        IRegionSampler RegionSampler { get; set; }
        IScanningOrder ScanningOrder { get; set; }
        IFocusMethod FocusMethod { get; set; }
    }

    public interface IRegionCollection : IStrongCollection<IRegion>
    {}

    public interface ISample
    {
        String Name { get; set; }
        IMatrixD SampleStageMatrix { get; set; }
        IIndexer<IUnit, AxisEnum> Unit { get; }
        IShape Shape { get; }
        IPosition FlatFieldPosition { get; set; }
        double[] PlaneEquation { get; set; }
    }

    public interface ISampleCollection : IStrongCollection<ISample>
    {}


}
