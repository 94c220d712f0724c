/*
 * Drives an enum drop-down whose offered values depend on the spatial dimension of another
 * argument. SetMethod finds that argument either from an attribute of the configured type or as
 * the first image, attribute or object-set parameter, and then subscribes to its editor. Each
 * change there rebuilds the list through UpdateCombo. Until the first such change the list is
 * empty and the value is null.
 */
using System;
using System.Windows.Forms;

using Jaltevio.System;
using Jaltevio.System.Functions;
using Functions = Jaltevio.System.Functions;
using Jaltevio.Images;

namespace Jaltevio.Geometry
{
  using IArgumentEditor = Functions.IArgumentEditor;

  public abstract class DimensionDependentEnumArgumentEditorBase : EnumArgumentEditor, IArgumentEditor
  {
    private Type m_enumType;
    private Type m_attributeType;
    protected abstract int AxesProviderArgumentIndex(object attribute);

    public void SetMethod(Functions.FunctionView.Method method, int argIndex)
    {
      object[] attributes = method.MethodInfo.GetCustomAttributes(m_attributeType, false);
      int index = -1;
      if (attributes.Length != 0)
      {
        // Only the first attribute of that type is consulted, and the subclass reads the provider
        // index from it.
        index = AxesProviderArgumentIndex(attributes[0]);
      }
      else
      {
        for (int i = 0; i < method.Parameters.Length; i++)
        {
          Type type = method.Parameters[i].ParameterType;
          if (Jaltevio.System.Helper.IsDerivedFrom(type, typeof(IImage)))
          {
            index = i;
            break;
          }
          if (Jaltevio.System.Helper.IsDerivedFrom(type, typeof(ObjectSets.IAttribute)))
          {
            index = i;
            break;
          }
          if (Jaltevio.System.Helper.IsDerivedFrom(type, typeof(ObjectSets.IObjectSet)))
          {
            index = i;
            break;
          }
        }
      }
      // With no attribute and no matching parameter, nothing is hooked and the list stays empty.
      if (index >= 0)
      {
        method.Editor(index).ValueChanged += OnAxesChanged;
      }
    }
    public DimensionDependentEnumArgumentEditorBase(Type enumType, Type attributeType)
      : base(enumType)
    {
      m_enumType = enumType;
      m_attributeType = attributeType;

      m_comboBox.Items.Clear();
      Value = null;
    }

    private void OnAxesChanged(object sender, EventArgs e)
    {
      UpdateCombo(GetDimension((sender as IArgumentEditor).Value));
    }

    internal static int GetDimension(object value)
    {
      // Returns 0 for values it cannot measure, such as a non-spatial attribute or an object set
      // without a spatial attribute.
      if (value is IImage) return Helper.SpatialDimension((value as IImage).Size);
      else if (value is ObjectSets.ISpatialAttribute) return (value as ObjectSets.ISpatialAttribute).Dimension;
      else if (value is ObjectSets.IObjectSet)
      {
        ObjectSets.IObjectSet objectSet = (value as ObjectSets.IObjectSet);
        foreach (ObjectSets.IAttribute attribute in objectSet.Attributes.Values)
        {
          if (attribute is ObjectSets.ISpatialAttribute) return (attribute as ObjectSets.ISpatialAttribute).Dimension;
        }
      }
      return 0;
    }

    private void UpdateCombo(int dimension)
    {
      object oldValue = Value;
      m_comboBox.Items.Clear();
      Value = null;
      foreach (object value in Enum.GetValues(m_enumType))
      {
        // Bits 8 to 11 of each enum value are compared with the dimension: 0x0203 gives (0x0203 &
        // 0xF00) >> 8 = 2 and is kept only when the dimension is 2.
        if (((Convert.ToInt32(value) & 0xF00) >> 8) != dimension)
        {
          continue;
        }

        Item item = new Item(value);
        if (String.IsNullOrEmpty(item.ToString()))
        {
          continue;
        }
        m_comboBox.Items.Add(item);
      }
      // The previous choice survives only if it is still in the rebuilt list; otherwise the value
      // becomes null.
      Value = FindItem(oldValue, m_comboBox, false) != null ? oldValue : null;
    }
  }
}
