// The members of ColorIntervalThresholdTool that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Images.Color.Segmentation
{
	public unsafe partial class ColorIntervalThresholdTool
	{
		/// <summary>
		/// This class follows the same pattern as the other tools. It calls the engine through
		/// GetProxy(), keeps the result in a local, then calls GC.KeepAlive(this), so the wrapper
		/// can't be collected while the engine still holds its pointer.
		/// </summary>
		public virtual global::Jaltevio.Commands.ICommandCollection Commands
		{
			get
			{
				global::Jaltevio.Commands.ICommandCollection result = global::Module1.ColorIntervalThresholdToolGetCommands(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.System.IUndoableActionStack UndoableActionStack
		{
			get
			{
				global::Jaltevio.System.IUndoableActionStack result = global::Module1.ColorIntervalThresholdToolGetUndoableActionStack(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorIntervalThresholdToolSetUndoableActionStack(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.Color.Segmentation.ColorEstimationMethodEnum ColorEstimationMethod
		{
			get
			{
				global::Jaltevio.Images.Color.Segmentation.ColorEstimationMethodEnum result = global::Module1.ColorIntervalThresholdToolGetColorEstimationMethod(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorIntervalThresholdToolSetColorEstimationMethod(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The int is passed through unchecked; a zero or negative window size isn't filtered on
		/// the managed side.
		/// </summary>
		public virtual int ColorEstimationWindowSize
		{
			get
			{
				int result = global::Module1.ColorIntervalThresholdToolGetColorEstimationWindowSize(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorIntervalThresholdToolSetColorEstimationWindowSize(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// This property is read-only and returns one interval per array entry.
		/// </summary>
		public virtual global::Jaltevio.Math.IIntervalD[] ColorIntervals
		{
			get
			{
				global::Jaltevio.Math.IIntervalD[] result = global::Module1.ColorIntervalThresholdToolGetColorIntervals(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// There is no setter; the seed collection is read from the engine, not replaced.
		/// </summary>
		public virtual global::Jaltevio.Geometry.ICoordinatesCollection Seeds
		{
			get
			{
				global::Jaltevio.Geometry.ICoordinatesCollection result = global::Module1.ColorIntervalThresholdToolGetSeeds(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Tolerance is set as a whole array and handed to the engine unchanged. A null array or
		/// one of the wrong length isn't rejected here.
		/// </summary>
		public virtual void SetTolerance(double[] @value)
		{
			global::Module1.ColorIntervalThresholdToolSetTolerance(GetProxy(), @value);
			// This keeps the wrapper alive until the native setter has returned.
			GC.KeepAlive(this);
		}

		public virtual global::Jaltevio.Images.Color.IColorSpace ColorSpace
		{
			get
			{
				global::Jaltevio.Images.Color.IColorSpace result = global::Module1.ColorIntervalThresholdToolGetColorSpace(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorIntervalThresholdToolSetColorSpace(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.IImage ColorSpaceImage
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.ColorIntervalThresholdToolGetColorSpaceImage(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual bool ConnectedToSeedsOnly
		{
			get
			{
				bool result = global::Module1.ColorIntervalThresholdToolGetConnectedToSeedsOnly(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorIntervalThresholdToolSetConnectedToSeedsOnly(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual bool FillHoles
		{
			get
			{
				bool result = global::Module1.ColorIntervalThresholdToolGetFillHoles(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorIntervalThresholdToolSetFillHoles(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Geometry.PredefinedNgbGraphEnum Graph
		{
			get
			{
				global::Jaltevio.Geometry.PredefinedNgbGraphEnum result = global::Module1.ColorIntervalThresholdToolGetGraph(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorIntervalThresholdToolSetGraph(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.IImage Image
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.ColorIntervalThresholdToolGetImage(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorIntervalThresholdToolSetImage(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Images.IImage Output
		{
			get
			{
				global::Jaltevio.Images.IImage result = global::Module1.ColorIntervalThresholdToolGetOutput(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorIntervalThresholdToolSetOutput(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Windows.IWindow Window
		{
			get
			{
				global::Jaltevio.Windows.IWindow result = global::Module1.ColorIntervalThresholdToolGetWindow(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ColorIntervalThresholdToolSetWindow(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}
	}
}
