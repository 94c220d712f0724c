/*
 * Ties a shape to the sampler, scanning order, focus method, fields and region-to-sample matrix
 * used to capture it. Settable properties go through PropertyChangeEventsHelper.Assign, which is
 * handed the lazily created PropertyChanging and PropertyChanged delegate lists. Extra values live
 * in the extended-property dictionary.
 */
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Math;
using Jaltevio.Measurements;

namespace Jaltevio.Microscopy
{
    public class Region : IRegion, IPropertyChangeEvents, IExtendedPropertiesContainer
    {
        #region IPropertyChangingEvents implementation

        /// <summary>
        /// Created on the first subscription. Until then it stays null, and removing a handler does
        /// nothing.
        /// </summary>
        WeakMulticastDelegate m_propertyChanging = null;

        public event PropertyChangingEventHandler PropertyChanging
        {
            add { if (m_propertyChanging == null) { m_propertyChanging = new WeakMulticastDelegate(); } m_propertyChanging.Add(value); }
            remove { if (m_propertyChanging != null) { m_propertyChanging.Remove(value); } }
        }

        #endregion

        #region IPropertyChangedEvents implementation

        WeakMulticastDelegate m_propertyChanged = null;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { if (m_propertyChanged == null) { m_propertyChanged = new WeakMulticastDelegate(); } m_propertyChanged.Add(value); }
            remove { if (m_propertyChanged != null) { m_propertyChanged.Remove(value); } }
        }

        #endregion

        #region IExtendedPropertiesContainer implementation

        ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();

        public IExtendedPropertyDictionary ExtendedProperties { get { return m_extendedProperties; } }

        public bool ExtendedPropertyExists(LIString name) { return m_extendedProperties.ContainsKey(name); }

        #endregion

        IShape m_shape;
        ISample m_sample;
        IMatrixD m_regionSampleMatrix;
        UnitIndexer m_unit;
        /// <summary>
        /// Starts as an empty collection rather than null.
        /// </summary>
        IFieldCollection m_fields = new FieldCollection();
        IRegionSampler m_regionSampler;
        IScanningOrder m_scanningOrder;
        IFocusMethod m_focusMethod;

        /// <summary>
        /// The shape is fixed at construction and has no setter.
        /// </summary>
        public Region(IShape shape) { m_shape = shape; }
        public IShape Shape { get { return m_shape; } }
        /// <summary>
        /// Each setter passes the backing field's name as a string literal beside the property
        /// name, and renaming the field would leave that literal behind.
        /// </summary>
        public IFieldCollection Fields { get => m_fields; set => PropertyChangeEventsHelper.Assign(this, nameof(Fields), "m_fields", value, m_propertyChanging, m_propertyChanged); }
        public ISample Sample { get { return m_sample; } }
        public IMatrixD RegionSampleMatrix { get => m_regionSampleMatrix; set => PropertyChangeEventsHelper.Assign(this, nameof(RegionSampleMatrix), "m_regionSampleMatrix", value, m_propertyChanging, m_propertyChanged); }
        public IIndexer<IUnit, AxisEnum> Unit { get => m_unit; }
        public IRegionSampler RegionSampler { get => m_regionSampler; set => PropertyChangeEventsHelper.Assign(this, nameof(RegionSampler), "m_regionSampler", value, m_propertyChanging, m_propertyChanged); }
        public IScanningOrder ScanningOrder { get => m_scanningOrder; set => PropertyChangeEventsHelper.Assign(this, nameof(ScanningOrder), "m_scanningOrder", value, m_propertyChanging, m_propertyChanged); }
        public IFocusMethod FocusMethod { get => m_focusMethod; set => PropertyChangeEventsHelper.Assign(this, nameof(FocusMethod), "m_focusMethod", value, m_propertyChanging, m_propertyChanged); }
    }
}
