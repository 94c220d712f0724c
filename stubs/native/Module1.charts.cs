// Stand-in of the native engine: the Module1 entry points of the chartable measurements (profiles,
// scatter data) that no part defines. A native object holds what it is given (a profile's samples
// and band values, a scatter data's pairs) and hands it back as the chart series that the wrappers
// ask for; a setter's value is held and its getter hands it back.
using System;
using Jaltevio.Charts;
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.System.Collections.Generic;

internal static unsafe partial class Module1
{
    private const string ProxyObject = "Proxy.Object";

    /// <summary>The proxy is bound to its native object, which holds the data.</summary>
    internal static global::Jaltevio.Interop.Template.NativeBlock28* balo(void* proxy, object owner, void* unmanagedObject, bool own, int kind)
    {
        NativeStandIn.WritePointer(proxy, ProxyObject, unmanagedObject);
        return (global::Jaltevio.Interop.Template.NativeBlock28*)proxy;
    }

    // Profile: the samples' coordinates and, a band each, their values. Its series are the
    // samples' coordinates an axis each, then the values a band each.

    internal static long ProfileGetCount(void* proxy)
    {
        ICoordinates[] coordinates = NativeStandIn.Read<ICoordinates[]>(proxy, "Profile.Coordinates");
        return coordinates == null ? 0 : coordinates.LongLength;
    }

    internal static int ProfileGetBandCount(void* proxy)
    {
        double[][] values = NativeStandIn.Read<double[][]>(proxy, "Profile.Values");
        return values == null ? 0 : values.Length;
    }

    internal static double ProfileGetValue(void* proxy, long index, int band)
    {
        return NativeStandIn.Read<double[][]>(proxy, "Profile.Values")[band][index];
    }

    internal static void ProfileSetValue(void* proxy, long index, int band, double value)
    {
        NativeStandIn.Read<double[][]>(proxy, "Profile.Values")[band][index] = value;
    }

    internal static ICoordinates ProfileGetCoordinates(void* proxy, long index)
    {
        return NativeStandIn.Read<ICoordinates[]>(proxy, "Profile.Coordinates")[index];
    }

    internal static void ProfileSetCoordinates(void* proxy, long index, ICoordinates value)
    {
        NativeStandIn.Read<ICoordinates[]>(proxy, "Profile.Coordinates")[index] = value;
    }

    /// <summary>
    /// The samples and band values the engine's profile function gives the profile, and its
    /// default chart style: a line chart, the coordinate series hidden, the bands shown.
    /// </summary>
    internal static void ProfileSetSamples(void* proxy, ICoordinates[] coordinates, double[][] values)
    {
        NativeStandIn.Write(proxy, "Profile.Coordinates", coordinates);
        NativeStandIn.Write(proxy, "Profile.Values", values);
        IChartStyle style = new ChartStyle(ChartTypeEnum.ctLine);
        for (int axis = 0; axis < ProfileAxisCount(proxy); axis++)
            style.SeriesVisible[axis] = false;
        NativeStandIn.Write(proxy, "Profile.DefaultChartStyle", style);
    }

    private static int ProfileAxisCount(void* proxy)
    {
        ICoordinates[] coordinates = NativeStandIn.Read<ICoordinates[]>(proxy, "Profile.Coordinates");
        return coordinates == null || coordinates.Length == 0 ? 0 : coordinates[0].AxisCount;
    }

    internal static int ProfileGetSeriesCount(void* proxy)
    {
        return ProfileAxisCount(proxy) + ProfileGetBandCount(proxy);
    }

    internal static double[] ProfileGetSeries(void* proxy, int seriesIndex)
    {
        int axisCount = ProfileAxisCount(proxy);
        if (seriesIndex >= axisCount)
            return (double[])NativeStandIn.Read<double[][]>(proxy, "Profile.Values")[seriesIndex - axisCount].Clone();
        ICoordinates[] coordinates = NativeStandIn.Read<ICoordinates[]>(proxy, "Profile.Coordinates");
        double[] series = new double[coordinates.Length];
        for (int i = 0; i < coordinates.Length; i++)
            series[i] = coordinates[i][seriesIndex] ?? 0;
        return series;
    }

    internal static double[] ProfileGetXSeries(void* proxy, int seriesIndex)
    {
        return NativeStandIn.Read<double[]>(proxy, "Profile.XSeries." + seriesIndex);
    }

    internal static IRangeD ProfileGetBounds(void* proxy, int seriesIndex)
    {
        return NativeStandIn.Read<IRangeD>(proxy, "Profile.Bounds." + seriesIndex);
    }

    internal static void ProfileSetBounds(void* proxy, int seriesIndex, IRangeD value)
    {
        NativeStandIn.Write(proxy, "Profile.Bounds." + seriesIndex, value);
    }

    internal static IRangeD ProfileGetXBounds(void* proxy, int seriesIndex)
    {
        return NativeStandIn.Read<IRangeD>(proxy, "Profile.XBounds." + seriesIndex);
    }

    internal static void ProfileSetXBounds(void* proxy, int seriesIndex, IRangeD value)
    {
        NativeStandIn.Write(proxy, "Profile.XBounds." + seriesIndex, value);
    }

    internal static IChartStyle ProfileGetChartStyle(void* proxy)
    {
        return NativeStandIn.Read<IChartStyle>(proxy, "Profile.ChartStyle");
    }

    internal static void ProfileSetChartStyle(void* proxy, IChartStyle value)
    {
        NativeStandIn.Write(proxy, "Profile.ChartStyle", value);
    }

    internal static IChartStyle ProfileGetDefaultChartStyle(void* proxy)
    {
        return NativeStandIn.Read<IChartStyle>(proxy, "Profile.DefaultChartStyle");
    }

    // Scatter data: a pair array a series, held by the native object the proxy is bound to.

    internal static global::Jaltevio_.System.Template.NativeBlock15* ScatterData2DCreate(Pair<double, double>[][] series)
    {
        void* native = NativeStandIn.Allocate((ulong)sizeof(global::Jaltevio_.System.Template.NativeBlock15));
        NativeStandIn.Write(native, "ScatterData2D.Series", series);
        return (global::Jaltevio_.System.Template.NativeBlock15*)native;
    }

    private static Pair<double, double>[][] ScatterData2DPairs(void* proxy)
    {
        return NativeStandIn.Read<Pair<double, double>[][]>(NativeStandIn.ReadPointer(proxy, ProxyObject), "ScatterData2D.Series");
    }

    private static IChartStyle s_scatterData2DDefaultChartStyle;

    /// <summary>One style, made at the first call, that allows scatter charts and sets nothing else.</summary>
    internal static IChartStyle ScatterData2DGetDefaultChartStyle()
    {
        if (s_scatterData2DDefaultChartStyle == null)
            s_scatterData2DDefaultChartStyle = new ChartStyle(ChartTypeEnum.ctScatter);
        return s_scatterData2DDefaultChartStyle;
    }

    internal static int ScatterData2DGetSeriesCount(void* proxy)
    {
        Pair<double, double>[][] series = ScatterData2DPairs(proxy);
        return series == null ? 0 : series.Length;
    }

    internal static double[] ScatterData2DGetSeries(void* proxy, int seriesIndex)
    {
        Pair<double, double>[] pairs = ScatterData2DPairs(proxy)[seriesIndex];
        double[] values = new double[pairs.Length];
        for (int i = 0; i < pairs.Length; i++)
            values[i] = pairs[i].Second;
        return values;
    }

    internal static double[] ScatterData2DGetXSeries(void* proxy, int seriesIndex)
    {
        Pair<double, double>[] pairs = ScatterData2DPairs(proxy)[seriesIndex];
        double[] values = new double[pairs.Length];
        for (int i = 0; i < pairs.Length; i++)
            values[i] = pairs[i].First;
        return values;
    }

    internal static IRangeD ScatterData2DGetBounds(void* proxy, int seriesIndex)
    {
        return NativeStandIn.Read<IRangeD>(proxy, "ScatterData2D.Bounds." + seriesIndex);
    }

    internal static void ScatterData2DSetBounds(void* proxy, int seriesIndex, IRangeD value)
    {
        NativeStandIn.Write(proxy, "ScatterData2D.Bounds." + seriesIndex, value);
    }

    internal static IRangeD ScatterData2DGetXBounds(void* proxy, int seriesIndex)
    {
        return NativeStandIn.Read<IRangeD>(proxy, "ScatterData2D.XBounds." + seriesIndex);
    }

    internal static void ScatterData2DSetXBounds(void* proxy, int seriesIndex, IRangeD value)
    {
        NativeStandIn.Write(proxy, "ScatterData2D.XBounds." + seriesIndex, value);
    }

    internal static IChartStyle ScatterData2DGetChartStyle(void* proxy)
    {
        return NativeStandIn.Read<IChartStyle>(proxy, "ScatterData2D.ChartStyle");
    }

    internal static void ScatterData2DSetChartStyle(void* proxy, IChartStyle value)
    {
        NativeStandIn.Write(proxy, "ScatterData2D.ChartStyle", value);
    }
}

// Point cloud shader collections: a list of shaders held by the native object.
internal static unsafe partial class Module1
{
    internal static void* ShaderCollectionNew()
    {
        return NativeStandIn.Allocate(16);
    }

    internal static global::System.Collections.Generic.List<global::Jaltevio.PointClouds.IPointCloudsShader> ShaderCollectionItems(void* proxy)
    {
        var items = NativeStandIn.Read<global::System.Collections.Generic.List<global::Jaltevio.PointClouds.IPointCloudsShader>>(proxy, "ShaderCollection.Items");
        if (items == null)
        {
            items = new global::System.Collections.Generic.List<global::Jaltevio.PointClouds.IPointCloudsShader>();
            NativeStandIn.Write(proxy, "ShaderCollection.Items", items);
        }
        return items;
    }
}
