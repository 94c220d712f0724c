/*
 * Declares a dictionary from Type keys to measurement collections, grouping measurements by type;
 * entries are added by name, as a single measurement or as a whole collection, and can be looked
 * up, removed or searched by type and measurement name.
 */
namespace Jaltevio.Measurements
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Runtime.InteropServices;
	using global::System.Linq;
	using global::System.Text;
	using Jaltevio.System;

	public interface IMeasurementsDictionary
	{
		#region Properties
		int Count { get; }
		IMeasurementCollection this[Type key] { get; set; }
		Type[] Keys { get; }
		#endregion Properties

		#region Functions
		void Add(Type type, string measurementName);
		void Add(Type type, LIString measurementName);
		void Add(Type type, IMeasurement measurement);
		void Add(Type type, IMeasurementCollection item);
		/// <summary>
		/// Bool results here are marshalled as one byte for interop.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool Remove(Type type);
		void Clear();
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool ContainsKey(Type type);
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool Contains(IMeasurement measurement);
		IMeasurement Find(Type type, string measurementName);
		IMeasurement Find(Type type, LIString measurementName);
		#endregion Functions
	}
}
