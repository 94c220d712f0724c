using System;
using Exception = global::System.Exception;

using Jaltevio.Microscopy;
using Jaltevio.Measurements;
using Jaltevio.System;
using Jaltevio.System.Generic;

namespace Jaltevio.Microscopy.Marzhauser.Tango
{
    /// <summary>
    /// Provides basic operations such as moving a device to a specified position.
    /// </summary>
    public partial class Stage
    {
        /// <summary>
        /// Internal class to handle Unit indexer.
        /// </summary>
        internal class CUnitIndexer : IIndexer<IUnit, AxisEnum>
        {
            /// <summary>
            /// Internal buffer for the position on device.
            /// </summary>
            IPosition m_index;

            /// <summary>
            /// Internal buffer for units on each axis.
            /// </summary>
            IUnit[] m_units;

            /// <summary>
            /// Return the unit for a given axis.
            /// </summary>
            /// <param name="index">Axis.</param>
            public IUnit this[AxisEnum index]
            {
                get
                {
                    // An axis that is not configured gives a null unit and throws nothing; the
                    // setter throws instead.
                    if ((m_index.Axes & index) == 0) return null;
                    return m_units[(int)m_index[index]];
                }
                set
                {
                    if ((m_index.Axes & index) == 0) throw new Exception(Library.LocalizedString("CUnitIndexer: axis is not present."));
                    m_units[(int)m_index[index]] = value;
                }
            }

            /// <summary>
            /// Indexation object constructor.
            /// </summary>
            /// <param name="axis">Current axes on device.</param>
            internal CUnitIndexer(AxisEnum[] axis)
            {
                AxisEnum deviceAxes = 0;
                for (int i = 0; i < axis.Length; i++)
                {
                    deviceAxes |= axis[i];
                }

                // A Position is used as a map from axis to array slot: the n-th axis in the list
                // maps to slot n.
                m_index = new Position(deviceAxes);
                for (int i = 0; i < axis.Length; i++)
                {
                    m_index[axis[i]] = i;
                }
                m_units = new IUnit[axis.Length];
            }
        }

        /// <summary>
        /// Internal class to handle double indexing.
        /// </summary>
        internal class DoubleIndexer : IIndexer<double, AxisEnum>
        {
            /// <summary>
            /// A position.
            /// </summary>
            IPosition m_position;

            /// <summary>
            /// Return the value for a given axis.
            /// </summary>
            /// <param name="axis">Axis.</param>
            public double this[AxisEnum axis]
            {
                get
                {
                    // The cast throws when the axis has no value.
                    return (double)m_position[axis];
                }
                set
                {
                    m_position[axis] = value;
                }
            }

            /// <summary>
            /// Index for the axes in the position.
            /// </summary>
            /// <param name="position">Position objects.</param>
            public DoubleIndexer(IPosition position)
            {
                // The position is wrapped, not copied, so writes go straight to it and raise its
                // PropertyChanged, which sends speed or acceleration to the hardware.
                m_position = position;
            }
        }

    }
}
