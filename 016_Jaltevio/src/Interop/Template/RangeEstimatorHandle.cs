namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Safe handle shared by all estimator kinds.
    /// </summary>
    internal class RangeEstimatorHandle : SafeProxyHandle
    {
    }
}
