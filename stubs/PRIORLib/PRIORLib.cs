// Stand-in for Prior Scientific's PRIORLib COM library (ProScan controller): a stage that holds and reports the position it was sent to.
using System;

namespace PRIORLib
{
    /// <summary>
    /// The one controller that every interface class of the library talks to.
    /// </summary>
    internal static class Controller
    {
        internal static bool Connected;
        internal static double X;
        internal static double Y;
        internal static double Z;
        internal static int JoystickEnable;

        internal const int Ok = 0;
        internal const int NotConnected = -10001;

        /// <summary>
        /// The serial port the controller is plugged into (the stage's default, COM4); nothing answers on the others.
        /// </summary>
        internal const int Port = 4;
    }

    /// <summary>
    /// Connection and moves of the whole controller.
    /// </summary>
    public class ScanClass
    {
        public int Connect(ref int Port)
        {
            if (Port != Controller.Port)
            {
                return Controller.NotConnected;
            }
            Controller.Connected = true;
            return Controller.Ok;
        }

        public int DisConnect()
        {
            if (!Controller.Connected)
            {
                return Controller.NotConnected;
            }
            Controller.Connected = false;
            return Controller.Ok;
        }

        /// <summary>
        /// Moves end at once here, so the controller is never seen moving.
        /// </summary>
        public int IsMoving(ref int result)
        {
            if (!Controller.Connected)
            {
                return Controller.NotConnected;
            }
            result = 0;
            return Controller.Ok;
        }

        public int MoveXYZtoAbsolute(double X, double Y, double Z)
        {
            if (!Controller.Connected)
            {
                return Controller.NotConnected;
            }
            Controller.X = X;
            Controller.Y = Y;
            Controller.Z = Z;
            return Controller.Ok;
        }

        public int InterruptAllMotion()
        {
            return Controller.Connected ? Controller.Ok : Controller.NotConnected;
        }

        public int RestoreDefaults()
        {
            return Controller.Connected ? Controller.Ok : Controller.NotConnected;
        }
    }

    /// <summary>
    /// The XY stage.
    /// </summary>
    public class StageClass
    {
        public double XPosition
        {
            get { return Controller.X; }
        }

        public double YPosition
        {
            get { return Controller.Y; }
        }

        /// <summary>
        /// Defines the current spot as the given coordinates, without moving.
        /// </summary>
        public int SetPosition(double X, double Y)
        {
            if (!Controller.Connected)
            {
                return Controller.NotConnected;
            }
            Controller.X = X;
            Controller.Y = Y;
            return Controller.Ok;
        }

        public int JoystickEnable
        {
            get { return Controller.JoystickEnable; }
            set { Controller.JoystickEnable = value; }
        }

        public double MaxAcceleration { get; set; }

        public double MaxSpeed { get; set; }

        public double RunningCurrent { get; set; }

        public short XHostDirection { get; set; }

        public short YHostDirection { get; set; }

        public short XJoystickDirection { get; set; }

        public short YJoystickDirection { get; set; }
    }

    /// <summary>
    /// The focus (Z) drive.
    /// </summary>
    public class ZClass
    {
        public double Position
        {
            get { return Controller.Z; }
            set { Controller.Z = value; }
        }

        public int MoveToAbsolute(double Position)
        {
            if (!Controller.Connected)
            {
                return Controller.NotConnected;
            }
            Controller.Z = Position;
            return Controller.Ok;
        }

        public double MaxAcceleration { get; set; }

        public double MaxSpeed { get; set; }

        public double RunningCurrent { get; set; }

        public short HostDirection { get; set; }

        public short JoystickDirection { get; set; }
    }

    /// <summary>
    /// The encoders of the three axes (1 enabled, 0 not).
    /// </summary>
    public class EncodersClass
    {
        public int XEnable { get; set; } = 1;

        public int YEnable { get; set; } = 1;

        public int ZEnable { get; set; } = 1;
    }
}
