using Jaltevio.Geometry;
using Jaltevio.System.Collections;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// The held part of PickedEventArgs: the objects picked and their positions, as given.
    /// </summary>
    public partial class PickedEventArgs
    {
        private ICollection m_objects;
        private ICoordinatesDCollection m_positions;

        public virtual ICollection Objects
        {
            get { return m_objects; }
        }

        public virtual ICoordinatesDCollection Positions
        {
            get { return m_positions; }
        }
    }
}
