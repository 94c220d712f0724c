using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Microscopy
{
    /// <summary>
    /// Fields of a region, in capture order.
    /// </summary>
    public interface IFieldCollection : IStrongCollection<IField>
    {}
}
