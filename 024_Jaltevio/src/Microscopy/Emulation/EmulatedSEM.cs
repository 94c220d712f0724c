/*
 * Emulates a scanning electron microscope as one device with three facets: a motorised stage, the
 * column controls and a streaming camera. All three share the owner's open flag and geometry.
 * Opening the device loads fixed stage limits, speeds and a sample with its tiled image.
 * Calibrating the stage creates the commanded position and centres it. Each change to a commanded
 * stage axis perturbs an actual position and rebuilds the camera-to-sample matrices, which drops
 * the cached frame. The camera builds a frame on demand by reading the tiled image over the area
 * the view covers, then resamples, rotates and tags it; a timer repeats this while grabbing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.Arithmetic;
using Jaltevio.Images.Capture;
using Jaltevio.Images.Geometry;
using Jaltevio.Images.Utility;
using Jaltevio.Interop;
using Jaltevio.Math;
using Jaltevio.Measurements;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.IO;
using static Jaltevio.Library;
using System.Threading;
using Timer = System.Windows.Forms.Timer;
using Exception = global::System.Exception;

namespace Jaltevio.Microscopy.Emulation
{
	using Math = global::System.Math;

	/// <summary>
	/// Owner device that registers the stage, SEM and camera facets and holds the geometry they
	/// share: the sample placement, the sign of each stage axis and the matrix from camera space to
	/// sample-image space.
	/// </summary>
	public class EmulatedSEM: Device
	{
		/// <summary>
		/// Single open flag shared by all three facets; each facet's Open property reads and writes
		/// it through the owner.
		/// </summary>
		private bool m_open;
		private CStage m_stage;
		private CSEM m_sem;
		private CVideoCamera m_videoCamera;
		/// <summary>
		/// Maps sample-image coordinates to stage coordinates: pixel scale, then tilt and rotation,
		/// with the sample offset stored in row 3.
		/// </summary>
		private IMatrixD m_matrixSampleStage;
		/// <summary>
		/// Maps camera coordinates to stage coordinates, built from the perturbed actual stage
		/// position with mirrored axes already applied.
		/// </summary>
		private IMatrixD m_matrixCameraStage;
		/// <summary>
		/// Product of the inverted sample-to-stage matrix and the camera-to-stage matrix; GetImage
		/// uses it to turn view corners into sample pixels.
		/// </summary>
		internal IMatrixD m_matrixCameraSample;
		/// <summary>
		/// Each sign is +1 when bounds[0] exceeds bounds[1] on that axis and -1 otherwise; -1 marks
		/// a mirrored axis.
		/// </summary>
		internal int m_xSign, m_ySign, m_zSign;
		/// <summary>
		/// Supplies tolerant comparison and integer parts for the pixel arithmetic in GetImage.
		/// </summary>
		internal IApproximator m_approximator = new Approximator();
		
		public EmulatedSEM(): base(
			new LIString("Jaltevio.Driver.EmulatedMicroscope.EmulatedMicroscope Driver"),
			new LIString("Jaltevio.Driver.EmulatedMicroscope.Emulated SEM"),
			"",
			new DeviceFacetCollection())
		{
			// Each facet keeps a reference to this owner, so it must exist before it is added to
			// Facets.
			m_stage = new CStage(this);
			m_sem = new CSEM(this);
			m_videoCamera = new CVideoCamera(this);
			Facets.Add(m_stage);
			Facets.Add(m_sem);
			Facets.Add(m_videoCamera);
		}
		
		internal bool Open
		{
			set
			{
				// Setting the current value again does nothing, so the configuration is loaded
				// only on a closed-to-open change; closing reloads nothing.
				if (value == m_open) return;
				// The flag is set before loading because CSample.ReadXml reads m_stage.Axes, and
				// that getter throws unless the device is open.
				m_open = value;
				if (m_open)
				{
					// Order matters. Stage ReadXml loads the sample last. Camera ReadXml then
					// takes its reference field and magnification from that sample. SEM ReadXml
					// sets the magnification, and its control handler reads the camera's reference
					// values, so the camera must be read first.
					m_stage.ReadXml();
					m_videoCamera.ReadXml();
					m_sem.ReadXml();
				}
			}
			get
			{
				return m_open;
			}
		}

		internal CStage.CSample Sample
		{
			get
			{
				return m_stage.m_sample;
			}
		}

		internal IMultiResolutionImage MRI
		{
			get
			{
				return Sample.m_tiledImage;
			}
		}
		
		/// <summary>
		/// Rebuilds all three matrices from the sample placement and the stage's actual position.
		/// It needs a loaded sample and a non-null m_actualPosition, so it only works after
		/// Calibrate.
		/// </summary>
		internal void UpdateMatrices()
		{
			IPosition ps = Sample.m_position;
			IMatrixD m1 = new Rotation(ps.TX.Value, ps.TY.Value, ps.R.Value).HomogeneousMatrix();
			IMatrixD m2 = MatrixD.Identity(4);
			m2[0, 0] = Sample.m_pixelSize[0];
			m2[1, 1] = Sample.m_pixelSize[1];
			// Scaling comes before rotation, so pixel units are converted to stage units first and
			// then rotated.
			m_matrixSampleStage = MatrixD.Multiply(m2, m1);
			m_matrixSampleStage[3, 0] = ps.X.Value;
			m_matrixSampleStage[3, 1] = ps.Y.Value;
			m_matrixSampleStage[3, 2] = ps.Z.Value;

			// Uses the perturbed actual position, not the commanded one, so stage accuracy noise
			// shows up as image jitter.
			IPosition ls = new Position(m_stage.m_actualPosition);
			m_xSign = m_stage.m_bounds[0].X > m_stage.m_bounds[1].X ? 1 : -1;
			m_ySign = m_stage.m_bounds[0].Y > m_stage.m_bounds[1].Y ? 1 : -1;
			m_zSign = m_stage.m_bounds[0].Z > m_stage.m_bounds[1].Z ? 1 : -1;
			// Only tilt about X and rotation are applied; the second tilt is fixed at 0.
			m_matrixCameraStage = new Rotation(ls.TX.Value, 0, ls.R.Value).HomogeneousMatrix();
			// On a mirrored axis the offset is counted back from the hardware maximum. For
			// example, a maximum of 100 and an actual X of 30 give 70.
			m_matrixCameraStage[3, 0] = m_xSign != 1 ? m_stage.m_hardwareMaxPosition.X.Value - ls.X.Value : ls.X.Value;
			m_matrixCameraStage[3, 1] = m_ySign != 1 ? m_stage.m_hardwareMaxPosition.Y.Value - ls.Y.Value : ls.Y.Value;
			m_matrixCameraStage[3, 2] = m_zSign != 1 ? m_stage.m_hardwareMaxPosition.Z.Value - ls.Z.Value : ls.Z.Value;
			// Flipping the diagonal term reverses the direction of a mirrored axis, matching the
			// mirrored offset above.
			m_matrixCameraStage[0, 0] *= m_xSign;
			m_matrixCameraStage[1, 1] *= m_ySign;
			m_matrixCameraStage[2, 2] *= m_zSign;

			m_matrixCameraSample = MatrixD.Multiply(MatrixD.Inverse(m_matrixSampleStage), m_matrixCameraStage);

			// The matrices changed, so the cached frame is dropped and the next Snap or timer tick
			// rebuilds it.
			m_videoCamera.m_image = null;
		}

		/// <summary>
		/// Emulated stage. It keeps a commanded position clamped to soft limits, a noisy actual
		/// position used for imaging, and timed step-wise moves.
		/// </summary>
		internal class CStage: IStage, IStageEx, IPropertyChangeEvents
		{
			internal CStage(EmulatedSEM owner)
			{
				m_owner = owner;
				m_unitIndexer = new UnitIndexer(this);
				m_speedIndexer = new SpeedIndexer(this);
				m_sample = new CSample(this);
			}

			public event PropertyChangedEventHandler PropertyChanged;
			public event PropertyChangingEventHandler PropertyChanging;

			public SafeProxyHandle ProxyHandle
			{
				get
				{
					return m_proxyHandle;
				}
			}
			
			public bool Open
			{
				set
				{
					// The state is compared through the owner, so opening any facet counts as
					// opening the stage too.
					if (value == Open) return;
					m_owner.Open = value;
					// After closing, the positions are cleared, so Position, MinPosition and
					// MaxPosition throw until Calibrate runs again.
					if (!Open) // Reset properties
					{
						if (m_position != null)
						{
							(m_position as IPropertyChangeEvents).PropertyChanged -= OnPositionChanged;
						}
						m_position = null;
						m_actualPosition = null;
					}
				}
				get
				{
					return m_owner.Open;
				}
			}

			public IDevice Device
			{
				internal set
				{
					m_device = value;
				}
				get
				{
					return m_device;
				}
			}
			
			public event PositionChangeEventHandler PositionChanged;
			public event PositionChangeEventHandler PositionChanging;

			public AxisEnum Axes
			{
				get
				{
					CheckOpen();
					return m_axes;
				}
			}
			
			/// <summary>
			/// The first call creates the commanded and actual positions and hooks their events.
			/// Every call resets the soft limits to the hardware limits, then centres X, Y and Z
			/// between the two bounds.
			/// </summary>
			public void Calibrate()
			{
				CheckOpen();
				if (m_position == null)
				{
					m_position = new Position(m_axes);
					m_actualPosition = new Position(m_axes);
					
					(m_position as IPropertyChangeEvents).PropertyChanging += OnPositionChanging;
					(m_position as IPropertyChangeEvents).PropertyChanged += OnPositionChanged;
				}
				m_minPosition = new Position(m_hardwareMinPosition);
				m_maxPosition = new Position(m_hardwareMaxPosition);
				(m_minPosition as IPropertyChangeEvents).PropertyChanging += OnMinPositionPropertyChanging;
				(m_maxPosition as IPropertyChangeEvents).PropertyChanging += OnMaxPositionPropertyChanging;

				// Each assignment goes through OnPositionChanging (clamping) and OnPositionChanged
				// (noise and matrix rebuild) separately, so the matrices are rebuilt once per
				// axis.
				m_position.X = (m_bounds[0].X + m_bounds[1].X) / 2;
				m_position.Y = (m_bounds[0].Y + m_bounds[1].Y) / 2;
				m_position.Z = (m_bounds[0].Z + m_bounds[1].Z) / 2;
			}
			
			public void Initialize()
			{
				Calibrate();
			}
			
			public bool JoystickEnabled
			{
				set
				{
					m_joystickEnabled = value;
				}
				get
				{
					return m_joystickEnabled;
				}
			}

			public IPosition MinPosition
			{
				get
				{
					CheckCalibrated();
					return m_minPosition;
				}
			}

			public IPosition MaxPosition
			{
				get
				{
					CheckCalibrated();
					return m_maxPosition;
				}
			}

			/// <summary>
			/// The loop visits the seven single-bit axis flags 1, 2, 4 … 64 and adds the delta on
			/// each. MoveTo then skips axes the target lacks and axes that are locked.
			/// </summary>
			public void Move(IReadOnlyPosition delta)
			{
				IPosition position = new Position(m_position);
				for (int i = 1; i <= 64; i *= 2)
				{
					AxisEnum axis = (AxisEnum)i;
					position[axis] = m_position[axis] + delta[axis];
				}
				MoveTo(position);
			}

			/// <summary>
			/// Splits the move into 100 ms steps per axis and schedules one MoveTask per step.
			/// PositionChanging is raised first with the current and target positions;
			/// PositionChanged follows when the task completes.
			/// </summary>
			public void MoveTo(IReadOnlyPosition position)
			{
				if (PositionChanging != null)
				{
					PositionChanging(this, new PositionChangeEventArgs(m_position, position));
				}
				
				Dictionary<AxisEnum, double[]> ddd = new Dictionary<AxisEnum, double[]>();
				int n = 0;
				for (int i = 1; i <= 64; i *= 2)
				{
					AxisEnum axis = (AxisEnum)i;
					if ((axis & position.Axes) == 0) continue;
					if ((axis & m_lockedAxes) != 0) continue;
					double dp = (double)position[axis] - (double)m_position[axis];
					double v = (double)m_speed[axis];
					// Speed is in units per second. For example, moving 10 at speed 2 takes 5 s,
					// giving 5000 / 100 = 50 steps of 0.2. A speed of 0 gives a single step that
					// jumps straight to the target.
					double time = v == 0 ? 0.0 : Math.Abs(dp) / v;
					int s = Math.Max(1, (int)(time * 1000 / m_moveStepInterval));
					// Each axis holds its own list of intermediate values; the last entry is
					// always the exact target.
					ddd[axis] = new double[s];
					for (int j = 1; j <= s; j++)
					{
						ddd[axis][j - 1] = (double)m_position[axis] + dp * j / s;
					}
					// The step count n is set by the slowest axis.
					n = Math.Max(n, s);
				}
				
				m_moveTask = new SplittedTask(false);
				DateTime time1 = DateTime.Now;
				for (int i = 0; i < n; i++)
				{
					// Step i is due i × 100 ms after the start, so the first step is due
					// immediately.
					DateTime time2 = time1 + new TimeSpan(0, 0, 0, 0, i * m_moveStepInterval);
					// Each step starts from a copy of the commanded position taken now, so axes
					// that are not moving keep their current values.
					IPosition position2 = new Position(m_position);
					for (int j = 1; j <= 64; j *= 2)
					{
						AxisEnum axis = (AxisEnum)j;
						if ((axis & position.Axes) == 0) continue;
						if ((axis & m_lockedAxes) != 0) continue;
						// Axes with fewer steps than n repeat their final value for the remaining
						// steps.
						position2[axis] = ddd[axis][Math.Min(i, ddd[axis].Length - 1)];
					}
					m_moveTask.Add(new MoveTask(this, position2, time2));
				}
				m_moveTask.Completed += OnMoveTaskCompleted;
				
				// m_moving is cleared by OnMoveTaskCompleted.
				m_moving = true;
				m_moveTask.Suspended = false;
				
				// While waiting, the message loop keeps pumping so UI-thread work such as camera
				// timer ticks can still run.
				if (m_waitMoveEnd)
				{
					while (m_moving)
					{
						Thread.Sleep(10);
						global::System.Windows.Forms.Application.DoEvents();
					}					
				}
			}
 
			public IReadOnlyPosition Position
			{
				get
				{
					CheckCalibrated();
					return m_position;
				}
			}
			
			public void Reset()
			{
			}
			
			public IIndexer<IUnit, AxisEnum> Unit
			{
				get
				{
					return m_unitIndexer;
				}
			}
			
			/// <summary>
			/// Uses the same bounds-order rule as the owner's m_xSign, m_ySign and m_zSign.
			/// </summary>
			public int AxisSign(AxisEnum axis)
			{
				return m_bounds[0][axis] > m_bounds[1][axis] ? 1 : -1;
			}

			public ExtendedStageFeatureEnum ExtendedFeatures
			{
				get
				{ 
					// Only axis locking and speed are advertised; Acceleration and JogEnabled
					// throw.
					return ExtendedStageFeatureEnum.esfLockAxes |
					       ExtendedStageFeatureEnum.esfSpeed; 					       
				}
			}

			public IReadOnlyPosition HardwareMinPosition
			{
				get
				{
					return m_hardwareMinPosition;
				}
			}
			
			public IReadOnlyPosition HardwareMaxPosition
			{
				get
				{
					return m_hardwareMaxPosition;
				}
			}
			
			public IIndexer<double, AxisEnum> Acceleration
			{
				get
				{
					throw new Exception("This feature is not available");
				}
			}

			public bool JogEnabled
			{
				set
				{
					throw new Exception("This feature is not available");
				}
				get
				{
					throw new Exception("This feature is not available");
				}
			}
			
			public AxisEnum LockedAxes
			{
				set
				{
					// Flags for axes the stage does not have are dropped.
					m_lockedAxes = value & m_axes;
				}
				get
				{
					return m_lockedAxes;
				}
			}
			
			public IIndexer<double, AxisEnum> Speed
			{
				get
				{
					return m_speedIndexer;
				}
			}
			
			public bool WaitMoveEnd
			{
				set
				{
					m_waitMoveEnd = value;
				}
				get
				{
					return m_waitMoveEnd;
				}
			}

			public IPosition Accuracy
			{
				get
				{
					return m_accuracy;
				}
			}
			
			public IDeviceControlDictionary Controls
			{
				get
				{
					return m_controls;
				}
			}
			
			/// <summary>
			/// Exposes m_speed per axis, so changed speeds take effect on the next MoveTo.
			/// </summary>
			private class SpeedIndexer: IIndexer<double, AxisEnum>
			{
				private CStage m_stage;

				public double this[AxisEnum axis]
				{
					set
					{
						m_stage.m_speed[axis] = value;
					}
					get
					{
						return m_stage.m_speed[axis].Value;
					}
				}

				public SpeedIndexer(CStage stage)
				{
					m_stage = stage;
				}
			}
			
			/// <summary>
			/// One unit is shared by all axes; the index is ignored on both get and set.
			/// </summary>
			internal class UnitIndexer: IIndexer<IUnit, AxisEnum>
			{
				private CStage m_stage;

				public IUnit this[AxisEnum index]
				{
					set
					{
						m_stage.m_unit = value;
					}
					get
					{
						return m_stage.m_unit;
					}
				}

				internal UnitIndexer(CStage stage)
				{
					m_stage = stage;
				}
			}
			
			/// <summary>
			/// One scheduled step of a move. Run writes the step position into the commanded
			/// position; Abort completes without moving.
			/// </summary>
			internal class MoveTask: AtomicTask
			{
				private CStage m_stage;
				private IPosition m_targetPosition;
				
				public MoveTask(CStage stage, IPosition targetPosition, DateTime time)
					: base(time)
				{
					m_stage = stage;
					m_targetPosition = targetPosition;
				}
				
				public override void Run()
				{
					// Every axis is written. Those copied unchanged from m_position get their old
					// value back, but each write still passes through the clamping and change
					// handlers.
					for (int i = 1; i <= 64; i *= 2)
					{
						AxisEnum axis = (AxisEnum)i;
						m_stage.m_position[axis] = m_targetPosition[axis];
					}
					FireCompleted();
				}
				
				public override void Abort()
				{
					FireCompleted();
				}
			
				public override string ToString()
				{
					return string.Format("MoveTask({0})", m_targetPosition);
				}
			}

			/// <summary>
			/// Sets each selected actual axis to the commanded value plus uniform noise within
			/// ±accuracy. For example, with accuracy 0.01 a commanded 50 gives a value between
			/// 49.99 and 50.01; with the loaded accuracy of 0 the actual X, Y and Z equal the
			/// commanded ones.
			/// </summary>
			private void ApproximatePosition(IPosition position, AxisEnum axes)
			{
				for (int i = 1; i <= 64; i *= 2)
				{
					AxisEnum axis = (AxisEnum)i;
					if (((axis & axes) == 0) || ((axis & position.Axes) == 0)) continue;
					m_actualPosition[axis] = position[axis] + (m_random.NextDouble() * 2.0 - 1.0) * m_accuracy[axis];
				}
			}

			private DeviceControlDictionary m_controls = new DeviceControlDictionary();

			private void OnMinPositionPropertyChanging(object sender, IPropertyChangingEventArgs e)
			{
				// Property names are axis names without the "a" prefix, so "X" maps to aX.
				AxisEnum axis = (AxisEnum)Enum.Parse(typeof(AxisEnum), "a" + e.PropertyName);
				// The new soft minimum is clamped to the hardware range and then kept at or below
				// the soft maximum. For example, a hardware range of 0–100 and a soft maximum of
				// 60 turn a request of 80 into 60.
				e.NewValue = Math.Min(m_hardwareMaxPosition[axis].Value,
					Math.Max(m_hardwareMinPosition[axis].Value, (double)e.NewValue));
				e.NewValue = Math.Min(m_maxPosition[axis].Value, (double)e.NewValue);

			}			
	
			private void OnMaxPositionPropertyChanging(object sender, IPropertyChangingEventArgs e)
			{
				AxisEnum axis = (AxisEnum)Enum.Parse(typeof(AxisEnum), "a" + e.PropertyName);
				e.NewValue = Math.Min(m_hardwareMaxPosition[axis].Value,
					Math.Max(m_hardwareMinPosition[axis].Value, (double)e.NewValue));
				// Mirrors the minimum rule: hardware range first, then not below the soft minimum.
				e.NewValue = Math.Max(m_minPosition[axis].Value, (double)e.NewValue);
			}
			
			private void OnPositionChanging(object sender, IPropertyChangingEventArgs e)
			{
				AxisEnum axis = (AxisEnum)Enum.Parse(typeof(AxisEnum), "a" + e.PropertyName);
				// Every commanded value is clamped into the current soft limits before it is
				// stored.
				e.NewValue = Math.Min(m_maxPosition[axis].Value,
					Math.Max(m_minPosition[axis].Value, (double)e.NewValue));
			}
			
			private void OnPositionChanged(object sender, IPropertyChangedEventArgs e)
			{
				AxisEnum axis = (AxisEnum)Enum.Parse(typeof(AxisEnum), "a" + e.PropertyName);
				// Only the axis that changed gets new noise; the other actual axes keep their last
				// values.
				ApproximatePosition(m_position, axis);
				m_owner.UpdateMatrices();
			}
			
			private void OnMoveTaskCompleted(object sender, EventArgs e)
			{
				if (PositionChanged != null)
				{
					// Both arguments are the final position, since the start position has already
					// been overwritten by the steps.
					PositionChanged(this, new PositionChangeEventArgs(m_position, m_position));
				}
				m_moving = false;
			}

			private EmulatedSEM m_owner;
			private AxisEnum m_axes;
			private AxisEnum m_lockedAxes;
			/// <summary>
			/// Two corner positions. The order of their values on each axis sets that axis's sign,
			/// and their minimum and maximum set the hardware limits.
			/// </summary>
			internal IPosition[] m_bounds;
			internal IPosition m_hardwareMinPosition;
			internal IPosition m_hardwareMaxPosition;
			private IPosition m_minPosition;
			private IPosition m_maxPosition;
			private IUnit m_unit;
			private IPosition m_accuracy;
			/// <summary>
			/// m_position is the commanded position; m_actualPosition is its perturbed copy used
			/// for imaging.
			/// </summary>
			internal IPosition m_position;
			internal IPosition m_actualPosition;
			
			private UnitIndexer m_unitIndexer;
			
			internal CSample m_sample;
			private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
			private IDevice m_device = null;
			
			private SplittedTask m_moveTask;
			/// <summary>
			/// Length of one move step, also used as the X value of bounds[1] in ReadXml.
			/// </summary>
			private const int m_moveStepInterval = 100; // 100 ms
			/// <summary>
			/// Per-axis speed in stage units per second, read by MoveTo.
			/// </summary>
			private IPosition m_speed;
			private SpeedIndexer m_speedIndexer;
			private bool m_joystickEnabled = true;
			private bool m_waitMoveEnd = false;
			private Random m_random = new Random();
			private bool m_moving = false;
			
			/// <summary>
			/// Loads a fixed configuration: axes X, Y, Z and TX in millimetres, the bounds,
			/// hardware and soft limits, zero accuracy and speeds, then the sample.
			/// </summary>
			internal void ReadXml()
			{
				m_axes = AxisEnum.aX | AxisEnum.aY | AxisEnum.aZ | AxisEnum.aTX;
				m_unit = Jaltevio.Measurements.Globals.Units["mm"];

				m_bounds = new IPosition[] {
					new Position(m_axes), new Position(m_axes) };
				m_bounds[0].Y = 80;
				m_bounds[0].Z = 10;
				m_bounds[0].R = -Math.PI;
				m_bounds[1].R = Math.PI;
				m_bounds[0].TX = -0.25 * Math.PI;
				m_bounds[1].TX = 0.25 * Math.PI;
				// bounds[1].X takes the step interval's value, 100.
				m_bounds[1].X = m_moveStepInterval;

				m_hardwareMinPosition = new Position(m_axes);
				m_hardwareMaxPosition = new Position(m_axes);
				
				// Hardware limits are the per-axis minimum and maximum of the two corners,
				// whatever their order.
				m_hardwareMinPosition.X = Math.Min(m_bounds[0].X.Value, m_bounds[1].X.Value);
				m_hardwareMinPosition.Y = Math.Min(m_bounds[0].Y.Value, m_bounds[1].Y.Value);
				m_hardwareMinPosition.Z = Math.Min(m_bounds[0].Z.Value, m_bounds[1].Z.Value);
				m_hardwareMinPosition.R = Math.Min(m_bounds[0].R.Value, m_bounds[1].R.Value);
				m_hardwareMinPosition.TX = Math.Min(m_bounds[0].TX.Value, m_bounds[1].TX.Value);
				
				m_hardwareMaxPosition.X = Math.Max(m_bounds[0].X.Value, m_bounds[1].X.Value);
				m_hardwareMaxPosition.Y = Math.Max(m_bounds[0].Y.Value, m_bounds[1].Y.Value);
				m_hardwareMaxPosition.Z = Math.Max(m_bounds[0].Z.Value, m_bounds[1].Z.Value);
				m_hardwareMaxPosition.R = Math.Max(m_bounds[0].R.Value, m_bounds[1].R.Value);
				m_hardwareMaxPosition.TX = Math.Max(m_bounds[0].TX.Value, m_bounds[1].TX.Value);
								
				// Soft limits start as copies of the hardware limits.
				m_minPosition = new Position(m_hardwareMinPosition);
				m_maxPosition = new Position(m_hardwareMaxPosition);
				
				m_accuracy = new Position(m_axes);
				m_accuracy.X = 0;
				m_accuracy.Y = 0;
				m_accuracy.Z = 0;
				
				m_speed = new Position(m_axes);
				m_speed.X = 2;
				m_speed.Y = 2;
				m_speed.Z = 5;
				
				(m_minPosition as IPropertyChangeEvents).PropertyChanging += OnMinPositionPropertyChanging;
				(m_maxPosition as IPropertyChangeEvents).PropertyChanging += OnMaxPositionPropertyChanging;
				
				// The sample loads last because its position is created with the stage's Axes.
				m_sample.ReadXml();
			}
		
			private void CheckOpen()
			{
				if (!Open) throw new Exception(
					LocalizedString("EmulatedSEM has not been opened"));
			}
			
			private void CheckCalibrated()
			{
				if (m_position == null) throw new Exception(
					LocalizedString("Stage has not been initialized"));
			}

			/// <summary>
			/// Describes the sample: its tiled image, its placement and orientation in stage
			/// coordinates, its pixel size and the magnification its pixels correspond to.
			/// </summary>
			internal class CSample
			{
				public CSample(CStage stage)
				{
					m_stage = stage;
				}
				
				public void ReadXml()
				{
					// Using "as" leaves m_tiledImage null if the reader returns something other
					// than a TiledImage.
					m_tiledImage = (Jaltevio.IO.Globals.Readers.Read(@"F:\Virtual Images\VirtualSEM.vai", ConversionOptionsEnum.Utilize) as TiledImage);
					m_position = new Position(m_stage.Axes);
					m_position.X = 50;
					m_position.Y = 40;
					m_position.Z = 20;
					m_position.TX = 0;
					m_position.TY = 0;
					m_position.R = 0;
					// With a pixel size of 1E-4, the camera's 1024 × 768 reference field covers
					// 0.1024 × 0.0768 stage units.
					m_pixelSize[0] = 1E-4;
					m_pixelSize[1] = 1E-4;
					m_magnification = 500;
				}

				private CStage m_stage;
				internal TiledImage m_tiledImage;
				internal IPosition m_position;
				internal double m_magnification;
				internal double[] m_pixelSize = new double[2];
			}
		}
		
		/// <summary>
		/// Column facet. Magnification and WorkingDistance pass through to entries in the control
		/// dictionary; any control change refreshes the image size, the derived pixel size and the
		/// cached frame.
		/// </summary>
		internal class CSEM: ISEM
		{
			internal const double m_workingDistanceOffset = 2E-6;

			public SafeProxyHandle ProxyHandle
			{
				get
				{
					return m_proxyHandle;
				}
			}
			
			public bool Open
			{
				set
				{
					if (value == Open) return;
					m_owner.Open = value;
				}
				get
				{
					return m_owner.Open;
				}
			}

			public IDevice Device
			{
				internal set
				{
					m_device = value;
				}
				get
				{
					return m_device;
				}
			}

			public IDeviceControlDictionary Controls
			{
				get
				{
					return m_controls;
				}
			}
			
			public double Magnification
			{
				set
				{
					m_controls[m_magnificationControlName].Value = value;
				}
				get
				{
					return (double)m_controls[m_magnificationControlName].Value;
				}
			}
			
			public double WorkingDistance
			{

				set
				{
					m_controls[m_workingDistanceControlName].Value = value;
				}
				get
				{
					return (double)m_controls[m_workingDistanceControlName].Value;
				}
			}
			
			private DeviceControlDictionary m_controls = new DeviceControlDictionary();
			private LIString m_magnificationControlName = new LIString("Microscope.Magnification");
			private LIString m_workingDistanceControlName = new LIString("Microscope.Working Distance");
			private LIString m_hysteresisControlName = new LIString("Microscope.Hysteresis");
			internal LIString m_detectorTypeControlName = new LIString("Microscope.Detector Type");
			internal LIString m_pixelSizeControlName = new LIString("Microscope.Pixel Size");
			internal LIString m_imageSizeControlName = new LIString("Microscope.Image Size");
			private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
			private IDevice m_device = null;
			private EmulatedSEM m_owner;
						
			internal CSEM(EmulatedSEM owner)
			{
				m_owner = owner;
				// Magnification starts at 100 within 20–5000 and working distance at 10 within
				// 0–100. Pixel size is read-only and image size starts at 1024×768.
				m_controls.Add(new ScalarDeviceControl(m_magnificationControlName, 1E2, DeviceControlFeaturesEnum.dcfAutoMode | DeviceControlFeaturesEnum.dcfReadWrite,
					DeviceControlStateEnum.dcsNone, new RangeD(2E1, 5E3), 10));
				m_controls.Add(new ScalarDeviceControl(m_workingDistanceControlName, 1e1, DeviceControlFeaturesEnum.dcfAutoMode | DeviceControlFeaturesEnum.dcfReadWrite,
					DeviceControlStateEnum.dcsNone, new RangeD(0.0, 1e2), 0.1));
				m_controls.Add(new ScalarDeviceControl(m_hysteresisControlName, 0.0, DeviceControlFeaturesEnum.dcfOnOff,
					DeviceControlStateEnum.dcsNone));
				m_controls.Add(new DeviceControl(m_detectorTypeControlName, DetectorTypeEnum.dtINLENS, DeviceControlFeaturesEnum.dcfAutoMode | DeviceControlFeaturesEnum.dcfReadWrite,
					DeviceControlStateEnum.dcsNone));
				m_controls.Add(new ScalarDeviceControl(m_pixelSizeControlName, new double[] {1e0, 1e0}, DeviceControlFeaturesEnum.dcfRead,
					DeviceControlStateEnum.dcsNone));
				m_controls.Add(new DeviceControl(m_imageSizeControlName, ImageSizeEnum.is1024x768, DeviceControlFeaturesEnum.dcfAutoMode | DeviceControlFeaturesEnum.dcfReadWrite,
					DeviceControlStateEnum.dcsNone));
				(m_controls as IPropertyChangeEvents).PropertyChanged += OnControlsPropertyChanged;
			}
			
			/// <summary>
			/// Handles every control change forwarded by the dictionary. The sender and arguments
			/// of the original change arrive as ForwardedArgsSender and ForwardedArgs.
			/// </summary>
			private void OnControlsPropertyChanged(object sender, IPropertyChangedEventArgs e)
			{
				IDeviceControl control = e.ForwardedArgsSender as IDeviceControl;
				IPropertyChangedEventArgs fargs = e.ForwardedArgs as IPropertyChangedEventArgs;
				// An image-size change is pushed into the camera mode's width and height, and the
				// frame is invalidated.
				if (control.Name == m_imageSizeControlName) {
					switch ((ImageSizeEnum)control.Value) {
						case ImageSizeEnum.is512x384:
							m_owner.m_videoCamera.Mode.Size.X = 512;
							m_owner.m_videoCamera.Mode.Size.Y = 384;
							break;
						case ImageSizeEnum.is1024x768:
							m_owner.m_videoCamera.Mode.Size.X = 1024;
							m_owner.m_videoCamera.Mode.Size.Y = 768;
							break;
						case ImageSizeEnum.is2048x1536:
							m_owner.m_videoCamera.Mode.Size.X = 2048;
							m_owner.m_videoCamera.Mode.Size.Y = 1536;
							break;
						case ImageSizeEnum.is3072x2304:
							m_owner.m_videoCamera.Mode.Size.X = 3072;
							m_owner.m_videoCamera.Mode.Size.Y = 2304;
							break;
					}
					m_owner.m_videoCamera.m_image = null;
				} else if (fargs.PropertyName == "State") {
					// When switched on, the hysteresis control shows a message and is switched
					// straight back off, so it acts as a one-shot button.
					if ((control.State & DeviceControlStateEnum.dcsOn) != 0) {
						if (control.Name == m_hysteresisControlName) {
							MessageBox.Show("Hysteresis correction");
							control.State &= ~DeviceControlStateEnum.dcsOn;
						}
					}
				}
				// Pixel size = sample pixel size × (reference width / current width) × (reference
				// magnification / current magnification). For example, 1E-4 × (1024 / 2048) × (500
				// / 1000) = 2.5E-5.
				double pixelSize = m_owner.m_stage.m_sample.m_pixelSize[0] *
					(m_owner.m_videoCamera.m_size0.X.Value / m_owner.m_videoCamera.Mode.Size.X.Value) *
					(m_owner.m_videoCamera.m_magification0 / m_owner.m_sem.Magnification);
				(Controls[m_pixelSizeControlName] as DeviceControl).SetReadOnlyValue(new double[] {pixelSize, pixelSize});
				m_owner.m_videoCamera.m_image = null;
			}			
					
			/// <summary>
			/// Sets magnification to the sample's value and seeds the pixel-size control with the
			/// sample pixel size.
			/// </summary>
			internal void ReadXml()
			{
				(m_controls[m_magnificationControlName] as ScalarDeviceControl).Increment = 10;
				(m_controls[m_magnificationControlName] as ScalarDeviceControl).Value = m_owner.m_stage.m_sample.m_magnification;
				double pixelSize = m_owner.m_stage.m_sample.m_pixelSize[0];
				(Controls[m_pixelSizeControlName] as DeviceControl).SetReadOnlyValue(new double[] {pixelSize, pixelSize});
			}
		}
		
		/// <summary>
		/// Streaming camera facet. It renders frames from the sample's tiled image through the
		/// owner's matrices, caches the last frame in m_image and, while grabbing, publishes it on
		/// a timer.
		/// </summary>
		internal class CVideoCamera: IVideoCamera, IPropertyChangeEvents
		{
			internal CVideoCamera(EmulatedSEM owner)
			{
				m_owner = owner;
				CustomMode mode = new CustomMode(new Coordinates(1024, 768, Jaltevio.Geometry.AxisEnum.XY),
					new UniformFormat(new StorageOrder("XY")), 10,
					new DeviceControlDictionary());
				mode.PropertyChanging += OnModePropertyChanging;
				mode.PropertyChanged += OnModePropertyChanged;
				m_availableModes.Add(new LIString("Default"), mode);
				m_mode = mode;
				// A Windows Forms timer ticks on the UI thread, so frame events arrive there every
				// 100 ms while enabled.
				m_timer.Interval = m_frameInterval;
				m_timer.Tick += OnTimerTick;
			}
			
			public SafeProxyHandle ProxyHandle
			{
				get
				{
					return m_proxyHandle;
				}
			}

			public event PropertyChangedEventHandler PropertyChanged;
			public event PropertyChangingEventHandler PropertyChanging;

			public bool Open
			{
				set
				{
					if (value == Open) return;
					// Grabbing stops before the shared device is closed.
					if (!value) Grabbing = false;
					m_owner.Open = value;
				}
				get
				{
					return m_owner.Open;
				}
			}

			public IDevice Device
			{
				internal set
				{
					m_device = value;
				}
				get
				{
					return m_device;
				}
			}
			
			public event ImageAvailableEventHandler BeforeImageAvailable;
			public event ImageAvailableEventHandler ImageAvailable;

			public bool IsStream
			{
				get
				{
					return true;
				}
			}
			
			public IModeDictionary AvailableModes
			{
				get
				{
					return m_availableModes;
				}
			}
			
			public IMode Mode
			{
				set
				{
				}
				get
				{
					return m_mode;
				}
			}
			
			/// <summary>
			/// Grabbing is the same thing as the timer being enabled.
			/// </summary>
			public bool Grabbing
			{
				set
				{
					m_timer.Enabled = value;
				}
				get
				{
					return m_timer.Enabled;
				}
			}

			public IMemory Memory
			{
				set
				{
					throw new Exception("The method or operation is not implemented.");
				}
				get
				{
					throw new Exception("The method or operation is not implemented.");
				}
			}
			
			/// <summary>
			/// Returns the cached frame, building it first if it is null. Repeated calls return the
			/// same instance until something invalidates it.
			/// </summary>
			public IImage Snap()
			{
				GetImage();
				return m_image;
			}

			private void GetImage()
			{
				if (m_image != null) return;
				// Half the field of view in stage units, shrunk as magnification rises and signed
				// by the axis mirroring. For example, at magnification 1000 with a reference of
				// 500, dx = 0.5 × 0.1024 × 0.5 = 0.0256.
				double dx = m_owner.m_xSign * 0.5 * m_fieldSize0.X.Value * (m_magification0 / m_owner.m_sem.Magnification);
				double dy = m_owner.m_ySign * 0.5 * m_fieldSize0.Y.Value * (m_magification0 / m_owner.m_sem.Magnification);
				// The four view corners in homogeneous camera coordinates: (−,−), (+,−), (−,+),
				// (+,+).
				double[][] pp = new double[][] { new double[] {-dx, -dy, 0, 1}, new double[] {dx, -dy, 0, 1}, new double[] {-dx, dy, 0, 1}, new double[] {dx, dy, 0, 1}};
				// The box starts inverted so the first corner sets both extremes.
				BoxD cbox = new BoxD(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue, Jaltevio.Geometry.AxisEnum.XY);
				for (int k = 0; k < 4; k++) {
					// Each corner is mapped into sample pixel coordinates, and the box grows to
					// cover all four.
					pp[k] = MatrixD.Multiply(m_owner.m_matrixCameraSample, pp[k]);
					cbox.P1.X = Math.Min(cbox.P1.X.Value, pp[k][0]);
					cbox.P2.X = Math.Max(cbox.P2.X.Value, pp[k][0]);
					cbox.P1.Y = Math.Min(cbox.P1.Y.Value, pp[k][1]);
					cbox.P2.Y = Math.Max(cbox.P2.Y.Value, pp[k][1]);
				}
				int x = (int)m_owner.m_approximator.IntegralPart(cbox.P1.X.Value);
				int y = (int)m_owner.m_approximator.IntegralPart(cbox.P1.Y.Value);
				int x2 = x + (int)m_owner.m_approximator.IntegralPart(cbox.Size.X.Value);
				int y2 = y + (int)m_owner.m_approximator.IntegralPart(cbox.Size.Y.Value);
				Box box = new Box(x, y, x2, y2, Jaltevio.Geometry.AxisEnum.XY);
				// The output starts at the mode size and takes the box's aspect ratio. For
				// example, a 1024×768 mode (1.33) and a square box give r0/r1 > 1, so the height
				// becomes 1024.
				ICoordinates size1 = new Coordinates((int)m_mode.Size.X, (int)m_mode.Size.Y, Jaltevio.Geometry.AxisEnum.XY);
				double r0 = (double)size1.X.Value / size1.Y.Value;
				double r1 = (double)box.Size.X.Value / box.Size.Y.Value;
				if (!m_owner.m_approximator.Equal(r0, r1)) {
					if (r0 / r1 < 1.0) {
						size1.X = (int)(size1.Y.Value * r1);
					} else {
						size1.Y = (int)(size1.X.Value / r1);
					}
				}
				// Reads the box region from the multi-resolution image, scaled to size1.
				MultiResolutionImageAccessProperties properties = new
					MultiResolutionImageAccessProperties(box, size1, false, 0, false);
				IMultiResolutionImageAccess miaccess = m_owner.m_stage.m_sample.m_tiledImage.Access(properties);
				m_image = miaccess.Image;
				(m_image as Image).Origin = null;
				GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
				GC.WaitForPendingFinalizers();
				// Scale a turns sample pixels into output pixels; the corners are re-expressed
				// relative to the box origin.
				double a = (double)size1.X.Value / box.Size.X.Value;
				int[,] pps = new int[4, 2];
				for (int k = 0; k < 4; k++) {
					for (int i = 0; i < 2; i++) {
						pps[k, i] = (int)m_owner.m_approximator.IntegralPart(a * (pp[k][i] - cbox.P1[i]));
					}
				}
				// The view is rotated by the sample's rotation plus the stage's rotation.
				double angle = m_owner.Sample.m_position.R.Value + m_owner.m_stage.Position.R.Value;
				// Rotates about the view centre: the midpoint of corners 0 and 1 in x and of
				// corners 0 and 2 in y.
				IMatrixD m1 = new Rotation(angle, new CoordinatesD((double)((pps[0, 0] + pps[1, 0]) / 2), (double)((pps[0, 1] + pps[2, 1]) / 2), Jaltevio.Geometry.AxisEnum.XY)).HomogeneousMatrix();
				IMatrixD m2 = MatrixD.Identity(3);
				// m2 moves corner 0 to the origin, and m3 stretches the corner spans onto the mode
				// width and height.
				m2[2, 0] = -1.0 * pps[0, 0];
				m2[2, 1] = -1.0 * pps[0, 1];
				IMatrixD m3 = MatrixD.Identity(3);
				m3[0, 0] = (double)m_mode.Size.X / (pps[1, 0] - pps[0, 0]);
				m3[1, 1] = (double)m_mode.Size.Y / (pps[2, 1] - pps[0, 1]);
				IMatrixD m = MatrixD.Multiply(m3, MatrixD.Multiply(m2, m1));
				IMatrixD m4 = MatrixD.Identity(3);
				// If the combined map equals the identity within tolerance, the read image is
				// already correct and resampling is skipped.
				bool ed = true;
				for (int j = 0; j < 3; j++) {
					for (int i = 0; i < 3; i++) {
						if (!m_owner.m_approximator.Equal(m[i, j], m4[i, j])) {
							ed = false;
							break;
						}
					}
				}
				if (!ed) {
					IImage otherTempImage = new Image(m_mode.Size);
					// Resamples into an image of exactly the mode size, using nearest-neighbour
					// interpolation and constant padding outside the source.
					Jaltevio.Images.Geometry.Functions.AffineMap(m_image, otherTempImage, m,
						InterpolationTypeEnum.itNearest, new Jaltevio.Images.Padding(PaddingTypeEnum.ptConstant), false);
					m_image = otherTempImage;
				}
				DetectorTypeEnum type = (DetectorTypeEnum)m_owner.m_sem.Controls[m_owner.m_sem.m_detectorTypeControlName].Value;
				LIString[] bandsNames = new LIString[] { new LIString(typeof(DetectorTypeEnum).FullName + "." + type.ToString()) };
				// SE2 inverts the image in place. INLENS and SE2 together give two bands, the
				// original and its inverse, and the band names change to match. Any other detector
				// type leaves the single band as it is.
				switch (type) {
					case DetectorTypeEnum.dtSE2:
						Jaltevio.Images.Arithmetic.Functions.Invert(m_image, m_image);
						break;
					case DetectorTypeEnum.dtINLENSAndSE2:
						{
						 	IImage tempImage = m_image;
							IImage tempImage2 = new Image(tempImage, false);
							Jaltevio.Images.Arithmetic.Functions.Invert(tempImage, tempImage2);
							ICoordinates size = new Coordinates((int)tempImage.Size.X, (int)tempImage.Size.Y, 2, Jaltevio.Geometry.AxisEnum.XY | Jaltevio.Geometry.AxisEnum.B);
							m_image = new Image(size);
							Jaltevio.Images.Utility.Functions.CopyBand(tempImage, m_image, 0);
							Jaltevio.Images.Utility.Functions.CopyBand(tempImage2, m_image, 1);
							bandsNames = new LIString[] { new LIString(typeof(DetectorTypeEnum).FullName + "." + DetectorTypeEnum.dtINLENS), new LIString(typeof(DetectorTypeEnum).FullName + "." + DetectorTypeEnum.dtSE2) };
						}
						break;
				}
				Resolution res = new Resolution(Jaltevio.Geometry.AxisEnum.XY);
				// Resolution is mode width × magnification / reference field width. For example,
				// 1024 × 500 / 0.1024 = 5,000,000, expressed in the stage's unit.
				res[Jaltevio.Geometry.AxisEnum.X] = (double)m_mode.Size.X * m_owner.m_sem.Magnification / m_fieldSize0.X.Value;
				res[Jaltevio.Geometry.AxisEnum.Y] = (double)m_mode.Size.Y * m_owner.m_sem.Magnification / m_fieldSize0.Y.Value;
				res.Unit[Jaltevio.Geometry.AxisEnum.X] = m_owner.m_stage.Unit[AxisEnum.aX];
				res.Unit[Jaltevio.Geometry.AxisEnum.Y] = m_owner.m_stage.Unit[AxisEnum.aY];
				ExtendedPropertiesHelper.Value[m_image, new LIString("Property.Image.Resolution")] = res;
				ExtendedPropertiesHelper.SetValue(m_image, new LIString("Property.Image.BandNames"), bandsNames);
			}
						
			/// <summary>
			/// Exceptions go to the shared handler, so a failed frame does not stop the timer.
			/// BeforeImageAvailable always fires before ImageAvailable, with the same image.
			/// </summary>
			private void OnTimerTick(object sender, EventArgs e)
			{
				try
				{
					GetImage();
					if (BeforeImageAvailable != null)
					{
						BeforeImageAvailable(this, new ImageAvailableEventArgs(m_image));
					}
					if (ImageAvailable != null)
					{
						ImageAvailable(this, new ImageAvailableEventArgs(m_image));
					}
				}
				catch (Exception exc)
				{
					ExceptionHandler.HandleException(exc);
				}
			}

			/// <summary>
			/// Before a new mask is accepted, this checks that its size text matches the mode size
			/// and throws inside the change notification if it does not; a null mask passes.
			/// </summary>
			private void OnModePropertyChanging(object sender, IPropertyChangingEventArgs e)
			{
				switch (e.PropertyName)
				{
					case "Controls":
						IDeviceControl control = (e.ForwardedArgs as IPropertyChangingEventArgs).ForwardedArgsSender as IDeviceControl;
						switch (control.Name.DefaultLocalizedString)
						{
							case "Mask":
							{
								IImage mask = (((e.ForwardedArgs as IPropertyChangingEventArgs).ForwardedArgs as IPropertyChangingEventArgs).NewValue) as IImage;
								if (mask == null) break;
								if (mask.Size.ToString() != (sender as IMode).Size.ToString())
								{
									throw new Exception(LocalizedString("Mask size does not match live image size"));
								}
								break;
							}
						}
						break;
				}
			}			
			
			/// <summary>
			/// Mask, transparency and detector changes drop the cached frame. A size change maps
			/// the mode width back onto the SEM's image-size control; other widths leave it
			/// unchanged.
			/// </summary>
			private void OnModePropertyChanged(object sender, IPropertyChangedEventArgs e)
			{
				switch (e.PropertyName)
				{
					case "Controls":
					{
						IDeviceControl control = (e.ForwardedArgs as IPropertyChangedEventArgs).ForwardedArgsSender as IDeviceControl;
						switch (control.Name.DefaultLocalizedString)
						{
							case "Mask":
							case "MaskTransparency":
							case "Detector Type":
								m_image = null;
								break;
						}
						break;
					}
					case "Size":
						switch (Mode.Size.X)
						{
							case 512:
								m_owner.m_sem.Controls[m_owner.m_sem.m_imageSizeControlName].Value = ImageSizeEnum.is512x384;
								break;
							case 1024:
								m_owner.m_sem.Controls[m_owner.m_sem.m_imageSizeControlName].Value = ImageSizeEnum.is1024x768;
								break;
							case 2048:
								m_owner.m_sem.Controls[m_owner.m_sem.m_imageSizeControlName].Value = ImageSizeEnum.is2048x1536;
								break;
							case 3072:
								m_owner.m_sem.Controls[m_owner.m_sem.m_imageSizeControlName].Value = ImageSizeEnum.is3072x2304;
								break;
						}
						break;
				}
			}
			
			/// <summary>
			/// The reference field is 1024 × 768 sample pixels in stage units, and the reference
			/// magnification is the sample's. GetImage and the pixel-size formula scale against
			/// these values.
			/// </summary>
			internal void ReadXml()
			{
				m_fieldSize0 = new CoordinatesD(Jaltevio.Geometry.AxisEnum.XY);
				m_size0 = new CoordinatesD(1024.0, 768.0, Jaltevio.Geometry.AxisEnum.XY);
				m_fieldSize0.X = 1024 * m_owner.m_stage.m_sample.m_pixelSize[0];
				m_fieldSize0.Y = 768 * m_owner.m_stage.m_sample.m_pixelSize[1];
				m_magification0 = m_owner.m_stage.m_sample.m_magnification;
			}
			
			private ModeDictionary m_availableModes = new ModeDictionary();
			private IMode m_mode;
			private Timer m_timer = new Timer();
			/// <summary>
			/// Cached frame. Null means it must be rebuilt; matrix, mode, control and detector
			/// changes all reset it.
			/// </summary>
			internal IImage m_image = null;
			internal ICoordinatesD m_fieldSize0;
			internal ICoordinatesD m_size0;
			internal double m_magification0;
			private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
			private IDevice m_device = null;
			private EmulatedSEM m_owner;
			private const int m_frameInterval = 100; // 100 ms
		}
	}
}
