/*
 * DefaultValuesClass keeps no state of its own. Each getter and setter calls a static Module1
 * function that takes no instance, so every instance, not only the one DefaultValues returns,
 * reads and writes the same values. DefaultValues hands out a single instance created when the
 * type is initialised.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Serialization.Binary;

namespace Jaltevio.Math.Classification;

public partial class SFFSFeatureSelector : FeatureSelectorBase, ISFFSFeatureSelector, ISerializable
{
	public unsafe static DefaultValuesClass DefaultValues => m_defaultValues;

	private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

	public class DefaultValuesClass
	{
		/// <summary>
		/// Getters call GC.KeepAlive(this) after the native read; setters pass the value on with no
		/// managed-side check.
		/// </summary>
		public bool FeatureSelectionEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = Module1.afjq();
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.afjp(value);
			}
		}

		public double ValidationRatio
		{
			get
			{
				double result = Module1.afjo();
				GC.KeepAlive(this);
				return result;
			}
			// Any double, including NaN or a negative ratio, is forwarded unchanged to Module1.
			set
			{
				Module1.afjn(value);
			}
		}

		public bool SplitSamples
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = Module1.afjm();
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.afjl(value);
			}
		}

		public bool BalanceLearnSamples
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = Module1.afjk();
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.afjj(value);
			}
		}

		public bool StopIfErrorIncrease
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = Module1.afjg();
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.afjf(value);
			}
		}

		public DefaultValuesClass()
		{
		}
	}
}
