using System;

namespace Jaltevio.ObjectSets
{
	/// <summary>
	/// An attribute of numbers: its values are read and written as doubles, whatever their data
	/// type, as histograms, scatter plots and colour drawing read them.
	/// </summary>
	public class ScalarAttribute : Attribute, IScalarAttribute
	{
		internal ScalarAttribute(Jaltevio.System.LIString name, Type dataType, IObjectSet objectSet)
			: base(name, dataType, objectSet)
		{
		}

		/// <summary>
		/// False when the object of that key has no value.
		/// </summary>
		public virtual bool GetValue(Key key, out double value)
		{
			object stored = this[key];
			value = stored != null ? Convert.ToDouble(stored) : 0;
			return stored != null;
		}

		/// <summary>
		/// Stores the value in the attribute's data type.
		/// </summary>
		public virtual void SetValue(Key key, double value)
		{
			this[key] = Convert.ChangeType(value, DataType);
		}
	}
}
