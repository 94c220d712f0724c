/*
 * Declares seventeen opaque structs, NativeDestructorQ through NativeDestructorAG, each fixed at 8
 * bytes by StructLayout and holding one private long. NativeCppClass marks each as an unmanaged
 * type. Every struct has one static ReleaseHandle method that passes its pointer unchanged to a
 * distinct Module1 function. No managed code here reads or changes the long, and nothing checks
 * the pointer for null.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{
	/// <summary>
	/// ReleaseHandleQ hands its pointer straight to Module1.afdn.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorQ
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleQ(NativeDestructorQ* instance)
		{
			Module1.afdn(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleR hands its pointer straight to Module1.afdj.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorR
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleR(NativeDestructorR* instance)
		{
			Module1.afdj(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleS hands its pointer straight to Module1.afdh.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorS
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleS(NativeDestructorS* instance)
		{
			Module1.afdh(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleT hands its pointer straight to Module1.afdd.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorT
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleT(NativeDestructorT* instance)
		{
			Module1.afdd(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleU hands its pointer straight to Module1.afdf.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorU
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleU(NativeDestructorU* instance)
		{
			Module1.afdf(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleV hands its pointer straight to Module1.afcz.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorV
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleV(NativeDestructorV* instance)
		{
			Module1.afcz(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleW hands its pointer straight to Module1.afdb.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorW
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleW(NativeDestructorW* instance)
		{
			Module1.afdb(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleX hands its pointer straight to Module1.afcv.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorX
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleX(NativeDestructorX* instance)
		{
			Module1.afcv(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleY hands its pointer straight to Module1.afcx.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorY
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleY(NativeDestructorY* instance)
		{
			Module1.afcx(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleZ hands its pointer straight to Module1.afcr.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorZ
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleZ(NativeDestructorZ* instance)
		{
			Module1.afcr(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleAA hands its pointer straight to Module1.afct.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorAA
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleAA(NativeDestructorAA* instance)
		{
			Module1.afct(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleAB hands its pointer straight to Module1.afcn.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorAB
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleAB(NativeDestructorAB* instance)
		{
			Module1.afcn(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleAC hands its pointer straight to Module1.afcp.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorAC
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleAC(NativeDestructorAC* instance)
		{
			Module1.afcp(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleAD hands its pointer straight to Module1.afcj.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorAD
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleAD(NativeDestructorAD* instance)
		{
			Module1.afcj(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleAE hands its pointer straight to Module1.afcl.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorAE
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleAE(NativeDestructorAE* instance)
		{
			Module1.afcl(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleAF hands its pointer straight to Module1.afcf.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorAF
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleAF(NativeDestructorAF* instance)
		{
			Module1.afcf(instance);
		}
	}

	/// <summary>
	/// ReleaseHandleAG hands its pointer straight to Module1.afch.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeDestructorAG
	{
		private long m_value;

		[SpecialName]
		public static unsafe void ReleaseHandleAG(NativeDestructorAG* instance)
		{
			Module1.afch(instance);
		}
	}
}
