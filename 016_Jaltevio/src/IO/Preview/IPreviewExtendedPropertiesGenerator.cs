using Jaltevio.System;

namespace Jaltevio.IO.Preview
{
    /// <summary>
    /// Fills the preview properties of a file: the requested names found are added to properties.
    /// </summary>
    public interface IPreviewExtendedPropertiesGenerator
    {
        void PreviewExtendedProperties(string fileName, ILIStringCollection propertyNames, IExtendedPropertyDictionary properties);
    }
}
