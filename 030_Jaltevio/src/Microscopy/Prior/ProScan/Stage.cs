/*
 * Drives a motorized XY and Z stage through the PRIORLib classes and exposes it through the stage,
 * device-facet and property-change interfaces. ReadXml builds the configuration from an XML block,
 * either directly or through the string constructor: the per-axis Position objects, limits, unit
 * indexer and polling timer. The stage is then opened, which connects the controller. Initialize,
 * called explicitly or lazily through CheckInitialized, pushes the settings to the controller and
 * starts polling. MoveTo clamps each target against user and hardware limits and commands the
 * controller; it then either waits on a helper thread or leaves completion to the timer tick,
 * which also raises the position events, while Calibrate and GetStageLimits drive to both travel
 * ends to zero the coordinates and record the hardware limits.
 */
using System;
using Exception = global::System.Exception;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
//using Jaltevio.Description;
using Jaltevio.Interop;
using static Jaltevio.Library;
using Jaltevio.Measurements;
using Globals = Jaltevio.Measurements.Globals;
using Jaltevio.Microscopy;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.System.Xml;
using PRIORLib;

namespace Jaltevio.Microscopy.Prior.ProScan
{
	public class Stage : IStageEx, IDeviceFacet, IPropertyChangeEvents, IProxyContainer, Jaltevio.System.Serialization.Xml.ISerializable
	{
		/// <summary>
		/// CheckLicense only tests this native export's result against zero, and it does so before
		/// any controller class is created.
		/// </summary>
		[DllImport("Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl)]
		static extern int _Dummy(int i);

		SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
		public SafeProxyHandle ProxyHandle
		{
			get
			{
				return m_proxyHandle;
			}
		}

		// Parameters read from arguments
		int m_port = 4;
		string m_portName = "COM4";
		int m_baudRate = 115200;
		bool m_showProtocolWindow = false;
		/// <summary>
		/// Number of seconds WaitForMoveCompletion keeps polling before it gives up with a warning;
		/// ReadXml replaces it with TimeOutInS.
		/// </summary>
		int m_timeout = 60;

		// Default stage settings
		AxisEnum m_axes;
		/// <summary>
		/// Holds the last of M, R, TX or TY listed in Axes, so at most one auxiliary axis is
		/// tracked; it stays 0 when none is listed.
		/// </summary>
		AxisEnum m_axisAux;
		IPosition m_pitch;
		IPosition m_gear;
		IPosition m_axisDirection;
		IPosition m_switchActive;
		IPosition m_switchPolarity;
		IPosition m_motorCurrent;
		IPosition m_reduction;
		int m_powerAmplifiers;
		IPosition m_acceleration;
		/// <summary>
		/// The two indexers are views over m_acceleration and m_speed themselves, so writes through
		/// Acceleration and Speed land in those positions.
		/// </summary>
		DoubleIndexer m_accelerationIndexer;
		IPosition m_speed;
		DoubleIndexer m_speedIndexer;
		IPosition m_joystickDir;
		IPosition m_calibrate;
		IPosition m_axisSign;
		/// <summary>
		/// WinForms timer, so Tick runs on the thread that owns the message loop; its Interval
		/// comes from RefreshIntervalInMs.
		/// </summary>
		global::System.Windows.Forms.Timer m_timer;

		// Other private fields
		internal ScanClass m_scan;
		internal StageClass m_xyStage;
		internal ZClass m_zStage;
		internal EncodersClass m_encoder;
		/// <summary>
		/// Keeps the raw configuration element read by ReadXml.
		/// </summary>
		XmlDocument m_xml = new XmlDocument();
		CUnitIndexer m_unitIndexer;
		bool m_open;
		DeviceControlDictionary m_controls;
		LIString m_stopMoveControlName = new LIString("DeviceControl.ProScan.StopMove");
		/// <summary>
		/// Hardware limits are the outer bound; GetStageLimits subscribes change handlers that keep
		/// the user limits in m_minPosition and m_maxPosition inside them, and
		/// SetAndCheckCoordinate clamps to both.
		/// </summary>
		IPosition m_hardwareMinPosition;
		IPosition m_hardwareMaxPosition;
		IPosition m_minPosition;
		IPosition m_maxPosition;
		IPosition m_position;
		WeakMulticastDelegate m_propertyChanging;
		WeakMulticastDelegate m_propertyChanged;
		IDevice m_device;
		/// <summary>
		/// True makes MoveTo block until motion stops; false returns right after the command and
		/// leaves OnTimer_Tick to notice the end.
		/// </summary>
		bool m_waitMoveEnd = true;
		bool m_moving = false;
		bool m_joystickStatusBeforeMove;
		bool m_initialized = false;
		AxisEnum[] m_axesArray;
		/// <summary>
		/// Set by MoveTo and cleared when motion ends with no backlash pass pending; the timer
		/// raises PositionChanging only while it is set.
		/// </summary>
		IReadOnlyPosition m_targetPosition;
		bool m_jogEnabled;
		IPosition m_backlashCompensation;
		/// <summary>
		/// Marks a pending second, backlash-compensating move; see MoveTo.
		/// </summary>
		bool m_doJog;

		/// <summary>
		/// Optional configured limits, indexed by the axis's place in the Axes list rather than by
		/// AxisEnum; null when the element is absent.
		/// </summary>
		double?[] m_minimum;
		double?[] m_maximum;
		/// <summary>
		/// GetProScanUnit returns a unit symbol's index in this list, so the order of the entries
		/// matters.
		/// </summary>
		static List<string> m_proScanUnits = new List<string>(new string[] { "µSteps", "µm", "mm", "degree", "rev", "cm", "m", "in", "mil" });

		public event PropertyChangedEventHandler PropertyChanged
		{
			// The weak delegate list is created on first subscription; removing a handler from a
			// never-used event does nothing.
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
		/// Registers units the global unit table is given here so that Unit elements, looked up by
		/// symbol in ReadXml, can resolve them; as a static constructor it runs once, before the
		/// first use of Stage.
		/// </summary>
		static Stage()
		{
			IUnit unit = new Unit("µSteps", new LIString("Unit.microsteps"));
			Globals.Units.Add(unit);

			IUnit unitDeg = new Unit("degree", new LIString("Unit.degree"));
			Globals.Units.Add(unitDeg);

			IUnit unitRev = new Unit("rev", new LIString("Unit.revolutions"));
			Globals.Units.Add(unitRev);

			IUnit unitMil = new Unit("mil", new LIString("Unit.mil"));
			// One mil is a thousandth of an inch: 25.4 mm / 1000 = 25.4 µm, that is 25.4 / 1 000
			// 000 m, expressed as a factor of the metre.
			unitMil.Multiplier = 25.4 / 1000000.0;
			unitMil.Factors.Add(Globals.Units["m"]);
			Globals.Units.Add(unitMil);
		}

		~Stage()
		{
			if (m_timer != null)
			{
				m_timer.Enabled = false;
			}

			// A throw on the finalizer thread ends the process; a refused disconnect is already
			// traced by CheckProScanCommand.
			try
			{
				Open = false;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Polls the controller on each tick once the stage is open and initialized. When the
		/// controller reports no motion, a pending backlash pass starts by calling MoveTo again
		/// with the stored target; otherwise the target is dropped. PositionChanged goes out only
		/// for changes seen while idle, such as joystick moves, and PositionChanging only while a
		/// move toward a target is under way.
		/// </summary>
		void OnTimer_Tick(object sender, EventArgs e)
		{
			if (Open == false || m_initialized == false)
			{
				return;
			}

			bool positionChanged = UpdatePosition();

			int result = 0;
			CheckProScanCommand("IsMoving", m_scan.IsMoving(ref result));

			if (result == 0)
			{
				m_moving = false;
				if (m_doJog)
				{
					// MoveTo starts from the offset point, which now lies below the target, so it
					// adds no new offset and commands the target itself. With current 500, target
					// 300 and backlash 20, the first pass went to 280 and this one goes to 300.
					MoveTo(new Position(m_targetPosition));
					return;
				}
				else
				{
					m_targetPosition = null;
				}
			}

			if (PositionChanged != null && m_moving == false && positionChanged)
			{
				PositionChanged(this, new PositionChangeEventArgs(m_position, m_position));
			}

			if (PositionChanging != null && m_moving == true && positionChanged && m_targetPosition != null)
			{
				PositionChanging(this, new PositionChangeEventArgs(m_position, m_position));
			}
		}

		/// <summary>
		/// The XY pair gets a single value, taken from the X entry, while Z takes the Z entry; a
		/// missing value is sent as 0.
		/// </summary>
		void OnAcceleration_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			m_xyStage.MaxAcceleration = GetDoubleOr0FromNullable(m_acceleration[AxisEnum.aX]);
			m_zStage.MaxAcceleration = GetDoubleOr0FromNullable(m_acceleration[AxisEnum.aZ]);
		}

		void OnSpeed_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			m_xyStage.MaxSpeed = GetDoubleOr0FromNullable(m_speed[AxisEnum.aX]);
			m_zStage.MaxSpeed = GetDoubleOr0FromNullable(m_speed[AxisEnum.aZ]);
		}

		/// <summary>
		/// Each ReadElementContentAs call expects the next element by name, so the children must
		/// come in a fixed order: Port, ShowProtocolWindow, Axes, one Axis block per listed axis,
		/// then PowerAmplifiers, RefreshIntervalInMs and TimeOutInS. The whole element is kept in
		/// m_xml and read again through a fresh reader.
		/// </summary>
		public void ReadXml(XmlReader xmlReader)
		{
			string outerXml = xmlReader.ReadOuterXml();
			m_xml.LoadXml(outerXml);

			xmlReader = Jaltevio.System.Xml.Helper.GetXmlReader(outerXml);
			xmlReader.ReadStartElement("ProScan");

			m_port = xmlReader.ReadElementContentAsInt("Port", String.Empty);
			m_showProtocolWindow = Boolean.Parse(xmlReader.ReadElementString("ShowProtocolWindow"));
			// Axes is a pipe-separated list such as X|Y|Z. Its order fixes the order of the Axis
			// blocks and the indices of m_minimum, m_maximum and the unit slots; a name not
			// matched below leaves its array slot as 0.
			string[] axes = xmlReader.ReadElementString("Axes").Split('|');
			m_axes = 0;
			m_axesArray = new AxisEnum[axes.Length];
			for (int x = 0; x < axes.Length; x++)
			{
				if (axes[x] == "X")
				{
					m_axes |= AxisEnum.aX;
					m_axesArray[x] = AxisEnum.aX;
				}
				if (axes[x] == "Y")
				{
					m_axes |= AxisEnum.aY;
					m_axesArray[x] = AxisEnum.aY;
				}
				if (axes[x] == "Z")
				{
					m_axes |= AxisEnum.aZ;
					m_axesArray[x] = AxisEnum.aZ;
				}
				if (axes[x] == "M")
				{
					m_axes |= AxisEnum.aM;
					m_axesArray[x] = AxisEnum.aM;
					m_axisAux = m_axesArray[x];
				}
				if (axes[x] == "R")
				{
					m_axes |= AxisEnum.aR;
					m_axesArray[x] = AxisEnum.aR;
					m_axisAux = m_axesArray[x];
				}
				if (axes[x] == "TX")
				{
					m_axes |= AxisEnum.aTX;
					m_axesArray[x] = AxisEnum.aTX;
					m_axisAux = m_axesArray[x];
				}
				if (axes[x] == "TY")
				{
					m_axes |= AxisEnum.aTY;
					m_axesArray[x] = AxisEnum.aTY;
					m_axisAux = m_axesArray[x];
				}
			}

			m_pitch = new Position(m_axes);
			m_gear = new Position(m_axes);
			m_axisDirection = new Position(m_axes);
			m_switchActive = new Position(m_axes);
			m_switchPolarity = new Position(m_axes);
			m_motorCurrent = new Position(m_axes);
			m_reduction = new Position(m_axes);
			m_acceleration = new Position(m_axes);
			m_speed = new Position(m_axes);
			m_joystickDir = new Position(m_axes);
			m_calibrate = new Position(m_axes);
			m_axisSign = new Position(m_axes);
			m_position = new Position(m_axes);
			// Built only after the axis list is complete, because it maps each listed axis to its
			// slot.
			m_unitIndexer = new CUnitIndexer(m_axesArray);
			m_speedIndexer = new DoubleIndexer(m_speed);
			m_accelerationIndexer = new DoubleIndexer(m_acceleration);
			m_backlashCompensation = new Position(m_axes);

			m_timer = new global::System.Windows.Forms.Timer();
			m_timer.Tick += new EventHandler(OnTimer_Tick);

			m_minimum = new double?[axes.Length];
			m_maximum = new double?[axes.Length];
			for (int x = 0; x < axes.Length; x++)
			{
				// For Axes "X|Z" this expects an AxisX block and then an AxisZ block.
				xmlReader.ReadStartElement("Axis" + axes[x]);
				m_pitch[m_axesArray[x]] = xmlReader.ReadElementContentAsDouble("Pitch", String.Empty);
				m_gear[m_axesArray[x]] = xmlReader.ReadElementContentAsDouble("Gear", String.Empty);
				m_unitIndexer[m_axesArray[x]] = Globals.Units[xmlReader.ReadElementString("Unit")];
				m_axisDirection[m_axesArray[x]] = xmlReader.ReadElementContentAsDouble("Direction", String.Empty);
				m_switchActive[m_axesArray[x]] = xmlReader.ReadElementContentAsDouble("SwitchActive", String.Empty);
				m_switchPolarity[m_axesArray[x]] = xmlReader.ReadElementContentAsDouble("SwitchPolarity", String.Empty);
				m_motorCurrent[m_axesArray[x]] = xmlReader.ReadElementContentAsDouble("MotorCurrent", String.Empty);
				m_reduction[m_axesArray[x]] = xmlReader.ReadElementContentAsDouble("Reduction", String.Empty);
				m_acceleration[m_axesArray[x]] = xmlReader.ReadElementContentAsDouble("Acceleration", String.Empty);
				m_speed[m_axesArray[x]] = xmlReader.ReadElementContentAsDouble("Speed", String.Empty);
				m_joystickDir[m_axesArray[x]] = xmlReader.ReadElementContentAsDouble("JoyStickDir", String.Empty);
				// Calibrate is a boolean text, stored as 1 for true and 0 for false.
				m_calibrate[m_axesArray[x]] = Convert.ToDouble(Convert.ToBoolean(xmlReader.ReadElementString("Calibrate"), CultureInfo.InvariantCulture));
				m_backlashCompensation[m_axesArray[x]] = xmlReader.ReadElementContentAsDouble("BacklashCompensation", String.Empty);
				// Minimum and Maximum are optional, but when both appear they must come in this
				// order after BacklashCompensation.
				if (xmlReader.Name == "Minimum")
				{
					m_minimum[x] = xmlReader.ReadElementContentAsDouble("Minimum", String.Empty);
				}
				if (xmlReader.Name == "Maximum")
				{
					m_maximum[x] = xmlReader.ReadElementContentAsDouble("Maximum", String.Empty);
				}
				xmlReader.ReadEndElement();
			}

			m_powerAmplifiers = xmlReader.ReadElementContentAsInt("PowerAmplifiers", String.Empty);
			m_timer.Interval = xmlReader.ReadElementContentAsInt("RefreshIntervalInMs", String.Empty);
			m_timeout = xmlReader.ReadElementContentAsInt("TimeOutInS", String.Empty);

			// Until Calibrate reads the end stops, a move is bounded by the configured limits only.
			m_hardwareMinPosition = new Position(m_axes);
			m_hardwareMaxPosition = new Position(m_axes);
			for (int x = 0; x < axes.Length; x++)
			{
				// An axis without a configured limit is left unbounded on that side, so clamping
				// in SetAndCheckCoordinate never changes it there.
				m_hardwareMinPosition[m_axesArray[x]] = m_minimum[x] ?? double.MinValue;
				m_hardwareMaxPosition[m_axesArray[x]] = m_maximum[x] ?? double.MaxValue;
			}
			// User limits start from the hardware limits, held in separate Position objects.
			m_minPosition = new Position(m_hardwareMinPosition);
			m_maxPosition = new Position(m_hardwareMaxPosition);

			m_acceleration.PropertyChanged += OnAcceleration_PropertyChanged;
			m_speed.PropertyChanged += OnSpeed_PropertyChanged;

			m_controls = new DeviceControlDictionary();
			// One-push control; OnControlsPropertyChanged reacts when its State gains the one-push
			// flag.
			m_controls.Add(new DeviceControl(m_stopMoveControlName, 0.0, DeviceControlFeaturesEnum.dcfOnePushMode, DeviceControlStateEnum.dcsNone));
			m_controls.PropertyChanged += OnControlsPropertyChanged;

			xmlReader.ReadEndElement();
		}

		public void WriteXml(XmlWriter xmlWriter)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Checks the license first, then creates the four controller classes. Any failure during
		/// creation is traced with its message and replaced by one localized exception, so callers
		/// see the same error whatever the cause.
		/// </summary>
		public Stage()
		{
			CheckLicense();

			try
			{
				m_scan = new ScanClass();
				m_xyStage = new StageClass();
				m_zStage = new ZClass();
				m_encoder = new EncodersClass();
			}
			catch (Exception ex)
			{
				TraceManager.Trace(String.Format("ProScan Stage initialization failed: {0}", ex.Message), 0, "Driver");
				throw new Exception(LocalizedString("Driver.ProScan.ds.Failed to create ProScan interface classes. The hardware drivers may not have been installed properly."));
			}
		}

		public Stage(string xml) : this()
		{
			// Whitespace nodes are skipped so the element reads in ReadXml meet elements directly;
			// Read positions the reader on the first node for ReadOuterXml.
			using (XmlTextReader xmlReader = new XmlTextReader(new global::System.IO.StringReader(xml)))
			{
				xmlReader.WhitespaceHandling = WhitespaceHandling.None;
				xmlReader.Read();
				ReadXml(xmlReader);
			}
		}

		void CheckLicense()
		{
			if (_Dummy(65) == 0)
			{
				throw new Exception(LocalizedString("License failure: check that you have a valid license for the ProScan extension"));
			}
		}

		/// <summary>
		/// Stops all motion when the stop control's State changes to include the one-push flag,
		/// then clears that flag so the control can be pushed again. If clearing the flag raises
		/// another State change, the flag test fails on it and nothing more happens.
		/// </summary>
		void OnControlsPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			IDeviceControl control = (IDeviceControl) e.ForwardedArgsSender;
			IPropertyChangedEventArgs propertyChanged = e.ForwardedArgs as IPropertyChangedEventArgs;
			if (control.Name == m_stopMoveControlName &&
				propertyChanged.PropertyName == "State" &&
				control.State.HasFlag(DeviceControlStateEnum.dcsOnePush))
			{
				m_scan.InterruptAllMotion();
				control.State &= ~DeviceControlStateEnum.dcsOnePush;
			}
		}

		/// <summary>
		/// Setting true connects on the configured port and setting false disconnects; assigning
		/// the current value again does nothing.
		/// </summary>
		public bool Open
		{
			get
			{
				return m_open;
			}
			set
			{
				if (m_open != value)
				{
					// m_open is set before the controller call, so a failed disconnect still
					// leaves the stage marked closed.
					m_open = value;
					if (m_open == true)
					{
						// A failed connect leaves the stage closed, so setting Open again retries it.
						int result = m_scan.Connect(ref m_port);
						m_open = result == 0;
						CheckProScanCommand("Connection to controller", result);
					}
					else
					{
						CheckProScanCommand("Disconnect to controller", m_scan.DisConnect());
					}
				}
			}
		}

		public IDevice Device
		{
			get
			{
				return m_device;
			}
			private set
			{
				m_device = value;
			}
		}

		public event Microscopy.PositionChangeEventHandler PositionChanged;

		public event Microscopy.PositionChangeEventHandler PositionChanging;

		/// <summary>
		/// Throws through CheckOpen until the stage is opened, even though the value is known from
		/// the configuration.
		/// </summary>
		public AxisEnum Axes
		{
			get
			{
				CheckOpen();

				return m_axes;
			}
		}

		/// <summary>
		/// Requires an open stage. The joystick is switched off while directions, running currents,
		/// accelerations, speeds and joystick directions are written, and switched back on
		/// afterwards. The timer starts and m_initialized is set last, so if any write throws,
		/// CheckInitialized runs all of this again on the next guarded call.
		/// </summary>
		public void Initialize()
		{
			Trace("Entering Initialize");

			CheckOpen();

			JoystickEnabled = false;

			m_xyStage.XHostDirection = (short) GetIntOr0FromNullable(m_axisDirection[AxisEnum.aX]);
			m_xyStage.YHostDirection = (short) GetIntOr0FromNullable(m_axisDirection[AxisEnum.aY]);
			m_zStage.HostDirection = (short) GetIntOr0FromNullable(m_axisDirection[AxisEnum.aZ]);

			m_xyStage.RunningCurrent = GetDoubleOr0FromNullable(m_motorCurrent[AxisEnum.aX]);
			m_zStage.RunningCurrent = GetDoubleOr0FromNullable(m_motorCurrent[AxisEnum.aZ]);
			m_xyStage.MaxAcceleration = GetDoubleOr0FromNullable(m_acceleration[AxisEnum.aX]);
			m_zStage.MaxAcceleration = GetDoubleOr0FromNullable(m_acceleration[AxisEnum.aZ]);
			m_xyStage.MaxSpeed = GetDoubleOr0FromNullable(m_speed[AxisEnum.aX]);
			m_zStage.MaxSpeed = GetDoubleOr0FromNullable(m_speed[AxisEnum.aZ]);
			m_xyStage.XJoystickDirection = (short) GetIntOr0FromNullable(m_joystickDir[AxisEnum.aX]);
			m_xyStage.YJoystickDirection = (short) GetIntOr0FromNullable(m_joystickDir[AxisEnum.aY]);
			m_zStage.JoystickDirection = (short) GetIntOr0FromNullable(m_joystickDir[AxisEnum.aZ]);
			JoystickEnabled = true;

			m_timer.Enabled = true;
			m_initialized = true;

			Trace("Exiting Initialize");
		}

		/// <summary>
		/// Drives X and Y toward -2000000 at the current Z, makes the point reached the origin,
		/// measures the travel limits and returns to where it started. Starting at X=1500 and
		/// stopping at X=-3000 gives x = 4500, which after the origin moves is the old spot. Z is
		/// redefined as 0 where it already stood, so returning to Z=0 leaves it in place.
		/// </summary>
		public void Calibrate()
		{
			CheckInitialized();

			using (new PropertyRestore(m_timer, "Enabled", false))
			{
				using (new PropertyRestore(this, "JoystickEnabled", false))
				{
					double x = m_xyStage.XPosition;
					double y = m_xyStage.YPosition;
					double z = m_zStage.Position;
					Trace(String.Format("Current position is (X={0}, Y={1}, Z={2})", x, y, z));
					CheckProScanCommand(
						String.Format("MoveXYZtoAbsolute (X=-2000000, Y=-2000000, Z={0})", z),
						m_scan.MoveXYZtoAbsolute(-2000000.0, -2000000.0, z));
					// m_moving must be set before waiting, because WaitForMoveCompletion exits at
					// once when it is false.
					m_moving = true;
					WaitForMoveCompletion();

					x -= m_xyStage.XPosition;
					y -= m_xyStage.YPosition;
					z = 0;
					Trace("Defining current position as (0, 0, 0)");
					m_xyStage.SetPosition(0.0, 0.0);
					m_zStage.Position = 0;
					
					// GetStageLimits works in the new coordinates and moves back to the origin
					// before returning, so the final move starts from there.
					GetStageLimits();
					CheckProScanCommand(
						String.Format("MoveXYZtoAbsolute (X={0}, Y={1}, Z={2})", x, y, z),
						m_scan.MoveXYZtoAbsolute(x, y, z));
				}
			}
		}

		/// <summary>
		/// Stops polling, restores the controller defaults, waits 3 s, reconnects and runs
		/// Initialize again. Clearing m_initialized means that if reconnecting throws, the stage is
		/// not treated as ready.
		/// </summary>
		public void Reset()
		{
			m_timer.Enabled = false;
			CheckProScanCommand("LSX_SoftwareReset", m_scan.RestoreDefaults());
			global::System.Threading.Thread.Sleep(3000);
			Open = false;
			m_initialized = false;
			Open = true;

			Initialize();
		}
	
		/// <summary>
		/// Reads and writes only the XY stage's joystick flag, and any nonzero value counts as
		/// enabled.
		/// </summary>
		public bool JoystickEnabled
		{
			get
			{
				return m_xyStage.JoystickEnable != 0;
			}
			set
			{
				m_xyStage.JoystickEnable = value ? 1 : 0;
			}
		}
	
		public int AxisSign(AxisEnum axis)
		{
			CheckInitialized();

			return (int) m_axisDirection[axis];
		}

		public IReadOnlyPosition HardwareMaxPosition
		{
			get
			{
				return CheckInitialized(m_hardwareMaxPosition);
			}
		}

		public IReadOnlyPosition HardwareMinPosition
		{
			get
			{
				return CheckInitialized(m_hardwareMinPosition);
			}
		}

		/// <summary>
		/// For each configured axis among the bit values 1, 2, 4 and so on up to aM, adds delta to
		/// the last polled position, then goes through MoveTo and its clamping. Other axes keep the
		/// values the new Position starts with.
		/// </summary>
		public void Move(IReadOnlyPosition delta)
		{
			CheckInitialized();

			IPosition newPosition = new Position(Position);

			for (int j = 1; j <= (int)AxisEnum.aM; j *= 2)
			{
				AxisEnum axis = (AxisEnum) j;
				if ((int) (Axes & axis) != 0)
				{
					newPosition[axis] = m_position[axis] + delta[axis];
				}
			}
			MoveTo(newPosition);
		}

		/// <summary>
		/// Commands an absolute move to the clamped target. With jog enabled, every axis that must
		/// move to a lower value and has a nonzero backlash value is first sent that far past the
		/// target, so the final approach comes from below; for current 500, target 300 and backlash
		/// 20 the first pass goes to 280. In wait mode the second pass follows at once, otherwise
		/// OnTimer_Tick starts it.
		/// </summary>
		public void MoveTo(IReadOnlyPosition position)
		{
			CheckInitialized();

			m_targetPosition = new Position(position);
			IPosition jogOffset = new Position(m_axes);
			m_doJog = false;

			if (m_jogEnabled)
			{
				for (int j = 1; j <= (int)AxisEnum.aM; j *= 2)
				{
					AxisEnum axis = (AxisEnum)j;
					if ((int)(m_axes & axis) != 0)
					{
						if (m_position[axis].Value > m_targetPosition[axis].Value)
						{
							jogOffset[axis] = m_backlashCompensation[axis];
							if (jogOffset[axis].Value != 0)
							{
								m_doJog = true;
							}
						}
					}
				}
			}

			// Listeners see the requested target before it is clamped.
			if (PositionChanging != null)
			{
				PositionChanging(this, new PositionChangeEventArgs(m_position, m_targetPosition));
			}

			double target_x = 0;
			double target_y = 0;
			double target_z = 0;
			double target_aux = 0;

			// Each coordinate is the target minus the offset, then clamped; an axis missing from
			// the target is sent as 0.
			SetAndCheckCoordinate(ref target_x, AxisEnum.aX, m_targetPosition as IPosition, jogOffset);
			SetAndCheckCoordinate(ref target_y, AxisEnum.aY, m_targetPosition as IPosition, jogOffset);
			SetAndCheckCoordinate(ref target_z, AxisEnum.aZ, m_targetPosition as IPosition, jogOffset);
			SetAndCheckCoordinate(ref target_aux, m_axisAux, m_targetPosition as IPosition, jogOffset);

			// The offset is replaced by a new Position before the commands run, and the backlash
			// pass below recomputes its targets with it.
			jogOffset = new Position(m_axes);

			// Pausing the timer keeps its IsMoving polling and events from running during the
			// wait; the finally block turns it back on.
			if (m_waitMoveEnd)
			{
				m_timer.Enabled = false;
			}

			try
			{
				CheckProScanCommand(
					String.Format("MoveXYZtoAbsolute (X={0}, Y={1}, Z={2})", target_x, target_y, target_z),
					m_scan.MoveXYZtoAbsolute(target_x, target_y, target_z));

				//Remove Aux axes because it cannot move
				CheckProScanCommand(
					String.Format("MoveToAbsolute (Z={0})", target_z),
					m_zStage.MoveToAbsolute(target_z));

				// Set only after both commands succeed; WaitForMoveCompletion polls only while it
				// is true.
				m_moving = true;
				if (m_waitMoveEnd)
				{
					// The wait runs on a background thread, but Join blocks the caller until it
					// ends, so MoveTo still returns only after motion stops or the timeout passes.
					Thread moveThread = new Thread(new ThreadStart(WaitForMoveCompletion));
					moveThread.Name = "Move";
					moveThread.IsBackground = true;
					moveThread.Start();

					moveThread.Join();

					if (m_doJog)
					{
						SetAndCheckCoordinate(ref target_x, AxisEnum.aX, m_targetPosition as IPosition, jogOffset);
						SetAndCheckCoordinate(ref target_y, AxisEnum.aY, m_targetPosition as IPosition, jogOffset);
						target_z = m_targetPosition[AxisEnum.aZ].Value - jogOffset[AxisEnum.aZ].Value;
						SetAndCheckCoordinate(ref target_aux, m_axisAux, m_targetPosition as IPosition, jogOffset);

						CheckProScanCommand(
							String.Format("MoveXYZtoAbsolute (X={0}, Y={1}, Z={2})", target_x, target_y, target_z),
							m_scan.MoveXYZtoAbsolute(target_x, target_y, target_z));

						//Remove Aux axes because it cannot move
						CheckProScanCommand(
							String.Format("MoveToAbsolute (Z={0})", target_z),
							m_zStage.MoveToAbsolute(target_z));

						m_moving = true;

						moveThread = new Thread(new ThreadStart(WaitForMoveCompletion));
						moveThread.Name = "Move";
						moveThread.IsBackground = true;
						moveThread.Start();

						moveThread.Join();
					}

					// After the final wait the position is read once and PositionChanged reports
					// it. The target is then cleared so later timer ticks raise no
					// PositionChanging.
					m_doJog = false;

					UpdatePosition();
					if (PositionChanged != null)
					{
						PositionChanged(this, new PositionChangeEventArgs(m_position, m_position));
					}

					m_targetPosition = null;
				}
			}
			finally
			{
				// Polling paused for the wait resumes even when a command of the move fails.
				if (m_waitMoveEnd)
				{
					m_timer.Enabled = true;
				}
			}
		}

		public IReadOnlyPosition Position
		{
			get
			{
				return CheckInitialized(m_position);
			}
		}

		public IIndexer<IUnit, AxisEnum> Unit
		{
			get
			{
				return CheckInitialized(m_unitIndexer);
			}
		}

		/// <summary>
		/// Reports axis locking and user limits, which LockedAxes and MinPosition/MaxPosition
		/// serve.
		/// </summary>
		public ExtendedStageFeatureEnum ExtendedFeatures
		{
			get
			{
				return ExtendedStageFeatureEnum.esfLockAxes | ExtendedStageFeatureEnum.esfUserLimits;
			}
		}

		public IPosition MinPosition
		{
			get
			{
				return CheckInitialized(m_minPosition);
			}
		}
		
		public IPosition MaxPosition
		{
			get
			{
				return CheckInitialized(m_maxPosition);
			}
		}

		public IIndexer<double, AxisEnum> Speed
		{
			get
			{
				return CheckInitialized(m_speedIndexer);
			}
		}

		public IIndexer<double, AxisEnum> Acceleration
		{
			get
			{
				return CheckInitialized(m_accelerationIndexer);
			}
		}

		/// <summary>
		/// Turns on the backlash pass in MoveTo; the setter requires initialization and hands the
		/// field name to the change-notification helper.
		/// </summary>
		public bool JogEnabled
		{
			get
			{
				return m_jogEnabled;
			}
			set
			{
				CheckInitialized();

				PropertyChangeEventsHelper.Assign(this, "JogEnabled", "m_jogEnabled", value, m_propertyChanging, m_propertyChanged);
			}
		}

		/// <summary>
		/// An axis counts as locked when it is configured and its encoder enable reads 0, so
		/// unconfigured axes never appear in the result.
		/// </summary>
		public AxisEnum LockedAxes
		{
			get
			{
				CheckInitialized();

				AxisEnum result = 0;
				if (m_axes.HasFlag(AxisEnum.aX) && m_encoder.XEnable == 0)
				{
					result |= AxisEnum.aX;
				}
				if (m_axes.HasFlag(AxisEnum.aY) && m_encoder.YEnable == 0)
				{
					result |= AxisEnum.aY;
				}
				if (m_axes.HasFlag(AxisEnum.aZ) && m_encoder.ZEnable == 0)
				{
					result |= AxisEnum.aZ;
				}
				return result;
			}
			set
			{
				CheckInitialized();

				// The helper is given the method name SetLockedAxes rather than a field name, so
				// the value reaches the encoders through it.
				PropertyChangeEventsHelper.Assign(this, "LockedAxes", "SetLockedAxes", value, m_propertyChanging, m_propertyChanged);
			}
		}

		/// <summary>
		/// Enables the encoder (1) for each configured axis not in value and disables it (0)
		/// otherwise. Configured X|Y|Z with value Y gives X=1, Y=0 and Z=1; unconfigured axes are
		/// also written 0.
		/// </summary>
		void SetLockedAxes(AxisEnum value)
		{
			m_encoder.XEnable = (((int) m_axes & (int) AxisEnum.aX) != 0 && ((int) value & (int) AxisEnum.aX) == 0) ? 1 : 0;
			m_encoder.YEnable = (((int) m_axes & (int) AxisEnum.aY) != 0 && ((int) value & (int) AxisEnum.aY) == 0) ? 1 : 0;
			m_encoder.ZEnable = (((int) m_axes & (int) AxisEnum.aZ) != 0 && ((int) value & (int) AxisEnum.aZ) == 0) ? 1 : 0;
		}

		public IPosition Accuracy
		{
			get
			{
				throw new Exception("This feature is not available");

			}
		}

		public bool WaitMoveEnd
		{
			get
			{
				return m_waitMoveEnd;
			}
			set
			{
				// Unlike JogEnabled, this setter does not require initialization.
				PropertyChangeEventsHelper.Assign(this, "WaitMoveEnd", "m_waitMoveEnd", value, m_propertyChanging, m_propertyChanged);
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
		/// Lazy initialization: the first guarded member to be used triggers Initialize, which
		/// throws through CheckOpen if the stage is not open.
		/// </summary>
		void CheckInitialized()
		{
			if (m_initialized == false)
			{
				Initialize();
			}
		}

		/// <summary>
		/// Returns its argument after the check, so a getter can guard and return in one
		/// expression.
		/// </summary>
		T CheckInitialized<T>(T returnValue)
		{
			CheckInitialized();

			return returnValue;
		}

		/// <summary>
		/// Clamps to the user limits first and then to the hardware limits, so hardware wins when
		/// they disagree. With target 1000, offset 0, user max 800 and hardware max 900 the result
		/// is 800; with user max 950 it is 900.
		/// </summary>
		void SetAndCheckCoordinate(ref double coord, AxisEnum axis, IPosition targetPosition, IPosition jogOffset)
		{
			coord = 0;

			if (targetPosition[axis] != null)
			{
				coord = (double)targetPosition[axis] - (double)jogOffset[axis];

				if (coord < m_minPosition[axis])
				{
					coord = (double)m_minPosition[axis];
				}

				if (coord > m_maxPosition[axis])
				{
					coord = (double)m_maxPosition[axis];
				}

				if (coord < m_hardwareMinPosition[axis])
				{
					coord = (double)m_hardwareMinPosition[axis];
				}

				if (coord > m_hardwareMaxPosition[axis])
				{
					coord = (double)m_hardwareMaxPosition[axis];
				}
			}
		}

		/// <summary>
		/// Polls IsMoving every 30 ms until it reports 0 or m_timeout seconds pass. A timeout is
		/// reported as a serious warning rather than thrown, so the caller carries on; a nonzero
		/// IsMoving result throws through CheckProScanCommand.
		/// </summary>
		void WaitForMoveCompletion()
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();
			while (m_moving && sw.Elapsed.TotalSeconds < m_timeout)
			{
				Thread.Sleep(30);

				int result = 0;
				CheckProScanCommand("IsMoving", m_scan.IsMoving(ref result));
				m_moving = (result != 0);
			}

			if (sw.Elapsed.TotalSeconds > m_timeout)
			{
				Library.ErrorManager.Warn(new Exception(LocalizedString("Timeout expired in MoveTo")), WarningLevelEnum.wlSerious);
			}
		}

		/// <summary>
		/// Reads X, Y and Z from the controller and copies into m_position each value that differs
		/// for a configured axis, returning whether any did. The timer uses this flag to decide
		/// whether to raise an event.
		/// </summary>
		bool UpdatePosition()
		{
			double x, y, z;
			double aux = 0;
			bool stageMoved = false;

			x = m_xyStage.XPosition;
			y = m_xyStage.YPosition;
			z = m_zStage.Position;

			if ((m_axes & AxisEnum.aX) != 0 && m_position.X.Value != x)
			{
				stageMoved = true;
				m_position.X = x;
			}

			if ((m_axes & AxisEnum.aY) != 0 && m_position.Y.Value != y)
			{
				stageMoved = true;
				m_position.Y = y;
			}

			if ((m_axes & AxisEnum.aZ) != 0 && m_position.Z.Value != z)
			{
				stageMoved = true;
				m_position.Z = z;
			}

			if ((m_axes & m_axisAux) != 0 && m_position[m_axisAux] != aux)
			{
				stageMoved = true;
				m_position[m_axisAux] = aux;
			}

			return stageMoved;
		}

		/// <summary>
		/// Measures travel by driving X and Y to -2000000 and then to +2000000 at the current Z,
		/// recording where the stage ends up as both hardware and user limits, then returns to the
		/// start. Configured Minimum and Maximum values then replace the measured ones for their
		/// axes. Finally the Z hardware limits are widened to the full double range, so only user
		/// limits bound Z.
		/// </summary>
		void GetStageLimits()
		{
			Trace("Entering GetStageLimits");

			CheckOpen();

			double x = m_xyStage.XPosition;
			double y = m_xyStage.YPosition;
			double z = m_zStage.Position;

			// New Position objects are made on each run, so handlers from an earlier run stay on
			// the discarded ones.
			m_hardwareMinPosition = new Position(m_axes);
			m_hardwareMaxPosition = new Position(m_axes);
			m_minPosition = new Position(m_axes);
			m_maxPosition = new Position(m_axes);

			CheckProScanCommand(
				String.Format("MoveXYZtoAbsolute (X=-2000000, Y=-2000000, Z={0})", z),
				m_scan.MoveXYZtoAbsolute(-2000000.0, -2000000.0, z)
				);
			m_moving = true;
			WaitForMoveCompletion();

			m_minPosition.X = m_hardwareMinPosition.X = m_xyStage.XPosition;
			m_minPosition.Y = m_hardwareMinPosition.Y = m_xyStage.YPosition;
			m_minPosition.Z = m_hardwareMinPosition.Z = m_zStage.Position;

			CheckProScanCommand(
				String.Format("MoveXYZtoAbsolute (X=2000000, Y=2000000, Z={0})", z),
				m_scan.MoveXYZtoAbsolute(2000000.0, 2000000.0, z)
				);
			m_moving = true;
			WaitForMoveCompletion();

			m_maxPosition.X = m_hardwareMaxPosition.X = m_xyStage.XPosition;
			m_maxPosition.Y = m_hardwareMaxPosition.Y = m_xyStage.YPosition;
			m_maxPosition.Z = m_hardwareMaxPosition.Z = m_zStage.Position;
			CheckProScanCommand(
				String.Format("MoveXYZtoAbsolute (X={0}, Y={1}, Z={2})", x, y, z),
				m_scan.MoveXYZtoAbsolute(x, y, z)
				);

			// Subscribed after the measured values are in. In the writes below, the hardware limit
			// is assigned first because chained assignment runs right to left, so the user limit
			// equals it and is not clamped.
			m_minPosition.PropertyChanged += OnMinPositionPropertyChanged;
			m_maxPosition.PropertyChanged += OnMaxPositionPropertyChanged;

			// Read user minimum and maximum 
			for (int i = 0; i < m_axesArray.Length; i++)
			{
				if (m_minimum[i] != null)
				{
					m_minPosition[m_axesArray[i]] = m_hardwareMinPosition[m_axesArray[i]] = (double) m_minimum[i];
				}
				if (m_maximum[i] != null)
				{
					m_maxPosition[m_axesArray[i]] = m_hardwareMaxPosition[m_axesArray[i]] = (double) m_maximum[i];
				}
			}
			// Hardware Position does not contain Z limits
			m_hardwareMinPosition.Z = double.MinValue;
			m_hardwareMaxPosition.Z = double.MaxValue;

			Trace("Exiting GetStageLimits");
		}

		/// <summary>
		/// Keeps each user minimum at or above its hardware minimum by writing the hardware value
		/// back when a lower one is set; a user X minimum of -500 against a hardware -400 becomes
		/// -400. Axes changes are ignored, and any other property name is treated as the auxiliary
		/// axis.
		/// </summary>
		void OnMinPositionPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "X":
					if (m_minPosition.X < m_hardwareMinPosition.X)
					{
						m_minPosition.X = m_hardwareMinPosition.X;
					}
					break;
				case "Y":
					if (m_minPosition.Y < m_hardwareMinPosition.Y)
					{
						m_minPosition.Y = m_hardwareMinPosition.Y;
					}
					break;
				case "Z":
					if (m_minPosition.Z < m_hardwareMinPosition.Z)
					{
						m_minPosition.Z = m_hardwareMinPosition.Z;
					}
					break;
				case "Axes":
					break;
				default:
					if (m_minPosition[m_axisAux] < m_hardwareMinPosition[m_axisAux])
					{
						m_minPosition[m_axisAux] = m_hardwareMinPosition[m_axisAux];
					}
					break;
			}
		}

		/// <summary>
		/// Mirror of the minimum handler: a user maximum above its hardware maximum is pulled back
		/// down, so 950 against a hardware 900 becomes 900.
		/// </summary>
		void OnMaxPositionPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "X":
					if (m_maxPosition.X > m_hardwareMaxPosition.X)
					{
						m_maxPosition.X = m_hardwareMaxPosition.X;
					}
					break;
				case "Y":
					if (m_maxPosition.Y > m_hardwareMaxPosition.Y)
					{
						m_maxPosition.Y = m_hardwareMaxPosition.Y;
					}
					break;
				case "Z":
					if (m_maxPosition.Z > m_hardwareMaxPosition.Z)
					{
						m_maxPosition.Z = m_hardwareMaxPosition.Z;
					}
					break;
				case "Axes":
					break;
				default:
					if (m_maxPosition[m_axisAux] > m_hardwareMaxPosition[m_axisAux])
					{
						m_maxPosition[m_axisAux] = m_hardwareMaxPosition[m_axisAux];
					}
					break;
			}
		}

		void CheckOpen()
		{
			if (Open == false)
			{
				throw new Exception(LocalizedString("ProScan device has not been opened"));
			}
		}

		/// <summary>
		/// Builds a string from the bytes up to the first zero or the array's end, one char per
		/// byte, so 'a', 'b', 0 gives "ab". An empty array throws on the first read.
		/// </summary>
		string ConvertBytesToString(byte[] input)
		{
			int count = 0;

			string finalString = "";

			while (input[count] != 0x00)
			{
				//3 Convert each array element into its character equivalent and append to existing string:
				finalString += Convert.ToChar(input[count]);
				count++;
				//Increment loop counter
				//4 If last element, bail out of While loop
				if (count > input.GetUpperBound(0))
				{
					break;
					//Break out of While loop
				}
			}
			return (finalString);
			//5 Now return the cleaned string from the Function
		}

		/// <summary>
		/// Makes a zero-terminated byte array one longer than the string, so "ab" gives 0x61, 0x62,
		/// 0x00. Convert.ToByte throws for a character above 255.
		/// </summary>
		byte[] ConvertStringToBytes(string input)
		{
			int count = 0;

			byte[] outputBytes = new byte[input.Length + 1];

			for (; count < input.Length; count++)
			{
				outputBytes[count] = Convert.ToByte(input.Substring(count, 1).ToCharArray()[0]);
			}
			outputBytes[count] = 0x00;

			return (outputBytes);
		}

		/// <summary>
		/// Every controller call goes through here. A nonzero result is traced and thrown as an
		/// exception naming the command and the code, and success is traced only on request.
		/// </summary>
		void CheckProScanCommand(string command, int result, bool traceSuccess = false)
		{
			if (result != 0)
			{
				Trace(String.Format("{0} failed, error = {1}", command, result));
				throw new Exception(String.Format(LocalizedString("ds.ProScan device: " + command + " Error: {0}"), result));
			}

			if (traceSuccess == true)
			{
				Trace(String.Format("{0} succeeded", command));
			}
		}

		/// <summary>
		/// Maps a unit to its index in m_proScanUnits, so "mm" gives 2; a null or unlisted unit
		/// gives 0, the first entry.
		/// </summary>
		int GetProScanUnit(IUnit unit)
		{
			if (unit == null)
			{
				return 0;
			}

			int index = m_proScanUnits.IndexOf(unit.Symbol);

			if (index < 0)
			{
				index = 0;
			}

			return index;
		}

		double GetDoubleOr0FromNullable(double? val)
		{
			return val == null ? 0 : (double)val;
		}

		int GetIntOr0FromNullable(double? val)
		{
			// The cast truncates toward zero, so -1.7 gives -1; this feeds the short direction
			// settings.
			return val == null ? 0 : (int)(double)val;
		}

		/// <summary>
		/// Packs axes into bits 1, 2, 4 and 8 for X, Y, Z and the auxiliary axis, so X|Z gives 5.
		/// </summary>
		int GetAxesBitArray(AxisEnum axes)
		{
			int result =	((axes & AxisEnum.aX) != 0 ? 1 : 0) +
							((axes & AxisEnum.aY) != 0 ? 2 : 0) +
							((axes & AxisEnum.aZ) != 0 ? 4 : 0) +
							((axes & m_axisAux) != 0 ? 8 : 0);

			return result;
		}

		void Trace(string text)
		{
			TraceManager.Trace(text, 0, "ProScan");
		}

		/// <summary>
		/// Stores one unit per listed axis and uses a Position to hold each axis's slot number as a
		/// double. For axes [X, Z], X maps to slot 0 and Z to slot 1; reading Y returns null and
		/// writing Y throws.
		/// </summary>
		internal class CUnitIndexer : IIndexer<IUnit, AxisEnum>
		{
			IPosition m_index;
			IUnit[] m_units;

			public IUnit this[AxisEnum index]
			{
				get
				{
					if ((this.m_index.Axes & index) == 0)
					{
						return null;
					}

					return m_units[(int)this.m_index[index]];
				}
				set
				{
					if ((this.m_index.Axes & index) == 0)
					{
						throw new Exception(Jaltevio.Library.LocalizedString("CUnitIndexer: axis is not present."));
					}

					m_units[(int)this.m_index[index]] = value;
				}
			}

			internal CUnitIndexer(AxisEnum[] axis)
			{
				AxisEnum ae = 0;
				for (int i = 0; i < axis.Length; i++)
				{
					ae |= axis[i];
				}
				m_index = new Position(ae);
				for (int i = 0; i < axis.Length; i++)
				{
					m_index[axis[i]] = (double)i;
				}
				m_units = new IUnit[axis.Length];
			}

		}

		/// <summary>
		/// Reads and writes the wrapped Position directly, so a write through Speed or Acceleration
		/// reaches m_speed or m_acceleration and the handlers subscribed to their changes.
		/// </summary>
		internal class DoubleIndexer : IIndexer<double, AxisEnum>
		{
			IPosition m_position;

			public double this[AxisEnum axis]
			{
				get
				{
					return (double)m_position[axis];
				}

				set
				{
					m_position[axis] = value;
				}
			}

			public DoubleIndexer(IPosition position)
			{
				m_position = position;
			}
		}
	}
}
