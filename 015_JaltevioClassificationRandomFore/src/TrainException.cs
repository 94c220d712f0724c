/*
 * Exception for a training run that stops, carrying a reason (cancel request, timeout or unknown)
 * next to its message. The reason can still be changed after construction.
 */
using System;

namespace Jaltevio.Classification.RandomForest {

	public enum TrainExceptionReason {
		CancelRequest,
		TimeOut,
		Unknown
	}

	public class TrainException : Exception {
		
		#region Private data members

		private TrainExceptionReason m_reason;

		#endregion
		#region Constructors

		public TrainException(TrainExceptionReason reason, string description)
			: base(description) {
			m_reason = reason;
		}

		#endregion

		#region Properties

		public TrainExceptionReason Reason {
			get { return m_reason; }
			set { m_reason = value; }
		}

		#endregion
	}
}
