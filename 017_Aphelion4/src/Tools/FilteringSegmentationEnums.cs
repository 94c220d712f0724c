/*
 * Enums for filtering and segmentation: the interactive shape tool kind, stored as ushort with
 * isttNone zero, and the workflow step, where Undefined is -1 and BandSelection through
 * PostProcessing run from 0 to 3.
 */
namespace Aphelion4.Tools
{
    internal enum InteractiveShapesToolTypeEnum : ushort
    {
        isttNone       = 0,
        isttGraphic	   = 1,
        isttProfile    = 2,
        isttHistogram  = 3,
        isttROI        = 4,
        isttShapeArgument = 5
    } // enum InteractiveShapesToolTypeEnum

    public enum FilteringSegmentationStepEnum
    {
        Undefined = -1,
        BandSelection,
        SingleBandThreshold,
        MultiBandThreshold,
        PostProcessing
    } // enum FilteringSegmentationStepEnum
} // namespace Aphelion4.Tools
