using System;
#pragma warning disable 1591    // It means "missing summary" documentation on public APIs.
namespace Jaltevio.Microscopy
{
  /// <summary>
  /// Device capture tool.
  /// </summary>
  public class MultiFieldCaptureTool : IMultiFieldCaptureTool, Jaltevio.System.IPropertyChangeEvents
  {
    private Jaltevio.System.IDevice m_device;
    private Jaltevio.Math.IMatrixD m_cameraStageMatrix;
    private Geometry.ICoordinatesD m_fieldSize;
    private CaptureModeEnum m_captureMode;
    private IRegionCollection m_regions = new RegionCollection();
    private ISampleCollection m_samples = new SampleCollection();
    private IRegionSampler m_regionSampler = new RegionSamplers.Mosaic();
    private IScanningOrder m_scanningOrder = new ScanningOrders.Video();
    private IFocusMethod m_focusMethod = new FocusMethods.Triangulation();
    private IPosition m_flatFieldPosition;
    private double[] m_samplePlaneEquation = null;
    private bool m_save = true;
    private bool m_overwrite = false;
    private string m_fileMask = null;
    private TimeSpan m_timeoutDelay = new TimeSpan(0, 1, 0);
    private ExecutionStateEnum m_executionState;
    private Jaltevio.System.SplittedTask m_captureTask = new Jaltevio.System.SplittedTask(false);
    private Jaltevio.System.WeakMulticastDelegate m_propertyChanging;
    private Jaltevio.System.WeakMulticastDelegate m_propertyChanged;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MultiFieldCaptureTool()
    {
      // The default region collection is hooked here so that edits to it are blocked while a
      // capture runs; the default sample collection is not hooked until Samples is assigned.
      HandleEvents(m_regions, true);
      // When every queued field task has finished, the completion handler returns the tool to the
      // stopped state, which unlocks the setters again.
      m_captureTask.Completed += new global::System.EventHandler(OnCaptureTaskCompleted);
    }

    /// <summary>
    /// Triggered when a property is changing.
    /// </summary>
    public event System.PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        // The weak multicast delegate is created on first subscription only, so a tool nobody
        // listens to carries no delegate list.
        if(m_propertyChanging == null) m_propertyChanging = new Jaltevio.System.WeakMulticastDelegate();
        m_propertyChanging.Add(value);
      }
      remove
      {
        if(m_propertyChanging != null) m_propertyChanging.Remove(value);
      }
    }

    /// <summary>
    /// Triggered when a property has changed.
    /// </summary>
    public event System.PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        if(m_propertyChanged == null) m_propertyChanged = new Jaltevio.System.WeakMulticastDelegate();
        m_propertyChanged.Add(value);
      }
      remove
      {
        if(m_propertyChanged != null) m_propertyChanged.Remove(value);
      }
    }

    /// <summary>
    /// Gets or sets the device.
    /// </summary>
    public Jaltevio.System.IDevice Device
    {
      get
      {
        return m_device;
      }
      set
      {
        // Every configuration setter that calls CheckStopped throws while the state is running or
        // paused; Save, Overwrite, FileMask and TimeoutDelay omit it and can change mid-capture.
        CheckStopped();
        System.PropertyChangeEventsHelper.Assign(this, "Device", "m_device", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the camera stage matrix that defines the orientation of the stage [X, Y] axes
    /// relative to the camera [col, row] axes.
    /// </summary>
    /// <remarks>
    /// This is indicative, and used in computation functions only.
    /// </remarks>
    public Math.IMatrixD CameraStageMatrix
    {
      get { return m_cameraStageMatrix; }
      set
      {
        CheckStopped();
        System.PropertyChangeEventsHelper.Assign(this, "CameraStageMatrix", "m_cameraStageMatrix", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the field of view size.
    /// </summary>
    public Geometry.ICoordinatesD FieldSize
    {
      get { return m_fieldSize; }
      set
      {
        CheckStopped();
        System.PropertyChangeEventsHelper.Assign(this, "FieldSize", "m_fieldSize", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the capture mode.
    /// </summary>
    public CaptureModeEnum CaptureMode
    {
      get { return m_captureMode; }
      set
      {
        CheckStopped();
        System.PropertyChangeEventsHelper.Assign(this, "CaptureMode", "m_captureMode", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the regions of interest.
    /// </summary>
    public IRegionCollection Regions
    {
      get
      {
        return m_regions;
      }
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062")]
      set
      {
        CheckStopped();
        // A null assignment is replaced by an empty collection, so Regions never returns null and
        // Start can enumerate it without a check.
        if(value == null) value = new RegionCollection();
        // The helper is given the name of SetRegions instead of a field name, so the swap goes
        // through that method and the event handlers move from the old collection to the new one.
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "Regions", "SetRegions", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the samples.
    /// </summary>
    public ISampleCollection Samples
    {
      get
      {
        return m_samples;
      }
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062")]
      set
      {
        CheckStopped();
        if(value == null) value = new SampleCollection();
        // Routed through SetSamples for the same reason as Regions: the changing handlers must be
        // moved to the new collection.
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "Samples", "SetSamples", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the region sampler.
    /// </summary>
    public IRegionSampler RegionSampler
    {
      get { return m_regionSampler; }
      set
      {
        CheckStopped();
        // Null falls back to the same defaults the fields start with, so the sampler and scanning
        // order are never null.
        if(value == null) value = new RegionSamplers.Mosaic();
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "RegionSampler", "m_regionSampler", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the scanning order.
    /// </summary>
    public IScanningOrder ScanningOrder
    {
      get { return m_scanningOrder; }
      set
      {
        CheckStopped();
        if(value == null) value = new ScanningOrders.Video();
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "ScanningOrder", "m_scanningOrder", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the focus method.
    /// </summary>
    public IFocusMethod FocusMethod
    {
      get { return m_focusMethod; }
      set
      {
        CheckStopped();
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "FocusMethod", "m_focusMethod", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the flat field position.
    /// </summary>
    public IPosition FlatFieldPosition
    {
      get { return m_flatFieldPosition; }
      set
      {
        CheckStopped();
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "FlatFieldPosition", "m_flatFieldPosition", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the plane refering to the referential sample surface of biologic flukes,
    /// to be used during autofocus operations. The plane equation shall be expressed in the
    /// z = a.x + b.y + c form.
    /// </summary>
    public double[] SamplePlaneEquation
    {
      get { return m_samplePlaneEquation; }
      set
      {
        CheckStopped();
        // Null clears the plane; any non-null array must hold exactly the three coefficients a, b,
        // c of z = a.x + b.y + c.
        if((value != null) && (value.Length != 3))
          throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("Invalis array size {0} (3 expected)"), value.Length));
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "SamplePlaneEquation", "m_samplePlaneEquation", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the images shall be written in files.
    /// </summary>
    public bool Save
    {
      get { return m_save; }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "Save", "m_save", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the target file(s) shall be overwritten when existing.
    /// </summary>
    public bool Overwrite
    {
      get { return m_overwrite; }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "Overwrite", "m_overwrite", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the file mask for images; use {Row} for the zero-based row index and {Col} for the zero-based column index.
    /// </summary>
    public string FileMask
    {
      get { return m_fileMask; }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "FileMask", "m_fileMask", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets or sets the timeout delay for events.
    /// </summary>
    /// <remarks>
    /// When a proper event (such as the field available event) is not raised after this delay,
    /// the member function will exit anyway and the active processes will be stopped. The default
    /// is 1 minute. A typical usage scenario for this property is a scan using stage instead of piezo
    /// as the Z axis controller, when Z axis is required.
    /// </remarks>
    public TimeSpan TimeoutDelay
    {
      get { return m_timeoutDelay; }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "TimeoutDelay", "m_timeoutDelay", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Gets the execution state.
    /// </summary>
    public ExecutionStateEnum ExecutionState
    {
      get { return m_executionState; }
    }

    /// <summary>
    /// Starts the capture.
    /// </summary>
    public void Start()
    {
      // Start is idempotent while running, and while paused it behaves as Resume instead of
      // rebuilding the task list.
      if(m_executionState == ExecutionStateEnum.esRunning) return;
      if(m_executionState == ExecutionStateEnum.esPaused)
      {
        Resume();
        return;
      }

      // The device is validated before any field is computed, so a missing stage, camera or file
      // mask throws before any event is raised.
      CheckDevice();

      // Create the task for each field and put it into the collection to run synchronously.
      var stage = m_device.Facets.Find<IStage>();
      var camera = m_device.Facets.Find<Images.Capture.IVideoCamera>();
      var fieldCount = 0;
      foreach(IRegion region in m_regions)
      {
        // The total is counted first so that the progress event can report Current out of a known
        // total; it counts all fields, including ones already captured, so Current may stop short
        // of the total on a restart.
        fieldCount += Helper.RegionSampler(region).FieldCount(region, FieldSize);
      }
      var fieldComputedEventArgs = new FieldComputedEventArgs(0, fieldCount);
      if(FieldComputed != null) FieldComputed(this, fieldComputedEventArgs);
      foreach(IRegion region in m_regions)
      {
        // Fields are computed only for regions that have none yet, so a restarted capture keeps
        // the existing fields and their Captured flags.
        if(region.Fields.Count == 0)
        {
          var regionSampler = Helper.RegionSampler(region);
          // The sampler's own progress is forwarded only while someone listens, and the handler is
          // detached right after so the sampler holds no reference to this tool.
          if(FieldComputed != null) regionSampler.FieldComputed += OnFieldComputed;
          var fields = regionSampler.Fields(region, FieldSize);
          if(FieldComputed != null) regionSampler.FieldComputed -= OnFieldComputed;
          region.Fields = Helper.ScanningOrder(region).Sort(fields);
        }
        foreach(IField field in region.Fields)
        {
          if(!field.Captured)
          {
            var origin = field.Position;
            // The loop doubles i, relying on AxisEnum being bit flags ordered from aZ up to aM;
            // every axis other than X and Y that the field defines is overwritten with the stage's
            // current value, so only the lateral position comes from sampling.
            for(int i = (int)AxisEnum.aZ; i <= (int)AxisEnum.aM; i *= 2)
            {
              var axis = (AxisEnum)i;
              if((origin.Axes & axis) != 0) origin[axis] = stage.Position[axis];
            }
            var task = new FieldCaptureTask(this, field, stage, camera);
            task.TimeoutDelay = m_timeoutDelay;
            m_captureTask.Add(task);
            fieldComputedEventArgs.Current++;
            if(FieldComputed != null) FieldComputed(this, fieldComputedEventArgs);
          }
        }
      }
      // With no uncaptured field the state stays stopped and the task is never resumed, so no
      // Completed event arrives.
      if(m_captureTask.Count > 0)
      {
        SetExecutionState(ExecutionStateEnum.esRunning);
        m_captureTask.Suspended = false;
      }
    }

    private void OnFieldComputed(object sender, IFieldComputedEventArgs e)
    {
      if(FieldComputed != null) FieldComputed(this, e);
    }

    /// <summary>
    /// Pauses the capture.
    /// </summary>
    public void Pause()
    {
      // Pause and Resume act only from the matching state and otherwise do nothing.
      if(m_executionState != ExecutionStateEnum.esRunning) return;
      SetExecutionState(ExecutionStateEnum.esPaused);
      m_captureTask.Suspended = true;
    }

    /// <summary>
    /// Resumes the capture.
    /// </summary>
    public void Resume()
    {
      if(m_executionState != ExecutionStateEnum.esPaused) return;
      SetExecutionState(ExecutionStateEnum.esRunning);
      m_captureTask.Suspended = false;
    }

    /// <summary>
    /// Stops the capture.
    /// </summary>
    public void Stop()
    {
      // Stop sets the stopped state even when nothing was running; Cancel asks the task to stop
      // first.
      m_captureTask.Cancel();
      SetExecutionState(ExecutionStateEnum.esStopped);
    }

    /// <summary>
    /// Cancels capture execution at the end of current field capture and asynchronously moves to the next field.
    /// </summary>
    public void Cancel()
    {
      m_captureTask.Cancel();
      throw new global::System.Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Triggered when a field is available for display.
    /// </summary>
    public event FieldAvailableEventHandler FieldAvailable;

    /// <summary>
    /// Triggered when the regions have been computed.
    /// </summary>
    public event FieldComputedEventHandler FieldComputed;

    /// <summary>
    /// Triggered when a failure has occurred.
    /// </summary>
    public event FailureEventHandler Failure;

    internal void OnFieldAvailable(IField field)
    {
      // With a single image the index passed is -1 and with several the index counts from 0;
      // SaveImage does not use it, so several images of one field are written to the same path.
      if(m_save)
      {
        var index = 0;
        foreach(var image in field.Images)
        {
          // Saving runs before FieldAvailable is raised, so handlers see the field after its files
          // are written; an exception here is caught by the calling Snap and reported as a
          // failure.
          SaveImage(image, field, field.Images.Count == 1 ? -1 : index);
          index++;
        }
      }
      if(FieldAvailable != null) FieldAvailable(this, new FieldAvailableEventArgs(field));
    }

    internal void OnFailure(global::System.Exception exception, IField field)
    {
      if(Failure != null) Failure(this, new FailureEventArgs(exception, field));
    }

    private void SetRegions(IRegionCollection regions)
    {
      // Unhooking before the swap keeps the old collection from still blocking edits or tagging
      // items after it is replaced.
      HandleEvents(m_regions, false);
      m_regions = regions;
      HandleEvents(m_regions, true);
    }

    private void SetSamples(ISampleCollection samples)
    {
      HandleEvents(m_samples, false);
      m_samples = samples;
      HandleEvents(m_samples, true);
    }

    private void SetExecutionState(ExecutionStateEnum value)
    {
      Jaltevio.System.PropertyChangeEventsHelper.Assign(this, "ExecutionState", "m_executionState", value, m_propertyChanging, m_propertyChanged);
    }

    // Disable the collection modifine functions when not Stopped.
    private void HandleEvents(IRegionCollection regions, bool handle)
    {
      var collectionEvents = regions as Jaltevio.System.Collections.ICollectionEvents;
      if(collectionEvents != null)
      {
        if(handle)
        {
          collectionEvents.ItemAdding += OnRegionsChanging;
          collectionEvents.ItemRemoving += OnRegionsChanging;
          collectionEvents.Clearing += OnRegionsChanging;
          collectionEvents.ItemAdded += OnRegionsItemAdded;
        }
        else
        {
          collectionEvents.ItemAdding -= OnRegionsChanging;
          collectionEvents.ItemRemoving -= OnRegionsChanging;
          collectionEvents.Clearing -= OnRegionsChanging;
          collectionEvents.ItemAdded -= OnRegionsItemAdded;
        }
      }
    }

    // Disable the collection modifine functions when not Stopped.
    private void HandleEvents(ISampleCollection samples, bool handle)
    {
      var collectionEvents = samples as Jaltevio.System.Collections.ICollectionEvents;
      if(collectionEvents != null)
      {
        if(handle)
        {
          collectionEvents.ItemAdding += OnSamplesChanging;
          collectionEvents.ItemRemoving += OnSamplesChanging;
          collectionEvents.Clearing += OnSamplesChanging;
        }
        else
        {
          collectionEvents.ItemAdding -= OnSamplesChanging;
          collectionEvents.ItemRemoving -= OnSamplesChanging;
          collectionEvents.Clearing -= OnSamplesChanging;
        }
      }
    }

    private void OnRegionsChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      CheckStopped();
    }

    private void OnRegionsItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      // Each added region is tagged with this tool under an extended property, so code that only
      // has the region can find its owning tool.
      Jaltevio.System.ExtendedPropertiesHelper.Value[e.Item, new Jaltevio.System.LIString("Property.Microscopy.Region.MultiFieldCaptureTool")] = this;
    }

    private void OnSamplesChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      CheckStopped();
    }

    private void OnCaptureTaskCompleted(object sender, EventArgs e)
    {
      SetExecutionState(ExecutionStateEnum.esStopped);
    }

    private void CheckStopped()
    {
      // Only the stopped state allows configuration or collection changes; paused counts as a
      // capture in progress.
      if((m_executionState != ExecutionStateEnum.esStopped)) throw new global::System.Exception(Library.LocalizedString("Operation cannot be performed during capture"));
    }

    private void CheckDevice()
    {
      if(m_device == null) throw new Jaltevio.System.Exception(Library.LocalizedString("Invalid device (null)"));
      var stage = m_device.Facets.Find<IStage>();
      if(stage == null) throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("The specified device ({0}) has no stage capability"), m_device.Name));
      var camera = m_device.Facets.Find<Images.Capture.IVideoCamera>();
      if(camera == null) throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("The specified device ({0}) has no video camera capability"), m_device.Name));
      // An empty mask is rejected only when saving is on, since SaveImage needs it to build a
      // path.
      if(m_save && string.IsNullOrEmpty(m_fileMask)) throw new Jaltevio.System.Exception(Library.LocalizedString("Invalid FileMask (null)"));
    }

    private void SaveImage(Images.IImage image, IField field, int index)
    {
      // {Row and {Col become composite format indices 1 and 0; for example "img_{Row}_{Col}.png"
      // for column 3, row 2 gives "img_2_3.png". Any other brace in the mask must be a valid
      // format item or string.Format throws.
      var path = string.Format(m_fileMask.Replace("{Row", "{1").Replace("{Col", "{0"), field.Column, field.Row);
      // Forward slashes are normalised to backslashes so that the directory part can be split at
      // the last backslash.
      path = path.Replace("/", @"\");
      var separator = path.LastIndexOf('\\');
      // A separator at position 0 or none at all means there is no directory to create, and the
      // file goes to the current directory.
      if(separator > 0)
      {
        var directory = path.Substring(0, separator);
        if(!global::System.IO.Directory.Exists(directory)) global::System.IO.Directory.CreateDirectory(directory);
      }
      if(!m_overwrite && global::System.IO.File.Exists(path)) return;
      image.Write(path);
    }

    /// <summary>
    /// One atomic step of the split task: move to a field, focus it, snap an image, then signal
    /// completion; the next field starts only after FireCompleted.
    /// </summary>
    private class FieldCaptureTask : Jaltevio.System.AtomicTask
    {
      private MultiFieldCaptureTool m_owner;
      private Microscopy.IField m_field;
      private IStage m_stage;
      private Images.Capture.IVideoCamera m_videoCamera;
      private Microscopy.IFocusMethod m_focusMethod;
      private IPosition m_previousPosition;

      public FieldCaptureTask(MultiFieldCaptureTool owner, IField field, IStage stage, Images.Capture.IVideoCamera videoCamera)
      {
        m_owner = owner;
        m_field = field;
        m_stage = stage;
        m_videoCamera = videoCamera;
        // The focus method is resolved per region when the task is built, so a later change to the
        // tool's FocusMethod does not affect queued tasks.
        m_focusMethod = Helper.FocusMethod(m_field.Region);
      }

      public override void Run()
      {
        // The handler is attached before MoveTo so that an arrival raised during the move is not
        // missed; it removes itself on the first call.
        m_stage.PositionChanged += OnStagePositionChanged;
        var start = DateTime.Now;
        // A copy of the start position is kept because the stage's own position object changes
        // during the move, and the focus method gets the starting point.
        m_previousPosition = new Position(m_stage.Position);
        // Z is taken from the current stage Z so the move is lateral only; focusing then sets the
        // final Z.
        m_field.Position.Z = m_stage.Position.Z;    // Reset Z focus for the new position.
        m_stage.MoveTo(m_field.Position);
        m_processingTime = DateTime.Now - start;
      }

      public override void Abort()
      {
        Library.ErrorManager.Warn((Jaltevio.System.IException)new Jaltevio.System.Exception(string.Format(Library.LocalizedString("ds.Timeout delay reached in MoveTo({0}). Using current position."), m_field.Position.ToString())), Jaltevio.System.WarningLevelEnum.wlMedium, Library.LocalizedString("Warning.Category.Stage"));
        // After a timeout the task goes on from wherever the stage is, as if it had arrived; the
        // null arguments are not read by the handler.
        OnStagePositionChanged(null, null);
      }

      private void OnStagePositionChanged(object sender, IPositionChangeEventArgs e)
      {
        // Detached first so that further position events, such as Z moves during focusing, do not
        // start focusing again.
        m_stage.PositionChanged -= OnStagePositionChanged;
        // Compute the position using the focus method.
        if(m_focusMethod != null)
        {
          m_focusMethod.FocusSucceeded += OnFocusSucceeded;
          m_focusMethod.FocusFailed += OnFocusFailed;

          // Focus completion is expected through FocusSucceeded or FocusFailed; the task snaps
          // only from those handlers, and the returned position replaces the field's position.
          try
          {
            m_field.Position = m_focusMethod.Focus(m_field, m_owner.Device, m_previousPosition, Helper.SamplePlaneEquation(m_field.Region));
          }
          catch(global::System.Exception exception)
          {
            m_focusMethod.FocusSucceeded -= OnFocusSucceeded;
            m_focusMethod.FocusFailed -= OnFocusFailed;
            m_owner.OnFailure(exception, m_field);
            FireCompleted();
          }
        }
        else Snap();
      }

      private void OnFocusSucceeded(object sender, EventArgs e)
      {
        // The focused Z is read back from the stage so the field records where focus ended.
        m_field.Position.Z = m_stage.Position.Z;
        m_focusMethod.FocusSucceeded -= OnFocusSucceeded;
        m_focusMethod.FocusFailed -= OnFocusFailed;
        Snap();
      }

      private void OnFocusFailed(object sender, EventArgs e)
      {
        m_focusMethod.FocusSucceeded -= OnFocusSucceeded;
        m_focusMethod.FocusFailed -= OnFocusFailed;
        // An image is still taken when focus fails, so every field gets a capture; the warning is
        // issued after it.
        Snap();
        Library.ErrorManager.Warn(new global::System.Exception(Library.LocalizedString("Focus has failed")), Jaltevio.System.WarningLevelEnum.wlMedium);
      }

      private void Snap()
      {
        try
        {
          var start = DateTime.Now;
          m_field.Images.Add(m_videoCamera.Snap());
          m_processingTime = m_processingTime + (DateTime.Now - start);
          m_owner.OnFieldAvailable(m_field);
        }
        catch(global::System.Exception exception)
        {
          m_owner.OnFailure(exception, m_field);
        }
        // Completion fires whether the snap succeeded or failed, so one bad field never halts the
        // remaining tasks.
        FireCompleted();
      }
    }
  }
}
