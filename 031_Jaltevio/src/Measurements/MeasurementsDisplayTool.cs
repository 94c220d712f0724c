/*
 * Shows measurement values as movable text labels beside shapes edited by an
 * InteractiveMeasurementsTool. The labels live in a separate object set, kept as a persistent
 * extended property of the tool's attribute, whose rows share keys with the shapes and hold a
 * label shape, an offset, an auto-place flag and a visibility flag. Shape and measurement changes
 * rebuild a label's text and position through UpdateDisplay, drawing-tool moves carry labels along
 * with their shapes, and dragging a label records its offset. Removing or clearing shapes deletes
 * the matching label rows. Setting InteractiveMeasurementsTool wires all of this and must come
 * before any other use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.Measurements
{
  public class MeasurementsDisplayTool
  {
    #region Private members

    private InteractiveMeasurementsTool m_interactiveMeasurementsTool;
    private IAttribute m_attribute;

    private string m_separator = ", ";
    /// <summary>
    /// Added to the bounding-box centre in GetAutoPlacePosition, so it shifts every label placed
    /// after a change but moves no label until it is positioned again.
    /// </summary>
    private Jaltevio.Drawing.SizeD m_labelsPositionOffset = new Drawing.SizeD(0, 0);

    /// <summary>
    /// Read only when a new label set is created, so assigning DefaultLabelsFont later leaves label
    /// sets that already exist with their stored font.
    /// </summary>
    private static Font m_defaultLabelsFont = new Font("Microsoft Sans Serif", 18);

    private IObjectSet m_labelsOS;
    private IAttribute m_labelsAttribute;
    private IAttribute m_relativePositionAttribute;
    private IAttribute m_autoPlaceAttribute;
    private IAttribute m_visibleAttribute;

    /// <summary>
    /// True while this class positions labels itself, so OnTextMoved does not mistake those moves
    /// for user drags.
    /// </summary>
    private bool m_ignoreTextMove = false;

    /// <summary>
    /// Shared by every hidden label that has no StandardProperties of its own; built once in the
    /// static constructor with Visible set to false.
    /// </summary>
    private static Jaltevio.Drawing.GraphicPropertiesCollection m_invisibleGPC;

    /// <summary>
    /// Angle measurements are read as radians and converted from this unit for display.
    /// </summary>
    private static IUnit m_radianUnit = Globals.Units["rad"];
    #endregion

    #region Properties

    public static Font DefaultLabelsFont
    {
      set {m_defaultLabelsFont = value;}
      get {return m_defaultLabelsFont;}
    }

    public InteractiveMeasurementsTool InteractiveMeasurementsTool
    {
      // Detaches every handler from the old tool and its drawing tool before switching, so a
      // replaced tool no longer drives these labels; clearing Attribute also drops the label-set
      // bindings.
      set
      {
        if(m_interactiveMeasurementsTool != null)
        {
          m_interactiveMeasurementsTool.PropertyChanged -= OnInteractiveMeasurementsToolPropertyChanged;
          m_interactiveMeasurementsTool.MeasurementsChanged -= OnInteractiveMeasurementsToolMeasurementsChanged;
          if(m_interactiveMeasurementsTool.DrawingTool != null) m_interactiveMeasurementsTool.DrawingTool.Moving -= OnDrawingToolMoving;
          Attribute = null;
        }

        m_interactiveMeasurementsTool = value;

        if(m_interactiveMeasurementsTool != null)
        {
          m_interactiveMeasurementsTool.PropertyChanged += OnInteractiveMeasurementsToolPropertyChanged;
          m_interactiveMeasurementsTool.MeasurementsChanged += OnInteractiveMeasurementsToolMeasurementsChanged;
          if(m_interactiveMeasurementsTool.DrawingTool != null) m_interactiveMeasurementsTool.DrawingTool.Moving += OnDrawingToolMoving;
          Attribute = m_interactiveMeasurementsTool.Attribute;
        }
      }
      get {return m_interactiveMeasurementsTool;}
    }

    public string Separator
    {
      set {m_separator = value;}
      get {return m_separator;}
    }

    public IAttribute LabelsAttribute {get {return m_labelsAttribute;}}
    public IAttribute VisibleAttribute {get {return m_visibleAttribute;}}

    public Jaltevio.Drawing.SizeD LabelsPositionOffset
    {
      set {m_labelsPositionOffset = value;}
      get {return m_labelsPositionOffset;}
    }
    #endregion

    #region MeasurementSettingsCollection(ShapeTypeEnum shapeType)

    /// <summary>
    /// Rotated rectangles and ellipses share the settings of their unrotated types. Returns null
    /// when no settings exist for the type, and needs InteractiveMeasurementsTool to be set.
    /// </summary>
    public MeasurementSettingsCollection MeasurementSettingsCollection(ShapeTypeEnum shapeType)
    {
      if(shapeType == ShapeTypeEnum.stRotatedRectangle) shapeType = ShapeTypeEnum.stRectangle;
      if(shapeType == ShapeTypeEnum.stRotatedEllipse) shapeType = ShapeTypeEnum.stEllipse;

      MeasurementSettingsCollection mscTmp = null;
      m_interactiveMeasurementsTool.MeasurementSettingsDictionary.TryGetValue(shapeType, out mscTmp);
      return mscTmp;
    }
    #endregion

    #region Private methods
    private static LIString m_labelsPropertyName = new LIString("Property.MeasurementsDisplayTool.Labels");
    private static LIString m_showInTitleBarPropertyName = new LIString("Property.Object.ShowInTitleBar");

    static MeasurementsDisplayTool()
    {
      m_invisibleGPC = new Drawing.GraphicPropertiesCollection();
      Drawing.StandardProperties sp = new Drawing.StandardProperties();
      sp.Visible = false;
      m_invisibleGPC.Add(sp);
    }

    #region Event handling
    private void OnInteractiveMeasurementsToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      // A null Shape is skipped here because UpdateDisplay reads the shape's type and key without
      // checking.
      if(e.PropertyName == "Shape")
      {
        if(m_interactiveMeasurementsTool.Shape != null)
        {
          UpdateDisplay();
        }
      }
      else if(e.PropertyName == "Attribute")
      {
        Attribute = m_interactiveMeasurementsTool.Attribute;
      }
      else if(e.PropertyName == "DrawingTool")
      {
        // The previous drawing tool comes from the event args because the tool property already
        // holds the new one.
        if(e.PreviousValue != null) (e.PreviousValue as Jaltevio.Drawing.DrawingTool).Moving -= OnDrawingToolMoving;
        if(m_interactiveMeasurementsTool.DrawingTool != null) m_interactiveMeasurementsTool.DrawingTool.Moving += OnDrawingToolMoving;
      }
    }

    private void OnInteractiveMeasurementsToolMeasurementsChanged(object sender, EventArgs e)
    {
      UpdateDisplay();
    }

    private void OnObjectSetPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      if(e.PropertyName == "DisableEvents")
      {
        // Resynchronizes the label keys with the shape keys once DisableEvents goes back to false.
        if(!((IDisableEvents)sender).DisableEvents)
        {
          SynchronizeKeys();
        }
      }
    }

    private void OnObjectsItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      if(m_labelsOS.Objects.ContainsKey((Key)e.Key))
      {
        m_labelsOS.Objects.Remove((Key)e.Key);
      }
    }

    private void OnObjectsCleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
      m_labelsOS.Objects.Clear();
    }

    private void OnTextMoved(object sender, Geometry.IMoveEventArgs e)
    {
      // Moves made by UpdateDisplay or OnDrawingToolMoving run with this flag set and are ignored
      // here.
      if(m_ignoreTextMove) return;

      Geometry.TwoD.IText text = sender as Geometry.TwoD.IText;
      Key key = ((IAttributeValue)text).Key;

      if(!m_labelsOS.Objects.ContainsKey(key))
      {
        return;
      }

      // change from auto place to absolute
      m_autoPlaceAttribute[key] = 0;

      // set relative position
      Geometry.TwoD.IShape shape = m_interactiveMeasurementsTool.Attribute[key] as Geometry.TwoD.IShape;
      PointF posAPP = GetAutoPlacePosition(shape);
      m_relativePositionAttribute[key] = new float[]{(float)(text.X - posAPP.X), (float)(text.Y - posAPP.Y)};
    }

    private void OnVisibleAttributePropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      if(e.PropertyName == "Value")
      {
        Key key = (Key)e.Key;
        Geometry.TwoD.IText text = m_labelsAttribute[key] as Geometry.TwoD.IText;

        if(text != null)
        {
          // Falls back to the shared invisible properties when the text has no StandardProperties;
          // a null collection makes it visible again.
          bool visible = GetVisible(key) != 0;

          if(((Drawing.IDrawable)text).StandardProperties != null)
          {
            ((Drawing.IDrawable)text).StandardProperties.Visible = visible;
          }
          else
          {
            ((Drawing.IDrawable)text).GraphicPropertiesCollection = (visible ? null : m_invisibleGPC);
          }
        }
      }
    }
    #endregion

    #region Attribute
    private IAttribute Attribute
    {
      set
      {
        // Assigning the same attribute again returns early, so handlers are never attached twice.
        if(m_attribute == value) return;

        if(m_attribute != null)
        {
          HandleEvents(m_attribute.ObjectSet.Objects, false);
          ((IPropertyChangeEvents)m_visibleAttribute).PropertyChanged -= OnVisibleAttributePropertyChanged;

          m_labelsOS = null;
          m_labelsAttribute = m_autoPlaceAttribute = m_relativePositionAttribute = m_visibleAttribute = null;
        }

        m_attribute = value;
        if(m_attribute != null)
        {
          // The label set is looked up under a fixed extended-property name, so it persists with
          // the attribute and is found again on a later bind.
          m_labelsOS = m_attribute.ExtendedProperties[m_labelsPropertyName].Value as IObjectSet;
          if(m_labelsOS == null)
          {
            // not found -> create
            m_labelsOS = new ObjectSet();
            // The four label attributes are addressed by these names, and the found-set branch
            // below relies on the same names.
            m_labelsAttribute = m_labelsOS.Attributes.Add(typeof(Geometry.TwoD.IShape), "Label");
            m_relativePositionAttribute = m_labelsOS.Attributes.Add(typeof(float[]), "RelativePosition");
            m_autoPlaceAttribute = m_labelsOS.Attributes.Add(typeof(int),  "AutoPlace");
            m_visibleAttribute = m_labelsOS.Attributes.Add(typeof(int),  "Visible");

            ((Drawing.IDrawable)m_labelsAttribute).GraphicPropertiesCollection.Find<Drawing.ITextProperties>().Font = m_defaultLabelsFont;
            m_attribute.ExtendedProperties[m_labelsPropertyName].SetValue(m_labelsOS, ExtendedPropertyFeaturesEnum.epfPersistent);
          }
          else
          {
            // found -> setup
            m_labelsAttribute = AddAttribute(m_labelsOS, typeof(Geometry.TwoD.IShape), "Label");
            m_relativePositionAttribute = AddAttribute(m_labelsOS, typeof(float[]), "RelativePosition");
            m_autoPlaceAttribute = AddAttribute(m_labelsOS, typeof(int),  "AutoPlace");
            m_visibleAttribute = AddAttribute(m_labelsOS, typeof(int),  "Visible");

            SynchronizeKeys();

            foreach(Key key in m_labelsAttribute.ObjectSet.Keys)
            {
              Geometry.TwoD.IText text = m_labelsAttribute[key] as Geometry.TwoD.IText;
              if(text != null)
              {
                ((Geometry.IShapeND)text).Moved += OnTextMoved;
              }
            }
          }

          // Stops the label column from showing in the title bar.
          m_labelsAttribute.ExtendedProperties[m_showInTitleBarPropertyName].SetValue(false);

          HandleEvents(m_attribute.ObjectSet.Objects, true);
          ((IPropertyChangeEvents)m_visibleAttribute).PropertyChanged += OnVisibleAttributePropertyChanged;
        }
      }
    }

    /// <summary>
    /// The handle flag picks between subscribing and unsubscribing the same three handlers, so
    /// attach and detach stay symmetric.
    /// </summary>
    private void HandleEvents(IObjectDictionary objects, bool handle)
    {
      if(handle)
      {
        ((IPropertyChangeEvents)objects.ObjectSet).PropertyChanged += OnObjectSetPropertyChanged;
        ((Jaltevio.System.Collections.ICollectionEvents)objects).ItemRemoved += OnObjectsItemRemoved;
        ((Jaltevio.System.Collections.ICollectionEvents)objects).Cleared += OnObjectsCleared;
      }
      else
      {
        ((IPropertyChangeEvents)objects.ObjectSet).PropertyChanged -= OnObjectSetPropertyChanged;
        ((Jaltevio.System.Collections.ICollectionEvents)objects).ItemRemoved -= OnObjectsItemRemoved;
        ((Jaltevio.System.Collections.ICollectionEvents)objects).Cleared -= OnObjectsCleared;
      }
    }
    #endregion

    #region SynchronizeKeys
    /// <summary>
    /// Deletes label rows whose key no longer exists among the shapes, by merging the two key
    /// arrays, which the scan takes to be in ascending order. Example: labels [1,3,5] and shapes
    /// [1,4] delete 3 (below shape 4) and 5 (past the last shape).
    /// </summary>
    private void SynchronizeKeys()
    {
      Key[]   labelKeys = m_labelsOS.Keys;
      Key[] shapeKeys = m_attribute.ObjectSet.Keys;

      List<Key> keysToDelete = new List<Key>();

      int iLabel = 0;
      int iShape = 0;

      for(; iLabel < labelKeys.Length; iLabel++)
      {
        long ll = labelKeys[iLabel].Value;

        for(; iShape < shapeKeys.Length; iShape++)
        {
          if(shapeKeys[iShape].Value >= ll)
          {
            break;
          }
        }
        // No shape key is at or above the current label key, so this label and all later ones are
        // orphans.
        if(iShape >= shapeKeys.Length)
        {
          for(int ii = iLabel; ii < labelKeys.Length; ii++)
          {
            keysToDelete.Add(labelKeys[ii]);
          }
          break;
        }

        long ls = shapeKeys[iShape].Value;
        for(; iLabel < labelKeys.Length; iLabel++)
        {
          if(labelKeys[iLabel].Value >= ls) break;
          keysToDelete.Add(labelKeys[iLabel]);
        }
        // The label that stopped the inner loop is above the current shape key; stepping back lets
        // the outer loop test it again against the next shape.
        if(iLabel < labelKeys.Length && labelKeys[iLabel].Value > ls) iLabel--;
      }

      IObjectDictionary ods = m_labelsOS.Objects;

      // Deletions are applied only after the scan has finished with both key arrays.
      foreach(Key kk in keysToDelete)
      {
        ods.Remove(kk);
      }
    }
    #endregion

    #region UpdateDisplay
    /// <summary>
    /// Rebuilds the label for the tool's current Shape, which must not be null. Unsupported shape
    /// types and a key value of -1 return before anything changes.
    /// </summary>
    private void UpdateDisplay()
    {
      IAttribute obsAttribute = m_interactiveMeasurementsTool.CurrentObjectsAttribute;
      IObjectSet os = obsAttribute.ObjectSet;
      Geometry.TwoD.IShape shape = m_interactiveMeasurementsTool.Shape;

      if(!InteractiveMeasurementsTool.m_shapeTypeDictionary.ContainsKey(shape.GetType())) return;

      Key key = ((IAttributeValue)shape).Key;
      if(key.Value == -1) return;

      ShapeTypeEnum ste = InteractiveMeasurementsTool.m_shapeTypeDictionary[shape.GetType()].First;

      // A new label row starts auto-placed with a zero offset and visible.
      if(!m_labelsOS.Objects.ContainsKey(key))
      {
        m_labelsOS.Objects.Add(key);
        m_autoPlaceAttribute[key] = 1;
        m_relativePositionAttribute[key] = new float[2];
        m_visibleAttribute[key] = 1;
      }

      string text = "";
      Jaltevio.Drawing.AlignmentEnum alignment = 0;

      MeasurementSettingsCollection mscTmp = this.MeasurementSettingsCollection(ste);
      if (mscTmp == null)
        return;

      // Only selected text-style settings whose measurement has a column in the current objects'
      // set add text. Alignment comes from the last such setting, even if its value is null.
      foreach(MeasurementSettings ms in mscTmp)
      {
        if(!ms.Selected) continue;
        if(ms.DisplayMode == MeasurementDisplayModeEnum.mdmNever)
        {
          continue;
        }

        if(ms.DisplayStyle == MeasurementDisplayStyleEnum.mdsText)
        {
          // text
          if(os.Attributes.ContainsKey(ms.Measurement.Name))
          {
            object ooo = os.Attributes[ms.Measurement.Name][key];
            if(ooo != null)
            {
              if(ms.IsAngle)
              {
                IUnit u = ms.Unit;
                if(u == null) u = Globals.AngleDisplayUnit;
                // The radian value is converted into the setting's unit, or the global angle
                // display unit, and then back to the measurement's own value type before
                // formatting.
                if(u != null)
                {
                  ooo = global::System.Convert.ChangeType(
                      m_radianUnit.Convert(global::System.Convert.ToSingle(ooo), u), 
                      ms.Measurement.ValueType);
                }
              }
              text += m_separator + ms.ToString(ooo);
            }
            alignment = ms.Alignment;
          }
        }
      }

      if(!string.IsNullOrEmpty(text))
      {
        // Each value was added with a leading separator, so the first one is removed. With ", "
        // the text ", x, y" becomes "x, y".
        text = text.Substring(m_separator.Length, text.Length - m_separator.Length);

        Jaltevio.Geometry.TwoD.IText textShape;

        // The text shape is created on first use and subscribed to Moved so that user drags are
        // recorded. When no text is produced, an existing label is left unchanged.
        if(m_labelsAttribute[key] == null)
        {
          textShape = new Geometry.TwoD.Text();
          m_labelsAttribute[key] = textShape;
          ((Geometry.IShapeND)textShape).Moved += OnTextMoved;
        }
        else
        {
          textShape = m_labelsAttribute[key] as Geometry.TwoD.IText;
        }

        textShape.String = text;
        textShape.Alignment = alignment;

        PointF posAPP = GetAutoPlacePosition(shape);

        using (new Jaltevio.System.PropertyRestore(this, "m_ignoreTextMove", true))
        {
          // Auto-placed labels sit on the centre point; otherwise the stored offset from
          // OnTextMoved is added.
          if (GetAutoPlace(key) == 1)
          {
            textShape.X = posAPP.X;
            textShape.Y = posAPP.Y;
          }
          else
          {
            float[] relPos = GetRelativePosition(key);
            textShape.X = posAPP.X + relPos[0];
            textShape.Y = posAPP.Y + relPos[1];
          }
        }

        bool visible = GetVisible(key) != 0;

        if(((Drawing.IDrawable)textShape).StandardProperties != null)
        {
          ((Drawing.IDrawable)textShape).StandardProperties.Visible = visible;
        }
        else
        {
          ((Drawing.IDrawable)textShape).GraphicPropertiesCollection = (visible ? null : m_invisibleGPC);
        }
      }
    }

    #region OnDrawingToolMoving

    /// <summary>
    /// Keeps labels attached to selected shapes while the drawing tool moves them. Selected labels
    /// are skipped because they move themselves, and only labels that are Text instances are
    /// repositioned.
    /// </summary>
    private void OnDrawingToolMoving(object sender, EventArgs e)
    {
      Drawing.IDrawingTool dt = m_interactiveMeasurementsTool.DrawingTool;

      using(new Jaltevio.System.PropertyRestore(this, "m_ignoreTextMove", true))
      {
        IObjectDictionary od = m_labelsAttribute.ObjectSet.Objects;
        foreach(Geometry.TwoD.IShape ish in dt.Selection)
        {
          if(ish is Geometry.TwoD.IText) continue;

          Key keySh = ((IAttributeValue)ish).Key;

          if(!od.ContainsKey(keySh)) continue;

          Geometry.TwoD.Text tt = m_labelsAttribute[keySh] as Geometry.TwoD.Text;

          if(tt == null)
          {
            continue;
          }

          PointF posAPP = GetAutoPlacePosition(ish);

          if(GetAutoPlace(keySh) == 1)
          {
            tt.X = posAPP.X;
            tt.Y = posAPP.Y;
          }
          else
          {
            float[] relPos = GetRelativePosition(keySh);
            tt.X = posAPP.X + relPos[0];
            tt.Y = posAPP.Y + relPos[1];
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// A missing value counts as 1, so rows without a stored flag are auto-placed.
    /// </summary>
    private int GetAutoPlace(Key key)
    {
      object oo = m_autoPlaceAttribute[key];
      return oo == null ? 1 : (int)oo;
    }

    /// <summary>
    /// A missing value counts as 1, so labels are visible by default.
    /// </summary>
    private int GetVisible(Key key)
    {
      object oo = m_visibleAttribute[key];
      return oo == null ? 1 : (int)oo;
    }

    /// <summary>
    /// A missing value or a value that is not a float[] yields a zero offset.
    /// </summary>
    private float[] GetRelativePosition(Key key)
    {
      object oo = m_relativePositionAttribute[key] as float[];
      return oo == null ? new float[2] : (float[])oo;
    }

    /// <summary>
    /// Centre of the bounding box plus LabelsPositionOffset; e.g. Left 10, Right 30, Top 0, Bottom
    /// 40 and offset (5, -2) give (25, 18).
    /// </summary>
    private PointF GetAutoPlacePosition(Geometry.TwoD.IShape shape)
    {
      return new PointF(
        (float)(((shape.BoundingBox.Left + shape.BoundingBox.Right) / 2.0) + m_labelsPositionOffset.Width),
        (float)(((shape.BoundingBox.Top + shape.BoundingBox.Bottom) / 2.0) + m_labelsPositionOffset.Height));
    }
    #endregion

    #region AddAttribute
    /// <summary>
    /// Returns the existing attribute by name without checking its type, and adds one only when the
    /// name is absent.
    /// </summary>
    private IAttribute AddAttribute(IObjectSet os, Type type, string name)
    {
      return os.Attributes.Contains(name) ? os.Attributes[name] : os.Attributes.Add(type, name);
    }
    #endregion
    #endregion
  }
}
