// The members of VariogramModelCore that reach the engine's variogram function (its parameters and sills), and
// the writing of its XML form, read back by ReadXml.
using System;
using System.Globalization;
using System.Xml;

namespace Jaltevio.Images.Filtering.Kriging
{
	public unsafe abstract partial class VariogramModelCore
	{
		/// <summary>
		/// Wraps a function object that the engine made, as the collections and the readers hand it over.
		/// </summary>
		internal VariogramModelCore(Jaltevio.System.Template.CppBlockS* unmanagedObject)
			: this()
		{
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)global::Module1.KrigingFunctionConstructProxy(unmanagedObject);
		}

		internal virtual Jaltevio.System.LIString GetParameterName(int index)
		{
			Jaltevio.System.LIString result = global::Module1.KrigingFunctionGetParameterName(GetProxy(), index);
			GC.KeepAlive(this);
			return result;
		}

		internal virtual double GetParameter(int index)
		{
			double result = global::Module1.KrigingFunctionGetParameter(GetProxy(), index);
			GC.KeepAlive(this);
			return result;
		}

		internal virtual void SetParameter(int index, double value)
		{
			global::Module1.KrigingFunctionSetParameter(GetProxy(), index, value);
			GC.KeepAlive(this);
		}

		internal virtual double GetSill(int index)
		{
			double result = global::Module1.KrigingFunctionGetSill(GetProxy(), index);
			GC.KeepAlive(this);
			return result;
		}

		internal virtual void SetSill(int index, double value)
		{
			global::Module1.KrigingFunctionSetSill(GetProxy(), index, value);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Writes the fields in the order ReadXml reads them: filter, the second and third
		/// parameters (0 where the function has fewer), anisotropy flag, angle, anisotropy, then
		/// the Sill element carrying one Value_i attribute a sill.
		/// </summary>
		public virtual void WriteXml(XmlWriter w)
		{
			w.WriteElementString("Filter", Filter.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("Parameter1", (ParameterCount > 1 ? GetParameter(1) : 0.0).ToString("R", CultureInfo.InvariantCulture));
			w.WriteElementString("Parameter2", (ParameterCount > 2 ? GetParameter(2) : 0.0).ToString("R", CultureInfo.InvariantCulture));
			w.WriteElementString("IsAnisotropic", IsAnisotropic.ToString(CultureInfo.InvariantCulture));
			w.WriteElementString("Angle", Angle.ToString("R", CultureInfo.InvariantCulture));
			w.WriteElementString("Anisotropy", Anisotropy.ToString("R", CultureInfo.InvariantCulture));
			w.WriteStartElement("Sill");
			int count = global::Module1.KrigingFunctionVariogramCount(GetProxy());
			for (int i = 0; i < count; i++)
				w.WriteAttributeString(String.Format("Value_{0}", i), GetSill(i).ToString("R", CultureInfo.InvariantCulture));
			w.WriteEndElement();
			GC.KeepAlive(this);
		}
	}
}
