/*
 * An attribute, allowed several times on one target, that describes one argument by index along
 * with an optional data type, provider indices, an owner index, and spatial and scalar flags; only
 * the argument index comes from the constructor, and the rest are named properties.
 */
using System;

namespace Jaltevio.ObjectSets
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class AttributeAttribute : global::System.Attribute
    {
        #region Fields

        private int m_argumentIndex;
        private string m_dataType;
        private int m_dataTypeProviderIndex;
        private int m_dimensionProviderIndex;
        private int m_ownerObjectSetIndex;
        private bool m_spatial;
        private bool m_scalar;

        #endregion

        #region Construction

        /// <summary>
        /// Each index without its own constructor argument starts at -1 and both flags at false, so
        /// a usage such as [AttributeAttribute(2)] leaves them that way, and DataType stays null.
        /// </summary>
        public AttributeAttribute(int argumentIndex)
        { 
            m_argumentIndex = argumentIndex;
            m_dataTypeProviderIndex = -1;
            m_dimensionProviderIndex = -1;
            m_ownerObjectSetIndex = -1;
            m_spatial = false;
            m_scalar = false;
        }

        #endregion

        #region Properties

        public int ArgumentIndex
        {
            get
            {
                return m_argumentIndex;
            }
        }

        public string DataType
        {
            get
            {
                return m_dataType;
            }
            set
            { 
                m_dataType = value;
            }
        }

        /// <summary>
        /// This property reads and writes m_dataTypeProviderIndex, so the named-argument form is
        /// TypeProviderIndex = n, not DataTypeProviderIndex.
        /// </summary>
        public int TypeProviderIndex
        {
            get
            {
                return m_dataTypeProviderIndex;
            }
            set
            {
                m_dataTypeProviderIndex = value;
            }
        }

        public int DimensionProviderIndex
        {
            get
            {
                return m_dimensionProviderIndex;
            }
            set
            {
                m_dimensionProviderIndex = value;
            }
        }

        public int OwnerObjectSetIndex
        {
            get
            {
                return m_ownerObjectSetIndex;
            }
            set
            {
                m_ownerObjectSetIndex = value;
            }
        }

        /// <summary>
        /// Spatial and Scalar are independent flags; nothing here prevents both from being true.
        /// </summary>
        public bool Spatial
        {
            get
            {
                return m_spatial;
            }
            set
            {
                m_spatial = value;
            }
        }

        public bool Scalar
        {
            get
            {
                return m_scalar;
            }
            set
            {
                m_scalar = value;
            }
        }
        #endregion 
    }
}
