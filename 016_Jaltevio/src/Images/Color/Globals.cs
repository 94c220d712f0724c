namespace Jaltevio.Images.Color
{
    /// <summary>
    /// Empty class with no members.
    /// </summary>
    public class Globals
    {
    }
}
