/*
 * Holds the camera settings for one step of an animation: background color, duration, revolution
 * count, focal point, position, view-up direction, view angle and a viewer collection. Each
 * readable setting is a plain property over a private field, with no checks or derived values, so
 * values go out exactly as they were stored.
 */
using Jaltevio.Geometry;
using Jaltevio.Images.ThreeD;
using Jaltevio.Windows;
using System;
using System.Drawing;

namespace AVI3DGenerator
{
    internal class Step : ICamera
    {
        #region ICamera Members

        private Color m_backColor = default;

        /// <summary>
        /// A new Step lasts 1.0 until changed. The setter accepts zero or negative values, since
        /// nothing checks them.
        /// </summary>
        private double m_duration = 1.0;

        /// <summary>
        /// Each new Step gets its own coordinate objects on all three axes, so two Steps never
        /// start out sharing one. A later set stores the given object itself, so changes the caller
        /// makes to that object also show here.
        /// </summary>
        private ICoordinatesD m_focalPoint = new CoordinatesD(AxisEnum.XYZ);

        private ICoordinatesD m_position = new CoordinatesD(AxisEnum.XYZ);

        /// <summary>
        /// Starts at 0 and takes any int, negative values included.
        /// </summary>
        private int m_revolutions = 0;

        private ICoordinatesD m_viewUp = new CoordinatesD(AxisEnum.XYZ);

        /// <summary>
        /// Starts at 0.0 until a caller sets it.
        /// </summary>
        private double m_viewAngle = default;

        /// <summary>
        /// Viewers has no setter, so this collection stays with the Step for its whole life and
        /// callers fill it in place.
        /// </summary>
        private IViewerCollection m_viewers = new ViewerCollection();

        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
            }
        }

        public double Duration
        {
            get
            {
                return m_duration;
            }
            set
            {
                m_duration = value;
            }
        }

        public int Revolutions
        {
            get
            {
                return m_revolutions;
            }
            set
            {
                m_revolutions = value;
            }
        }

        public IViewerCollection Viewers
        {
            get
            {
                return m_viewers;
            }
        }

        public void AutoAdjust()
        {
            throw new NotImplementedException();
        }

        public ICoordinatesD FocalPoint
        {
            get
            {
                return m_focalPoint;
            }
            set
            {
                m_focalPoint = value;
            }
        }

        public ICoordinatesD Position
        {
            get
            {
                return m_position;
            }
            set
            {
                m_position = value;
            }
        }

        public ProjectionTypeEnum ProjectionType
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public void SetPredefinedView(PredefinedViewEnum value)
        {
            throw new NotImplementedException();
        }

        public double ViewAngle
        {
            get
            {
                return m_viewAngle;
            }
            set
            {
                m_viewAngle = value;
            }
        }

        public ICoordinatesD ViewUp
        {
            get
            {
                return m_viewUp;
            }
            set
            {
                m_viewUp = value;
            }
        }

        public double ParallelScale
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion ICamera Members
    }
}
