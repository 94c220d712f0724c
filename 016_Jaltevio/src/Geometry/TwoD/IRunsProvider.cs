namespace Jaltevio.Geometry.TwoD
{
    /// <summary>
    /// A shape that gives its runs.
    /// </summary>
    public interface IRunsProvider
    {
        byte[] Runs
        {
            get;
        }
    }
}
