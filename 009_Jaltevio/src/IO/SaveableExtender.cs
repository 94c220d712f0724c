/*
 * Adapts any object serializable in the library's binary or XML format to ISaveable, so it can be
 * saved to a file and tracked as unsaved. It holds the object weakly. Whenever the object reports
 * a property change, it marks itself unsaved and stamps a modification time. Save writes in binary
 * when possible, otherwise in XML, and equality and hashing follow the wrapped object's identity.
 */
using System;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization;
using Jaltevio.Windows;
using Exception = System.Exception;

namespace Jaltevio.IO
{
	public class SaveableExtender : ISaveable, IExtendedPropertiesContainer
	{
		/// <summary>
		/// Weak, so the extender does not keep the object alive; Value becomes null once the object
		/// is collected.
		/// </summary>
		private WeakReference	m_object;
		internal string			m_fileName;
		internal string			m_suggestedFileName;
		internal DateTime		m_lastModificationDate;

        /// <summary>
        /// Starts true, so a new extender counts as something that needs saving; Saved starts
        /// false.
        /// </summary>
        internal bool m_mustBeSaved = true;

        internal bool m_saved;

		//-----------------------------------------------------------------------

		public string FileName
		{
			get { return m_fileName; }
			set { m_fileName = value;}
		}

		public string SuggestedFileName
		{
			get { return m_suggestedFileName; }
			set { m_suggestedFileName = value;}
		}

		public DateTime LastModificationDate
		{
			get { return m_lastModificationDate; }
		}

		public bool MustBeSaved
		{
			get { return m_mustBeSaved; }
			set { m_mustBeSaved = value; }
		}

		public bool Saved
		{
			get { return m_saved; }
			set { m_saved = value;}
		}

		//-----------------------------------------------------------------------

		public SaveableExtender( object obj )
		{
			// Rejected before anything is stored; the message names the object's type.
			if ( !(obj is Jaltevio.System.Serialization.Binary.ISerializable)
				&& !(obj is Jaltevio.System.Serialization.Xml.ISerializable) )
				throw new Exception( string.Format( Jaltevio.Library.LocalizedString( "Objects of type '{0}' cannot be serialized (neither in binary nor xml format)" ), obj.GetType() ) );

			m_object = new WeakReference( obj );

			// After this subscription, each property change clears Saved and updates
			// LastModificationDate.
			if ( obj is IPropertyChangeEvents )
				(obj as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler( OnPropertyChanged );
		}

		public bool Save()
		{
			// Binary wins when the object supports both formats.
			if ( IsBinarySerializable ) {
				using ( Jaltevio.System.Serialization.Binary.Writer writer = new Jaltevio.System.Serialization.Binary.Writer( true ) ) {
					writer.Write( this.Value );
                    writer.Save(this.FileName);
				}
			} else {

				using ( Jaltevio.System.Serialization.Xml.Writer writer = new Jaltevio.System.Serialization.Xml.Writer() )
					writer.Write( this.FileName, this.Value );
			}

			// Saved is set only after writing returns; an exception from either writer leaves it
			// unchanged and propagates.
			Saved = true;

			return true;
		}

		public IExtendedPropertyDictionary ExtendedProperties
		{
			get { return (Value is IExtendedPropertiesContainer) ? (Value as IExtendedPropertiesContainer).ExtendedProperties : null; }
		}

		public bool ExtendedPropertyExists( LIString name )
		{
			return ( Value is IExtendedPropertiesContainer ) ? (Value as IExtendedPropertiesContainer).ExtendedPropertyExists( name ) : false;
		}

		public object Value
		{
			get { return m_object.Target; }
		}

		public override bool Equals(object obj)
		{
			if ( !(obj is SaveableExtender ))
				return false;

			// Reference comparison of the two wrapped objects. Two extenders for the same object
			// are equal, and so are two whose objects have both been collected, since both Values
			// are null.
			return (obj as SaveableExtender).Value == this.Value;

		}

		public override int GetHashCode()
		{
			object value = this.Value;
			// Identity hash, ignoring any GetHashCode override, to match the reference comparison
			// in Equals; it is 0 once the object is gone.
			return ( value == null ) ? 0 : global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode( value );
		}


		/// <summary>
		/// Any property change, whatever its name, marks the object unsaved and records the local
		/// time.
		/// </summary>
		private void OnPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			Saved = false;
			m_lastModificationDate = DateTime.Now;
		}

		private bool IsBinarySerializable
		{
			get { return Value is Jaltevio.System.Serialization.Binary.ISerializable; }
		}
	}
}
