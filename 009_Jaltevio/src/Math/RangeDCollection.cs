using System;

namespace Jaltevio.Math
{
    /// <summary>
    /// Strong collection of IRangeD.
    /// </summary>
    public class RangeDCollection : Jaltevio.System.Collections.Generic.StrongCollection<IRangeD>, IRangeDCollection
    {

    }
}
