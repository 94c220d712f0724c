using System;
using System.Collections.Generic;
using System.Xml;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Measurements
{
    using Jaltevio.System;

    /// <summary>
    /// dictionary das coleções da configuração de medições
    /// </summary>
    public class MeasurementSettingsCollectionDictionary : Jaltevio.System.Collections.Generic.Dictionary<ShapeTypeEnum, MeasurementSettingsCollection>
    {
        private MeasurementsDictionary m_measurementsDictionary;

        /// <summary>
        /// Adiciona uma nova configuração de medição
        /// </summary>
        public MeasurementSettings Add(ShapeTypeEnum shapeType, LIString measurementName, MeasurementDisplayModeEnum displayMode, MeasurementDisplayStyleEnum displayStyle)
        {
			if (!ContainsKey(shapeType))
			{
				Add(shapeType, new MeasurementSettingsCollection(shapeType));
			}
			// The collection stores a clone, so the settings passed in are not the ones kept;
			// callers must use the returned object.
			MeasurementSettings ret = this[shapeType].Add(new MeasurementSettings(measurementName, displayMode, displayStyle));
			// Until MeasurementsDictionary is first read, nothing is mirrored or hooked; the first
			// read builds the list from the selected settings.
			if (m_measurementsDictionary != null)
			{
				m_measurementsDictionary.Add(MeasurementSettings.GetType(shapeType), ret.Measurement);
				HandleEvents(ret, true);
			}
			return ret;
		}


        /// <summary>
        /// Adiciona uma nova configuração de medição
        /// </summary>
        public MeasurementSettings Add(ShapeTypeEnum shapeType, string measurementName, MeasurementDisplayModeEnum displayMode, MeasurementDisplayStyleEnum displayStyle)
		{
			if (!ContainsKey(shapeType))
			{
				Add(shapeType, new MeasurementSettingsCollection(shapeType));
			}
			MeasurementSettings ret = this[shapeType].Add(new MeasurementSettings(measurementName, displayMode, displayStyle));
			if (m_measurementsDictionary != null)
			{
				m_measurementsDictionary.Add(MeasurementSettings.GetType(shapeType), ret.Measurement);
				HandleEvents(ret, true);
			}
			return ret;
		}
     
        /// <summary>
        /// O dicionário de textos de medição
        /// </summary>
        public MeasurementsDictionary MeasurementsDictionary
		{
			get
			{
				if (m_measurementsDictionary == null)
				{
					m_measurementsDictionary = new MeasurementsDictionary ();
					// Settings that exist before this point get their PropertyChanged handler
					// hooked while the dictionary is built.
					SynchronizeDictionary ();
				}
				return m_measurementsDictionary;
			}
		}

		public override void ReadXml(XmlReader r)
		{
			base.ReadXml (r);
			// After loading, the list is rebuilt only if it was already created; otherwise it is
			// built on first access.
			if (m_measurementsDictionary != null)
			{
				SynchronizeDictionary ();
			}
		}



	    protected override MeasurementSettingsCollection GetNewItem(ShapeTypeEnum key, Type type, XmlReader r, out bool readXmlRequired)
		{
            readXmlRequired = true;
            return new MeasurementSettingsCollection(key);
		}

        /// <summary>
        /// Manipula eventos
        /// </summary>
        private void HandleEvents(MeasurementSettings ms, bool handle)
		{
			ms.PropertyChanged += OnMeasurementSettingsPropertyChanged;
		}

		private void OnMeasurementSettingsPropertyChanged (object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Selected" )
			{
				MeasurementSettings ms = sender as MeasurementSettings;
				if (!ms.Selected)
				{
					// Removing the last measurement of a shape type also removes that type's
					// entry, so no empty collections remain.
					IMeasurementCollection c = m_measurementsDictionary [MeasurementSettings.GetType (ms.ShapeType)];
					c.Remove (c.Find (ms.Measurement.Name));
					if (c.Count == 0)
					{
						m_measurementsDictionary.Remove (MeasurementSettings.GetType (ms.ShapeType));
					}
				}
				else
				{
					// Selecting again adds the measurement with no duplicate check, unlike
					// SynchronizeDictionary.
					m_measurementsDictionary.Add (MeasurementSettings.GetType (ms.ShapeType), ms.Measurement);
				}
			}
		}

		private  void SynchronizeDictionary ()
		{
			// Rebuilt from scratch, skipping a name already present for the same shape type, so
			// duplicate settings add one entry.
			m_measurementsDictionary.Clear ();
			foreach ( KeyValuePair<ShapeTypeEnum, MeasurementSettingsCollection> p in this )
			{
				Type st = MeasurementSettings.GetType (p.Key);
				foreach ( MeasurementSettings ms in p.Value )
				{
					// Only selected settings are added here.
					if ( ms.Selected && m_measurementsDictionary.Find(st, ms.Measurement.Name) == null)
					{
						m_measurementsDictionary.Add(st, ms.Measurement);
					}
					ms.PropertyChanged -= OnMeasurementSettingsPropertyChanged;
					HandleEvents(ms, true);
				}
			}
		}
	}
}
