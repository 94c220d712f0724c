using System;
using System.Collections.Generic;
using System.IO;

using Jaltevio.System;
using Jaltevio.PointClouds;
using Jaltevio.Preview;

namespace Jaltevio.Gallery
{
    /// <summary>
    ///<para lang="en">
    ///Provides preview extended properties for point clouds.
    ///</para>
    ///<para lang="de">
    ///</para>
    ///</summary>
    public class PointCloudPropertiesProvider : IPreviewExtendedPropertiesProvider
    {
        /// <summary>
        /// The name of a point count property
        /// </summary>
        public static readonly LIString m_countPropertyName =
            new LIString("Property.PointCloud.Count");

        private IPointCloud m_pointCloud;

        private WeakMulticastDelegate m_previewExtendedPropertiesChanged;

        /// <summary>
        ///<para lang="en">
        ///Creates a new PointCloudPropertiesProvider.
        ///</para>
        ///<para lang="de">
        ///</para>
        ///</summary>
        public PointCloudPropertiesProvider(IPointCloud item)
        {
            m_pointCloud = item;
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
            // The point count is always added, whether or not it was requested.
            ExtendedPropertyDictionary res =
                new ExtendedPropertyDictionary();

            //
            // Add the point count property
            //
            res.Add(new ExtendedProperty(m_countPropertyName,
                m_pointCloud.Count));

            //
            // Add titles
            //
            if (propertyNames.Contains(MetadataLoader.m_titlePropertyName))
            {
                // The cast requires the cloud to be a PointCloud; any other IPointCloud makes this
                // throw.
                if (((PointCloud)m_pointCloud).Name != null)
                {
                    res.Add(new ExtendedProperty(
                        MetadataLoader.m_titlePropertyName,
                        ((PointCloud)m_pointCloud).Name.LocalizedString));
                }
                else if (!string.IsNullOrEmpty(((Jaltevio.IO.ISaveable)m_pointCloud).FileName))
                {
                    FileInfo fileInfo = new FileInfo(((Jaltevio.IO.ISaveable)m_pointCloud).FileName);
                    // The title is the file name without its extension, e.g. "site.pts" gives
                    // "site".
                    res.Add(new ExtendedProperty(
                        MetadataLoader.m_titlePropertyName,
                        fileInfo.Name.Substring(0, fileInfo.Name.Length -
                        fileInfo.Extension.Length)));
                }
                else if (!string.IsNullOrEmpty(((Jaltevio.IO.ISaveable)m_pointCloud).SuggestedFileName))
                {
                    FileInfo fileInfo = new FileInfo(
                        ((Jaltevio.IO.ISaveable)m_pointCloud).SuggestedFileName);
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
