/*
 * Base for a property-grid panel that edits one kind of graphic settings, T, of a drawable. The
 * derived GetProperties chooses the object shown, which may be a placeholder wrapping the real
 * settings. The view listens to the real settings and keeps the drawable's collection in step with
 * them. It adds the settings once anything is overridden, and removes them, along with an emptied
 * collection, once nothing is.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using Jaltevio.System;
using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;

namespace Jaltevio.Drawing
{
  #region GraphicPropertiesView<T>

  public abstract class GraphicPropertiesView<T> : UserControl where T : class
  {
    #region Constructor

    protected IDrawable m_drawable;
    protected T m_graphicProperties;
    public abstract T GetProperties();

    protected PropertyGrid m_propertyGrid = new PropertyGrid();
    public GraphicPropertiesView(IDrawable drawable)
    {
      m_propertyGrid.Dock = DockStyle.Fill;
      Controls.Add(m_propertyGrid);

      m_drawable = drawable;
      // m_drawable must be assigned first because the derived GetProperties reads it. This call
      // runs inside the base constructor, before any derived constructor body.
      m_graphicProperties = GetProperties();
      if (m_drawable is IPropertyChangeEvents)
      {
        (m_drawable as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnDrawablePropertyChanged);
      }
      (GetGraphicProperties() as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnGraphicPropertiesPropertyChanged);
      m_propertyGrid.SelectedObject = m_graphicProperties;
    }

    #endregion

    #region OnDrawablePropertyChanged, OnGraphicPropertiesPropertyChanged, GetGraphicProperties

    private void OnDrawablePropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      // The handler is detached from the old real settings before GetProperties replaces them, so
      // the old object stops calling back into this view.
      if (e.PropertyName == "GraphicPropertiesCollection")
      {
        (GetGraphicProperties() as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnGraphicPropertiesPropertyChanged);
        m_graphicProperties = GetProperties();
        (GetGraphicProperties() as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnGraphicPropertiesPropertyChanged);
        m_propertyGrid.SelectedObject = m_graphicProperties;
      }
    }

    private void OnGraphicPropertiesPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      // Example: the user clears the last override, the count drops to 0, and the T entry leaves
      // the collection. If that was its only entry, the collection is set to null.
      if ((m_graphicProperties as IGraphicProperties).OverriddenProperties == 0)
      {
        if (m_drawable.GraphicPropertiesCollection != null && m_drawable.GraphicPropertiesCollection.Find(typeof(T)) != null)
        {
          m_drawable.GraphicPropertiesCollection.Remove(m_drawable.GraphicPropertiesCollection.Find(typeof(T)));
          if (m_drawable.GraphicPropertiesCollection.Count == 0)
            m_drawable.GraphicPropertiesCollection = null;
        }
      }
      else
      {
        // Adding only when no T entry exists keeps at most one entry per type. The unwrapped
        // settings are added, never the placeholder.
        if (m_drawable.GraphicPropertiesCollection == null)
          m_drawable.GraphicPropertiesCollection = new GraphicPropertiesCollection();
        if (m_drawable.GraphicPropertiesCollection.Find(typeof(T)) == null)
          m_drawable.GraphicPropertiesCollection.Add(GetGraphicProperties() as IGraphicProperties);
      }
    }
    private T GetGraphicProperties()
    {
      // Unwraps a placeholder to its real settings; any other object is returned as is.
      return m_graphicProperties is PropertiesPlaceHolder<T> ? (m_graphicProperties as PropertiesPlaceHolder<T>).GetProperties() : m_graphicProperties;
    }
    #endregion
 }
  #endregion

  #region PropertiesPlaceHolder<T>

  internal abstract class PropertiesPlaceHolder<T> where T : class
  {
    internal abstract T GetProperties();
  }
  #endregion
}
