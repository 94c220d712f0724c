/*
 * Moves values between a native BASIC scripting runtime and the CLR by reading and writing the
 * runtime's argument slots, each addressed by the slot array lpArgs and a zero-based index.
 * Getters read one slot through an eb* import or a Read* helper and return it boxed as an object.
 * Setters unbox a CLR value and write it back. Composite values such as intervals, boxes,
 * histograms and moments are flattened into a double array and handed to WriteDoubleArray. Object
 * arguments are resolved through the id-to-pointer map in Library.m_managedObjectsDictionary, and
 * each mapped pointer leads to a GCHandle slot that holds the managed object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using static Jaltevio.Library;
using Jaltevio.Scripting.BasicScript;
using CLROBJECT = System.Object;
using String = System.String;
using Exception = System.Exception;

internal partial class Module1 {
    /// <summary>
    /// Wraps the char pointer from the native string in a new String; the String(char*) constructor
    /// copies up to the first null character.
    /// </summary>
    internal static unsafe String ReadUnmanagedString(NativeLayouts.pa* unmanagedString)
    {
        return new String(GetStringChars(unmanagedString));
    }
    /// <summary>
    /// Maps a 32-bit object id from the runtime to its ManagedObject pointer through the shared
    /// dictionary, the same lookup the slot-based overload below performs.
    /// </summary>
    internal static unsafe ManagedObject* GetManagedObject(uint address32)
    {
        IntPtr pointer = Library.m_managedObjectsDictionary[address32];
        return (ManagedObject*) pointer.ToPointer();
    }
    /// <summary>
    /// Reads the slot's object id with ebGetObject, then maps it to a pointer through the same
    /// dictionary.
    /// </summary>
    internal unsafe static ManagedObject* GetManagedObject(void** lpArgs, int index)
    {
        uint address = ebGetObject(lpArgs, index);
        IntPtr pointer = Library.m_managedObjectsDictionary[address];
        return (ManagedObject*) pointer.ToPointer();
    }
    internal static unsafe CLROBJECT GetArgumentObject(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        // The ManagedObject pointer is read as a GCHandleRef, so the handle value must sit at its
        // start; GetObjectFromHandle then returns the object the handle points to.
        CLROBJECT value = GetObjectFromHandle(((GCHandleRef*) GetManagedObject(lpArgs, nArg)));
        *isEmpty =value == (CLROBJECT) Library.m_missingParameter;
        return value;
    }
    internal static unsafe CLROBJECT GetIntArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        // The native short is boxed as a short, and *isEmpty is not written. This holds for every
        // scalar getter below, which leaves the caller's initial value in place.
        return ebGetInt(lpArgs, nArg);
    }
    internal static unsafe void SetIntArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        // Unboxing needs the exact type short; a boxed int or long throws InvalidCastException
        // here.
        short value = (short) @object;
        ebSetInt(lpArgs, nArg, value);
    }
    internal static unsafe CLROBJECT GetLongArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ebGetLong(lpArgs, nArg);
    }
    internal static unsafe void SetLongArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        // Unboxes to int, which matches the 32-bit value that ebSetLong takes; a boxed long or
        // short throws.
        int value = (int) @object;
        ebSetLong(lpArgs, nArg, value);
    }
    internal static unsafe CLROBJECT GetDoubleArgumentAsLong(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        double value = ebGetDouble(lpArgs, nArg);
        // The cast to long truncates toward zero, so a slot holding 2.9 yields 2 and -2.9 yields
        // -2; the result is boxed as a long.
        return ((long) value);
    }
    internal static unsafe void SetLongAsDoubleArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        long value = (long) @object;
        // The long widens to double on the call, so magnitudes above 2^53 may lose their low
        // digits.
        ebSetDouble(lpArgs, nArg, value);
    }
    internal static unsafe CLROBJECT GetSingleArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ebGetSingle(lpArgs, nArg);
    }
    internal static unsafe void SetSingleArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        float value = (float) @object;
        ebSetSingle(lpArgs, nArg, value);
    }
    internal static unsafe CLROBJECT GetDoubleArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ebGetDouble(lpArgs, nArg);
    }
    internal static unsafe void SetDoubleArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        double value = (double) @object;
        ebSetDouble(lpArgs, nArg, value);
    }
    internal static unsafe CLROBJECT GetBoolArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        // Only -1 counts as true, the BASIC convention for True. Any other value, 1 included,
        // returns false.
        if (ebGetBool(lpArgs, nArg) == -1){
            return true;
        }
        return false;
    }
    internal static unsafe void SetBoolArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        bool value = (bool) @object;
        // Writes the BASIC encoding: true becomes -1 and false becomes 0.
        ebSetBool(lpArgs, nArg, (short) (value ? -1 : 0));
    }
    internal static unsafe CLROBJECT GetVariantArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadVariant(hThread, lpArgs, nArg, isEmpty);
    }
    internal static unsafe void SetLongArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, long[] value)
    {
        WriteLongArray(hThread, lpArgs, nArg, value);
    }
    internal static unsafe void SetImageArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, Jaltevio.Images.IImage[] value)
    {
    }
    /// <summary>
    /// Delegates to ReadArray, which decides the element type and fills *isEmpty.
    /// </summary>
    internal static unsafe CLROBJECT GetArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadArray(hThread, lpArgs, nArg, isEmpty);
    }
    internal static unsafe void SetObjectArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        WriteObject(hThread, lpArgs, nArg, @object);
    }
    /// <summary>
    /// Returns null without touching the slot or *isEmpty; the other GetNull* methods below do the
    /// same.
    /// </summary>
    internal static unsafe CLROBJECT GetNullArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return null;
    }
    /// <summary>
    /// Flattens one interval into min/max pairs in axis order. A 2-axis interval with ranges [1,3]
    /// and [5,8] gives {1,3,5,8}.
    /// </summary>
    internal static unsafe void SetIntervalArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        int axis;
        int position;
        double[] values = new double[((Jaltevio.Math.IIntervalD) @object).Dimension * 2];
        axis =0;
        // The if guard keeps the do-while from running for a zero-dimension interval, so an empty
        // array is still written.
        if (0 < ((Jaltevio.Math.IIntervalD) @object).Dimension){
            position =0;
            do{
                values[position] =((Jaltevio.Math.IIntervalD) @object).Range[axis].Minimum;
                values[position + 1] =((Jaltevio.Math.IIntervalD) @object).Range[axis].Maximum;
                axis =axis + 1;
                position =position + 2;
            } while (axis < ((Jaltevio.Math.IIntervalD) @object).Dimension);
        }
        WriteDoubleArray(hThread, lpArgs, nArg, values);
    }
    /// <summary>
    /// Rebuilds intervals from consecutive (min, max) pairs, one IntervalD per pair. Integer
    /// division drops a trailing odd value: 5 doubles give 2 intervals, and values[4] is ignored.
    /// </summary>
    internal static unsafe CLROBJECT GetIntervalArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        int position;
        int index;
        Jaltevio.Math.IIntervalD[] intervals;
        double[] values = (double[]) ReadDoubleArray(hThread, lpArgs, nArg, isEmpty);
        intervals =new Jaltevio.Math.IIntervalD[values.Length / 2];
        index =0;
        if (0 < intervals.Length){
            position =0;
            do{
                Jaltevio.Math.IntervalD interval = new Jaltevio.Math.IntervalD(values[position], values[position + 1]);
                intervals[index] =interval;
                index =index + 1;
                position =position + 2;
            } while (index < intervals.Length);
        }
        return intervals;
    }
    /// <summary>
    /// Serialises an array of intervals into one double array. The first pass sums all dimensions
    /// to size the buffer, and the second writes each interval's min/max pairs in array order.
    /// </summary>
    internal static unsafe void SetIntervalArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        int position;
        int axis;
        Jaltevio.Math.IIntervalD interval;
        int intervalIndex;
        int countIndex;
        double[] values;
        int dimensionTotal = 0;
        countIndex =0;
        if (0 < ((Array) @object).Length){
            do{
                // The cast to object[] relies on array covariance, so it works for any
                // reference-type array such as IIntervalD[]. A value-type array throws.
                dimensionTotal =dimensionTotal + ((Jaltevio.Math.IIntervalD) ((object[]) @object)[countIndex]).Dimension;
                countIndex =countIndex + 1;
            } while (countIndex < ((Array) @object).Length);
        }
        // Intervals of dimension 1 and 2 give a total of 3 and a buffer of 6 doubles: [min,max] of
        // the first, then the two pairs of the second.
        values =new double[dimensionTotal * 2];
        position =0;
        intervalIndex =0;
        if (0 < ((Array) @object).Length){
            do{
                interval =(Jaltevio.Math.IIntervalD) ((object[]) @object)[intervalIndex];
                axis =0;
                if (0 < interval.Dimension){
                    do{
                        values[position] =interval.Range[axis].Minimum;
                        position =position + 1;
                        values[position] =interval.Range[axis].Maximum;
                        position =position + 1;
                        axis =axis + 1;
                    } while (axis < interval.Dimension);
                }
                intervalIndex =intervalIndex + 1;
            } while (intervalIndex < ((Array) @object).Length);
        }
        WriteDoubleArray(hThread, lpArgs, nArg, values);
    }
    internal static unsafe CLROBJECT GetNullObjectArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return null;
    }
    /// <summary>
    /// Unlike intervals, a box is stored as all P1 coordinates followed by all P2 coordinates. With
    /// 3 axes the layout is {x1,y1,z1,x2,y2,z2}.
    /// </summary>
    internal static unsafe void SetBoxArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        int axis;
        // The axis count comes from P1 alone, so P2 is read at the same indices.
        int axisCount = ((Jaltevio.Geometry.IBox) @object).P1.AxisCount;
        double[] values = new double[axisCount * 2];
        axis =0;
        if (0 < axisCount){
            do{
                double first = ((Jaltevio.Geometry.IBox) @object).P1[axis].Value;
                values[axis] =first;
                double second = ((Jaltevio.Geometry.IBox) @object).P2[axis].Value;
                values[axis + axisCount] =second;
                axis =axis + 1;
            } while (axis < axisCount);
        }
        WriteDoubleArray(hThread, lpArgs, nArg, values);
    }
    /// <summary>
    /// Reads an int array and widens each element to long to build one Key per element, preserving
    /// order; an empty array yields an empty Key array.
    /// </summary>
    internal static unsafe CLROBJECT GetKeyArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        int index;
        Jaltevio.ObjectSets.Key[] keys;
        int[] values = (int[]) ReadIntArray(hThread, lpArgs, nArg, isEmpty);
        keys =new Jaltevio.ObjectSets.Key[values.Length];
        index =0;
        if (0 < keys.Length){
            do{
                Jaltevio.ObjectSets.Key key = new Jaltevio.ObjectSets.Key((long) values[index]);
                keys[index] =key;
                index =index + 1;
            } while (index < keys.Length);
        }
        return keys;
    }
    /// <summary>
    /// Writes nothing, so the script's argument keeps whatever value it had.
    /// </summary>
    internal static unsafe void SetIgnoredArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
    }
    internal static unsafe CLROBJECT GetNullArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return null;
    }
    /// <summary>
    /// Packs a histogram into one double array: first one [min,max] pair per band, then every
    /// band's bins in band order.
    /// </summary>
    internal static unsafe void SetHistogramArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        int position;
        int bandCount = ((Jaltevio.Measurements.IHistogram) @object).BandCount;
        int band;
        int rangeBand;
        int bin;
        double[] values;
        int countBand;
        int total = 0;
        countBand =0;
        double binValue;
        if (0 < bandCount){
            int bounds = 2;
            do{
                // Each band adds its bin count plus 2 for its range bounds. Two bands with 3 and 4
                // bins give (3+2)+(4+2)=11 slots.
                total =total + (((Jaltevio.Measurements.IHistogram) @object).Count[countBand] + bounds);
                countBand =countBand + 1;
            } while (countBand < bandCount);
        }
        values =new double[total];
        position =0;
        rangeBand =0;
        if (0 < bandCount){
            do{
                // The range pairs come first, so in the example above positions 0 to 3 hold the
                // two bands' bounds.
                values[position] =((Jaltevio.Measurements.IHistogram) @object).Range[rangeBand].Minimum;
                position =position + 1;
                values[position] =((Jaltevio.Measurements.IHistogram) @object).Range[rangeBand].Maximum;
                position =position + 1;
                rangeBand =rangeBand + 1;
            } while (rangeBand < bandCount);
        }
        // Position is not reset here, so the bin values continue right after the range block. In
        // the example band 0's bins fill positions 4 to 6 and band 1's fill 7 to 10.
        band =0;
        if (0 < bandCount){
            do{
                bin =0;
                if (0 < ((Jaltevio.Measurements.IHistogram) @object).Count[band]){
                    do{
                        // The indexer takes the bin first and the band second.
                        binValue =((Jaltevio.Measurements.IHistogram) @object)[bin, band];
                        values[position] =binValue;
                        position =position + 1;
                        bin =bin + 1;
                    } while (bin < ((Jaltevio.Measurements.IHistogram) @object).Count[band]);
                }
                band =band + 1;
            } while (band < bandCount);
        }
        WriteDoubleArray(hThread, lpArgs, nArg, values);
    }
    internal static unsafe CLROBJECT GetNullRectangleArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return null;
    }
    /// <summary>
    /// Writes a fixed 6-element record in the order minimum, maximum, mean, standard deviation,
    /// skewness and kurtosis. Readers on the script side depend on this order.
    /// </summary>
    internal static unsafe void SetMomentsArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        double[] values;
        Jaltevio.Math.Moments moments = ((Jaltevio.Math.Moments) @object);
        values =new double[6];
        values[0] =moments.Minimum;
        values[1] =moments.Maximum;
        values[2] =moments.Mean;
        values[3] =moments.StandardDeviation;
        values[4] =moments.Skewness;
        values[5] =moments.Kurtosis;
        WriteDoubleArray(hThread, lpArgs, nArg, values);
    }
    internal static unsafe CLROBJECT GetNullMomentsArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return null;
    }
    /// <summary>
    /// Writes the same 6-value record for each element back to back, so element i occupies
    /// positions 6*i to 6*i+5. Three elements give 18 doubles.
    /// </summary>
    internal static unsafe void SetMomentsArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        int position;
        double[] values;
        int index;
        int count = ((Array) @object).Length;
        values =new double[count * 6];
        position =0;
        index =0;
        if (0 < count){
            do{
                // The cast requires a Moments[] array; an array of another element type throws
                // InvalidCastException.
                Jaltevio.Math.Moments moments = ((Jaltevio.Math.Moments[]) @object)[index];
                double minimum = moments.Minimum;
                values[position] =minimum;
                position =position + 1;
                double maximum = moments.Maximum;
                values[position] =maximum;
                position =position + 1;
                double mean = moments.Mean;
                values[position] =mean;
                position =position + 1;
                double standardDeviation = moments.StandardDeviation;
                values[position] =standardDeviation;
                position =position + 1;
                double skewness = moments.Skewness;
                values[position] =skewness;
                position =position + 1;
                double kurtosis = moments.Kurtosis;
                values[position] =kurtosis;
                position =position + 1;
                index =index + 1;
            } while (index < ((Array) @object).Length);
        }
        WriteDoubleArray(hThread, lpArgs, nArg, values);
    }
    /// <summary>
    /// Registers a named integer constant on a native prototype.
    /// </summary>
    internal static unsafe void AddConstant(ebHPROTO__* hProto, sbyte* pName, CLROBJECT value)
    {
        // Convert.ToInt32 returns 0 for null and rounds a double to the nearest integer, ties to
        // even, so 2.5 becomes 2. Values outside the int range throw OverflowException.
        int number = Convert.ToInt32(value);
        ebProtoAddConst(hProto, pName, 3, 0L, number);
    }
    /// <summary>
    /// Descends recursively to the innermost InnerException before any other check. The
    /// SEHException test therefore applies only to that innermost exception.
    /// </summary>
    internal static Exception UnwrapException(Exception exception)
    {
        if (exception.InnerException != null){
            return UnwrapException(exception.InnerException);
        }
        if (exception is SEHException){
            // An SEH fault carries no managed detail, so the exception recorded in
            // ErrorManager.LastException replaces it when one exists. A TargetInvocationException
            // wrapping an SEHException thus yields the recorded exception, or the SEHException
            // itself when none is recorded.
            Exception lastException = ((CLROBJECT) ErrorManager.LastException) as Exception;
            if (lastException != null){
                return lastException;
            }
        }
        return exception;
    }
    [SecuritySafeCritical]
    internal static unsafe CLROBJECT GetObjectFromHandle(GCHandleRef* handleRef)
    {
        // Reads the 64-bit value stored at handleRef as the handle's IntPtr; AllocGCHandle stores
        // it there.
        IntPtr pointer = new IntPtr(*(long*) handleRef);
        // The explicit IntPtr-to-GCHandle conversion only rebuilds the handle; it does not check
        // that the handle is still allocated.
        GCHandle handle = (GCHandle) pointer;
        return handle.Target;
    }
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGCHandle(GCHandleRef* handleRef)
    {
        // The handle value is read before Free, because the slot is cleared afterwards.
        IntPtr pointer = new IntPtr(*(long*) handleRef);
        GCHandle handle = (GCHandle) pointer;
        // Releases the handle so the target object can be collected once nothing else references
        // it.
        handle.Free();
        *(long*) handleRef =0L;
    }
    /// <summary>
    /// GCHandle.Alloc with no type argument creates a normal handle, which keeps value alive until
    /// FreeGCHandle releases it. Each call must be paired with one FreeGCHandle on the same slot.
    /// </summary>
    internal static unsafe GCHandleRef* AllocGCHandle(GCHandleRef* handleRef, object value)
    {
        IntPtr pointer = (IntPtr) GCHandle.Alloc(value);
        *(void**) handleRef =pointer.ToPointer();
        return handleRef;
    }
    internal static unsafe void SetDoubleArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, double[] value)
    {
        WriteDoubleArray(hThread, lpArgs, nArg, value);
    }
    internal static unsafe CLROBJECT GetDoubleArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadDoubleArray(hThread, lpArgs, nArg, isEmpty);
    }
    internal static unsafe CLROBJECT GetIntArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadIntArray(hThread, lpArgs, nArg, isEmpty);
    }
    internal static unsafe CLROBJECT GetFloatArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadFloatArray(hThread, lpArgs, nArg, isEmpty);
    }
    /// <summary>
    /// The object-typed setters from here on cast the boxed value to the expected array type and
    /// forward it to the matching Write* helper. A mismatched array type throws
    /// InvalidCastException before anything is written.
    /// </summary>
    internal static unsafe void SetShortArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        WriteShortArray(hThread, lpArgs, nArg, (short[]) @object);
    }
    internal static unsafe void SetIntArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        WriteIntArray(hThread, lpArgs, nArg, (int[]) @object);
    }
    internal static unsafe void SetLongArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        WriteLongArray(hThread, lpArgs, nArg, (long[]) @object);
    }
    internal static unsafe CLROBJECT GetShortArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadShortArray(hThread, lpArgs, nArg, isEmpty);
    }
    internal static unsafe void SetSingleArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        WriteSingleArray(hThread, lpArgs, nArg, (float[]) @object);
    }
    internal static unsafe void SetDoubleArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        WriteDoubleArray(hThread, lpArgs, nArg, (double[]) @object);
    }
    internal static unsafe CLROBJECT GetLongArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadLongArray(hThread, lpArgs, nArg, isEmpty);
    }
    internal static unsafe void SetObjectArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        WriteObjectArray(hThread, lpArgs, nArg, @object);
    }
    /// <summary>
    /// Forwards to ReadBoolArray, which reads the slot as a bool array and fills *isEmpty.
    /// </summary>
    internal static unsafe CLROBJECT GetBoolArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadBoolArray(hThread, lpArgs, nArg, isEmpty);
    }
    internal static unsafe void SetBoolArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        WriteBoolArray(hThread, lpArgs, nArg, (bool[]) @object);
    }
    internal static unsafe void SetStringArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
        SetStringArrayArgument(hThread, lpArgs, nArg, (String[]) @object);
    }
    internal static unsafe CLROBJECT GetStringArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadStringArray(hThread, lpArgs, nArg, isEmpty);
    }
    internal static unsafe void SetImageArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT @object)
    {
    }
    /// <summary>
    /// The strongly typed overloads from here on skip the cast and forward the array directly to
    /// the same Write* helpers.
    /// </summary>
    internal static unsafe void SetShortArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, short[] value)
    {
        WriteShortArray(hThread, lpArgs, nArg, value);
    }
    internal static unsafe void SetIntArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, int[] value)
    {
        WriteIntArray(hThread, lpArgs, nArg, value);
    }
    internal static unsafe void SetSingleArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, float[] value)
    {
        WriteSingleArray(hThread, lpArgs, nArg, value);
    }
    internal static unsafe void SetBoolArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool[] value)
    {
        WriteBoolArray(hThread, lpArgs, nArg, value);
    }
    /// <summary>
    /// Declared with MethodImplOptions.Unmanaged and no DllImport, so the call goes straight to a
    /// native body.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* GetStringChars(NativeLayouts.pa* p0);
    /// <summary>
    /// The DllImport declarations from here on use Cdecl, so the caller pops the arguments.
    /// SetLastError lets Marshal.GetLastWin32Error read the native error code after a call, and
    /// SuppressUnmanagedCodeSecurity skips the permission stack walk on every call.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("BasicScript", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern void ebSetBool(void** p0, int p1, short p2);
    /// <summary>
    /// Returns the native short encoding of a boolean, which GetBoolArgument compares against -1.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("BasicScript", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern short ebGetBool(void** p0, int p1);
    [DllImport("BasicScript", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ebSetSingle(void** p0, int p1, float p2);
    [DllImport("BasicScript", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern float ebGetSingle(void** p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("BasicScript", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern void ebSetDouble(void** p0, int p1, double p2);
    [SuppressUnmanagedCodeSecurity]
    [DllImport("BasicScript", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern double ebGetDouble(void** p0, int p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("BasicScript", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern void ebSetLong(void** p0, int p1, int p2);
    /// <summary>
    /// BASIC Long is 32-bit here, so it maps to C# int, while BASIC Integer maps to short.
    /// </summary>
    [DllImport("BasicScript", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int ebGetLong(void** p0, int p1);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("BasicScript", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern void ebSetInt(void** p0, int p1, short p2);
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("BasicScript", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern short ebGetInt(void** p0, int p1);
    /// <summary>
    /// Returns the argument's 32-bit object id, the key into Library.m_managedObjectsDictionary.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("BasicScript", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern uint ebGetObject(void** p0, int p1);
}
