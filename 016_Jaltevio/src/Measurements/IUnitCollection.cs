/*
 * Lists IUnit objects and adds two read-only lookups: one by LIString name and one by plain
 * string.
 */
using System;

namespace Jaltevio.Measurements
{
    public interface IUnitCollection : global::System.Collections.Generic.IList<IUnit>
    {
        IUnit this[Jaltevio.System.LIString name] { get; }

        IUnit this[global::System.String symbol] { get; }
    }
}
