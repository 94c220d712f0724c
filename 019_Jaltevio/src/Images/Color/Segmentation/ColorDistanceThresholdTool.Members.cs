// The members of ColorDistanceThresholdTool that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Images.Color.Segmentation
{
	public unsafe partial class ColorDistanceThresholdTool
	{
		/// <summary>
		/// Every member below follows one pattern: call the engine with this object's native
		/// pointer, then call GC.KeepAlive(this). Commands has no setter, so the collection can
		/// only be read from here.
		/// </summary>
		public virtual global::Jaltevio.Commands.ICommandCollection Commands
		{
			get
			{
				// The result is held in a local so that the keep-alive call comes after the native
				// getter has returned, not just after GetProxy() has.
				global::Jaltevio.Commands.ICommandCollection result = global::Module1.ColorDistanceThresholdToolGetCommands(GetProxy());
				// Without this call the wrapper could become unreachable once GetProxy() has
				// returned. Its native object could then be released while the engine still uses
				// the pointer.
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.System.IUndoableActionStack UndoableActionStack
		{
			get
			{
				global::Jaltevio.System.IUndoableActionStack result = global::Module1.ColorDistanceThresholdToolGetUndoableActionStack(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				// The value goes to the engine as given; no null or range check is made on the
				// managed side.
				global::Module1.ColorDistanceThresholdToolSetUndoableActionStack(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.Color.Segmentation.ColorEstimationMethodEnum ColorEstimationMethod
		{
			get
			{
				global::Jaltevio.Images.Color.Segmentation.ColorEstimationMethodEnum result = global::Module1.ColorDistanceThresholdToolGetColorEstimationMethod(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorDistanceThresholdToolSetColorEstimationMethod(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual int ColorEstimationWindowSize
		{
			get
			{
				int result = global::Module1.ColorDistanceThresholdToolGetColorEstimationWindowSize(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorDistanceThresholdToolSetColorEstimationWindowSize(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// This property is read-only. Each entry pairs a double array with a single double.
		/// </summary>
		public virtual global::Jaltevio.System.Collections.Generic.Pair<double[], double>[] ColorRanges
		{
			get
			{
				global::Jaltevio.System.Collections.Generic.Pair<double[], double>[] result = global::Module1.ColorDistanceThresholdToolGetColorRanges(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Any double is passed through unchecked, including zero, a negative value or NaN.
		/// </summary>
		public virtual double Distance
		{
			get
			{
				double result = global::Module1.ColorDistanceThresholdToolGetDistance(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorDistanceThresholdToolSetDistance(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// There is no setter, so the seed collection can't be replaced from here, only read.
		/// </summary>
		public virtual global::Jaltevio.Geometry.ICoordinatesCollection Seeds
		{
			get
			{
				global::Jaltevio.Geometry.ICoordinatesCollection result = global::Module1.ColorDistanceThresholdToolGetSeeds(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.Images.Color.IColorSpace ColorSpace
		{
			get
			{
				global::Jaltevio.Images.Color.IColorSpace result = global::Module1.ColorDistanceThresholdToolGetColorSpace(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorDistanceThresholdToolSetColorSpace(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// This property is read-only, unlike ColorSpace and Image, which both have setters.
		/// </summary>
		public virtual global::Jaltevio.Images.IImage ColorSpaceImage
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.ColorDistanceThresholdToolGetColorSpaceImage(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual bool ConnectedToSeedsOnly
		{
			get
			{
				bool result = global::Module1.ColorDistanceThresholdToolGetConnectedToSeedsOnly(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorDistanceThresholdToolSetConnectedToSeedsOnly(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual bool FillHoles
		{
			get
			{
				bool result = global::Module1.ColorDistanceThresholdToolGetFillHoles(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorDistanceThresholdToolSetFillHoles(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Geometry.PredefinedNgbGraphEnum Graph
		{
			get
			{
				global::Jaltevio.Geometry.PredefinedNgbGraphEnum result = global::Module1.ColorDistanceThresholdToolGetGraph(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorDistanceThresholdToolSetGraph(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.IImage Image
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.ColorDistanceThresholdToolGetImage(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorDistanceThresholdToolSetImage(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.IImage Output
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.ColorDistanceThresholdToolGetOutput(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorDistanceThresholdToolSetOutput(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Windows.IWindow Window
		{
			get
			{
				global::Jaltevio.Windows.IWindow result = global::Module1.ColorDistanceThresholdToolGetWindow(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorDistanceThresholdToolSetWindow(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}
	}
}
