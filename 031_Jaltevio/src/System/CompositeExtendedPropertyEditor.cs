/*
 * Exposes the bound composite property and its change events, with handlers kept in
 * WeakMulticastDelegate lists created on the first subscription. The getter returns the composite
 * as an IExtendedProperty. The setter casts the value back to ICompositeExtendedProperty, so a
 * non-composite value throws InvalidCastException while null passes, then hands it to
 * PropertyChangeEventsHelper.Assign along with the private SetExtendedProperty method's name.
 */
using System.Windows.Forms;

namespace Jaltevio.System
{
  public partial class CompositeExtendedPropertyEditor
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
    private ICompositeExtendedProperty m_compositeExtendedProperty;

    public IExtendedProperty ExtendedProperty
    {
			get { return m_compositeExtendedProperty; }
			set { PropertyChangeEventsHelper.Assign(this, "ExtendedProperty", "SetExtendedProperty", (ICompositeExtendedProperty)value, m_propertyChanging, m_propertyChanged); }
    }
  }
}
