/*
 * Stores one unit per axis in a seven-slot array, indexed by the axis's position among the
 * AxisEnum values. For example, aZ (4) maps to slot 2.
 */
using System;
using Jaltevio.System.Generic;
using Jaltevio.Measurements;

namespace Jaltevio.Microscopy
{
    internal class UnitIndexer : IIndexer<IUnit, AxisEnum>
    {
        public IUnit this[AxisEnum axis]
        {
            get { return m_units[AxisIndex(axis)]; }
            set { m_units[AxisIndex(axis)] = value; }
        }

        /// <summary>
        /// Combined flags such as aX | aY match no single value and throw.
        /// </summary>
        int AxisIndex(AxisEnum axis)
        {
            int result = 0;
            foreach (var value in Enum.GetValues(typeof(AxisEnum)))
            {
                if ((int)value == (int)axis) { return result; }
                result += 1;
            }
            throw new Exception(string.Format(Library.LocalizedString("Invalid axis : {0}"), axis));
        }

        IUnit[] m_units = new IUnit[7];
    }
}
