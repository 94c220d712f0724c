using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Microscopy
{
    /// <summary>
    /// The fields of a region, in scanning order.
    /// </summary>
    public interface IFieldCollection : ICollection<IField>
    {
    }
}
