namespace AVI3DGenerator
{
  /// <summary>
  /// What a project file holds: a 3D image or an object set.
  /// </summary>
  public enum DataTypeEnum
  {
    Image,
    ObjectSet
  }

  /// <summary>
  /// How a 3D image of the project is shown.
  /// </summary>
  public enum ViewerTypeEnum
  {
    Volume,
    IsoSurface,
    Slice
  }
}
