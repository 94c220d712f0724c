/*
 * Strongly typed collection of samples with no members of its own.
 */
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Microscopy
{
    public class SampleCollection : StrongCollection<ISample>, ISampleCollection
    {
    }
}
