/*
 * Fills a drop-down-only combo box with every value of an enum type and exposes the chosen value.
 * Setting Type rebuilds the list, wrapping each value in an Item whose text comes from
 * GetItemString when it is set, or else from a localized key; values whose text is empty are left
 * out. SelectedValue reads and writes through those Item wrappers, and FindItem maps a value back
 * to its wrapper.
 */
namespace Jaltevio.System
{
  using global::System;
  using global::System.ComponentModel;

  public class EnumComboBox : global::System.Windows.Forms.ComboBox
  {
    private Type m_type;

    [Browsable(false)]
    public Type Type
    {
      get { return m_type; }
      set {
        // Assigning the same Type again keeps the current list and selection.
        if (m_type == value) return;
        m_type = value;
        Items.Clear();
        if (m_type != null) {
          foreach (object enumValue in Enum.GetValues(m_type)) {
            // GetItemString is captured when the item is made, so assign it before Type; changing
            // it later leaves existing items' text as it was.
            Item item = new Item(GetItemString, enumValue);
            if (String.IsNullOrEmpty(item.ToString())) continue;
            Items.Add(item);
          }
          // Auto-selection runs only when a non-null Type yields at least one item with visible
          // text.
          if (m_autoSelectFirstItem && Items.Count > 0) {
            SelectedItem = Items[0];
          }
        }
      }
    }

    public bool AutoSelectFirstItem
    {
      get { return m_autoSelectFirstItem; }
      set { m_autoSelectFirstItem = value; }
    }

    public object SelectedValue
    {
      get { return SelectedItem == null ? null : ((Item)SelectedItem).Value; }
      set {
        if (value == SelectedValue) return;                            
        // A value with no matching item makes FindItem throw, and the selection stays unchanged.
        SelectedItem = FindItem(value, true);
      }
    }

    private bool m_autoSelectFirstItem = true;

    public EnumComboBox()
    {
      DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
    }

    public delegate string GetItemStringDelegate(object item);

    public GetItemStringDelegate GetItemString;

    internal class Item
    {
      GetItemStringDelegate m_getItemString;
      object m_value;

      public object Value
      {
        get { return m_value; }
      }

      public Item(GetItemStringDelegate getItemString, object value)
      {
        m_getItemString = getItemString;
        m_value         = value;

      }

      public override string ToString()
      {
        if (m_getItemString != null) {
          return m_getItemString(m_value);
        }

        // Without a delegate the key is the enum's full type name, a dot and the value name, e.g.
        // value Red of enum N.Color gives "N.Color.Red".
        return Library.LocalizedString(string.Format("{0}.{1}", m_value.GetType().FullName, m_value.ToString()));        
      }
    }

    Item FindItem(object value, bool throwIfNotFound)
    {
      foreach (Item item in Items) {
        // Equals on boxed enum values also compares their types, so a value of another enum or an
        // integer is not found.
        if (item.Value.Equals(value)) return item;
      }

      if (throwIfNotFound) {
        throw new Exception(String.Format(Library.LocalizedString("Invalid enum value {0}"), value));
      }

      return null;
    }
  }
}
