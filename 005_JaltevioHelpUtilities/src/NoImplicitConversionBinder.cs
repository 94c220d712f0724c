using System;
using System.Globalization;
using System.Reflection;

namespace Jaltevio.HelpUtilities
{
    /// <summary>
    /// Finds a member whose parameter types are exactly the given ones, with the name prefix of
    /// one assembly (search) swapped for the other's (replace); no implicit conversion is taken.
    /// </summary>
    public class NoImplicitConversionBinder : Binder
    {
        private string m_search;
        private string m_replace;

        public NoImplicitConversionBinder(string search, string replace)
        {
            m_search = search;
            m_replace = replace;
        }

        /// <summary>
        /// Returns the first method in match order whose parameters match one to one by full type
        /// name; null when none does, so a lookup through it finds nothing.
        /// </summary>
        public override MethodBase SelectMethod(BindingFlags bindingAttr, MethodBase[] match, Type[] types, ParameterModifier[] modifiers)
        {
            foreach (MethodBase method in match)
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Length != types.Length)
                {
                    continue;
                }
                bool same = true;
                for (int i = 0; i < types.Length && same; i++)
                {
                    // Every occurrence of the search text is replaced, not only a leading one:
                    // with search "A" and replace "B", "A.Geometry.Point" matches a parameter of
                    // "B.Geometry.Point".
                    same = parameters[i].ParameterType.FullName == types[i].FullName.Replace(m_search, m_replace);
                }
                if (same)
                {
                    return method;
                }
            }
            return null;
        }

        /// <summary>
        /// Only method selection is supported; binding by value, conversion and property selection
        /// throw.
        /// </summary>
        public override FieldInfo BindToField(BindingFlags bindingAttr, FieldInfo[] match, object value, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override MethodBase BindToMethod(BindingFlags bindingAttr, MethodBase[] match, ref object[] args, ParameterModifier[] modifiers, CultureInfo culture, string[] names, out object state)
        {
            throw new NotSupportedException();
        }

        public override object ChangeType(object value, Type type, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override void ReorderArgumentArray(ref object[] args, object state)
        {
            throw new NotSupportedException();
        }

        public override PropertyInfo SelectProperty(BindingFlags bindingAttr, PropertyInfo[] match, Type returnType, Type[] indexes, ParameterModifier[] modifiers)
        {
            throw new NotSupportedException();
        }
    }
}
