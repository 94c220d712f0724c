using Jaltevio.Geometry;
using Jaltevio.System;

namespace Jaltevio.Images
{
    /// <summary>
    /// The place of the image's first pixel, held in its properties; null takes it away.
    /// </summary>
    public partial class Image
    {
        private static LIString m_originPropertyName = new LIString("Property.Image.Origin");

        public virtual ICoordinates Origin
        {
            get
            {
                // A property of another type reads as null, the same as no origin.
                return ExtendedPropertiesHelper.Value[this, m_originPropertyName] as ICoordinates;
            }
            set
            {
                // Null removes the property rather than storing a null value, and removing is
                // skipped when none is held.
                if (value == null)
                {
                    if (ExtendedPropertyExists(m_originPropertyName))
                    {
                        ExtendedProperties.Remove(m_originPropertyName);
                    }
                    return;
                }
                // The origin is flagged copiable and persistent.
                ExtendedPropertiesHelper.SetValue(this, m_originPropertyName, value, ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent);
            }
        }
    }
}
