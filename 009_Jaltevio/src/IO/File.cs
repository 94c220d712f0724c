/*
 * Represents a single file for the preview and property system. It inherits watching, thumbnails
 * and preview properties from FileSystemObject, and adds a lazily built dictionary of extended
 * properties.
 */
using System;
using System.IO;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.Preview;
using Jaltevio.IO.Preview;

namespace Jaltevio.IO
{
	/// <summary>
	/// Summary description for File.
	/// </summary>
	public class File : FileSystemObject
	{
		private ExtendedPropertyDictionary m_extendedPropertyDictionary;

		//-----------------------------------------------------------------------

		/// <summary>
		/// Initializes a new instance of the File class with specified file name.
		/// </summary>
		public File( string fileName ) : base( fileName ) { }

		//-----------------------------------------------------------------------

		public override IExtendedPropertyDictionary ExtendedProperties
		{
			get
			{
				// Built on first read and then cached. It holds one entry, the name property, set
				// to the file-name part of FullName, e.g. "photo.jpg" for "C:\pics\photo.jpg".
				// Later changes to FullName do not refresh it.
				if ( m_extendedPropertyDictionary == null ) {
					m_extendedPropertyDictionary = new ExtendedPropertyDictionary();
					m_extendedPropertyDictionary.Add( new ExtendedProperty( new LIString( "Property.Object.Name" ), Path.GetFileName( this.FullName ) ) );
				}

				return m_extendedPropertyDictionary;
			}
		}

		/// <summary>
		/// Looks the name up in the ExtendedProperties dictionary, so calling it also builds that
		/// dictionary if it has not been built yet.
		/// </summary>
		public override bool ExtendedPropertyExists( LIString name )
		{
			return ExtendedProperties.ContainsKey( name );
		}

	}
}
