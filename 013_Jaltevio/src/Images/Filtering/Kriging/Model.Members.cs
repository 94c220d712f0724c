// The members of Model that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Images.Filtering.Kriging
{
	public unsafe partial class Model
	{
		/// <summary>
		/// Each member passes straight to the native model; the KeepAlive after the call keeps this
		/// object from being collected before the engine returns.
		/// </summary>
		public virtual double Angle
		{
			get
			{
				double result = global::Module1.ModelGetAngle(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ModelSetAngle(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual double Anisotropy
		{
			get
			{
				double result = global::Module1.ModelGetAnisotropy(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ModelSetAnisotropy(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The arrays and graph go to the engine as given; no check of their shapes is made here.
		/// </summary>
		public virtual void AutoFillFunctions(double[][][] variograms, ulong[][] counts, global::Jaltevio.Geometry.INgbGraph directions, int maxFunctionCount, double minErrorVariation, bool includeSinusCardinal)
		{
			global::Module1.ModelAutoFillFunctions(GetProxy(), variograms, counts, directions, maxFunctionCount, minErrorVariation, includeSinusCardinal);
			GC.KeepAlive(this);
		}

		public virtual void FitToVariograms(double[][][] variograms, ulong[][] counts, global::Jaltevio.Geometry.INgbGraph directions)
		{
			global::Module1.ModelFitToVariograms(GetProxy(), variograms, counts, directions);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Read from the native model on each access; no collection is cached here.
		/// </summary>
		public virtual global::Jaltevio.Images.Filtering.Kriging.IFunctionCollection Functions
		{
			get
			{
				global::Jaltevio.Images.Filtering.Kriging.IFunctionCollection result = global::Module1.ModelGetFunctions(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual bool IsAnisotropic
		{
			get
			{
				bool result = global::Module1.ModelGetIsAnisotropic(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ModelSetIsAnisotropic(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Geometry.ICoordinates KernelSize
		{
			get
			{
				global::Jaltevio.Geometry.ICoordinates result = global::Module1.ModelGetKernelSize(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ModelSetKernelSize(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual int MaximumOffset
		{
			get
			{
				int result = global::Module1.ModelGetMaximumOffset(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ModelSetMaximumOffset(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The variable indexes and offsets are not checked here; the engine decides their valid
		/// range.
		/// </summary>
		public virtual double Value(int var1, int var2, double xOffset, double yOffset, double zOffset)
		{
			double result = global::Module1.ModelValue(GetProxy(), var1, var2, xOffset, yOffset, zOffset);
			GC.KeepAlive(this);
			return result;
		}

		public virtual int VariableCount
		{
			get
			{
				int result = global::Module1.ModelGetVariableCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ModelSetVariableCount(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Read anew from the native model on each access, like Functions.
		/// </summary>
		public virtual global::Jaltevio.System.IExtendedPropertyDictionary ExtendedProperties
		{
			get
			{
				global::Jaltevio.System.IExtendedPropertyDictionary result = global::Module1.ModelGetExtendedProperties(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Asks the native model directly, without reading ExtendedProperties.
		/// </summary>
		public virtual bool ExtendedPropertyExists(global::Jaltevio.System.LIString name)
		{
			bool result = global::Module1.ModelExtendedPropertyExists(GetProxy(), name);
			GC.KeepAlive(this);
			return result;
		}
	}
}
