using Jaltevio.System;
using Jaltevio.System.Collections;
using System.Collections.Generic;

namespace Jaltevio.IO.Preview
{
    /// <summary>
    /// Represents a collection of preview extended properties generators, raising the collection
    /// events on each change.
    /// </summary>
    public interface IPreviewExtendedPropertiesGeneratorCollection : IList<IPreviewExtendedPropertiesGenerator>, ICollectionEvents
    {
        /// <summary>
        /// Returns the generators that handle a file extension; unless exactMatch, those handling
        /// any extension ("*") too.
        /// </summary>
        IPreviewExtendedPropertiesGeneratorCollection Find(string extension, bool exactMatch);

        /// <summary>
        /// Adds to properties the properties named in propertyNames, made by the generators of the file's extension.
        /// </summary>
        void PreviewExtendedProperties(string fileName, ILIStringCollection propertyNames, IExtendedPropertyDictionary properties);

        /// <summary>
        /// Adds to names the names of the properties the generators make for a file.
        /// </summary>
        void PreviewExtendedPropertyNames(string fileName, ILIStringCollection names);
    }
}
