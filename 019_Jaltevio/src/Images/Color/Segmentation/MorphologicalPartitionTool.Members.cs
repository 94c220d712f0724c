// The members of MorphologicalPartitionTool that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Images.Color.Segmentation
{
	public unsafe partial class MorphologicalPartitionTool
	{
		/// <summary>
		/// Each member reaches the engine through GetProxy() and ends with GC.KeepAlive(this). That
		/// keeps the wrapper, and so its native object, alive until the engine call has returned.
		/// </summary>
		public virtual global::Jaltevio.Geometry.IKernel GradientKernel
		{
			get
			{
				global::Jaltevio.Geometry.IKernel result = global::Module1.MorphologicalPartitionToolGetGradientKernel(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MorphologicalPartitionToolSetGradientKernel(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Drawing.IStandardProperties HighlightedRegionProperties
		{
			get
			{
				global::Jaltevio.Drawing.IStandardProperties result = global::Module1.MorphologicalPartitionToolGetHighlightedRegionProperties(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MorphologicalPartitionToolSetHighlightedRegionProperties(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// This long is read-only, unlike RegionCount, which can be set. No comparison between the
		/// two is made on the managed side.
		/// </summary>
		public virtual long MaximumRegionCount
		{
			get
			{
				long result = global::Module1.MorphologicalPartitionToolGetMaximumRegionCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// There is no setter; the partition is only read from the engine.
		/// </summary>
		public virtual global::Jaltevio.ObjectSets.IObjectSet Partition
		{
			get
			{
				global::Jaltevio.ObjectSets.IObjectSet result = global::Module1.MorphologicalPartitionToolGetPartition(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual long RegionCount
		{
			get
			{
				long result = global::Module1.MorphologicalPartitionToolGetRegionCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			// The long is passed through as given, including zero or negative values.
			set
			{
				global::Module1.MorphologicalPartitionToolSetRegionCount(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.Color.IColorSpace ColorSpace
		{
			get
			{
				global::Jaltevio.Images.Color.IColorSpace result = global::Module1.MorphologicalPartitionToolGetColorSpace(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MorphologicalPartitionToolSetColorSpace(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.IImage ColorSpaceImage
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.MorphologicalPartitionToolGetColorSpaceImage(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual bool ConnectedToSeedsOnly
		{
			get
			{
				bool result = global::Module1.MorphologicalPartitionToolGetConnectedToSeedsOnly(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MorphologicalPartitionToolSetConnectedToSeedsOnly(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual bool FillHoles
		{
			get
			{
				bool result = global::Module1.MorphologicalPartitionToolGetFillHoles(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MorphologicalPartitionToolSetFillHoles(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Geometry.PredefinedNgbGraphEnum Graph
		{
			get
			{
				global::Jaltevio.Geometry.PredefinedNgbGraphEnum result = global::Module1.MorphologicalPartitionToolGetGraph(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MorphologicalPartitionToolSetGraph(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.IImage Image
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.MorphologicalPartitionToolGetImage(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MorphologicalPartitionToolSetImage(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.IImage Output
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.MorphologicalPartitionToolGetOutput(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MorphologicalPartitionToolSetOutput(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Windows.IWindow Window
		{
			get
			{
				global::Jaltevio.Windows.IWindow result = global::Module1.MorphologicalPartitionToolGetWindow(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MorphologicalPartitionToolSetWindow(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Commands.ICommandCollection Commands
		{
			get
			{
				global::Jaltevio.Commands.ICommandCollection result = global::Module1.MorphologicalPartitionToolGetCommands(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.System.IUndoableActionStack UndoableActionStack
		{
			get
			{
				// Reading into a local before GC.KeepAlive keeps the wrapper reachable through the
				// whole native call.
				global::Jaltevio.System.IUndoableActionStack result = global::Module1.MorphologicalPartitionToolGetUndoableActionStack(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MorphologicalPartitionToolSetUndoableActionStack(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}
	}
}
