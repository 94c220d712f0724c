using System.Collections.Generic;
using Jaltevio.Geometry;
using Jaltevio.System;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// The held part of Camera: where it stands, what it looks at, its up direction and its
    /// projection, handed back as given and told through PropertyChanged. Fitting the camera to the
    /// rendered scene (AutoAdjust) is the engine's.
    /// </summary>
    public partial class Camera
    {
        private ICoordinatesD m_position = new CoordinatesD(0.0, 0.0, 1.0);
        private ICoordinatesD m_focalPoint = new CoordinatesD(0.0, 0.0, 0.0);
        private ICoordinatesD m_viewUp = new CoordinatesD(0.0, 1.0, 0.0);
        private double m_viewAngle = global::System.Math.PI / 6;
        private ProjectionTypeEnum m_projectionType = ProjectionTypeEnum.ptPerspective;
        private double m_parallelScale = 1.0;

        public virtual ICoordinatesD Position
        {
            get { return m_position; }
            set { SetValue("Position", ref m_position, value); }
        }

        public virtual ICoordinatesD FocalPoint
        {
            get { return m_focalPoint; }
            set { SetValue("FocalPoint", ref m_focalPoint, value); }
        }

        public virtual ICoordinatesD ViewUp
        {
            get { return m_viewUp; }
            set { SetValue("ViewUp", ref m_viewUp, value); }
        }

        /// <summary>
        /// The perspective view angle, in radians.
        /// </summary>
        public virtual double ViewAngle
        {
            get { return m_viewAngle; }
            set { SetValue("ViewAngle", ref m_viewAngle, value); }
        }

        public virtual ProjectionTypeEnum ProjectionType
        {
            get { return m_projectionType; }
            set { SetValue("ProjectionType", ref m_projectionType, value); }
        }

        public virtual double ParallelScale
        {
            get { return m_parallelScale; }
            set { SetValue("ParallelScale", ref m_parallelScale, value); }
        }

        /// <summary>
        /// Fitting the camera to the scene's bounds is the engine's; nothing is changed here.
        /// </summary>
        public virtual void AutoAdjust()
        {
        }

        /// <summary>
        /// Places the camera on the given axis side of the focal point, at its present distance,
        /// looking at it; the up direction is Z for the X and Y views and Y for the Z views.
        /// </summary>
        public virtual void SetPredefinedView(PredefinedViewEnum value)
        {
            double x = m_focalPoint.X ?? 0.0, y = m_focalPoint.Y ?? 0.0, z = m_focalPoint.Z ?? 0.0;
            double dx = (m_position.X ?? 0.0) - x, dy = (m_position.Y ?? 0.0) - y, dz = (m_position.Z ?? 0.0) - z;
            double distance = global::System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance == 0.0)
                distance = 1.0;
            switch (value)
            {
                case PredefinedViewEnum.pvX: Position = new CoordinatesD(x + distance, y, z); ViewUp = new CoordinatesD(0.0, 0.0, 1.0); break;
                case PredefinedViewEnum.pvXNeg: Position = new CoordinatesD(x - distance, y, z); ViewUp = new CoordinatesD(0.0, 0.0, 1.0); break;
                case PredefinedViewEnum.pvY: Position = new CoordinatesD(x, y + distance, z); ViewUp = new CoordinatesD(0.0, 0.0, 1.0); break;
                case PredefinedViewEnum.pvYNeg: Position = new CoordinatesD(x, y - distance, z); ViewUp = new CoordinatesD(0.0, 0.0, 1.0); break;
                case PredefinedViewEnum.pvZ: Position = new CoordinatesD(x, y, z + distance); ViewUp = new CoordinatesD(0.0, 1.0, 0.0); break;
                case PredefinedViewEnum.pvZNeg: Position = new CoordinatesD(x, y, z - distance); ViewUp = new CoordinatesD(0.0, 1.0, 0.0); break;
            }
        }

        private void SetValue<T>(string propertyName, ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            raise_PropertyChanging(this, new PropertyChangingEventArgs(propertyName, value));
            T previous = field;
            field = value;
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName, previous));
        }
    }
}
