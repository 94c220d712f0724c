/*
 * Lists the names of preview properties and returns an IExtendedPropertyDictionary for the
 * requested names. Changes are signalled through PreviewExtendedPropertiesChanged.
 */
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Preview
{
    public interface IPreviewExtendedPropertiesProvider
    {
        ILIStringCollection PreviewExtendedPropertyNames { get; }

        IExtendedPropertyDictionary PreviewExtendedProperties(ILIStringCollection propertyNames);

        event PreviewsChangedEventHandler PreviewExtendedPropertiesChanged;
    }
}
