using System;

namespace Jaltevio.System
{
    /// <summary>
    /// Provides a way to restore an extended property's last state using
    /// a <see langword="using"/> statement.
    /// </summary>
    public class ExtendedPropertyRestore : IDisposable
    {
        /// <summary>
        /// Both fields stay null when the container or the property is missing, and Dispose then
        /// does nothing.
        /// </summary>
        IExtendedProperty m_extendedProperty;
        object m_initialValue;
        /// <summary>
        /// Specifies whether the property will be 
        /// restored to its previous value at dispose time or not.
        /// </summary>
        bool m_cancelRestore;

        /// <summary>
        /// The initial value is captured before any new value is written, so disposing restores the
        /// state that existed before this object was created.
        /// </summary>
        ExtendedPropertyRestore(IExtendedPropertiesContainer container, string propertyName,
            object newValue, bool ignoreNewValue)
        {
            if (container != null)
            {
                LIString lIPropertyName = new LIString(propertyName);

                // find the specified extended property
                if (container.ExtendedPropertyExists(lIPropertyName))
                {
                    m_extendedProperty = container.ExtendedProperties[lIPropertyName]; // get the extended property that will be restored when disposed

                    m_initialValue = m_extendedProperty.Value;

                    // update the extended property to its new value, if needed
                    if (!ignoreNewValue)
                    {
                        m_extendedProperty.Value = newValue;
                    }
                }
            }
        }

        ExtendedPropertyRestore(IExtendedProperty extendedProperty,
            object newValue, bool ignoreNewValue)
        {
            if (extendedProperty != null)
            {
                m_extendedProperty = extendedProperty; // get the extended property that will be restored when disposed

                m_initialValue = m_extendedProperty.Value;

                // update the extended property to its new value, if needed
                if (!ignoreNewValue)
                {
                    m_extendedProperty.Value = newValue;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedPropertyRestore"/> class.
        /// </summary>
        /// <param name="container">Container holding extended properties.</param>
        /// <param name="propertyName">Specified extended property name.</param>
        public ExtendedPropertyRestore(IExtendedPropertiesContainer container, string propertyName)
            : this(container, propertyName, null, true)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedPropertyRestore"/> class.
        /// </summary>
        /// <param name="container">Container holding extended properties.</param>
        /// <param name="propertyName">Specified extended property name.</param>
        /// <param name="newValue">Value to set the specified extended property to.</param>
        public ExtendedPropertyRestore(IExtendedPropertiesContainer container, string propertyName,
            object newValue)
            : this(container, propertyName, newValue, false)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedPropertyRestore"/> class.
        /// </summary>
        /// <param name="extendedProperty">Specified extended property.</param>
        public ExtendedPropertyRestore(IExtendedProperty extendedProperty)
            : this(extendedProperty, null, true)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedPropertyRestore"/> class.
        /// </summary>
        /// <param name="extendedProperty">Specified extended property.</param>
        /// <param name="newValue">Value to set the extended property to.</param>
        public ExtendedPropertyRestore(IExtendedProperty extendedProperty, object newValue)
            : this(extendedProperty, newValue, false)
        { }

        /// <summary>
        /// Specifies whether the extended property will be 
        /// restored to its initial value at dispose time or not.
        /// </summary>
        public bool CancelRestore
        {
            get { return m_cancelRestore; }
            set { m_cancelRestore = value; }
        }

        void IDisposable.Dispose()
        {
            // Setting CancelRestore keeps whatever value is current at dispose time.
            if ((!m_cancelRestore) && (m_extendedProperty != null))
            {
                m_extendedProperty.Value = m_initialValue; // restore the specified extended property to its 
                // previous value
            }
        }
    }
}
