using Jaltevio.Charts;

namespace Jaltevio.Measurements
{
    /// <summary>
    /// Pairs of measurement values shown as a 2D scatter chart.
    /// </summary>
    public interface IScatterData2D : IChartable2D
    {
    }
}
