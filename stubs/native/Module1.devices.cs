// Stand-in of the native engine: its table of units, which the core's Measurements.Globals.Units
// hands out. It holds the base units and the units the program's code names by symbol; the
// drivers add their own to it.
using Jaltevio.Measurements;
using Jaltevio.System;

internal static unsafe partial class Module1
{
    internal static IUnitCollection CreateUnits()
    {
        UnitCollection units = new UnitCollection();
        Unit metre = new Unit("m", new LIString("Unit.metre"));
        Unit radian = new Unit("rad", new LIString("Unit.radian"));
        units.Add(metre);
        units.Add(Part("mm", "Unit.millimetre", 1E-3, metre));
        units.Add(Part("µm", "Unit.micrometre", 1E-6, metre));
        units.Add(radian);
        units.Add(Part("°", "Unit.degree", global::System.Math.PI / 180.0, radian));
        units.Add(new Unit("px", new LIString("Unit.pixel")));
        return units;
    }

    private static Unit Part(string symbol, string name, double multiplier, IUnit unit)
    {
        Unit part = new Unit(symbol, new LIString(name));
        part.Multiplier = multiplier;
        part.Factors.Add(unit);
        return part;
    }
}
