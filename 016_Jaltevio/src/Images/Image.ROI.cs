using Jaltevio.Geometry;
using Jaltevio.System;

namespace Jaltevio.Images
{
    /// <summary>
    /// The image's region of interest, held in its properties (the property the ROI extension
    /// methods read and write); null takes it away. A change is told as the property "ROI".
    /// </summary>
    public partial class Image
    {
        private static LIString m_roiPropertyName = new LIString("Property.Image.ROI");

        public virtual IShapeSet ROI
        {
            get
            {
                return ExtendedPropertiesHelper.Value[this, m_roiPropertyName] as IShapeSet;
            }
            set
            {
                IShapeSet previous = ROI;
                if (value == null)
                {
                    if (ExtendedPropertyExists(m_roiPropertyName))
                    {
                        ExtendedProperties.Remove(m_roiPropertyName);
                    }
                }
                else
                {
                    ExtendedPropertiesHelper.SetValue(this, m_roiPropertyName, value, ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent);
                }
                // The tools showing the ROI (ROITool) follow its change.
                raise_PropertyChanged(this, new PropertyChangedEventArgs("ROI", previous));
            }
        }
    }
}
