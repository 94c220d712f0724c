// Stand-in of the native engine: the Module1 entry points of the add-ons' wrappers (kriging, colour
// segmentation tools, neural networks, classification) that no part defines. A setter's value is
// held and its getter hands it back; other entry points hand back what they are given.
using System;

internal static unsafe partial class Module1
{
    internal static double ModelGetAngle(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "Model.Angle");
    }

    internal static void ModelSetAngle(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "Model.Angle", value);
    }

    internal static double ModelGetAnisotropy(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "Model.Anisotropy");
    }

    internal static void ModelSetAnisotropy(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "Model.Anisotropy", value);
    }

    internal static void ModelAutoFillFunctions(void* proxy, double[][][] variograms, ulong[][] counts, global::Jaltevio.Geometry.INgbGraph directions, int maxFunctionCount, double minErrorVariation, bool includeSinusCardinal)
    {
    }

    internal static void ModelFitToVariograms(void* proxy, double[][][] variograms, ulong[][] counts, global::Jaltevio.Geometry.INgbGraph directions)
    {
    }

    internal static bool ModelGetIsAnisotropic(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "Model.IsAnisotropic");
    }

    internal static void ModelSetIsAnisotropic(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "Model.IsAnisotropic", value);
    }

    internal static void ModelSetKernelSize(void* proxy, global::Jaltevio.Geometry.ICoordinates value)
    {
        NativeStandIn.Write(proxy, "Model.KernelSize", value);
    }

    internal static int ModelGetMaximumOffset(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "Model.MaximumOffset");
    }

    internal static void ModelSetMaximumOffset(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "Model.MaximumOffset", value);
    }

    internal static double ModelValue(void* proxy, int var1, int var2, double xOffset, double yOffset, double zOffset)
    {
        return NativeStandIn.HandBack<double>(var1, var2, xOffset, yOffset, zOffset);
    }

    internal static int ModelGetVariableCount(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "Model.VariableCount");
    }

    internal static void ModelSetVariableCount(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "Model.VariableCount", value);
    }

    internal static global::Jaltevio.Commands.ICommandCollection ColorDistanceThresholdToolGetCommands(void* proxy)
    {
        return NativeStandIn.Own<global::Jaltevio.Commands.CommandCollection>(proxy, "ColorDistanceThresholdTool.Commands");
    }

    internal static global::Jaltevio.System.IUndoableActionStack ColorDistanceThresholdToolGetUndoableActionStack(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.System.IUndoableActionStack>(proxy, "ColorDistanceThresholdTool.UndoableActionStack");
    }

    internal static void ColorDistanceThresholdToolSetUndoableActionStack(void* proxy, global::Jaltevio.System.IUndoableActionStack value)
    {
        NativeStandIn.Write(proxy, "ColorDistanceThresholdTool.UndoableActionStack", value);
    }

    internal static global::Jaltevio.Images.Color.Segmentation.ColorEstimationMethodEnum ColorDistanceThresholdToolGetColorEstimationMethod(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.Color.Segmentation.ColorEstimationMethodEnum>(proxy, "ColorDistanceThresholdTool.ColorEstimationMethod");
    }

    internal static void ColorDistanceThresholdToolSetColorEstimationMethod(void* proxy, global::Jaltevio.Images.Color.Segmentation.ColorEstimationMethodEnum value)
    {
        NativeStandIn.Write(proxy, "ColorDistanceThresholdTool.ColorEstimationMethod", value);
    }

    internal static int ColorDistanceThresholdToolGetColorEstimationWindowSize(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "ColorDistanceThresholdTool.ColorEstimationWindowSize");
    }

    internal static void ColorDistanceThresholdToolSetColorEstimationWindowSize(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "ColorDistanceThresholdTool.ColorEstimationWindowSize", value);
    }

    internal static global::Jaltevio.System.Collections.Generic.Pair<double[], double>[] ColorDistanceThresholdToolGetColorRanges(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.System.Collections.Generic.Pair<double[], double>[]>(proxy, "ColorDistanceThresholdTool.ColorRanges");
    }

    internal static double ColorDistanceThresholdToolGetDistance(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "ColorDistanceThresholdTool.Distance");
    }

    internal static void ColorDistanceThresholdToolSetDistance(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "ColorDistanceThresholdTool.Distance", value);
    }

    internal static global::Jaltevio.Geometry.ICoordinatesCollection ColorDistanceThresholdToolGetSeeds(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Geometry.ICoordinatesCollection>(proxy, "ColorDistanceThresholdTool.Seeds");
    }

    internal static global::Jaltevio.Images.Color.IColorSpace ColorDistanceThresholdToolGetColorSpace(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.Color.IColorSpace>(proxy, "ColorDistanceThresholdTool.ColorSpace");
    }

    internal static void ColorDistanceThresholdToolSetColorSpace(void* proxy, global::Jaltevio.Images.Color.IColorSpace value)
    {
        NativeStandIn.Write(proxy, "ColorDistanceThresholdTool.ColorSpace", value);
    }

    internal static global::Jaltevio.Images.IImage ColorDistanceThresholdToolGetColorSpaceImage(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "ColorDistanceThresholdTool.ColorSpaceImage");
    }

    internal static bool ColorDistanceThresholdToolGetConnectedToSeedsOnly(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "ColorDistanceThresholdTool.ConnectedToSeedsOnly");
    }

    internal static void ColorDistanceThresholdToolSetConnectedToSeedsOnly(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "ColorDistanceThresholdTool.ConnectedToSeedsOnly", value);
    }

    internal static bool ColorDistanceThresholdToolGetFillHoles(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "ColorDistanceThresholdTool.FillHoles");
    }

    internal static void ColorDistanceThresholdToolSetFillHoles(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "ColorDistanceThresholdTool.FillHoles", value);
    }

    internal static global::Jaltevio.Geometry.PredefinedNgbGraphEnum ColorDistanceThresholdToolGetGraph(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Geometry.PredefinedNgbGraphEnum>(proxy, "ColorDistanceThresholdTool.Graph");
    }

    internal static void ColorDistanceThresholdToolSetGraph(void* proxy, global::Jaltevio.Geometry.PredefinedNgbGraphEnum value)
    {
        NativeStandIn.Write(proxy, "ColorDistanceThresholdTool.Graph", value);
    }

    internal static global::Jaltevio.Images.IImage ColorDistanceThresholdToolGetImage(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "ColorDistanceThresholdTool.Image");
    }

    internal static void ColorDistanceThresholdToolSetImage(void* proxy, global::Jaltevio.Images.IImage value)
    {
        NativeStandIn.Write(proxy, "ColorDistanceThresholdTool.Image", value);
    }

    internal static global::Jaltevio.Images.IImage ColorDistanceThresholdToolGetOutput(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "ColorDistanceThresholdTool.Output");
    }

    internal static void ColorDistanceThresholdToolSetOutput(void* proxy, global::Jaltevio.Images.IImage value)
    {
        NativeStandIn.Write(proxy, "ColorDistanceThresholdTool.Output", value);
    }

    internal static global::Jaltevio.Windows.IWindow ColorDistanceThresholdToolGetWindow(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Windows.IWindow>(proxy, "ColorDistanceThresholdTool.Window");
    }

    internal static void ColorDistanceThresholdToolSetWindow(void* proxy, global::Jaltevio.Windows.IWindow value)
    {
        NativeStandIn.Write(proxy, "ColorDistanceThresholdTool.Window", value);
    }

    internal static global::Jaltevio.Commands.ICommandCollection ColorIntervalThresholdToolGetCommands(void* proxy)
    {
        return NativeStandIn.Own<global::Jaltevio.Commands.CommandCollection>(proxy, "ColorIntervalThresholdTool.Commands");
    }

    internal static global::Jaltevio.System.IUndoableActionStack ColorIntervalThresholdToolGetUndoableActionStack(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.System.IUndoableActionStack>(proxy, "ColorIntervalThresholdTool.UndoableActionStack");
    }

    internal static void ColorIntervalThresholdToolSetUndoableActionStack(void* proxy, global::Jaltevio.System.IUndoableActionStack value)
    {
        NativeStandIn.Write(proxy, "ColorIntervalThresholdTool.UndoableActionStack", value);
    }

    internal static global::Jaltevio.Images.Color.Segmentation.ColorEstimationMethodEnum ColorIntervalThresholdToolGetColorEstimationMethod(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.Color.Segmentation.ColorEstimationMethodEnum>(proxy, "ColorIntervalThresholdTool.ColorEstimationMethod");
    }

    internal static void ColorIntervalThresholdToolSetColorEstimationMethod(void* proxy, global::Jaltevio.Images.Color.Segmentation.ColorEstimationMethodEnum value)
    {
        NativeStandIn.Write(proxy, "ColorIntervalThresholdTool.ColorEstimationMethod", value);
    }

    internal static int ColorIntervalThresholdToolGetColorEstimationWindowSize(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "ColorIntervalThresholdTool.ColorEstimationWindowSize");
    }

    internal static void ColorIntervalThresholdToolSetColorEstimationWindowSize(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "ColorIntervalThresholdTool.ColorEstimationWindowSize", value);
    }

    internal static global::Jaltevio.Math.IIntervalD[] ColorIntervalThresholdToolGetColorIntervals(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IIntervalD[]>(proxy, "ColorIntervalThresholdTool.ColorIntervals");
    }

    internal static global::Jaltevio.Geometry.ICoordinatesCollection ColorIntervalThresholdToolGetSeeds(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Geometry.ICoordinatesCollection>(proxy, "ColorIntervalThresholdTool.Seeds");
    }

    internal static global::Jaltevio.Images.Color.IColorSpace ColorIntervalThresholdToolGetColorSpace(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.Color.IColorSpace>(proxy, "ColorIntervalThresholdTool.ColorSpace");
    }

    internal static void ColorIntervalThresholdToolSetColorSpace(void* proxy, global::Jaltevio.Images.Color.IColorSpace value)
    {
        NativeStandIn.Write(proxy, "ColorIntervalThresholdTool.ColorSpace", value);
    }

    internal static global::Jaltevio.Images.IImage ColorIntervalThresholdToolGetColorSpaceImage(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "ColorIntervalThresholdTool.ColorSpaceImage");
    }

    internal static bool ColorIntervalThresholdToolGetConnectedToSeedsOnly(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "ColorIntervalThresholdTool.ConnectedToSeedsOnly");
    }

    internal static void ColorIntervalThresholdToolSetConnectedToSeedsOnly(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "ColorIntervalThresholdTool.ConnectedToSeedsOnly", value);
    }

    internal static bool ColorIntervalThresholdToolGetFillHoles(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "ColorIntervalThresholdTool.FillHoles");
    }

    internal static void ColorIntervalThresholdToolSetFillHoles(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "ColorIntervalThresholdTool.FillHoles", value);
    }

    internal static global::Jaltevio.Geometry.PredefinedNgbGraphEnum ColorIntervalThresholdToolGetGraph(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Geometry.PredefinedNgbGraphEnum>(proxy, "ColorIntervalThresholdTool.Graph");
    }

    internal static void ColorIntervalThresholdToolSetGraph(void* proxy, global::Jaltevio.Geometry.PredefinedNgbGraphEnum value)
    {
        NativeStandIn.Write(proxy, "ColorIntervalThresholdTool.Graph", value);
    }

    internal static global::Jaltevio.Images.IImage ColorIntervalThresholdToolGetImage(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "ColorIntervalThresholdTool.Image");
    }

    internal static void ColorIntervalThresholdToolSetImage(void* proxy, global::Jaltevio.Images.IImage value)
    {
        NativeStandIn.Write(proxy, "ColorIntervalThresholdTool.Image", value);
    }

    internal static global::Jaltevio.Images.IImage ColorIntervalThresholdToolGetOutput(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "ColorIntervalThresholdTool.Output");
    }

    internal static void ColorIntervalThresholdToolSetOutput(void* proxy, global::Jaltevio.Images.IImage value)
    {
        NativeStandIn.Write(proxy, "ColorIntervalThresholdTool.Output", value);
    }

    internal static global::Jaltevio.Windows.IWindow ColorIntervalThresholdToolGetWindow(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Windows.IWindow>(proxy, "ColorIntervalThresholdTool.Window");
    }

    internal static void ColorIntervalThresholdToolSetWindow(void* proxy, global::Jaltevio.Windows.IWindow value)
    {
        NativeStandIn.Write(proxy, "ColorIntervalThresholdTool.Window", value);
    }

    internal static global::Jaltevio.Geometry.IKernel MorphologicalPartitionToolGetGradientKernel(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Geometry.IKernel>(proxy, "MorphologicalPartitionTool.GradientKernel");
    }

    internal static void MorphologicalPartitionToolSetGradientKernel(void* proxy, global::Jaltevio.Geometry.IKernel value)
    {
        NativeStandIn.Write(proxy, "MorphologicalPartitionTool.GradientKernel", value);
    }

    internal static global::Jaltevio.Drawing.IStandardProperties MorphologicalPartitionToolGetHighlightedRegionProperties(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Drawing.IStandardProperties>(proxy, "MorphologicalPartitionTool.HighlightedRegionProperties");
    }

    internal static void MorphologicalPartitionToolSetHighlightedRegionProperties(void* proxy, global::Jaltevio.Drawing.IStandardProperties value)
    {
        NativeStandIn.Write(proxy, "MorphologicalPartitionTool.HighlightedRegionProperties", value);
    }

    internal static long MorphologicalPartitionToolGetMaximumRegionCount(void* proxy)
    {
        return NativeStandIn.Read<long>(proxy, "MorphologicalPartitionTool.MaximumRegionCount");
    }

    internal static global::Jaltevio.ObjectSets.IObjectSet MorphologicalPartitionToolGetPartition(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.ObjectSets.IObjectSet>(proxy, "MorphologicalPartitionTool.Partition");
    }

    internal static long MorphologicalPartitionToolGetRegionCount(void* proxy)
    {
        return NativeStandIn.Read<long>(proxy, "MorphologicalPartitionTool.RegionCount");
    }

    internal static void MorphologicalPartitionToolSetRegionCount(void* proxy, long value)
    {
        NativeStandIn.Write(proxy, "MorphologicalPartitionTool.RegionCount", value);
    }

    internal static global::Jaltevio.Images.Color.IColorSpace MorphologicalPartitionToolGetColorSpace(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.Color.IColorSpace>(proxy, "MorphologicalPartitionTool.ColorSpace");
    }

    internal static void MorphologicalPartitionToolSetColorSpace(void* proxy, global::Jaltevio.Images.Color.IColorSpace value)
    {
        NativeStandIn.Write(proxy, "MorphologicalPartitionTool.ColorSpace", value);
    }

    internal static global::Jaltevio.Images.IImage MorphologicalPartitionToolGetColorSpaceImage(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "MorphologicalPartitionTool.ColorSpaceImage");
    }

    internal static bool MorphologicalPartitionToolGetConnectedToSeedsOnly(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "MorphologicalPartitionTool.ConnectedToSeedsOnly");
    }

    internal static void MorphologicalPartitionToolSetConnectedToSeedsOnly(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "MorphologicalPartitionTool.ConnectedToSeedsOnly", value);
    }

    internal static bool MorphologicalPartitionToolGetFillHoles(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "MorphologicalPartitionTool.FillHoles");
    }

    internal static void MorphologicalPartitionToolSetFillHoles(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "MorphologicalPartitionTool.FillHoles", value);
    }

    internal static global::Jaltevio.Geometry.PredefinedNgbGraphEnum MorphologicalPartitionToolGetGraph(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Geometry.PredefinedNgbGraphEnum>(proxy, "MorphologicalPartitionTool.Graph");
    }

    internal static void MorphologicalPartitionToolSetGraph(void* proxy, global::Jaltevio.Geometry.PredefinedNgbGraphEnum value)
    {
        NativeStandIn.Write(proxy, "MorphologicalPartitionTool.Graph", value);
    }

    internal static global::Jaltevio.Images.IImage MorphologicalPartitionToolGetImage(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "MorphologicalPartitionTool.Image");
    }

    internal static void MorphologicalPartitionToolSetImage(void* proxy, global::Jaltevio.Images.IImage value)
    {
        NativeStandIn.Write(proxy, "MorphologicalPartitionTool.Image", value);
    }

    internal static global::Jaltevio.Images.IImage MorphologicalPartitionToolGetOutput(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "MorphologicalPartitionTool.Output");
    }

    internal static void MorphologicalPartitionToolSetOutput(void* proxy, global::Jaltevio.Images.IImage value)
    {
        NativeStandIn.Write(proxy, "MorphologicalPartitionTool.Output", value);
    }

    internal static global::Jaltevio.Windows.IWindow MorphologicalPartitionToolGetWindow(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Windows.IWindow>(proxy, "MorphologicalPartitionTool.Window");
    }

    internal static void MorphologicalPartitionToolSetWindow(void* proxy, global::Jaltevio.Windows.IWindow value)
    {
        NativeStandIn.Write(proxy, "MorphologicalPartitionTool.Window", value);
    }

    internal static global::Jaltevio.Commands.ICommandCollection MorphologicalPartitionToolGetCommands(void* proxy)
    {
        return NativeStandIn.Own<global::Jaltevio.Commands.CommandCollection>(proxy, "MorphologicalPartitionTool.Commands");
    }

    internal static global::Jaltevio.System.IUndoableActionStack MorphologicalPartitionToolGetUndoableActionStack(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.System.IUndoableActionStack>(proxy, "MorphologicalPartitionTool.UndoableActionStack");
    }

    internal static void MorphologicalPartitionToolSetUndoableActionStack(void* proxy, global::Jaltevio.System.IUndoableActionStack value)
    {
        NativeStandIn.Write(proxy, "MorphologicalPartitionTool.UndoableActionStack", value);
    }

    internal static bool RegionGrowingToolGetAdaptiveColors(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "RegionGrowingTool.AdaptiveColors");
    }

    internal static void RegionGrowingToolSetAdaptiveColors(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "RegionGrowingTool.AdaptiveColors", value);
    }

    internal static global::Jaltevio.Geometry.IShapeSet RegionGrowingToolGetBackgroundSeeds(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Geometry.IShapeSet>(proxy, "RegionGrowingTool.BackgroundSeeds");
    }

    internal static double RegionGrowingToolGetDistance(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "RegionGrowingTool.Distance");
    }

    internal static void RegionGrowingToolSetDistance(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "RegionGrowingTool.Distance", value);
    }

    internal static global::Jaltevio.Geometry.IShapeSet RegionGrowingToolGetForegroundSeeds(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Geometry.IShapeSet>(proxy, "RegionGrowingTool.ForegroundSeeds");
    }

    internal static int RegionGrowingToolGetLastInsertedSeedIndex(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "RegionGrowingTool.LastInsertedSeedIndex");
    }

    internal static global::Jaltevio.Geometry.IShapeSet RegionGrowingToolGetLastInsertedSeedSet(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Geometry.IShapeSet>(proxy, "RegionGrowingTool.LastInsertedSeedSet");
    }

    internal static global::Jaltevio.Images.Color.IColorSpace RegionGrowingToolGetColorSpace(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.Color.IColorSpace>(proxy, "RegionGrowingTool.ColorSpace");
    }

    internal static void RegionGrowingToolSetColorSpace(void* proxy, global::Jaltevio.Images.Color.IColorSpace value)
    {
        NativeStandIn.Write(proxy, "RegionGrowingTool.ColorSpace", value);
    }

    internal static global::Jaltevio.Images.IImage RegionGrowingToolGetColorSpaceImage(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "RegionGrowingTool.ColorSpaceImage");
    }

    internal static bool RegionGrowingToolGetConnectedToSeedsOnly(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "RegionGrowingTool.ConnectedToSeedsOnly");
    }

    internal static void RegionGrowingToolSetConnectedToSeedsOnly(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "RegionGrowingTool.ConnectedToSeedsOnly", value);
    }

    internal static bool RegionGrowingToolGetFillHoles(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "RegionGrowingTool.FillHoles");
    }

    internal static void RegionGrowingToolSetFillHoles(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "RegionGrowingTool.FillHoles", value);
    }

    internal static global::Jaltevio.Geometry.PredefinedNgbGraphEnum RegionGrowingToolGetGraph(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Geometry.PredefinedNgbGraphEnum>(proxy, "RegionGrowingTool.Graph");
    }

    internal static void RegionGrowingToolSetGraph(void* proxy, global::Jaltevio.Geometry.PredefinedNgbGraphEnum value)
    {
        NativeStandIn.Write(proxy, "RegionGrowingTool.Graph", value);
    }

    internal static global::Jaltevio.Images.IImage RegionGrowingToolGetImage(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "RegionGrowingTool.Image");
    }

    internal static void RegionGrowingToolSetImage(void* proxy, global::Jaltevio.Images.IImage value)
    {
        NativeStandIn.Write(proxy, "RegionGrowingTool.Image", value);
    }

    internal static global::Jaltevio.Images.IImage RegionGrowingToolGetOutput(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Images.IImage>(proxy, "RegionGrowingTool.Output");
    }

    internal static void RegionGrowingToolSetOutput(void* proxy, global::Jaltevio.Images.IImage value)
    {
        NativeStandIn.Write(proxy, "RegionGrowingTool.Output", value);
    }

    internal static global::Jaltevio.Windows.IWindow RegionGrowingToolGetWindow(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Windows.IWindow>(proxy, "RegionGrowingTool.Window");
    }

    internal static void RegionGrowingToolSetWindow(void* proxy, global::Jaltevio.Windows.IWindow value)
    {
        NativeStandIn.Write(proxy, "RegionGrowingTool.Window", value);
    }

    internal static global::Jaltevio.Commands.ICommandCollection RegionGrowingToolGetCommands(void* proxy)
    {
        return NativeStandIn.Own<global::Jaltevio.Commands.CommandCollection>(proxy, "RegionGrowingTool.Commands");
    }

    internal static global::Jaltevio.System.IUndoableActionStack RegionGrowingToolGetUndoableActionStack(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.System.IUndoableActionStack>(proxy, "RegionGrowingTool.UndoableActionStack");
    }

    internal static void RegionGrowingToolSetUndoableActionStack(void* proxy, global::Jaltevio.System.IUndoableActionStack value)
    {
        NativeStandIn.Write(proxy, "RegionGrowingTool.UndoableActionStack", value);
    }

    internal static global::Jaltevio.Math.IDeviationEvaluationFunction NeuralNetworkClassifierGeneratorGetDeviationEvaluationFunction(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IDeviationEvaluationFunction>(proxy, "NeuralNetworkClassifierGenerator.DeviationEvaluationFunction");
    }

    internal static void NeuralNetworkClassifierGeneratorSetDeviationEvaluationFunction(void* proxy, global::Jaltevio.Math.IDeviationEvaluationFunction value)
    {
        NativeStandIn.Write(proxy, "NeuralNetworkClassifierGenerator.DeviationEvaluationFunction", value);
    }

    internal static global::Jaltevio.NeuralNetworks.ILearningEngine NeuralNetworkClassifierGeneratorGetInnerLearningEngine(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.ILearningEngine>(proxy, "NeuralNetworkClassifierGenerator.InnerLearningEngine");
    }

    internal static void NeuralNetworkClassifierGeneratorSetInnerLearningEngine(void* proxy, global::Jaltevio.NeuralNetworks.ILearningEngine value)
    {
        NativeStandIn.Write(proxy, "NeuralNetworkClassifierGenerator.InnerLearningEngine", value);
    }

    internal static global::Jaltevio.NeuralNetworks.INeuralNetwork NeuralNetworkClassifierGeneratorGetNeuralNetwork(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.INeuralNetwork>(proxy, "NeuralNetworkClassifierGenerator.NeuralNetwork");
    }

    internal static void NeuralNetworkClassifierGeneratorSetNeuralNetwork(void* proxy, global::Jaltevio.NeuralNetworks.INeuralNetwork value)
    {
        NativeStandIn.Write(proxy, "NeuralNetworkClassifierGenerator.NeuralNetwork", value);
    }

    internal static void NeuralNetworkClassifierGeneratorRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void NeuralNetworkClassifierGeneratorWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static global::Jaltevio.Math.Classification.IClassifier NeuralNetworkClassifierGeneratorEventArgsGetClassifier(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.Classification.IClassifier>(proxy, "NeuralNetworkClassifierGeneratorEventArgs.Classifier");
    }

    internal static double NeuralNetworkClassifierGeneratorEventArgsGetDeviation(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "NeuralNetworkClassifierGeneratorEventArgs.Deviation");
    }

    internal static bool NeuralNetworkClassifierGeneratorEventArgsGetIsLastEpoch(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "NeuralNetworkClassifierGeneratorEventArgs.IsLastEpoch");
    }

    internal static global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventTypeEnum NeuralNetworkClassifierGeneratorEventArgsGetNeuralNetworkClassifierGeneratorEventType(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventTypeEnum>(proxy, "NeuralNetworkClassifierGeneratorEventArgs.NeuralNetworkClassifierGeneratorEventType");
    }

    internal static int NeuralNetworkClassifierGeneratorEventArgsGetStepCount(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "NeuralNetworkClassifierGeneratorEventArgs.StepCount");
    }

    internal static global::Jaltevio.Math.Classification.IClassifier SingleLayerGeneratorBaseClassifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, int[] subset, ref double evaluationFactor)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, subset, evaluationFactor);
    }

    internal static global::Jaltevio.Math.Classification.IClassifier SingleLayerGeneratorBaseClassifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, int[] subset, ref double evaluationFactor, global::Jaltevio.Math.Classification.IClassifier classifier)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, subset, evaluationFactor, classifier);
    }

    internal static global::Jaltevio.Math.Classification.IClassifier SingleLayerGeneratorBaseClassifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, ref double evaluationFactor)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, evaluationFactor);
    }

    internal static void SingleValroRexworkClassifierGeneratorRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void SingleValroRexworkClassifierGeneratorWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static double BestNeuralNetworkDatasGetBestDeviation(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "BestNeuralNetworkDatas.BestDeviation");
    }

    internal static long BestNeuralNetworkDatasGetBestEpoch(void* proxy)
    {
        return NativeStandIn.Read<long>(proxy, "BestNeuralNetworkDatas.BestEpoch");
    }

    internal static global::Jaltevio.NeuralNetworks.INeuralNetwork BestNeuralNetworkDatasGetBestNeuralNetwork(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.INeuralNetwork>(proxy, "BestNeuralNetworkDatas.BestNeuralNetwork");
    }

    internal static double[] BestNeuralNetworkDatasGetOtherDeviations(void* proxy)
    {
        return NativeStandIn.Read<double[]>(proxy, "BestNeuralNetworkDatas.OtherDeviations");
    }

    internal static void BestNeuralNetworkDatasSetOtherDeviations(void* proxy, double[] value)
    {
        NativeStandIn.Write(proxy, "BestNeuralNetworkDatas.OtherDeviations", value);
    }

    internal static void BestNeuralNetworksStorerBestNeuralNetwork(void* proxy, global::Jaltevio.Math.IDeviationEvaluationFunction deviationEvaluationFunction, out global::Jaltevio.NeuralNetworks.INeuralNetwork bestNeuralNetwork, out int bestEpoch, out double bestDeviation)
    {
        bestNeuralNetwork = default(global::Jaltevio.NeuralNetworks.INeuralNetwork);
        bestEpoch = default(int);
        bestDeviation = default(double);
    }

    internal static void BestNeuralNetworksStorerSetBestNeuralNetworks(void* proxy, global::Jaltevio.NeuralNetworks.IDeviationsEvaluator deviationsEvaluator, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], double[][]>, int>[] validationSet, int epoch)
    {
    }

    internal static void BestNeuralNetworksStorerSetBestNeuralNetworks(void* proxy, global::Jaltevio.NeuralNetworks.IDeviationsEvaluator deviationsEvaluator, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] validationSet, int epoch)
    {
    }

    internal static global::Jaltevio.Math.Classification.IClassifier NetworkClassifierGeneratorBaseClassifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, int[] subset, ref double evaluationFactor)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, subset, evaluationFactor);
    }

    internal static global::Jaltevio.Math.Classification.IClassifier NetworkClassifierGeneratorBaseClassifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, int[] subset, ref double evaluationFactor, global::Jaltevio.Math.Classification.IClassifier classifier)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, subset, evaluationFactor, classifier);
    }

    internal static global::Jaltevio.Math.Classification.IClassifier NetworkClassifierGeneratorBaseClassifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, ref double evaluationFactor)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, evaluationFactor);
    }

    internal static global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] BaseGetBaseSamples(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[]>(proxy, "Base.BaseSamples");
    }

    internal static void BaseSetBaseSamples(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] value)
    {
        NativeStandIn.Write(proxy, "Base.BaseSamples", value);
    }

    internal static string[] BaseGetClassNames(void* proxy)
    {
        return NativeStandIn.Read<string[]>(proxy, "Base.ClassNames");
    }

    internal static void BaseSetClassNames(void* proxy, string[] value)
    {
        NativeStandIn.Write(proxy, "Base.ClassNames", value);
    }

    internal static bool BaseGetComputeFeaturesLimitsOnlyWithLearningSamples(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "Base.ComputeFeaturesLimitsOnlyWithLearningSamples");
    }

    internal static void BaseSetComputeFeaturesLimitsOnlyWithLearningSamples(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "Base.ComputeFeaturesLimitsOnlyWithLearningSamples", value);
    }

    internal static void BaseComputeLearningAndTestSamples(void* proxy, double[] validationRatios)
    {
    }

    internal static global::Jaltevio.Math.IRangeD[] BaseGetFeaturesLimits(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IRangeD[]>(proxy, "Base.FeaturesLimits");
    }

    internal static void BaseSetFeaturesLimits(void* proxy, global::Jaltevio.Math.IRangeD[] value)
    {
        NativeStandIn.Write(proxy, "Base.FeaturesLimits", value);
    }

    internal static string[] BaseGetFeaturesNames(void* proxy)
    {
        return NativeStandIn.Read<string[]>(proxy, "Base.FeaturesNames");
    }

    internal static void BaseSetFeaturesNames(void* proxy, string[] value)
    {
        NativeStandIn.Write(proxy, "Base.FeaturesNames", value);
    }

    internal static string BaseGetMappedClassName(void* proxy, int classIndex)
    {
        return NativeStandIn.HandBack<string>(classIndex);
    }

    internal static bool BaseGetIgnoreMultipleClassSamples(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "Base.IgnoreMultipleClassSamples");
    }

    internal static void BaseSetIgnoreMultipleClassSamples(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "Base.IgnoreMultipleClassSamples", value);
    }

    internal static int BaseGetInputCount(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "Base.InputCount");
    }

    internal static void BaseSetInputCount(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "Base.InputCount", value);
    }

    internal static global::Jaltevio.Math.IRangeD BaseGetInputRange(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IRangeD>(proxy, "Base.InputRange");
    }

    internal static void BaseSetInputRange(void* proxy, global::Jaltevio.Math.IRangeD value)
    {
        NativeStandIn.Write(proxy, "Base.InputRange", value);
    }

    internal static bool BaseGetLearnMultipleClassSamples(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "Base.LearnMultipleClassSamples");
    }

    internal static void BaseSetLearnMultipleClassSamples(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "Base.LearnMultipleClassSamples", value);
    }

    internal static global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] BaseGetLearningSamples(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[]>(proxy, "Base.LearningSamples");
    }

    internal static void BaseSetLearningSamples(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] value)
    {
        NativeStandIn.Write(proxy, "Base.LearningSamples", value);
    }

    internal static void BaseSetBaseSamples(void* proxy, global::Jaltevio.Math.Classification.IBase learningSamples, global::Jaltevio.Math.Classification.IBase testSamples)
    {
    }

    internal static bool BaseGetSplitBase(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "Base.SplitBase");
    }

    internal static void BaseSetSplitBase(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "Base.SplitBase", value);
    }

    internal static void BaseSplitBaseToLearningAndTestSamples(void* proxy)
    {
    }

    internal static int[][] BaseGetSplitSamplesCounts(void* proxy)
    {
        return NativeStandIn.Read<int[][]>(proxy, "Base.SplitSamplesCounts");
    }

    internal static double BaseGetTestRatio(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "Base.TestRatio");
    }

    internal static void BaseSetTestRatio(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "Base.TestRatio", value);
    }

    internal static global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] BaseGetTestSamples(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[]>(proxy, "Base.TestSamples");
    }

    internal static void BaseSetTestSamples(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] value)
    {
        NativeStandIn.Write(proxy, "Base.TestSamples", value);
    }

    internal static bool[] BaseGetUsableClasses(void* proxy)
    {
        return NativeStandIn.Read<bool[]>(proxy, "Base.UsableClasses");
    }

    internal static void BaseSetUsableClasses(void* proxy, bool[] value)
    {
        NativeStandIn.Write(proxy, "Base.UsableClasses", value);
    }

    internal static void BaseRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void BaseWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static int ClassifierBase2Classify(void* proxy, double[] inputs)
    {
        return NativeStandIn.HandBack<int>(inputs);
    }

    internal static int ClassifierBase2Classify(void* proxy, double[] inputs, out double[] probabilitiesPerClass, out double[][] probabilitiesArray)
    {
        probabilitiesPerClass = default(double[]);
        probabilitiesArray = default(double[][]);
        return NativeStandIn.HandBack<int>(inputs);
    }

    internal static int[] ClassifierBase2Classify(void* proxy, double[][] inputs)
    {
        return NativeStandIn.HandBack<int[]>(inputs);
    }

    internal static int[] ClassifierBase2Classify(void* proxy, double[][] inputs, out double[][] probabilitiesPerClass, out double[][][] probabilitiesArrays)
    {
        probabilitiesPerClass = default(double[][]);
        probabilitiesArrays = default(double[][][]);
        return NativeStandIn.HandBack<int[]>(inputs);
    }

    internal static int[] FeatureSelectorBaseSelectFeatures(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, out global::Jaltevio.Math.Classification.IClassifier classifier)
    {
        classifier = default(global::Jaltevio.Math.Classification.IClassifier);
        return NativeStandIn.HandBack<int[]>(learningSamples, testSamples);
    }

    internal static global::Jaltevio.Math.Classification.IClassifier FeatureSelectorEventArgsGetClassifier(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.Classification.IClassifier>(proxy, "FeatureSelectorEventArgs.Classifier");
    }

    internal static double FeatureSelectorEventArgsGetDeviation(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "FeatureSelectorEventArgs.Deviation");
    }

    internal static global::Jaltevio.Math.Classification.FeatureSelectorEventTypeEnum FeatureSelectorEventArgsGetFeatureSelectorEventType(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.Classification.FeatureSelectorEventTypeEnum>(proxy, "FeatureSelectorEventArgs.FeatureSelectorEventType");
    }

    internal static bool[] FeatureSelectorEventArgsGetFeatures(void* proxy)
    {
        return NativeStandIn.Read<bool[]>(proxy, "FeatureSelectorEventArgs.Features");
    }

    internal static bool FeatureSelectorEventArgsGetIsLastEpoch(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "FeatureSelectorEventArgs.IsLastEpoch");
    }

    internal static int FeatureSelectorEventArgsGetStepCount(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "FeatureSelectorEventArgs.StepCount");
    }

    internal static int ClassifierBaseClassify(void* proxy, double[] inputs)
    {
        return NativeStandIn.HandBack<int>(inputs);
    }

    internal static int ClassifierBaseClassify(void* proxy, double[] inputs, out double[] probabilitiesPerClass, out double[][] probabilitiesArray)
    {
        probabilitiesPerClass = default(double[]);
        probabilitiesArray = default(double[][]);
        return NativeStandIn.HandBack<int>(inputs);
    }

    internal static int[] ClassifierBaseClassify(void* proxy, double[][] inputs)
    {
        return NativeStandIn.HandBack<int[]>(inputs);
    }

    internal static int[] ClassifierBaseClassify(void* proxy, double[][] inputs, out double[][] probabilitiesPerClass, out double[][][] probabilitiesArrays)
    {
        probabilitiesPerClass = default(double[][]);
        probabilitiesArrays = default(double[][][]);
        return NativeStandIn.HandBack<int[]>(inputs);
    }

    internal static global::Jaltevio.Math.Classification.IClassifier ClassifierGeneratorBaseClassifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, int[] subset, ref double evaluationFactor)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, subset, evaluationFactor);
    }

    internal static global::Jaltevio.Math.Classification.IClassifier ClassifierGeneratorBaseClassifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, int[] subset, ref double evaluationFactor, global::Jaltevio.Math.Classification.IClassifier classifier)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, subset, evaluationFactor, classifier);
    }

    internal static global::Jaltevio.Math.Classification.IClassifier ClassifierGeneratorBaseClassifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, ref double evaluationFactor)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, evaluationFactor);
    }

    internal static void MOCAGeneratorRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void MOCAGeneratorWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static void MocaClassifierBuildSortedClassifiers(void* proxy)
    {
    }

    internal static global::System.ValueType MOCAGeneratorEventArgsGetClasses(void* proxy)
    {
        return NativeStandIn.Read<global::System.ValueType>(proxy, "MOCAGeneratorEventArgs.Classes");
    }

    internal static global::Jaltevio.Math.Classification.IClassifier MOCAGeneratorEventArgsGetClassifier(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.Classification.IClassifier>(proxy, "MOCAGeneratorEventArgs.Classifier");
    }

    internal static double MOCAGeneratorEventArgsGetDeviation(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "MOCAGeneratorEventArgs.Deviation");
    }

    internal static bool MOCAGeneratorEventArgsGetIsLastEpoch(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "MOCAGeneratorEventArgs.IsLastEpoch");
    }

    internal static global::Jaltevio.Math.Classification.MOCAGeneratorEventTypeEnum MOCAGeneratorEventArgsGetMOCAGeneratorEventType(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.Classification.MOCAGeneratorEventTypeEnum>(proxy, "MOCAGeneratorEventArgs.MOCAGeneratorEventType");
    }

    internal static int MOCAGeneratorEventArgsGetStepCount(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "MOCAGeneratorEventArgs.StepCount");
    }

    internal static int MulticlassClassifierBaseClassify(void* proxy, double[] inputs)
    {
        return NativeStandIn.HandBack<int>(inputs);
    }

    internal static int MulticlassClassifierBaseClassify(void* proxy, double[] inputs, out double[] probabilitiesPerClass, out double[][] probabilitiesArray)
    {
        probabilitiesPerClass = default(double[]);
        probabilitiesArray = default(double[][]);
        return NativeStandIn.HandBack<int>(inputs);
    }

    internal static int[] MulticlassClassifierBaseClassify(void* proxy, double[][] inputs)
    {
        return NativeStandIn.HandBack<int[]>(inputs);
    }

    internal static int[] MulticlassClassifierBaseClassify(void* proxy, double[][] inputs, out double[][] probabilitiesPerClass, out double[][][] probabilitiesArrays)
    {
        probabilitiesPerClass = default(double[][]);
        probabilitiesArrays = default(double[][][]);
        return NativeStandIn.HandBack<int[]>(inputs);
    }

    internal static void MulticlassClassifierBuildSortedClassifiers(void* proxy)
    {
    }

    internal static global::Jaltevio.Math.IDeviationEvaluationFunction SFFSFeatureSelectorGetDeviationEvaluationFunction(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IDeviationEvaluationFunction>(proxy, "SFFSFeatureSelector.DeviationEvaluationFunction");
    }

    internal static void SFFSFeatureSelectorSetDeviationEvaluationFunction(void* proxy, global::Jaltevio.Math.IDeviationEvaluationFunction value)
    {
        NativeStandIn.Write(proxy, "SFFSFeatureSelector.DeviationEvaluationFunction", value);
    }

    internal static bool SFFSFeatureSelectorGetStopIfErrorIncrease(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "SFFSFeatureSelector.StopIfErrorIncrease");
    }

    internal static void SFFSFeatureSelectorSetStopIfErrorIncrease(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "SFFSFeatureSelector.StopIfErrorIncrease", value);
    }

    internal static void SFFSFeatureSelectorRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void SFFSFeatureSelectorWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static double HyperbolicTangentDerived(void* proxy, double @value)
    {
        return NativeStandIn.HandBack<double>(@value);
    }

    internal static global::Jaltevio.Math.IRangeD HyperbolicTangentGetRange(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IRangeD>(proxy, "HyperbolicTangent.Range");
    }

    internal static double HyperbolicTangentValue(void* proxy, double @value)
    {
        return NativeStandIn.HandBack<double>(@value);
    }

    internal static double HyperbolicTangentGetAlpha(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "HyperbolicTangent.Alpha");
    }

    internal static void HyperbolicTangentSetAlpha(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "HyperbolicTangent.Alpha", value);
    }

    internal static void HyperbolicTangentRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void HyperbolicTangentWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static double LinearDerived(void* proxy, double @value)
    {
        return NativeStandIn.HandBack<double>(@value);
    }

    internal static global::Jaltevio.Math.IRangeD LinearGetRange(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IRangeD>(proxy, "Linear.Range");
    }

    internal static double LinearValue(void* proxy, double @value)
    {
        return NativeStandIn.HandBack<double>(@value);
    }

    internal static global::Jaltevio.Math.IRangeD LinearGetInputRange(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IRangeD>(proxy, "Linear.InputRange");
    }

    internal static void LinearSetInputRange(void* proxy, global::Jaltevio.Math.IRangeD value)
    {
        NativeStandIn.Write(proxy, "Linear.InputRange", value);
    }

    internal static global::Jaltevio.Math.IRangeD LinearGetOutputRange(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IRangeD>(proxy, "Linear.OutputRange");
    }

    internal static void LinearSetOutputRange(void* proxy, global::Jaltevio.Math.IRangeD value)
    {
        NativeStandIn.Write(proxy, "Linear.OutputRange", value);
    }

    internal static void LinearRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void LinearWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static double SigmoidDerived(void* proxy, double @value)
    {
        return NativeStandIn.HandBack<double>(@value);
    }

    internal static global::Jaltevio.Math.IRangeD SigmoidGetRange(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IRangeD>(proxy, "Sigmoid.Range");
    }

    internal static double SigmoidValue(void* proxy, double @value)
    {
        return NativeStandIn.HandBack<double>(@value);
    }

    internal static double SigmoidFastDerived(void* proxy, double functionValue)
    {
        return NativeStandIn.HandBack<double>(functionValue);
    }

    internal static double SigmoidGetAlpha(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "Sigmoid.Alpha");
    }

    internal static void SigmoidSetAlpha(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "Sigmoid.Alpha", value);
    }

    internal static void SigmoidRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void SigmoidWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static double ThresholdDerived(void* proxy, double @value)
    {
        return NativeStandIn.HandBack<double>(@value);
    }

    internal static global::Jaltevio.Math.IRangeD ThresholdGetRange(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IRangeD>(proxy, "Threshold.Range");
    }

    internal static void ThresholdSetRange(void* proxy, global::Jaltevio.Math.IRangeD value)
    {
        NativeStandIn.Write(proxy, "Threshold.Range", value);
    }

    internal static double ThresholdValue(void* proxy, double @value)
    {
        return NativeStandIn.HandBack<double>(@value);
    }

    internal static double ThresholdGetThresholdValue(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "Threshold.ThresholdValue");
    }

    internal static void ThresholdSetThresholdValue(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "Threshold.ThresholdValue", value);
    }

    internal static void ThresholdRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void ThresholdWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static void GradientBackPropagationEngineRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void GradientBackPropagationEngineWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static global::Jaltevio.NeuralNetworks.BackPropagation.LearningModeEnum GradientBackPropagationEngineGetLearningMode(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.BackPropagation.LearningModeEnum>(proxy, "GradientBackPropagationEngine.LearningMode");
    }

    internal static void GradientBackPropagationEngineSetLearningMode(void* proxy, global::Jaltevio.NeuralNetworks.BackPropagation.LearningModeEnum value)
    {
        NativeStandIn.Write(proxy, "GradientBackPropagationEngine.LearningMode", value);
    }

    internal static double GradientBackPropagationEngineGetLearningRate(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "GradientBackPropagationEngine.LearningRate");
    }

    internal static void GradientBackPropagationEngineSetLearningRate(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "GradientBackPropagationEngine.LearningRate", value);
    }

    internal static double GradientBackPropagationEngineGetMomentum(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "GradientBackPropagationEngine.Momentum");
    }

    internal static void GradientBackPropagationEngineSetMomentum(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "GradientBackPropagationEngine.Momentum", value);
    }

    internal static bool GradientBackPropagationEngineGetRandomizeSamples(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "GradientBackPropagationEngine.RandomizeSamples");
    }

    internal static void GradientBackPropagationEngineSetRandomizeSamples(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "GradientBackPropagationEngine.RandomizeSamples", value);
    }

    internal static double RPropGradientBackPropagationEngineGetInitialUpdateValue(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "RPropGradientBackPropagationEngine.InitialUpdateValue");
    }

    internal static void RPropGradientBackPropagationEngineSetInitialUpdateValue(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "RPropGradientBackPropagationEngine.InitialUpdateValue", value);
    }

    internal static double RPropGradientBackPropagationEngineGetLearningRate(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "RPropGradientBackPropagationEngine.LearningRate");
    }

    internal static void RPropGradientBackPropagationEngineSetLearningRate(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "RPropGradientBackPropagationEngine.LearningRate", value);
    }

    internal static double RPropGradientBackPropagationEngineGetMaxUpdateValue(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "RPropGradientBackPropagationEngine.MaxUpdateValue");
    }

    internal static void RPropGradientBackPropagationEngineSetMaxUpdateValue(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "RPropGradientBackPropagationEngine.MaxUpdateValue", value);
    }

    internal static double RPropGradientBackPropagationEngineGetMinUpdateValue(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "RPropGradientBackPropagationEngine.MinUpdateValue");
    }

    internal static void RPropGradientBackPropagationEngineSetMinUpdateValue(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "RPropGradientBackPropagationEngine.MinUpdateValue", value);
    }

    internal static double RPropGradientBackPropagationEngineGetMomentum(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "RPropGradientBackPropagationEngine.Momentum");
    }

    internal static void RPropGradientBackPropagationEngineSetMomentum(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "RPropGradientBackPropagationEngine.Momentum", value);
    }

    internal static double RPropGradientBackPropagationEngineGetUpdateValueDecreaseFactor(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "RPropGradientBackPropagationEngine.UpdateValueDecreaseFactor");
    }

    internal static void RPropGradientBackPropagationEngineSetUpdateValueDecreaseFactor(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "RPropGradientBackPropagationEngine.UpdateValueDecreaseFactor", value);
    }

    internal static double RPropGradientBackPropagationEngineGetUpdateValueIncreaseFactor(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "RPropGradientBackPropagationEngine.UpdateValueIncreaseFactor");
    }

    internal static void RPropGradientBackPropagationEngineSetUpdateValueIncreaseFactor(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "RPropGradientBackPropagationEngine.UpdateValueIncreaseFactor", value);
    }

    internal static bool RPropGradientBackPropagationEngineGetUseBackTracking(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "RPropGradientBackPropagationEngine.UseBackTracking");
    }

    internal static void RPropGradientBackPropagationEngineSetUseBackTracking(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "RPropGradientBackPropagationEngine.UseBackTracking", value);
    }

    internal static void RPropGradientBackPropagationEngineRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void RPropGradientBackPropagationEngineWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static long TerminationConditionEventArgsGetEpoch(void* proxy)
    {
        return NativeStandIn.Read<long>(proxy, "TerminationConditionEventArgs.Epoch");
    }

    internal static double TerminationConditionEventArgsGetDeviation(void* proxy, global::Jaltevio.Math.IDeviationEvaluationFunction deviationEvaluationFunction)
    {
        return NativeStandIn.HandBack<double>(deviationEvaluationFunction);
    }

    internal static global::Jaltevio.NeuralNetworks.IDeviationsEvaluator TerminationConditionEventArgsGetGetDeviationsEvaluator(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.IDeviationsEvaluator>(proxy, "TerminationConditionEventArgs.GetDeviationsEvaluator");
    }

    internal static void TerminationConditionEventArgsSetTerminationReason(void* proxy, global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition @value)
    {
    }

    internal static bool TerminationConditionEventArgsGetTermination(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "TerminationConditionEventArgs.Termination");
    }

    internal static void TerminationConditionEventArgsSetTermination(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "TerminationConditionEventArgs.Termination", value);
    }

    internal static global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionCollection TerminationConditionEventArgsTerminationReasons(void* proxy)
    {
        return NativeStandIn.HandBack<global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionCollection>();
    }

    internal static long MaxEpochCountGetMaximumEpochCount(void* proxy)
    {
        return NativeStandIn.Read<long>(proxy, "MaxEpochCount.MaximumEpochCount");
    }

    internal static void MaxEpochCountSetMaximumEpochCount(void* proxy, long value)
    {
        NativeStandIn.Write(proxy, "MaxEpochCount.MaximumEpochCount", value);
    }

    internal static global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents MaxEpochCountGetTerminationConditionEventsSender(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents>(proxy, "MaxEpochCount.TerminationConditionEventsSender");
    }

    internal static void MaxEpochCountSetTerminationConditionEventsSender(void* proxy, global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents value)
    {
        NativeStandIn.Write(proxy, "MaxEpochCount.TerminationConditionEventsSender", value);
    }

    internal static void MaxEpochCountRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void MaxEpochCountWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static global::Jaltevio.Math.IDeviationEvaluationFunction MaxEpochCountSinceMinCostGetDeviationEvaluationFunction(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IDeviationEvaluationFunction>(proxy, "MaxEpochCountSinceMinCost.DeviationEvaluationFunction");
    }

    internal static void MaxEpochCountSinceMinCostSetDeviationEvaluationFunction(void* proxy, global::Jaltevio.Math.IDeviationEvaluationFunction value)
    {
        NativeStandIn.Write(proxy, "MaxEpochCountSinceMinCost.DeviationEvaluationFunction", value);
    }

    internal static long MaxEpochCountSinceMinCostGetMaximumEpochCountSinceMinCost(void* proxy)
    {
        return NativeStandIn.Read<long>(proxy, "MaxEpochCountSinceMinCost.MaximumEpochCountSinceMinCost");
    }

    internal static void MaxEpochCountSinceMinCostSetMaximumEpochCountSinceMinCost(void* proxy, long value)
    {
        NativeStandIn.Write(proxy, "MaxEpochCountSinceMinCost.MaximumEpochCountSinceMinCost", value);
    }

    internal static global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents MaxEpochCountSinceMinCostGetTerminationConditionEventsSender(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents>(proxy, "MaxEpochCountSinceMinCost.TerminationConditionEventsSender");
    }

    internal static void MaxEpochCountSinceMinCostSetTerminationConditionEventsSender(void* proxy, global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents value)
    {
        NativeStandIn.Write(proxy, "MaxEpochCountSinceMinCost.TerminationConditionEventsSender", value);
    }

    internal static void MaxEpochCountSinceMinCostRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void MaxEpochCountSinceMinCostWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static global::Jaltevio.Math.IDeviationEvaluationFunction MaxEpochOfIncreasingCostGetDeviationEvaluationFunction(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IDeviationEvaluationFunction>(proxy, "MaxEpochOfIncreasingCost.DeviationEvaluationFunction");
    }

    internal static void MaxEpochOfIncreasingCostSetDeviationEvaluationFunction(void* proxy, global::Jaltevio.Math.IDeviationEvaluationFunction value)
    {
        NativeStandIn.Write(proxy, "MaxEpochOfIncreasingCost.DeviationEvaluationFunction", value);
    }

    internal static int MaxEpochOfIncreasingCostGetBlockCount(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "MaxEpochOfIncreasingCost.BlockCount");
    }

    internal static int MaxEpochOfIncreasingCostGetBlockSize(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "MaxEpochOfIncreasingCost.BlockSize");
    }

    internal static void MaxEpochOfIncreasingCostSetBlockSize(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "MaxEpochOfIncreasingCost.BlockSize", value);
    }

    internal static long MaxEpochOfIncreasingCostGetMaximumEpochOfIncreasingCost(void* proxy)
    {
        return NativeStandIn.Read<long>(proxy, "MaxEpochOfIncreasingCost.MaximumEpochOfIncreasingCost");
    }

    internal static void MaxEpochOfIncreasingCostSetMaximumEpochOfIncreasingCost(void* proxy, long value)
    {
        NativeStandIn.Write(proxy, "MaxEpochOfIncreasingCost.MaximumEpochOfIncreasingCost", value);
    }

    internal static global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents MaxEpochOfIncreasingCostGetTerminationConditionEventsSender(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents>(proxy, "MaxEpochOfIncreasingCost.TerminationConditionEventsSender");
    }

    internal static void MaxEpochOfIncreasingCostSetTerminationConditionEventsSender(void* proxy, global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents value)
    {
        NativeStandIn.Write(proxy, "MaxEpochOfIncreasingCost.TerminationConditionEventsSender", value);
    }

    internal static void MaxEpochOfIncreasingCostRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void MaxEpochOfIncreasingCostWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static global::Jaltevio.Math.IDeviationEvaluationFunction MinAverageBlockDescentGetDeviationEvaluationFunction(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IDeviationEvaluationFunction>(proxy, "MinAverageBlockDescent.DeviationEvaluationFunction");
    }

    internal static void MinAverageBlockDescentSetDeviationEvaluationFunction(void* proxy, global::Jaltevio.Math.IDeviationEvaluationFunction value)
    {
        NativeStandIn.Write(proxy, "MinAverageBlockDescent.DeviationEvaluationFunction", value);
    }

    internal static int MinAverageBlockDescentGetBlockCount(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "MinAverageBlockDescent.BlockCount");
    }

    internal static void MinAverageBlockDescentSetBlockCount(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "MinAverageBlockDescent.BlockCount", value);
    }

    internal static int MinAverageBlockDescentGetBlockSize(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "MinAverageBlockDescent.BlockSize");
    }

    internal static void MinAverageBlockDescentSetBlockSize(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "MinAverageBlockDescent.BlockSize", value);
    }

    internal static double MinAverageBlockDescentGetMinimumAverageBlockDescent(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "MinAverageBlockDescent.MinimumAverageBlockDescent");
    }

    internal static void MinAverageBlockDescentSetMinimumAverageBlockDescent(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "MinAverageBlockDescent.MinimumAverageBlockDescent", value);
    }

    internal static global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents MinAverageBlockDescentGetTerminationConditionEventsSender(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents>(proxy, "MinAverageBlockDescent.TerminationConditionEventsSender");
    }

    internal static void MinAverageBlockDescentSetTerminationConditionEventsSender(void* proxy, global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents value)
    {
        NativeStandIn.Write(proxy, "MinAverageBlockDescent.TerminationConditionEventsSender", value);
    }

    internal static void MinAverageBlockDescentRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void MinAverageBlockDescentWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static double DeviationsEvaluatorGetDeviation(void* proxy, global::Jaltevio.Math.IDeviationEvaluationFunction deviationEvaluationFunction)
    {
        return NativeStandIn.HandBack<double>(deviationEvaluationFunction);
    }

    internal static global::Jaltevio.NeuralNetworks.INeuralNetwork DeviationsEvaluatorGetNeuralNetwork(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.INeuralNetwork>(proxy, "DeviationsEvaluator.NeuralNetwork");
    }

    internal static object DeviationsEvaluatorGetSamples(void* proxy)
    {
        return NativeStandIn.Read<object>(proxy, "DeviationsEvaluator.Samples");
    }

    internal static void DeviationsEvaluatorSetDeviation(void* proxy, double deviation, global::Jaltevio.Math.IDeviationEvaluationFunction deviationEvaluationFunction)
    {
    }

    internal static void LearningEngineBase2Learn(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], double[][]>, int>[] samples1, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], double[][]>, int>[] samples2)
    {
    }

    internal static void LearningEngineBase2Learn(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] samples1, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] samples2)
    {
    }

    internal static void ManagedLearningEngineBaseLearn(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], double[][]>, int>[] samples1, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], double[][]>, int>[] samples2)
    {
    }

    internal static void ManagedLearningEngineBaseLearn(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] samples1, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] samples2)
    {
    }

    internal static void NeuronLayerRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void NeuronLayerWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static global::Jaltevio.NeuralNetworks.IActivationFunction NeuronLayerGetActivationFunction(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.IActivationFunction>(proxy, "NeuronLayer.ActivationFunction");
    }

    internal static void NeuronLayerSetActivationFunction(void* proxy, global::Jaltevio.NeuralNetworks.IActivationFunction value)
    {
        NativeStandIn.Write(proxy, "NeuronLayer.ActivationFunction", value);
    }

    internal static global::Jaltevio.NeuralNetworks.ICompositionFunction NeuronLayerGetCompositionFunction(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.ICompositionFunction>(proxy, "NeuronLayer.CompositionFunction");
    }

    internal static void NeuronLayerSetCompositionFunction(void* proxy, global::Jaltevio.NeuralNetworks.ICompositionFunction value)
    {
        NativeStandIn.Write(proxy, "NeuronLayer.CompositionFunction", value);
    }

    internal static double[] NeuronLayerEval(void* proxy, double[] inputs)
    {
        return NativeStandIn.HandBack<double[]>(inputs);
    }

    internal static void NeuronLayerEval(void* proxy, double[] inputs, out double[] outputs)
    {
        outputs = default(double[]);
    }

    internal static global::Jaltevio.NeuralNetworks.INeuralNetwork NeuronLayerGetNeuralNetwork(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.INeuralNetwork>(proxy, "NeuronLayer.NeuralNetwork");
    }

    internal static void InitializerBaseInitialize(void* proxy, object @object)
    {
    }

    internal static void InitializerBaseInitialize(void* proxy, ref double weight)
    {
    }

    internal static int RandomInitializerGetSeed(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "RandomInitializer.Seed");
    }

    internal static void RandomInitializerSetSeed(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "RandomInitializer.Seed", value);
    }

    internal static void RandomInitializerRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void RandomInitializerWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static void LearningEngineBaseLearn(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], double[][]>, int>[] samples1, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], double[][]>, int>[] samples2)
    {
    }

    internal static void LearningEngineBaseLearn(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] samples1, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] samples2)
    {
    }

    internal static global::Jaltevio.NeuralNetworks.IActivationFunction NeuralNetworkGetActivationFunction(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.IActivationFunction>(proxy, "NeuralNetwork.ActivationFunction");
    }

    internal static void NeuralNetworkSetActivationFunction(void* proxy, global::Jaltevio.NeuralNetworks.IActivationFunction value)
    {
        NativeStandIn.Write(proxy, "NeuralNetwork.ActivationFunction", value);
    }

    internal static bool NeuralNetworkGetBiasEnabled(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "NeuralNetwork.BiasEnabled");
    }

    internal static double NeuralNetworkGetBiasValue(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "NeuralNetwork.BiasValue");
    }

    internal static void NeuralNetworkSetBiasValue(void* proxy, double value)
    {
        NativeStandIn.Write(proxy, "NeuralNetwork.BiasValue", value);
    }

    internal static global::Jaltevio.NeuralNetworks.ICompositionFunction NeuralNetworkGetCompositionFunction(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.ICompositionFunction>(proxy, "NeuralNetwork.CompositionFunction");
    }

    internal static void NeuralNetworkSetCompositionFunction(void* proxy, global::Jaltevio.NeuralNetworks.ICompositionFunction value)
    {
        NativeStandIn.Write(proxy, "NeuralNetwork.CompositionFunction", value);
    }

    internal static double[] NeuralNetworkEval(void* proxy, double[] inputs)
    {
        return NativeStandIn.HandBack<double[]>(inputs);
    }

    internal static void NeuralNetworkEval(void* proxy, double[] inputs, out double[] outputs)
    {
        outputs = default(double[]);
    }

    internal static global::Jaltevio.NeuralNetworks.IInitializer NeuralNetworkGetInitializer(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.IInitializer>(proxy, "NeuralNetwork.Initializer");
    }

    internal static void NeuralNetworkSetInitializer(void* proxy, global::Jaltevio.NeuralNetworks.IInitializer value)
    {
        NativeStandIn.Write(proxy, "NeuralNetwork.Initializer", value);
    }

    internal static int NeuralNetworkGetInputCount(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "NeuralNetwork.InputCount");
    }

    internal static int NeuralNetworkGetLayerCount(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "NeuralNetwork.LayerCount");
    }

    internal static void NeuralNetworkRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void NeuralNetworkWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static long EpochCompletedEventArgsGetCount(void* proxy)
    {
        return NativeStandIn.Read<long>(proxy, "EpochCompletedEventArgs.Count");
    }

    internal static double EpochCompletedEventArgsGetDeviation(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "EpochCompletedEventArgs.Deviation");
    }

    internal static global::Jaltevio.Math.IDeviationEvaluationFunction EpochCompletedEventArgsGetDeviationEvaluationFunctionUsed(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IDeviationEvaluationFunction>(proxy, "EpochCompletedEventArgs.DeviationEvaluationFunctionUsed");
    }

    internal static double EpochCompletedEventArgsGetInnerLearningEngineValidationRatio(void* proxy)
    {
        return NativeStandIn.Read<double>(proxy, "EpochCompletedEventArgs.InnerLearningEngineValidationRatio");
    }

    internal static bool EpochCompletedEventArgsGetIsLastEpoch(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "EpochCompletedEventArgs.IsLastEpoch");
    }

    internal static global::Jaltevio.NeuralNetworks.INeuralNetwork EpochCompletedEventArgsGetNeuralNetwork(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.INeuralNetwork>(proxy, "EpochCompletedEventArgs.NeuralNetwork");
    }

    internal static global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionCollection EpochCompletedEventArgsGetTerminationReasons(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionCollection>(proxy, "EpochCompletedEventArgs.TerminationReasons");
    }

    internal static bool LearningEngineViewerGetIsStream(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "LearningEngineViewer.IsStream");
    }

    internal static global::Jaltevio.Geometry.ICoordinates LearningEngineViewerGetImageSize(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Geometry.ICoordinates>(proxy, "LearningEngineViewer.ImageSize");
    }

    internal static void LearningEngineViewerSetImageSize(void* proxy, global::Jaltevio.Geometry.ICoordinates value)
    {
        NativeStandIn.Write(proxy, "LearningEngineViewer.ImageSize", value);
    }

    internal static global::Jaltevio.Math.IRangeD LearningEngineViewerGetInputRange(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.Math.IRangeD>(proxy, "LearningEngineViewer.InputRange");
    }

    internal static void LearningEngineViewerSetInputRange(void* proxy, global::Jaltevio.Math.IRangeD value)
    {
        NativeStandIn.Write(proxy, "LearningEngineViewer.InputRange", value);
    }

    internal static int[] LearningEngineViewerGetInputs(void* proxy)
    {
        return NativeStandIn.Read<int[]>(proxy, "LearningEngineViewer.Inputs");
    }

    internal static void LearningEngineViewerSetInputs(void* proxy, int[] value)
    {
        NativeStandIn.Write(proxy, "LearningEngineViewer.Inputs", value);
    }

    internal static global::Jaltevio.NeuralNetworks.ILearningEngine LearningEngineViewerGetLearningEngine(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.ILearningEngine>(proxy, "LearningEngineViewer.LearningEngine");
    }

    internal static void LearningEngineViewerSetLearningEngine(void* proxy, global::Jaltevio.NeuralNetworks.ILearningEngine value)
    {
        NativeStandIn.Write(proxy, "LearningEngineViewer.LearningEngine", value);
    }

    internal static int[] LearningEngineViewerGetOutputs(void* proxy)
    {
        return NativeStandIn.Read<int[]>(proxy, "LearningEngineViewer.Outputs");
    }

    internal static void LearningEngineViewerSetOutputs(void* proxy, int[] value)
    {
        NativeStandIn.Write(proxy, "LearningEngineViewer.Outputs", value);
    }

    internal static int LearningEngineViewerGetPeriod(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "LearningEngineViewer.Period");
    }

    internal static void LearningEngineViewerSetPeriod(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "LearningEngineViewer.Period", value);
    }

    internal static object NeuronGetCollection(void* proxy)
    {
        return NativeStandIn.Read<object>(proxy, "Neuron.Collection");
    }

    internal static void NeuronSetCollection(void* proxy, object value)
    {
        NativeStandIn.Write(proxy, "Neuron.Collection", value);
    }

    internal static global::Jaltevio.NeuralNetworks.IActivationFunction NeuronGetActivationFunction(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.IActivationFunction>(proxy, "Neuron.ActivationFunction");
    }

    internal static global::Jaltevio.NeuralNetworks.ICompositionFunction NeuronGetCompositionFunction(void* proxy)
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.ICompositionFunction>(proxy, "Neuron.CompositionFunction");
    }

    internal static double NeuronEval(void* proxy, double[] inputs)
    {
        return NativeStandIn.HandBack<double>(inputs);
    }

    internal static double NeuronEval(void* proxy, double[] inputs, ref double composition)
    {
        return NativeStandIn.HandBack<double>(inputs, composition);
    }

    internal static int NeuronGetInputCount(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "Neuron.InputCount");
    }

    internal static void NeuronSetInputCount(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "Neuron.InputCount", value);
    }

    internal static double[] NeuronGetWeights(void* proxy)
    {
        return NativeStandIn.Read<double[]>(proxy, "Neuron.Weights");
    }

    internal static void NeuronSetWeights(void* proxy, double[] value)
    {
        NativeStandIn.Write(proxy, "Neuron.Weights", value);
    }

    internal static void NeuronRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void NeuronWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static void SingleValroRexworkOptimizerRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void SingleValroRexworkOptimizerWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static int SingleValroRexworkOptimizerGetMaxNeurons(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "SingleValroRexworkOptimizer.MaxNeurons");
    }

    internal static void SingleValroRexworkOptimizerSetMaxNeurons(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "SingleValroRexworkOptimizer.MaxNeurons", value);
    }

    internal static int SingleValroRexworkOptimizerGetMinNeurons(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "SingleValroRexworkOptimizer.MinNeurons");
    }

    internal static void SingleValroRexworkOptimizerSetMinNeurons(void* proxy, int value)
    {
        NativeStandIn.Write(proxy, "SingleValroRexworkOptimizer.MinNeurons", value);
    }

    internal static bool SingleValroRexworkOptimizerGetStopIfEvaluationIncrease(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "SingleValroRexworkOptimizer.StopIfEvaluationIncrease");
    }

    internal static void SingleValroRexworkOptimizerSetStopIfEvaluationIncrease(void* proxy, bool value)
    {
        NativeStandIn.Write(proxy, "SingleValroRexworkOptimizer.StopIfEvaluationIncrease", value);
    }

    internal static global::Jaltevio.Math.Classification.IClassifier ClassifierGeneratorBase2Classifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, int[] subset, ref double evaluationFactor)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, subset, evaluationFactor);
    }

    internal static global::Jaltevio.Math.Classification.IClassifier ClassifierGeneratorBase2Classifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, int[] subset, ref double evaluationFactor, global::Jaltevio.Math.Classification.IClassifier classifier)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, subset, evaluationFactor, classifier);
    }

    internal static global::Jaltevio.Math.Classification.IClassifier ClassifierGeneratorBase2Classifier(void* proxy, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, ref double evaluationFactor)
    {
        return NativeStandIn.HandBack<global::Jaltevio.Math.Classification.IClassifier>(learningSamples, testSamples, evaluationFactor);
    }

    internal static void MONNAGeneratorRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void MONNAGeneratorWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static int FunctionCollectionCount(void* proxy)
    {
        return AddonItems(proxy).Count;
    }

    internal static global::Jaltevio.Images.Filtering.Kriging.IFunction FunctionCollectionGetItem(void* proxy, int index)
    {
        return (global::Jaltevio.Images.Filtering.Kriging.IFunction)AddonItems(proxy)[index];
    }

    internal static void FunctionCollectionSetItem(void* proxy, int index, global::Jaltevio.Images.Filtering.Kriging.IFunction item)
    {
        AddonItems(proxy)[index] = item;
    }

    internal static void FunctionCollectionAdd(void* proxy, global::Jaltevio.Images.Filtering.Kriging.IFunction item)
    {
        AddonItems(proxy).Add(item);
    }

    internal static void FunctionCollectionInsert(void* proxy, int index, global::Jaltevio.Images.Filtering.Kriging.IFunction item)
    {
        AddonItems(proxy).Insert(index, item);
    }

    internal static bool FunctionCollectionRemove(void* proxy, global::Jaltevio.Images.Filtering.Kriging.IFunction item)
    {
        return AddonItems(proxy).Remove(item);
    }

    internal static void FunctionCollectionRemoveAt(void* proxy, int index)
    {
        AddonItems(proxy).RemoveAt(index);
    }

    internal static void FunctionCollectionClear(void* proxy)
    {
        AddonItems(proxy).Clear();
    }

    internal static int FunctionCollectionIndexOf(void* proxy, global::Jaltevio.Images.Filtering.Kriging.IFunction item)
    {
        return AddonItems(proxy).IndexOf(item);
    }

    internal static int TerminationConditionCollectionCount(void* proxy)
    {
        return AddonItems(proxy).Count;
    }

    internal static global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition TerminationConditionCollectionGetItem(void* proxy, int index)
    {
        return (global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition)AddonItems(proxy)[index];
    }

    internal static void TerminationConditionCollectionSetItem(void* proxy, int index, global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition item)
    {
        AddonItems(proxy)[index] = item;
    }

    internal static void TerminationConditionCollectionAdd(void* proxy, global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition item)
    {
        AddonItems(proxy).Add(item);
    }

    internal static void TerminationConditionCollectionInsert(void* proxy, int index, global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition item)
    {
        AddonItems(proxy).Insert(index, item);
    }

    internal static bool TerminationConditionCollectionRemove(void* proxy, global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition item)
    {
        return AddonItems(proxy).Remove(item);
    }

    internal static void TerminationConditionCollectionRemoveAt(void* proxy, int index)
    {
        AddonItems(proxy).RemoveAt(index);
    }

    internal static void TerminationConditionCollectionClear(void* proxy)
    {
        AddonItems(proxy).Clear();
    }

    internal static int TerminationConditionCollectionIndexOf(void* proxy, global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition item)
    {
        return AddonItems(proxy).IndexOf(item);
    }

    internal static int NeuronLayerCount(void* proxy)
    {
        return AddonItems(proxy).Count;
    }

    internal static global::Jaltevio.NeuralNetworks.INeuron NeuronLayerGetItem(void* proxy, int index)
    {
        return (global::Jaltevio.NeuralNetworks.INeuron)AddonItems(proxy)[index];
    }

    internal static void NeuronLayerSetItem(void* proxy, int index, global::Jaltevio.NeuralNetworks.INeuron item)
    {
        AddonItems(proxy)[index] = item;
    }

    internal static void NeuronLayerAdd(void* proxy, global::Jaltevio.NeuralNetworks.INeuron item)
    {
        AddonItems(proxy).Add(item);
    }

    internal static void NeuronLayerInsert(void* proxy, int index, global::Jaltevio.NeuralNetworks.INeuron item)
    {
        AddonItems(proxy).Insert(index, item);
    }

    internal static bool NeuronLayerRemove(void* proxy, global::Jaltevio.NeuralNetworks.INeuron item)
    {
        return AddonItems(proxy).Remove(item);
    }

    internal static void NeuronLayerRemoveAt(void* proxy, int index)
    {
        AddonItems(proxy).RemoveAt(index);
    }

    internal static void NeuronLayerClear(void* proxy)
    {
        AddonItems(proxy).Clear();
    }

    internal static int NeuronLayerIndexOf(void* proxy, global::Jaltevio.NeuralNetworks.INeuron item)
    {
        return AddonItems(proxy).IndexOf(item);
    }

    /// <summary>The engine's proxy of a variogram function object that the engine made.</summary>
    internal static void* KrigingFunctionConstructProxy(void* unmanagedObject)
    {
        void* proxy = NativeStandIn.Allocate(16);
        NativeStandIn.WritePointer(proxy, "Object", unmanagedObject);
        return proxy;
    }

    internal static global::Jaltevio.System.LIString KrigingFunctionGetParameterName(void* proxy, int index)
    {
        return NativeStandIn.Read<global::Jaltevio.System.LIString>(proxy, "ParameterName_" + index);
    }

    internal static double KrigingFunctionGetParameter(void* proxy, int index)
    {
        return NativeStandIn.Read<double>(proxy, "Parameter_" + index);
    }

    internal static void KrigingFunctionSetParameter(void* proxy, int index, double value)
    {
        NativeStandIn.Write(proxy, "Parameter_" + index, value);
    }

    internal static double KrigingFunctionGetSill(void* proxy, int index)
    {
        return NativeStandIn.Read<double>(proxy, "Sill_" + index);
    }

    /// <summary>A sill set at an index past the variograms held adds the variograms up to it.</summary>
    internal static void KrigingFunctionSetSill(void* proxy, int index, double value)
    {
        NativeStandIn.Write(proxy, "Sill_" + index, value);
        if (index >= KrigingFunctionVariogramCount(proxy))
        {
            NativeStandIn.Write(proxy, "VariogramCount", index + 1);
        }
    }

    internal static int KrigingFunctionVariogramCount(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "VariogramCount");
    }

    /// <summary>A variogram function of the given type (FunctionTypeEnum) holding variogramCount variograms.</summary>
    internal static void* KrigingFunctionNew(ushort functionType, int variogramCount)
    {
        void* function = NativeStandIn.Allocate(16);
        NativeStandIn.Write(function, "FunctionType", functionType);
        NativeStandIn.Write(function, "VariogramCount", variogramCount);
        return function;
    }

    internal static void* KrigingModelNew()
    {
        return NativeStandIn.Allocate(16);
    }

    /// <summary>The items of a native collection, held in the order given.</summary>
    private static global::System.Collections.Generic.List<object> AddonItems(void* proxy)
    {
        var items = NativeStandIn.Read<global::System.Collections.Generic.List<object>>(proxy, "Items");
        if (items == null)
        {
            items = new global::System.Collections.Generic.List<object>();
            NativeStandIn.Write(proxy, "Items", items);
        }
        return items;
    }

    internal static double ColorIntervalThresholdToolGetTolerance(void* proxy, int band)
    {
        return NativeStandIn.Read<double>(proxy, "Tolerance_" + band);
    }

    internal static void ColorIntervalThresholdToolSetTolerance(void* proxy, int band, double value)
    {
        NativeStandIn.Write(proxy, "Tolerance_" + band, value);
    }

    /// <summary>The function collection of a kriging model: made with the model, then the same. The
    /// collection's class is the kriging library's (Jaltevio.Kriging), made by reflection as its views do.</summary>
    internal static global::Jaltevio.Images.Filtering.Kriging.IFunctionCollection ModelGetFunctions(void* proxy)
    {
        var functions = NativeStandIn.Read<global::Jaltevio.Images.Filtering.Kriging.IFunctionCollection>(proxy, "Model.Functions");
        if (functions == null)
        {
            functions = (global::Jaltevio.Images.Filtering.Kriging.IFunctionCollection)global::System.Activator.CreateInstance(global::Jaltevio.System.Helper.GetType("Jaltevio.Images.Filtering.Kriging.FunctionCollection"));
            NativeStandIn.Write(proxy, "Model.Functions", functions);
        }
        return functions;
    }

    /// <summary>The kernel size of a kriging model (two axes): made with the model, then the same.</summary>
    internal static global::Jaltevio.Geometry.ICoordinates ModelGetKernelSize(void* proxy)
    {
        var size = NativeStandIn.Read<global::Jaltevio.Geometry.ICoordinates>(proxy, "Model.KernelSize");
        if (size == null)
        {
            size = new global::Jaltevio.Geometry.Coordinates(0, 0);
            NativeStandIn.Write(proxy, "Model.KernelSize", size);
        }
        return size;
    }

    /// <summary>The tolerances of all bands at once, each held as the band's own.</summary>
    internal static void ColorIntervalThresholdToolSetTolerance(void* proxy, double[] value)
    {
        for (int band = 0; band < value.Length; band++)
        {
            ColorIntervalThresholdToolSetTolerance(proxy, band, value[band]);
        }
    }

    /// <summary>The extended properties of a kriging model: made with the model, then the same.</summary>
    internal static global::Jaltevio.System.IExtendedPropertyDictionary ModelGetExtendedProperties(void* proxy)
    {
        var properties = NativeStandIn.Read<global::Jaltevio.System.IExtendedPropertyDictionary>(proxy, "Model.ExtendedProperties");
        if (properties == null)
        {
            properties = new global::Jaltevio.System.ExtendedPropertyDictionary();
            NativeStandIn.Write(proxy, "Model.ExtendedProperties", properties);
        }
        return properties;
    }

    internal static bool ModelExtendedPropertyExists(void* proxy, global::Jaltevio.System.LIString name)
    {
        return ModelGetExtendedProperties(proxy).ContainsKey(name);
    }

    /// <summary>A colour segmentation tool of the engine.</summary>
    internal static void* SegmentationToolNew()
    {
        return NativeStandIn.Allocate(16);
    }

    // The interface tables of the neural network and classification proxies (025 Module1.cs):
    // one block each, made once and then the same.
    internal static void* feq => NativeStandIn.Part(null, "feq", 8);
    internal static void* fze => NativeStandIn.Part(null, "fze", 8);
    internal static void* gjs => NativeStandIn.Part(null, "gjs", 8);
    internal static void* gwu => NativeStandIn.Part(null, "gwu", 8);
    internal static void* hic => NativeStandIn.Part(null, "hic", 8);
    internal static void* hul => NativeStandIn.Part(null, "hul", 8);
    internal static void* ido => NativeStandIn.Part(null, "ido", 8);
    internal static void* ilq => NativeStandIn.Part(null, "ilq", 8);
    internal static void* itq => NativeStandIn.Part(null, "itq", 8);
    internal static void* jbp => NativeStandIn.Part(null, "jbp", 8);
    internal static void* jrx => NativeStandIn.Part(null, "jrx", 8);
    internal static void* kor => NativeStandIn.Part(null, "kor", 8);
    internal static void* lns => NativeStandIn.Part(null, "lns", 8);
    internal static void* mvp => NativeStandIn.Part(null, "mvp", 8);

    /// <summary>A native object of the add-ons' wrappers (a network, a neuron, a function...).</summary>
    internal static void* AddonsNativeObjectNew()
    {
        return NativeStandIn.Allocate(16);
    }
}
