using System;
using System.Collections.Generic;

namespace Jaltevio.Charts
{
    /// <summary>
    /// The chart style of each type of chartable data, keyed by that type.
    /// </summary>
    public interface IChartStyleDictionary : IDictionary<Type, IChartStyle>
    {
    }
}
