/*
 * Picks values from windows under the mouse and reports them through ValuePicked. Windows added to
 * Windows must implement IValueProvider, or the add is refused with an exception. Windows that are
 * IInputEventsSource get the tool's command collection in their input map, and take it back out
 * when removed. A mouse-down fires the PickValue command, whose handler calls PickValue with the
 * event's window and point. PickValue asks the window for its value and data coordinates, then
 * raises ValuePicked through a weak multicast delegate.
 */
using Jaltevio.System;
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.Drawing;
using Jaltevio.Commands;
using System.Windows.Forms;
using System.ComponentModel;
using Jaltevio.System.Collections;

namespace Jaltevio.Windows
{
public class ValuePickingTool : Component, ICommandContainer, IPropertyChangeEvents
{
	/// <summary>
	/// The weak delegate is created on the first subscription; until then the event is never
	/// raised.
	/// </summary>
	public event ValuePickedEventHandler ValuePicked { add { if (m_valuePicked == null) m_valuePicked = new WeakMulticastDelegate(); m_valuePicked.Add(value); } remove { if (m_valuePicked != null) m_valuePicked.Remove(value); } }

	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IWindowCollection Windows
	{ get { return m_windows; } }
	
	public object PickValue(IWindow window, PointD windowPoint)
	{
		IValueProvider valueProvider = window as IValueProvider;
		if (valueProvider != null) {
			// The provider receives the tool's coordinates field by reference. PickValue returns
			// the value even when nobody listens.
			object value = valueProvider.Value(windowPoint, ref m_dataCoordinates);
			if (m_valuePicked != null) {
				// When neither zoom factor exceeds 1, the data coordinates are rounded to the
				// nearest whole cell before reporting, for example 12.4 becomes 12. The rounded
				// object replaces the field.
				if (window is IZoomable && (window as IZoomable).ZoomFactor.Width <= 1D && (window as IZoomable).ZoomFactor.Height <= 1D) {
					m_dataCoordinates = Coordinates.ToCoordinatesD(CoordinatesD.ToCoordinates(m_dataCoordinates, RoundingMethodEnum.rmNearest));
				}
				m_valuePicked.Invoke(this, new ValuePickedEventArgs(window, windowPoint, m_dataCoordinates, value));
			}
			return value;
		}
		else return null;
	}

	WeakMulticastDelegate m_valuePicked;

	WindowCollection m_windows = new WindowCollection();
	ICoordinatesD m_dataCoordinates = new CoordinatesD(AxisEnum.XYZT | AxisEnum.B);

	public ValuePickingTool()
	{
		// ItemAdding runs before a window joins the collection, so the exception in OnWindowAdding
		// keeps a window without IValueProvider out.
		m_windows.ItemAdding += new CollectionEventHandler(OnWindowAdding);
		m_windows.ItemAdded += new CollectionEventHandler(OnWindowAdded);
		m_windows.ItemRemoved += new CollectionEventHandler(OnWindowRemoved);
		m_commands.PickValue.Executing += new ExecutionEventHandler(OnPickValue);
	}

	private void OnWindowAdding(object sender, ICollectionEventArgs e)
	{
		if (!(e.Item is IValueProvider)) {
			throw new Exception(string.Format(Jaltevio.Library.LocalizedString("Window should implement interface Jaltevio.Windows.IValueProvider ({0})"), e.Item.GetType().FullName));
		}
	}

	private void OnWindowAdded(object sender, ICollectionEventArgs e)
	{
		IInputEventsSource inputEventsSource = e.Item as IInputEventsSource;
		if (inputEventsSource != null) {
			inputEventsSource.InputEventsMap.Add(m_commands);
		}
	}

	private void OnWindowRemoved(object sender, ICollectionEventArgs e)
	{
		IInputEventsSource inputEventsSource = e.Item as IInputEventsSource;
		if (inputEventsSource != null) {
			inputEventsSource.InputEventsMap.Remove(m_commands);
		}
	}

	private void OnPickValue(object sender, IExecutionEventArgs e)
	{
		MouseEventArgs mouseEventArgs = e.Args as MouseEventArgs;
		if (mouseEventArgs != null) {
			// If the sender isn't an IWindow, PickValue receives null and returns null without
			// raising the event.
			PickValue(e.ArgsSender as IWindow, new PointD(mouseEventArgs.X, mouseEventArgs.Y));
		}
	}

	CommandCollection m_commands = new CommandCollection();

	public CommandCollection Commands
	{ get { return m_commands; } }

	public class CommandCollection : Commands.CommandCollection
	{
		/// <summary>
		/// The command is bound to a mouse-down input event, and the tool enables it itself.
		/// </summary>
		Command m_pickValue = new Command(new LIString("Command.Windows.ValuePickingTool.PickValue", true), new InputEvent(new InputState(), false, MouseEventTypeEnum.metDown, MouseButtons.None));

		public CommandCollection()
		{
			m_pickValue.Exclusive = false;
			m_pickValue.Enabled = true;
			Add(m_pickValue);
		}

		public Command PickValue
		{ get { return m_pickValue; } }
	}

	#region IPropertyChangeEvents Members

	public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging { add { if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate(); m_propertyChanging.Add(value); } remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); } }
	
	WeakMulticastDelegate m_propertyChanging;
	
	public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged { add { if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate(); m_propertyChanged.Add(value); } remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); } }
	
	WeakMulticastDelegate m_propertyChanged;

	#endregion

	#region ICommandContainer Members

	ICommandCollection ICommandContainer.Commands
	{ get { return m_commands; } }

	#endregion

}
}
