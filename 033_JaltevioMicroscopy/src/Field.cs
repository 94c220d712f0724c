/*
 * Represents one capture location: a position, the region it belongs to, a flag for whether it has
 * been captured, its images, and an optional row, column and index. Row, Column and Index are
 * read-only to IField users and settable only through IFieldInternal. Changes to Position,
 * Captured, Row, Column and Index go through PropertyChangeEventsHelper.Assign, so listeners get
 * changing and changed notifications held in weak multicast delegates. Region is set only by the
 * constructor.
 */
using Jaltevio.Images;
using Jaltevio.System;
using System;

namespace Jaltevio.Microscopy
{
  public class Field : IField, IFieldInternal, IPropertyChangeEvents, IExtendedPropertiesContainer
  {
    private ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();
    /// <summary>
    /// Starts as an empty collection and is never reassigned, so callers add images to it rather
    /// than replace it.
    /// </summary>
    private IImageCollection m_images = new ImageCollection();

    private IPosition m_position;
    private IRegion m_region;
    private Boolean m_captured;
    private Nullable<int> m_row;
    private Nullable<int> m_column;
    private Nullable<int> m_index;
    private WeakMulticastDelegate m_propertyChanging;
    private WeakMulticastDelegate m_propertyChanged;

    #region IPropertyChangeEvents Members

    /// <summary>
    /// The weak delegate list is created on the first subscription; removing a handler before any
    /// was added does nothing.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        if (m_propertyChanging == null)
          m_propertyChanging = new WeakMulticastDelegate();
        m_propertyChanging.Add(value);
      }
      remove
      {
        if (m_propertyChanging != null)
          m_propertyChanging.Remove(value);
      }
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        if (m_propertyChanged == null)
          m_propertyChanged = new WeakMulticastDelegate();
        m_propertyChanged.Add(value);
      }
      remove
      {
        if (m_propertyChanged != null)
          m_propertyChanged.Remove(value);
      }
    }

    #endregion

    #region IExtendedPropertiesContainer Members

    public IExtendedPropertyDictionary ExtendedProperties
    {
      get { return m_extendedProperties; }
    }

    public Boolean ExtendedPropertyExists(LIString name)
    {
      return m_extendedProperties.ContainsKey(name);
    }

    #endregion
    #region IField_IDataContainer_Member

    public IImageCollection Images
    {
      get { return m_images; }
    }

    #endregion

    #region IField Members

    public IPosition Position
    {
      get
      {
        return m_position;
      }
      set
      {
        // The backing field is passed by its name as a string, so renaming m_position means
        // changing this literal too; the same holds for the other setters.
        PropertyChangeEventsHelper.Assign<IPosition>(this, "Position", "m_position", value, m_propertyChanging, m_propertyChanged);
      }
    }

    public IRegion Region
    {
      get
      {
        return m_region;
      }
    }

    public Boolean Captured
    {
      get
      {
        return m_captured;
      }
      set
      {
        PropertyChangeEventsHelper.Assign<Boolean>(this, "Captured", "m_captured", value, m_propertyChanging, m_propertyChanged);
      }
    }

    public Nullable<Int32> Row
    {
      get
      {
        return m_row;
      }
    }

    /// <summary>
    /// Explicit implementation: only code holding the object as IFieldInternal can change Row.
    /// </summary>
    Nullable<Int32> IFieldInternal.Row
    {
      set
      {
        PropertyChangeEventsHelper.Assign<Nullable<Int32>>(this, "Row", "m_row", value, m_propertyChanging, m_propertyChanged);
      }
    }

    public Nullable<Int32> Column
    {
      get
      {
        return m_column;
      }
    }

    Nullable<Int32> IFieldInternal.Column
    {
      set
      {
        PropertyChangeEventsHelper.Assign<Nullable<Int32>>(this, "Column", "m_column", value, m_propertyChanging, m_propertyChanged);
      }
    }

    public Nullable<Int32> Index
    {
      get
      {
        return m_index;
      }
    }

    Nullable<Int32> IFieldInternal.Index
    {
      set
      {
        PropertyChangeEventsHelper.Assign<Nullable<Int32>>(this, "Index", "m_index", value, m_propertyChanging, m_propertyChanged);
      }
    }

    #endregion

    public Field(IPosition position, IRegion region)
    {
      m_position = position;
      m_region = region;
    }

    public override string ToString()
    {
      // Formats as Field(<position>); a field built with a null position throws here.
      return String.Format("Field({0})", m_position.ToString());
    }
  }
}
