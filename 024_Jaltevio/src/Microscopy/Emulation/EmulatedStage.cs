/*
 * Emulates a four-axis stage (X, Y, Z, R) measured in millimetres, with software limits, per-axis
 * locking and a small random error on the reported actual position. Setting Open to true loads
 * fixed bounds, accuracy and speed and derives the hardware limits; Calibrate or Initialize must
 * then run before Position, MinPosition or MaxPosition are read. Every write to a position axis
 * passes through OnPositionChanging, which clamps it to the current limits, and then
 * OnPositionChanged, which updates the noisy actual position. MoveTo and completed move tasks
 * raise PositionChanged after sleeping for the delay held in the stage's own device control.
 */
using System;
using Exception = global::System.Exception;

using System.Threading;
using System.Xml;

using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.Images;
using Jaltevio.Measurements;
using Jaltevio.Images.Capture;
using Jaltevio.Interop;


namespace Jaltevio.Microscopy.Emulation
{
    using Math = global::System.Math;
    public class EmulatedStage : IStageEx
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;

        SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
        public SafeProxyHandle ProxyHandle
        {
            get
            {
                return this.m_proxyHandle;
            }
        }

        /// <summary>
        /// Indexers share this stage's fields rather than copying them. The delay control starts at
        /// 0 ms and is readable and writable.
        /// </summary>
        public EmulatedStage()
        {
            m_unitIndexer = new UnitIndexer(this);
            m_speedIndexer = new SpeedIndexer(this);

            m_controls.Add(new DeviceControl(m_positionChangedDelayControlName, 0,
                DeviceControlFeaturesEnum.dcfRead | DeviceControlFeaturesEnum.dcfWrite,
                DeviceControlStateEnum.dcsNone));
        }

        bool m_open = false;
				
		public bool Open
		{
			get
			{
				return m_open;
			}
			// Opening reads the fixed configuration; closing only clears the flag and keeps the
			// loaded values.
			set
			{
				if (value == m_open) return;

                //open
				if (value)
				{
					//read device configuration
					ReadXml();
				}

                m_open = value;
            }
		}
		
		IDevice m_device;
        public IDevice Device
        {
            get
            {
                return m_device;
            }
            internal set
            {
                m_device = value;
            }
        }

        public event PositionChangeEventHandler PositionChanged;
        public event PositionChangeEventHandler PositionChanging;


        public AxisEnum  Axes
        {
            get
            {
                this.CheckOpen();
                return m_axes;
            }
        }

        /// <summary>
        /// m_bounds holds two corner positions in either order; the hardware limits are their
        /// per-axis minimum and maximum, and the software limits m_minPosition and m_maxPosition
        /// stay inside those.
        /// </summary>
        AxisEnum m_axes;
        AxisEnum m_lockedAxes;
        internal IPosition[] m_bounds;
        IPosition m_hardwareMinPosition;
        internal IPosition m_hardwareMaxPosition;
        IPosition m_minPosition;
        IPosition m_maxPosition;
        internal IUnit m_unit;
        IPosition m_accuracy;
        IPosition m_position;
        internal IPosition m_actualPosition;

        /// <summary>
        /// The position objects and their clamping handlers are created on the first call only, so
        /// later calls reuse them; the software limits are recopied from the hardware limits on
        /// every call, discarding any narrowed limits.
        /// </summary>
        public void Calibrate()
        {
            this.CheckOpen();

            //create position only once
            if (m_position == null)
            {
                m_position = new Position(m_axes);
                m_actualPosition = new Position(m_axes);

                m_position.PropertyChanging += this.OnPositionChanging;
                m_position.PropertyChanged += this.OnPositionChanged;
            }

            m_minPosition = new Position(m_hardwareMinPosition);
            m_maxPosition = new Position(m_hardwareMaxPosition);
            m_minPosition.PropertyChanging += this.OnMinPositionPropertyChanging;
            m_maxPosition.PropertyChanging += this.OnMaxPositionPropertyChanging;

            // These writes pass through OnPositionChanging, so 0 is clamped into the limits and
            // the actual position is refreshed; R keeps its previous value.
            m_position.X = 0;
            m_position.Y = 0;
            m_position.Z = 0;
        }

        /// <summary>
        /// Requires Device to be set first, since the camera is looked up among its facets.
        /// </summary>
        public void Initialize()
        {
            this.Calibrate();

            //Microscope image
            EmulatedCamera camera = this.m_device.Facets.Find<IVideoCamera>() as EmulatedCamera;
            if (camera != null) camera.InitializeControls();
        }


        bool m_joystickEnabled = true;
        public bool JoystickEnabled
        {
            get
            {
                return this.m_joystickEnabled;
            }
            set
            {
                this.m_joystickEnabled = value;
            }
        }

        public IPosition MinPosition
        {
            get
            {
                this.CheckCalibrated();
                return m_minPosition;
            }
        }

        public IPosition MaxPosition
        {
            get
            {
                this.CheckCalibrated();
                return m_maxPosition;
            }
        }
	
		/// <summary>
		/// One unit is shared by every axis, so setting it for any axis changes it for all of them.
		/// </summary>
		private class UnitIndexer : IIndexer<IUnit, AxisEnum>
		{
			EmulatedStage m_stage;
			public IUnit this[AxisEnum index]
			{
				get
				{
					return this.m_stage.m_unit;
				}
				set
				{
					this.m_stage.m_unit = value;					
				}
			}

			internal UnitIndexer(EmulatedStage stage)
			{
				m_stage = stage;
			}
		}

        /// <summary>
        /// Builds an absolute target from the current position plus the delta, then delegates to
        /// MoveTo, which applies clamping and locks.
        /// </summary>
        public void Move(IReadOnlyPosition delta)
        {
            IPosition target = new Position(m_position);

            //set new values
            for (int i = 1; i <= 64; i *= 2)
            {
                AxisEnum axis = (AxisEnum)i;
                target[axis] = m_position[axis] + delta[axis];
            }

            this.MoveTo(target);
        }

        private class MoveTask : AtomicTask
        {
            EmulatedStage m_stage;
            IPosition m_targetPosition;

            public MoveTask(EmulatedStage stage, IPosition targetPosition, DateTime time)
                : base(time)
            {
                m_stage = stage;
                m_targetPosition = targetPosition;
            }

            /// <summary>
            /// Copies the target axes directly into the position, so each write is still clamped by
            /// OnPositionChanging; Abort completes without moving.
            /// </summary>
            public override void Run()
            {
                //update position
                for (int i = 1; i <= 64; i *= 2)
                {
                    AxisEnum axis = (AxisEnum)i;
                    m_stage.m_position[axis] = m_targetPosition[axis];
                }

                this.FireCompleted();
            }

            public override void Abort()
            {
                this.FireCompleted();
            }

            public override string ToString()
            {
                return string.Format("MoveTask({0})", m_targetPosition.ToString());
            }
        }

        /// <summary>
        /// PositionChanging reports the current and requested positions before any axis changes.
        /// </summary>
        public void MoveTo(IReadOnlyPosition position)
        {
            if (this.PositionChanging != null)
            {
                this.PositionChanging(this, new PositionChangeEventArgs(m_position, position));
            }

			for (int i = 1; i <= 64; i*=2) 
			{
                AxisEnum axis = (AxisEnum)i;
                // Axes missing from the request or locked are skipped, so those coordinates keep
                // their current values.
                if ((axis & position.Axes) == 0 ) continue;
				if ((axis & m_lockedAxes) != 0) continue;
				// Each write is clamped, for example a requested Z of 150 becomes 100 with the
				// default hardware range of -100 to 100.
				m_position[axis] = position[axis];
			}

            if (this.PositionChanged != null)
            {
                // The delay from the control is applied only when a handler is attached, and
                // before that handler runs; both event arguments refer to the same position
                // object.
                Thread.Sleep((int)m_controls[m_positionChangedDelayControlName].Value);
                this.PositionChanged(this, new PositionChangeEventArgs(m_position, m_position));
            }
        }

        public IReadOnlyPosition Position
        {
            get
            {
                this.CheckCalibrated();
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
                return this.m_unitIndexer;
            }
        }

        UnitIndexer m_unitIndexer;
        const int m_moveStepInterval = 100; //msec

        SplittedTask m_moveTask;

        /// <summary>
        /// Gives 1 when the first bound exceeds the second on that axis, otherwise -1; for R the
        /// bounds are -π and π, so the result is -1.
        /// </summary>
        public int AxisSign(AxisEnum axis)
        {
            return (m_bounds[0][axis] > m_bounds[1][axis]) ? 1 : -1;
        }



		public ExtendedStageFeatureEnum ExtendedFeatures
		{
			get
			{
				return ExtendedStageFeatureEnum.esfWaitMoveEnd;
            }
		}

		public IReadOnlyPosition HardwareMinPosition
		{
			get
			{
                return this.m_hardwareMinPosition;
			}
		}

		public IReadOnlyPosition HardwareMaxPosition
		{
			get
			{
                return this.m_hardwareMaxPosition;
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
			get
			{
				return false;
			}
			set
			{
			}
		}

		public AxisEnum LockedAxes
		{
			get
			{
				return this.m_lockedAxes;
			}
			// Masking drops flags for axes the stage lacks, so only existing axes can be locked.
			set
			{
                //set only if axis is available
                this.m_lockedAxes = value & m_axes;
			}
		}

		static EmulatedStage m_instance;

		/// <summary>
		/// Reads and writes per-axis speeds stored in m_speed; after opening, X and Y are 2000 and
		/// Z is 1000.
		/// </summary>
		class SpeedIndexer : IIndexer<double, AxisEnum>
		{
            EmulatedStage m_stage;
            public double this[AxisEnum axis]
			{
				get
				{
                    return (double)this.m_stage.m_speed[axis];
                }
				set
				{
                    this.m_stage.m_speed[axis] = value;
                }
            }

            public SpeedIndexer(EmulatedStage stage)
            {
                this.m_stage = stage;
            }
        }

        IPosition m_speed;
		SpeedIndexer m_speedIndexer;
        public IIndexer<double, AxisEnum> Speed
        {
            get
            {
                return this.m_speedIndexer;
            }
        }

        bool m_waitMoveEnd = false;
        public bool WaitMoveEnd
        {
            get
            {
                return this.m_waitMoveEnd;
            }
            set
            {
                this.m_waitMoveEnd = value;
            }
        }

        public IPosition Accuracy
        {
            get
            {
                return this.m_accuracy;
            }
        }

        /// <summary>
        /// Sets the actual position to the commanded value plus a uniform offset in [-accuracy,
        /// accuracy); with X accuracy 1e-6, a commanded 5 becomes a value within 5 ± 1e-6, while Z
        /// accuracy 0 gives an exact copy.
        /// </summary>
        void ApproximatePosition(IPosition position, AxisEnum axes)
        {
            for (int i = 1; i <= 64; i *= 2)
            {
                AxisEnum axis = (AxisEnum)i;
                if ((axis & axes) == 0 || (axis & position.Axes) == 0) continue;

                //approximate
                m_actualPosition[axis] = position[axis] + (m_random.NextDouble() * 2.0 - 1.0) * m_accuracy[axis];
            }
        }

		/// <summary>
		/// Keeps the new minimum inside the hardware range and not above the current maximum: with
		/// hardware Z from -100 to 100 and a maximum of 50, a requested 80 stays 80 after the first
		/// clamp, then becomes 50.
		/// </summary>
		void OnMinPositionPropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
            // Property names are axis names without the enum prefix, so "X" parses as aX.
            AxisEnum axis = (AxisEnum)Enum.Parse(typeof(AxisEnum), "a" + e.PropertyName);
            e.NewValue = Math.Min((double)m_hardwareMaxPosition[axis], Math.Max((double)m_hardwareMinPosition[axis],(double)e.NewValue));
            e.NewValue = Math.Min((double)m_maxPosition[axis], (double)e.NewValue);
        }

		/// <summary>
		/// Mirrors the minimum handler: the new maximum is held inside the hardware range and not
		/// below the current minimum.
		/// </summary>
		void OnMaxPositionPropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
            AxisEnum axis = (AxisEnum)Enum.Parse(typeof(AxisEnum), "a" + e.PropertyName);
            e.NewValue = Math.Min((double)m_hardwareMaxPosition[axis], Math.Max((double)m_hardwareMinPosition[axis], (double)e.NewValue));
            e.NewValue = Math.Max((double)m_minPosition[axis], (double)e.NewValue);
        }

        private void OnPositionChanging(object sender, IPropertyChangingEventArgs e)
        {
            //parse axis
            AxisEnum axis = (AxisEnum)Enum.Parse(typeof(AxisEnum), "a" + e.PropertyName);

            // Clamps to the software limits, for example with R limits of -π and π a requested 4
            // becomes π.
            e.NewValue = Math.Min((double)m_maxPosition[axis], Math.Max((double)m_minPosition[axis], (double)e.NewValue));
        }

        private void OnPositionChanged(object sender, IPropertyChangedEventArgs e)
        {
            //parse axis
            AxisEnum axis = (AxisEnum)Enum.Parse(typeof(AxisEnum), "a" + e.PropertyName);

            // Only the axis that changed has its actual position refreshed.
            ApproximatePosition(m_position, axis);
        }

        Random m_random = new Random();
		DeviceControlDictionary m_controls = new DeviceControlDictionary();
		bool m_moving = false;

        LIString m_positionChangedDelayControlName = new LIString("Microscope.PositionChangedDelay");

        public IDeviceControlDictionary Controls
        {
            get
            {
                return this.m_controls;
            }
        }

        /// <summary>
        /// Raises PositionChanged after the configured delay, only when a handler is attached, and
        /// always clears the moving flag afterwards.
        /// </summary>
        private void OnMoveTaskCompleted(object sender, EventArgs e)
        {
            //fire event
            if (this.PositionChanged != null)
            {
                //wait
                Thread.Sleep((int)m_controls[m_positionChangedDelayControlName].Value);
                this.PositionChanged(this, new PositionChangeEventArgs(m_position, m_position));
            }

            //notify we are no longer moving
            this.m_moving = false;
        }

        /// <summary>
        /// Consumes one element with no child content, matching the empty element that WriteXml
        /// produces.
        /// </summary>
        public void ReadXml(XmlReader xmlReader)
        {
			xmlReader.ReadStartElement();
			xmlReader.ReadEndElement(); ;
		}

        public void WriteXml(XmlWriter xmlWriter)
        {
			xmlWriter.WriteStartElement("EmulatedStage");
			xmlWriter.WriteFullEndElement();
        }
        
        /// <summary>
        /// Fills in a fixed configuration: four axes, millimetre units, two bound corners, accuracy
        /// and speed, then derives the limits.
        /// </summary>
        private void ReadXml()
        {
            m_axes = AxisEnum.aX  | AxisEnum.aY | AxisEnum.aZ | AxisEnum.aR;

            //load units
            m_unit = Measurements.Globals.Units["mm"];

            //load bounds
            m_bounds = new IPosition[]
				       { 
					       new Position(m_axes),
					       new Position(m_axes)
				       };

            m_hardwareMinPosition = new Position(m_axes);
            m_hardwareMaxPosition = new Position(m_axes);
            m_accuracy = new Position(m_axes);
            m_speed = new Position(m_axes);

            //min
            m_bounds[0].R = -Math.PI;
            m_bounds[1].X = 0;
            m_bounds[1].Y = 0;
            m_bounds[0].Z = -100;
            // With m_moveStepInterval set to 100, the Z range spans -100 to 100.
            m_bounds[1].Z = m_moveStepInterval;

            //max
            m_bounds[1].R = Math.PI;

            m_accuracy.X = 1e-6;
            m_accuracy.Y = 1e-6;
            m_accuracy.Z = 0;

            m_speed.X = 2000;
            m_speed.Y = 2000;
            m_speed.Z = 1000;

            // The new limit copies carry no handlers, so they are attached just below.
            this.UpdateMinMax();

            //init controls
            m_minPosition.PropertyChanging += this.OnMinPositionPropertyChanging;
            m_maxPosition.PropertyChanging += this.OnMaxPositionPropertyChanging;
		}

        /// <summary>
        /// Per axis, the hardware minimum and maximum come from the two bounds in either order, so
        /// swapping the corners gives the same limits; the software limits are then reset to fresh
        /// copies of them.
        /// </summary>
        internal void UpdateMinMax()
        {
            m_hardwareMinPosition.X = Math.Min(m_bounds[0].X.Value, m_bounds[1].X.Value);
            m_hardwareMinPosition.Y = Math.Min(m_bounds[0].Y.Value, m_bounds[1].Y.Value);
            m_hardwareMinPosition.Z = Math.Min(m_bounds[0].Z.Value, m_bounds[1].Z.Value);
            m_hardwareMinPosition.R = Math.Min(m_bounds[0].R.Value, m_bounds[1].R.Value);

            m_hardwareMaxPosition.X = Math.Max(m_bounds[0].X.Value, m_bounds[1].X.Value);
            m_hardwareMaxPosition.Y = Math.Max(m_bounds[0].Y.Value, m_bounds[1].Y.Value);
            m_hardwareMaxPosition.Z = Math.Max(m_bounds[0].Z.Value, m_bounds[1].Z.Value);
            m_hardwareMaxPosition.R = Math.Max(m_bounds[0].R.Value, m_bounds[1].R.Value);

            m_minPosition = new Position(m_hardwareMinPosition);
            m_maxPosition = new Position(m_hardwareMaxPosition);
        }

		void CheckOpen()
		{
			// Axes throws this until Open has been set to true.
			if (!this.Open) throw new Exception(Library.LocalizedString("EmulatedSEM has not been opened"));
		}

		void CheckCalibrated()
		{
			// m_position exists only after the first Calibrate, so a null value means the stage
			// has not been calibrated.
			if (m_position == null) throw new Exception(Library.LocalizedString("Stage has not been initialized"));
		}
	}
}
