/*
 * Strongly typed collection of IBoxD items, built on StrongCollection.
 */
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Geometry
{
    public class BoxDCollection : StrongCollection<IBoxD>, IBoxDCollection
    {
        public BoxDCollection() : base()
        {
        }
    }
}
