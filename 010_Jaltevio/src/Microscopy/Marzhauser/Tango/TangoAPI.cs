/*
 * Declares static P/Invoke entry points into a native motion-controller library and keeps a table
 * that maps numeric error codes to English messages. LSX_CreateLSID returns an integer through its
 * out parameter. Every other declaration takes an integer of that kind as its first argument, so
 * that one value ties a caller's calls together. Each entry point returns an int status, and
 * LSX_GetError also writes an Int32 code. ErrorTranslations turns such codes into text, but it
 * stays empty until InitializeTranslations has run once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jaltevio.Microscopy.Marzhauser.Tango
{
    /// <summary>
    /// All members are static. The extern declarations need no instance, and the translation table
    /// lives in static fields shared by every caller in the application domain.
    /// </summary>
    public class TangoAPI
    {
        /// <summary>
        /// The runtime loads Tango_DLL.dll the first time any extern here is called, not when the
        /// class loads. A missing file shows up then as DllNotFoundException, and a missing export
        /// as EntryPointNotFoundException. No EntryPoint is set, so the export looked up is the
        /// method name itself. With out Int32, the runtime passes the address of a 4-byte slot, and
        /// the caller's variable holds whatever the native code wrote there.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_CreateLSID(out Int32 plLSID);
        /// <summary>
        /// The integer is taken by value rather than out, so the caller's variable keeps its old
        /// value after the call; nothing here resets it.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_FreeLSID(Int32 lLSID);
        /// <summary>
        /// StdCall means the callee pops its own arguments. A native export built with a different
        /// convention would unbalance the stack in a 32-bit process, which the debugger can report
        /// as PInvokeStackImbalance. On 64-bit Windows the setting has no effect, because a single
        /// calling convention applies.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_Connect(Int32 lLSID);
        /// <summary>
        /// pcAComName is a byte[] rather than a string, so no character-set conversion takes place.
        /// The runtime pins the blittable array and passes a pointer to its first element, and the
        /// caller encodes the name into bytes itself. bAShowProt, like every parameter with a b
        /// prefix here, is a plain Int32 rather than a bool.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_ConnectSimple(Int32 lLSID, Int32 lAnInterfaceType, byte[] pcAComName, Int32 lABaudRate, Int32 bAShowProt);
        /// <summary>
        /// The call takes only the integer, so the returned int is the only way it reports an
        /// outcome. SetLastError is left at its default on all these declarations, so
        /// Marshal.GetLastWin32Error carries nothing from them.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_Disconnect(Int32 lLSID);
        /// <summary>
        /// For output buffers the native code writes straight into the pinned array. lMaxLen
        /// travels as a separate argument, so nothing on the managed side ties it to the array's
        /// real Length. Passing buffer.Length keeps the two in step, and the caller decodes the
        /// bytes afterwards, for example with an Encoding.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetDLLVersionString(Int32 lLSID, byte[] pcVers, Int32 lMaxLen);
        /// <summary>
        /// The return type is written Int32 where its neighbours use int. Both names mean
        /// System.Int32, so callers treat the result the same way.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 LSX_GetSerialNr(Int32 lLSID, byte[] pcSerialNr, Int32 lMaxLen);
        /// <summary>
        /// A null array is passed as a null pointer, and the runtime never resizes the array. A
        /// caller that wants text back must allocate an array of the needed size before the call.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 LSX_GetStageSN(Int32 lLSID, byte[] pcSN, Int32 lMaxLen);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetVersionStr(Int32 lLSID, byte[] pcVers, Int32 lMaxLen);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetVersionStrInfo(Int32 lLSID, byte[] pcVersInfo, Int32 lMaxLen);
        /// <summary>
        /// Two integers come back from this call: the returned int and the Int32 written through
        /// plErrorCode. Either can be looked up with TryGetValue on ErrorTranslations, which is
        /// keyed by int.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetError(Int32 lLSID, out Int32 plErrorCode);
        /// <summary>
        /// The status arrives as raw bytes in the caller's array rather than as a string, so
        /// decoding and trimming are left to the caller.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetStatus(Int32 lLSID, byte[] pcStat, Int32 lMaxLen);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetStatusAxis(Int32 lLSID, byte[] pcStatusAxisStr, Int32 lMaxLen);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetStatusLimit(Int32 lLSID, byte[] pcLimit, Int32 lMaxLen);
        /// <summary>
        /// lValue is a plain Int32 with no enum behind it. The compiler accepts any number, and no
        /// range is checked before the value reaches native code.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetAutoStatus(Int32 lLSID, Int32 lValue);
        /// <summary>
        /// The four out doubles are matched by position, not by name. The fourth slot is the same
        /// slot whether a declaration calls it pdR or pdA, because parameter names are not
        /// marshaled.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetCalibOffset(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        /// <summary>
        /// Doubles are passed by value as 8-byte IEEE values, so marshaling adds no rounding; a
        /// literal such as 0.1 arrives as the same nearest double the caller holds.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetCalibOffset(Int32 lLSID, double dX, double dY, double dZ, double dR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetRMOffset(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetRMOffset(Int32 lLSID, double dX, double dY, double dZ, double dR);
        /// <summary>
        /// The four out Int32 slots are in the same order as the by-value arguments of
        /// LSX_SetCalibrateDir. Values read here can therefore be passed back to that setter in the
        /// same positions.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetCalibrateDir(Int32 lLSID, out Int32 plXD, out Int32 plYD, out Int32 plZD, out Int32 plAD);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetCalibrateDir(Int32 lLSID, Int32 lXD, Int32 lYD, Int32 lZD, Int32 lAD);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetCalibBackSpeed(Int32 lLSID, Int32 lSpeed);
        /// <summary>
        /// The setter takes the Int32 by value and this getter returns it through out. A round trip
        /// reads into a variable here and passes that variable to LSX_SetCalibBackSpeed.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetCalibBackSpeed(Int32 lLSID, out Int32 plSpeed);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_Calibrate(Int32 lLSID);
        /// <summary>
        /// At the managed level, the extra lFlags Int32 is the only difference from LSX_Calibrate.
        /// Its value is passed through unchanged.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_CalibrateEx(Int32 lLSID, Int32 lFlags);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_RMeasure(Int32 lLSID);
        /// <summary>
        /// LSX_RMeasure and LSX_RMeasureEx relate the same way as the two calibrate declarations:
        /// same handle, plus one extra Int32.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_RMeasureEx(Int32 lLSID, Int32 lFlags);
        /// <summary>
        /// All four axis targets are sent together, followed by bWait as an Int32. A caller that
        /// has only one axis value can use LSX_MoveAbsSingleAxis, which takes an axis index and a
        /// single double instead.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_MoveAbs(Int32 lLSID, double dX, double dY, double dZ, double dA, Int32 bWait);
        /// <summary>
        /// lAxis is an untyped Int32 index with no enum in this class. The mapping from number to
        /// axis therefore lives entirely in the native library, and callers must use the same
        /// numbering across all single-axis declarations.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_MoveAbsSingleAxis(Int32 lLSID, Int32 lAxis, double dValue, Int32 bWait);
        /// <summary>
        /// This has the same argument shape and order as LSX_MoveAbs. At a call site, switching
        /// between the two changes only the method name.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_MoveRel(Int32 lLSID, double dX, double dY, double dZ, double dA, Int32 bWait);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_MoveRelShort(Int32 lLSID);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_MoveRelSingleAxis(Int32 lLSID, Int32 lAxis, double dValue, Int32 bWait);
        /// <summary>
        /// bRelative and bWait are both Int32, and C# has no implicit bool-to-int conversion.
        /// Callers write 1 or 0, or b ? 1 : 0, when they hold a bool. lAxisCount comes last and is
        /// passed as given.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_MoveEx(Int32 lLSID, double dX, double dY, double dZ, double dR, Int32 bRelative, Int32 bWait, Int32 lAxisCount);
        /// <summary>
        /// This takes the same four doubles as LSX_MoveAbs but has no bWait argument, so the call
        /// has only the handle and the four targets.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_Go(Int32 lLSID, double dX, double dY, double dZ, double dA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GoSingleAxis(Int32 lLSID, Int32 lAxis, double dValue);
        /// <summary>
        /// Like LSX_Go, this has no bWait, but it adds lAxisCount as a trailing Int32. Argument
        /// order must match the native export exactly, because the arguments are laid out by
        /// position.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GoEx(Int32 lLSID, double dX, double dY, double dZ, double dA, Int32 lAxisCount);
        /// <summary>
        /// The declaration alone gives no sign of whether the native code wrote the four outputs.
        /// Callers check the returned int before trusting the positions.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetPos(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdA);
        /// <summary>
        /// This returns the same four outputs as LSX_GetPos, plus an input Int32 bEncoder placed
        /// after them. Ins and outs may interleave freely, because each is its own positional
        /// argument.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetPosEx(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR, Int32 bEncoder);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetPos(Int32 lLSID, double dX, double dY, double dZ, double dA);
        /// <summary>
        /// A single position comes back through one out double. Reading all axes this way takes one
        /// call per axis index, whereas LSX_GetPos fills all four at once.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetPosSingleAxis(Int32 lLSID, Int32 lAxis, out double pdPos);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetDistance(Int32 lLSID, double dX, double dY, double dZ, double dA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetPitch(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetPitch(Int32 lLSID, double dX, double dY, double dZ, double dA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetGear(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetGear(Int32 lLSID, double dX, double dY, double dZ, double dA);
        /// <summary>
        /// The velocity getter and the setter at the next declaration use the same X, Y, Z, A
        /// order. Four doubles read here can be passed back unchanged.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetVel(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetVel(Int32 lLSID, double dX, double dY, double dZ, double dA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetAccel(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetAccel(Int32 lLSID, double dX, double dY, double dZ, double dA);
        /// <summary>
        /// Here the fourth output is named pdR while LSX_GetVel names it pdA. Only position counts,
        /// so the fourth variable is filled the same way in both.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetVelFac(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetVelFac(Int32 lLSID, double dX, double dY, double dZ, double dR);
        /// <summary>
        /// This takes one axis index and one double instead of the four values LSX_SetVel needs.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetVelSingleAxis(Int32 lLSID, Int32 lAxis, double dVel);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetAccelSingleAxis(Int32 lLSID, Int32 lAxis, double dAccel);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetReduction(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetReduction(Int32 lLSID, double dX, double dY, double dZ, double dA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetMotorCurrent(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetMotorCurrent(Int32 lLSID, double dX, double dY, double dZ, double dA);
        /// <summary>
        /// The flag goes over as a 4-byte Int32. No bool marshaling is involved, so the native side
        /// receives exactly the integer the caller supplies.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetPowerAmplifier(Int32 lLSID, Int32 bAmplifier);
        /// <summary>
        /// The Int32 counterpart of the setter above comes back through out. The caller compares it
        /// as an integer rather than as a bool.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetPowerAmplifier(Int32 lLSID, out Int32 pbAmplifier);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetDimensions(Int32 lLSID, out Int32 plXD, out Int32 plYD, out Int32 plZD, out Int32 plAD);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetDimensions(Int32 lLSID, Int32 lXD, Int32 lYD, Int32 lZD, Int32 lAD);
        /// <summary>
        /// A single Int32 comes back. Whatever the native side packs into it reaches the caller as
        /// one value, and the caller interprets it.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetActiveAxes(Int32 lLSID, out Int32 plFlags);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetActiveAxes(Int32 lLSID, Int32 lFlags);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetAxisDirection(Int32 lLSID, out Int32 plXD, out Int32 plYD, out Int32 plZD, out Int32 plAD);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetAxisDirection(Int32 lLSID, Int32 lXD, Int32 lYD, Int32 lZD, Int32 lAD);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSwitches(Int32 lLSID, out Int32 plFlags);
        /// <summary>
        /// The getter names its last output plRP while LSX_SetSwitchPolarity names its last input
        /// lAP. Both are the fourth position, so a read-then-write round trip lines up.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSwitchPolarity(Int32 lLSID, out Int32 plXP, out Int32 plYP, out Int32 plZP, out Int32 plRP);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetSwitchPolarity(Int32 lLSID, Int32 lXP, Int32 lYP, Int32 lZP, Int32 lAP);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSwitchActive(Int32 lLSID, out Int32 plXA, out Int32 plYA, out Int32 plZA, out Int32 plRA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetSwitchActive(Int32 lLSID, Int32 lXA, Int32 lYA, Int32 lZA, Int32 lAA);
        /// <summary>
        /// One axis index goes in and one Int32 comes out, so querying every axis means one call
        /// per index.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetLimitControl(Int32 lLSID, Int32 lAxis, out Int32 pbActive);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetLimitControl(Int32 lLSID, Int32 lAxis, Int32 bActive);
        /// <summary>
        /// Each call returns a pair of doubles for one axis: the lower bound first, then the upper.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetLimit(Int32 lLSID, Int32 lAxis, out double pdMinRange, out double pdMaxRange);
        /// <summary>
        /// dMinRange comes before dMaxRange. Nothing on the managed side checks that the first is
        /// smaller, so swapped arguments reach native code as given.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetLimit(Int32 lLSID, Int32 lAxis, double dMinRange, double dMaxRange);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetAutoLimitAfterCalibRM(Int32 lLSID, Int32 lFlags);
        /// <summary>
        /// This is the out counterpart of LSX_SetAutoLimitAfterCalibRM. The Int32 read here can be
        /// passed straight back to that setter.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetAutoLimitAfterCalibRM(Int32 lLSID, out Int32 plFlags);
        /// <summary>
        /// Two Int32 flags follow the handle. Their order, bPositionCount then bEncoder, is the
        /// same as in LSX_SetHandWheelOn.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetJoystickOn(Int32 lLSID, Int32 bPositionCount, Int32 bEncoder);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetJoystickOff(Int32 lLSID);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetJoystickDir(Int32 lLSID, out Int32 plXD, out Int32 plYD, out Int32 plZD, out Int32 plRD);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetJoystickDir(Int32 lLSID, Int32 lXD, Int32 lYD, Int32 lZD, Int32 lAD);
        /// <summary>
        /// Four separate Int32 outputs come back in one call. Reading one of them still requires
        /// variables for all four, although C# allows out _ discards for the unneeded ones.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetJoystick(Int32 lLSID, out Int32 pbJoystickOn, out Int32 pbManual, out Int32 pbPositionCount, out Int32 pbEncoder);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SoftwareReset(Int32 lLSID);
        /// <summary>
        /// The mask is read through out here and written by value through LSX_SetEncoderMask as
        /// lValue. The names differ, but the type and size match.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetEncoderMask(Int32 lLSID, out Int32 plFlags);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetEncoderMask(Int32 lLSID, Int32 lValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetEncoderPeriod(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetEncoderPeriod(Int32 lLSID, double dX, double dY, double dZ, double dA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetEncoderRefSignal(Int32 lLSID, out Int32 plXR, out Int32 plYR, out Int32 plZR, out Int32 plRR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetEncoderRefSignal(Int32 lLSID, Int32 lXR, Int32 lYR, Int32 lZR, Int32 lAR);
        /// <summary>
        /// An Int32 comes back through out here, while LSX_SetEncoderPosition takes the same kind
        /// of Int32 by value.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetEncoderPosition(Int32 lLSID, out Int32 pbValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetEncoderPosition(Int32 lLSID, Int32 bValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetEncoderActive(Int32 lLSID, out Int32 plFlags);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetEncoderActive(Int32 lLSID, Int32 lFlags);
        /// <summary>
        /// Four doubles come back at once. This is the double-valued counterpart to the Int32 flags
        /// that the other encoder getters return.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetEncoder(Int32 lLSID, out double pdXP, out double pdYP, out double pdZP, out double pdRP);
        /// <summary>
        /// Only the integer is passed; no axis selection or value travels with this call.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetAbortFlag(Int32 lLSID);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetShowProt(Int32 lLSID, Int32 bShowProt);
        /// <summary>
        /// Two arrays travel in one call: pcStr carries outgoing bytes and pcRet receives reply
        /// bytes, and the runtime pins both for the duration of the call. A single lMaxLen
        /// accompanies the two arrays. bReadLine and lTimeOut are plain Int32s whose meaning is
        /// decided by the native side.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SendString(Int32 lLSID, byte[] pcStr, byte[] pcRet, Int32 lMaxLen, Int32 bReadLine, Int32 lTimeOut);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetRefSpeed(Int32 lLSID, Int32 lSpeed);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetRefSpeed(Int32 lLSID, out Int32 plSpeed);
        /// <summary>
        /// This takes only the integer. LSX_StopAxesEx adds an Int32 lFlags that is passed through
        /// unchanged.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_StopAxes(Int32 lLSID);
        /// <summary>
        /// The path is bytes, not a string, so a file name with non-ASCII characters depends on the
        /// encoding the caller picks. Encoding.UTF8 and a single-byte code page produce different
        /// bytes for the same name.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_LoadConfig(Int32 lLSID, byte[] pcFileName);
        /// <summary>
        /// This has the same single byte[] file-name argument as LSX_LoadConfig, so both calls need
        /// the same encoding choice to refer to the same file.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SaveConfig(Int32 lLSID, byte[] pcFileName);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_ReadControlPars(Int32 lLSID);
        /// <summary>
        /// This takes only the handle. It binds the export named LSX_SetCtrlPars, which differs
        /// from LSX_SetControlPars further down.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetCtrlPars(Int32 lLSID);
        /// <summary>
        /// The four velocity outputs come back in the same positional order as LSX_GetVel's four
        /// outputs.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_IsVel(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_IsVelSingleAxis(Int32 lLSID, Int32 lAxis, out double pdVel);
        /// <summary>
        /// int and Int32 name the same type, so the mixed spelling here has no effect on
        /// marshaling.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetDelay(Int32 lLSID, int lDelay);
        /// <summary>
        /// An index and an Int32 value select and set a single output. LSX_SetDigitalOutputs
        /// further down takes one Int32 for all outputs at once.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetDigitalOutput(Int32 lLSID, Int32 lIndex, Int32 bValue);
        /// <summary>
        /// The inputs come back as one out int, so any per-input value has to be extracted from
        /// that integer by the caller.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetDigitalInputs(Int32 lLSID, out int plValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetAnalogOutput(Int32 lLSID, Int32 lIndex, Int32 lValue);
        /// <summary>
        /// The index goes in by value and the reading comes back through out Int32. Reading several
        /// inputs takes one call per index.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetAnalogInput(Int32 lLSID, Int32 lIndex, out Int32 plValue);
        /// <summary>
        /// Four Int32 outputs come back in one call, one per key position.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetHdiKeys(Int32 lLSID, out Int32 plKey1, out Int32 plKey2, out Int32 plKey3, out Int32 plKey4);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_StopAxesEx(Int32 lLSID, Int32 lFlags);
        /// <summary>
        /// This has the same signature as LSX_SetCtrlPars but binds a different export name. Each
        /// extern resolves its own name the first time it is called, so one can be absent from the
        /// DLL without affecting calls to the other.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetControlPars(Int32 lLSID);
        /// <summary>
        /// Three Int32 outputs come back in the fixed order plPT100, plMV, plV24.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetAnalogInputs2(Int32 lLSID, out Int32 plPT100, out Int32 plMV, out Int32 plV24);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetSpeedPoti(Int32 lLSID, Int32 bSpeedPoti);
        /// <summary>
        /// Four mode values are passed as Int32s by value. LSX_GetTVRMode further down reads them
        /// back in the same order.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetTVRMode(Int32 lLSID, Int32 lXT, Int32 lYT, Int32 lZT, Int32 lAT);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetDigIO_Off(Int32 lLSID, Int32 lIndex);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetDigIO_Polarity(Int32 lLSID, Int32 lIndex, Int32 bHigh);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetDigIO_EmergencyStop(Int32 lLSID, Int32 lIndex);
        /// <summary>
        /// bFkt is written int rather than Int32, which is the same type. dDist and lAxis follow
        /// it, so the argument order is index, flag, distance, axis.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetDigIO_Distance(Int32 lLSID, Int32 lIndex, int bFkt, double dDist, Int32 lAxis);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetHandWheelOn(Int32 lLSID, Int32 bPositionCount, Int32 bEncoder);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetHandWheelOff(Int32 lLSID);
        /// <summary>
        /// This setter writes four factors, and LSX_GetFactorTVR reads four doubles back in the
        /// same positions.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetFactorTVR(Int32 lLSID, double dX, double dY, double dZ, double dA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetTargetWindow(Int32 lLSID, double dX, double dY, double dZ, double dA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetController(Int32 lLSID, Int32 lXC, Int32 lYC, Int32 lZC, Int32 lAC);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetControllerCall(Int32 lLSID, Int32 lCtrCall);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetControllerSteps(Int32 lLSID, double dX, double dY, double dZ, double dA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetControllerFactor(Int32 lLSID, double dX, double dY, double dZ, double dA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetControllerTWDelay(Int32 lLSID, Int32 lCtrTWDelay);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetShowCmdList(Int32 lLSID, Int32 bShowCmdList);
        /// <summary>
        /// The flag goes over as an Int32. LSX_SetWriteLogTextFN adds a byte[] file name after the
        /// same kind of flag.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetWriteLogText(Int32 lLSID, Int32 bAWriteLogText);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetControllerTimeout(Int32 lLSID, Int32 lACtrTimeout);
        /// <summary>
        /// This returns a single count through out Int32. LSX_GetSnapshotPosArray takes an Int32
        /// index for one entry at a time.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSnapshotCount(Int32 lLSID, out Int32 plSnsCount);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSnapshotPos(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetCorrTblOff(Int32 lLSID);
        /// <summary>
        /// The file name is bytes and needs the same encoding care as LSX_LoadConfig.
        /// LSX_SetCorrTblOff takes only the handle.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetCorrTblOn(Int32 lLSID, byte[] pcAFileName);
        /// <summary>
        /// One Int32 flag precedes four doubles, and each is placed by position in the native call.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetFactorMode(Int32 lLSID, Int32 bAFactorMode, double dX, double dY, double dZ, double dA);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetSnapshot(Int32 lLSID, Int32 bASnapshot);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetSnapshotPar(Int32 lLSID, Int32 bHigh, Int32 bAutoMode);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetTrigger(Int32 lLSID, Int32 bATrigger);
        /// <summary>
        /// Axis, mode and signal are Int32s, and the distance is a double. LSX_GetTriggerPar
        /// further down returns the same four values in the same order.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetTriggerPar(Int32 lLSID, Int32 lAxis, Int32 lMode, Int32 lSignal, double dDistance);
        /// <summary>
        /// The language text is passed as raw bytes, so the caller chooses the encoding.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetLanguage(Int32 lLSID, byte[] pcPLN);
        /// <summary>
        /// lIndex goes in by value and the four doubles come out. Bounds are not checked on the
        /// managed side, so any index reaches native code unchanged.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSnapshotPosArray(Int32 lLSID, Int32 lIndex, out double pdX, out double pdY, out double pdZ, out double pdR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_LStepSave(Int32 lLSID);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetBPZ(Int32 lLSID, Int32 lAValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetBPZTrackballFactor(Int32 lLSID, double dAValue);
        /// <summary>
        /// The four backlash doubles match the four outputs of LSX_GetBPZTrackballBackLash by
        /// position.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetBPZTrackballBackLash(Int32 lLSID, double dX, double dY, double dZ, double dR);
        /// <summary>
        /// An Int32 parameter selector comes before the double value. LSX_GetBPZJoyspeed takes the
        /// same selector and returns the value through out.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetBPZJoyspeed(Int32 lLSID, Int32 lAPar, double dAValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetJoystickWindow(Int32 lLSID, Int32 lAValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetCurrentDelay(Int32 lLSID, Int32 lX, Int32 lY, Int32 lZ, Int32 lR);
        /// <summary>
        /// Two results come back: the returned int and pbATimeout through out Int32. The caller
        /// reads both to tell a completed wait from a timed-out one, as the native side reports
        /// them.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_WaitForAxisStop(Int32 lLSID, Int32 lAFlags, Int32 lATimeoutValue, out Int32 pbATimeout);
        /// <summary>
        /// This has exactly the same shape as LSX_SendString, with two pinned byte arrays, one
        /// lMaxLen, a line flag and a timeout.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SendStringPosCmd(Int32 lLSID, byte[] pcStr, byte[] pcRet, Int32 lMaxLen, Int32 bReadLine, Int32 lTimeOut);
        /// <summary>
        /// A single Int32 is written for all digital outputs together. LSX_SetDigitalOutputsE
        /// further down has the same shape.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetDigitalOutputs(Int32 lLSID, Int32 lValue);
        /// <summary>
        /// A flag and a byte[] file name are passed together. The file name is raw bytes, as with
        /// the other path arguments here.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetWriteLogTextFN(Int32 lLSID, Int32 bAWriteLogText, byte[] pcALogFN);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetDigitalOutputsE(Int32 lLSID, Int32 lValue);
        /// <summary>
        /// This mirrors LSX_GetDigitalInputs, returning one out int, but binds a different export
        /// name.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetDigitalInputsE(Int32 lLSID, out int plValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_EnableCommandRetry(Int32 lLSID, Int32 bAValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetXYAxisComp(Int32 lLSID, Int32 lValue);
        /// <summary>
        /// This is another buffer-and-length call of the same form as LSX_GetVersionStr. The caller
        /// supplies the array and its length.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetVersionStrDet(Int32 lLSID, byte[] pcVersDet, Int32 lMaxLen);
        /// <summary>
        /// Three separate Int32 timeouts are passed in the fixed order lAtoRead, lAtoMove,
        /// lAtoCalibrate.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetCommandTimeout(Int32 lLSID, Int32 lAtoRead, Int32 lAtoMove, Int32 lAtoCalibrate);
        /// <summary>
        /// Both the name and the value are Int32s, so this one declaration covers any pairing the
        /// native side accepts.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetExtValue(Int32 lLSID, Int32 lAName, Int32 lAValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_FlushBuffer(Int32 lLSID, Int32 lAValue);
        /// <summary>
        /// Offset is a byte, so only 0 to 255 can be addressed. A cast from a larger int wraps in
        /// an unchecked context; for example, (byte)300 becomes 44. The value comes back through
        /// out byte, one byte per call.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetEEPRomValue(Int32 lLSID, byte Offset, out byte pValue);
        /// <summary>
        /// This takes the same one-byte Offset as the getter, plus a one-byte Value. Writing an int
        /// requires an explicit cast, which keeps only the low 8 bits; for example, (byte)260 is 4.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetEEPRomValue(Int32 lLSID, byte Offset, byte Value);
        /// <summary>
        /// This is the out counterpart of LSX_SetXYAxisComp above. The Int32 read here can be
        /// passed straight back.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetXYAxisComp(Int32 lLSID, out Int32 plValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSpeedPoti(Int32 lLSID, out Int32 pbSpePoti);
        /// <summary>
        /// The four Int32 outputs line up by position with the by-value arguments of
        /// LSX_SetCurrentDelay.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetCurrentDelay(Int32 lLSID, out Int32 plX, out Int32 plY, out Int32 plZ, out Int32 plR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetOutFuncLev(Int32 lLSID, double dX, double dY, double dZ, double dR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetOutFuncLev(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetMotorTablePatch(Int32 lLSID, Int32 bActive);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetMotorTablePatch(Int32 lLSID, out Int32 pbActive);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetJoystickFilter(Int32 lLSID, Int32 bActive);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetJoystickFilter(Int32 lLSID, out Int32 pbActive);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetStopPolarity(Int32 lLSID, Int32 bHighActiv);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetStopPolarity(Int32 lLSID, out Int32 pbHighActiv);
        /// <summary>
        /// An Int32 region selector comes first, then the lower level and the upper level as
        /// doubles, in that order.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetVLevel(Int32 lLSID, Int32 lVRegion, double dDownLevel, double dUppLevel);
        /// <summary>
        /// The same region selector goes in, and the two levels come back through out in the
        /// setter's order.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetVLevel(Int32 lLSID, Int32 lVRegion, out double pdDownLevel, out double pdUppLevel);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetStopAccel(Int32 lLSID, double dXD, double dYD, double dZD, double dAD);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetStopAccel(Int32 lLSID, out double pdXD, out double pdYD, out double pdZD, out double pdAD);
        /// <summary>
        /// The output is an unsigned 32-bit value, so a set high bit reads as a large positive
        /// number. For example, the bit pattern 0x80000000 arrives as 2147483648, where an Int32
        /// would show -2147483648.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSecurityErr(Int32 lLSID, out uint pdwValue);
        /// <summary>
        /// This uses the same uint output type as LSX_GetSecurityErr, so callers compare it with
        /// unsigned values.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSecurityStatus(Int32 lLSID, out uint pdwValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetDelay(Int32 lLSID, out Int32 plDelay);
        /// <summary>
        /// This is the out counterpart of LSX_SetDistance. It returns four doubles in the same
        /// positions the setter takes them.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetDistance(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        /// <summary>
        /// lFlags is a raw Int32 passed unchanged. Unlike the set-position call, no coordinates
        /// travel with it.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_ClearPos(Int32 lLSID, Int32 lFlags);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetDigJoySpeed(Int32 lLSID, double dX, double dY, double dZ, double dR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetDigJoySpeed(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetJoystickWindow(Int32 lLSID, out Int32 plAValue);
        /// <summary>
        /// Three Int32 outputs are returned, in the same order as the first three of
        /// LSX_GetJoystick's four.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetHandWheel(Int32 lLSID, out Int32 pbHandWheelOn, out Int32 pbPositionCount, out Int32 pbEncoder);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetBPZ(Int32 lLSID, out Int32 plAValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetBPZTrackballFactor(Int32 lLSID, out double pdAValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetBPZTrackballBackLash(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        /// <summary>
        /// This mixes an input selector with an output double. The selector must match the one used
        /// with LSX_SetBPZJoyspeed to read back the same setting.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetBPZJoyspeed(Int32 lLSID, Int32 lAPar, out double pdAValue);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetTVRMode(Int32 lLSID, out Int32 plXT, out Int32 plYT, out Int32 plZT, out Int32 plRT);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetFactorTVR(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetTVROutMode(Int32 lLSID, Int32 lXT, Int32 lYT, Int32 lZT, Int32 lRT);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetTVROutMode(Int32 lLSID, out Int32 plXT, out Int32 plYT, out Int32 plZT, out Int32 plRT);
        /// <summary>
        /// Resolution values are Int32s by value. LSX_GetTVROutResolution returns them through out
        /// in the same positions.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetTVROutResolution(Int32 lLSID, Int32 lX, Int32 lY, Int32 lZ, Int32 lR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetTVROutResolution(Int32 lLSID, out Int32 plX, out Int32 plY, out Int32 plZ, out Int32 plR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetTVROutPitch(Int32 lLSID, double dX, double dY, double dZ, double dR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetTVROutPitch(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetVelTVRO(Int32 lLSID, double dX, double dY, double dZ, double dR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetVelTVRO(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetAccelTVRO(Int32 lLSID, double dX, double dY, double dZ, double dR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetAccelTVRO(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        /// <summary>
        /// This has the same shape as LSX_SetVelSingleAxis: one axis index and one double instead
        /// of four.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetVelSingleAxisTVRO(Int32 lLSID, Int32 lAxis, double dVel);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetAccelSingleAxisTVRO(Int32 lLSID, Int32 lAxis, double dAccel);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetPosTVRO(Int32 lLSID, double dX, double dY, double dZ, double dR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetPosTVRO(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        /// <summary>
        /// This has the same argument order as LSX_MoveAbs, with four targets then bWait as an
        /// Int32. Only the export name differs.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_MoveAbsTVRO(Int32 lLSID, double dX, double dY, double dZ, double dR, Int32 bWait);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_MoveRelTVRO(Int32 lLSID, double dX, double dY, double dZ, double dR, Int32 bWait);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_MoveRelTVROSingleAxis(Int32 lLSID, Int32 lAxis, double dValue, Int32 bWait);
        /// <summary>
        /// This follows the same single-axis shape as LSX_MoveAbsSingleAxis: axis index, value,
        /// then wait flag.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_MoveAbsTVROSingleAxis(Int32 lLSID, Int32 lAxis, double dValue, Int32 bWait);
        /// <summary>
        /// Status text comes back in a caller-supplied buffer, like LSX_GetStatus, with the same
        /// separate length argument.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetStatusTVRO(Int32 lLSID, byte[] pcStat, Int32 lMaxLen);
        /// <summary>
        /// This is the out counterpart of LSX_SetTargetWindow, returning four doubles in the same
        /// positions.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetTargetWindow(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetController(Int32 lLSID, out Int32 plXC, out Int32 plYC, out Int32 plZC, out Int32 plRC);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetControllerCall(Int32 lLSID, out Int32 plCtrCall);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetControllerSteps(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetControllerFactor(Int32 lLSID, out double pdX, out double pdY, out double pdZ, out double pdR);
        /// <summary>
        /// The output is declared as out int rather than out Int32, which is the same type, so
        /// callers use an ordinary int variable.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetControllerTWDelay(Int32 lLSID, out int plCtrTWDelay);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetControllerTimeout(Int32 lLSID, out int plACtrTimeout);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetCtrFastMoveOn(Int32 lLSID);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetCtrFastMoveOff(Int32 lLSID);
        /// <summary>
        /// The Int32 read here reflects whatever the two on and off calls above have left on the
        /// native side. Neither of those calls takes a value.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetCtrFastMove(Int32 lLSID, out Int32 pbActive);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_ClearCtrFastMoveCounter(Int32 lLSID);
        /// <summary>
        /// Four Int32 counters come back through out, one per axis position.
        /// LSX_ClearCtrFastMoveCounter takes only the handle.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetCtrFastMoveCounter(Int32 lLSID, out Int32 plXC, out Int32 plYC, out Int32 plZC, out Int32 plRC);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_ClearEncoder(Int32 lLSID, Int32 lAxis);
        /// <summary>
        /// This is the out counterpart of LSX_SetTrigger; the Int32 read here can be passed back
        /// unchanged.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetTrigger(Int32 lLSID, out Int32 pbATrigger);
        /// <summary>
        /// The output types are mixed: three out Int32 and one out double. Each pointer is typed
        /// separately, so the native code must write a 4-byte integer to each of the first three
        /// and an 8-byte double to the last, in this order.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetTriggerPar(Int32 lLSID, out Int32 plAxis, out Int32 plMode, out Int32 plSignal, out double pdDistance);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetTrigCount(Int32 lLSID, Int32 lValue);
        /// <summary>
        /// This is the out counterpart of LSX_SetTrigCount, returning the Int32 through out.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetTrigCount(Int32 lLSID, out Int32 plValue);
        /// <summary>
        /// The axis index and a direction flag are both Int32s passed by value.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetTVRInPulse(Int32 lLSID, Int32 lAxis, Int32 bDirection);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSnapshot(Int32 lLSID, out Int32 pbASnapshot);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_SetSnapshotFilter(Int32 lLSID, Int32 lTime);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSnapshotFilter(Int32 lLSID, out Int32 plTime);
        /// <summary>
        /// Two Int32 flags come back, in the same order LSX_SetSnapshotPar takes them: bHigh, then
        /// bAutoMode.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetSnapshotPar(Int32 lLSID, out Int32 pbHigh, out Int32 pbAutoMode);
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_JoyChangeAxis(Int32 lLSID, Int32 bValue);
        /// <summary>
        /// This reads back as an Int32 what LSX_JoyChangeAxis above sets by value.
        /// </summary>
        [DllImport("Tango_DLL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int LSX_GetJoyChangeAxis(Int32 lLSID, out Int32 pbValue);

        /// <summary>
        /// The static field initializer creates the dictionary before any static member is used, so
        /// the dictionary itself is never null. Entries appear only once InitializeTranslations has
        /// run.
        /// </summary>
        private static Dictionary<int, string> m_errorTranslations = new Dictionary<int, string>();
        /// <summary>
        /// The property returns the same dictionary instance each time. Anything a caller adds or
        /// removes is seen by every other caller. A lookup for an absent code throws
        /// KeyNotFoundException through the indexer, while TryGetValue returns false.
        /// </summary>
        public static Dictionary<int, string> ErrorTranslations { get { return m_errorTranslations; } }

        /// <summary>
        /// This flag guards against filling the table twice. Dictionary.Add throws
        /// ArgumentException for a key that is already present, so a second run without it would
        /// fail on 4001.
        /// </summary>
        private static bool m_translationsInitialized = false;

        /// <summary>
        /// The first call fills the table and later calls return at once. Callers run it before
        /// reading ErrorTranslations, because until then the dictionary holds no entries.
        /// </summary>
        public static void InitializeTranslations()
        {
            if (m_translationsInitialized)
            {
                return;
            }

            // Codes 4001 and 4002 map to the same text. Dictionary keys must be unique but values
            // may repeat, so both entries coexist.
            m_errorTranslations.Add(4001, "Internal error");
            m_errorTranslations.Add(4002, "Internal error");
            m_errorTranslations.Add(4003, "Undefined error");
            m_errorTranslations.Add(4004, "Unknown interface type");
            m_errorTranslations.Add(4005, "Error while initializing interface");
            m_errorTranslations.Add(4006, "No connection with controller");
            m_errorTranslations.Add(4007, "Timeout while reading from interface");
            m_errorTranslations.Add(4008, "Error during command transmission to Tango controller");
            m_errorTranslations.Add(4009, "Command aborted");
            m_errorTranslations.Add(4010, "Command is not supported by Tango controller");
            m_errorTranslations.Add(4011, "Manual Joystick mode switched on");
            m_errorTranslations.Add(4012, "No move command possible, because manual joystick enabled");
            m_errorTranslations.Add(4013, " Closed Loop Controller Timeout"); 
            // The numbering goes from 4013 to 4015, so a lookup of 4014 finds no entry and needs
            // TryGetValue to avoid an exception.
            m_errorTranslations.Add(4015, "Limit switch activated in travel direction");
            m_errorTranslations.Add(4016, "Repeated vector start!! (Closed Loop controller)");
            m_errorTranslations.Add(4017, "Error while calibrating (Limit switch not correctly released)");

            // The flag is set only after the last Add. A call that returns normally therefore
            // leaves all sixteen entries in place: 4001 through 4013, plus 4015, 4016 and 4017.
            m_translationsInitialized = true;
        }
    }
}
