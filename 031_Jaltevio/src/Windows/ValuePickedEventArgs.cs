/*
 * Event data for one picked value: the window it came from, the point in window coordinates, the
 * data coordinates and the value. All four are set once in the constructor and exposed through
 * read-only properties.
 */
using System;
using Jaltevio.Geometry;
using Jaltevio.Drawing;

namespace Jaltevio.Windows
{
public class ValuePickedEventArgs : EventArgs
{
	private IWindow m_window;
	private PointD m_windowPoint;
	private ICoordinatesD m_dataCoordinates;
	private object m_value;

	public ValuePickedEventArgs(IWindow window, PointD windowPoint, ICoordinatesD dataCoordinates, object value)
	{
		m_window = window;
		m_windowPoint = windowPoint;
		m_dataCoordinates = dataCoordinates;
		m_value = value;
	}
	
	public IWindow Window
	{ get { return m_window; } }
	
	public PointD WindowPoint
	{ get { return m_windowPoint; } }

	public ICoordinatesD DataCoordinates
	{ get { return m_dataCoordinates; } }

	public object Value
	{ get { return m_value; } }
}
}
