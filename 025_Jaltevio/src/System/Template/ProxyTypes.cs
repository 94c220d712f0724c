/*
 * Declares native value types of eight bytes each, and each one holds a single long _ptr field.
 * Each also has a static Release that passes the struct's address to a matching Module1
 * deconstructor routine. They carry no managed logic: the layout attributes fix their size and
 * field order, and Release is their only operation.
 */
#pragma warning disable 1591

namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Size = 8 equals the one long field, so the struct is exactly one 64-bit slot and pointer
		/// arithmetic on it steps 8 bytes per element.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NeuralNativeHandle012
	{long _ptr;
		/// <summary>
		/// Taking the struct by pointer lets the Module1 routine act on the caller's own storage
		/// instead of on a by-value copy that would be discarded.
		/// </summary>
		[SpecialName]
		public static unsafe void Release(NeuralNativeHandle012 * _this)
		{
Module1.TypeJaltevio_IXmlSerializable_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Same shape as NeuralNativeHandle012; only the Module1 routine called by Release differs,
		/// here the IBinarySerializable deconstructor.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NeuralNativeHandle022
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NeuralNativeHandle022 * _this)
		{
Module1.TypeJaltevio_IBinarySerializable_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Sequential layout with a single field puts _ptr at offset 0, so the address Release
		/// passes is also the address of _ptr.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NeuralNativeHandle032
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NeuralNativeHandle032 * _this)
		{
Module1.TypeJaltevio_IBinaryConverter_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Release forwards to the IBinarySerializer deconstructor and changes nothing on the
		/// managed side; _ptr is neither read nor cleared here.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NeuralNativeHandle042
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NeuralNativeHandle042 * _this)
		{
Module1.TypeJaltevio_IBinarySerializer_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Paired with the IBinaryStorable deconstructor; changing Size or adding a field would
		/// alter the eight-byte layout that every struct here shares.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NeuralNativeHandle052
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NeuralNativeHandle052 * _this)
		{
Module1.TypeJaltevio_IBinaryStorable_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// In the IBinaryConvertible variant, the struct has one long field and takes eight bytes,
		/// and Release passes the struct's address through unchanged.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NeuralNativeHandle062
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NeuralNativeHandle062 * _this)
		{
Module1.TypeJaltevio_IBinaryConvertible_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Its Release goes to the Interop ProxyContainer deconstructor, the one routine here named
		/// after the interop layer rather than a serialization or network type.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NeuralNativeHandle072
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NeuralNativeHandle072 * _this)
		{
Module1.TypeJaltevio_Interop_ProxyContainer_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Release calls the SingleValroRexworkOptimizer deconstructor routine in Module1, and the
		/// pointer argument is the only input that routine receives.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NeuralNativeHandle082
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NeuralNativeHandle082 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_SingleValroRexworkOptimizer_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Forwards to the HyperbolicTangent deconstructor; like the others, the struct is 8 bytes,
		/// so a contiguous block of three takes 24.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NeuralNativeHandle092
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NeuralNativeHandle092 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_ActivationFunctions_HyperbolicTangent_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// In this Identity variant, the NativeHandle prefix in place of NeuralNativeHandle changes
		/// only the name, not the eight-byte single-field layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle103
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle103 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_ActivationFunctions_Identity_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Release hands its address to the Linear deconstructor routine and returns void, so no
		/// result or failure code comes back to the caller.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle113
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle113 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_ActivationFunctions_Linear_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// In this Sigmoid variant, _ptr is private and never read in managed code, so it is
		/// reached only through the address Release passes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle123
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle123 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_ActivationFunctions_Sigmoid_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// In this Threshold variant, Release is static, so it works on any NativeHandle133 the
		/// caller points at, not on an instance it owns.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle133
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle133 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_ActivationFunctions_Threshold_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Pairs with the WeightedSum deconstructor routine and has the same 8-byte layout as every
		/// other struct declared here.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle143
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle143 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_CompositionFunctions_WeightedSum_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Release forwards to the Classification Classifier deconstructor; the call needs an
		/// unsafe context because the parameter is a raw pointer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle153
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle153 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_Classification_Classifier_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// In the MONNA variant, Release passes the address of this eight-byte struct to the
		/// matching Module1 routine and does nothing else.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle163
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle163 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_Classification_MONNA_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Release targets the MONNA ClassifierIndexer deconstructor routine, and the layout is the
		/// same single long field.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle173
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle173 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_Classification_MONNA_ClassifierIndexer_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Forwards to the MONNA SubsetIndexer deconstructor; whatever pointer the caller gives,
		/// null included, reaches that routine unchanged.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle183
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle183 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_Classification_MONNA_SubsetIndexer_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// In the MONNA DeviationIndexer variant, the struct has one long field and Size = 8, and
		/// Release is its only member besides _ptr.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle193
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle193 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_Classification_MONNA_DeviationIndexer_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Release goes to the ConstantBiasWeightGenerator deconstructor routine, passing the
		/// address unchanged.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle203
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle203 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_Classification_ConstantBiasWeightGenerator_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// The MostDifferentBiasWeightGenerator variant has the same eight-byte, single-field
		/// shape.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle213
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle213 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_Classification_MostDifferentBiasWeightGenerator_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Release forwards to the MostCenteredBiasWeightGenerator deconstructor with the struct's
		/// own address.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle223
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle223 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_Classification_MostCenteredBiasWeightGenerator_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// The MostDistantBiasWeightGenerator variant has the same layout and Release shape as the
		/// rest.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle233
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle233 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_Classification_MostDistantBiasWeightGenerator_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// Release calls the OptimalBiasWeightGenerator deconstructor in Module1 and returns
		/// nothing.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle243
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle243 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_Classification_OptimalBiasWeightGenerator_deconstructor(_this);
		}
	}
}
namespace Jaltevio.System.Template
{
	using global::System;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.CompilerServices;

		/// <summary>
		/// This is the last struct here; its Release forwards to the BestBiasWeightGenerator
		/// deconstructor, following the same single-field, eight-byte pattern.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeHandle252
	{long _ptr;
		[SpecialName]
		public static unsafe void Release(NativeHandle252 * _this)
		{
Module1.TypeJaltevio_NeuralNetworks_Classification_BestBiasWeightGenerator_deconstructor(_this);
		}
	}
}

#pragma warning restore 1591
