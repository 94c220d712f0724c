using System;
using Jaltevio.Geometry;

namespace Jaltevio.Images
{
    /// <summary>
    /// The part of StorageOrder that the engine held: its code, the letters of the axes in the order
    /// they are stored ("XY", "BXY"); the codes name the axes only, none traversed backwards.
    /// </summary>
    public partial class StorageOrder
    {
        private string m_code;

        public unsafe StorageOrder(string code)
            : this((Jaltevio_.System.Template.NativeCell18*)null)
        {
            m_code = code;
        }

        public virtual string Code
        {
            get { return m_code; }
        }

        /// <summary>
        /// The axis stored at that position.
        /// </summary>
        public virtual AxisEnum Axis(int index)
        {
            return (AxisEnum)Enum.Parse(typeof(AxisEnum), m_code[index].ToString());
        }

        /// <summary>
        /// The position the axis is stored at, or -1 when the code has not the axis.
        /// </summary>
        public virtual int AxisIndex(AxisEnum axis)
        {
            for (int index = 0; index < m_code.Length; index++)
            {
                if (Axis(index) == axis)
                {
                    return index;
                }
            }
            return -1;
        }

        public virtual bool IsReverse(AxisEnum axis)
        {
            return false;
        }
    }
}
