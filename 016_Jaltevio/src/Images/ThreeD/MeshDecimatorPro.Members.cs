using System.Collections.Generic;
using Jaltevio.System;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// The held part of MeshDecimatorPro: the reduction asked of the mesh and the feature angle
    /// kept, handed back as given and told through PropertyChanged. Decimating a mesh is the
    /// engine's.
    /// </summary>
    public partial class MeshDecimatorPro
    {
        private double m_targetReduction;
        private double m_featureAngle = 15.0;

        /// <summary>
        /// A decimator removing the given share of the mesh's triangles. The engine gives the
        /// native decimator; here the proxy is made over none.
        /// </summary>
        public unsafe MeshDecimatorPro(double targetReduction)
            : this((Jaltevio.System.Template.NativeHandle01*)null)
        {
            m_targetReduction = targetReduction;
        }

        public virtual double TargetReduction
        {
            get { return m_targetReduction; }
            set { SetValue("TargetReduction", ref m_targetReduction, value); }
        }

        public virtual double FeatureAngle
        {
            get { return m_featureAngle; }
            set { SetValue("FeatureAngle", ref m_featureAngle, value); }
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
