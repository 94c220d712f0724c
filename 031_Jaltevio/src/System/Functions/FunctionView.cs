/*
 * Discovers the public static methods of types marked with GroupAttribute, both when the type is
 * first used and whenever another assembly loads. It groups them by "Group.MethodName" into
 * Overloads collections kept in static dictionaries and lets the user pick a function, pick one of
 * its overloads and fill one argument editor per parameter. Method wraps one MethodInfo and reads
 * its per-argument attributes once, and Overloads tracks which overload of a group is current.
 * Selecting a method rebuilds the argument table, and every editor change revalidates the
 * arguments and rules to enable or disable invoking. Invoke runs the method through reflection,
 * copies out arguments back into the editors and records the method as recently used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static Jaltevio.Library;

namespace Jaltevio.System.Functions
{
   using Jaltevio.System.Collections;
   using Jaltevio.System.Collections.Generic;

   /// <summary>
   /// A user control to be used in an application like Executor where
   /// it is possible to execute functions.
   /// </summary>
   public partial class FunctionView : UserControl, IPropertyChangeEvents
   {
      #region class Method

      /// <summary>
      /// An object that holds information about one method
      /// that can be used within the scripting environment.
      ///</summary>
      public class Method : IPropertyChangeEvents, global::System.ICloneable
      {
         #region Public members

         /// <summary>
         /// Handlers are kept in a WeakMulticastDelegate created on the first subscription;
         /// removing a handler before any was added does nothing.
         /// </summary>
         [Description(""), Category(""), global::System.ComponentModel.DefaultValue(true)]
         public event PropertyChangingEventHandler PropertyChanging
         {
            add
            {
               if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
               m_propertyChanging.Add(value);
            }
            remove
            {
               if (m_propertyChanging != null) m_propertyChanging.Remove(value);
            }
         }

         [Description(""), Category(""), global::System.ComponentModel.DefaultValue(true)]
         public event PropertyChangedEventHandler PropertyChanged
         {
            add
            {
               if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
               m_propertyChanged.Add(value);
            }
            remove
            {
               if (m_propertyChanged != null) m_propertyChanged.Remove(value);
            }
         }

         /// <summary>
         /// Creates a copy of this method.
         ///</summary>
         public object Clone()
         {
            // The constructor re-reads every attribute of the MethodInfo, so the copy starts with
            // fresh editors, errors and selection state and shares only the MethodInfo, group name
            // and Overloads collection with the original.
            Method ret = new Method(m_methodInfo, m_groupName, m_overloads);
            if (m_interactors != null)
            {
               // Each interactor is asked to clone itself for the copy; the copy holds whatever
               // interactors those calls give it.
               foreach (IMethodInteractor interactor in m_interactors)
               {
                  interactor.Clone(ret);
               }
            }
            return ret;
         }

         [Browsable(false)]
         public MethodInfo MethodInfo
         {
            get { return m_methodInfo; }
         }

         [Browsable(false)]
         public ParameterInfo[] Parameters
         {
            get { return m_parameters; }
         }

         [Browsable(false)]
         public string[] ParameterNames
         {
            get { return m_parameterNames; }
         }

         public string GroupName
         {
            get { return m_groupName; }
         }

         public string Description
         {
            get { return m_description; }
         }

         public string Signature
         {
            get
            {
               // Built once and cached, since the parameter list of a MethodInfo does not change.
               if (m_signature == null)
               {
                  string arguments = "";
                  foreach (ParameterInfo param in m_parameters)
                  {
                     arguments += param.Name + ", ";
                  }

                  // Trims the trailing ", " only when parameters exist. For Add(int a, int b) the
                  // loop yields "a, b, " and the result is "Add(a, b)"; with no parameters the
                  // text stays empty and the result is "Add()".
                  m_signature = string.Format("{0}({1})", m_methodInfo.Name, arguments.Substring(0, arguments.Length - (m_parameters.Length != 0 ? 2 : 0)));
               }
               return m_signature;
            }
         }

         public Overloads Overloads
         {
            get { return m_overloads; }
         }

         [Browsable(false)]
         public bool Selected
         {
            get { return m_selected; }
            // The helper is given the backing field name and both weak delegates, so listeners are
            // told about the assignment.
            set { PropertyChangeEventsHelper.Assign(this, "Selected", "m_selected", value, m_propertyChanging, m_propertyChanged); }
         }

         public ICollection<IMethodInteractor> Interactors
         {
            get
            {
               if (m_interactors == null) m_interactors = new StrongCollection<IMethodInteractor>();
               return m_interactors;
            }
         }

         [Browsable(false)]
         public string Key
         {
            // Combines the declaring type's full name with MethodInfo.ToString(), which includes
            // the return and parameter types, e.g. "Ns.Calc.Double Add(Double, Double)". Invoke
            // compares this key, so two Method objects wrapping the same MethodInfo count as one
            // recent entry.
            get { return string.Format("{0}.{1}", m_methodInfo.DeclaringType.FullName, m_methodInfo); }
         }
		
         /// <summary>
         /// Resolves the default for one argument, in this order: a DefaultValueAttribute on the
         /// method, then a default declared on the parameter itself, otherwise null.
         /// </summary>
         public object DefaultValue(int index)
         {
            DefaultValueAttribute att = null;
            if (m_defaultValueAttributes != null) att = m_defaultValueAttributes[CheckIndex(index, true)];
            if (att == null)
            {
               // Missing.Value marks an optional parameter with no recorded default, which gives
               // null like a plain parameter.
               if (m_parameters[index].IsOptional && m_parameters[index].RawDefaultValue != Missing.Value)
               {	// Optional parameter with default value.
                  return m_parameters[index].RawDefaultValue;
               }
               else return null;
            }
            else if (att.Value != null)
            {
               object value = att.Value;
               Type t = m_parameters[index].ParameterType;
               if (t.IsEnum)
               {
                  // Enum.ToObject takes the underlying numeric value, so an attribute value of 2
                  // becomes the enum member whose value is 2.
                  return Enum.ToObject(t, value);
               }
               else
               {
                  // Compares type names: a scalar value given for an array parameter, e.g. Int32 5
                  // for an Int32[] parameter, is wrapped into the one-element array {5}.
                  if (t.FullName == value.GetType().FullName + "[]")
                  {
                     Array va = Activator.CreateInstance(t, 1) as Array;
                     va.SetValue(value, 0);
                     return va;
                  }
                  else
                  {
                     try
                     {
                        // Other mismatches go through Convert.ChangeType, e.g. Int32 3 for a
                        // Double parameter becomes 3.0; a failed conversion is reported as a
                        // warning and no default is applied.
                        return Convert.ChangeType(value, m_parameters[index].ParameterType);
                     }
                     catch
                     {
                        Jaltevio.Library.ErrorManager.Warn(new global::System.Exception(string.Format(LocalizedString("DefaultValue for argument #{0} of method {1} is invalid"), index, m_methodInfo)), WarningLevelEnum.wlMedium, "Reflection");
                        return null;
                     }
                  }
               }
            }
            else if (att.Type != null || att.TypeName != null)
            {
               // Type wins over TypeName; the default is a new instance built with the attribute's
               // Args, and a failing construction is reported as a warning with null returned.
               Type t = att.Type != null ? att.Type : Type.GetType(att.TypeName);
               try
               {
                  return Activator.CreateInstance(t, att.Args);
               }
               catch (Exception ex)
               {
                  Jaltevio.Library.ErrorManager.Warn(new global::System.Exception(string.Format(LocalizedString("DefaultValue instanciation for argument #{0} of method {1} failed ({2})"), index, m_methodInfo, ex.Message)), WarningLevelEnum.wlMedium, "Reflection");
                  return null;
               }
            }
            else return null;
         }

         public bool NullValueAllowed(int index)
         {
            // Out parameters are allowed null from the constructor on, others only when listed by
            // a NullValueAllowedAttribute; an index outside the parameter list throws.
            return m_nullValueAllowed != null && m_nullValueAllowed[CheckIndex(index, true)];
         }

         public bool RecordBefore(int index)
         {
            // True only for indices named by a RecordBeforeExecutionAttribute; the array is absent
            // when the method has none.
            return m_recordBefore != null && m_recordBefore[CheckIndex(index, true)];
         }

         public ArgumentEditorAttribute ArgumentEditorAttribute(int index)
         {
            return m_argumentEditorAttributes == null ? null : m_argumentEditorAttributes[CheckIndex(index, true)];
         }

         public IArgumentEditor Editor(int index)
         {
            // All editors are created on the first call for any index, so later calls for other
            // parameters return those same instances.
            if (m_editors == null)
            {
               m_editors = new IArgumentEditor[Parameters.Length];
               for (int i = 0; i < m_parameters.Length; i++)
               {
                  ParameterInfo info = m_parameters[i];
                  Type type = info.ParameterType;
                  ArgumentEditorAttribute att = this.ArgumentEditorAttribute(i);
                  if (att != null)
                  {
                     // An ArgumentEditorAttribute wins over every other rule; the editor type is
                     // resolved from its name and constructed with the parameter type.
                     m_editors[i] = (IArgumentEditor)Activator.CreateInstance(Type.GetType(att.TypeName), type);
                  }
                  else
                  {
                     // Next comes an editor that FindEditors registered for the exact parameter
                     // type, constructed without arguments.
                     if (m_editorTypes.ContainsKey(type))
                     {
                        m_editors[i] = (IArgumentEditor)Activator.CreateInstance(m_editorTypes[type]);
                     }
                     else
                     {
                        if (type.IsEnum)
                        {
                           // Enums marked with FlagsAttribute get an editor that can combine
                           // members; other enums get a single-choice editor.
                           object[] attr = type.GetCustomAttributes(typeof(FlagsAttribute), false);
                           if (attr.Length == 0)
                           {
                              m_editors[i] = new EnumArgumentEditor(type);
                           }
                           else
                           {
                              m_editors[i] = new FlagsEnumArgumentEditor(type);
                           }
                        }
                        else if (IsEnumArray(type))
                        {
                           // For enum arrays the editor is built for the element type, e.g.
                           // DayOfWeek for a DayOfWeek[] parameter.
                           m_editors[i] = new EnumArrayArgumentEditor(GetArrayItemType(type));
                        }
                        else if (info.ParameterType.IsPrimitive)
                        {
                           m_editors[i] = new NumberArgumentEditor(type);
                        }
                        else if (info.IsOut)
                        {
                           m_editors[i] = new OutputArgumentEditor();
                        }
                        else
                        {
                           m_editors[i] = new StringArgumentEditor();
                        }
                     }
                  }
               }
            }
            // The index is checked after the build, so an invalid index still causes all editors
            // to be created before the exception.
            return m_editors[CheckIndex(index, true)];
         }
		
         public string Error(int index)
         {
            // Holds the last message given to SetError for this argument, null when the argument
            // passed its last check.
            return m_errors[index];
         }
		
         internal void SetError(int index, string message, ErrorProvider errorProvider)
         {
            m_errors[index] = message;
            // With a null ErrorProvider only the stored text changes; otherwise the message is
            // also shown next to the editor control.
            if (errorProvider != null) errorProvider.SetError(Editor(index) as Control, message);
         }

         public bool ApplyRules(object[] args, ref Pair<int, string>[] errors)
         {
            // Without a resolved rules method every argument set passes.
            if (m_rulesMethod == null) return true;
            // The rules method is static and is called with the pre-execution rule type; a result
            // that is not an IRuleCollection lets the arguments pass. Errors come back through the
            // ref array as (argument index, message) pairs.
            Rules.IRuleCollection rc = m_rulesMethod.Invoke(null, new object[] { RuleTypeEnum.rtPreExecution }) as Rules.IRuleCollection;
            if (rc != null)
            {
               return rc.Apply(args, ref errors, true);
            }
            return true;
         }

         public override string ToString()
         {
            // Lists and menus show the DescriptionAttribute text when there is one, otherwise the
            // signature.
            return !string.IsNullOrEmpty(Description) ? Description : Signature;
         }

         #endregion Public members

         #region Internal members

         /// <summary>
         /// Reads the MethodInfo once: parameter display names, the per-argument attribute arrays
         /// (each sized to the parameter count), the rules method and the description texts.
         /// Attributes naming an argument index outside the parameter list are reported as warnings
         /// and ignored. The overloads argument may be null; FindFunctions attaches the collection
         /// afterwards.
         /// </summary>
         public Method(MethodInfo method, string groupName, Overloads overloads)
         {
            m_methodInfo = method;
            m_groupName = groupName;
            m_overloads = overloads;

            m_parameters = m_methodInfo.GetParameters();
            m_parameterNames = new string[m_parameters.Length];
            for (int i = 0; i < m_parameters.Length; i++)
            {
               ParameterInfo info = m_parameters[i];
               // Display names are looked up per method and parameter, then per parameter name
               // alone; these options return empty rather than a default or a warning when no
               // translation exists.
               m_parameterNames[i] = LocalizedString("ParameterName." + method.Name + "." + info.Name, Localization.TranslationOptionsEnum.toSearchAll | Localization.TranslationOptionsEnum.toNoDefault | Localization.TranslationOptionsEnum.toNoWarning);
               if (string.IsNullOrEmpty(m_parameterNames[i]))
               {
                  m_parameterNames[i] = LocalizedString("ParameterName." + info.Name, Localization.TranslationOptionsEnum.toSearchAll | Localization.TranslationOptionsEnum.toNoDefault | Localization.TranslationOptionsEnum.toNoWarning);
               }
               if (string.IsNullOrEmpty(m_parameterNames[i]))
               {
                  // Without a translation the name is built from the identifier: the first letter
                  // is capitalised and a space goes before every later character that ToUpper
                  // leaves unchanged. "maxCount" becomes "MaxCount" and then "Max Count"; digits
                  // count too, so "arg1" becomes "Arg 1".
                  string name = info.Name.Substring(0, 1).ToUpper() + info.Name.Substring(1);
                  for (int k = 1; k < name.Length; k++)
                  {
                     string c = name.Substring(k, 1);
                     if (c.ToUpper() == c)
                     {
                        name = name.Substring(0, k) + " " + name.Substring(k);
                        // Steps over the inserted space so the same capital is not tested again;
                        // the loop's own increment then moves on to the next character.
                        k++;
                     }
                  }
                  m_parameterNames[i] = name;
               }
            }

            // Each DefaultValueAttribute names the argument it applies to; a later attribute for
            // the same index overwrites an earlier one.
            object[] att = m_methodInfo.GetCustomAttributes(typeof(DefaultValueAttribute), false);
            if (att.Length != 0)
            {
               m_defaultValueAttributes = new DefaultValueAttribute[m_parameters.Length];
               foreach (DefaultValueAttribute attribute in att)
               {
                  int index = attribute.ArgumentIndex;
                  if (CheckIndex(index, false) < 0)
                  {
                     Jaltevio.Library.ErrorManager.Warn(new global::System.Exception(string.Format(LocalizedString("Index is out of range: {0} (method '{1}')"), index, this)), WarningLevelEnum.wlMedium, "Reflection");
                  }
                  else m_defaultValueAttributes[index] = attribute;
               }
            }

            object[] attr = m_methodInfo.GetCustomAttributes(typeof(Scripting.RecordBeforeExecutionAttribute), false);
            if (attr.Length != 0)
            {
               m_recordBefore = new bool[m_parameters.Length];
               foreach (Scripting.RecordBeforeExecutionAttribute attribute in attr)
               {
                  int index = attribute.ArgumentIndex;
                  if (CheckIndex(index, false) < 0)
                  {
                     Jaltevio.Library.ErrorManager.Warn(new global::System.Exception(string.Format(LocalizedString("Index is out of range: {0} (method '{1}')"), index, this)), WarningLevelEnum.wlMedium, "Reflection");
                  }
                  else m_recordBefore[index] = true;
               }
            }

            // Out parameters are never read from an editor, so they may be null from the start;
            // the attribute can only add indices, not remove them.
            m_nullValueAllowed = new bool[m_parameters.Length];
            for (int i = 0; i < m_parameters.Length; i++) m_nullValueAllowed[i] = m_parameters[i].IsOut;
            object[] attNull = m_methodInfo.GetCustomAttributes(typeof(NullValueAllowedAttribute), false);
            if (attNull.Length != 0)
            {
               foreach (NullValueAllowedAttribute attribute in attNull)
               {
                  foreach (int index in attribute.ArgumentIndices)
                  {
                     if (CheckIndex(index, false) < 0)
                     {
                        Jaltevio.Library.ErrorManager.Warn(new global::System.Exception(string.Format(LocalizedString("Index is out of range: {0} (method '{1}')"), index, this)), WarningLevelEnum.wlMedium, "Reflection");
                     }
                     else m_nullValueAllowed[index] = true;
                  }
               }
            }

            object[] attav = m_methodInfo.GetCustomAttributes(typeof(ArgumentEditorAttribute), false);
            if (attav.Length != 0)
            {
               m_argumentEditorAttributes = new ArgumentEditorAttribute[m_parameters.Length];
               foreach (ArgumentEditorAttribute attribute in attav)
               {
                  int index = attribute.ArgumentIndex;
                  if (CheckIndex(index, false) < 0)
                  {
                     Jaltevio.Library.ErrorManager.Warn(new global::System.Exception(string.Format(LocalizedString("Index is out of range: {0} (method '{1}')"), index, this)), WarningLevelEnum.wlMedium, "Reflection");
                  }
                  else m_argumentEditorAttributes[index] = attribute;
               }
            }

            object[] ra = m_methodInfo.GetCustomAttributes(typeof(Rules.RulesAttribute), false);
            if (ra.Length != 0)
            {
               string m = ((Rules.RulesAttribute)ra[0]).FunctionName;
               // Only a plain name is resolved, among the declaring type's public and non-public
               // static methods; a name containing a dot leaves the method without rules.
               if (!m.Contains("."))
               {
                  m_rulesMethod = method.DeclaringType.GetMethod(m, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                  if (m_rulesMethod == null)
                  {
                     Jaltevio.Library.ErrorManager.Warn(new global::System.Exception(string.Format(LocalizedString("Method not found: {0}"), string.Format("{0}.{1}", method.DeclaringType.FullName, m))), WarningLevelEnum.wlMedium, "Reflection");
                  }
               }
            }

            // Read by Overloads.Add to make this overload current and by FindFunctions to record
            // it as the group's default overload.
            m_isDefaultOverload = m_methodInfo.GetCustomAttributes(typeof(DefaultOverloadAttribute), false).Length != 0;

            m_progress = m_methodInfo.GetCustomAttributes(typeof(ProgressAttribute), false).Length != 0;

            object[] desc = m_methodInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (desc.Length != 0)
            {
               m_description = ((DescriptionAttribute)desc[0]).Description;
            }

            object[] desco = m_methodInfo.GetCustomAttributes(typeof(OverloadsDescriptionAttribute), false);
            if (desco.Length != 0)
            {
               m_overloadsDescription = ((OverloadsDescriptionAttribute)desco[0]).Description;
            }

            // One error slot per parameter, all null until GetArgs or the rules report a problem.
            m_errors = new string[m_parameters.Length];
         }

         /// <summary>
         /// Returns the index itself when 0 &lt;= index &lt; parameter count; otherwise it throws
         /// when asked to, or returns -1, which the constructor uses to warn instead of failing.
         /// </summary>
         private int CheckIndex(int index, bool throwIfInvalid)
         {
            if (index < 0 || index >= m_parameters.Length)
            {
               if (throwIfInvalid)
               {
                  throw new global::System.Exception(string.Format(LocalizedString("Index is out of range: {0}"), index));
               }
               return -1;
            }
            return index;
         }

         internal void SetEditorsMethodAndDefaultValue()
         {
            // Runs once per Method object, so values the user typed are kept when the method is
            // selected again instead of being reset to defaults.
            if (m_setEditorsDone) return;
            for (int i = 0; i < Parameters.Length; i++)
            {
               // Editor(i) builds every editor on its first call, so m_editors is filled before it
               // is indexed below; a null default leaves the editor's own initial value.
               Editor(i).SetMethod(this, i);
               object val = DefaultValue(i);
               if (val != null) m_editors[i].Value = val;
            }
            m_setEditorsDone = true;
         }

         /// <summary>
         /// Follows the editor selection in Editor: a parameter is editable with an
         /// ArgumentEditorAttribute, a registered editor type, or as an enum, enum array, primitive
         /// or out parameter. FindFunctions drops methods that fail this test and SelectedMethod
         /// refuses them; a method without parameters passes.
         /// </summary>
         internal bool IsEditable()
         {
            for (int i = 0; i < m_parameters.Length; i++)
            {
               ArgumentEditorAttribute editorAtt = ArgumentEditorAttribute(i);
               if (editorAtt != null) continue;
               ParameterInfo info = m_parameters[i];
               if (m_editorTypes.ContainsKey(info.ParameterType) || info.ParameterType.IsEnum || IsEnumArray(info.ParameterType) || info.ParameterType.IsPrimitive || info.IsOut) continue;
               return false;
            }
            return true;
         }

         internal ObjectCollection DisplayableInteractors()
         {
            // Only interactors that are Controls can go into the argument table; null is returned
            // both when there are no interactors and when none is a Control, so callers test one
            // case.
            if (m_interactors == null) return null;
            ObjectCollection ret = new ObjectCollection();
            foreach (object interactor in m_interactors)
            {
               if (interactor is Control) ret.Add(interactor);
            }
            return ret.Count > 0 ? ret : null;
         }

         #endregion Internal members

         #region Fields

         private MethodInfo m_methodInfo;
         private string m_groupName;
         internal Overloads m_overloads;
         private MethodInfo m_rulesMethod;
         private IArgumentEditor[] m_editors;
         internal ICollection<IMethodInteractor> m_interactors;
         private ParameterInfo[] m_parameters;
         private string[] m_parameterNames;
         private DefaultValueAttribute[] m_defaultValueAttributes;
         private bool[] m_nullValueAllowed;
         private bool[] m_recordBefore;
         private ArgumentEditorAttribute[] m_argumentEditorAttributes;
         private string[] m_errors;
         private string m_description;
         private string m_signature;
         internal string m_overloadsDescription;
         private WeakMulticastDelegate m_propertyChanging;
         private WeakMulticastDelegate m_propertyChanged;
         private bool m_selected = false;
         internal bool m_progress = false;
         private bool m_setEditorsDone = false;
         internal bool m_isDefaultOverload = false;

         #endregion Fields
      }

      #endregion class Method

      #region class Overloads

      /// <summary>
      /// A collection of method overloads (all overloaded methods for a single function).
      /// </summary>
      public class Overloads : StrongCollection<Method>, IPropertyChangeEvents
      {
         #region Public members

         /// <summary>
         /// Listeners are kept through weak references, created on the first subscription.
         /// </summary>
         [Description(""), Category(""), global::System.ComponentModel.DefaultValue(true)]
         public event PropertyChangingEventHandler PropertyChanging
         {
            add
            {
               if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
               m_propertyChanging.Add(value);
            }
            remove
            {
               if (m_propertyChanging != null) m_propertyChanging.Remove(value);
            }
         }

         [Description(""), Category(""), global::System.ComponentModel.DefaultValue(true)]
         public event PropertyChangedEventHandler PropertyChanged
         {
            add
            {
               if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
               m_propertyChanged.Add(value);
            }
            remove
            {
               if (m_propertyChanged != null) m_propertyChanged.Remove(value);
            }
         }

         /// <summary>
         /// The index of the currently selected function/method.
         ///</summary>
         [Browsable(false)]
         public int CurrentMethodIndex
         {
            get { return m_currentMethodIndex; }
         }
         
         /// <summary>
         /// The currently selected function/method.
         ///</summary>
         public Method CurrentMethod
         {
            // The stored index is 0 until a default overload is added or the setter finds the
            // given method.
            get { return this[m_currentMethodIndex]; }
            // The helper is given the name of SetCurrentMethod as its target, so the assignment
            // goes through that search; FunctionView reacts to the "CurrentMethod" change by
            // selecting the new method.
            set { PropertyChangeEventsHelper.Assign(this, "CurrentMethod", "SetCurrentMethod", value, m_propertyChanging, m_propertyChanged); }
         }

         /// <summary>
         /// Returns the default overload.
         /// If an overload is marked with a [DefaultOverloadAttribute], thet will be the default overload,
         /// otherwise the first overload will be considered the default.
         ///</summary>
         [Browsable(false)]
         public Method DefaultOverload
         {
            // An overload marked as default wins, then the first one; null only for an empty
            // collection.
            get { return m_defaultOverload != null ? m_defaultOverload : Count > 0 ? this[0] : null; }
         }

         public string Description
         {
            get { return m_description; }
         }

         /// <summary>
         /// Adds the method to the collection of overloads.
         ///</summary>
         public void Add(Method method)
         {
            // Overloads are matched by MethodInfo.ToString(), which holds the return and parameter
            // types; a method with the same text replaces the entry at its position instead of
            // being appended, so one group never lists the same signature twice.
            for (int i = 0; i < Count; i++)
            {
               if (this[i].MethodInfo.ToString() == method.MethodInfo.ToString())
               {
                  this[i] = method;
                  if (method.m_isDefaultOverload)
                  {
                     // A replacement marked as default also becomes current at that position.
                     m_currentMethodIndex = i;
                  }
                  return;
               }
            }
            base.Add(method);
            if (method.m_isDefaultOverload)
            {
               // An appended default overload becomes current, e.g. the third overload added gives
               // index 2; unmarked methods leave the current index as it is.
               m_currentMethodIndex = Count - 1;
            }
         }

         /// <summary>
         /// Searches for all overloads with parameter types that match the provided types (in the same order as in the array).
         /// If the Type is set to null, the parameter is not checked.
         ///</summary>
         public Method[] Find(params Type[] argTypes)
         {
            // Only the first min(argTypes.Length, parameter count) positions are compared, and a
            // null type matches anything. Find(typeof(int)) returns overloads whose first
            // parameter is int, and also any overload with no parameters, since nothing is
            // compared for it; extra parameters are never checked.
            List<Method> list = new List<Method>();
            foreach (Method method in this)
            {
               int min = global::System.Math.Min(argTypes.Length, method.Parameters.Length);
               bool cand = true;
               for (int i = 0; i < min; i++)
               {
                  if (argTypes[i] != null && method.Parameters[i].ParameterType != argTypes[i])
                  {
                     cand = false;
                     break;
                  }
               }
               if (cand) list.Add(method);
            }
            Method[] ret = new Method[list.Count];
            list.CopyTo(ret);
            return ret;
         }

         public string Name
         {
            // Built from the first overload as "Group.MethodName"; every overload in the
            // collection shares this key because FindFunctions groups by it. The function combo
            // box displays this property.
            get { return string.Format("{0}.{1}", this[0].GroupName, this[0].MethodInfo.Name); }
         }

         #endregion Public members

         #region Internal members

         internal Method m_defaultOverload;
         /// <summary>
         /// Set by FindFunctions from the overloads description or the first method description;
         /// shown as the tooltip in the function list.
         /// </summary>
         internal string m_description;

         /// <summary>
         /// The licensed flag is fixed at creation; SetSelectedOverloads disables argument entry
         /// when it is false.
         /// </summary>
         public Overloads(bool licensed)
         {
            MinimizeEvents = true;
            m_licensed = licensed;
         }

         /// <summary>
         /// Searches by reference; a method not in the collection leaves the current index
         /// unchanged.
         /// </summary>
         private void SetCurrentMethod(Method value)
         {
            for (int i = 0; i < Count; i++)
            {
               if (this[i] == value)
               {
                  m_currentMethodIndex = i;
                  return;
               }
            }
         }

         #endregion Internal members

         #region Fields

         private int m_currentMethodIndex = 0;
         private WeakMulticastDelegate m_propertyChanging;
         private WeakMulticastDelegate m_propertyChanged;

         internal bool m_licensed = true;

         #endregion Fields
      }

      #endregion class Overloads

      #region Static members

      /// <summary>
      /// A collection of all functions through they overloads in all assemblies in the current AppDomain.
      ///</summary>
      public static Dictionary<string, Overloads> Functions
      {
         get { return m_functions; }
      }

      /// <summary>
      /// A list of 32-bit names of all functions.
      ///</summary>
      public static Dictionary<string, Method> Functions32
      {
         get { return m_functions32; }
      }

      /// <summary>
      /// A list of all methods that were last used.
      ///</summary>
      public static ICollection<Method> RecentlyUsedMethods
      {
         get { return m_recentlyUsedMethods; }
      }

      /// <summary>
      /// Subscribes to AssemblyLoad before scanning, so assemblies loaded later are scanned too.
      /// Editors are collected from every loaded assembly before any function, because IsEditable,
      /// which FindFunctions uses to drop methods, reads m_editorTypes. The editor pass here does
      /// not consult the ignore list; the function pass does.
      /// </summary>
      static FunctionView()
      {
         AppDomain.CurrentDomain.AssemblyLoad += OnAssemblyLoad;
         string[] ignore = new string[] { "Jaltevio.Scripting.Python", "Jaltevio.Scripting.CSharp", "WeifenLuo.WinFormsUI.Docking", "Microsoft.Scripting", "Microsoft.Scripting.Core", "Microsoft.Scripting.ExtensionAttribute", "IronPython", "IronPython.Modules",
            "Fireball.Core", "Fireball.Windows.Forms", "Fireball.CodeEditor", "Fireball.SyntaxDocument", "Fireball.Win32", "Fireball.CodeEditor.SyntaxFiles",
            "mscorlib", "System.Xml", "System", "System.Drawing", "System.Windows.Forms", "System.Core", "System.Configuration", "C1.Win.C1Chart.2", "DotNetMagic2005", "C1.Win.C1FlexGrid.2", "System.Design", "Accessibility", "System.Drawing.Design", "System.Data.SqlXml", "System.Security", "System.Data", "System.Transactions", "System.Web", "System.Xaml",
            "Microsoft.Build.Framework", "System.ComponentModel.DataAnnotations", "System.Runtime.Caching", "System.Web.ApplicationServices",
                                        };
         foreach (string i in ignore)
         {
            m_assembliesToIgnore.Add(i, true);
         }
         // Maps an assembly file name to the value passed to the native license check in
         // SkipAssembly.
         m_assembliesWithLicense.Add("Jaltevio.Vessels", 59);
         foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
         {
            FindEditors(assembly);
         }
         foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
         {
            bool licensed;
            if (SkipAssembly(assembly, out licensed)) continue;
            FindFunctions(assembly, licensed);
         }
      }

      /// <summary>
      /// Returns true for assemblies whose file name without extension is in the ignore list. For a
      /// name in the license list, a native result of 0 marks its functions unlicensed, but the
      /// assembly is still scanned. Any exception, from reading the location or from the native
      /// call, is swallowed, and the assembly is then scanned as licensed.
      /// </summary>
      private static bool SkipAssembly(Assembly assembly, out bool licensed)
      {
         licensed = true;
         try
         {
            string fileName = global::System.IO.Path.GetFileNameWithoutExtension(assembly.Location);
            if (m_assembliesToIgnore.ContainsKey(fileName))
               return true;
            if (m_assembliesWithLicense.ContainsKey(fileName) && FunctionView._Dummy(m_assembliesWithLicense[fileName]) == 0)
               licensed = false;
         }
         catch
         {
         }
         return false;
      }

      /// <summary>
      /// Unlike the static constructor, this skips an ignored assembly for editors as well as for
      /// functions. Editors come first so that the same assembly's functions can rely on them in
      /// IsEditable.
      /// </summary>
      private static void OnAssemblyLoad(object sender, AssemblyLoadEventArgs e)
      {
         bool licensed;
         if (SkipAssembly(e.LoadedAssembly, out licensed)) return;
         FindEditors(e.LoadedAssembly);
         FindFunctions(e.LoadedAssembly, licensed);
      }

      /// <summary>
      /// Each newly registered Overloads collection is watched, so the view can react when its
      /// selected method is removed or replaced.
      /// </summary>
      private void OnFunctionsItemAdded(object sender, ICollectionEventArgs e)
      {
         Overloads ol = e.Item as Overloads;
         ol.ItemAdded += OnOverloadsChanged;
         ol.ItemRemoved += OnOverloadsChanged;
         ol.ItemChanged += OnOverloadsChanged;
      }

      private void OnFunctionsItemRemoved(object sender, ICollectionEventArgs e)
      {
         Overloads ol = e.Item as Overloads;
         ol.ItemAdded -= OnOverloadsChanged;
         ol.ItemRemoved -= OnOverloadsChanged;
         ol.ItemChanged -= OnOverloadsChanged;
      }

      /// <summary>
      /// A removed selected method clears the selection; an item-changed event whose previous item
      /// is the selected method selects the new Method object in its place.
      /// </summary>
      private void OnOverloadsChanged(object sender, ICollectionEventArgs e)
      {
         Method m = e.Item as Method;
         // If the selected item is removed or reloaded, update the selection.
         if (e.EventType == CollectionEventTypeEnum.cetItemRemoved && m == m_selectedMethod)
         {
            SelectedMethod = null;
         }
         else if (e.EventType == CollectionEventTypeEnum.cetItemChanged && (e.PreviousItem as Method) == m_selectedMethod)
         {
            SelectedMethod = m;
         }
      }

      private void OnToolStripButtonRecentlyUsedMethodsClick(object sender, EventArgs e)
      {
         // The menu is rebuilt on every click from the shared list, newest first. With 15 recent
         // methods and a maximum of 10, only the first 10 are shown; a negative maximum shows them
         // all.
         m_recentlyUsedMethodsMenu.Items.Clear();
         int itemCount = m_recentlyUsedMethods.Count;
         if (m_recentlyUsedMethodsMaximumSize >= 0) itemCount = global::System.Math.Min(itemCount, m_recentlyUsedMethodsMaximumSize);
         for (int i = 0; i < itemCount; i++)
         {
            Method m = m_recentlyUsedMethods[i];
            ToolStripMenuItem item = new ToolStripMenuItem(m.Signature);
            item.Tag = m;
            m_recentlyUsedMethodsMenu.Items.Add(item);
            item.Click += new EventHandler(OnRecentlyUsedMethodsMenuItemClick);
         }
         // Opens below the horizontal centre of the tool strip, converted to screen coordinates.
         m_recentlyUsedMethodsMenu.Show(PointToScreen(new Point(m_toolStrip.Left + m_toolStrip.Width / 2, m_toolStrip.Bottom)));
      }

      private void OnToolStripButtonHelpClick(object sender, EventArgs e)
      {
         // Nothing happens without subscribers or without a selected method; handlers receive the
         // MethodInfo, the display text (description or signature) and the plain method name.
         if (m_helpRequested != null && m_selectedMethod != null) m_helpRequested.Invoke(new object[] { sender, new HelpRequestedEventArgs(m_selectedMethod.MethodInfo, m_selectedMethod.ToString(), m_selectedMethod.MethodInfo.Name) });
      }

      private void OnRecentlyUsedMethodsMenuItemClick(object sender, EventArgs e)
      {
         // Selecting goes through the SelectedMethod setter, which also updates the combo box, the
         // overload list and the table.
         SelectedMethod = (sender as ToolStripMenuItem).Tag as Method;
      }

      /// <summary>
      /// The maximum number of recently used functions shown in the menu.
      ///</summary>
      public static int RecentlyUsedMethodsMaximumSize
      {
         // Shared by all views; it caps only the menu, while the recent list itself keeps every
         // distinct method invoked.
         get { return m_recentlyUsedMethodsMaximumSize; }
         set { m_recentlyUsedMethodsMaximumSize = value; }
      }

      /// <summary>
      /// An event that indicates that Help was requested.
      ///</summary>
      public static event HelpRequestedEventHandler HelpRequested
      {
         // Static and weakly referenced, so one subscription hears help requests from every
         // FunctionView.
         add
         {
            if (m_helpRequested == null) m_helpRequested = new WeakMulticastDelegate();
            m_helpRequested.Add(value);
         }
         remove
         {
            if (m_helpRequested != null) m_helpRequested.Remove(value);
         }
      }

      #endregion Static members

      #region Constructors and destructor

      public FunctionView()
      {
         InitializeComponent();

         // Measures the designer's gap between the bottom of the overload list and the splitter,
         // then moves the splitter up under the combo box because no overloads are listed yet;
         // SelectedMethod reuses this gap whenever the list is resized.
         m_splitterDelta = m_splitContainer.SplitterDistance - m_listBoxOverloads.Bottom;
         m_splitContainer.SplitterDistance = m_comboBoxFunctionName.Bottom + m_splitterDelta;
         // Remembered so that ButtonInvokeVisible can restore the split container's height when
         // the button is shown again.
         m_deltaY = m_buttonInvoke.Top - m_splitContainer.Bottom;
         m_errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

         m_toolStripButtonRecentlyUsedMethods.ToolTipText = LocalizedString("FunctionView.Recently used functions");
         m_toolStripButtonRecentlyUsedMethods.Click += OnToolStripButtonRecentlyUsedMethodsClick;
         m_toolStripButtonHelp.Click += OnToolStripButtonHelpClick;

         m_comboBoxFunctionName.DisplayMember = "Name";
         // The combo box lists the shared Overloads collections and shows each one's Name,
         // "Group.MethodName".
         m_comboBoxFunctionName.Items = m_functions.Values;
         m_splitContainer.Panel2.Layout += OnPanel2Layout;

         // Each instance subscribes to the static dictionary, so every Overloads collection added
         // afterwards gets hooked.
         m_functions.ItemAdded += OnFunctionsItemAdded;
         m_functions.ItemRemoved += OnFunctionsItemRemoved;

         m_comboBoxFunctionName.ListBox.MouseMove += OnComboBoxFunctionNameListBoxMouseMove;
         m_comboBoxFunctionName.ListBox.MouseLeave += OnComboBoxFunctionNameListBoxMouseLeave;

         // A 10 ms one-shot delay used by OnButtonInvokeClick.
         m_timer.Interval = 10;
         m_timer.Enabled = false;
         m_timer.Tick += OnTimerTick;

         // The function-list tooltip stays off until the mouse hovers over an entry.
         m_overloadsToolTip.Active = false;

         m_toolStrip.Location = new Point(220, 2); // to beat snap to Main Menu when resizing.
      }

      #endregion Constructor and destructor

      #region Methods

      #region Public methods

      #region Dependency properties

      /// <summary>
      /// This control's change notifications are held in weak delegates created on first
      /// subscription.
      /// </summary>
      [Description(""), Category(""), global::System.ComponentModel.DefaultValue(true)]
      public event PropertyChangingEventHandler PropertyChanging
      {
         add
         {
            if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
            m_propertyChanging.Add(value);
         }
         remove
         {
            if (m_propertyChanging != null) m_propertyChanging.Remove(value);
         }
      }

      [Description(""), Category(""), global::System.ComponentModel.DefaultValue(true)]
      public event PropertyChangedEventHandler PropertyChanged
      {
         add
         {
            if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
            m_propertyChanged.Add(value);
         }
         remove
         {
            if (m_propertyChanged != null) m_propertyChanged.Remove(value);
         }
      }

      /// <summary>
      /// Raised after validation whenever a visible argument editor reports a change, carrying that
      /// editor.
      /// </summary>
      [Description(""), Category(""), global::System.ComponentModel.DefaultValue(true)]
      public event ArgumentEditorValueChangedEventHandler ArgumentEditorValueChanged
      {
         add
         {
            if (m_argumentEditorValueChanged == null) m_argumentEditorValueChanged = new WeakMulticastDelegate();
            m_argumentEditorValueChanged.Add(value);
         }
         remove
         {
            if (m_argumentEditorValueChanged != null) m_argumentEditorValueChanged.Remove(value);
         }
      }

      /// <summary>
      /// Indicates if the control is enabled for Invoke.
      ///</summary>
      [Description(""), Category(""), global::System.ComponentModel.DefaultValue(true)]
      public bool CanInvoke
      {
         get { return m_buttonInvoke.Enabled; }
         // The setter goes through the helper, which targets SetCanInvoke and notifies listeners;
         // the getter reads the button state directly.
         set { PropertyChangeEventsHelper.Assign(this, "CanInvoke", "SetCanInvoke", value, m_propertyChanging, m_propertyChanged); }
      }

      /// <summary>
      /// Raised before the selected method runs; handlers see the same arguments array that is then
      /// passed to MethodInfo.Invoke.
      /// </summary>
      [Description(""), Category(""), global::System.ComponentModel.DefaultValue(true)]
      public event InvokeEventHandler Invoking
      {
         add
         {
            if (m_invoking == null) m_invoking = new WeakMulticastDelegate();
            m_invoking.Add(value);
         }
         remove
         {
            if (m_invoking != null) m_invoking.Remove(value);
         }
      }

      /// <summary>
      /// Raised after the method returns, and also after it throws, with Successful set to false in
      /// that case.
      /// </summary>
      [Description(""), Category(""), global::System.ComponentModel.DefaultValue(true)]
      public event InvokeEventHandler Invoked
      {
         add
         {
            if (m_invoked == null) m_invoked = new WeakMulticastDelegate();
            m_invoked.Add(value);
         }
         remove
         {
            if (m_invoked != null) m_invoked.Remove(value);
         }
      }

      /// <summary>
      /// The currently selected method.
      ///</summary>
      public Method SelectedMethod
      {
         get { return m_selectedMethod; }
         set
         {
            // Assigning the current method again does nothing; this also means the null branch
            // below always has a previous method to deselect.
            if (value == m_selectedMethod) return;

            if (value == null)
            {
               m_selectedMethod.Selected = false;
               m_selectedMethod = null;
               m_listBoxOverloads.Visible = false;
               UpdateAll();
            }
            else
            {
               // Refused before any state changes, so a failed assignment keeps the previous
               // selection.
               if (!value.IsEditable())
               {
                  throw new Jaltevio.System.Exception(LocalizedString("FunctionView.Some of the method arguments cannot be edited"));
               }

               if (m_selectedMethod != null) m_selectedMethod.Selected = false;

               // Moves the CurrentMethod listener to the new group and applies its license state,
               // then makes the chosen overload current within its group.
               SetSelectedOverloads(value.Overloads);
               if (m_selectedOverloads != null) m_selectedOverloads.CurrentMethod = value;

               // The previous method is kept so that the change notification at the end can report
               // it.
               Method m = m_selectedMethod;
               m_selectedMethod = value;
               UpdateAll();

               if (m_selectedMethod != null)
               {
                  m_selectedMethod.Selected = true;

                  // Tests the group of the first listed item; when the user only switches
                  // overloads within one group, the list and the splitter stay as they are.
                  if (m_listBoxOverloads.Items.Count != 0 && ((Method)m_listBoxOverloads.Items[0]).Overloads == m_selectedMethod.Overloads)
                  {
                     // Same overloads as current, don't touch the list box.
                  }
                  else
                  {
                     // The splitter is released while the list is refilled and resized, then
                     // Panel1 is fixed so that resizing the control changes only the argument
                     // panel.
                     m_splitContainer.FixedPanel = FixedPanel.None;
                     m_listBoxOverloads.Items.Clear();
                     m_overloadsListBoxItemAtMouseCursor = -1;
                     foreach (Method m2 in m_selectedMethod.Overloads)
                     {
                        m_listBoxOverloads.Items.Add(m2);
                     }
                     // The height fits every overload plus half an item, e.g. 3 overloads at a
                     // 13-pixel item height give 39 + 6 = 45 pixels; the splitter then follows the
                     // list bottom plus the gap measured in the constructor.
                     m_listBoxOverloads.Height = m_listBoxOverloads.ItemHeight * m_selectedMethod.Overloads.Count + m_listBoxOverloads.ItemHeight / 2;
                     m_splitContainer.SplitterDistance = m_listBoxOverloads.Bottom + m_splitterDelta;
                     m_splitContainer.FixedPanel = FixedPanel.Panel1;
                  }

                  // The list selection is set only when the group has more than one overload; a
                  // single overload is shown in the control colour rather than the window colour.
                  if (OverloadCount > 1)
                  {
                     m_listBoxOverloads.SelectedItem = m_selectedMethod;
                  }
               }
               else
               {
                  m_listBoxOverloads.Items.Clear();
                  m_listBoxOverloads.Height = 0;
                  m_splitContainer.SplitterDistance = m_comboBoxFunctionName.Bottom + m_splitterDelta;
               }
               m_listBoxOverloads.BackColor = Color.FromKnownColor(OverloadCount > 1 ? KnownColor.Window : KnownColor.Control);
               m_listBoxOverloads.Visible = true;
               // Reports the previous method as the old value; only a non-null assignment sends
               // this notification.
               if (m_propertyChanged != null) PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "SelectedMethod", m);
            }
         }
      }

      #endregion Dependency properties

      /// <summary>
      /// Invokes the selected method.
      ///</summary>
      public object Invoke(object obj)
      {
         // Returns null without raising any event when nothing is selected.
         if (m_selectedMethod == null) return null;
         bool missingArgs;
         InvokeEventArgs e = new InvokeEventArgs(m_selectedMethod, GetArgs(out missingArgs));
         if (m_invoking != null) m_invoking.Invoke(this, e);
         try
         {
            // MethodInfo.Invoke writes out and ref parameter values back into e.Args, which the
            // loop below copies into the editors.
            e.m_result = m_selectedMethod.MethodInfo.Invoke(obj, e.Args);
         }
         catch (global::System.Exception ex)
         {
            e.Successful = false;
            // The caught exception is mapped through the library's handler; for library exceptions
            // the stack trace of the innermost exception is attached as managed context.
            global::System.Exception libraryException = Jaltevio.Library.ExceptionHandler.GetException(ex);
            if (libraryException is IException)
            {
               while (ex.InnerException != null) ex = ex.InnerException;
               (libraryException as IException).ManagedContext = ex.StackTrace;
            }
            // Invoked handlers still run on failure; if one of them throws, the mapped exception
            // is thrown instead of the handler's exception.
            if (m_invoked != null)
            {
               try
               {
                  m_invoked.Invoke(this, e);
               }
               catch
               {
                  throw libraryException;
               }
            }
            // Library exceptions are rethrown as mapped; anything else is rethrown unchanged by
            // the bare throw, keeping its original stack trace.
            if (libraryException is IException)
            {
               throw libraryException;
            }
            throw;
         }

         if (m_invoked != null) m_invoked.Invoke(this, e);

         // Update recently used methods list.
         Method at = null;
         // Moves the method to the front of the shared recent list; an entry with the same Key is
         // removed first, so each method appears once, e.g. invoking A, B, A leaves A, B.
         foreach (Method m in m_recentlyUsedMethods)
         {
            if (m.Key == m_selectedMethod.Key)
            {
               at = m;
               break;
            }
         }
         if (at != null)
         {
            m_recentlyUsedMethods.Remove(at);
         }
         m_recentlyUsedMethods.Insert(0, m_selectedMethod);

         // Only out parameters are written back, and only for indices that exist in the arguments
         // array.
         ParameterInfo[] pars = m_selectedMethod.MethodInfo.GetParameters();
         for (int i = 0; i < pars.Length; i++)
         {
            if (pars[i].IsOut)
            {
               if (i < e.Args.Length)
               {
                  m_selectedMethod.Editor(i).Value = e.Args[i];
               }
            }
         }
         return e.m_result;
      }

      /// <summary>
      /// Invokes the selected method with the default object instance.
      ///</summary>
      public object Invoke()
      {
         // A null target works for the static methods that FindFunctions collects.
         return Invoke(null);
      }

      /// <summary>
      /// Gets a bool that indicates whether the specified button should be visible or not.
      ///</summary>
      public bool ButtonInvokeVisible
      {
         // Visibility means membership in Controls, not the Visible property.
         get { return Controls.Contains(m_buttonInvoke); }
         set
         {
            if (ButtonInvokeVisible == value) return;
            if (!value)
            {
               Controls.Remove(m_buttonInvoke);
               // Without the button the split container reaches the bottom edge of the control;
               // with it, its bottom sits m_deltaY above the button, as in the designer layout.
               m_splitContainer.Height = Height - m_splitContainer.Top;
            }
            else
            {
               Controls.Add(m_buttonInvoke);
               m_splitContainer.Height = m_buttonInvoke.Top - m_deltaY - m_splitContainer.Top;
            }
         }
      }

      /// <summary>
      /// Gets and sets the collapsed value of the top panel.
      /// When Panel1Collapsed is true, the top panel containing the function name and the list of overloads are removed,
      /// and the value of Function property will be defined by the selection in the user interface.
      /// The value of Function property can be defined programatically with ButtonInvokeVisible == false.
      ///</summary>
      public bool TopPanelCollapsed
      {
         get { return m_splitContainer.Panel1Collapsed; }
         set { m_splitContainer.Panel1Collapsed = value; }
      }

      /// <summary>
      /// Provides access to the this controls help button.
      ///</summary>
      public ToolStripButton HelpButton
      {
         get { return m_toolStripButtonHelp; }
      }

      #endregion Public methods

      #region Private methods

      private int OverloadCount
      {
         // 0 without a selection, 1 for a method not attached to any Overloads collection,
         // otherwise the size of its group.
         get { return m_selectedMethod == null ? 0 : m_selectedMethod.Overloads == null ? 1 : m_selectedMethod.Overloads.Count; }
      }

      /// <summary>
      /// Registers each type implementing IArgumentEditor as the editor for every type named by its
      /// EditorAttribute; when two editors claim the same type, the one scanned last wins. If a
      /// type cannot be loaded, GetTypes throws and the catch skips the rest of that module.
      /// </summary>
      private static void FindEditors(Assembly assembly)
      {
         foreach (Module module in assembly.GetModules())
         {
            try
            {
               foreach (Type type in module.GetTypes())
               {
                  if (type.GetInterface(typeof(IArgumentEditor).FullName) != null)
                  {
                     object[] attr = type.GetCustomAttributes(typeof(EditorAttribute), false);
                     if (attr.Length == 0)
                     {
                        continue;
                     }
                     foreach (EditorAttribute att in attr)
                     {
                        if (!m_editorTypes.ContainsKey(att.Type))
                        {
                           m_editorTypes.Add(att.Type, type);
                        }
                        else
                        {
                           m_editorTypes[att.Type] = type;
                        }
                     }
                  }
               }
            }
            catch
            {
            }
         }
      }

      /// <summary>
      /// Scans types marked with GroupAttribute and registers their public static methods under
      /// "Group.MethodName", skipping methods with ExcludeAttribute and methods that IsEditable
      /// rejects. Same-named methods in one group end up in one Overloads collection, whatever type
      /// or assembly they come from.
      /// </summary>
      private static void FindFunctions(Assembly assembly, bool licensed)
      {
         foreach (Module module in assembly.GetModules())
         {
            try
            {
               foreach (Type type in module.GetTypes())
               {
                  object[] attr = type.GetCustomAttributes(typeof(GroupAttribute), false);
                  if (attr.Length == 0)
                  {
                     continue;
                  }
                  GroupAttribute gAtt = (GroupAttribute)attr[0];
                  foreach (MethodInfo info in type.GetMethods(BindingFlags.Static | BindingFlags.Public))
                  {
                     if (info.GetCustomAttributes(typeof(ExcludeAttribute), false).Length != 0)
                     {
                        continue;
                     }
                     string groupName = gAtt.GroupName;
                     string key = string.Format("{0}.{1}", groupName, info.Name);
                     // Created without a collection and tested for editability first, so no empty
                     // group is registered for a name whose methods are all rejected.
                     Method mi = new Method(info, groupName, null);
                     if (!mi.IsEditable())
                     {
                        continue;
                     }
                     if (!m_functions.ContainsKey(key))
                     {
                        // The licensed flag comes from the assembly that first contributes this
                        // key.
                        m_functions.Add(key, new Overloads(licensed));
                     }

                     mi.m_overloads = m_functions[key];
                     m_functions[key].Add(mi);
                     if (mi.m_isDefaultOverload)
                     {
                        mi.m_overloads.m_defaultOverload = mi;
                     }
                     // An OverloadsDescriptionAttribute always sets the group text, and the last
                     // one scanned wins; otherwise the first method description seen fills it
                     // once. With method descriptions "Adds ints" then "Adds doubles", the group
                     // shows "Adds ints".
                     if (mi.m_overloadsDescription != null)
                     {
                        mi.m_overloads.m_description = mi.m_overloadsDescription;
                     }
                     if (mi.Description != null && mi.Overloads.Description == null)
                     {
                        mi.m_overloads.m_description = mi.Description;
                     }

                     // Dictionary.Add throws when a 32-bit name is already registered; the
                     // module's catch below then stops the scan of that module's remaining types.
                     foreach (Name32Attribute name32 in info.GetCustomAttributes(typeof(Name32Attribute), false))
                     {
                        m_functions32.Add(name32.Name, mi);
                     }
                  }
               }
            }
            catch
            {
            }
         }
      }

      /// <summary>
      /// Moves the PropertyChanged subscription from the old group to the new one, so only the
      /// selected group drives OnSelectedOverloadsPropertyChanged. An unlicensed group shows an
      /// error on the function label and disables argument entry; any other value, null included,
      /// clears that error and re-enables the table.
      /// </summary>
      private void SetSelectedOverloads(Overloads value)
      {
         if (m_selectedOverloads != null)
         {
            m_selectedOverloads.PropertyChanged -= OnSelectedOverloadsPropertyChanged;
         }
         m_selectedOverloads = value;
         if (m_selectedOverloads != null)
         {
            m_selectedOverloads.PropertyChanged += OnSelectedOverloadsPropertyChanged;
            if (!m_selectedOverloads.m_licensed)
            {
               m_errorProvider.SetError(m_labelFunctionName, LocalizedString("FunctionPanel.ds.An additional license is required to run this function."));
               m_tableLayoutPanel.Enabled = false;
               return;
            }
         }
         m_errorProvider.SetError(m_labelFunctionName, "");
         m_tableLayoutPanel.Enabled = true;
      }

      private void OnSelectedOverloadsPropertyChanged(object sender, IPropertyChangedEventArgs e)
      {
         // Keeps the view in step when code outside the view changes a group's current overload;
         // changes in other groups are ignored.
         if (e.PropertyName == "CurrentMethod")
         {
            if (SelectedMethod != null && sender == SelectedMethod.Overloads)
            {
               SelectedMethod = SelectedMethod.Overloads.CurrentMethod;
            }
         }
      }

      private void OnPanel2Layout(object sender, LayoutEventArgs e)
      {
         // Column 1 gets what remains after columns 0 and 2, the table's left offset and its
         // margins: a 300-pixel panel with columns of 100 and 20, offset 3 and margins 3 and 3
         // gives 300 - 100 - 20 - 3 - 3 - 3 = 171 pixels per editor.
         int[] widths = m_tableLayoutPanel.GetColumnWidths();
         int w0 = m_splitContainer.Panel2.ClientSize.Width - widths[0] - widths[2] - m_tableLayoutPanel.Left - m_tableLayoutPanel.Margin.Left - m_tableLayoutPanel.Margin.Right;
         // Make all editors as wide as possible.
         for (int i = 0; i < m_tableLayoutPanel.RowCount; i++)
         {
            Control c = m_tableLayoutPanel.GetControlFromPosition(1, i);
            if (c != null) c.Width = w0;
         }
         base.OnResize(e);
      }

      private void OnComboBoxFunctionNameSelectedValueChanged(object sender, EventArgs e)
      {
         if (m_comboBoxFunctionName.SelectedItem != null)
         {
            // Choosing a function selects its group's current overload, which is the one last
            // selected in that group or the default overload set while overloads were added.
            SelectedMethod = (m_comboBoxFunctionName.SelectedItem as Overloads).CurrentMethod;
         }
      }

      private void OnComboBoxFunctionNameListBoxMouseMove(object sender, MouseEventArgs e)
      {
         // Shows the hovered function's group description as a tooltip; the text changes only when
         // the hovered index changes.
         int index = m_comboBoxFunctionName.ListBox.IndexFromPoint(e.Location);
         if (index >= 0 && index < m_comboBoxFunctionName.ListBox.Items.Count)
         {
            if (index != m_functionNameListBoxItemAtMouseCursor)
            {
               m_functionNameListBoxItemAtMouseCursor = index;
               object o = m_comboBoxFunctionName.ListBox.Items[index];
               // The list items are read through a property named Value, found by reflection among
               // public and non-public members, and cast to Overloads.
               Overloads value = o.GetType().GetProperty("Value", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy).GetValue(o, null) as Overloads;
               m_overloadsToolTip.SetToolTip(m_comboBoxFunctionName.ListBox, value.Description);
               m_overloadsToolTip.Active = true;
            }
         }
      }

      private void OnComboBoxFunctionNameListBoxMouseLeave(object sender, EventArgs e)
      {
         // Disposing and recreating the tooltip hides it at once; the new one stays inactive until
         // the next hover.
         m_overloadsToolTip.Dispose();
         m_overloadsToolTip = new ToolTip();
         m_overloadsToolTip.Active = false;
      }

      private void OnListBoxOverloadsSelectedValueChanged(object sender, EventArgs e)
      {
         // The list holds the Method objects added by the SelectedMethod setter, so the selected
         // item is passed straight back to it.
         SelectedMethod = m_listBoxOverloads.SelectedItem as Method;
      }

      private void OnListBoxOverloadsMouseMove(object sender, MouseEventArgs e)
      {
         int index = m_listBoxOverloads.IndexFromPoint(e.Location);
         if (index >= 0 && index < m_listBoxOverloads.Items.Count)
         {
            if (index != m_overloadsListBoxItemAtMouseCursor)
            {
               m_overloadsListBoxItemAtMouseCursor = index;
               // List positions match the group's order because the setter filled the list from
               // that collection.
               Method m = m_selectedMethod.Overloads[m_overloadsListBoxItemAtMouseCursor];
               // The tooltip shows the full text only when it is wider than the list box;
               // otherwise it is cleared with null.
               int textWidth = (int)m_listBoxOverloads.CreateGraphics().MeasureString(m.ToString(), m_listBoxOverloads.Font).Width;
               m_toolTip.SetToolTip(m_listBoxOverloads, textWidth > m_listBoxOverloads.Width ? m.ToString() : null);
            }
         }
      }

      private void OnButtonInvokeClick(object sender, EventArgs e)
      {
         // Re-arms the tick handler for this click; the method then runs on the first tick, after
         // the disabled button has had a chance to paint.
         m_skipTickEvent = false;
         m_buttonInvoke.Enabled = false;
         m_timer.Enabled = true;	// The Timer is here to allow to repaint the FunctionView as disabled.

         if (m_selectedMethod!=null && m_selectedMethod.m_progress)
         {
            using (ProgressContext m = new ProgressContext())
            {
            }
         }
      }

      private void OnTimerTick(object sender, EventArgs e)
      {
         // Only the first tick after a click runs the method; the flag and the disabled timer keep
         // further ticks from invoking it again.
         if (m_skipTickEvent) return;
         m_skipTickEvent = true;
         m_timer.Enabled = false;
         try
         {
            Invoke();
         }
         catch (global::System.Exception ex)
         {
            if (Jaltevio.Library.ExceptionHandler.GetException(ex) is CancelException) // The cancel event was handled by an event handler.
            {
            }
            else
            {
               // Every other failure goes to the library handler, so no exception escapes the
               // timer event.
               Jaltevio.Library.ExceptionHandler.HandleException(ex);
            }
         }
         finally
         {
            // The button is enabled again whatever the outcome, and the current progress context
            // is cleared.
            m_buttonInvoke.Enabled = true;
            ProgressContext.CurrentProgressContext = null;
         }
      }

      private static string LocalizedGroupName(string groupName)
      {
         // Falls back to the raw group name when no translation exists.
         string ret = LocalizedString(groupName, Localization.TranslationOptionsEnum.toSearchAll | Localization.TranslationOptionsEnum.toNoDefault);
         return string.IsNullOrEmpty(ret) ? groupName : ret;
      }

      #endregion Private methods

      #region Internal methods

      private void UpdateAll()
      {
         // The combo box shows the group only when the selected method is that group's current
         // overload, which the SelectedMethod setter has just ensured.
         if (SelectedMethod != null && SelectedMethod.Overloads.CurrentMethod == SelectedMethod)
         {
            m_comboBoxFunctionName.SelectedItem = SelectedMethod.Overloads;
         }
         UpdateTable();
      }

      /// <summary>
      /// Resets the values of the table and updates it with the information for the active method.
      ///</summary>
      private void UpdateTable()
      {
         // Rebuilds the table from scratch under suspended layout: one label and editor row per
         // parameter, then one row per displayable interactor.
         m_tableLayoutPanel.SuspendLayout();

         m_tableLayoutPanel.RowCount = 0;
         m_tableLayoutPanel.Controls.Clear();

         if (m_selectedMethod != null)
         {
            Method mi = m_selectedMethod;
            ParameterInfo[] parameters = mi.MethodInfo.GetParameters();
            ObjectCollection interactors = mi.DisplayableInteractors();
            int iCount = interactors != null ? interactors.Count : 0;
            m_tableLayoutPanel.RowCount = parameters.Length + iCount;

            int[] widths = m_tableLayoutPanel.GetColumnWidths();
            int w0 = m_splitContainer.Panel2.ClientSize.Width - widths[0] - widths[2] - m_tableLayoutPanel.Left - m_tableLayoutPanel.Margin.Left - m_tableLayoutPanel.Margin.Right;
            Label[] namesLabels = new Label[parameters.Length];
            IArgumentEditor[] editors = new IArgumentEditor[parameters.Length];

            for (int i = 0; i < parameters.Length; i++)
            {
               ParameterInfo info = parameters[i];
               Label label = new Label();
               label.AutoEllipsis = true;
               label.Dock = DockStyle.Fill;
               label.AutoSize = false;
               label.TextAlign = ContentAlignment.MiddleLeft;
               label.Text = mi.ParameterNames[i];
               namesLabels[i] = label;
               // Editors belong to the Method and are reused whenever that method is shown again,
               // which keeps their values.
               editors[i] = mi.Editor(i);
            }

            // Must follow the Editor calls above; it applies default values only the first time
            // this Method is shown.
            mi.SetEditorsMethodAndDefaultValue();

            for (int i = 0; i < parameters.Length; i++)
            {
               Control editor = editors[i] as Control;
               m_tableLayoutPanel.Controls.Add(namesLabels[i], 0, i);
               m_tableLayoutPanel.Controls.Add(editor, 1, i);
               editor.Width = w0;
            }

            for (int i = 0; i < iCount; i++)
            {
               Control c = interactors[i] as Control;
               c.Visible = true;
               c.Dock = DockStyle.Fill;
               // Unnamed interactors take only the editor column and leave the label cell empty.
               if (!string.IsNullOrEmpty(c.Name))
               {
                  Label label = new Label();
                  label.AutoEllipsis = true;
                  label.Dock = DockStyle.Fill;
                  label.AutoSize = false;
                  label.TextAlign = ContentAlignment.MiddleLeft;
                  label.Text = c.Name;
                  m_tableLayoutPanel.Controls.Add(label, 0, i + parameters.Length);
               }
               m_tableLayoutPanel.Controls.Add(c, 1, i + parameters.Length);
            }

            // ValueChanged is moved from the previous method's editors to the new ones, so only
            // the visible editors trigger validation; m_editors starts as an empty array, so the
            // first unsubscribe loop does nothing.
            foreach (IArgumentEditor editor in m_editors)
            {
               editor.ValueChanged -= OnEditorValueChanged;
            }
            m_editors = editors;
            foreach (IArgumentEditor editor in m_editors)
            {
               editor.ValueChanged += OnEditorValueChanged;
            }
            // Validates the initial values at once to set CanInvoke; the null sender keeps
            // ArgumentEditorValueChanged from being raised.
            OnEditorValueChanged(null, null);
         }

         m_tableLayoutPanel.ResumeLayout();
      }

      /// <summary>
      /// Reads one value per parameter from the editors and converts it to the parameter type; out
      /// parameters are passed as null. Error messages appear only while the table is enabled, so
      /// for an unlicensed group the values are still read but nothing is shown.
      /// </summary>
      private object[] GetArgs(out bool missingArgs)
      {
         Method mi = m_selectedMethod;
         object[] ret = new object[mi.Parameters.Length];
         if (m_tableLayoutPanel.Enabled) m_errorProvider.Clear();
         missingArgs = false;
         for (int i = 0; i < ret.Length; i++)
         {
            if (mi.Parameters[i].IsOut)
            {
               ret[i] = null;
            }
            else
            {
               ret[i] = mi.Editor(i).Value;
               // Clears this argument's stored message before checking it again.
               mi.SetError(i, null, null);
               if (ret[i] == null)
               {
                  if (!mi.NullValueAllowed(i))
                  {
                     missingArgs = true;
                     if (m_tableLayoutPanel.Enabled) mi.SetError(i, LocalizedString("FunctionView.Value not set"), m_errorProvider);
                  }
               }
               else
               {
                  Type pt = mi.Parameters[i].ParameterType;
                  // Values for by-ref parameter types are passed without conversion.
                  if (!pt.IsByRef)
                  {
                     Type t = ret[i].GetType();
                     if (pt != t) // Not same type (Array == Array and Enum == Enum)
                     {
                        // A value of a derived type is passed as it is. Otherwise a string for an
                        // enum parameter is parsed by member name, e.g. "Friday" for DayOfWeek,
                        // and any other value goes through Convert.ChangeType, e.g. the string "3"
                        // for an Int32 parameter becomes 3.
                        if (!Jaltevio.System.Helper.IsDerivedFrom(t, pt))
                        {
                           try
                           {
                              if (pt.IsEnum && ret[i] is string)
                              {
                                 ret[i] = Enum.Parse(pt, (string)ret[i]);
                              }
                              else
                              {
                                 ret[i] = Convert.ChangeType(ret[i], pt);
                              }
                           }
                           catch
                           {
                              // A failed conversion counts like a missing value, which keeps
                              // invoking disabled, and the element keeps its unconverted value.
                              missingArgs = true;
                              if (m_tableLayoutPanel.Enabled) mi.SetError(i, string.Format(LocalizedString("FunctionView.Value cannot be converted to '{0}'"), pt.Name), m_errorProvider);
                           }
                        }
                     }
                  }
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Revalidates every argument after an editor change. Rules run only when every argument has
      /// a usable value, and any exception from them is ignored. Each rule error is shown on its
      /// editor unless that editor already has a message, and it disables invoking; a null error
      /// array enables it.
      /// </summary>
      private void OnEditorValueChanged(object sender, EventArgs e)
      {
         if (m_selectedMethod != null)
         {
            bool missingArgs;
            object[] args = GetArgs(out missingArgs);
            if (!missingArgs)
            {
               Pair<int, string>[] errors = null;
               try
               {
                  m_selectedMethod.ApplyRules(args, ref errors);
               }
               catch { }
               if (errors != null)
               {
                  Method mi = m_selectedMethod;
                  foreach (Pair<int, string> p in errors)
                  {
                     int i = p.First;
                     Control editor = mi.Editor(i) as Control;
                     if (string.IsNullOrEmpty(m_errorProvider.GetError(editor))) // Error already set?
                     {
                        CanInvoke = false;
                        mi.SetError(i, p.Second, m_errorProvider);
                     }
                  }
               }
               else
               {
                  CanInvoke = true;
               }
            }
            else
            {
               CanInvoke = false;
            }
         }
         if (m_argumentEditorValueChanged != null && sender != null)
         {
            // Forwarded only for real editor changes, not for the initial call from UpdateTable.
            m_argumentEditorValueChanged.Invoke(new object[] { this, new ArgumentEditorValueChangedEventArgs(sender as IArgumentEditor) });
         }
      }

      private void SetCanInvoke(bool value)
      {
         // The target named by the CanInvoke setter.
         m_buttonInvoke.Enabled = value;
      }

      /// <summary>
      /// Native export used by SkipAssembly as the license check; a result of 0 marks an assembly's
      /// functions as unlicensed.
      /// </summary>
      [DllImport("Jaltevio_.dll", EntryPoint = "_Dummy", CallingConvention = CallingConvention.Cdecl)]
      private static extern int _Dummy(int i);

      /// <summary>
      /// Uses the runtime-provided Set(int, T) method of one-dimensional array types, whose second
      /// parameter is the element type: for DayOfWeek[] this is Set(Int32, DayOfWeek), so the
      /// result is true.
      /// </summary>
      internal static bool IsEnumArray(Type type)
      {
         if (!type.IsArray) return false;
         return type.GetMethod("Set").GetParameters()[1].ParameterType.IsEnum;
      }

      internal static Type GetArrayItemType(Type arrayType)
      {
         // Same technique as IsEnumArray, returning the element type, e.g. Double for Double[].
         return arrayType.GetMethod("Set").GetParameters()[1].ParameterType;
      }

      #endregion Internal methods

      #endregion Methods

      #region Fields

      // Collections of functions and their over overloads.
      private static Dictionary<string, Overloads> m_functions = new Dictionary<string, Overloads>();
      /// <summary>
      /// Maps each name from a Name32Attribute to its Method; each name can be registered only
      /// once.
      /// </summary>
      private static Dictionary<string, Method> m_functions32 = new Dictionary<string, Method>();

      internal static Dictionary<Type, Type> m_editorTypes = new Dictionary<Type, Type>();	// The editors to be used for a specific type.

      // We must ignore these assemblies. References to them are either not needed or cannot be resolved if not present in the TypeLibrary.
      private static Dictionary<string, bool> m_assembliesToIgnore = new Dictionary<string, bool>();

      // These assemblies are present, but they may not be licensed.
      private static Dictionary<string, int> m_assembliesWithLicense = new Dictionary<string, int>();

      /// <summary>
      /// Newest first, one entry per method Key, shared by all views and never trimmed.
      /// </summary>
      private static StrongCollection<Method> m_recentlyUsedMethods = new StrongCollection<Method>();
      /// <summary>
      /// One menu for all views, rebuilt on every click.
      /// </summary>
      private static ContextMenuStrip m_recentlyUsedMethodsMenu = new ContextMenuStrip();
      private static int m_recentlyUsedMethodsMaximumSize = 10;
      /// <summary>
      /// The group whose PropertyChanged is subscribed, kept apart from m_selectedMethod so that
      /// SetSelectedOverloads can unsubscribe from the previous group.
      /// </summary>
      private Overloads m_selectedOverloads;
      private Method m_selectedMethod;

      // The difference between ListBox and combo box heights.
      private int m_splitterDelta;
      private int m_deltaY;	// The difference between the bottoms of the SplitContainer and the Invoke button.

      /// <summary>
      /// The editors currently wired to OnEditorValueChanged; separate from each Method's own
      /// editor array.
      /// </summary>
      private IArgumentEditor[] m_editors = new IArgumentEditor[0];

      private ErrorProvider m_errorProvider = new ErrorProvider();
      /// <summary>
      /// Hovered item indices, -1 when none, so tooltips are updated only when the mouse moves to
      /// another item.
      /// </summary>
      private int m_functionNameListBoxItemAtMouseCursor = -1;
      private int m_overloadsListBoxItemAtMouseCursor = -1;

      private Timer m_timer = new Timer();	// Timer used to delay the running of the selected function in order to enable the FunctionView to repaint as disabled before invocation.
      private ToolTip m_overloadsToolTip = new ToolTip();
      /// <summary>
      /// Set by the first tick after a click, so later ticks from the same click do nothing.
      /// </summary>
      private bool m_skipTickEvent = false;

      // The delegates.
      private WeakMulticastDelegate m_propertyChanging;
      private WeakMulticastDelegate m_propertyChanged;
      private WeakMulticastDelegate m_argumentEditorValueChanged;
      private WeakMulticastDelegate m_invoking;
      private WeakMulticastDelegate m_invoked;
      /// <summary>
      /// Static, so HelpRequested subscribers hear requests from every view.
      /// </summary>
      private static WeakMulticastDelegate m_helpRequested;

      #endregion Fields
   }
}
