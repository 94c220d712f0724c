// The members of LearningEngineViewer that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks
{
	public unsafe partial class LearningEngineViewer
	{
		/// <summary>
		/// IsStream is get-only, so it cannot be switched from here.
		/// </summary>
		public virtual bool IsStream
		{
			get
			{
				bool result = global::Module1.LearningEngineViewerGetIsStream(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.Geometry.ICoordinates ImageSize
		{
			get
			{
				global::Jaltevio.Geometry.ICoordinates result = global::Module1.LearningEngineViewerGetImageSize(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.LearningEngineViewerSetImageSize(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Math.IRangeD InputRange
		{
			get
			{
				global::Jaltevio.Math.IRangeD result = global::Module1.LearningEngineViewerGetInputRange(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.LearningEngineViewerSetInputRange(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Inputs and Outputs pass their arrays on as given, with no length or null check on this
		/// side.
		/// </summary>
		public virtual int[] Inputs
		{
			get
			{
				int[] result = global::Module1.LearningEngineViewerGetInputs(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.LearningEngineViewerSetInputs(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.ILearningEngine LearningEngine
		{
			get
			{
				global::Jaltevio.NeuralNetworks.ILearningEngine result = global::Module1.LearningEngineViewerGetLearningEngine(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.LearningEngineViewerSetLearningEngine(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual int[] Outputs
		{
			get
			{
				int[] result = global::Module1.LearningEngineViewerGetOutputs(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.LearningEngineViewerSetOutputs(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Period is an int passed on unchecked, so zero or negative values reach the native object
		/// as given.
		/// </summary>
		public virtual int Period
		{
			get
			{
				int result = global::Module1.LearningEngineViewerGetPeriod(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.LearningEngineViewerSetPeriod(GetProxy(), value);
				// Keeps the viewer reachable until the native setter returns; only the proxy is
				// passed in.
				GC.KeepAlive(this);
			}
		}
	}
}
