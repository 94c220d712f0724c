using System;
using System.Collections.Generic;

using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ClassifierBuilder
{
    internal partial class PhysicalFile
    {
        /// <summary>
        /// The file the object set is read from.
        /// </summary>
        internal virtual string ReadFileName
        {
            get { return FullFileName; }
        }

        /// <summary>
        /// Reads the object set once (unless it was given), then sets up its class attributes (the
        /// class name and class index, cleared first when m_clearClassAttribute is true, kept
        /// otherwise), the objects of each class, and its images, one entry a band. The classes a
        /// training file brings that the project does not know are added to the project.
        /// </summary>
        internal void Open()
        {
            if ( m_opened )
                return;
            m_opened = true;

            if ( m_objectSet == null )
            {
                m_objectSet = new ObjectSet();
                m_objectSet.Read( ReadFileName );
            }

            if ( m_objectSet.Objects.Count > 0 )
            {
                m_keys = new Key[m_objectSet.Objects.Count];
                m_objectSet.Objects.Keys.CopyTo( m_keys, 0 );

                if ( m_clearClassAttribute == true )
                {
                    m_objectSet.Attributes.Remove( Helper.m_classNameAttributeName );
                    m_objectSet.Attributes.Remove( Helper.m_classAttributeName );
                }
                if ( !m_objectSet.Attributes.ContainsKey( Helper.m_classNameAttributeName ) )
                    m_objectSet.Attributes.Add( typeof( string ), Helper.m_classNameAttributeName );
                if ( !m_objectSet.Attributes.ContainsKey( Helper.m_classAttributeName ) )
                    m_objectSet.Attributes.Add( typeof( int ), Helper.m_classAttributeName );
                m_classNameAttribute = m_objectSet.Attributes[Helper.m_classNameAttributeName];
                m_classAttribute = m_objectSet.Attributes[Helper.m_classAttributeName];

                foreach ( Key key in m_keys )
                {
                    string className = GetClassName( key );
                    if ( !m_indices.ContainsKey( className ) )
                    {
                        m_indices.Add( className, new SortedList<Key, bool>() );
                        if ( m_isTraining && className != Application.NotClassified && Application.Project != null && Application.Project.GetClass( className ) == null )
                        {
                            Application.Project.Classes.Add( new Class( className ) );
                            m_containsNewClasses = true;
                        }
                    }
                    m_indices[className].Add( key, true );
                }
            }

            // An attribute of images holds each object's own image.
            foreach ( IAttribute attribute in m_objectSet.Attributes.Values )
            {
                if ( typeof( IImage ).IsAssignableFrom( attribute.DataType ) )
                {
                    m_imageAttribute = attribute;
                    break;
                }
            }

            // The images property may hold a collection, one image, or nothing.
            object images = ExtendedPropertiesHelper.Value[m_objectSet, m_imagesPropertyName];
            if ( images is ImageCollection )
                m_images = images as ImageCollection;
            else
            {
                m_images = new ImageCollection();
                if ( images is IImage )
                    m_images.Add( images as IImage );
            }
            m_imageCount = 0;
            for ( int i = 0; i < m_images.Count; i++ )
            {
                Jaltevio.Images.Image image = m_images[i] as Jaltevio.Images.Image;
                string name = string.IsNullOrEmpty( image.Name.LocalizedString ) ? string.Format( "Image #{0}", i + 1 ) : image.Name.LocalizedString;
                // An image without a band axis is one entry; otherwise each band is one.
                if ( ( image.Size.Axes & Jaltevio.Geometry.AxisEnum.B ) == 0 )
                {
                    m_imageDescriptors.Add( m_imageCount++, new ImageDescriptor( image, -1, name ) );
                }
                else
                {
                    for ( int j = 0; j < image.Size.B.Value; j++ )
                    {
                        m_imageDescriptors.Add( m_imageCount++, new ImageDescriptor( image, j, string.Format( "{0}.{1}", name, j + 1 ) ) );
                    }
                }
            }
        }
    }
}
