/*
 * Hosts a C# script editor that compiles the edited source with the CodeDom C# provider, runs a
 * static Main from the result, and can record actions taken in the host application as script
 * lines. Compile reads the directive lines at the top of the script into compiler settings,
 * compiles the saved file plus any included files, and stores the assembly and entry point that
 * Run then invokes. Any change to Script clears the stored assembly, so the next Run compiles
 * again. Recording replaces the script with the head of DefaultScript, hooks the first
 * FunctionView's invoking and invoked events and the image, object set and point cloud
 * collections, appends one line per recorded action, and on stop appends the tail of
 * DefaultScript.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.PointClouds;
using Jaltevio.System.Functions;
using Jaltevio.UI.One;
using Jaltevio.Windows;
using Jaltevio.Commands;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Exception = System.Exception;

namespace Jaltevio.Scripting.CSharp
{
	#region class DebuggerView

	/// <summary>
	/// Serves as both an editor view and an IScriptEngine; Run() is the public entry that compiles
	/// if needed and executes the script.
	/// </summary>
	public class DebuggerView : EditorView, IScriptEngine
	{
		#region class CommandCollection
		/// <summary>
		/// Hides the base command set and adds compile, run, stop and recorder commands on top of
		/// the editor commands the base constructor creates.
		/// </summary>
		public new class CommandCollection : EditorView.CommandCollection
		{
			#region Properties
			// Add new commands here
			public Command Compile { get; } = new Command(new LIString("Command.C# Debugger.Compile"), new InputEvent("Menu.Scripting.CSharp.DebuggerView.Compile"));
			public Command Run { get; } = new Command(new LIString("Command.C# Debugger.Run"), new InputEvent("Toolbar.Debugger.Run"));
			public Command Stop { get; } = new Command(new LIString("Command.C# Debugger.Stop"), new InputEvent("Toolbar.Debugger.Stop"));
			/// <summary>
			/// Start, Pause and Resume share one input event, and the recorder handlers switch
			/// Enabled among them so that only one of the three responds during a recording.
			/// </summary>
			public Command StartRecording { get; } = new Command(new LIString("Command.C# Debugger.StartRecording"), new InputEvent("Toolbar.Recorder.StartPauseResume"));
			public Command PauseRecording { get; } = new Command(new LIString("Command.C# Debugger.PauseRecording"), new InputEvent("Toolbar.Recorder.StartPauseResume"));
			public Command ResumeRecording { get; } = new Command(new LIString("Command.C# Debugger.ResumeRecording"), new InputEvent("Toolbar.Recorder.StartPauseResume"));
			public Command StopRecording { get; } = new Command(new LIString("Command.C# Debugger.StopRecording"), new InputEvent("Toolbar.Recorder.Stop"));
			public Command CancelRecording { get; } = new Command(new LIString("Command.C# Debugger.CancelRecording"), new InputEvent("Toolbar.Recorder.Cancel"));
			#endregion
			#region Constructors
			/// <summary>
			/// Enabled and Text are only set here for Compile, Run and the recorder commands; Stop
			/// and the remaining recorder commands keep whatever default the Command type gives
			/// them until a run or recording changes them.
			/// </summary>
			public CommandCollection(string commandPrefix) : base(commandPrefix)
			{
				Add(Compile);
				Add(Run);
				Add(Stop);
				Add(StartRecording);
				Add(PauseRecording);
				Add(ResumeRecording);
				Add(StopRecording);
				Add(CancelRecording);

				Compile.Enabled = true;
				Run.Enabled = true;
				// Recording depends on the scriptable application's views and collections, so it
				// is offered only when one exists.
				StartRecording.Enabled = (Library.ScriptableApplication != null);
				StartRecording.Text = new LIString("Command.C# Debugger.Start C# Recording");
				PauseRecording.Text = new LIString("Command.C# Debugger.Pause Recording");
				ResumeRecording.Text = new LIString("Command.C# Debugger.Resume Recording");
				StartRecording.Bitmap = (global::System.Drawing.Bitmap)Jaltevio.UI.One.Library.ResourceManager.GetObject("Recorder_Start");
				PauseRecording.Bitmap = (global::System.Drawing.Bitmap)Jaltevio.UI.One.Library.ResourceManager.GetObject("Recorder_Pause");
				ResumeRecording.Bitmap = (global::System.Drawing.Bitmap)Jaltevio.UI.One.Library.ResourceManager.GetObject("Recorder_Start");
			}
			#endregion
		}
		#endregion

		#region class CContextMenu
		/// <summary>
		/// Right-click menu for the view, filled from a template of item ids and localized
		/// captions.
		/// </summary>
		class CContextMenu : Jaltevio.Windows.ContextMenu
		{
			internal CContextMenu() : base(new LIString("Menu.Scripting.CSharp.DebuggerView"))
			{
				// Add new commands here
				Add(new DefaultTemplate());
			}

			#region class DefaultTemplate
			class DefaultTemplate : MenuTemplate
			{
				/// <summary>
				/// Item ids appear to match the command names, and a "-" caption marks a separator
				/// entry.
				/// </summary>
				public DefaultTemplate() : base(new LIString("Menu.Scripting.CSharp.DebuggerView"), new CommandCenter.Template.Item[]
				{
					new CommandCenter.Template.Item("New", Library.LocalizedString("Scripting.EditorView.New")),
					new CommandCenter.Template.Item("Load", Library.LocalizedString("Scripting.EditorView.ds.Load...")),
					new CommandCenter.Template.Item("Save", Library.LocalizedString("Scripting.EditorView.Save")),
					new CommandCenter.Template.Item("SaveAs", Library.LocalizedString("Scripting.EditorView.ds.Save As...")),
					new CommandCenter.Template.Item("Separator1", "-"),
					new CommandCenter.Template.Item("Find", Library.LocalizedString("Scripting.EditorView.ds.Find...")),
					new CommandCenter.Template.Item("Replace", Library.LocalizedString("Scripting.EditorView.ds.Replace...")),
					new CommandCenter.Template.Item("Separator2", "-"),
					new CommandCenter.Template.Item("ShowLineNumbers", Library.LocalizedString("Scripting.EditorView.Show line numbers")),
					new CommandCenter.Template.Item("Separator3", "-"),
					new CommandCenter.Template.Item("Compile", Library.LocalizedString("Scripting.CSharp.DebuggerView.Compile")),
					new CommandCenter.Template.Item("Run", Library.LocalizedString("Scripting.CSharp.DebuggerView.Run"))
				})
				{
				}
			}
			#endregion
		}
		#endregion

		#region Fields
		CommandCollection m_commands;
		CContextMenu m_contextMenu;
		/// <summary>
		/// Null means the current Script has not been compiled yet; OnPropertyChanged resets it to
		/// null whenever the script text changes.
		/// </summary>
		Assembly m_compiledAssembly;
		/// <summary>
		/// Static Main picked by Compile, taking either no parameters or a single string[]
		/// parameter; it stays null if no such method exists, and Run then does nothing.
		/// </summary>
		MethodInfo m_entryPoint;
		/// <summary>
		/// Filled from an "arguments" header line during Compile and reset on each compile; null
		/// means Main receives an empty array.
		/// </summary>
		string[] m_arguments;
		/// <summary>
		/// Per value type, a map from generated variable names to weakly held objects, plus the
		/// name prefix used for that type; it is cleared when a recording starts, stops or is
		/// cancelled.
		/// </summary>
		internal Dictionary<Type, Tuple<Dictionary<string, WeakReference>, string>> m_variables = new Dictionary<Type, Tuple<Dictionary<string, WeakReference>, string>>();

		/// <summary>
		/// Items added to the application's collections during one recorded function call, held
		/// weakly so tracking does not keep them alive; each list is reset when the next call
		/// begins.
		/// </summary>
		internal List<WeakReference> m_newImages;
		internal List<WeakReference> m_newObjectSets;
		internal List<WeakReference> m_newPointClouds;
		internal List<WeakReference> m_newAttributes;

		/// <summary>
		/// One object[3] per parameter of the call being recorded: [0] the ParameterInfo, [1] the
		/// setup lines (string[]) that must run before the call, [2] the argument's source text.
		/// </summary>
		object[][] m_parametersRecording;
		/// <summary>
		/// False once any argument could not be turned into source text; the call line is then
		/// written commented out.
		/// </summary>
		bool m_recordable;

		/// <summary>
		/// Shared by every view; it holds a "$(Main)" placeholder that marks where recorded lines
		/// go.
		/// </summary>
		static string m_defaultScript = Properties.Resources.DefaultScript;
		#endregion

		public void Run() => OnRunExecuting(null, null);

		#region Properties
		public CommandCollection Commands => m_commands;
		public Jaltevio.Windows.ContextMenu ContextMenu => m_contextMenu;
		/// <summary>
		/// Falls back to the typeof(object) entry, prefix "v", for any type that has no entry of
		/// its own; for example, a string lookup gets the "v" entry, while IImage gets "im".
		/// </summary>
		internal Tuple<Dictionary<string, WeakReference>, string> Variables(Type type) =>
			((m_variables.ContainsKey(type)) ? m_variables[type] : m_variables[typeof(object)]);
		public static string DefaultScript
		{
			get => m_defaultScript;
			set => m_defaultScript = value;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// The base constructor receives this class's CommandCollection, which is why base.Commands
		/// can be cast back to it below.
		/// </summary>
		public DebuggerView() : base("cs", new CommandCollection("Command.C# Editor"))
		{
			// Initialize
			CommentString = "//";
			// The placeholder is removed so a fresh view shows a runnable script with an empty
			// body.
			Script = DefaultScript.Replace("$(Main)", "");

			// Create menu objects
			m_contextMenu = new CContextMenu();
			m_commands = (CommandCollection)base.Commands;

			// Create new commands and events
			m_commands.New.InputEvents.Add(new InputEvent("Menu.Scripting.CSharp.DebuggerView.New"));
			m_commands.Load.InputEvents.Add(new InputEvent("Menu.Scripting.CSharp.DebuggerView.Load"));
			m_commands.Save.InputEvents.Add(new InputEvent("Menu.Scripting.CSharp.DebuggerView.Save"));
			m_commands.SaveAs.InputEvents.Add(new InputEvent("Menu.Scripting.CSharp.DebuggerView.SaveAs"));
			m_commands.Find.InputEvents.Add(new InputEvent("Menu.Scripting.CSharp.DebuggerView.Find"));
			m_commands.Replace.InputEvents.Add(new InputEvent("Menu.Scripting.CSharp.DebuggerView.Replace"));
			m_commands.ShowLineNumbers.InputEvents.Add(new InputEvent("Menu.Scripting.CSharp.DebuggerView.ShowLineNumbers"));
			m_commands.Compile.InputEvents.Add(new InputEvent("Menu.Scripting.CSharp.DebuggerView.Compile"));
			m_commands.Run.InputEvents.Add(new InputEvent("Menu.Scripting.CSharp.DebuggerView.Run"));

			// Create top menu
			((Jaltevio.Windows.Menu)m_contextMenu).Add(m_commands);

			// Create events
			// Add events for new commands here
			m_commands.Compile.Executing += OnCompileExecuting;
			// Run and Stop use separate commands because Run keeps Stop enabled while Main
			// executes.
			m_commands.Run.Executing += OnRunExecuting;
			m_commands.Stop.Executing += OnStopExecuting;

			m_commands.StartRecording.Executing += OnStartRecordingExecuting;
			m_commands.PauseRecording.Executing += OnPauseRecordingExecuting;
			m_commands.ResumeRecording.Executing += OnResumeRecordingExecuting;
			m_commands.StopRecording.Executing += OnStopRecordingExecuting;
			m_commands.CancelRecording.Executing += OnCancelRecordingExecuting;

			// Add client events
			PropertyChanged += OnPropertyChanged;
			// Right-clicks open the context menu built above.
			MouseDown += OnMouseDown;

			// Recording local values
			m_newImages = new List<WeakReference>();
			m_newObjectSets = new List<WeakReference>();
			m_newAttributes = new List<WeakReference>();
			m_newPointClouds = new List<WeakReference>();
			// Prefixes used for generated variable names: images "im", object sets "os",
			// attributes "at", point clouds "pc", anything else "v".
			m_variables.Add(typeof(IImage), new Tuple<Dictionary<string, WeakReference>, string>(new Dictionary<string, WeakReference>(), "im"));
			m_variables.Add(typeof(IObjectSet), new Tuple<Dictionary<string, WeakReference>, string>(new Dictionary<string, WeakReference>(), "os"));
			m_variables.Add(typeof(IAttribute), new Tuple<Dictionary<string, WeakReference>, string>(new Dictionary<string, WeakReference>(), "at"));
			m_variables.Add(typeof(IPointCloud), new Tuple<Dictionary<string, WeakReference>, string>(new Dictionary<string, WeakReference>(), "pc"));
			m_variables.Add(typeof(object), new Tuple<Dictionary<string, WeakReference>, string>(new Dictionary<string, WeakReference>(), "v"));
		}
		#endregion

		#region Functions

		#region Client Inherited

		// Reimplement to change new text
		protected override string GetDefaultScript() => DefaultScript;
		#endregion

		#region Client Events - Events called by this class
		// Add client events here
		void OnMouseDown(object sender, MouseEventArgs e)
		{
			// Only the right mouse button opens the menu, at the click position inside the view.
			if (e.Button != MouseButtons.Right)
				return;

			((ContextMenuStrip)((Jaltevio.Windows.Menu)m_contextMenu).MenuObject).Show(this, e.X, e.Y);
		}
		void OnPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Reset the compile image when the source changes
			if (e.PropertyName == "Script")
			{
				// Dropping the assembly forces OnRunExecuting to recompile before running edited
				// source.
				m_compiledAssembly = null;
			}
		}
		#endregion

		#region Command Events - Events called by the commands
		// Add events for new commands here
		void OnCompileExecuting(object sender, IExecutionEventArgs e)
		{
			Compile(false);
		}
		/// <summary>
		/// Compiles first when no assembly is stored, then invokes the entry point with Compile,
		/// Run and Stop disabled or enabled as needed until it returns.
		/// </summary>
		void OnRunExecuting(object sender, IExecutionEventArgs e)
		{
			// Compile if necessary
			if (m_compiledAssembly == null)
			{
				// With throwOnFailure set, build errors are written to output and then thrown from
				// this handler, since this call is outside the try block; a false return, such as
				// a declined save, just ends the run.
				if (!Compile(true))
					return;
			}

			if (m_entryPoint == null)
				return;

			// Run the application
			try
			{
				// Disabled for the whole run so the script cannot be recompiled or started twice
				// while Main is still executing.
				m_commands.Compile.Enabled = false;
				m_commands.Run.Enabled = false;
				m_commands.Stop.Enabled = true;

				// Before running, let the library know that a script is running
				MethodInfo startScript = Library.Application.GetType().GetMethod("StartScript");
				// StartScript is looked up by reflection and is called only if the application's
				// runtime type has a public method of that name.
				if (startScript != null)
				{
					startScript.Invoke(Library.Application, null);
				}

				// The method just needs to be run normally
				if (m_entryPoint.GetParameters().Length == 0)
				{
					// Main is static, so the target is null; a Main that takes string[] gets the
					// parsed arguments wrapped as its single argument.
					m_entryPoint.Invoke(null, null);
				}
				else
				{
					m_entryPoint.Invoke(null, new object[] { (m_arguments != null) ? m_arguments : new string[0] });
				}
			}
			catch (Exception exception)
			{
				// Exceptions thrown by the script go to the library handler instead of leaving the
				// command.
				Library.ExceptionHandler.HandleException(exception);
			}
			finally
			{
				// The finally block restores the command state whether Main returned normally or
				// threw.
				m_commands.Compile.Enabled = true;
				m_commands.Run.Enabled = true;
				m_commands.Stop.Enabled = false;
			}
		}
		void OnStopExecuting(object sender, IExecutionEventArgs e)
		{
			// Let the library know that the script must stop
			MethodInfo stopScript = Library.Application.GetType().GetMethod("StopScript");
			// As with StartScript, StopScript is called only if the application exposes it, and
			// what stopping means is left to the application.
			if (stopScript != null)
			{
				stopScript.Invoke(Library.Application, null);
			}
		}
		#endregion

		#region Command Functions
		// Compile the current source, return on success
		bool Compile(bool throwOnFailure)
		{
			// Controls whether output and include directives are honored and whether the saved
			// file list is compiled instead of the in-memory Script text.
			bool fromFile = true; // Searh Assembly in: true FileName exist | false memmory

			// The filename is required to compile within the C# environment (FileName exist)
			if (!Save())
				return false;

			// Reset the compiled assembly
			m_compiledAssembly = null;
			// Arguments from an earlier compile must not leak into a script that no longer
			// declares any.
			m_arguments = null;

			// Set the compiler parameters
			var cparams = new CompilerParameters();
			// A library is built, not an executable, and it is kept in memory unless an "output"
			// directive names a file.
			cparams.GenerateExecutable = false;
			cparams.GenerateInMemory = true;

			var filenames = new List<string>();
			// The script's own file is always the first source; include directives append more
			// files after it.
			filenames.Add(FileName.Replace('/', '\\'));

			// Set default assembly references
			string entryAssemblyLocation = Assembly.GetEntryAssembly().Location;
			// Directory of the host executable, used to resolve relative "reference" paths and the
			// "$(AphelionExeDir)" token.
			string dir = Path.GetDirectoryName(entryAssemblyLocation);
			cparams.ReferencedAssemblies.Add(entryAssemblyLocation);

			// Options for compilation (based in AphelionEditor v3 & v4 /define:APHELION)
			string compilerOptions = "/unsafe /define:APHELION ";
			// Get options for compilation

			string[] lines = Script.Replace("\r\n", "\n").Split('\n');
			// Reads the header at the top of the script: each line is trimmed, comment lines are
			// skipped, and each recognized directive is consumed, until #endif or "#end if" or the
			// first unrecognized line ends the header.
			for (int i = 0; i < lines.Length; i++)
			{
				// Serch #Aphelion Header
				lines[i] = lines[i].Trim();
				// A line starting with the comment string ("//") is skipped without ending the
				// header.
				if (lines[i].Length >= CommentString.Length && lines[i].Substring(0, CommentString.Length) == CommentString)
					continue;

				// The first word selects the directive, so a blank line gives an empty first word,
				// matches nothing, and ends the header.
				string[] substring = lines[i].Split(' ');

				// #End/#EndIf (Old Visual Studio Header for AphelionEditor v4)
				if ((substring[0] == "#endif") || ((substring[0].ToLower() == "#end") && (substring[1].ToLower() == "if")))
				{
					// An #endif (or the older "#end if") closes the header; an "#if
					// APHELION_HEADER" line is accepted without effect.
					lines[i] = "";
					break;
				}

				else if ((substring[0].ToLower() == "#if") && (substring[1] == "APHELION_HEADER")) { }

				// Get reference directive
				else if (substring[0] == "reference")
				{
					// Quotes are removed, so reference "Foo.dll" and reference Foo.dll give the
					// same path.
					string lib = lines[i].Replace("reference", "").Trim().Replace("\"", "");
					// A relative name is replaced by the file in the executable's folder only if
					// that file exists there; otherwise it is passed on unchanged to the compiler.
					if (!Path.IsPathRooted(lib))
					{
						if (File.Exists(dir + "\\" + lib)) // Referenced libs in main dir
						{
							lib = dir + "\\" + lib;
						}
					}
					cparams.ReferencedAssemblies.Add(lib);
				}

				// Get output directive
				else if (substring[0] == "output")
				{
					if (fromFile)
					{
						string outputName = lines[i].Replace("output", "").Trim().Replace("\"", "");
						// "auto" picks a numbered DLL beside the script; any other name is
						// resolved against the script's folder when relative.
						if (outputName == "auto") {
							outputName = GetAutomaticFileName();
						}
						else // Get rooted filename
						{
							outputName = GetRootedFileName(lines[i].Replace("output", "").Trim().Replace("\"", ""));
						}
						// Naming an output file turns off in-memory generation, so the assembly is
						// written to that path.
						cparams.GenerateInMemory = false;
						cparams.OutputAssembly = outputName;
					}
					else Output(Library.LocalizedString("Source file was not saved: output option will be ignored\r\n"));
				}

				// Get include directive (Added "$(AphelionExeDir)" for v3)
				else if (substring[0] == "include")
				{
					// "$(AphelionExeDir)" is expanded to the executable's folder before a relative
					// path is resolved against the script's folder.
					if (fromFile)
						filenames.Add(GetRootedFileName(lines[i].Replace("include", "").Replace("$(AphelionExeDir)", dir).Trim().Replace("\"", "")).Replace('/', '\\'));
					else Output(Library.LocalizedString("Source file was not saved: include option will be ignored\r\n"));
				}

				// Get compile options
				else if (substring[0] == "options")
				{
					// Options from several "options" lines are appended to the defaults, each
					// followed by a space.
					compilerOptions = compilerOptions + lines[i].Replace("options", "").Trim().Replace("\"", "") + " ";
					// Checks the combined option string, so a "/define:DEBUG" on any options line
					// seen so far turns on debug information.
					if (compilerOptions.Contains("/define:DEBUG"))
						cparams.IncludeDebugInformation = true;
				}

				// Get arguments directive
				else if (substring[0] == "arguments")
				{
					// Quoted text is kept as one argument and unquoted text is split on spaces;
					// for arguments a b "c d" e, splitting on quotes gives ["a b ", "c d", " e"],
					// odd pieces are quoted, and the result is a, b, "c d", e.
					string arguments = lines[i].Replace("arguments", "").Trim();
					string[] parts = arguments.Trim().Split('"');
					var list = new List<string>();

					for (int k = 0; k < parts.Length; k++)
					{
						string str = parts[k];
						if (k % 2 == 1)
							list.Add(str);
						else
						{
							str = str.Trim();
							if (!string.IsNullOrEmpty(str))
							{
								string[] split = str.Split(' ');
								foreach (string s in split)
								{
									list.Add(s);
								}
							}
						}
					}

					// The last "arguments" line in the header wins, since each one replaces the
					// stored array.
					m_arguments = new string[list.Count];
					list.CopyTo(m_arguments);
				}
				// Get embedded resource directive
				else if (substring[0] == "EmbeddedResource")
					cparams.EmbeddedResources.Add(GetRootedFileName(lines[i].Replace("EmbeddedResource", "").Trim().Replace("\"", "")));

				// Get linked resource directive
				else if (substring[0] == "LinkedResource")
					cparams.LinkedResources.Add(GetRootedFileName(lines[i].Replace("LinkedResource", "").Trim().Replace("\"", "")));

				else
					// Not part of Aphelion Header or Variable
					break;

				// Remove settings line
				lines[i] = "";
			}

			// The UI library is added unless a reference with that file name already exists, which
			// avoids a duplicate reference.
			bool refs = cparams.ReferencedAssemblies.Cast<string>().FirstOrDefault(s => Path.GetFileNameWithoutExtension(s).ToLower() == "jaltevio.ui.1") != null;
			// If Jaltevio.UI.1 is not referenced, add a reference
			if (!refs)
			{
				// Add reference to the assembly that holds Jaltevio.UI.1 (Jaltevio.UI.One)
				cparams.ReferencedAssemblies.Add(typeof(Jaltevio.UI.One.Library).Assembly.Location);
			}

			// Always true here, because the defaults "/unsafe /define:APHELION " are never
			// removed.
			if (!string.IsNullOrEmpty(compilerOptions))
			{
				cparams.CompilerOptions = compilerOptions;
			}

			// Uses the DotNetCompilerPlatform provider rather than the framework's built-in
			// CodeDom compiler.
			var codeProvider = new Microsoft.CodeDom.Providers.DotNetCompilerPlatform.CSharpCodeProvider();
			CompilerResults compilerResult;

			// When the script has a file name, the saved files are compiled, so edits not yet
			// written to disk are not included.
			if (fromFile && !String.IsNullOrEmpty(FileName))
				compilerResult = codeProvider.CompileAssemblyFromFile(cparams, filenames.ToArray());
			else
				compilerResult = codeProvider.CompileAssemblyFromSource(cparams, Script);

			// Any entry in Errors, warnings included, fails the build, and each one is written to
			// output on its own line.
			if (compilerResult.Errors.Count > 0)
			{
				string message = string.Format(Jaltevio.Library.LocalizedString("Scripting.CSharp.Errors building {0}\r\n"), Text);
				Output(message);

				foreach (CompilerError error in compilerResult.Errors)
				{
					Output(string.Format("  {0}\r\n", error.ToString()));
				}

				if (throwOnFailure)
					throw new Exception(message);

				return false;
			}
			else
			{
				Output(string.Format(Jaltevio.Library.LocalizedString("Scripting.CSharp.Source {0} built successfully\r\n"), Text));

				// Attempt to the find the entry point
				m_compiledAssembly = compilerResult.CompiledAssembly;
				// Cleared before the search, so a script without a usable Main leaves Run with
				// nothing to invoke.
				m_entryPoint = null;
				// Searches every type for a public or private static Main; break leaves only the
				// method loop, so a matching Main in a later type replaces one found earlier.
				foreach (Module module in m_compiledAssembly.GetModules())
				{
					foreach (Type type in module.GetTypes())
					{
						foreach (MethodInfo method in type.GetMethods(
							BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
						{
							if (method.Name == "Main")
							{
								ParameterInfo[] parameters = method.GetParameters();
								if (parameters.Length == 0)
								{
									m_entryPoint = method;
									break;
								}
								if (parameters.Length == 1 && parameters[0].ParameterType == typeof(string[]))
								{
									m_entryPoint = method;
									break;
								}
							}
						}
					}
				}
			}
			return true;
		}
		/// <summary>
		/// A relative name is resolved against the script's folder only when the script's own
		/// FileName is rooted; for example, "lib\a.cs" next to C:\s\m.cs becomes C:\s\lib\a.cs,
		/// while anything else is returned unchanged.
		/// </summary>
		string GetRootedFileName(string fileName)
		{
			if (!Path.IsPathRooted(fileName)) // If not rooted filename, assume that its relative to script
			{
				if (Path.IsPathRooted(FileName))
				{
					fileName = Path.GetDirectoryName(FileName) + "\\" + fileName;
				}
			}
			return fileName;
		}
		/// <summary>
		/// Messages are dropped when no scriptable application exists to show them.
		/// </summary>
		void Output(string text)
		{
			if (Library.ScriptableApplication != null)
				Library.ScriptableApplication.Output(text);
		}
		/// <summary>
		/// Builds numbered names beside the script; for C:\s\a.cs the mask is C:\s\a.{0}.dll, where
		/// the doubled braces leave {0} for the number.
		/// </summary>
		string GetAutomaticFileName()
		{
			// Search for an empty file name
			string mask = string.Format(@"{0}\{1}.{{0}}.dll",
				Path.GetDirectoryName(FileName),
				Path.GetFileNameWithoutExtension(FileName));
			string pdbMask = string.Format(@"{0}\{1}.{{0}}.pdb",
				Path.GetDirectoryName(FileName),
				Path.GetFileNameWithoutExtension(FileName));

			// Delete old files
			for (int i = 1; ; i++)
			{
				// Deletes a.1.dll, a.2.dll and so on together with their .pdb files, and stops at
				// the first number with no DLL.
				string path = string.Format(mask, i);
				string pdbPath = string.Format(pdbMask, i);

				if (!File.Exists(path))
					break;

				// A file that cannot be deleted, for example because it is still loaded, is left
				// in place silently.
				try
				{
					File.Delete(path);
					File.Delete(pdbPath);
				}
				catch { }
			}

			// Find an empty file name
			for (int i = 1; ; i++)
			{
				// Returns the lowest free number; after a full cleanup this is a.1.dll, and a
				// locked a.1.dll pushes the result to a.2.dll.
				if (!File.Exists(string.Format(mask, i)))
					return string.Format(mask, i);
			}
		}
		#endregion

		#region Recorder Events

		/// <summary>
		/// Offers to save the current script first; cancelling the prompt leaves the editor and the
		/// commands unchanged.
		/// </summary>
		void OnStartRecordingExecuting(object sender, IExecutionEventArgs e)
		{
			// Let the user decide if it wants to save the current code
			if (!Saved) {
				if (!PromptSave(true)) return;
			}

			// Keeps the part of DefaultScript before "$(Main)" and adds an indented comment line;
			// recorded lines are then appended after it, and stopping adds the rest.
			Script = DefaultScript.Substring(0, DefaultScript.IndexOf("$(Main)")) + "\t\t\t" + Library.LocalizedString("Scripting.CSharp.DebuggerView.// Automatically recorded code");
			Saved = false;
			// An empty FileName makes the recorded script an unsaved, untitled document.
			FileName = "";
			SuggestedFileName = Library.LocalizedString("Scripting.CSharp.DebuggerView.ds.Untitled.cs");
			SetText(SuggestedFileName);
			HandleFunctionViewEvents(true);
			// Clearing the variable maps makes generated variable names start over for the new
			// recording.
			foreach (var var in m_variables.Values) var.Item1.Clear();

			m_commands.StartRecording.Enabled = false;
			m_commands.PauseRecording.Enabled = true;
			m_commands.StopRecording.Enabled = true;
			m_commands.CancelRecording.Enabled = true;
		}
		void OnPauseRecordingExecuting(object sender, IExecutionEventArgs e)
		{
			HandleFunctionViewEvents(false);

			m_commands.PauseRecording.Enabled = false;
			m_commands.ResumeRecording.Enabled = true;
		}
		void OnResumeRecordingExecuting(object sender, IExecutionEventArgs e)
		{
			HandleFunctionViewEvents(true);

			m_commands.ResumeRecording.Enabled = false;
			m_commands.PauseRecording.Enabled = true;
		}
		void OnStopRecordingExecuting(object sender, IExecutionEventArgs e)
		{
			HandleFunctionViewEvents(false);

			m_commands.StartRecording.Enabled = true;
			m_commands.StopRecording.Enabled = false;
			m_commands.PauseRecording.Enabled = false;
			m_commands.ResumeRecording.Enabled = false;
			m_commands.CancelRecording.Enabled = false;

			// The 7 skips the "$(Main)" placeholder itself, so everything after it, usually the
			// closing of Main and its class, is appended after the recorded lines.
			int index = DefaultScript.IndexOf("$(Main)") + 7;
			Script += DefaultScript.Substring(index, DefaultScript.Length - index);
			Saved = false;

			// Variables from this recording must not carry over into the next one.
			foreach (var var in m_variables.Values) var.Item1.Clear();
		}
		void OnCancelRecordingExecuting(object sender, IExecutionEventArgs e)
		{
			HandleFunctionViewEvents(false);

			m_commands.StartRecording.Enabled = true;
			m_commands.StopRecording.Enabled = false;
			m_commands.PauseRecording.Enabled = false;
			m_commands.ResumeRecording.Enabled = false;
			m_commands.CancelRecording.Enabled = false;

			// Cancelling discards every recorded line and restores the default script without its
			// placeholder.
			Script = DefaultScript.Replace("$(Main)", "");
			Saved = false;

			foreach (var var in m_variables.Values) var.Item1.Clear();
		}

		/// <summary>
		/// Runs before a function call: it starts fresh lists of new objects, watches each object
		/// set's attributes for additions during the call, and records the arguments the method
		/// asks to capture before invoking.
		/// </summary>
		void OnFunctionInvokingExecuting(object sender, InvokeEventArgs e)
		{
			m_newImages.Clear();
			m_newObjectSets.Clear();
			m_newAttributes.Clear();
			m_newPointClouds.Clear();

			// These subscriptions are removed again in OnFunctionInvokedExecuting, so attribute
			// tracking covers only the duration of one call.
			foreach (IObjectSet set in Library.ScriptableApplication.ObjectSets)
			{
				((ICollectionEvents)set.Attributes).ItemAdded += OnAttributeAdded;
			}

			// One slot array per declared parameter, filled in two passes: before the call, and
			// after it for the rest, such as out values.
			m_parametersRecording = e.Method.Parameters.Select(p => new object[3]).ToArray();
			m_recordable = GetParametersRecording(e, m_parametersRecording, true);
		}
		/// <summary>
		/// Runs after the call: it stops attribute tracking, records the remaining arguments, and
		/// appends the setup lines followed by the call to Script.
		/// </summary>
		void OnFunctionInvokedExecuting(object sender, InvokeEventArgs e)
		{
			foreach (IObjectSet set in Library.ScriptableApplication.ObjectSets)
			{
				((ICollectionEvents)set.Attributes).ItemAdded -= OnAttributeAdded;
			}

			m_recordable &= GetParametersRecording(e, m_parametersRecording, false);

			// Setup lines come first and the call "Namespace.Type.Method(arg, ...)" comes last;
			// Union also drops repeated lines, so identical setup lines produced for two arguments
			// appear only once.
			string[] lines = m_parametersRecording.Where(t => t[1] != null).SelectMany(t => t[1] as string[])
				.Union(new string[] { e.MethodInfo.DeclaringType.FullName + "." + e.MethodInfo.Name + "(" + string.Join(", ", m_parametersRecording.Select(t => t[2])) + ")" }).ToArray();
			for (int i = 0; i < lines.Length; i++)
			{
				// Each line goes on a new line with three tabs of indent and a semicolon; only the
				// final call line is prefixed with "//" when an argument could not be converted.
				Script += string.Format("\n\t\t\t{0}{1};", ((!m_recordable && i >= lines.Length - 1) ? "//" : ""), lines[i]);
			}
		}

		/// <summary>
		/// Removals and clears are written to the script at once, while additions are only
		/// remembered for the current recorded call.
		/// </summary>
		void OnImagesChanged(object sender, ICollectionEventArgs e)
		{
			switch (e.EventType)
			{
			// Image Added event
			case CollectionEventTypeEnum.cetItemAdded:
				m_newImages.Add(new WeakReference(e.Item));
				break;
			// Image Removed event
			case CollectionEventTypeEnum.cetItemRemoved:
				Script += string.Format("\n\t\t\tAF.RemoveImage(\"{0}\");", ExtensionMethods.Name(e.Item as IImage));
				break;

			// Image Cleared event
			case CollectionEventTypeEnum.cetCleared:
				Script += "\n\t\t\tAF.RemoveImages();";
				break;
			}
		}
		/// <summary>
		/// Handled like images: removals and clears append AF calls, and additions are held weakly
		/// in m_newObjectSets.
		/// </summary>
		void OnObjectSetsChanged(object sender, ICollectionEventArgs e)
		{
			switch (e.EventType)
			{
			// Object set Added event
			case CollectionEventTypeEnum.cetItemAdded:
				m_newObjectSets.Add(new WeakReference(e.Item));
				break;
			// Object set Removed event
			case CollectionEventTypeEnum.cetItemRemoved:
				Script += string.Format("\n\t\t\tAF.RemoveObjectSet({0});", ExtensionMethods.Name(e.Item as IObjectSet));
				break;

			// Object sets Cleared event
			case CollectionEventTypeEnum.cetCleared:
				Script += "\n\t\t\tAF.RemoveObjectSets();";
				break;
			}
		}
		/// <summary>
		/// Handled like images: removals and clears append AF calls, and additions are held weakly
		/// in m_newPointClouds.
		/// </summary>
		void OnPointCloudsChanged(object sender, ICollectionEventArgs e)
		{
			switch (e.EventType)
			{
			// Point cloud Added event
			case CollectionEventTypeEnum.cetItemAdded:
				m_newPointClouds.Add(new WeakReference(e.Item));
				break;
			// Point cloud Removed event
			case CollectionEventTypeEnum.cetItemRemoved:
				Script += string.Format("\n\t\t\tAF.RemovePointCloud({0});", ExtensionMethods.Name(e.Item as IObjectSet));
				break;

			// Point clouds Cleared event
			case CollectionEventTypeEnum.cetCleared:
				Script += "\n\t\t\tAF.RemovePointClouds();";
				break;
			}
		}
		/// <summary>
		/// Subscribed only while a recorded function call is in progress.
		/// </summary>
		void OnAttributeAdded(object sender, ICollectionEventArgs e)
		{
			m_newAttributes.Add(new WeakReference(e.Item));
		}

		// Handle FunctionView Invoking event and Collection events for recording
		void HandleFunctionViewEvents(bool handle)
		{
			// Without an application or any FunctionView there is nothing to hook, so the call
			// does nothing.
			IScriptableApplication app = Library.ScriptableApplication;
			if (app == null)
				return;

			FunctionView[] views = app.Get<FunctionView>(true);
			if (views == null)
				return;

			ICollectionEvents images = (ICollectionEvents)app.Images;
			ICollectionEvents objectsets = (ICollectionEvents)app.ObjectSets;
			ICollectionEvents pointclouds = (ICollectionEvents)app.PointClouds;

			if (handle)
			{
				// The invoking handler is inserted through the view's private m_invoking delegate
				// with AddFirst, while removal below goes through the public Invoking event.
				FieldInfo fieldInfo = views[0].GetType().GetField("m_invoking", BindingFlags.NonPublic | BindingFlags.Instance);
				var invoking = fieldInfo.GetValue(views[0]) as WeakMulticastDelegate;
				invoking.AddFirst(new InvokeEventHandler(OnFunctionInvokingExecuting));
				views[0].Invoked += new InvokeEventHandler(OnFunctionInvokedExecuting);

				if (images != null)
				{
					images.ItemAdded += OnImagesChanged;
					images.ItemRemoved += OnImagesChanged;
					images.Cleared += OnImagesChanged;
				}
				if (objectsets != null)
				{
					objectsets.ItemAdded += OnObjectSetsChanged;
					objectsets.ItemRemoved += OnObjectSetsChanged;
					objectsets.Cleared += OnObjectSetsChanged;
				}
				if (pointclouds != null)
				{
					pointclouds.ItemAdded += OnPointCloudsChanged;
					pointclouds.ItemRemoved += OnPointCloudsChanged;
					pointclouds.Cleared += OnPointCloudsChanged;
				}
			}
			else
			{
				// Handlers are removed in the same set they were added, so pause, stop and cancel
				// leave no recorder hooks behind.
				views[0].Invoking -= new InvokeEventHandler(OnFunctionInvokingExecuting);
				views[0].Invoked -= new InvokeEventHandler(OnFunctionInvokedExecuting);

				if (images != null)
				{
					images.ItemAdded -= OnImagesChanged;
					images.ItemRemoved -= OnImagesChanged;
					images.Cleared -= OnImagesChanged;
				}
				if (objectsets != null)
				{
					objectsets.ItemAdded -= OnObjectSetsChanged;
					objectsets.ItemRemoved -= OnObjectSetsChanged;
					objectsets.Cleared -= OnObjectSetsChanged;
				}
				if (pointclouds != null)
				{
					pointclouds.ItemAdded -= OnPointCloudsChanged;
					pointclouds.ItemRemoved -= OnPointCloudsChanged;
					pointclouds.Cleared -= OnPointCloudsChanged;
				}
			}
		}

		/// <summary>
		/// Fills the slots in parametersRecording for each argument not yet recorded, and returns
		/// false if any of them had to become a placeholder comment.
		/// </summary>
		internal bool GetParametersRecording(InvokeEventArgs e, object[][] parametersRecording, bool recordBefore)
		{
			bool recordable = true;
			var ps = e.MethodInfo.GetParameters();
			for (int i = 0; i < e.Args.Length; i++)
			{
				// A filled [0] marks a parameter already recorded in the before pass, so the after
				// pass leaves it alone.
				if (parametersRecording[i][0] != null)
					continue;

				// In the before pass only parameters the method marks RecordBefore are captured;
				// the rest wait for the after pass.
				if (recordBefore && !e.Method.RecordBefore(i))
					continue;
				else
				{
					var arg = e.Args[i];
					var p = ps[i];
					Type pType = p.ParameterType;
					var pTypeName = pType.FullName;
					Type argType = arg?.GetType();
					parametersRecording[i][0] = p;

					Library.TextConverter converter = null;
					// If is a reference parameter, but the argument is not assigned, get the converter of its type
					if (!p.IsOut)
					{
						// A converter registered for the argument's runtime type takes priority
						// over one for the declared type; out parameters skip this step and use
						// the declared type only.
						var n = arg?.GetType()?.FullName;
						if (n != null && Library.m_textConvertersDictionary.ContainsKey(n))
						{
							converter = Library.m_textConvertersDictionary[n];
						}
					}

					if (converter == null && Library.m_textConvertersDictionary.ContainsKey(pTypeName))
					{
						converter = Library.m_textConvertersDictionary[pTypeName];
					}

					if (converter != null)
					{
						string[] prepareLines = null;
						// The converter returns the argument text and may supply setup lines that
						// must be emitted before the call.
						parametersRecording[i][2] = converter.Convert(arg, ref prepareLines, this, p);
						if (prepareLines != null && prepareLines.Length > 0)
						{
							parametersRecording[i][1] = prepareLines;
						}
					}
					else
					{
						if (arg != null)
						{
							// By-ref arguments without a converter are handled by RefObjectToText,
							// which can also produce setup lines.
							if (pType.IsByRef)
							{
								string[] prepareLines = null;
								parametersRecording[i][2] = Library.RefObjectToText(arg, out prepareLines, this, p);
								if (prepareLines != null && prepareLines.Length > 0)
								{
									parametersRecording[i][1] = prepareLines;
								}
							}
							else
							{
								bool gotIt = false;
								// The declared type is tried first and then the runtime type, so
								// an object parameter holding an int is written as an int literal.
								foreach (var type in new[] { pType, argType })
								{
									if (type.IsArray)
									{
										Type eType = type.GetElementType();
										// Only arrays of enums or primitives are written inline by
										// ArrayToText; other arrays fall through to ToString.
										if (eType.IsEnum || eType.IsPrimitive)
										{
											parametersRecording[i][2] = Library.ArrayToText(arg);
											gotIt = true;
											break;
										}
									}
									else
									{
										if (type.IsEnum)
										{
											// An enum value is written with its full type name, as
											// in Namespace.Mode.Fast.
											parametersRecording[i][2] = String.Format("{0}.{1}", type.FullName, arg);
											gotIt = true;
											break;
										}
										else if (type.IsPrimitive)
										{
											// Primitives are formatted with the invariant culture
											// so decimals always use a dot, and floats get an "f"
											// suffix: 1.5f becomes "1.5f".
											string text = (string)type.InvokeMember("ToString",
												BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.Instance,
												null, arg, new object[] { NumberFormatInfo.InvariantInfo });
											if (arg is float)
												text += "f";
											parametersRecording[i][2] = text;
											gotIt = true;
											break;
										}
										else
											gotIt = false;
									}
								}

								if (!gotIt)
								{
									parametersRecording[i][2] = arg.ToString();
									// Object.ToString returns the type's full name by default, so
									// a match means the value has no usable text, and a comment
									// takes its place and marks the call as not recordable.
									if ((string)parametersRecording[i][2] == arg.GetType().FullName)
									{
										parametersRecording[i][2] = "/*Missing TextConverter for type " + arg.GetType().FullName + "*/";
										recordable = false;
									}
								}
							}
						}
						else
						{
							// A null argument without a converter is written as the literal null.
							parametersRecording[i][2] = "null";
						}
					}
				}
			}
			return recordable;
		}
		#endregion

		#region Basic Functions

		/// <summary>
		/// Returns false only when the user cancels the prompt; with no scriptable application
		/// there is nothing to ask, and it returns true.
		/// </summary>
		bool PromptSave(bool requestConfirmation)
		{
			if (Library.ScriptableApplication != null)
			{
				if (Library.ScriptableApplication.PromptSave(this, requestConfirmation) == YesNoCancelEnum.Cancel)
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		#endregion
	}

	#endregion
}
