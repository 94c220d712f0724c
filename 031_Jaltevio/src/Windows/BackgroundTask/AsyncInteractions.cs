/*
 * Holds one flag that the progress form's Cancel button sets and background work can poll.
 */
namespace Jaltevio.Windows.BackgroundTask
{
	public class AsyncInteractions
	{
		private bool m_cancelRequired = false;

		public AsyncInteractions()
		{
		}

		public bool CancelRequired
		{
			get { return m_cancelRequired; }
			set { m_cancelRequired = value; }
		}
	}
}
