using System;
using Exception = global::System.Exception;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using Jaltevio.Measurements;
using Globals = Jaltevio.Measurements.Globals;
using Jaltevio.System;
using Timer = System.Windows.Forms.Timer;
using Jaltevio.System.Xml;
using Jaltevio.Microscopy;
using Jaltevio.Interop;

namespace Jaltevio.Microscopy.Marzhauser.Tango
{
    /// <summary>
    /// Provides basic operations such as moving a device to a specified position.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class provides basic control of an Tango device.
    /// A Tango device is an XY manipulator, with the optional addition of a Z axis (C-Scan)
    /// and an M axis (e.g. a revolver on an inverted system).
    /// Therefore, this is a 1, 2 or 3 dimensional device, depending on the hardware.
    /// </para> 
    /// </remarks>
    public partial class Stage : IStageEx, IStage, IDeviceFacet, IProxyContainer, IPropertyChangeEvents, Jaltevio.System.Serialization.Xml.ISerializable
    {
        #region Private Members

        /// <summary>
        /// Link Stage Identifier (LSID), used for communication with Tango stage.
        /// </summary>
        private int m_LSID = -1;

        /// <summary>
        /// Port on which the Tango is connected.
        /// </summary>
        private string m_portName = "COM1";

        /// <summary>
        /// Boaudrate of communication with the Tango.
        /// </summary>
        private int m_baudRate = 115200;
	
	    /// <summary>
	    /// Shows the protocol window?
	    /// </summary>
	    private bool m_showProtocolWindow;
	
	    /// <summary>
	    /// Active axes.
	    /// </summary>
	    private AxisEnum m_axes;
	
	    /// <summary>
	    /// Auxiliary axis (1 of M, R, TX or TY).
	    /// </summary>
	    private AxisEnum m_axisAux;
	
	    /// <summary>
	    /// Time out (in sec)
	    /// </summary>
	    private int m_timeout = 60;
	
	    /// <summary>
	    /// XML representation of the object.
	    /// </summary>
	    private XmlDocument m_xml = new XmlDocument();

        /// <summary>
        /// Name of the DeviceControl that will stop the Move when the Features property is set to Stop.
        /// </summary>
        private LIString m_stopMoveControlName = new LIString("DeviceControl.Tango.StopMove");

        /// <summary>
        /// Name of the DeviceControl that will delay the PositionChanged event.
        /// </summary>
        private LIString m_positionChangedDelayControlName = new LIString("Microscope.PositionChangedDelay");

        /// <summary>
        /// Possible units for Tango.
        /// </summary>
        static private List<string> m_tangoUnits = new List<string>(new string[]{"µSteps","µm","mm","degree","rev","cm","m","in","mil"});     

        /// <summary>
        /// Pitch coordinate
        /// </summary>
        private IPosition m_pitch;

	    /// <summary>
	    /// Gear representation
	    /// </summary>
	    private IPosition m_gear;

	    /// <summary>
	    /// Axis direction
	    /// </summary>
	    private IPosition m_axisDirection;

	    /// <summary>
	    /// Switches.
	    /// </summary>
	    private IPosition m_switchActive;

	    /// <summary>
	    /// Switch polarity state.
	    /// </summary>
	    private IPosition m_switchPolarity;

	    /// <summary>
	    /// Microsteps currents.
	    /// </summary>
	    private IPosition m_motorCurrent;

	    /// <summary>
	    /// Reduction rate.
	    /// </summary>
	    private IPosition m_reduction;

	    /// <summary>
	    /// Power amplifiers.
	    /// </summary>
	    private int m_powerAmplifiers;

	    /// <summary>
	    /// Acceleration
	    /// </summary>
	    private IPosition m_acceleration;
        DoubleIndexer m_accelerationIndexer;

	    /// <summary>
	    /// Speed
	    /// </summary>
	    private IPosition m_speed;
	    DoubleIndexer m_speedIndexer;

	    /// <summary>
	    /// Joystick direction
	    /// </summary>
	    private IPosition m_joystickDir;

	    /// <summary>
	    /// Calibration flags.
	    /// </summary>
	    private IPosition m_calibrate;

	    /// <summary>
	    /// Axis sign
	    /// </summary>
	    private IPosition m_axisSign;

        /// <summary>
        /// Timer for Position update
        /// </summary>
        private global::System.Windows.Forms.Timer m_timer;

        /// <summary>
        /// Units
        /// </summary>
        private CUnitIndexer m_unitIndexer;

        /// <summary>
        /// Internal state of the Open property
        /// </summary>
        private bool m_open = false;

        /// <summary>
        /// Backing field for the Controls property.
        /// </summary>
        private DeviceControlDictionary m_controls;

        /// <summary>
        /// Will contain the Minimum values available for the device.
        /// </summary>
        private IPosition m_hardwareMinPosition;

        /// <summary>
        /// Will contain the Maximum values available for the device.
        /// </summary>
        private IPosition m_hardwareMaxPosition;

        /// <summary>
        /// Will contain the minimum values available for the <see cref="Position">Position</see> property.
        /// </summary>
        private IPosition m_minPosition;

        /// <summary>
        /// Will contain the maximum values available for the <see cref="Position">Position</see> property.
        /// </summary>
        private IPosition m_maxPosition;

        /// <summary>
        /// Will contains the current position of the hardware and/or the target position during move operations.
        /// </summary>
        private IPosition m_position;

        /// <summary>
        /// Backing field for the WaitMoveEnd property.
        /// </summary>
        bool m_waitMoveEnd;

        /// <summary>
        /// Indicates whether the hardware is in move or not
        /// </summary>
        bool m_moving = false;

        /// <summary>
        /// Backing field for the Jog property.
        /// </summary>
        bool m_jogEnabled;

        /// <summary>
        /// Backing field for the BacklashCompensation property.
        /// </summary>
        IPosition m_backlashCompensation;

        /// <summary>
        /// Backing field for the Jogging operation.
        /// When true, go a bit further on each axis, and then do the final positionning.
        /// </summary>
        bool m_doJog = false;

        /// <summary>
        /// Will contain the target position during a move, null otherwise.
        /// </summary>
        IReadOnlyPosition m_targetPosition;

        /// <summary>
        /// Axes array allows to avoid multiple enumeration of the enumeration structure:
        /// </summary>
        AxisEnum[] m_axesArray;

        /// <summary>
        /// Axes minimum array reading from XML.
        /// </summary>
        double?[] m_minimum;

        /// <summary>
        /// Axes maximum array reading from XML.
        /// </summary>
        double?[] m_maximum;

        /// <summary>
        /// Indicates whether the component has been initialized or not.
        /// </summary>
        bool m_initialized;

        WeakMulticastDelegate m_propertyChanging;
        WeakMulticastDelegate m_propertyChanged;

        IDevice m_device;

        /// <summary>
        /// Proxy handle implementation.
        /// </summary>
        private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
        #endregion

        /// <summary>
        /// The construction and every Tango operation depend on this export; a zero result from the
        /// check stops the constructor.
        /// </summary>
        [DllImport("Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _Dummy(int i);

        /// <summary>
        /// Returns a safe handle corresponding to the proxy value of the current instance.
        /// </summary>
        public SafeProxyHandle ProxyHandle
        {
            get
            {
                return this.m_proxyHandle;
            }
        }

        /// <see cref="Jaltevio.System.IPropertyChangeEvents.PropertyChanging" />
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }

        /// <see cref="Jaltevio.System.IPropertyChangeEvents.PropertyChanged" />
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                    m_propertyChanged.Remove(value);
            }
        }

        #region Public Members
        /// <summary>    
        /// Initializes a new instance of the <see cref="Stage"/> class.
        /// </summary>
        public Stage()
        {
            // The license check runs before anything else, so a failing check leaves no half-built
            // instance; this constructor reads no XML, so axes, positions and the timer stay unset
            // until ReadXml is called.
            CheckLicense();
            TangoAPI.InitializeTranslations();
        }
	
	    /// <summary>
	    /// Initializes a new instance of the <see cref="Stage"/> class.
	    /// </summary>
	    /// <param name="xml">An XML source.</param>
	    public Stage(string xml)
	    {
            CheckLicense();
            TangoAPI.InitializeTranslations();
		    // The XML resolver is cleared so the settings text cannot pull in external entities or
		    // DTDs while it is parsed.
		    using (XmlTextReader r = new XmlTextReader(new StringReader(xml)))
		    {
			    r.WhitespaceHandling = WhitespaceHandling.None;
			    r.XmlResolver = null;
			    // Read then MoveToContent positions the reader on the root element, which ReadXml
			    // expects to be "Tango".
			    r.Read();
			    r.MoveToContent();
			    this.ReadXml(r);
		    }
	    }

        private void CheckLicense()
        {
            // A zero return from the native check is treated as a missing license and stops
            // construction with an exception.
            if (_Dummy(0x40) == 0) 
            {
                throw new Exception(Library.LocalizedString("License failure: check that you have a valid license for the Tango extension"));
            }
        }

        /// <summary>
        /// Callback invoked each time the Controls property values change.
        /// </summary>
        void OnControlsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Only forwarded changes are handled; the sender is cast directly, so any other
            // control type raising here throws.
            IDeviceControl sender2 = (IDeviceControl)e.ForwardedArgsSender;
            IPropertyChangedEventArgs args2 = e.ForwardedArgs as IPropertyChangedEventArgs;
            // Only the stop control reacts; changes to the delay control are read later, when a
            // blocking move finishes.
            if (sender2.Name == m_stopMoveControlName)
            {
                if (args2.PropertyName == "State")
                {
                    if ((sender2.State & DeviceControlStateEnum.dcsOn) == DeviceControlStateEnum.dcsOn)
                    {
                        // The stop command is sent before the control is unchecked, so unchecking
                        // it here raises another State change; that change finds the flag clear
                        // and does nothing.
                        TangoAPI.LSX_StopAxes(m_LSID);
                        sender2.State &= ~DeviceControlStateEnum.dcsOn; //Uncheck the control
                    }
                }
            }
        }

        /// <summary>
        /// This static constructor registers the units used by Tango devices.
        /// </summary>
        static Stage()
        {
            // Add the microsteps unit to global dictionary
            IUnit MicrostepUnit = new Unit("µSteps", new LIString("Unit.microsteps"));
            // Units are registered once per process, before any instance, so XML unit symbols such
            // as "µSteps" or "mil" resolve through Globals.Units in ReadXml.
            Globals.Units.Add(MicrostepUnit);
            IUnit DegreeUnit = new Unit("degree", new LIString("Unit.degree"));
            Globals.Units.Add(DegreeUnit);
            IUnit RevolutionsUnit = new Unit("rev", new LIString("Unit.revolutions"));
            Globals.Units.Add(RevolutionsUnit);
            // Add mils (milli-inch) to global dictionnary.
            IUnit MilsUnit = new Unit("mil", new LIString("Unit.mil"));
            // One mil is a thousandth of an inch: 25.4 mm / 1000 = 25.4E-6 m, expressed as a
            // multiple of the metre.
            MilsUnit.Multiplier = 25.4E-6;
            MilsUnit.Factors.Add(Globals.Units["m"]);
            Globals.Units.Add(MilsUnit);
        }

        /// <summary>
        /// Destructor - Release resources
        /// </summary>
        ~Stage()
        {
            // The finalizer runs on the finalizer thread; it stops polling and then closes the
            // link, which can throw if disconnecting fails.
            if (m_timer != null)
                m_timer.Enabled = false;
            Open = false;
        }

        /// <summary>
        /// Handle tick event for position update.
        /// </summary>
        /// <param name="sender">Source of the Event.</param>
        /// <param name="e">System.EventArgs object containing the event data.</param>
        private void OnTimer_Tick(object sender, EventArgs e)
        {
            // Ticks that arrive before Initialize, or after the link is closed, are ignored so no
            // command goes to a missing LSID.
            if (!Open || !m_initialized)
                return;

            // The position is read before the status, so the event raised below reports the
            // coordinates from this same tick.
            bool PositionHasChanged = UpdatePosition();

            byte[] sstatus = new byte[64];
            // The status string holds one character per axis; an "m" (case ignored) means at least
            // one axis is still moving.
            CheckTangoCommand("LSX_GetStatusAxis failed.", TangoAPI.LSX_GetStatusAxis(m_LSID, sstatus, 64));

            //Check if the Move is ended
            if (!ConvertBytesToString(sstatus).ToLower().Contains("m"))
            {
                // This is how a non-blocking move ends: the timer, not a waiting thread, notices
                // that all axes have stopped.
                this.m_moving = false;
                
                // Do Jog, then perform the motion to the destination point.
                if (m_doJog)
                {
                    // After the overshoot leg of a backlash move the final leg is started; MoveTo
                    // clears m_doJog only when that leg needs no overshoot, and the return skips
                    // the event for this tick.
                    MoveTo(new Position(m_targetPosition));
                    return;
                }
                else
                {
                    // A null target is the marker that no move is running; PositionChanging below
                    // checks it.
                    m_targetPosition = null; //Indicate that move as finished:
                }
            }

            //Check if PositionChanged event needs to be triggered
            if (!m_moving && PositionChanged != null && PositionHasChanged)
            {
                // Old and new are both the current position, because the move is already over when
                // this is raised.
                PositionChanged(this, new PositionChangeEventArgs(m_position, m_position));
            }

            //Check if PositionChanging event needs to be triggered
            if (m_moving && PositionChanging != null && PositionHasChanged && m_targetPosition != null)
            {
                // While moving, each polled change is reported as an intermediate step with the
                // same object as old and new.
                PositionChanging(this, new PositionChangeEventArgs(m_position, m_position));
            }
        }

        //Inform the hardware that an acceleration as changed
        private void OnAcceleration_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            // A change to any axis resends all four accelerations; axes without a value are sent
            // as 0.
            CheckTangoCommand("LSX_SetAccel failed.", TangoAPI.LSX_SetAccel(m_LSID,
                GetDoubleOr0FromNullable(m_acceleration[AxisEnum.aX]),
                GetDoubleOr0FromNullable(m_acceleration[AxisEnum.aY]),
                GetDoubleOr0FromNullable(m_acceleration[AxisEnum.aZ]),
                GetDoubleOr0FromNullable(m_acceleration[m_axisAux])));
        }

        //Inform the hardware that a speedchange has occured
        private void OnSpeed_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            // As with acceleration, one axis change resends all four speeds, with unset axes as 0.
            CheckTangoCommand("LSX_SetVel failed.", TangoAPI.LSX_SetVel(m_LSID,
                GetDoubleOr0FromNullable(m_speed[AxisEnum.aX]),
                GetDoubleOr0FromNullable(m_speed[AxisEnum.aY]),
                GetDoubleOr0FromNullable(m_speed[AxisEnum.aZ]),
                GetDoubleOr0FromNullable(m_speed[m_axisAux])));
        }

        private void SetLockedAxes(AxisEnum value)
        {
            // The hardware mask is the inverse of the locked set: bit 1=X, 2=Y, 4=Z, 8=auxiliary,
            // set when the axis stays active. Example: axes X|Y|Z, lock Z gives 1+2=3.
            int LockedAxes = 0;
            if ((m_axes & AxisEnum.aX) != 0 && ((value & AxisEnum.aX) == 0))
                LockedAxes += 1;
            if ((m_axes & AxisEnum.aY) != 0 && ((value & AxisEnum.aY) == 0))
                LockedAxes += 2;
            if ((m_axes & AxisEnum.aZ) != 0 && ((value & AxisEnum.aZ) == 0))
                LockedAxes += 4;
            if ((m_axes & m_axisAux) != 0 && ((value & m_axisAux) == 0))
                LockedAxes += 8;

            CheckTangoCommand("LSX_SetActiveAxes Failed", TangoAPI.LSX_SetActiveAxes(m_LSID, LockedAxes));
        }

        /// <summary>
        /// Checks that the current device has been initialized.
        /// </summary>
        private void CheckInitialized()
        {
            // Lazy initialization: the first use of any checked member sends the full
            // configuration, and throws if the link is not open.
            if (m_initialized) return;
            this.Initialize();
        }

        /// <summary>
        /// Returns the specified value but only if the device has been initialized.
        /// </summary>
        /// <typeparam name="T">Type of the return value.</typeparam>
        private T CheckInitialized<T>(T returnValue)
        {
            CheckInitialized();
            return returnValue;
        }

        /// <summary>
        /// Set the value of a coordinate according to device settings.
        /// </summary>
        /// <param name="coord">Coordinate to be set.</param>
        /// <param name="axis">Axis owning the coordinate.</param>
        /// <param name="targetPosition">new target position.</param>
        /// <param name="jogOffset">Position offset for jog.</param>
        private void SetAndCheckCoordinate(ref double coord, AxisEnum axis, IPosition targetPosition, IPosition jogOffset)
        {
            // Absent axes are sent as 0, because the move command always takes four coordinates.
            coord = 0;
            if (targetPosition[axis] != null)
            {
                // The jog offset is subtracted, so a 5 µm compensation on a target of 100 first
                // sends 95, overshooting past the target on the negative side.
                coord = targetPosition[axis].Value - jogOffset[axis].Value;
                // User limits are applied first and hardware limits after, so the hardware range
                // wins when the two disagree; a null limit is skipped.
                if (coord < m_minPosition[axis] && m_minPosition[axis] != null)
                    coord = m_minPosition[axis].Value;
                if (coord > m_maxPosition[axis] && m_maxPosition[axis] != null)
                    coord = m_maxPosition[axis].Value;
                if (coord < m_hardwareMinPosition[axis] && m_hardwareMinPosition[axis] != null)
                    coord = m_hardwareMinPosition[axis].Value;
                if (coord > m_hardwareMaxPosition[axis] && m_hardwareMaxPosition[axis] != null)
                    coord = m_hardwareMaxPosition[axis].Value;
            }
        }

        /// <summary>
        /// Wait for move completion.
        /// </summary>
        private void WaitForMoveCompletion()
        {
            // Runs on its own thread while the caller blocks in Join; it polls every 30 ms until
            // no axis reports moving or m_timeout seconds pass.
            byte[] sstatus = new byte[64];
            Stopwatch sw = new Stopwatch();
            sw.Start();
            while (m_moving && sw.Elapsed.TotalSeconds < m_timeout)
            {
                global::System.Threading.Thread.Sleep(30);
                CheckTangoCommand("LSX_GetStatusAxis failed.", TangoAPI.LSX_GetStatusAxis(m_LSID, sstatus, 64));

                if (!ConvertBytesToString(sstatus).ToLower().Contains("m"))
                    m_moving = false;
            }
            //warn if a timeout occured
            if (sw.Elapsed.TotalSeconds > m_timeout)
            {
                Library.ErrorManager.Warn(new Exception(Library.LocalizedString("Timeout expired in MoveTo")), WarningLevelEnum.wlHarmless);
            }
        }

        /// <summary>
        /// Update The Position according to hardware position
        /// Return true when position has changed.
        /// </summary>
        /// 
        private bool UpdatePosition()
        {
            // The hardware always returns four coordinates; only those of configured axes are
            // copied, so inactive axes keep a null value.
            double PosX;
            double PosY;
            double PosZ;
            double PosM;
            bool PositionHasChanged = false;

            CheckTangoCommand("LSX_GetPos failed.", TangoAPI.LSX_GetPos(m_LSID, out PosX, out PosY, out PosZ, out PosM));

            if ((m_axes & AxisEnum.aX) != 0)
            {
                // An exact double comparison is used: any reported change, however small, counts
                // as a change and raises an event.
                if (m_position.X.Value != PosX)
                {
                    PositionHasChanged = true;
                    m_position.X = PosX;
                }
            }

            if ((m_axes & AxisEnum.aY) != 0)
            {
                if (m_position.Y.Value != PosY)
                {
                    PositionHasChanged = true;
                    m_position.Y = PosY;
                }
            }

            if ((m_axes & AxisEnum.aZ) != 0)
            {
                if (m_position.Z.Value != PosZ)
                {
                    PositionHasChanged = true;
                    m_position.Z = PosZ;
                }
            }

            if ((m_axes & m_axisAux) != 0)
            {
                // The auxiliary value is nullable, so before its first update this comparison is
                // always true.
                if (m_position[m_axisAux] != PosM)
                {
                    PositionHasChanged = true;
                    m_position[m_axisAux] = PosM;
                }
            }
            return PositionHasChanged;
        }

        /// <summary>
        /// Get low-level hardware limits
        /// </summary>
        private void GetStageLimits()
        {
            // All four limit positions are rebuilt on every call, so handlers attached to the
            // previous instances go with them and the new ones are wired below.
            CheckOpen();

            m_hardwareMinPosition = new Position(m_axes);
            m_hardwareMaxPosition = new Position(m_axes);
            m_minPosition = new Position(m_axes);
            m_maxPosition = new Position(m_axes);

            double mini = 0;
            double maxi = 0;
            if ((m_axes & AxisEnum.aX) != 0)
            {
                // Hardware axis numbers are 1=X, 2=Y, 3=Z, 4=auxiliary, the same numbering
                // SetLimit uses.
                CheckTangoCommand("LSX_GetLimit failed.", TangoAPI.LSX_GetLimit(m_LSID, 1, out mini, out maxi));
                m_hardwareMinPosition.X = m_minPosition.X = mini;
                m_hardwareMaxPosition.X = m_maxPosition.X = maxi;
            }
            if ((m_axes & AxisEnum.aY) != 0)
            {
                CheckTangoCommand("LSX_GetLimit failed.", TangoAPI.LSX_GetLimit(m_LSID, 2, out mini, out maxi));
                m_hardwareMinPosition.Y = m_minPosition.Y = mini;
                m_hardwareMaxPosition.Y = m_maxPosition.Y = maxi;
            }
            if ((m_axes & AxisEnum.aZ) != 0)
            {
                CheckTangoCommand("LSX_GetLimit failed.", TangoAPI.LSX_GetLimit(m_LSID, 3, out mini, out maxi));
                m_hardwareMinPosition.Z = m_minPosition.Z = mini;
                m_hardwareMaxPosition.Z = m_maxPosition.Z = maxi;
            }
            if ((m_axes & m_axisAux) != 0)
            {
                CheckTangoCommand("LSX_GetLimit failed.", TangoAPI.LSX_GetLimit(m_LSID, 4, out mini, out maxi));
                m_hardwareMinPosition[m_axisAux] = m_minPosition[m_axisAux] = mini;
                m_hardwareMaxPosition[m_axisAux] = m_maxPosition[m_axisAux] = maxi;
            }

            //set the new limits in the Tango system
            m_minPosition.PropertyChanged += OnMinPositionPropertyChanged;
            m_maxPosition.PropertyChanged += OnMaxPositionPropertyChanged;

            //Take into account the XML data:
            for (int i = 0; i < m_axesArray.Length; i++)
            {
                // XML limits replace both the hardware and the user limits, so the clamping
                // handlers cannot widen the range past the configured values.
                if (m_minimum[i] != null)
                {
                    m_minPosition[m_axesArray[i]] = m_hardwareMinPosition[m_axesArray[i]] = m_minimum[i].Value;
                }
                if (m_maximum[i] != null)
                {
                    m_maxPosition[m_axesArray[i]] = m_hardwareMaxPosition[m_axesArray[i]] = m_maximum[i].Value;
                }
            }
        }

        /// <summary>
        /// Handle property update on minimum position.
        /// </summary>
        /// <param name="sender">Source of the Event.</param>
        /// <param name="e">Event data.</param>
        private void OnMinPositionPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            // Each branch clamps the new minimum to the hardware minimum and then sends the pair;
            // assigning the clamped value raises this handler once more with an in-range value.
            switch (e.PropertyName)
            {
                case "X":
                    if (m_minPosition.X < m_hardwareMinPosition.X)
                        m_minPosition.X = m_hardwareMinPosition.X;
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 1, m_minPosition.X.Value, m_maxPosition.X.Value));
                    break;
                case "Y":
                    if (m_minPosition.Y < m_hardwareMinPosition.Y)
                        m_minPosition.Y = m_hardwareMinPosition.Y;
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 2, m_minPosition.Y.Value, m_maxPosition.Y.Value));
                    break;
                case "Z":
                    if (m_minPosition.Z < m_hardwareMinPosition.Z)
                        m_minPosition.Z = m_hardwareMinPosition.Z;
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 3, m_minPosition.Z.Value, m_maxPosition.Z.Value));
                    break;
                // Changes to the axis set carry no limit to send.
                case "Axes":
                    break;
                // Any other property name is taken as the auxiliary axis, whichever of M, R, TX or
                // TY it is.
                default:
                    if (m_minPosition[m_axisAux] < m_hardwareMinPosition[m_axisAux])
                        m_minPosition[m_axisAux] = m_hardwareMinPosition[m_axisAux];
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 4, m_minPosition[m_axisAux].Value, m_maxPosition[m_axisAux].Value));
                    break;
            }
        }

        /// <summary>
        /// Handle property update on maximum position.
        /// </summary>
        /// <param name="sender">Source of the Event.</param>
        /// <param name="e">Event data.</param>
        private void OnMaxPositionPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            // The same pattern as for the minimum: clamp to the hardware maximum, then send the
            // min/max pair to the controller.
            switch (e.PropertyName)
            {
                case "X":
                    if (m_maxPosition.X > m_hardwareMaxPosition.X)
                        m_maxPosition.X = m_hardwareMaxPosition.X;
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 1, m_minPosition.X.Value, m_maxPosition.X.Value));
                    break;
                case "Y":
                    if (m_maxPosition.Y > m_hardwareMaxPosition.Y)
                        m_maxPosition.Y = m_hardwareMaxPosition.Y;
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 2, m_minPosition.Y.Value, m_maxPosition.Y.Value));
                    break;
                case "Z":
                    if (m_maxPosition.Z > m_hardwareMaxPosition.Z)
                        m_maxPosition.Z = m_hardwareMaxPosition.Z;
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 3, m_minPosition.Z.Value, m_maxPosition.Z.Value));
                    break;
                case "Axes":
                    break;
                default:
                    if (m_maxPosition[m_axisAux] > m_hardwareMaxPosition[m_axisAux])
                        m_maxPosition[m_axisAux] = m_hardwareMaxPosition[m_axisAux];
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 4, m_minPosition[m_axisAux].Value, m_maxPosition[m_axisAux].Value));
                    break;
            }
        }

        /// <summary>
        /// Check if Open is true
        /// </summary>
        private void CheckOpen()
        {
            if (!Open)
            {
                throw new Exception(Library.LocalizedString("Tango device has not been opened"));
            }
        }

        /// <summary>
        /// Convert result from Tango string format to readable
        /// </summary>
        /// <param name="input">Byte representation of the string.</param>
        private string ConvertBytesToString(byte[] input)
        {
            int cnt = 0;
            string output = "";
            // Reads a null-terminated ASCII buffer; the bound check stops at the end of the array
            // when no terminator is present.
            while (input[cnt] != 0)
            {
                output = output + Convert.ToChar(input[cnt]);
                cnt++;
                if (cnt > input.GetUpperBound(0)) break;
            }
            return output;
        }

        /// <summary>
        /// Convert string format to format useable with Tango
        /// </summary>
        /// <param name="input">Input string.</param>
        private byte[] ConvertStringToBytes(string input)
        {
            int cnt = 0;
            // One extra byte holds the null terminator that the native library expects; each
            // character becomes one byte, so characters above 255 throw.
            byte[] output = new byte[input.Length + 1];

            for (cnt = 0; cnt < input.Length; cnt++)
            {
                output[cnt] = Convert.ToByte(Convert.ToChar(input.Substring(cnt, 1)));
            }
            output[cnt] = 0;
            return output;
        }

        /// <summary>
        /// Check Tango command results and throw error when needed
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        /// <param name="result">Result code.</param>
        private void CheckTangoCommand(string message, int result)
        {
            if (result != 0)
            {
                // Any nonzero return is an error; the text appends the library's translation of
                // the code when one is known.
                throw new Exception(String.Format(Library.LocalizedString("ds.Tango device: " + message + " Error: {0} " + (!TangoAPI.ErrorTranslations.ContainsKey(result) ? "" : "(" + TangoAPI.ErrorTranslations[result] + ")")), result));
            }
        }

        /// <summary>
        /// Get The Tango Unit from Its String identifier.
        /// </summary>
        /// <param name="unit">Unit.</param>
        private int GetTangoUnit(IUnit unit)
        {
            if (unit == null)
                return 0;

            // The controller's unit code is the position in m_tangoUnits ("µSteps"=0, "µm"=1,
            // "mm"=2 and so on); unknown or null units fall back to 0.
            int unitIndex = m_tangoUnits.IndexOf(unit.Symbol);
            return (unitIndex < 0? 0: unitIndex);
        }

        /// <summary>
        /// Get the value as double, or 0.0 when Value is null.
        /// </summary>
        /// <param name="val">A nullable double.</param>
        double GetDoubleOr0FromNullable(Nullable<double> val)
        {
            return (val == null? 0.0: val.Value);
        }

        /// <summary>
        /// Get the value as int, or 0 when Value is null.
        /// </summary>
        /// <param name="val">A nullable double.</param>
        int GetIntOr0FromNullable(Nullable<double> val)
        {
            // The value is truncated toward zero, so 1.9 becomes 1.
            return (val == null ? 0 : (int)val.Value);
        }

        int GetAxesBitArray(AxisEnum axes)
        {
            // Example: X|Y plus the auxiliary axis gives 1+2+8=11.
            return ((axes & AxisEnum.aX) == 0 ? 0 : 1) +
                ((axes & AxisEnum.aY) == 0 ? 0 : 2) +
                ((axes & AxisEnum.aZ) == 0 ? 0 : 4) +
                ((axes & m_axisAux) == 0 ? 0 : 8);
        }
        #endregion
    }

}
