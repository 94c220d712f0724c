/*
 * Connects to the Tango controller, sends it the per-axis settings, calibrates, moves the stage
 * and loads the configuration from XML. ReadXml must run first, normally from the string
 * constructor, because it builds every per-axis Position object, the indexers, the timer and the
 * device controls. Setting Open to true creates the link. Initialize then sends the settings,
 * reads the limits and starts the timer; the getters call it lazily through CheckInitialized.
 * MoveTo shares m_position, m_targetPosition, m_moving and m_doJog with OnTimer_Tick. A
 * non-blocking move is finished by the timer, while a blocking move (WaitMoveEnd) stops the timer,
 * waits on a worker thread and raises PositionChanged itself.
 */
using System;
using Exception = global::System.Exception;
using System.Globalization;
using System.Xml;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.System.Xml;
using Jaltevio.Measurements;
using Globals = Jaltevio.Measurements.Globals;

namespace Jaltevio.Microscopy.Marzhauser.Tango
{
    /// <summary>
    /// Provides basic operations such as moving a device to a specified position.
    /// </summary>
    public partial class Stage
    {
        /// <summary>
        /// Gets a value indicating whether the device is in the open state.
        /// </summary>
        public bool Open
        {
            get
           {
                return m_open;
            }
            set
            {
                // Work is done only on a real change of state, so setting Open to true twice does
                // not create a second link.
                if (m_open != value)
                {
                    m_open = value;
                    if (m_open)
                    {
                        // An m_LSID of -1 means there is no link. A non-negative handle that is
                        // still held is reused without connecting again.
                        if (m_LSID < 0)
                        {
                            CheckTangoCommand("Can't create link with Tango device."
                                                , TangoAPI.LSX_CreateLSID(out m_LSID));

                            // The port name goes to the driver as a zero-terminated byte array
                            // built by ConvertStringToBytes, and the protocol-window flag goes as
                            // 1 or 0.
                            CheckTangoCommand("LSX_ConnectSimple failed."
                                                , TangoAPI.LSX_ConnectSimple(m_LSID, 1
                                                , ConvertStringToBytes(m_portName), m_baudRate
                                                , m_showProtocolWindow ? 1 : 0));
                        }
                    }
                    else
                    {
                        // The link is disconnected before its handle is freed. Resetting m_LSID to
                        // -1 makes the next Open create a fresh link.
                        if (m_LSID >= 0)
                        {
                            CheckTangoCommand("LSX_Disconnect failed.", TangoAPI.LSX_Disconnect(m_LSID));
                            CheckTangoCommand("LSX_FreeLSID failed.", TangoAPI.LSX_FreeLSID(m_LSID));
                            m_LSID = -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the device that this facet provides.
        /// </summary>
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

        /// <see cref="IStage.PositionChanged">PositionChanged</see>
        public event PositionChangeEventHandler PositionChanged;

        /// <see cref="IStage.PositionChanging">PositionChanging</see>
        public event PositionChangeEventHandler PositionChanging;

        /// <see cref="IStage.Axes">Axes</see>
        public AxisEnum Axes
        {
            get
            {
                // Axes only requires the link to be open, not initialized, because m_axes comes
                // from the XML.
                CheckOpen();
                return m_axes;
            }
        }

        /// <see cref="IDevice.Initialize">Initialize</see>
        public void Initialize()
        {
            // Every setting is sent as four values in the order X, Y, Z, auxiliary. An axis
            // without a value sends 0 through the nullable helpers. If any call returns nonzero,
            // CheckTangoCommand throws before m_initialized is set, so the next CheckInitialized
            // runs the whole sequence again.
            CheckOpen();

            CheckTangoCommand("LSX_SetPitch failed.", TangoAPI.LSX_SetPitch(m_LSID
                , GetDoubleOr0FromNullable(m_pitch[AxisEnum.aX]), GetDoubleOr0FromNullable(m_pitch[AxisEnum.aY])
                , GetDoubleOr0FromNullable(m_pitch[AxisEnum.aZ]), GetDoubleOr0FromNullable(m_pitch[m_axisAux])));

            CheckTangoCommand("LSX_SetGear failed.", TangoAPI.LSX_SetGear(m_LSID
                , GetDoubleOr0FromNullable(m_gear[AxisEnum.aX]), GetDoubleOr0FromNullable(m_gear[AxisEnum.aY])
                , GetDoubleOr0FromNullable(m_gear[AxisEnum.aZ]), GetDoubleOr0FromNullable(m_gear[m_axisAux])));

            // GetTangoUnit turns each unit into its index in m_tangoUnits, so "mm" becomes 2. A
            // null unit or an unlisted symbol becomes 0.
            CheckTangoCommand("LSX_SetDimensions failed.", TangoAPI.LSX_SetDimensions(m_LSID
                , GetTangoUnit(m_unitIndexer[AxisEnum.aX]), GetTangoUnit(m_unitIndexer[AxisEnum.aY])
                , GetTangoUnit(m_unitIndexer[AxisEnum.aZ]), GetTangoUnit(m_unitIndexer[m_axisAux])));

            // GetAxesBitArray weights X, Y, Z and the auxiliary axis as 1, 2, 4 and 8, so axes
            // X|Y|M give 11.
            CheckTangoCommand("LSX_SetActiveAxes failed.", TangoAPI.LSX_SetActiveAxes(m_LSID, GetAxesBitArray(m_axes)));

            // Direction, switch and joystick settings are stored as doubles and truncated to int
            // by GetIntOr0FromNullable.
            CheckTangoCommand("LSX_SetAxisDirection failed.", TangoAPI.LSX_SetAxisDirection(m_LSID
                , GetIntOr0FromNullable(m_axisDirection[AxisEnum.aX]), GetIntOr0FromNullable(m_axisDirection[AxisEnum.aY])
                , GetIntOr0FromNullable(m_axisDirection[AxisEnum.aZ]), GetIntOr0FromNullable(m_axisDirection[m_axisAux])));

            CheckTangoCommand("LSX_SetSwitchActive failed.", TangoAPI.LSX_SetSwitchActive(m_LSID
                , GetIntOr0FromNullable(m_switchActive[AxisEnum.aX]), GetIntOr0FromNullable(m_switchActive[AxisEnum.aY])
                , GetIntOr0FromNullable(m_switchActive[AxisEnum.aZ]), GetIntOr0FromNullable(m_switchActive[m_axisAux])));

            CheckTangoCommand("LSX_SetSwitchPolarity failed.", TangoAPI.LSX_SetSwitchPolarity(m_LSID
                , GetIntOr0FromNullable(m_switchPolarity[AxisEnum.aX]), GetIntOr0FromNullable(m_switchPolarity[AxisEnum.aY])
                , GetIntOr0FromNullable(m_switchPolarity[AxisEnum.aZ]), GetIntOr0FromNullable(m_switchPolarity[m_axisAux])));

            CheckTangoCommand("LSX_SetMotorCurrent failed.", TangoAPI.LSX_SetMotorCurrent(m_LSID
                , GetDoubleOr0FromNullable(m_motorCurrent[AxisEnum.aX]), GetDoubleOr0FromNullable(m_motorCurrent[AxisEnum.aY])
                , GetDoubleOr0FromNullable(m_motorCurrent[AxisEnum.aZ]), GetDoubleOr0FromNullable(m_motorCurrent[m_axisAux])));

            CheckTangoCommand("LSX_SetReduction failed.", TangoAPI.LSX_SetReduction(m_LSID
                , GetDoubleOr0FromNullable(m_reduction[AxisEnum.aX]), GetDoubleOr0FromNullable(m_reduction[AxisEnum.aY])
                , GetDoubleOr0FromNullable(m_reduction[AxisEnum.aZ]), GetDoubleOr0FromNullable(m_reduction[m_axisAux])));

            CheckTangoCommand("LSX_SetPowerAmplifier failed.", TangoAPI.LSX_SetPowerAmplifier(m_LSID, m_powerAmplifiers));

            CheckTangoCommand("LSX_SetAccel failed.", TangoAPI.LSX_SetAccel(m_LSID
                , GetDoubleOr0FromNullable(m_acceleration[AxisEnum.aX]), GetDoubleOr0FromNullable(m_acceleration[AxisEnum.aY])
                , GetDoubleOr0FromNullable(m_acceleration[AxisEnum.aZ]), GetDoubleOr0FromNullable(m_acceleration[m_axisAux])));

            CheckTangoCommand("LSX_SetVel failed.", TangoAPI.LSX_SetVel(m_LSID
                , GetDoubleOr0FromNullable(m_speed[AxisEnum.aX]), GetDoubleOr0FromNullable(m_speed[AxisEnum.aY])
                , GetDoubleOr0FromNullable(m_speed[AxisEnum.aZ]), GetDoubleOr0FromNullable(m_speed[m_axisAux])));

            CheckTangoCommand("LSX_SetJoystickDir failed.", TangoAPI.LSX_SetJoystickDir(m_LSID
                , GetIntOr0FromNullable(m_joystickDir[AxisEnum.aX]), GetIntOr0FromNullable(m_joystickDir[AxisEnum.aY])
                , GetIntOr0FromNullable(m_joystickDir[AxisEnum.aZ]), GetIntOr0FromNullable(m_joystickDir[m_axisAux])));

            // Limits are read after units, pitch and gear have been sent, so they come back in the
            // configured units. GetStageLimits then overlays the optional XML Minimum and Maximum
            // values.
            GetStageLimits();

            // This flag is set before the timer starts because OnTimer_Tick does nothing while
            // m_initialized is false.
            m_initialized = true;     

            m_timer.Enabled = true;
        }

        /// <see cref="IStage.Calibrate">Calibrate</see>
        public void Calibrate()
        {
            // Calibrating initializes the device first, which needs the link to be open.
            CheckInitialized();

            // The timer is stopped so that no tick polls position or status while the controller
            // calibrates.
            m_timer.Enabled = false;

            // For the calibration, every axis is switched to dimension code 2. The configured
            // units are restored from m_unitIndexer after the range measurement and before the
            // limits are read back.
            CheckTangoCommand("LSX_SetDimensions failed.", TangoAPI.LSX_SetDimensions(m_LSID, 2, 2, 2, 2));

            // Each Calibrate flag is 0 or 1 and is multiplied by its axis weight. For example, X =
            // 1, Y = 1 and Z = 0 give a mask of 3. An axis without a value adds nothing.
            int axes = 0;

            //Set side for calibration (left/right)
            if (m_calibrate[AxisEnum.aX].HasValue)
            {
                // The explicit conversion of the nullable value to int is safe here only because
                // HasValue was checked first.
                axes = axes + (int)m_calibrate[AxisEnum.aX];
                if ((int)m_calibrate[AxisEnum.aX] == 0)
                {
                    // An axis left out of calibration gets a fixed controller limit of -1000 to
                    // 1000 instead.
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 1, -1000, 1000));
                }
            }

            if (m_calibrate[AxisEnum.aY].HasValue)
            {
                axes = axes + (int)m_calibrate[AxisEnum.aY] * 2;
                if ((int)m_calibrate[AxisEnum.aY] == 0)
                {
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 2, -1000, 1000));
                }

            }

            if (m_calibrate[AxisEnum.aZ].HasValue)
            {
                axes = axes + (int)m_calibrate[AxisEnum.aZ] * 4;
                if ((int)m_calibrate[AxisEnum.aZ] == 0)
                {
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 3, -1000, 1000));
                }
            }

            if (m_calibrate[m_axisAux].HasValue)
            {
                axes = axes + (int)m_calibrate[m_axisAux] * 8;
                if ((int)m_calibrate[m_axisAux] == 0)
                {
                    CheckTangoCommand("LSX_SetLimit failed.", TangoAPI.LSX_SetLimit(m_LSID, 4, -1000, 1000));
                }
            }

            //Perform Calibration:
            CheckTangoCommand("LSX_CalibrateEx failed.", TangoAPI.LSX_CalibrateEx(m_LSID, axes));

            // This is a second mask, holding the calibrated axes whose range is measured on the
            // controller.
            int measureaxes = 0;

            //Now measure the range of the axes without a configured maximum:
            for (int i = 0; i < m_maximum.Length; i++)
            {
                // m_maximum and m_axesArray share the XML axis order, so index i refers to the
                // same axis in both.
                if (m_calibrate[m_axesArray[i]].HasValue)
                {
                    if ((int)m_calibrate[m_axesArray[i]] != 0)
                    {
                        // Only axes that are calibrated and have no XML maximum get their range
                        // measured. X, Y and Z add their AxisEnum value (1/2/4); the auxiliary
                        // axis always adds bit 8.
                        measureaxes = measureaxes + (m_maximum[i] != null ? 0 : (m_axesArray[i] == m_axisAux ? 8 : (int)m_axesArray[i]));
                    }
                }
            }

            // The measurement is skipped when every calibrated axis already has an XML Maximum.
            if (measureaxes != 0)
                CheckTangoCommand("LSX_RMeasureEx failed.", TangoAPI.LSX_RMeasureEx(m_LSID, measureaxes));

            //Set back to original value:
            CheckTangoCommand("LSX_SetDimensions failed.", TangoAPI.LSX_SetDimensions(m_LSID
                , GetTangoUnit(m_unitIndexer[AxisEnum.aX]), GetTangoUnit(m_unitIndexer[AxisEnum.aY])
                , GetTangoUnit(m_unitIndexer[AxisEnum.aZ]), GetTangoUnit(m_unitIndexer[m_axisAux])));

            //Read min and max:
            GetStageLimits();

            // The timer is restarted only after the limits have been read again.
            m_timer.Enabled = true;
        }

        /// <see cref="IStage.Reset">Reset</see>
        public void Reset()
        {
            // The software reset is sent on the current link without CheckOpen, so the link must
            // already be open.
            m_timer.Enabled = false;

            // The reset uses the current m_LSID. The sleep after it gives the controller time
            // before the link is rebuilt.
            CheckTangoCommand("LSX_SoftwareReset failed.", TangoAPI.LSX_SoftwareReset(m_LSID));

            //Needed for reset...
            global::System.Threading.Thread.Sleep(3000);

            // Closing and reopening frees the handle and creates a new one. Clearing m_initialized
            // makes Initialize resend every setting, and Initialize also re-enables the timer.
            Open = false;
            m_initialized = false;
            Open = true;
            Initialize();
        }

        /// <see cref="IStage.JoystickEnabled">JoystickEnabled</see>
        public bool JoystickEnabled
        {
            get
            {
                // Only the first value returned by LSX_GetJoystick decides the result; the other
                // three are ignored.
                CheckInitialized();
                int left, right, front, position;

                CheckTangoCommand("LSX_GetJoystick failed.", TangoAPI.LSX_GetJoystick(m_LSID, out left, out right, out front, out position));

                return (left != 0);
            }
            set
            {
                CheckInitialized();
                // The fixed arguments 1, 1 enable the joystick; disabling uses a separate call
                // with no axis arguments.
                if (value)
                {
                    //Activate X and Y axes only
                    CheckTangoCommand("LSX_SetJoystickOn failed.", TangoAPI.LSX_SetJoystickOn(m_LSID, 1, 1));
                }
                else
                {
                    CheckTangoCommand("LSX_SetJoystickOff failed.", TangoAPI.LSX_SetJoystickOff(m_LSID));
                }
            }
        }


        /// <summary>
        /// Gets the sign of the specified axis.
        /// </summary>
        public int AxisSign(AxisEnum axis)
        {
            // The sign comes from the per-axis Sign element. An axis missing from the XML holds
            // null, and casting null to int throws.
            CheckInitialized();
            return (int)m_axisSign[axis];
        }

        /// <see cref="IStageEx.HardwareMinPosition">HardwareMinPosition</see>
        public IReadOnlyPosition HardwareMinPosition
        {
            get
            {
                // Reading this property can trigger Initialize, and therefore hardware calls, on
                // first access.
                return CheckInitialized<IPosition>(m_hardwareMinPosition);
            }
        }

        /// <see cref="IStageEx.HardwareMaxPosition">HardwareMaxPosition</see>
        public IReadOnlyPosition HardwareMaxPosition
        {
            get
            {
                return CheckInitialized<IPosition>(m_hardwareMaxPosition);
            }
        }

        /// <see cref="IStage.Move">Move</see>
        public void Move(IReadOnlyPosition delta)
        {
            // Move adds delta to the current coordinates and hands the result to MoveTo, so it
            // gets the same clamping and backlash handling.
            CheckInitialized();

            // The loop walks the single-bit values 1, 2, 4 and so on up to aM, adding delta only
            // on axes present in Axes. For example, X = 10 with a delta X of -2 gives a target X
            // of 8.
            IPosition newpos = new Position(Position);
            for (int i = 1; i <= (int)AxisEnum.aM; i = i * 2)
            {
                AxisEnum axis = (AxisEnum)i;
                if ((axis & Axes) != 0)
                {
                    newpos[axis] = m_position[axis] + delta[axis];
                }
            }
            MoveTo(newpos);
        }

        /// <see cref="IStage.MoveTo">MoveTo</see>
        public void MoveTo(IReadOnlyPosition position)
        {
            // The target is copied so that later changes by the caller do not affect it. It stays
            // set until the move ends, when either the timer or the blocking path below sets it to
            // null.
            CheckInitialized();
            m_targetPosition = new Position(position);

            // Backlash Compensation:
            IPosition compensateJog = new Position(m_axes);
            // Backlash compensation applies only to negative moves. Such an axis first goes past
            // the target by the configured offset, and a second move then approaches from below.
            m_doJog = false;
            if (m_jogEnabled)
            {
                for (int i = 1; i <= (int)AxisEnum.aM; i = i * 2)
                {
                    AxisEnum axis = (AxisEnum)i;
                    if ((m_axes & axis) != 0)
                    {
                        // For example, position 100, target 50 and compensation 5 give a first
                        // move to 45 and then a move to 50. A positive move gets an offset of 0
                        // and goes straight to the target.
                        if (m_position[axis].Value > m_targetPosition[axis].Value) //Negative move:
                        {
                            compensateJog[axis] = m_backlashCompensation[axis];
                            // A zero offset does not count as a jog, so no second move is made.
                            if (compensateJog[axis].Value != 0)
                                m_doJog = true;
                        }
                    }
                }
            }

            //Trigger Pre-Position Changed event
            if (PositionChanging != null)
            {
                // Listeners get the current position and the target before any command is sent.
                PositionChanging(this, new PositionChangeEventArgs(m_position, m_targetPosition));
            }

            // Any axis that has no target value is sent as 0.
            double CoordX = 0;
            double CoordY = 0;
            double CoordZ = 0;
            double CoordM = 0;

            // Each coordinate is the target minus its jog offset, clamped first to the user limits
            // and then to the hardware limits. For example, a target of 50 with an offset of 5 and
            // a user minimum of 48 is sent as 48.
            SetAndCheckCoordinate(ref CoordX, AxisEnum.aX, m_targetPosition as IPosition, compensateJog);
            SetAndCheckCoordinate(ref CoordY, AxisEnum.aY, m_targetPosition as IPosition, compensateJog);
            SetAndCheckCoordinate(ref CoordZ, AxisEnum.aZ, m_targetPosition as IPosition, compensateJog);
            SetAndCheckCoordinate(ref CoordM, m_axisAux, m_targetPosition as IPosition, compensateJog);

            // Now compensate for jog...
            compensateJog = new Position(m_axes);

            //Blocking mode
            if (m_waitMoveEnd)
            {
                // In blocking mode the timer is stopped so that OnTimer_Tick does not poll status
                // or change m_moving and m_targetPosition during the wait.
                m_timer.Enabled = false;
            }

            // All four coordinates are sent in one absolute move.
            CheckTangoCommand("LSX_MoveAbs failed.", TangoAPI.LSX_MoveAbs(m_LSID, CoordX, CoordY, CoordZ, CoordM, 0));

            //Indicate that moving has started
            this.m_moving = true;

            // In non-blocking mode the method returns here. OnTimer_Tick later sees the move end
            // and calls MoveTo again with the stored target; by then the stage is below the
            // target, so no offset is applied.
            if (m_waitMoveEnd)
            {
                // The wait runs on a background thread, but Join blocks the caller until it
                // finishes. WaitForMoveCompletion polls every 30 ms until the status no longer
                // contains 'm' or m_timeout seconds have passed.
                global::System.Threading.Thread Waiter = new global::System.Threading.Thread(WaitForMoveCompletion);
                Waiter.Name = "Move";
                Waiter.IsBackground = true;
                Waiter.Start();
                //Waiter finished:
                Waiter.Join();

                //Do we have a jog position?
                if (m_doJog)
                {
                    // compensateJog was replaced by an empty Position, so the second pass sends
                    // the exact target, still clamped to the limits.
                    SetAndCheckCoordinate(ref CoordX, AxisEnum.aX, m_targetPosition as IPosition, compensateJog);
                    SetAndCheckCoordinate(ref CoordY, AxisEnum.aY, m_targetPosition as IPosition, compensateJog);
                    SetAndCheckCoordinate(ref CoordZ, AxisEnum.aZ, m_targetPosition as IPosition, compensateJog);
                    SetAndCheckCoordinate(ref CoordM, m_axisAux, m_targetPosition as IPosition, compensateJog);

                    CheckTangoCommand("LSX_MoveAbs failed.", TangoAPI.LSX_MoveAbs(m_LSID, CoordX, CoordY, CoordZ, CoordM, 0));

                    //Indicate that moving has started
                    this.m_moving = true;

                    // The second move is waited on in the same way as the first.
                    Waiter = new global::System.Threading.Thread(WaitForMoveCompletion);
                    Waiter.Name = "Move";
                    Waiter.IsBackground = true;
                    Waiter.Start();
                    //Waiter finished:
                    Waiter.Join();
                }

                // m_doJog is cleared so that a later tick does not start the second move again.
                m_doJog = false;
                // The position is read back from the hardware. Its changed flag is ignored,
                // because PositionChanged is raised in every case.
                UpdatePosition();

                if (PositionChanged != null)
                {
                    // Q: why the following "sleep"?
                    // A: Since the completion of the move, there can be some inertia declaring the final position.
                    // So we wait for a certain number of ms before sending the PositionChanged event.
                    global::System.Threading.Thread.Sleep((int)m_controls[m_positionChangedDelayControlName].Value);
                    // Both event arguments are m_position. The delay is the integer value of the
                    // delay control, which ReadXml sets to 0.
                    PositionChanged(this, new PositionChangeEventArgs(m_position, m_position));
                }

                // The timer is re-enabled only after the move has been fully reported.
                m_targetPosition = null; //Indicate that move as finished;
                m_timer.Enabled = true;
            }
        }

        /// <see cref="IStage.Position">Position</see>
        public IReadOnlyPosition Position
        {
            get
            {
                // The same m_position object is returned each time and is updated in place, so
                // callers see live values.
                return CheckInitialized<IPosition>(m_position);
            }
        }

        /// <summary>
        /// Gets an indexer of the units that denote the dimensional properties of the device.
        /// </summary>
        /// <seealso cref="Globals.Units"/>
        public IIndexer<IUnit, AxisEnum> Unit
        {
            get
            {
                // Reading an axis that is not configured returns null, while setting one throws.
                return CheckInitialized<CUnitIndexer>(m_unitIndexer);
            }
        }

        /// <see cref="IStageEx.ExtendedFeatures">ExtendedFeatures</see>
        public ExtendedStageFeatureEnum ExtendedFeatures
        {
            get
            {
                // The stage reports user limits and jog as its extended features.
                return ExtendedStageFeatureEnum.esfUserLimits
                     | ExtendedStageFeatureEnum.esfJog;
            }
        }

        /// <see cref="IStage.MinPosition">MinPosition</see>
        public IPosition MinPosition
        {
            get
            {
                // The object returned is live. Setting a coordinate fires
                // OnMinPositionPropertyChanged, which raises it to the hardware minimum if needed
                // and sends both limits for that axis.
                return CheckInitialized<IPosition>(m_minPosition);
            }
        }

        /// <see cref="IStage.MaxPosition">MaxPosition</see>
        public IPosition MaxPosition
        {
            get
            {
                return CheckInitialized<IPosition>(m_maxPosition);
            }
        }

        /// <see cref="IStage.Speed">Speed</see>
        public IIndexer<double, AxisEnum> Speed
        {
            get
            {
                // Writes through this indexer go into m_speed. Its PropertyChanged handler then
                // sends all four speeds with LSX_SetVel; Acceleration works the same way with
                // LSX_SetAccel.
                return CheckInitialized<DoubleIndexer>(m_speedIndexer);
            }
        }

        /// <see cref="IStage.Acceleration">Acceleration</see>
        public IIndexer<double, AxisEnum> Acceleration
        {
            get
            {
                return CheckInitialized<DoubleIndexer>(m_accelerationIndexer);
            }
        }

        #region IStageEx Members

        /// <summary>
        /// Gets and sets whether the jog feature is activated or not.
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
                // The flag is read only at the next MoveTo; it has no effect on a move already in
                // progress.
                PropertyChangeEventsHelper.Assign(this, "JogEnabled", "m_jogEnabled", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Gets an set the value of the axes on which motion is locked.
        /// </summary>
        public AxisEnum LockedAxes
        {
            get
            {
                // An axis counts as locked when its bit in the controller's active mask is clear.
                // For example, with axes X|Y|Z and a mask of 5, Y is locked.
                CheckInitialized();
                AxisEnum lockedAxes = 0;
                int axesToMove = 0;
                CheckTangoCommand("LSX_GetActiveAxes Failed", TangoAPI.LSX_GetActiveAxes(m_LSID, out axesToMove));

                if ((m_axes & AxisEnum.aX) != 0 && ((axesToMove & 1) == 0))
                    lockedAxes |= AxisEnum.aX;
                if ((m_axes & AxisEnum.aY) != 0 && ((axesToMove & 2) == 0))
                    lockedAxes |= AxisEnum.aY;
                if ((m_axes & AxisEnum.aZ) != 0 && ((axesToMove & 4) == 0))
                    lockedAxes |= AxisEnum.aZ;
                if ((m_axes & m_axisAux) != 0 && ((axesToMove & 8) == 0))
                    lockedAxes |= m_axisAux;

                return lockedAxes;
            }
            set
            {
                CheckInitialized();
                // The name passed to the helper is the SetLockedAxes method rather than a field.
                PropertyChangeEventsHelper.Assign(this, "LockedAxes", "SetLockedAxes", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Gets or sets the wait move end flag.
        /// </summary>
        public bool WaitMoveEnd
        {
            get
            {
                return m_waitMoveEnd;
            }
            set
            {
                // The flag does not require initialization and is read at each MoveTo.
                PropertyChangeEventsHelper.Assign(this, "WaitMoveEnd", "m_waitMoveEnd", value
                                                 , m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Accuracy in all 3(4) axis. This feature is not available for Tango devices.
        /// </summary>
        public IPosition Accuracy
        {
            get
            {
                // Accuracy throws on every read.
                throw new Exception("This feature is not available");
            }
        }
        #endregion

        /// <see cref="IDeviceControlFacet.Controls">IDeviceControlFacet.Controls</see>
        public IDeviceControlDictionary Controls
        {
            get
            {
                // This returns null until ReadXml has built the dictionary.
                return this.m_controls;
            }
        }

        #region ISerializable Members

        /// <summary>
        /// Reads the object from the specified XML reader.
        /// </summary>
        /// <param name="xmlReader">XML source.</param>
        public void ReadXml(XmlReader xmlReader)
        {
            //Save XML representation of the object.
            string xml = xmlReader.ReadOuterXml();
            // The whole Tango element is kept in m_xml, and WriteXml writes it back unchanged.
            // Values changed at run time, such as speed, limits or the jog flag, are therefore not
            // saved.
            m_xml.LoadXml(xml);

            // ReadOuterXml consumed the element, so a new reader over the saved string is used for
            // parsing.
            xmlReader = Jaltevio.System.Xml.Helper.GetXmlReader(xmlReader, xml);

            // Elements are read in a fixed order: Port, BaudRate, ShowProtocolWindow and Axes.
            xmlReader.ReadStartElement("Tango");
            m_portName = xmlReader.ReadElementString("Port");
            m_baudRate = xmlReader.ReadElementContentAsInt("BaudRate", "");
            m_showProtocolWindow = bool.Parse(xmlReader.ReadElementString("ShowProtocolWindow"));
            // Axes is a '|'-separated list. For example, "X|Y|M" gives the axes X|Y|M, an
            // m_axesArray of [aX, aY, aM] and aM as the auxiliary axis.
            string[] AxisIn = xmlReader.ReadElementString("Axes").Split('|');

            // An unrecognized name leaves its array entry 0 and adds no bit. When several
            // auxiliary names appear, the last one becomes m_axisAux.
            m_axes = 0;
            m_axesArray = new AxisEnum[AxisIn.Length];
            for (int j = 0; j < AxisIn.Length; j++)
            {
                if (AxisIn[j] == "X")
                {
                    m_axes = m_axes | AxisEnum.aX;
                    m_axesArray[j] = AxisEnum.aX;
                }
                if (AxisIn[j] == "Y")
                {
                    m_axes = m_axes | AxisEnum.aY;
                    m_axesArray[j] = AxisEnum.aY;
                }
                if (AxisIn[j] == "Z")
                {
                    m_axes = m_axes | AxisEnum.aZ;
                    m_axesArray[j] = AxisEnum.aZ;
                }
                if (AxisIn[j] == "M")
                {
                    m_axes = m_axes | AxisEnum.aM;
                    m_axesArray[j] = AxisEnum.aM;
                    m_axisAux = m_axesArray[j];
                }
                if (AxisIn[j] == "R")
                {
                    m_axes = m_axes | AxisEnum.aR;
                    m_axesArray[j] = AxisEnum.aR;
                    m_axisAux = m_axesArray[j];
                }
                if (AxisIn[j] == "TX")
                {
                    m_axes = m_axes | AxisEnum.aTX;
                    m_axesArray[j] = AxisEnum.aTX;
                    m_axisAux = m_axesArray[j];
                }
                if (AxisIn[j] == "TY")
                {
                    m_axes = m_axes | AxisEnum.aTY;
                    m_axesArray[j] = AxisEnum.aTY;
                    m_axisAux = m_axesArray[j];
                }
            }

            //Create Positions according the axes:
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

            // The unit indexer stores one unit slot per entry of m_axesArray, in XML order.
            m_unitIndexer = new CUnitIndexer(m_axesArray);
            // The indexers wrap the same Position objects, so values written through them update
            // m_speed and m_acceleration directly.
            m_speedIndexer = new DoubleIndexer(m_speed);
            m_accelerationIndexer = new DoubleIndexer(m_acceleration);

            m_backlashCompensation = new Position(m_axes);

            //Create the timer for position update
            m_timer = new global::System.Windows.Forms.Timer();
            // The tick handler is attached here, but the timer only starts in Initialize.
            m_timer.Tick += OnTimer_Tick;

            // Both arrays follow the XML axis order, and an entry stays null when its element is
            // absent.
            m_minimum = new Nullable<double>[AxisIn.Length];
            m_maximum = new Nullable<double>[AxisIn.Length];

            //Read All the axis parameters:
            for (int j = 0; j < AxisIn.Length; j++)
            {
                // Each axis has its own element named "Axis" plus its name, such as "AxisX", read
                // in the order given in Axes, with children in a fixed order.
                xmlReader.ReadStartElement("Axis" + AxisIn[j]);

                m_pitch[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("Pitch", "");
                m_gear[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("Gear", "");
                // The unit symbol is looked up in Globals.Units, where the static constructor has
                // added µSteps, degree, rev and mil.
                m_unitIndexer[m_axesArray[j]] = Globals.Units[xmlReader.ReadElementString("Unit")];

                m_axisDirection[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("Direction", "");
                m_switchActive[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("SwitchActive", "");
                m_switchPolarity[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("SwitchPolarity", "");
                m_motorCurrent[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("MotorCurrent", "");
                m_reduction[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("Reduction", "");
                m_acceleration[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("Acceleration", "");
                m_speed[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("Speed", "");
                m_joystickDir[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("JoyStickDir", "");
                // Calibrate is a boolean, represented as a double to standardise the process of initialization
                m_calibrate[m_axesArray[j]] = global::System.Convert.ToDouble(global::System.Convert.ToBoolean(xmlReader.ReadElementString("Calibrate"), CultureInfo.InvariantCulture));

                // A BacklashCompensation of 0 disables the jog pass for that axis.
                m_backlashCompensation[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("BacklashCompensation", "");
                m_axisSign[m_axesArray[j]] = xmlReader.ReadElementContentAsDouble("Sign", "");

                // Minimum and Maximum are optional, but when present they must follow Sign in this
                // order.
                if (xmlReader.Name == "Minimum")
                {
                    m_minimum[j] = xmlReader.ReadElementContentAsDouble("Minimum", "");
                }
                if (xmlReader.Name == "Maximum")
                {
                    m_maximum[j] = xmlReader.ReadElementContentAsDouble("Maximum", "");
                }
                xmlReader.ReadEndElement();
            }

            // These trailing elements come after all the axis blocks.
            m_powerAmplifiers = xmlReader.ReadElementContentAsInt("PowerAmplifiers", "");
            // The refresh interval is in milliseconds and sets how often OnTimer_Tick polls the
            // hardware.
            m_timer.Interval = xmlReader.ReadElementContentAsInt("RefreshIntervalInMs", "");
            m_timeout = xmlReader.ReadElementContentAsInt("TimeOutInS", "");
            // JogEnabled is parsed with the invariant culture, like Calibrate.
            m_jogEnabled = global::System.Convert.ToBoolean(xmlReader.ReadElementString("JogEnabled"), global::System.Globalization.CultureInfo.InvariantCulture);

            // The change handlers are attached only after the XML values are stored, so loading
            // sends no speed or acceleration command while no link exists.
            m_acceleration.PropertyChanged += OnAcceleration_PropertyChanged;
            m_speed.PropertyChanged += OnSpeed_PropertyChanged;

            m_controls = new DeviceControlDictionary();
            // The first control is an on/off switch that stops the axes. The second holds the
            // PositionChanged delay in milliseconds, starting at 0.
            m_controls.Add(new DeviceControl(m_stopMoveControlName, 0.0, DeviceControlFeaturesEnum.dcfOnOff, DeviceControlStateEnum.dcsNone));
            m_controls.Add(new DeviceControl(m_positionChangedDelayControlName, 0, DeviceControlFeaturesEnum.dcfReadWrite, DeviceControlStateEnum.dcsNone));
            // OnControlsPropertyChanged stops the axes when the stop control is switched on, then
            // switches it back off.
            m_controls.PropertyChanged += OnControlsPropertyChanged;

            // This consumes the closing Tango tag.
            xmlReader.ReadEndElement(); //Tango
        }

        /// <summary>
        /// Writes the object to an XML stream.
        /// </summary>
        /// <param name="xmlWriter">XML output.</param>
        public void WriteXml(XmlWriter xmlWriter)
        {
            // The XML captured by ReadXml is written out unchanged.
            m_xml.WriteTo(xmlWriter);
        }
        #endregion

    }

}
