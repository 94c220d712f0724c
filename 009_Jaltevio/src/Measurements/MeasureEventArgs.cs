/*
 * Event arguments pairing an arbitrary data object with a MeasurementsDictionary, both fixed at
 * construction and exposed read-only.
 */
using System;

namespace Jaltevio.Measurements {
	public class MeasureEventArgs : EventArgs {
		private object m_data;
		private MeasurementsDictionary m_measurements;
		public object Data {
			get { return m_data; }
		}
		public MeasurementsDictionary Measurements {
			get { return m_measurements; }
		}
		/// <summary>
		/// Stores both references as given, with no null checks.
		/// </summary>
		public MeasureEventArgs(object data, MeasurementsDictionary measurements) {
			m_data = data;
			m_measurements = measurements;
		}
	}
}
