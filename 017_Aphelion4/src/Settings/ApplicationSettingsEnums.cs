namespace Aphelion4.Settings
{
	public enum AngleDisplayUnitEnum
	{
		aduRadian,
		aduDegree
	} // enum AngleDisplayUnitEnum

	/// <summary>
	/// How an input image is chosen: manually, from the current image only when none is set, or
	/// always the current image.
	/// </summary>
	public enum InputImageSelectionModeEnum
	{
		iismManual,
		iismCurrentImageIfNotSet,
		iismCurrentImage
	} // enum InputImageSelectionModeEnum

    /// <summary>
    /// Point clouds are drawn as points or as a mesh.
    /// </summary>
    public enum PointCloudViewerEnum
    {
        pcvPoints,
        pcvMesh
    } // enum PointCloudViewerEnum
} // namespace Aphelion4.Settings
