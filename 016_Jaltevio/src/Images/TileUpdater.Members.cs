namespace Jaltevio.Images
{
	/// <summary>
	/// The members of TileUpdater that the engine's side of the class held: whether updating is
	/// suspended and how many tiles wait.
	/// </summary>
	public partial class TileUpdater
	{
		private bool m_suspended;
		private long m_count;

		public virtual bool Suspended
		{
			get { return m_suspended; }
			set { m_suspended = value; }
		}

		public virtual long Count
		{
			get { return m_count; }
		}
	}
}
