/*
 * Builds the arrow settings object that a property grid edits for a drawable. A plain drawable
 * gets the arrow settings from its own collection, or a fresh default object when it has none. A
 * shape that belongs to a shape set instead gets a placeholder that pairs the shape's settings
 * with the set's settings. The placeholder reads values through to the set's settings and writes
 * only to the shape's settings. The view also listens to the set's settings so the grid redraws
 * when they change.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Jaltevio.Drawing;
using Jaltevio.System;
using Jaltevio.Images;
using Jaltevio.Geometry;
using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;

namespace Jaltevio.Drawing
{
  #region ArrowPropertiesView

  /// <summary>
  /// Property panel for arrow settings. For a shape inside a shape set it shows a placeholder that
  /// falls back to the set's own arrow settings for each one the shape does not override.
  /// </summary>
  public class ArrowPropertiesView : GraphicPropertiesView<IArrowProperties>
  {
    public ArrowPropertiesView(IDrawable drawable) : base(drawable) { }
    /// <summary>
    /// Called from the base constructor and again whenever the drawable's
    /// GraphicPropertiesCollection changes, so it may rely only on m_drawable. In the shape branch
    /// the local settings may still be null here; the placeholder then creates a default object.
    /// </summary>
    public override IArrowProperties GetProperties()
    {
      IArrowProperties properties = null;
      if (m_drawable.GraphicPropertiesCollection != null)
      {
        properties = m_drawable.GraphicPropertiesCollection.Find<IArrowProperties>();
      }
      if (m_drawable is IShapeND)
      {
        IArrowProperties parentProperties = null;
        if ((m_drawable as IShapeND).ShapeSet != null &&
            ((m_drawable as IShapeND).ShapeSet as IDrawable).GraphicPropertiesCollection != null)
        {
          // Assumes the shape set is an IDrawable; the result may still be null when the layer
          // has no arrow settings.
          parentProperties = ((m_drawable as IShapeND).ShapeSet as IDrawable).GraphicPropertiesCollection.Find<IArrowProperties>();
        }
        // With no parent settings there is nothing to listen to, and the placeholder returns only
        // local values.
        if (parentProperties != null)
        {
          (parentProperties as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnParentPropertiesPropertyChanged);
        }
        return new ArrowPropertiesPlaceHolder(properties, parentProperties);
      }
      else
        return properties == null ? new ArrowProperties() : properties;
    }
    private void OnParentPropertiesPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      // Clearing SelectedObject before assigning the same object again makes the grid rebind and
      // call every getter again. This picks up inherited values that just changed in the set.
      m_propertyGrid.SelectedObject = null;
      m_propertyGrid.SelectedObject = m_graphicProperties;
    }
  }

  #endregion

  #region ArrowPropertiesPlaceHolder

  [TypeConverter(typeof(ExpandableObjectConverter))]
  internal class ArrowPropertiesPlaceHolder : PropertiesPlaceHolder<IArrowProperties>, IArrowProperties
  {
    internal ArrowPropertiesPlaceHolder(IArrowProperties properties, IArrowProperties parentProperties)
    {
      // A missing local object is replaced by defaults so every setter has somewhere to write. The
      // parent may stay null.
      m_properties = properties == null ? new ArrowProperties() : properties;
      m_parentProperties = parentProperties;
    }
    /// <summary>
    /// Exposes the real local object so the view subscribes to it and stores it in the drawable's
    /// collection, rather than the placeholder.
    /// </summary>
    internal override IArrowProperties GetProperties()
    {
      return m_properties;
    }

    #region IArrowProperties Members

    /// <summary>
    /// Each getter reads the parent while the local object has no overridden properties and a
    /// parent exists; otherwise a field the local object leaves unset still comes from the parent.
    /// Setters always write locally.
    /// </summary>
    [Description("Indicates whether tips should scale automatically")]
    public bool? AutoScale
    {
      // Example: with OverriddenProperties at 0 and a parent whose AutoScale is true, true is
      // returned even if the local value is false. Once the local object reports an override and
      // its AutoScale is null, the parent's value is still returned. With no parent, the result is
      // the local value or null.
      get { return m_properties.OverriddenProperties == 0 && m_parentProperties != null ? m_parentProperties.AutoScale : (m_properties.AutoScale ?? (m_parentProperties != null ? m_parentProperties.AutoScale : null)); }
      set { m_properties.AutoScale = value; }
    }
    [Description("The size of the arrow terminal tip")]
    public float? EndSize
    {
      get { return m_properties.OverriddenProperties == 0 && m_parentProperties != null ? m_parentProperties.EndSize : (m_properties.EndSize ?? (m_parentProperties != null ? m_parentProperties.EndSize : null)); }
      set { m_properties.EndSize = value; }
    }
    [Description("The style used to draw the arrow terminal tip")]
    public ArrowStyleEnum? EndStyle
    {
      get { return m_properties.OverriddenProperties == 0 && m_parentProperties != null ? m_parentProperties.EndStyle : (m_properties.EndStyle ?? (m_parentProperties != null ? m_parentProperties.EndStyle : null)); }
      set { m_properties.EndStyle = value; }
    }
    [Description("The proportion between the tip sizes and the arrow length")]
    public float? Proportion
    {
      get { return m_properties.OverriddenProperties == 0 && m_parentProperties != null ? m_parentProperties.Proportion : (m_properties.Proportion ?? (m_parentProperties != null ? m_parentProperties.Proportion : null)); }
      set { m_properties.Proportion = value; }
    }
    [Description("Indicates whether tips should be drawn proportional to the arrow length")]
    public bool? ProportionalSize
    {
      get { return m_properties.OverriddenProperties == 0 && m_parentProperties != null ? m_parentProperties.ProportionalSize : (m_properties.ProportionalSize ?? (m_parentProperties != null ? m_parentProperties.ProportionalSize : null)); }
      set { m_properties.ProportionalSize = value; }
    }
    [Description("The size of the arrow start tip")]
    public float? StartSize
    {
      get { return m_properties.OverriddenProperties == 0 && m_parentProperties != null ? m_parentProperties.StartSize : (m_properties.StartSize ?? (m_parentProperties != null ? m_parentProperties.StartSize : null)); }
      set { m_properties.StartSize = value; }
    }
    [Description("The style used to draw the arrow start tip")]
    public ArrowStyleEnum? StartStyle
    {
      get { return m_properties.OverriddenProperties == 0 && m_parentProperties != null ? m_parentProperties.StartStyle : (m_properties.StartStyle ?? (m_parentProperties != null ? m_parentProperties.StartStyle : null)); }
      set { m_properties.StartStyle = value; }
    }

    #endregion

    #region IGraphicProperties Members

    /// <summary>
    /// Hidden from the grid. It passes straight to the local object, whose count the view checks to
    /// decide whether these settings stay in the drawable's collection.
    /// </summary>
    [Browsable(false)]
    public uint OverriddenProperties
    {
      get { return m_properties.OverriddenProperties; }
      set { m_properties.OverriddenProperties = value; }
    }

    #endregion

    /// <summary>
    /// Never null after construction; every setter writes here.
    /// </summary>
    private IArrowProperties m_properties;
    /// <summary>
    /// Null when the shape's set has no arrow settings or no settings collection.
    /// </summary>
    private IArrowProperties m_parentProperties;
  }

  #endregion
}
