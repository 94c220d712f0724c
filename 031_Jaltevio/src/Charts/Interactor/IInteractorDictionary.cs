using System;
using System.Collections.Generic;

namespace Jaltevio.Charts.Interactor
{
    /// <summary>
    /// The interactor of each type of chartable data, keyed by that type.
    /// </summary>
    public interface IInteractorDictionary : IDictionary<Type, IChartInteractor>
    {
    }
}
