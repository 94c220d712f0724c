using System;
using System.Collections.Generic;
using System.IO;

using Jaltevio.System;
using Jaltevio.ObjectSets;
using Jaltevio.Preview;

namespace Jaltevio.Gallery
{
    /// <summary>
    ///<para lang="en">
    ///Provides preview extended properties for object sets.
    ///</para>
    ///<para lang="de">
    ///</para>
    ///</summary>
    public class ObjectSetPropertiesProvider : IPreviewExtendedPropertiesProvider
    {
        /// <summary>
        /// The name of an object count property
        /// </summary>
        public static readonly LIString m_objectCountPropertyName =
            new LIString("Property.ObjectSet.ObjectCount");

        private IObjectSet m_objectSet;

        private WeakMulticastDelegate m_previewExtendedPropertiesChanged;

        /// <summary>
        ///<para lang="en">
        ///Creates a new ObjectSetPropertiesProvider.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public ObjectSetPropertiesProvider(IObjectSet item)
        {
            m_objectSet = item;
        }

        /// <summary>
        ///<para lang="en">
        ///Returns preview properties.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public IExtendedPropertyDictionary PreviewExtendedProperties(
            ILIStringCollection propertyNames)
        {
            // The object count is always added, whether or not it was requested.
            ExtendedPropertyDictionary res =
                new ExtendedPropertyDictionary();

            //
            // Add the object count property
            //
            res.Add(new ExtendedProperty(m_objectCountPropertyName,
                m_objectSet.Objects.Count));

            //
            // Add titles
            //
            if (propertyNames.Contains(MetadataLoader.m_titlePropertyName))
            {
                // The cast requires the set to be an ObjectSet; any other IObjectSet makes this
                // throw.
                if (((ObjectSet)m_objectSet).Name != null)
                {
                    res.Add(new ExtendedProperty(
                        MetadataLoader.m_titlePropertyName,
                        ((ObjectSet)m_objectSet).Name.LocalizedString));
                }
                else if (!string.IsNullOrEmpty(((Jaltevio.IO.ISaveable)m_objectSet).FileName))
                {
                    FileInfo fileInfo = new FileInfo(((Jaltevio.IO.ISaveable)m_objectSet).FileName);
                    // The title is the file name without its extension, e.g. "parts.objs" gives
                    // "parts".
                    res.Add(new ExtendedProperty(
                        MetadataLoader.m_titlePropertyName,
                        fileInfo.Name.Substring(0, fileInfo.Name.Length -
                        fileInfo.Extension.Length)));
                }
                else if (!string.IsNullOrEmpty(((Jaltevio.IO.ISaveable)m_objectSet).SuggestedFileName))
                {
                    FileInfo fileInfo = new FileInfo(
                        ((Jaltevio.IO.ISaveable)m_objectSet).SuggestedFileName);
                    res.Add(new ExtendedProperty(
                        MetadataLoader.m_titlePropertyName,
                        fileInfo.Name.Substring(0, fileInfo.Name.Length -
                        fileInfo.Extension.Length)));
                }
            }

            return res;
        }

        /// <summary>
        ///<para lang="en">
        ///Event signalling the fact that the preview extended properties of an
        ///item have changed. Unregister when the properties are no longer
        ///needed, so the item can be garbage collected.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public event PreviewsChangedEventHandler PreviewExtendedPropertiesChanged
        {
            add
            {
                // The delegate list is created on the first subscription only.
                if (m_previewExtendedPropertiesChanged == null)
                m_previewExtendedPropertiesChanged =
                    new WeakMulticastDelegate();

                m_previewExtendedPropertiesChanged.Add(value);
            }
            remove
            {
                if (m_previewExtendedPropertiesChanged != null)
                    m_previewExtendedPropertiesChanged.Remove(value);
            }
        }

        /// <summary>
        ///<para lang="en">
        ///The names of extended properties supported by this provider. This
        ///is an optional property that might return null if the provider
        ///supports any propertyNames.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public ILIStringCollection PreviewExtendedPropertyNames
        {
            get
            {
                // Null tells callers that any property name may be requested.
                return null;
            }
        }
    }
}
