/*
 * Shows the elements of any IEnumerable in a drop-down-only list and keeps that list in step with
 * collections that raise ICollectionEvents. The Enumerable setter swaps event subscriptions,
 * rebuilds Items and the parallel m_values list and may select the first entry;
 * OnEnumerableChanged repeats the rebuild on each collection event and tries to keep the prior
 * selection. Item supplies each entry's text, and entries with empty text are left out. FindItem
 * maps values back to entries and, with AutoPopulate, appends missing ones.
 */
namespace Jaltevio.System
{
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::System.ComponentModel;
  using Jaltevio.System.Collections;

  public class EnumerableComboBox : Jaltevio.Windows.AutoSizeComboBox
  {
    [Browsable(false)]
    public IEnumerable Enumerable
    {
      get { return m_enumerable; }
      set {
        // Reassigning the same collection keeps the list; otherwise the old one is unsubscribed
        // and the new one subscribed before the rebuild.
        if (m_enumerable == value) return;
        HandleEvents(m_enumerable, false);
        m_enumerable = value;
        HandleEvents(m_enumerable, true);

        // The selection is cleared before rebuilding, so SelectedValue cannot report an element of
        // the old collection.
        SelectedValue = null;
        Items.Clear();
        m_values.Clear();
        if (m_enumerable != null) {
          foreach (object element in m_enumerable) {
            Item item = new Item(this, element);
            if (String.IsNullOrEmpty(item.ToString())) continue;
            Items.Add(item);
            // m_values gets exactly the elements that got an entry, in the same order, so its
            // indexes match Items.
            m_values.Add(element);
          }
        }

        if (m_autoSelectFirstItem && Items.Count > 0) {
          SelectedItem = Items[0];
        }
      }
    }

    public bool AutoPopulate
    {
      get { return m_autoPopulate; }
      set { m_autoPopulate = value; }
    }

    private IEnumerable m_enumerable;
    private bool        m_autoPopulate;

    public object SelectedValue
    {
      get { return SelectedItem == null ? null : ((Item)SelectedItem).Value; }
      set {
        if (value == SelectedValue) return;
        // Null clears the selection; a value that is not listed throws unless AutoPopulate lets
        // FindItem append it.
        SelectedItem = value == null ? null : FindItem(value, true);
      }
    }

    public IList Values
    {
      get { return m_values; }
    }

    private IList m_values = new List<object>();

    public bool AutoSelectFirstItem
    {
      get { return m_autoSelectFirstItem; }
      set { m_autoSelectFirstItem = value; }
    }

    private bool m_autoSelectFirstItem = true;

    public delegate string GetItemStringDelegate(object item);

    /// <summary>
    /// Item.ToString reads this on every call rather than capturing it when the entry is made.
    /// </summary>
    public GetItemStringDelegate GetItemString;

    public EnumerableComboBox()
    {
      DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
    }

    internal class Item
    {
      EnumerableComboBox m_owner;
      object             m_value;

      public object Value
      {
        get { return m_value; }
      }

      public Item(EnumerableComboBox owner, object value)
      {
        m_owner = owner;
        m_value = value;
      }

      public override string ToString()
      {
        if (m_owner.GetItemString != null) {
          return m_owner.GetItemString(m_value);
        }

        // The fallback order is GetItemString, then a name from ExtendedPropertiesHelper.Name,
        // then the element's own ToString.
        LIString lis = ExtendedPropertiesHelper.Name[m_value];
        if (lis != null) return lis.LocalizedString;

        string str = m_value.ToString();
        // A ToString that returns the full type name, as object's default does, yields null, so
        // the element is hidden.
        if (str != m_value.GetType().FullName) return str;

        return null;       
      }
    }

    internal void OnEnumerableChanged(object sender, ICollectionEventArgs e)
    {
      object _oldValue = SelectedValue;
      UpdateComboBox();
      // The old selection is looked up without throwing; with AutoPopulate a vanished value is
      // added back as an entry.
      SelectedItem = _oldValue == null ? null : FindItem(_oldValue, false);

      if (m_autoSelectFirstItem && SelectedValue == null && Items.Count > 0) {
        SelectedItem = Items[0];
      }

      // When an earlier selection could not be restored, SelectedIndexChanged is raised here so
      // listeners see that the selection was lost.
      if (_oldValue != null && SelectedIndex == -1) {
        OnSelectedIndexChanged(EventArgs.Empty);
      }
    }

    private void HandleEvents(IEnumerable enumerable, bool handle)
    {
      // Collections without ICollectionEvents are shown as they were when Enumerable was set.
      ICollectionEvents events = enumerable as ICollectionEvents;
      if (events == null) return;

      if (handle) {
        events.ItemAdded   += OnEnumerableChanged;
        events.ItemRemoved += OnEnumerableChanged;
        events.ItemChanged += OnEnumerableChanged;
        events.Cleared     += OnEnumerableChanged;
      }
      else {
        events.ItemAdded   -= OnEnumerableChanged;
        events.ItemRemoved -= OnEnumerableChanged;
        events.ItemChanged -= OnEnumerableChanged;
        events.Cleared     -= OnEnumerableChanged;
      }
    }

    private void UpdateComboBox()
    {
      // Needs m_enumerable to be non-null; it is reached only through events of the subscribed
      // collection.
      Items.Clear();
      m_values.Clear();

      foreach (object element in m_enumerable) {
        Item item = new Item(this, element);
        if (String.IsNullOrEmpty(item.ToString())) continue;
        Items.Add(item);
        m_values.Add(element);
      }
    }

    Item FindItem(object value, bool throwIfNotFound)
    {
      foreach (Item item in Items) {
        if (item.Value.Equals(value)) return item;
      }

      // AutoPopulate appends a missing value only if it has non-empty text, adding it to both
      // lists so m_values stays aligned with Items.
      if (m_autoPopulate) {
        Item item = new Item(this, value);
        if (!String.IsNullOrEmpty(item.ToString())) {
          Items.Add(item);
          m_values.Add(value);
          return item;
        }       
      }      

      if (throwIfNotFound) {
        throw new Exception(String.Format(Library.LocalizedString("Invalid enum value {0}"), value));
      }

      return null;
    }
  }
}
