/*
 * Turns runtime values into C# source text, so a debugger view can write a called function and its
 * arguments out as script code. The static constructor scans every loaded assembly, and each one
 * loaded later, for public static methods marked as text converters inside classes marked as
 * function classes. Each match is wrapped in a TextConverter and stored by the full name of its
 * first parameter's type. Convert calls that method with one, three or four arguments. Simple
 * values come back as an inline expression. Objects that need statements of their own get a
 * variable name from the DebuggerView and declaration lines through an out array. They are then
 * remembered by weak reference, so converting the same object again returns the existing name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jaltevio.System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.CodeDom;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using Jaltevio.Windows;
using System.IO;
using static Jaltevio.Library;
using Jaltevio.Geometry;
using static Jaltevio.ExtensionMethods;
using Jaltevio.ObjectSets;
using Jaltevio.Math;
using Jaltevio.Geometry.TwoD;
using Exception = System.Exception;

namespace Jaltevio.Scripting.CSharp
{
	[FunctionsClass]
	public class Library : Jaltevio.Library, ILibrary
	{
		/// <summary>
		/// Converters keyed by the full name of the converter method's first parameter type, e.g.
		/// "System.Boolean" for ToText(bool). A later registration for the same key replaces the
		/// earlier one, so the assembly scanned last wins.
		/// </summary>
		public static global::System.Collections.Generic.Dictionary<string, TextConverter> m_textConvertersDictionary = new global::System.Collections.Generic.Dictionary<string, TextConverter>();
		/// <summary>
		/// Assembly file names, without extension, whose types are never scanned for converters.
		/// Only the keys are consulted; the bool values carry no meaning.
		/// </summary>
		static global::System.Collections.Generic.Dictionary<string, bool> m_assembliesToIgnore = new global::System.Collections.Generic.Dictionary<string, bool>();

		/// <summary>
		/// The order here matters. The load handler is attached before the scan, so assemblies
		/// pulled in while scanning are not missed. While m_assembliesLoadedDuringInit is non-null
		/// the handler only queues them, and the loop below drains that queue.
		/// </summary>
		static Library()
		{
			// Lets this assembly's resource table answer translation requests; see
			// OnTranslationRequested.
			Jaltevio.Library.Translator.TranslationRequested += new Jaltevio.System.Localization.TranslationRequestedEventHandler(OnTranslationRequested);

			// Register readers and writers
			Writer writer = new Writer();
			// The reader is built around the same writer instance, and both are added to the
			// global reader and writer lists.
			Reader reader = new Reader(writer);
			Jaltevio.IO.Globals.Readers.Add(reader);
			Jaltevio.IO.Globals.Writers.Add(writer);

			FocusWatcher.LowLevelTypes.Add(typeof(DebuggerView));

			// Add default ignored assemblies
			string[] filesToIgnore = new string[]
			{
				"Jaltevio.Scripting.Python",
				"Jaltevio.Scripting.BasicScript",
				"WeifenLuo.WinFormsUI.Docking",
				"Microsoft.Scripting",
				"Microsoft.Scripting.Core",
				"Microsoft.Scripting.ExtensionAttribute",
				"IronPython",
				"IronPython.Modules",
				"Fireball.Core",
				"Fireball.Windows.Forms",
				"Fireball.CodeEditor",
				"Fireball.SyntaxDocument",
				"Fireball.Win32",
				"Fireball.CodeEditor.SyntaxFiles",
				"mscorlib",
				"System.Xml",
				"System",
				"System.Drawing",
				"System.Windows.Forms",
				"System.Core",
				"System.Configuration",
				"C1.Win.C1Chart.2",
				"DotNetMagic2005",
				"C1.Win.C1FlexGrid.2",
				"System.Design",
				"Accessibility",
				"System.Drawing.Design",
				"System.Data.SqlXml",
				"System.Security",
				"System.Data",
				"System.Transactions",
				"System.Web",
				"System.Xaml",
				"Microsoft.Build.Framework",
				"System.ComponentModel.DataAnnotations",
				"System.Runtime.Caching",
				"System.Web.ApplicationServices",
			};
			// Dictionary.Add throws on a duplicate key, so each name may appear only once in the
			// list above.
			foreach( string ignore in filesToIgnore )
			{
				m_assembliesToIgnore.Add( ignore, true );
			}

			AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler( OnAssemblyLoad );
			m_assembliesLoadedDuringInit = new List<global::System.Reflection.Assembly>();
			foreach( global::System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies() )
			{
				FindConverters( assembly );
			}
			// Each round swaps in a fresh list before scanning. Assemblies loaded by this round's
			// scanning therefore land in the next round instead of in the list being enumerated,
			// and the loop ends once a round loads nothing new.
			while( m_assembliesLoadedDuringInit.Count > 0 )
			{
				List<global::System.Reflection.Assembly> list = m_assembliesLoadedDuringInit;
				m_assembliesLoadedDuringInit = new List<global::System.Reflection.Assembly>();
				foreach( global::System.Reflection.Assembly assembly in list )
				{
					FindConverters( assembly );
				}
			}
			// From here on, OnAssemblyLoad scans each newly loaded assembly at once instead of
			// queuing it.
			m_assembliesLoadedDuringInit = null;
		}

		/// <summary>
		/// Resource keys hold newlines as the two characters backslash and n. The text is escaped
		/// before lookup and the translation unescaped after, e.g. "A\nB" is looked up as "A\\nB".
		/// A request another handler already answered is skipped, and a missing key leaves
		/// Translated false.
		/// </summary>
		private static void OnTranslationRequested( object sender, Jaltevio.System.Localization.ITranslationRequestedEventArgs e )
		{
			if( e.Translated ) return;
			string translated = Jaltevio.Scripting.CSharp.Properties.Resources.ResourceManager.GetString( e.Text.Replace( "\n", "\\n" ) );
			if( translated != null )
			{
				e.Translation = translated.Replace( "\\n", "\n" );
				e.Translated = true;
			}

		}

		public Type DebuggerViewType
		{
			get { return typeof( DebuggerView ); }
		}

		public Type ImmediateViewType
		{
			get { return typeof( ImmediateView ); }
		}

		#region ILibrary Members

		static List<global::System.Reflection.Assembly> m_assembliesLoadedDuringInit = null;

		/// <summary>
		/// Runs on every assembly load in the domain. During the static constructor's scan the
		/// assembly is only queued, so FindConverters is not re-entered from inside a scan.
		/// </summary>
		static void OnAssemblyLoad( object sender, AssemblyLoadEventArgs e )
		{
			if( m_assembliesLoadedDuringInit != null )
			{
				m_assembliesLoadedDuringInit.Add( e.LoadedAssembly );
			}
			else
				FindConverters( e.LoadedAssembly );
		}

		/// <summary>
		/// For every type carrying FunctionsClassAttribute (not inherited), each public static
		/// method carrying TextConverterAttribute is wrapped and stored in
		/// m_textConvertersDictionary, keyed by its converted type.
		/// </summary>
		static void FindConverters( global::System.Reflection.Assembly assembly )
		{
			// Location can throw for some assemblies, such as dynamic ones. The empty catch then
			// lets the scan go ahead as if the assembly were not on the ignore list.
			try
			{
				if( m_assembliesToIgnore.ContainsKey( Path.GetFileNameWithoutExtension( assembly.Location ) ) )
					return;
			}
			catch
			{
			}
			foreach( global::System.Reflection.Module module in assembly.GetModules() )
			{
				// GetTypes throws when some types fail to load. The empty catch drops the rest of
				// that module and moves on to the next.
				try
				{
					foreach( Type type in module.GetTypes() )
					{
						object[] c_attributes = type.GetCustomAttributes( typeof( FunctionsClassAttribute ), false );
						if( c_attributes.Length > 0 )
						{
							FunctionsClassAttribute fca = c_attributes[0] as FunctionsClassAttribute;

							foreach( global::System.Reflection.MethodInfo mi in type.GetMethods( global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.Public ) )
							{
								if( mi.GetCustomAttributes( typeof( TextConverterAttribute ), false ).Length != 0 )
								{
									// A method of the wrong shape makes the TextConverter
									// constructor throw. The error is handed to ExceptionHandler
									// and scanning continues with the next method.
									try
									{
										TextConverter tc = new TextConverter( mi );

										// For ToText(ref object, ...) the first parameter is a
										// by-ref type, so the key is "System.Object&", not
										// "System.Object".
										string key = tc.ConvertedType.FullName;
										if( m_textConvertersDictionary.ContainsKey( key ) )
										{
											m_textConvertersDictionary[key] = tc;
										}
										else
										{
											m_textConvertersDictionary.Add( key, tc );
										}
									}
									catch( Exception ex )
									{
										ExceptionHandler.HandleException( ex );
									}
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
		/// Wraps one converter method and checks its shape once. Convert then calls it by
		/// reflection with as many arguments as it declares.
		/// </summary>
		public class TextConverter
		{
			public Type ConvertedType
			{
				get;
				private set;
			}
			public global::System.Reflection.MethodInfo Method
			{
				get;
				private set;
			}

			/// <summary>
			/// Always 1, 3 or 4, since the constructor rejects any other count.
			/// </summary>
			public int ParameterCount
			{
				get { return m_parameters.Length; }
			}

			global::System.Reflection.ParameterInfo[] m_parameters;

			/// <summary>
			/// Rejects instance methods, methods not returning String, and methods without one,
			/// three or four parameters. Each failure throws with the method's full name, e.g.
			/// "Library.ToText". The first parameter's type becomes ConvertedType.
			/// </summary>
			public TextConverter( global::System.Reflection.MethodInfo method )
			{
				Method = method;

				string name = string.Format( "{0}.{1}", Method.DeclaringType.FullName, Method.Name );

				if( !Method.IsStatic )
				{
					throw new Exception( string.Format( LocalizedString( "TextConverter method should be static: {0}" ), name ) );
				}
				if( method.ReturnType != typeof( String ) )
				{
					throw new Exception( string.Format( LocalizedString( "TextConverter method should return a String: {0}" ), name ) );
				}
				m_parameters = method.GetParameters();
				if(
					!( m_parameters.Length == 1 ||
					m_parameters.Length == 3 ||
					m_parameters.Length == 4 )
					)
				{
					throw new Exception( string.Format( LocalizedString( "TextConverter method should have one, three or four arguments: {0}" ), name ) );
				}

				ConvertedType = m_parameters[0].ParameterType;
			}

			/// <summary>
			/// Dispatches on the converter's parameter count. One-parameter converters get only the
			/// value and leave declarationText untouched. Three-parameter ones also get
			/// declarationText and the debugger view, and four-parameter ones get pi as well.
			/// </summary>
			public string Convert( object value, ref string[] declarationText, object debuggerView, global::System.Reflection.ParameterInfo pi )
			{
				string retValue = null;
				switch( m_parameters.Length )
				{
					case 1:
					retValue = (string)Method.Invoke( null, new object[] { value } );
					break;
					case 3:
					// MethodInfo.Invoke writes out and ref results back into the argument array,
					// so the converter's declaration lines are read back from args[1] after the
					// call.
					object[] args = new object[] { value, declarationText, debuggerView };
					retValue = (string)Method.Invoke( null, args );
					declarationText = (string[])args[1];
					break;
					case 4:
					args = new object[] { value, declarationText, debuggerView, pi };
					retValue = (string)Method.Invoke( null, args );
					declarationText = (string[])args[1];
					break;
					// Unreachable for a constructed converter, because the constructor admits only
					// 1, 3 or 4 parameters; the result would stay null.
					default:
					break;
				}
				return retValue;
			}
		}

		#endregion

		#region Format functions with parameters count

		/// <summary>
		/// Writes C# literals; bool.ToString would give "True" and "False", which do not compile.
		/// </summary>
		[TextConverter]
		public static string ToText( bool value )
		{
			return value ? "true" : "false";
		}

		[TextConverter]
		public static string ToText( string value )
		{
			// A value with a directory part is emitted as a verbatim string, so its backslashes
			// stay literal. Other strings are quoted as plain strings with escapes.
			if( HasDirectoryPart( value ) )
			{
				// A path value C:\img\a.png becomes @"C:\img\a.png". Embedded quotes are doubled,
				// which is the escape inside a verbatim string.
				return "@\"" + value.Replace( "\"", "\"\"" ) + "\"";
			}
			// Backslash is escaped first, so the backslashes added for quotes and line breaks are
			// not doubled again, e.g. say "hi" becomes "say \"hi\"". A null value becomes "".
			return "\"" + ( value ?? "" ).Replace( "\\", "\\\\" ).Replace( "\"", "\\\"" ).Replace( "\r", "\\r" ).Replace( "\n", "\\n" ) + "\"";
		}

		/// <summary>
		/// Declares a String[] variable holding the array's elements. The returned text is just the
		/// variable name, or an existing name when this exact array was converted before.
		/// </summary>
		[TextConverter]
		public static string ToText( string[] value, out string[] declarationText, DebuggerView debuggerView )
		{
			// Item1 maps variable names to weak references of the objects they hold, and Item2 is
			// the prefix used to build new names.
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				// Names are the prefix plus count + 1; with prefix "v" and two names already held,
				// the new one is "v3".
				int varName = variables.Item1.Count + 1;
				string StringArrayVariableName = string.Format( "{0}{1}", variables.Item2, varName );
				string strArrayText = string.Format( "String[] {0} = new String[{1}]\n\t\t\t{{\n", StringArrayVariableName, value.Length );
				for( int i = 0; i < value.Length; i++ )
				{
					// Each element is written as a verbatim string with its quotes doubled, one
					// per line, and a null element becomes an empty string. The last element
					// closes the initializer instead of adding a comma.
					strArrayText += "\t\t\t\t" + '@' + '\"' + ( value[i] ?? "" ).Replace( "\"", "\"\"" ) + '\"' + @"" + ( i < value.Length - 1 ? ",\n" : "\n\t\t\t}" );
				}
				declarationText = new string[] { strArrayText };
				// Registering the name is what lets a later conversion of the same array return
				// "v3" without declaring it again.
				variables.Item1[StringArrayVariableName] = new WeakReference( value );
				return StringArrayVariableName;
			}
		}

		[TextConverter]
		public static string ToText( ICoordinates value )
		{
			// Writes each axis value in order and then the axes enum fully qualified, e.g. values
			// 5 and 7 with XY axes give "new ...Coordinates(5,7, <enum type>.XY)".
			return "new Jaltevio.Geometry.Coordinates(" + string.Join( ",", Enumerable.Range( 0, value.AxisCount ).Select( n => value[n].ToString() ) ) + ", " + EnumToText( value.Axes ) + ")";
		}

		[TextConverter]
		public static string ToText( ICoordinatesD value )
		{
			// Invariant culture keeps the decimal point a dot, so 1.5 is not written as 1,5 under
			// cultures that use a comma.
			return "new Jaltevio.Geometry.CoordinatesD(" + string.Join( ",", Enumerable.Range( 0, value.AxisCount ).Select( n => value[n].ToString( CultureInfo.InvariantCulture ) ) ) + ", " + EnumToText( value.Axes ) + ")";
		}

		/// <summary>
		/// Declares a Kernel variable built from its bounds box, its weights and, for integral
		/// weights, its factor. An already declared kernel returns its existing name.
		/// </summary>
		[TextConverter]
		public static string ToText( IKernel value, out string[] declarationText, DebuggerView debuggerView )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				// The box is written as its two corner points, P1 then P2, each as X,Y, followed
				// by the bounds' axes.
				string bounds = string.Format( "{0},{1},{2},{3}", value.Bounds.P1.X, value.Bounds.P1.Y, value.Bounds.P2.X, value.Bounds.P2.Y );
				// Integral weights are cast to int and written as an int array, and the factor is
				// passed after them. Otherwise the weights are written as a double array with no
				// factor argument.
				string weights = value.IsIntegralWeights ? "new int[] { " + string.Join( ",", value.Weights.Select( w => (int)w ) ) + " }" : "new double[] { " + string.Join( ",", value.Weights.Select( w => w.ToString( CultureInfo.InvariantCulture ) ) ) + " }";
				string factor = value.IsIntegralWeights ? ", " + value.Factor.ToString( CultureInfo.InvariantCulture ) : "";
				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );
				declarationText = new string[] { "Jaltevio.Geometry.Kernel " + variableName + " = new Jaltevio.Geometry.Kernel(new Jaltevio.Geometry.Box(" + bounds + ", " + EnumToText( value.Bounds.Axes ) + "), " + weights + factor + ")" };
				variables.Item1[variableName] = new WeakReference( value );
				return variableName;
			}
		}

		[TextConverter]
		public static string ToText( INgbLUT value )
		{
			// The localized name must hold a dash. The part before it names the LUT enum member
			// and the part after it names the graph enum member, and any further dash-separated
			// parts are dropped.
			string[] enums = value.Name().LocalizedString.Split( '-' );
			string values = "Jaltevio.Geometry.PredefinedNgbLUTEnum." + enums[0] + ", Jaltevio.Geometry.PredefinedNgbGraphEnum." + enums[1];
			return "new Jaltevio.Geometry.NgbLUT(" + values + ")";
		}

		[TextConverter]
		public static string ToText( IRotation value )
		{
			// A 3-D center gets elevation, azimuth and roll. Any other dimension gets the single
			// angle Theta.
			if( Jaltevio.Geometry.Helper.SpatialDimension( value.Center ) == 3 )
			{
				return string.Format( CultureInfo.InvariantCulture, "new Jaltevio.Geometry.Rotation({0}, {1}, {2})", value.Elevation, value.Azimuth, value.Roll );
			}
			else
			{
				return string.Format( CultureInfo.InvariantCulture, "new Jaltevio.Geometry.Rotation({0})", value.Theta );
			}
		}

		[TextConverter]
		public static string ToText( Jaltevio.Geometry.TwoD.RectangleF value )
		{
			// Each coordinate carries an F suffix so the literal compiles as float, and invariant
			// culture keeps the dot as decimal separator.
			return "new Jaltevio.Geometry.TwoD.RectangleF(" + value.X1.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.Y1.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.X2.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.Y2.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + EnumToText( value.Axes ) + ")";
		}

		[TextConverter]
		public static string ToText( CircleF value )
		{
			return "new Jaltevio.Geometry.TwoD.CircleF(" + value.Center.X.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.Center.Y.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.Radius.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + EnumToText( value.Axes ) + ")";
		}

		[TextConverter]
		public static string ToText( EllipseF value )
		{
			return "new Jaltevio.Geometry.TwoD.EllipseF(" + value.X1.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.Y1.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.X2.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.Y2.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + EnumToText( value.Axes ) + ")";
		}

		[TextConverter]
		public static string ToText( Jaltevio.Geometry.TwoD.PointF value )
		{
			return "new Jaltevio.Geometry.TwoD.PointF(" + value.X.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.Y.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + EnumToText( value.Axes ) + ")";
		}

		[TextConverter]
		public static string ToText( LineF value )
		{
			return "new Jaltevio.Geometry.TwoD.LineF(" + value.X1.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.Y1.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.X2.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.Y2.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + EnumToText( value.Axes ) + ")";
		}

		/// <summary>
		/// Declares a PolygonF variable from a point collection initializer, one point per line. An
		/// already declared polygon returns its existing name.
		/// </summary>
		[TextConverter]
		public static string ToText( PolygonF value, out string[] declarationText, DebuggerView debuggerView )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );
				int pointsCount = value.Points.Count;
				string text = "Jaltevio.Geometry.TwoD.PolygonF " + variableName + " = new Jaltevio.Geometry.TwoD.PolygonF(new Jaltevio.Drawing.PointFCollection(){\n";
				for( int i = 0; i < pointsCount; i++ )
				{
					// Points before the last end with a comma. The last point closes the
					// collection initializer and appends the axes argument and the closing
					// parenthesis.
					text += i < pointsCount - 1 ? "\t\t\t\t" + DrawingPointFToText( value.Points[i] ) + ",\n" : "\t\t\t\t" + DrawingPointFToText( value.Points[i] ) + "},\n\t\t\t\t" + EnumToText( value.Axes ) + ")";
				}

				declarationText = new string[] { text };
				variables.Item1[variableName] = new WeakReference( value );
				return variableName;
			}
		}

		[TextConverter]
		public static string ToText( ChainF value, out string[] declarationText, DebuggerView debuggerView )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );
				int pointsCount = value.Points.Count;
				string text = "Jaltevio.Geometry.TwoD.ChainF " + variableName + " = new Jaltevio.Geometry.TwoD.ChainF(new Jaltevio.Drawing.PointFCollection(){\n";
				for( int i = 0; i < pointsCount; i++ )
				{
					text += i < pointsCount - 1 ? "\t\t\t\t" + DrawingPointFToText( value.Points[i] ) + ",\n" : "\t\t\t\t" + DrawingPointFToText( value.Points[i] ) + "},\n\t\t\t\t" + EnumToText( value.Axes ) + ")";
				}

				declarationText = new string[] { text };
				variables.Item1[variableName] = new WeakReference( value );
				return variableName;
			}
		}

		/// <summary>
		/// Declares a structuring element from its coordinates and, when needed, a second statement
		/// setting its Size. An already declared element returns its existing name.
		/// </summary>
		[TextConverter]
		public static string ToText( IStructuringElement value, out string[] declarationText, DebuggerView debuggerView )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );
				// The value is read through the concrete StructuringElement type for Count and its
				// indexer.
				StructuringElement se = value as StructuringElement;
				int coordLength = se.Count;
				string text = "Jaltevio.Geometry.IStructuringElement " + variableName + " = new Jaltevio.Geometry.StructuringElement(new Jaltevio.Geometry.CoordinatesCollection(){\n";
				for( int i = 0; i < coordLength; i++ )
				{
					// Each coordinate is written through the ToText overload matching the
					// indexer's type, one per line, and the last closes the collection.
					text += i < coordLength - 1 ? "\t\t\t\t" + ToText( se[i] ) + ",\n" : "\t\t\t\t" + ToText( se[i] ) + "})";
				}

				// Size 1.0 needs no statement, so declarationText then holds only the constructor
				// line.
				string sizeText =
					value.Size != 1.0 ?
					string.Format( "{0}.Size = {1}", variableName, value.Size ) :
					null;

				declarationText = sizeText == null
					? new string[] { text }
					: new string[] { text, sizeText };
				variables.Item1[variableName] = new WeakReference( value );
				return variableName;
			}
		}

		[TextConverter]
		public static string ToText( Jaltevio.Images.IImage value, out string[] declarationText, DebuggerView debuggerView )
		{
			// Images ask the view for the variable set tied to IImage instead of object.
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( Jaltevio.Images.IImage ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				// An image listed in the view's m_newImages is declared through
				// AS.NewImage("name"), any other through AS.Image("name").
				bool isNew = debuggerView.m_newImages.FirstOrDefault( ( item ) => item.Target == value ) != null;
				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );
				declarationText = new string[] { "Jaltevio.Images.IImage " + variableName + " = AS." + string.Format( "{0}Image(\"{1}\")", ( isNew ? "New" : "" ), value.Name() ) };

				if( isNew )
				{
					// For a new image, size and numeric type saved in its extended properties are
					// replayed as extra statements after the declaration.
					ICoordinates imageSize = ExtendedPropertiesHelper.Value[value, new LIString( "AphelionDev.NewImageOptionsDialog.ImageSize" )] as ICoordinates;
					object numericType = ExtendedPropertiesHelper.Value[value, new LIString( "AphelionDev.NewImageOptionsDialog.NumericType" )];

					if( imageSize != null )
					{
						// A size whose axes include Z is written as a 3-D XYZ image, any other as
						// a 2-D XY image.
						string axes = ( imageSize.Axes & AxisEnum.Z ) == 0 ? "XY" : "XYZ";

						string format = "new Jaltevio.Images.UniformFormat(new Jaltevio.Images.StorageOrder(\"" + axes + "\"))";
						string coordinates = "new Jaltevio.Geometry.Coordinates(" + string.Join( ", ", Enumerable.Range( 0, imageSize.AxisCount ).Select( n => imageSize[n].Value.ToString( CultureInfo.InvariantCulture ) ) ) + ", Jaltevio.Geometry.AxisEnum." + axes + ")";
						string reformat = variableName + ".Reformat(" + format + ", " + coordinates + ", Jaltevio.Images.ReformatOptionsEnum.roNone, new Jaltevio.Images.Padding(Jaltevio.Images.PaddingTypeEnum.ptNone))";

						// Union appends the line after the declaration, keeping order; identical
						// lines would appear only once.
						declarationText = declarationText.Union( new string[] { reformat } ).ToArray();
					}

					if( numericType != null )
					{
						// The stored value must be a boxed int. It is unboxed, narrowed to ushort
						// and cast to the enum, whose ToString supplies the member name.
						string numTypeText = variableName + ".Format.NumericType = Jaltevio.System.NumericTypeEnum." + (Jaltevio.System.NumericTypeEnum)(ushort)(int)numericType;
						declarationText = declarationText.Union( new string[] { numTypeText } ).ToArray();
					}
				}

				variables.Item1[variableName] = new WeakReference( value );
				return variableName;
			}
		}

		/// <summary>
		/// Declares an ImageCollection holding the converted images. An already declared collection
		/// returns its existing name.
		/// </summary>
		[TextConverter]
		public static string ToText( Jaltevio.Images.IImageCollection value, out string[] declarationText, DebuggerView debuggerView )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );
				List<string> dlt = new List<string>();
				List<string> imgAsText = new List<string>();
				foreach( Jaltevio.Images.IImage image in value )
				{
					string[] imgTextDT;
					// Each image goes through the IImage converter, and its declaration lines are
					// collected first. Images are thus declared before the collection that lists
					// them, and an image declared earlier adds no lines.
					imgAsText.Add( ToText( image, out imgTextDT, debuggerView ) );
					if( imgTextDT != null )
						dlt.AddRange( imgTextDT );
				}
				dlt.Add( "Jaltevio.Images.IImageCollection " + variableName + " = new Jaltevio.Images.ImageCollection() {" + string.Join( ", ", imgAsText ) + "}" );
				declarationText = dlt.ToArray();

				variables.Item1[variableName] = new WeakReference( value );
				return variableName;
			}
		}

		[TextConverter]
		public static string ToText( Jaltevio.Images.Padding value )
		{
			// Only constant padding carries a value argument, written as a double in invariant
			// culture.
			if( value.PaddingType == Jaltevio.Images.PaddingTypeEnum.ptConstant )
				return "new Jaltevio.Images.Padding(" + EnumToText( value.PaddingType ) + " , " + ( (double)value.PaddingValue ).ToString( CultureInfo.InvariantCulture) + ")";
			else
				return "new Jaltevio.Images.Padding(" + EnumToText( value.PaddingType) + ")";
		}

		[TextConverter]
		public static string ToText( Jaltevio.Math.IIntervalD value, out string[] declarationText, DebuggerView debuggerView )
		{
			// A one-dimensional interval is written inline and sets declarationText to an empty
			// array. Higher dimensions need one statement per range, so they get a variable.
			if( value.Dimension == 1 )
			{
				declarationText = new string[] { };
				return string.Format( CultureInfo.InvariantCulture, "new Jaltevio.Math.IntervalD({0}, {1})", value.Range[0].Minimum, value.Range[0].Maximum );
			}
			else
			{
				Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );

				// check if already declared
				KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

				if( kvp1.Key != null )
				{
					declarationText = null;
					return kvp1.Key;
				}
				else
				{
					int varName = variables.Item1.Count + 1;
					string variableName = string.Format( "{0}{1}", variables.Item2, varName );
					List<string> dt = new List<string>();
					// For dimension 2 this gives a declaration line followed by two lines setting
					// [0] and [1] to RangeD values.
					dt.Add( string.Format( "Jaltevio.Math.IIntervalD {0} = new Jaltevio.Math.IntervalD({1})", variableName, value.Dimension ) );
					for( int i = 0; i < value.Dimension; i++ )
					{
						dt.Add( string.Format( CultureInfo.InvariantCulture, "{0}[{1}] = new Jaltevio.Math.RangeD({2}, {3})", variableName, i, value[i].Minimum, value[i].Maximum ) );
					}
					declarationText = dt.ToArray();
					variables.Item1[variableName] = new WeakReference( value );

					return variableName;
				}
			}
		}

		/// <summary>
		/// Declares a MatrixD from its values in column-major order. An already declared matrix
		/// returns its existing name.
		/// </summary>
		[TextConverter]
		public static string ToText( IMatrixD value, out string[] declarationText, DebuggerView debuggerView )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				string values = "new double[] {";

				for( int col = 0; col < value.ColCount; col++ )
				{
					for( int row = 0; row < value.RowCount; row++ )
					{
						// aa is the element's position in that order. For a 2 by 2 matrix the
						// order is [0,0], [1,0], [0,1], [1,1], and only position 3 ends with "}"
						// instead of a comma.
						long aa = col * value.RowCount + row;
						values += aa < value.Values.Length - 1 ? value[row, col].ToString( CultureInfo.InvariantCulture ) + ", " : value[row, col].ToString( CultureInfo.InvariantCulture ) + "}";
					}
				}

				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );
				// The constructor gets the column count, then the row count, then the values
				// array.
				declarationText = new string[] { string.Format( "Jaltevio.Math.IMatrixD {0} = new Jaltevio.Math.MatrixD({1}, {2}, {3})", variableName, value.ColCount, value.RowCount, values ) };
				variables.Item1[variableName] = new WeakReference( value );

				return variableName;
			}
		}


		[TextConverter]
		public static string ToText( IRange value )
		{
			// Minimum and maximum go in through plain string.Format with no culture argument.
			return string.Format( "new Jaltevio.Math.Range({0}, {1})", value.Minimum, value.Maximum );
		}

		[TextConverter]
		public static string ToText( IRangeD value )
		{
			return string.Format( CultureInfo.InvariantCulture, "new Jaltevio.Math.RangeD({0}, {1})", value.Minimum, value.Maximum );
		}

		/// <summary>
		/// Declares an attribute variable reached through its object set. An already declared
		/// attribute returns its existing name.
		/// </summary>
		[TextConverter]
		public static string ToText( Jaltevio.ObjectSets.IAttribute value, out string[] declarationText, DebuggerView debuggerView )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( Jaltevio.ObjectSets.IAttribute ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				string[] declaracionTextTmp;
				// The owning object set is converted first, so its declaration lines, if any, come
				// before the attribute's.
				string objectSetName = ToText( value.ObjectSet, out declaracionTextTmp, debuggerView );

				var isNew = debuggerView.m_newAttributes.FirstOrDefault( ( item ) => item.Target == value ) != null;
				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );

				string[] declarationText2;
				// A new attribute is created through Attributes.Add with its data type and name,
				// and an existing one is fetched through the Attributes indexer.
				if( isNew )
				{
					declarationText2 = new string[] { "Jaltevio.ObjectSets.IAttribute " + variableName + " = " + string.Format( "{0}.Attributes.Add(typeof({1}),\"{2}\")", objectSetName, value.DataType.FullName, value.Name ) };
				}
				else
				{
					declarationText2 = new string[] { "Jaltevio.ObjectSets.IAttribute " + variableName + " = " + string.Format( "{0}.Attributes[\"{1}\"]", objectSetName, value.Name ) };
				}
				// The object set converter returns null declarations when the set was already
				// declared; the attribute line then stands alone.
				declarationText = declaracionTextTmp == null ? declarationText2 : declaracionTextTmp.Union( declarationText2 ).ToArray();
				variables.Item1[variableName] = new WeakReference( value );
				return variableName;
			}
		}

		/// <summary>
		/// Declares an object set through AS.NewObjectSet or AS.ObjectSet, chosen by whether the
		/// view lists it in m_newObjectSets. An already declared set returns its existing name.
		/// </summary>
		[TextConverter]
		public static string ToText( Jaltevio.ObjectSets.IObjectSet value, out string[] declarationText, DebuggerView debuggerView )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( Jaltevio.ObjectSets.IObjectSet ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				var isNew = debuggerView.m_newObjectSets.FirstOrDefault( ( item ) => item.Target == value ) != null;
				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );
				declarationText = new string[] { "Jaltevio.ObjectSets.IObjectSet " + variableName + " = " + string.Format( "AS.{0}ObjectSet(\"{1}\")", ( isNew ? "New" : "" ), value.Name() ) };
				variables.Item1[variableName] = new WeakReference( value );
				return variableName;
			}
		}

		[TextConverter]
		public static string ToText( Jaltevio.ObjectSets.Chains.Generation.EdgelsToChainsOptions value, out string[] declarationText, DebuggerView debuggerView )
		{
			// Declares the options object and sets its three weights and the attribute name in one
			// multi-statement declaration string.
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );
				string dTag = "Jaltevio.ObjectSets.Chains.Generation.EdgelsToChainsOptions " + variableName + " = new Jaltevio.ObjectSets.Chains.Generation.EdgelsToChainsOptions();\n";
				dTag += string.Format( CultureInfo.InvariantCulture, "\t\t\t{0}.EdgelToEdgelAngleWeight = {1};\n", variableName, value.EdgelToEdgelAngleWeight );
				dTag += string.Format( CultureInfo.InvariantCulture, "\t\t\t{0}.EdgelToLinkAngleWeight = {1};\n", variableName, value.EdgelToLinkAngleWeight );
				dTag += string.Format( CultureInfo.InvariantCulture, "\t\t\t{0}.LinkLengthWeight = {1};\n", variableName, value.LinkLengthWeight );
				// The name is wrapped in a new LIString, and this last statement carries no
				// semicolon.
				dTag += string.Format( "\t\t\t{0}.MemberEdgelsAttributeName = new Jaltevio.System.LIString(\"{1}\")", variableName, value.MemberEdgelsAttributeName );
				declarationText = new string[] { dTag };
				variables.Item1[variableName] = new WeakReference( value );
				return variableName;
			}
		}

		[TextConverter]
		public static string ToText( Jaltevio.ObjectSets.Key value )
		{
			return string.Format( "new Jaltevio.ObjectSets.Key({0})", value.Value );
		}

		/// <summary>
		/// Declares an array of coordinate pairs, one pair per line. An already declared array
		/// returns its existing name.
		/// </summary>
		[TextConverter]
		public static string ToText( Jaltevio.System.Collections.Generic.Pair<ICoordinatesD, ICoordinatesD>[] value, out string[] declarationText, DebuggerView debuggerView )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );
				string strArrayText = string.Format( "Jaltevio.System.Collections.Generic.Pair<Jaltevio.Geometry.ICoordinatesD, Jaltevio.Geometry.ICoordinatesD>[] {0} = new Jaltevio.System.Collections.Generic.Pair<Jaltevio.Geometry.ICoordinatesD, Jaltevio.Geometry.ICoordinatesD>[{1}]\n\t\t\t{{\n", variableName, value.Length );
				for( int i = 0; i < value.Length; i++ )
				{
					// Only the X and Y values of each point are written, so each pair is rebuilt
					// as two 2-D CoordinatesD.
					strArrayText += string.Format( CultureInfo.InvariantCulture, "\t\t\t\tnew Jaltevio.System.Collections.Generic.Pair<Jaltevio.Geometry.ICoordinatesD, Jaltevio.Geometry.ICoordinatesD>(new Jaltevio.Geometry.CoordinatesD({0}, {1}), new Jaltevio.Geometry.CoordinatesD({2}, {3}))", value[i].First.X.Value, value[i].First.Y.Value, value[i].Second.X.Value, value[i].Second.Y.Value ) + ( i < value.Length - 1 ? ",\n" : "\n\t\t\t}" );
				}
				declarationText = new string[] { strArrayText };
				variables.Item1[variableName] = new WeakReference( value );
				return variableName;
			}
		}
		[TextConverter]
		public static string ToText( global::System.Drawing.Color value )
		{
			// Named colors use the static property, e.g. Color.Red. Any other color is rebuilt
			// from its alpha, red, green and blue bytes.
			if( value.IsNamedColor )
			{
				return "System.Drawing.Color." + value.Name;
			}
			else
			{
				return string.Format( "System.Drawing.Color.FromArgb({0}, {1}, {2}, {3})", value.A, value.R, value.G, value.B );
			}
		}

		[TextConverter]
		public static string ToText( Jaltevio.DeepLearning.INet value )
		{
			// A net is referred to by name only, through AS.Net("name").
			return string.Format( "AS.Net(\"{0}\")", value.Name() );
		}

		[TextConverter]
		public static string ToText( Jaltevio.Images.Reconstruction.MultiFocusFromSharpnessOptions value )
		{
			// The options' own ToString output is placed as the constructor's argument list.
			return string.Format( "new Jaltevio.Images.Reconstruction.MultiFocusFromSharpnessOptions({0})", value );
		}

		[TextConverter]
		public static string ToText( Jaltevio.Images.Reconstruction.MultiFocusFromResiduesOptions value )
		{
			// The scale count comes first, then each enum written fully qualified as type name, a
			// dot and member name.
			string options = string.Format(
				"{0},{1}.{2},{3}.{4},{5}.{6}",
				value.ScaleCount,
				value.WhiteProjectionType.GetType().FullName, value.WhiteProjectionType,
				value.BlackProjectionType.GetType().FullName, value.BlackProjectionType,
				value.ScaleWeightingType.GetType().FullName, value.ScaleWeightingType );

			// Only user-defined scale weighting passes the weights array, written in invariant
			// culture.
			if( value.ScaleWeightingType == Jaltevio.Images.Reconstruction.ScaleWeightingTypeEnum.swtUser )
			{
				return "new Jaltevio.Images.Reconstruction.MultiFocusFromResiduesOptions(" + options + ", new double[] { " + string.Join( ",", value.ScaleWeights.Select( w => w.ToString( CultureInfo.InvariantCulture ) ) ) + " })";
			}
			else
			{
				return "new Jaltevio.Images.Reconstruction.MultiFocusFromResiduesOptions(" + options + ")";
			}
		}

		[TextConverter]
		public static string ToText( Jaltevio.Images.Matching.BBFAffineMatchingOptions value )
		{
			// The options' ToString supplies the arguments, and ToLowerCaseBool turns any True or
			// False in them into C# literals.
			return ToLowerCaseBool( string.Format( "new Jaltevio.Images.Matching.BBFAffineMatchingOptions({0})", value ) );
		}

		[TextConverter]
		public static string ToText( Jaltevio.Images.Matching.OpticalFlowMatchingOptions value )
		{
			return ToLowerCaseBool( string.Format( "new Jaltevio.Images.Matching.OpticalFlowMatchingOptions({0})", value ) );
		}

		[TextConverter]
		public static string ToText( Jaltevio.Images.Matching.DAMatchingOptions value )
		{
			// Enums are written fully qualified, and the three bools come out of string.Format
			// capitalised, hence ToLowerCaseBool.
			return ToLowerCaseBool(
				string.Format(
					"new Jaltevio.Images.Matching.DAMatchingOptions({0}.{1},{2}.{3},{4},{5},{6})",
					value.ImagesType.GetType().FullName, value.ImagesType,
					value.LayoutType.GetType().FullName, value.LayoutType,
					value.AggressiveRegistrationPref, value.LayoutPrefForAuto, value.UseDistortionCorrection ) );
		}

		[TextConverter]
		public static string ToText( Jaltevio.ObjectSets.Skeletons.TreeSkeletonOptions value )
		{
			// Graph and TipAspect are written fully qualified, with the filter size between them.
			return string.Format( "new Jaltevio.ObjectSets.Skeletons.TreeSkeletonOptions({0}.{1},{2},{3}.{4})", value.Graph.GetType().FullName, value.Graph, value.FilterSize, value.TipAspect.GetType().FullName, value.TipAspect );

		}

		[TextConverter]
		public static string ToText( Jaltevio.PointClouds.Matching.SHOT352Options value )
		{
			return string.Format( "new Jaltevio.PointClouds.Matching.SHOT352Options({0})", value );
		}

		[TextConverter]
		public static string ToText( Jaltevio.PointClouds.Matching.ICPOptions value )
		{
			return string.Format( "new Jaltevio.PointClouds.Matching.ICPOptions({0})", value );
		}

		/// <summary>
		/// Same pattern as the IImage converter, using the view's m_newPointClouds list and
		/// AS.NewPointCloud or AS.PointCloud.
		/// </summary>
		[TextConverter]
		public static string ToText( Jaltevio.PointClouds.IPointCloud value, out string[] declarationText, DebuggerView debuggerView )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( Jaltevio.PointClouds.IPointCloud ) );

			// check if already declared
			KeyValuePair<string, WeakReference> kvp1 = variables.Item1.FirstOrDefault( ( kvp ) => kvp.Value.Target == value );

			if( kvp1.Key != null )
			{
				declarationText = null;
				return kvp1.Key;
			}
			else
			{
				var isNew = debuggerView.m_newPointClouds.FirstOrDefault( ( item ) => item.Target == value ) != null;
				int varName = variables.Item1.Count + 1;
				string variableName = string.Format( "{0}{1}", variables.Item2, varName );
				declarationText = new string[] { "Jaltevio.PointClouds.IPointCloud " + variableName + " = AS." + string.Format( "{0}PointCloud(\"{1}\")", ( isNew ? "New" : "" ), value.Name() ) };
				variables.Item1[variableName] = new WeakReference( value );
				return variableName;
			}
		}

		/// <summary>
		/// Catch-all for ref and out object arguments. A new object variable is always declared,
		/// set to null and with no reuse check, and passed as out or ref according to pi.
		/// </summary>
		[TextConverter]
		public static string ToText( ref object value, out string[] declarationText, DebuggerView debuggerView, global::System.Reflection.ParameterInfo pi )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );
			int varName = variables.Item1.Count + 1;
			string variableName = string.Format( "{0}{1}", variables.Item2, varName );
			variables.Item1[variableName] = new WeakReference( value );
			declarationText = new string[] { "object " + variableName + " = null" };
			// With prefix "v" and four names held, the caller's argument becomes "out v5" or "ref
			// v5", and the declaration is "object v5 = null".
			return string.Format( "{0} {1}", pi.IsOut ? "out" : "ref", variableName );
		}

		#endregion

		/// <summary>
		/// Path.GetDirectoryName gives null for null and "" for a bare file name, e.g. "a.png" is
		/// false and "img\a.png" is true. An ArgumentException from a path-like string is treated
		/// as no directory part.
		/// </summary>
		static bool HasDirectoryPart( string value )
		{
			try
			{
				return !string.IsNullOrEmpty( Path.GetDirectoryName( value ) );
			}
			catch( ArgumentException )
			{
				return false;
			}
		}

		/// <summary>
		/// Replaces every occurrence of the capitalised words in the text, wherever it appears.
		/// </summary>
		static string ToLowerCaseBool( string text )
		{
			return text.Replace( "True", "true" ).Replace( "False", "false" );

		}

		static string DrawingPointFToText( global::System.Drawing.PointF value )
		{
			// Same float formatting as the geometry converters, but builds a
			// System.Drawing.PointF, which has no axes argument.
			return "new System.Drawing.PointF(" + value.X.ToString( CultureInfo.InvariantCulture ) + "F"
										+ ", " + value.Y.ToString( CultureInfo.InvariantCulture ) + "F)";
		}

		static string EnumToText( object value )
		{
			// Gives the enum's full type name, a dot and the member name, e.g.
			// "<namespace>.PaddingTypeEnum.ptNone".
			return string.Format( "{0}.{1}", value.GetType().FullName, value );
		}

		/// <summary>
		/// Writes an array inline as an initializer of its element type; e.g. an int[] {1, 2}
		/// becomes "new System.Int32[] { 1, 2 }". A non-array value returns a message instead of
		/// code.
		/// </summary>
		internal static string ArrayToText( object value )
		{
			Type type = value.GetType();

			if( !type.IsArray )
				return "<value is not an array, no conversion>";

			Array arr = value as Array;
			bool isEnum = type.GetElementType().IsEnum;
			string text = "new " + type.GetElementType().FullName + "[] { ";

			for( int i = 0; i < arr.Length; i++ )
			{
				// Enum elements are written fully qualified. Other elements use invariant ToString, so
				// strings are left unquoted; bools are lower case and floats carry their suffix.
				object element = arr.GetValue( i );
				string item = isEnum ? EnumToText( element ) : element is bool ? ToText( (bool)element ) : global::System.Convert.ToString( element, CultureInfo.InvariantCulture ) + ( element is float ? "f" : "" );
				text += item + string.Format( "{0}", i == arr.Length - 1 ? "" : ", " );
			}
			text += " }";
			return text;
		}

		/// <summary>
		/// Declares an uninitialised variable of the parameter's element type and always passes it
		/// as out. pi must be a by-ref parameter.
		/// </summary>
		internal static string RefObjectToText( object value, out string[] declarationText, DebuggerView debuggerView, global::System.Reflection.ParameterInfo pi )
		{
			Tuple<Dictionary<string, WeakReference>, string> variables = debuggerView.Variables( typeof( object ) );
			int varName = variables.Item1.Count + 1;
			string variableName = string.Format( "{0}{1}", variables.Item2, varName );
			// The by-ref type name ends in "&"; removing it turns "System.Int32&" into a
			// declaration such as "System.Int32 v4".
			declarationText = new string[] { pi.ParameterType.ToString().Replace( "&", "" ) + " " + variableName };
			variables.Item1[variableName] = new WeakReference( value );
			return "out " + variableName;
		}

		/// <summary>
		/// Reports parameter types of every registered function overload that have no converter, to
		/// the debug output and to the trace.
		/// </summary>
		internal static void DumpMissingConverters()
		{
			Dictionary<string, bool> missingConverters = new Dictionary<string, bool>();

			foreach( Jaltevio.System.Functions.FunctionView.Overloads fo in Jaltevio.System.Functions.FunctionView.Functions.Values )
			{
				foreach( Jaltevio.System.Functions.FunctionView.Method ovArg in fo )
				{
					foreach( global::System.Reflection.ParameterInfo pi in ovArg.Parameters )
					{
						// Primitive, enum and plain object parameters are skipped, since no
						// converter for them is looked up here.
						if( pi.ParameterType.IsPrimitive )
							continue;
						if( pi.ParameterType.IsEnum )
							continue;
						if( pi.ParameterType == typeof( object ) )
							continue;
						if( !m_textConvertersDictionary.ContainsKey( pi.ParameterType.FullName ) )
						{
							// The dictionary keeps each missing type once for the trace, while
							// Debug.WriteLine reports every function that uses it.
							missingConverters[pi.ParameterType.FullName] = true;
							Debug.WriteLine( string.Format( "Missing converter: {0} for function {1}", pi.ParameterType.FullName, ovArg ) );
						}
					}
				}
			}

			if( missingConverters.Keys.Count > 0 )
			{
				TraceManager.Trace( "The following C# converters are missing", 0, "Scripting.C#" );
				foreach( string converter in missingConverters.Keys )
					TraceManager.Trace( converter, 0, "Scripting.C#" );
			}
		}

		/// <summary>
		/// Both do nothing; converter, reader and writer registration all happen in the static
		/// constructor.
		/// </summary>
		public void Initialize() { }
		public void Terminate() { }

	}
}
