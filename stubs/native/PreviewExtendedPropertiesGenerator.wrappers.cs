// Stand-in half of the engine's preview extended properties generator
// (Jaltevio.IO.Preview.PreviewExtendedPropertiesGenerator): the properties are the engine's work.
namespace Jaltevio.IO.Preview
{
    using global::Jaltevio.System;

    public partial class PreviewExtendedPropertiesGenerator
    {
        public virtual void PreviewExtendedProperties(string fileName, ILIStringCollection propertyNames, IExtendedPropertyDictionary properties)
        {
            throw new global::Jaltevio.System.Exception(Library.LocalizedString("The engine's preview extended properties are not available"));
        }
    }
}
