/*
 * Moves values between native records reached through pointers and managed types, and wraps a few
 * runtime and OS services. Setters write a managed value into a native record through a native
 * call and return the same pointer, so calls can be chained. Readers pull fields out one at a time
 * into managed structs or arrays. Other helpers resolve and load the initialization file, look up
 * IsWow64Process, and forward memory pressure and collection requests to the GC and a memory
 * manager.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.XPath;
using Jaltevio.Drawing;
using Jaltevio.PointClouds;
using Jaltevio.System.Licensing;

internal partial class Module1
{
    internal static unsafe Jaltevio_.Geometry.Axes* SetAxis(Jaltevio_.Geometry.Axes* axes, Jaltevio.Geometry.AxisEnum value)
    {
        SetNativeAxis(axes, (byte)value);
        return axes;
    }

    internal static unsafe Jaltevio_.Drawing.Template.DoubleRecord16* SetPoint(Jaltevio_.Drawing.Template.DoubleRecord16* target, PointD point)
    {
        SetNativePoint(target, point.X, point.Y);
        return target;
    }

    internal static unsafe Jaltevio_.Drawing.Template.DoubleRecordPair16* SetSize(Jaltevio_.Drawing.Template.DoubleRecordPair16* target, SizeD size)
    {
        SetNativeSize(target, size.Width, size.Height);
        return target;
    }

    internal static unsafe RectangleD ReadRectangle(Jaltevio_.Drawing.Template.DoubleRecord32* rectangle)
    {
        RectangleD result = default(RectangleD);
        // Each side is narrowed to float before being widened to double, so the result keeps only
        // single precision; 0.1, for example, reads back as about 0.10000000149.
        double height = (float)GetRectangleHeight(rectangle);
        double width = (float)GetRectangleWidth(rectangle);
        double top = (float)GetRectangleTop(rectangle);
        double left = (float)GetRectangleLeft(rectangle);
        result.Left = left;
        result.Top = top;
        result.Width = width;
        result.Height = height;
        return result;
    }

    internal static unsafe double? ReadOptionalDouble(Jaltevio_.System.NativeKey* value)
    {
        // Stays null when the native key reports no value, so callers can tell an absent value
        // from a stored zero.
        double? result = null;
        if (HasNativeValue(value))
        {
            result = GetNativeValue(value);
        }
        return result;
    }

    internal static unsafe byte[] ReadByteArray(Jaltevio.Interop.Template.NativeBlock65* unmanagedArray)
    {
        // The count is read once to size the array and again to start the loop, which fills the
        // array from the last index down to 0. A count of 0 gives an empty array, and the loop
        // never runs.
        byte[] result = new byte[(int)GetByteCount(unmanagedArray)];
        for (long index = (long)GetByteCount(unmanagedArray) - 1L; index >= 0L; index--)
        {
            result[(int)index] = *GetByteAt(unmanagedArray, (ulong)index);
        }
        return result;
    }

    internal static byte ReturnByte(byte value)
    {
        return value;
    }

    internal static double ReturnDouble(double value)
    {
        return value;
    }

    internal static unsafe Jaltevio_.Drawing.Color* SetColor(Jaltevio_.Drawing.Color* target, System.Drawing.Color managedObject)
    {
        // ToArgb packs alpha, red, green and blue into 32 bits, and the uint cast keeps that bit
        // pattern; opaque red, 0xFFFF0000, is passed as 4294901760 rather than as a negative int.
        SetNativeArgb(target, (uint)managedObject.ToArgb());
        return target;
    }

    internal static unsafe System.DateTime ReadDateTime(Jaltevio_.System.DateTime* unmanagedObject)
    {
        // The DateTime constructor throws ArgumentOutOfRangeException if any native field is out
        // of range, such as a month of 0.
        return new System.DateTime(
            (int)GetNativeYear(unmanagedObject),
            (int)GetNativeMonth(unmanagedObject),
            (int)GetNativeDay(unmanagedObject),
            (int)GetNativeHour(unmanagedObject),
            (int)GetNativeMinute(unmanagedObject),
            (int)GetNativeSecond(unmanagedObject),
            (int)GetNativeMillisecond(unmanagedObject));
    }

    internal static unsafe PointXYZI[] ReadPointArray(NativeLayouts.NativePointArray* unmanagedArray)
    {
        // Uses the same reverse-fill pattern as ReadByteArray, converting each native point with
        // ToPointXYZI.
        PointXYZI[] result = new PointXYZI[(int)GetPointCount(unmanagedArray)];
        for (long index = (long)GetPointCount(unmanagedArray) - 1L; index >= 0L; index--)
        {
            result[(int)index] = ToPointXYZI(GetPointAt(unmanagedArray, (ulong)index));
        }
        return result;
    }

    internal static string ResolveLicensePath(string licensePath)
    {
        string result = licensePath;
        // A relative path is taken relative to the initialization file's directory, so "lic.dat"
        // next to C:\App\init.xml becomes C:\App\lic.dat. A rooted path is returned unchanged.
        if (!Path.IsPathRooted(licensePath))
        {
            result = Path.Combine(Path.GetDirectoryName(LicenseInfo.GetInitializationFilePath()), licensePath);
        }
        return result;
    }

    internal static XmlDocument LoadInitializationFile()
    {
        string path = LicenseInfo.GetInitializationFilePath();
        XmlDocument document = new XmlDocument();
        // A null resolver stops loading from fetching external DTDs or entities.
        document.XmlResolver = null;
        document.Load(path);
        return document;
    }

    internal static string SelectXmlValue(XmlDocument initFile, string xpath)
    {
        XPathNavigator node = initFile.CreateNavigator().SelectSingleNode(xpath);
        if (node != null)
        {
            // InnerXml returns the markup of the node's children, not just their text, so
            // characters such as & stay escaped.
            return node.InnerXml;
        }
        return null;
    }

    internal static byte ReturnByteValue(byte value)
    {
        return value;
    }

    internal static IsWow64ProcessDelegate GetIsWow64ProcessDelegate()
    {
        // Returns null if kernel32 cannot be loaded or does not export IsWow64Process, which lets
        // callers treat the function as unavailable.
        IntPtr library = OSVersionInfo.LoadLibrary("kernel32");
        if (library != IntPtr.Zero)
        {
            IntPtr address = OSVersionInfo.GetProcAddress(library, "IsWow64Process");
            if (address != IntPtr.Zero)
            {
                return (IsWow64ProcessDelegate)Marshal.GetDelegateForFunctionPointer(address, typeof(IsWow64ProcessDelegate));
            }
        }
        return null;
    }

    internal static void AddMemoryPressure(long count)
    {
        // The GC requires count to be positive, and each addition should be balanced by
        // RemoveMemoryPressure with the same count.
        GC.AddMemoryPressure(count);
    }

    internal static void RemoveMemoryPressure(long count)
    {
        GC.RemoveMemoryPressure(count);
    }

    internal static void CollectMemory(bool wait)
    {
        GC.Collect();
        // When wait is true, the call blocks until the finalizers queued by this collection have
        // run; otherwise it only pauses briefly through Sleep.
        if (wait)
        {
            GC.WaitForPendingFinalizers();
        }
        else
        {
            Sleep(10u);
        }
    }

    internal static void PushMemoryNoWait()
    {
        Jaltevio.System.MemoryManager.PushNoWait();
    }

    internal static void PopMemoryNoWait()
    {
        Jaltevio.System.MemoryManager.PopNoWait();
    }

    internal static int ReturnInt(int value)
    {
        return value;
    }
}
