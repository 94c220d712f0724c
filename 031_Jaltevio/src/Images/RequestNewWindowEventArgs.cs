/*
 * Event data holding an item fixed at construction and a settable window that a handler can fill
 * in for the raiser to read back.
 */
namespace Jaltevio.Images
{
	public class RequestNewWindowEventArgs
	{
		private object m_item;
		private Jaltevio.Windows.IWindow m_window;

		public Jaltevio.Windows.IWindow Window
		{
			get { return m_window; }
			set { m_window = value; }
		}

		public object Item
		{
			get { return m_item; }
		}


		public RequestNewWindowEventArgs(object item)
		{
			m_item = item;
		}
	}
}
