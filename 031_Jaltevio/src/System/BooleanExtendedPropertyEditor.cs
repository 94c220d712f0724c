/*
 * Exposes the editor's bound property and its change events. Handlers are kept in
 * WeakMulticastDelegate lists that are created on the first subscription, and a removal before any
 * subscription does nothing. Setting ExtendedProperty goes through
 * PropertyChangeEventsHelper.Assign, which receives both lists and the name of the private
 * SetExtendedProperty method.
 */
namespace Jaltevio.System
{
  public partial class BooleanExtendedPropertyEditor
  {
    public event PropertyChangingEventHandler PropertyChanging
    {
      add { if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate(); m_propertyChanging.Add(value); }
      remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); }
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      add { if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate(); m_propertyChanged.Add(value); }
      remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); }
    }

    private WeakMulticastDelegate m_propertyChanging;
    private WeakMulticastDelegate m_propertyChanged;
    private IExtendedProperty m_extendedProperty;

    public IExtendedProperty ExtendedProperty
    {
			get { return m_extendedProperty; }
			set { PropertyChangeEventsHelper.Assign(this, "ExtendedProperty", "SetExtendedProperty", value, m_propertyChanging, m_propertyChanged); }
    }
  }
}
