using System;
using System.Collections.Generic;
using System.Reflection;

namespace Jaltevio.Scripting.BasicScript
{
    /// <summary>
    /// The BasicScript plug-in's registry: the script functions it gives the engine (the public
    /// static methods of the classes marked FunctionsClass, under the class prefix and their name
    /// or FunctionName, less those marked Exclude), the text converters the recorder writes values
    /// with, and the managed objects the engine holds by address. The program's loader creates it as
    /// a scripting library; the core's Library members stand under its name for the functions.
    /// </summary>
    public class Library : Jaltevio.Library, ILibrary
    {
        /// <summary>
        /// One overload of a script function.
        /// </summary>
        internal class Function
        {
            internal MethodInfo m_method;

            internal Function(MethodInfo method)
            {
                m_method = method;
            }
        }

        /// <summary>
        /// Writes a value as script text through a method marked TextConverter, which takes the
        /// value alone, or the value, the declarations it needs and the debugger view.
        /// </summary>
        public class TextConverter
        {
            private MethodInfo m_method;
            private ParameterInfo[] m_parameters;

            public TextConverter(MethodInfo method)
            {
                m_method = method;
                m_parameters = method.GetParameters();
                string name = string.Format("{0}.{1}", method.DeclaringType.FullName, method.Name);
                if (method.ReturnType != typeof(string))
                {
                    throw new Exception(string.Format(Jaltevio.Library.LocalizedString("TextConverter method should return a String: {0}"), name));
                }
                if (m_parameters.Length != 1 && m_parameters.Length != 3)
                {
                    throw new Exception(string.Format(Jaltevio.Library.LocalizedString("TextConverter method should have one or three arguments: {0}"), name));
                }
            }

            /// <summary>
            /// The type of the values written, without the reference of a ref parameter.
            /// </summary>
            public Type ConvertedType
            {
                get
                {
                    Type type = m_parameters[0].ParameterType;
                    return type.IsByRef ? type.GetElementType() : type;
                }
            }

            public string Convert(object value, ref string[] dependencies, DebuggerView debuggerView)
            {
                if (m_parameters.Length == 1)
                {
                    return (string) m_method.Invoke(null, new object[] { value });
                }
                object[] args = new object[] { value, dependencies, debuggerView };
                string text = (string) m_method.Invoke(null, args);
                dependencies = (string[]) args[1];
                return text;
            }
        }

        internal static Dictionary<string, List<Function>> m_functionsDictionary = new Dictionary<string, List<Function>>();
        internal static Dictionary<MethodInfo, string> m_reverseFunctionsDictionary = new Dictionary<MethodInfo, string>();
        internal static Dictionary<string, TextConverter> m_textConvertersDictionary = new Dictionary<string, TextConverter>();
        internal static Dictionary<uint, IntPtr> m_managedObjectsDictionary = new Dictionary<uint, IntPtr>();

        /// <summary>
        /// The value of an argument the script left out.
        /// </summary>
        internal static object m_missingParameter = Missing.Value;

        private static bool m_initialized;

        private static Jaltevio.System.Functions.FunctionViewDialog m_functionViewDialog;

        /// <summary>
        /// The dialog in which the plug-in shows a function, its arguments to set before it runs;
        /// the Developer activity records the calls made from it as it does those of its own view.
        /// </summary>
        public static Jaltevio.System.Functions.FunctionViewDialog FunctionViewDialog
        {
            get
            {
                if (m_functionViewDialog == null)
                {
                    m_functionViewDialog = new Jaltevio.System.Functions.FunctionViewDialog();
                }
                return m_functionViewDialog;
            }
        }

        public Type DebuggerViewType
        {
            get { return typeof(DebuggerView); }
        }

        /// <summary>
        /// The plug-in has no immediate view.
        /// </summary>
        public Type ImmediateViewType
        {
            get { return null; }
        }

        void Jaltevio.System.ILibrary.Initialize()
        {
            Initialize();
        }

        void Jaltevio.System.ILibrary.Terminate()
        {
        }

        /// <summary>
        /// Registers the functions and text converters of the loaded assemblies, once.
        /// </summary>
        public static new void Initialize()
        {
            if (m_initialized)
            {
                return;
            }
            m_initialized = true;
            AutoRegister(true, true);
        }

        /// <summary>
        /// Registers again, from every loaded assembly, the script functions and or the text
        /// converters.
        /// </summary>
        public static void AutoRegister(bool functions, bool textConverters)
        {
            if (functions)
            {
                m_functionsDictionary.Clear();
                m_reverseFunctionsDictionary.Clear();
            }
            if (textConverters)
            {
                m_textConvertersDictionary.Clear();
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types;
                }
                foreach (Type type in types)
                {
                    if (type == null)
                    {
                        continue;
                    }
                    object[] attributes = type.GetCustomAttributes(typeof(FunctionsClassAttribute), false);
                    if (attributes.Length == 0)
                    {
                        continue;
                    }
                    string prefix = ((FunctionsClassAttribute) attributes[0]).Prefix ?? "";
                    foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
                    {
                        if (method.IsDefined(typeof(TextConverterAttribute), false))
                        {
                            if (textConverters)
                            {
                                TextConverter converter = new TextConverter(method);
                                m_textConvertersDictionary[converter.ConvertedType.FullName] = converter;
                            }
                        }
                        else if (functions && !method.IsSpecialName && !method.IsDefined(typeof(ExcludeAttribute), false))
                        {
                            object[] names = method.GetCustomAttributes(typeof(FunctionNameAttribute), false);
                            string name = prefix + (names.Length > 0 ? ((FunctionNameAttribute) names[0]).Name : method.Name);
                            List<Function> overloads;
                            if (!m_functionsDictionary.TryGetValue(name, out overloads))
                            {
                                overloads = new List<Function>();
                                m_functionsDictionary.Add(name, overloads);
                            }
                            overloads.Add(new Function(method));
                            m_reverseFunctionsDictionary[method] = name;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An enumeration value as script text: its constant names, joined by Or for flags.
        /// </summary>
        public static string EnumToString(object value)
        {
            return value.ToString().Replace(", ", " Or ");
        }
    }
}
