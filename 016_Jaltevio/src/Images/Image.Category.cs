using Jaltevio.System;

namespace Jaltevio.Images
{
    /// <summary>
    /// The image's category ("Image.Category.Label", "Image.Category.Binary"...), held in its
    /// properties (the property the Category extension method and the general properties view
    /// read); null takes it away.
    /// </summary>
    public partial class Image
    {
        private static LIString m_categoryPropertyName = new LIString("Property.Image.Category");

        public virtual LIString Category
        {
            get
            {
                return ExtendedPropertiesHelper.Value[this, m_categoryPropertyName] as LIString;
            }
            set
            {
                if (value == null)
                {
                    if (ExtendedPropertyExists(m_categoryPropertyName))
                    {
                        ExtendedProperties.Remove(m_categoryPropertyName);
                    }
                    return;
                }
                ExtendedPropertiesHelper.SetValue(this, m_categoryPropertyName, value, ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent);
            }
        }
    }
}
