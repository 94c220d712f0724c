/*
 * MOCAGenerator publishes two defaults through one shared DefaultValuesClass: the binary
 * classifier combination method and whether to reuse the classifier generator's classifier. Each
 * accessor calls a Module1 function instead of storing a value. The enum default is converted
 * between the managed enum and the native tag enum by plain casts.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System.Serialization.Binary;

namespace Jaltevio.Math.Classification
{
	public partial class MOCAGenerator : MocaGeneratorBase, IMOCAGenerator, ISerializable
	{
		#region DefaultValuesClass
		
		public class DefaultValuesClass
		{
			#region Public Properties
			
			public BinaryClassifierCombinationMethodEnum BinaryClassifierCombinationMethod
			{
				get
				{
					Jaltevio_.Math.Classification.BinaryClassifierCombinationMethodEnumTag tag = global::Module1.afio();
					GC.KeepAlive(this);

					// Enum-to-enum casts convert by underlying number, not by name, so both enums
					// must keep matching numeric values for every member.
					return (BinaryClassifierCombinationMethodEnum)tag;
				}
				set
				{
					Jaltevio_.Math.Classification.BinaryClassifierCombinationMethodEnumTag tagVal = (Jaltevio_.Math.Classification.BinaryClassifierCombinationMethodEnumTag)value;

					global::Module1.afin(tagVal);
				}
			}

			public Boolean ReuseClassifierGeneratorClassifier
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					Boolean value = global::Module1.afim();
					GC.KeepAlive(this);

					return value;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{

					global::Module1.afil(value);
				}
			}
			
			#endregion
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Built once by the static initializer; DefaultValues always returns this instance.
		/// </summary>
		private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

		public static DefaultValuesClass DefaultValues
		{
			get
			{
				return m_defaultValues;
			}
		}

		#endregion
	}
}
