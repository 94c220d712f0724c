// The members of RegionGrowingTool that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Images.Color.Segmentation
{
	public unsafe partial class RegionGrowingTool
	{
		/// <summary>
		/// This class follows the same pattern as the other tools: a native call with GetProxy(),
		/// then GC.KeepAlive(this), so the pointer stays valid for the length of the call.
		/// </summary>
		public virtual bool AdaptiveColors
		{
			get
			{
				bool result = global::Module1.RegionGrowingToolGetAdaptiveColors(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RegionGrowingToolSetAdaptiveColors(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// BackgroundSeeds and ForegroundSeeds have no setters; both shape sets are only read from
		/// the engine.
		/// </summary>
		public virtual global::Jaltevio.Geometry.IShapeSet BackgroundSeeds
		{
			get
			{
				global::Jaltevio.Geometry.IShapeSet result = global::Module1.RegionGrowingToolGetBackgroundSeeds(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// The double is passed through unchecked, including zero, a negative value or NaN.
		/// </summary>
		public virtual double Distance
		{
			get
			{
				double result = global::Module1.RegionGrowingToolGetDistance(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RegionGrowingToolSetDistance(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Geometry.IShapeSet ForegroundSeeds
		{
			get
			{
				global::Jaltevio.Geometry.IShapeSet result = global::Module1.RegionGrowingToolGetForegroundSeeds(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// The index and LastInsertedSeedSet are read by two separate native calls. They only match
		/// if nothing changes the seeds between the two reads.
		/// </summary>
		public virtual int LastInsertedSeedIndex
		{
			get
			{
				int result = global::Module1.RegionGrowingToolGetLastInsertedSeedIndex(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.Geometry.IShapeSet LastInsertedSeedSet
		{
			get
			{
				global::Jaltevio.Geometry.IShapeSet result = global::Module1.RegionGrowingToolGetLastInsertedSeedSet(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.Images.Color.IColorSpace ColorSpace
		{
			get
			{
				global::Jaltevio.Images.Color.IColorSpace result = global::Module1.RegionGrowingToolGetColorSpace(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RegionGrowingToolSetColorSpace(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.IImage ColorSpaceImage
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.RegionGrowingToolGetColorSpaceImage(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual bool ConnectedToSeedsOnly
		{
			get
			{
				bool result = global::Module1.RegionGrowingToolGetConnectedToSeedsOnly(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RegionGrowingToolSetConnectedToSeedsOnly(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual bool FillHoles
		{
			get
			{
				bool result = global::Module1.RegionGrowingToolGetFillHoles(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RegionGrowingToolSetFillHoles(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Geometry.PredefinedNgbGraphEnum Graph
		{
			get
			{
				global::Jaltevio.Geometry.PredefinedNgbGraphEnum result = global::Module1.RegionGrowingToolGetGraph(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RegionGrowingToolSetGraph(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.IImage Image
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.RegionGrowingToolGetImage(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RegionGrowingToolSetImage(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.IImage Output
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.RegionGrowingToolGetOutput(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RegionGrowingToolSetOutput(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Windows.IWindow Window
		{
			get
			{
				global::Jaltevio.Windows.IWindow result = global::Module1.RegionGrowingToolGetWindow(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RegionGrowingToolSetWindow(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Commands.ICommandCollection Commands
		{
			get
			{
				global::Jaltevio.Commands.ICommandCollection result = global::Module1.RegionGrowingToolGetCommands(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.System.IUndoableActionStack UndoableActionStack
		{
			get
			{
				global::Jaltevio.System.IUndoableActionStack result = global::Module1.RegionGrowingToolGetUndoableActionStack(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RegionGrowingToolSetUndoableActionStack(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}
	}
}
