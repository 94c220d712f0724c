/*
 * Embeds a native BasicScript debugger window in a Windows Forms control and presents it as a
 * saveable script editor with commands for files, editing, debugging, dialogs and recording. The
 * nested CommandCollection creates every command with its localized label and the input events
 * that trigger it, and CContextMenu lays a subset of them out as menu items. Most editing and
 * debugging handlers forward a numeric request to the native window through Module1.ebSendAPIA,
 * using the stored window handle. File state moves through FileName, Saved and m_savedScript, and
 * the Saved setter routes to SetSaved so the title asterisk and the Save command follow it.
 * Recording subscribes to the first FunctionView's invoke events and the application's collection
 * events, and turns each invoked function into script lines that GetRecording builds and that are
 * appended to Script.
 */
using Jaltevio.Commands;
using Jaltevio.Images;
using Jaltevio.IO;
using Jaltevio.ObjectSets;
using Jaltevio.PointClouds;
using Jaltevio.Scripting;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Functions;
using Jaltevio.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Bitmap = System.Drawing.Bitmap;
using File = System.IO.File;

namespace Jaltevio.Scripting.BasicScript
{
    public partial class DebuggerView : Control, IScriptEngine, ICommandContainer, IInputEventsSource, ISaveable, IPropertyChangeEvents
    {

        /// <summary>
        /// Holds every command the view offers. The constructor creates the commands, registers
        /// each one with the base collection, and then enables those that are usable at once. Each
        /// command sits in a private field behind a read-only property, so callers can toggle
        /// Enabled or Text but cannot replace the command itself.
        /// </summary>
        public class CommandCollection : Commands.CommandCollection
        {
            private Command m_new;
            public Command New { get { return this.m_new; } }
            private Command m_load;
            public Command Load { get { return this.m_load; } }
            private Command m_reload;
            public Command Reload { get { return this.m_reload; } }
            private Command m_save;
            [ExcludeFromShortcuts]
            public Command Save { get { return this.m_save; } }
            private Command m_saveAs;
            [ExcludeFromShortcuts]
            public Command SaveAs { get { return this.m_saveAs; } }
            private Command m_cut;
            [ExcludeFromShortcuts]
            public Command Cut { get { return this.m_cut; } }
            private Command m_copy;
            [ExcludeFromShortcuts]
            public Command Copy { get { return this.m_copy; } }
            private Command m_paste;
            [ExcludeFromShortcuts]
            public Command Paste { get { return this.m_paste; } }
            private Command m_undo;
            [ExcludeFromShortcuts]
            public Command Undo { get { return this.m_undo; } }

            private Command m_run;
            public Command Run { get { return this.m_run; } }
            private Command m_pause;
            public Command Pause { get { return this.m_pause; } }
            private Command m_stop;
            public Command Stop { get { return this.m_stop; } }
            private Command m_stepInto;
            public Command StepInto { get { return this.m_stepInto; } }
            private Command m_stepOver;
            public Command StepOver { get { return this.m_stepOver; } }
            private Command m_setNext;
            public Command SetNext { get { return this.m_setNext; } }
            private Command m_toggleBreakpoint;
            public Command ToggleBreakpoint { get { return this.m_toggleBreakpoint; } }
            private Command m_addWatch;
            public Command AddWatch { get { return this.m_addWatch; } }
            private Command m_stack;
            public Command Stack { get { return this.m_stack; } }
            private Command m_newDialog;
            public Command NewDialog { get { return this.m_newDialog; } }
            private Command m_editDialog;
            public Command EditDialog { get { return this.m_editDialog; } }

            private Command m_find;
            [ExcludeFromShortcuts]
            public Command Find { get { return this.m_find; } }
            private Command m_replace;
            public Command Replace { get { return this.m_replace; } }
            private Command m_copyToClipboard;
            public Command CopyToClipboard { get { return this.m_copyToClipboard; } }

            private Command m_startRecording;
            public Command StartRecording { get { return this.m_startRecording; } }
            private Command m_pauseRecording;
            public Command PauseRecording { get { return this.m_pauseRecording; } }
            private Command m_resumeRecording;
            public Command ResumeRecording { get { return this.m_resumeRecording; } }
            private Command m_stopRecording;
            public Command StopRecording { get { return this.m_stopRecording; } }
            private Command m_cancelRecording;
            public Command CancelRecording { get { return this.m_cancelRecording; } }

            /// <summary>
            /// The order matters: commands are created first, then added to the collection, then
            /// given their Enabled, Text and Bitmap values. Commands that are not enabled here keep
            /// the Command default until a setter or handler switches them: SetSaved for Save, the
            /// FileName setter for Reload, and the recording handlers for the recording commands.
            /// </summary>
            internal CommandCollection() : base()
            {
                this.m_new = new Command(new LIString("Command.B/S Editor.New"), new InputEvent("Menu.Scripting.BasicScript.DebuggerView.New"));
                this.m_load = new Command(new LIString("Command.B/S Editor.Load"), new InputEvent("Menu.Scripting.BasicScript.DebuggerView.Load"));
                this.m_reload = new Command(new LIString("Command.B/S Editor.Reload"), new InputEvent("Menu.Scripting.BasicScript.DebuggerView.Reload"));
                // Save responds to its own menu event and also to Ctrl+S on key-down, so the
                // shortcut works without the menu.
                this.m_save = new Command(new LIString("Command.B/S Editor.Save"), new InputEvent[] { new InputEvent("Menu.Scripting.BasicScript.DebuggerView.Save"), new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.ketDown, Keys.S) });
                this.m_saveAs = new Command(new LIString("Command.B/S Editor.SaveAs"), new InputEvent[] { new InputEvent("Menu.Scripting.BasicScript.DebuggerView.SaveAs") });
                // Cut, Copy, Paste and Undo listen to the application's shared Main toolbar and
                // Edit menu events, so the global editing buttons also reach this view.
                this.m_cut = new Command(new LIString("Command.B/S Editor.Cut"), new InputEvent[] { new InputEvent("Toolbar.Main.Cut"), new InputEvent("Menu.Application.Edit.Cut") });
                this.m_copy = new Command(new LIString("Command.B/S Editor.Copy"), new InputEvent[] { new InputEvent("Toolbar.Main.Copy"), new InputEvent("Menu.Application.Edit.Copy") });
                this.m_paste = new Command(new LIString("Command.B/S Editor.Paste"), new InputEvent[] { new InputEvent("Toolbar.Main.Paste"), new InputEvent("Menu.Application.Edit.Paste") });
                this.m_undo = new Command(new LIString("Command.B/S Editor.Undo"), new InputEvent[] { new InputEvent("Toolbar.Editor.Undo"), new InputEvent("Toolbar.Main.Undo"), new InputEvent("Menu.Application.Edit.Undo") });

                // Find has four triggers, one of which is Ctrl+F on key-down. Replace follows the
                // same pattern with Ctrl+H.
                this.m_find = new Command(new LIString("Command.B/S Editor.Find"), new InputEvent[] { new InputEvent("Toolbar.Editor.Find"), new InputEvent("Menu.Scripting.BasicScript.DebuggerView.Find"), new InputEvent("Menu.Application.Edit.Find"), new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.ketDown, Keys.F) });
                this.m_replace = new Command(new LIString("Command.B/S Editor.Replace"), new InputEvent[] { new InputEvent("Menu.Scripting.BasicScript.DebuggerView.Replace"), new InputEvent("Menu.Application.Edit.Replace"), new InputEvent(new InputState(Keys.Control), true, KeyEventTypeEnum.ketDown, Keys.H) });
                this.m_copyToClipboard = new Command(new LIString("Command.B/S Editor.CopyToClipboard"), new InputEvent[] { new InputEvent("Toolbar.Editor.CopyToClipboard") });

                this.m_run = new Command(new LIString("Command.B/S Debugger.Run"), new InputEvent[] { new InputEvent("Toolbar.Debugger.Run"), new InputEvent("Menu.Scripting.BasicScript.DebuggerView.Run") });
                this.m_pause = new Command(new LIString("Command.B/S Debugger.Pause"), new InputEvent("Toolbar.Debugger.Pause"));
                this.m_stop = new Command(new LIString("Command.B/S Debugger.Stop"), new InputEvent("Toolbar.Debugger.Stop"));
                this.m_stepInto = new Command(new LIString("Command.B/S Debugger.StepInto"), new InputEvent("Toolbar.Debugger.StepInto"));
                this.m_stepOver = new Command(new LIString("Command.B/S Debugger.StepOver"), new InputEvent("Toolbar.Debugger.StepOver"));
                this.m_setNext = new Command(new LIString("Command.B/S Debugger.SetNext"), new InputEvent("Toolbar.Debugger.SetNext"));
                this.m_toggleBreakpoint = new Command(new LIString("Command.B/S Debugger.ToggleBreakpoint"), new InputEvent("Toolbar.Debugger.ToggleBreakpoint"));
                this.m_addWatch = new Command(new LIString("Command.B/S Debugger.AddWatch"), new InputEvent("Toolbar.Debugger.AddWatch"));
                this.m_stack = new Command(new LIString("Command.B/S Debugger.Stack"), new InputEvent("Toolbar.Debugger.Stack"));
                this.m_newDialog = new Command(new LIString("Command.B/S Debugger.NewDialog"), new InputEvent("Menu.Scripting.BasicScript.DebuggerView.NewDialog"));
                this.m_editDialog = new Command(new LIString("Command.B/S Debugger.EditDialog"), new InputEvent("Menu.Scripting.BasicScript.DebuggerView.EditDialog"));

                // Start, pause and resume recording all listen to the same toolbar event. Once
                // recording has started or stopped, each recording handler leaves only one of
                // these three enabled, so the Enabled state decides which command the shared
                // button stands for.
                this.m_startRecording = new Command(new LIString("Command.B/S Debugger.StartRecording"), new InputEvent("Toolbar.Recorder.StartPauseResume"));
                this.m_pauseRecording = new Command(new LIString("Command.B/S Debugger.PauseRecording"), new InputEvent("Toolbar.Recorder.StartPauseResume"));
                this.m_resumeRecording = new Command(new LIString("Command.B/S Debugger.ResumeRecording"), new InputEvent("Toolbar.Recorder.StartPauseResume"));
                this.m_stopRecording = new Command(new LIString("Command.B/S Debugger.StopRecording"), new InputEvent("Toolbar.Recorder.Stop"));
                this.m_cancelRecording = new Command(new LIString("Command.B/S Debugger.CancelRecording"), new InputEvent("Toolbar.Recorder.Cancel"));

                this.Add(this.m_new);
                this.Add(this.m_load);
                this.Add(this.m_reload);
                this.Add(this.m_save);
                this.Add(this.m_saveAs);
                this.Add(this.m_cut);
                this.Add(this.m_copy);
                this.Add(this.m_paste);
                this.Add(this.m_undo);
                this.Add(this.m_find);
                this.Add(this.m_replace);
                this.Add(this.m_copyToClipboard);
                this.Add(this.m_run);
                this.Add(this.m_pause);
                this.Add(this.m_stop);
                this.Add(this.m_stepInto);
                this.Add(this.m_stepOver);
                this.Add(this.m_setNext);
                this.Add(this.m_toggleBreakpoint);
                this.Add(this.m_addWatch);
                this.Add(this.m_stack);
                this.Add(this.m_newDialog);
                this.Add(this.m_editDialog);
                this.Add(this.m_startRecording);
                this.Add(this.m_pauseRecording);
                this.Add(this.m_resumeRecording);
                this.Add(this.m_stopRecording);
                this.Add(this.m_cancelRecording);

                // Only commands that make sense with no script state are enabled here. Save,
                // Reload and the follow-up recording commands depend on the saved state, on the
                // file name or on an active recording, and their own setters and handlers enable
                // them.
                this.m_new.Enabled = true;
                this.m_saveAs.Enabled = true;
                this.m_load.Enabled = true;
                this.m_find.Enabled = true;
                this.m_replace.Enabled = true;
                this.m_copyToClipboard.Enabled = true;
                this.m_run.Enabled = true;
                this.m_stepInto.Enabled = true;
                this.m_stepOver.Enabled = true;
                this.m_setNext.Enabled = true;
                this.m_toggleBreakpoint.Enabled = true;
                this.m_addWatch.Enabled = true;
                this.m_stack.Enabled = true;
                this.m_newDialog.Enabled = true;
                // Recording needs a scriptable application, because HandleFunctionViewEvents
                // subscribes to nothing without one. The start command therefore starts disabled
                // when no such application exists.
                this.m_startRecording.Enabled = (Jaltevio.Library.ScriptableApplication != null);
                // This only sets the initial Paste state. Afterwards OnClipboardChanged and
                // OnFocusChanged keep it current, and they also require this view to have focus.
                this.m_paste.Enabled = Jaltevio.System.Clipboard.ContainsText();

                // Texts and bitmaps are assigned after construction, which overrides the labels
                // passed to the constructors above. Start and Resume share the Recorder_Start
                // bitmap, so the shared toolbar button looks the same whether it starts a new
                // recording or resumes a paused one.
                this.m_startRecording.Text = new LIString("Command.B/S Debugger.Start BasicScript Recording");
                this.m_pauseRecording.Text = new LIString("Command.B/S Debugger.Pause Recording");
                this.m_resumeRecording.Text = new LIString("Command.B/S Debugger.Resume Recording");
                this.m_startRecording.Bitmap = (Bitmap)Jaltevio.UI.One.Library.ResourceManager.GetObject("Recorder_Start");
                this.m_pauseRecording.Bitmap = (Bitmap)Jaltevio.UI.One.Library.ResourceManager.GetObject("Recorder_Pause");
                this.m_resumeRecording.Bitmap = (Bitmap)Jaltevio.UI.One.Library.ResourceManager.GetObject("Recorder_Start");
            }
        }

        /// <summary>
        /// The right-click menu for the view. It is built from a single default template that lists
        /// file, search, dialog and run entries.
        /// </summary>
        public class CContextMenu : Jaltevio.Windows.ContextMenu
        {
            private class DefaultTemplate : MenuTemplate
            {
                public DefaultTemplate() : base(new LIString("Menu.Scripting.BasicScript.DebuggerView"), GetItems())
                {
                }

                /// <summary>
                /// Each item key matches a property name of CommandCollection, such as New, Load or
                /// Run. Items whose text is "-" are separators, and their keys Separator1 to
                /// Separator3 keep every key distinct.
                /// </summary>
                private static CommandCenter.Template.Item[] GetItems()
                {
                    return new CommandCenter.Template.Item[]
                    {
                        new CommandCenter.Template.Item("New", Jaltevio.Library.LocalizedString("Scripting.EditorView.New")),
                        new CommandCenter.Template.Item("Load", Jaltevio.Library.LocalizedString("Scripting.EditorView.ds.Load...")),
                        new CommandCenter.Template.Item("Reload", Jaltevio.Library.LocalizedString("Scripting.EditorView.Reload")),
                        new CommandCenter.Template.Item("Save", Jaltevio.Library.LocalizedString("Scripting.EditorView.Save")),
                        new CommandCenter.Template.Item("SaveAs", Jaltevio.Library.LocalizedString("Scripting.EditorView.ds.Save As...")),
                        new CommandCenter.Template.Item("Separator1", "-"),
                        new CommandCenter.Template.Item("Find", Jaltevio.Library.LocalizedString("Scripting.EditorView.ds.Find...")),
                        new CommandCenter.Template.Item("Replace", Jaltevio.Library.LocalizedString("Scripting.EditorView.ds.Replace...")),
                        new CommandCenter.Template.Item("Separator2", "-"),
                        new CommandCenter.Template.Item("NewDialog", Jaltevio.Library.LocalizedString("Scripting.BasicScript.DebuggerView.ds.New dialog...")),
                        new CommandCenter.Template.Item("EditDialog", Jaltevio.Library.LocalizedString("Scripting.BasicScript.DebuggerView.ds.Edit dialog...")),
                        new CommandCenter.Template.Item("Separator3", "-"),
                        new CommandCenter.Template.Item("Run", Jaltevio.Library.LocalizedString("Scripting.BasicScript.DebuggerView.Run"))
                    };
                }
            }

            /// <summary>
            /// The menu is created under the same localized identifier that its default template
            /// uses.
            /// </summary>
            internal CContextMenu() : base(new LIString("Menu.Scripting.BasicScript.DebuggerView"))
            {
                this.Add(new DefaultTemplate());
            }
        }

        /// <summary>
        /// Handle of the native debugger window. Every ebSendAPIA request, the MoveWindow call in
        /// OnResize and DestroyWindow target it, and its value converted to uint is the key for
        /// this view in m_debuggerViews.
        /// </summary>
        internal unsafe HWND__* m_debuggerWindowHandle;
        internal DebuggerToolbar m_toolbar;
        /// <summary>
        /// Tracks whether m_toolbar is currently in Controls. OnResize reads it to decide how far
        /// down the native window is shifted.
        /// </summary>
        internal bool m_toolbarVisible;
        internal FindDialog m_findDialog;
        internal ReplaceDialog m_replaceDialog;
        /// <summary>
        /// These lists are emptied by CleanUp before it forces a garbage collection.
        /// </summary>
        internal List<IImage> m_images;
        internal List<IObjectSet> m_objectSets;
        internal List<IPointCloud> m_pointClouds;
        /// <summary>
        /// While recording, these lists collect weak references to items added during a single
        /// function invocation. Weak references do not keep the items alive. The lists for images,
        /// object sets and point clouds are cleared at the start of every invocation.
        /// </summary>
        internal List<WeakReference> m_recentImages;
        internal List<WeakReference> m_recentObjectSets;
        internal List<WeakReference> m_recentAttributes;
        internal List<WeakReference> m_recentPointClouds;
        internal List<Jaltevio.Geometry.IKernel> m_kernels;
        /// <summary>
        /// Set to the current time whenever SetSaved(false) runs, that is, each time the script is
        /// marked as modified.
        /// </summary>
        internal DateTime m_lastModificationDate;
        /// <summary>
        /// OnRunExecuting clears this flag before each run, and CancelExecution sets it after
        /// sending its stop request.
        /// </summary>
        internal bool m_executionCancelled;
        /// <summary>
        /// Updated by OnFocusChanged. Paste is enabled only while this flag is true and the
        /// clipboard holds text.
        /// </summary>
        internal bool m_hasFocus;

        internal static WeakReference m_currentDebuggerView = new WeakReference(null);
        internal unsafe static ebHTHREAD__* m_currentHThread = (ebHTHREAD__*)null;
        /// <summary>
        /// Maps the native window handle, converted to uint, to the owning view. Both teardown
        /// paths remove the entry before the window is destroyed.
        /// </summary>
        internal static Dictionary<uint, WeakReference> m_debuggerViews = new Dictionary<uint, WeakReference>();

        internal static HelpProvider m_sdkHelpProvider;
        internal static HelpProvider m_uiHelpProvider;
        internal static string m_basicScriptHelpFileName;

        /// <summary>
        /// Template used by the New command and by Cancel Recording. It can be replaced for all
        /// views through DefaultScript.
        /// </summary>
        private static string m_defaultText = "Sub Main()" + "\n" + "End Sub";
        private static int m_index = 1;

        private CommandCollection m_commands;
        private CContextMenu m_contextMenu;
        private InputEventsMap m_inputEventsMap;

        private string m_fileName;
        private string m_suggestedFileName;
        private bool m_mustBeSaved;
        private bool m_saved;
        /// <summary>
        /// Script text as it stood right after the last Read or Write. OnUndoExecuting compares the
        /// current text with it to decide whether the script is back in its saved state.
        /// </summary>
        private string m_savedScript;
        /// <summary>
        /// Reset to zero each time a recording starts. It is otherwise only read and written
        /// through RecorderVariableCount.
        /// </summary>
        private int m_recorderVariableCount;

        /// <summary>
        /// Runs the script through the same handler as the Run command, passing null for both
        /// sender and arguments.
        /// </summary>
        public virtual void Run()
        {
            this.OnRunExecuting(null, null);
        }

        Commands.ICommandCollection ICommandContainer.Commands
        {
            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            get { return this.m_commands; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Commands.IInputEventsMap InputEventsMap { get { return this.m_inputEventsMap; } }

        /// <summary>
        /// Subscribers are kept in a WeakMulticastDelegate that is created on the first add or
        /// remove. GC.KeepAlive stops the view from being collected before the call has finished.
        /// </summary>
        public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                this.GetPropertyChanging().Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                this.GetPropertyChanging().Remove(value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Created lazily. The property setters pass this field directly, so they see null until
        /// someone subscribes or an event is raised.
        /// </summary>
        private WeakMulticastDelegate m_PropertyChanging;
        private WeakMulticastDelegate GetPropertyChanging()
        {
            if (this.m_PropertyChanging == null)
            {
                this.m_PropertyChanging = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanging;
        }
        [SpecialName]
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            this.GetPropertyChanging().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this.GetPropertyChanged().Add(value);
                GC.KeepAlive(this);
            }
            remove
            {
                this.GetPropertyChanged().Remove(value);
                GC.KeepAlive(this);
            }
        }
        private WeakMulticastDelegate m_PropertyChanged;
        private WeakMulticastDelegate GetPropertyChanged()
        {
            if (this.m_PropertyChanged == null)
            {
                this.m_PropertyChanged = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanged;
        }
        [SpecialName]
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            this.GetPropertyChanged().Invoke(new object[] { sender, e });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The setter goes through PropertyChangeEventsHelper with the backing field name, then
        /// enables Reload only for a non-empty name. For example, New sets "" and so disables
        /// Reload, while Read and Write set a real path and enable it.
        /// </summary>
        public virtual string FileName
        {
            get
            {
                return this.m_fileName;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, "FileName", "m_fileName", value, this.m_PropertyChanging, this.m_PropertyChanged);
                this.m_commands.Reload.Enabled = (!string.IsNullOrEmpty(value));

                GC.KeepAlive(this);
            }
        }

        public virtual bool MustBeSaved
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_mustBeSaved;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Assigned through the helper by field name, and it raises the change events like
                // the other setters. Nothing else in the view reads this flag.
                PropertyChangeEventsHelper.Assign(this, "MustBeSaved", "m_mustBeSaved", value, this.m_PropertyChanging, this.m_PropertyChanged);
            }
        }

        public virtual bool Saved
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_saved;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Unlike the other setters, this one passes the name SetSaved instead of a field
                // name. SetSaved is the private method that updates m_saved, the Save command, the
                // title asterisk and the modification date.
                PropertyChangeEventsHelper.Assign(this, "Saved", "SetSaved", value, this.m_PropertyChanging, this.m_PropertyChanged);
            }
        }
        public virtual string SuggestedFileName
        {
            get
            {
                return this.m_suggestedFileName;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, "SuggestedFileName", "m_suggestedFileName", value, this.m_PropertyChanging, this.m_PropertyChanged);
            }
        }
        /// <summary>
        /// Read-only. Only SetSaved(false) changes the value.
        /// </summary>
        public virtual DateTime LastModificationDate { get { return this.m_lastModificationDate; } }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Save()
        {
            if (this.Saved == true)
            {
                return true;
            }
            if (Path.IsPathRooted(this.m_fileName) == true)
            {
                this.Write(this.m_fileName);
                return true;
            }
            return this.PromptSave(false);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DebuggerView.CommandCollection Commands { get { return this.m_commands; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Jaltevio.Windows.ContextMenu ContextMenu { get { return this.m_contextMenu; } }

        /// <summary>
        /// Setting the current value again does nothing. A change adds or removes the toolbar
        /// control and then calls OnResize, so the native window moves up into the freed space or
        /// down beneath the toolbar.
        /// </summary>
        public bool ToolbarVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.m_toolbarVisible; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.m_toolbarVisible)
                {
                    this.m_toolbarVisible = value;
                    if (value == true)
                    {
                        this.Controls.Add(this.m_toolbar);
                    }
                    else
                    {
                        this.Controls.Remove(this.m_toolbar);
                    }
                    this.OnResize(null);
                }
            }
        }

        /// <summary>
        /// Reads and writes go through GetScript and SetScript. Appending with += therefore reads
        /// the whole text and writes it back.
        /// </summary>
        public virtual string Script { get { return this.GetScript(); } set { this.SetScript(value, false); } }

        public int RecorderVariableCount { get { return this.m_recorderVariableCount; } set { this.m_recorderVariableCount = value; } }

        /// <summary>
        /// Reads with Encoding.Default, the same encoding Write uses, so a file round-trips
        /// unchanged. The title becomes just the file name part, and both name properties get the
        /// full path. m_savedScript is taken from Script after loading, so later comparisons use
        /// the text as the editor returns it.
        /// </summary>
        public void Read(string fileName)
        {
            this.SetScript(File.ReadAllText(fileName, Encoding.Default), true);
            this.SetText(Path.GetFileName(fileName));

            this.FileName = fileName;
            this.SuggestedFileName = fileName;
            this.m_savedScript = this.Script;
        }

        /// <summary>
        /// Saved is set before the title changes. SetSaved first strips any trailing asterisk, and
        /// SetText then replaces the title with the bare file name. Finally the written text
        /// becomes the new m_savedScript baseline for Undo.
        /// </summary>
        public void Write(string fileName)
        {
            File.WriteAllText(fileName, this.Script, Encoding.Default);
            this.Saved = true;
            this.SetText(Path.GetFileName(fileName));

            this.FileName = fileName;
            this.SuggestedFileName = fileName;
            this.m_savedScript = this.Script;
        }

        /// <summary>
        /// If Initialize throws, the finally block disposes the base control before the exception
        /// propagates. This keeps a partly built control from staying alive.
        /// </summary>
        public DebuggerView(Control parent)
        {
            bool initSucceeded = false;
            try
            {
                this.Initialize(parent);
                initSucceeded = true;
            }
            finally
            {
                if (initSucceeded == false)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Works like the other constructor, but passes the view itself to Initialize as the
        /// parent.
        /// </summary>
        public DebuggerView()
        {
            bool initSucceeded = false;
            try
            {
                this.Initialize(this);
                initSucceeded = true;
            }
            finally
            {
                if (initSucceeded == false)
                {
                    base.Dispose(true);
                }
            }
        }

        public unsafe static string DefaultScript { get { return m_defaultText; } set { m_defaultText = value; } }

        /// <summary>
        /// Runs once, before the type is first used, so that Library is initialized before any view
        /// is built.
        /// </summary>
        static unsafe DebuggerView()
        {
            Library.Initialize();
        }

        /// <summary>
        /// Uses the second HelpProvider the application reports. The result is cached only when one
        /// is found, so a missing provider is looked up again on the next call.
        /// </summary>
        public unsafe static HelpProvider SDKHelpProvider
        {
            get
            {
                if (m_sdkHelpProvider != null) { return m_sdkHelpProvider; }
                HelpProvider[] helpProviders = Jaltevio.Library.ScriptableApplication.Get<HelpProvider>(false);
                if (helpProviders.Length > 1)
                {
                    m_sdkHelpProvider = helpProviders[1];
                }
                return m_sdkHelpProvider;
            }
        }

        /// <summary>
        /// Works like SDKHelpProvider, but uses the first reported HelpProvider.
        /// </summary>
        public unsafe static HelpProvider UIHelpProvider
        {
            get
            {
                if (m_uiHelpProvider != null) { return m_uiHelpProvider; }
                HelpProvider[] helpProviders = Jaltevio.Library.ScriptableApplication.Get<HelpProvider>(false);
                if (helpProviders.Length > 0)
                {
                    m_uiHelpProvider = helpProviders[0];
                }
                return m_uiHelpProvider;
            }
        }

        /// <summary>
        /// Places BasicScript.hlp in the directory of the SDK provider's HelpNamespace. For
        /// example, "C:\Help\Sdk.chm" gives "C:\Help\BasicScript.hlp". If no SDK provider exists,
        /// null is returned and nothing is cached.
        /// </summary>
        public unsafe static string BasicScriptHelpFileName
        {
            get
            {
                if (m_basicScriptHelpFileName != null) { return m_basicScriptHelpFileName; }
                HelpProvider helpProvider = SDKHelpProvider;
                if (helpProvider != null)
                {
                    m_basicScriptHelpFileName = string.Format("{0}\\BasicScript.hlp", Path.GetDirectoryName(helpProvider.HelpNamespace));
                }
                return m_basicScriptHelpFileName;
            }
        }

        /// <summary>
        /// Turns one function invocation into script lines. A method that has no entry in the
        /// reverse-functions dictionary produces only an "Invocation of Type.Method" line and marks
        /// the result as not recordable. Otherwise each argument is converted to text, any
        /// dependency lines from converters come first, and the last line is the script name
        /// followed by the comma-joined arguments, for example "Foo 3, 2.5".
        /// </summary>
        public string[] GetRecording(InvokeEventArgs e, out bool recordable)
        {
            List<string> results = new List<string>();

            recordable = true;
            if (Library.m_reverseFunctionsDictionary.ContainsKey(e.MethodInfo) == false)
            {
                recordable = false;
                results.Add(string.Format("Invocation of {0}.{1}\n", e.MethodInfo.DeclaringType.FullName, e.MethodInfo.Name));
                return results.ToArray();
            }

            ParameterInfo[] parameterInfos = e.MethodInfo.GetParameters();
            string[] argStrs = new string[e.Args.Length];
            for (int i = 0; i != e.Args.Length; i++)
            {
                object arg = e.Args[i];
                Type anArgType = parameterInfos[i].ParameterType;
                string argTypeName = anArgType.FullName;

                // A converter registered for the declared parameter type takes priority. For a
                // non-null argument, the runtime type's full name is tried next, so a converter
                // registered for a concrete class still applies when the parameter is an
                // interface.
                Library.TextConverter converter = null;
                if (Library.m_textConvertersDictionary.ContainsKey(argTypeName) == true)
                {
                    converter = Library.m_textConvertersDictionary[argTypeName];
                }
                else if (arg != null)
                {
                    string argClassName = arg.GetType().FullName;
                    if (Library.m_textConvertersDictionary.ContainsKey(argClassName) == true)
                    {
                        converter = Library.m_textConvertersDictionary[argClassName];
                    }
                }
                if (converter != null)
                {
                    string[] dependencies = null;
                    // The converter receives this view and may fill dependencies with extra lines.
                    // Those lines are added to the results before the call line, so they come
                    // earlier in the script than the call that uses them.
                    argStrs[i] = converter.Convert(arg, ref dependencies, this);
                    if (dependencies != null)
                    {
                        results.AddRange(dependencies);
                    }
                    continue;
                }

                if (arg != null)
                {
                    if (anArgType.IsEnum == true)
                    {
                        // Enum values are converted by Library.EnumToString rather than by the
                        // enum's own ToString.
                        argStrs[i] = Library.EnumToString(arg);
                        continue;
                    }
                    if (anArgType.IsPrimitive == true)
                    {
                        // Primitive values are formatted with invariant number formatting through
                        // reflection. This keeps a double such as 2.5 as "2.5" even under a
                        // culture that writes "2,5".
                        object[] parameters = new object[] { global::System.Globalization.NumberFormatInfo.InvariantInfo };
                        argStrs[i] = (string)anArgType.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, arg, parameters);
                        continue;
                    }
                    argStrs[i] = arg.ToString();
                    // ToString returning the full type name means the type has no textual form of
                    // its own. The argument becomes "<no conversion>", and the whole recording is
                    // flagged so the caller comments it out.
                    if (argStrs[i] == arg.GetType().FullName) { argStrs[i] = "<no conversion>"; recordable = false; }
                }
                else
                {
                    // A null argument is written as "<null>" and leaves recordable unchanged.
                    argStrs[i] = "<null>";
                }
            }
            // The script name of the method comes from the reverse dictionary, and its arguments
            // follow, separated by commas. An invocation with no arguments yields the name
            // followed by a single space.
            results.Add(string.Format("{0} {1}", Library.m_reverseFunctionsDictionary[e.MethodInfo], string.Join(", ", argStrs)));

            return results.ToArray();
        }

        /// <summary>
        /// Keeps the native window filling the control below the toolbar. For example, with a
        /// 25-pixel toolbar on a 400x300 control the window is placed at (0, 25) with size 400x275,
        /// and with the toolbar hidden it covers the whole control.
        /// </summary>
        protected override unsafe void OnResize(EventArgs e)
        {
            int toolbarHeight;
            if (this.m_toolbarVisible == true)
            {
                toolbarHeight = this.m_toolbar.Height;
            }
            else
            {
                toolbarHeight = 0;
            }
            Module1.MoveWindow(this.m_debuggerWindowHandle, 0, toolbarHeight, (this.Width), (this.Height - toolbarHeight), 1);
        }

        /// <summary>
        /// Returning true for every key keeps arrows, Tab and Enter from being taken as dialog
        /// navigation, so all keys are delivered to the control.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool PreProcessMessage(ref Message msg)
        {
            // Only key-down messages with Ctrl, Alt or Shift held are checked against the command
            // map. If any command is active for that event, it is executed, and returning true
            // stops the message from being dispatched further. Plain keys always fall through so
            // that typing reaches the editor.
            if (msg.Msg == 256 && ModifierKeys != Keys.None)  // WM_KEYDOWN
            {
                IntPtr nativeKeyData = msg.WParam;
                InputEvent inputEvent = new InputEvent(new InputState(ModifierKeys), false, KeyEventTypeEnum.ketDown, (Keys)(int)nativeKeyData);
                if (this.m_inputEventsMap.ActiveCommands(inputEvent).Count > 0)
                {
                    this.m_inputEventsMap.Execute(inputEvent);
                    GC.KeepAlive(this);
                    return true;
                }
            }
            return base.PreProcessMessage(ref msg);
        }

        /// <summary>
        /// Managed disposal and finalization use different teardown helpers. In both paths,
        /// base.Dispose runs in a finally block, so the base control is cleaned up even if the
        /// native teardown throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    this.DisposeDebuggerWindow();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.FinalizeDebuggerWindow();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Unsubscribes from the static FocusWatcher and Clipboard events first, so those static
        /// sources no longer refer to or call into this view. The handle-keyed map entry is
        /// removed, and only then is the native window destroyed.
        /// </summary>
        private unsafe void DisposeDebuggerWindow()
        {
            Jaltevio.Windows.FocusWatcher.FocusChanged -= new EventHandler(this.OnFocusChanged);
            Jaltevio.System.Clipboard.Changed -= new EventHandler(this.OnClipboardChanged);
            m_debuggerViews.Remove((uint)((UIntPtr)((void*)this.m_debuggerWindowHandle)));
            Module1.DestroyWindow(this.m_debuggerWindowHandle);
        }

        private unsafe void FinalizeDebuggerWindow()
        {
            Jaltevio.Windows.FocusWatcher.FocusChanged -= new EventHandler(this.OnFocusChanged);
            Jaltevio.System.Clipboard.Changed -= new EventHandler(this.OnClipboardChanged);
            m_debuggerViews.Remove((uint)((UIntPtr)((void*)this.m_debuggerWindowHandle)));
            Module1.DestroyWindow(this.m_debuggerWindowHandle);
        }

        /// <summary>
        /// Marking the script unsaved enables Save, adds a "*" to the title and stamps the
        /// modification date. Marking it saved removes the "*". For example, "Macro.apm" becomes
        /// "Macro.apm*" and back again. An empty title is left unchanged, and a repeated call never
        /// adds a second "*".
        /// </summary>
        private void SetSaved([MarshalAs(UnmanagedType.U1)] bool value)
        {
            this.m_saved = value;
            this.m_commands.Save.Enabled = (!value);
            if (this.m_saved == true)
            {
                if (this.Text.Length > 0 && this.Text[this.Text.Length - 1] == '*')
                {
                    this.SetText(this.Text.Substring(0, this.Text.Length - 1));
                }
            }
            else
            {
                if (this.Text.Length > 0 && this.Text[this.Text.Length - 1] != '*')
                {
                    this.SetText(this.Text + '*');
                }
            }
            if (value == false)
            {
                this.m_lastModificationDate = DateTime.Now;
            }
        }

        /// <summary>
        /// Raises PropertyChanged for "Text" with the old value, but only when the bool conversion
        /// of the lazily created delegate list is true and the text actually changed.
        /// </summary>
        private void SetText(string text)
        {
            string oldText = this.Text;
            this.Text = text;
            if ((bool)this.GetPropertyChanged() && text != oldText)
            {
                raise_PropertyChanged(this, new Jaltevio.System.PropertyChangedEventArgs("Text", oldText));
            }
        }

        /// <summary>
        /// Returns false only when an application exists and its prompt answers Cancel. With no
        /// scriptable application, or an answer of Yes or No, it returns true and the caller goes
        /// ahead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool PromptSave([MarshalAs(UnmanagedType.U1)] bool requestConfirmation)
        {
            if (Jaltevio.Library.ScriptableApplication != null && Jaltevio.Library.ScriptableApplication.PromptSave(this, requestConfirmation) == YesNoCancelEnum.Cancel) { return false; }
            return true;
        }

        /// <summary>
        /// Because || short-circuits, a saved script is replaced without any prompt. Otherwise the
        /// user must not cancel. The empty FileName disables Reload, and the localized untitled
        /// name becomes both the suggested file name and the title.
        /// </summary>
        private void OnNewExecuting(object sender, IExecutionEventArgs e)
        {
            if (this.Saved || this.PromptSave(true))
            {
                this.SetScript(DefaultScript, true);

                this.FileName = "";
                this.SuggestedFileName = Jaltevio.Library.LocalizedString("Scripting.BasicScript.DebuggerView.ds.Untitled.apm");
                this.SetText(this.SuggestedFileName);
            }
        }

        /// <summary>
        /// After the unsaved-changes check, the actual file choice and the load are handed to the
        /// application's PromptLoad with this view.
        /// </summary>
        private void OnLoadExecuting(object sender, IExecutionEventArgs e)
        {
            if (this.Saved || this.PromptSave(true))
            {
                if (Jaltevio.Library.ScriptableApplication != null)
                {
                    Jaltevio.Library.ScriptableApplication.PromptLoad(this);
                }
            }
        }

        /// <summary>
        /// Rereads the current file and discards any edits once the user has not cancelled. The
        /// command is enabled only while FileName is non-empty.
        /// </summary>
        private void OnReloadExecuting(object sender, IExecutionEventArgs e)
        {
            if (this.Saved || this.PromptSave(true))
            {
                this.Read(this.FileName);
            }
        }

        private void OnSaveExecuting(object sender, IExecutionEventArgs e)
        {
            this.Save();
        }

        /// <summary>
        /// When PromptSave(false) returns true, CancelRestore is set before the using block
        /// disposes propertyRestore. After a cancelled prompt it stays unset.
        /// </summary>
        private void OnSaveAsExecuting(object sender, IExecutionEventArgs e)
        {
            using (PropertyRestore propertyRestore = new PropertyRestore(this, "FileName", null))
            {
                if (this.PromptSave(false) == true) { propertyRestore.CancelRestore = true; }
                GC.KeepAlive(this);
            }
        }

        private unsafe void OnCutExecuting(object sender, IExecutionEventArgs e)
        {
            // Sends the numeric cut request to the native editor, then gives it keyboard focus
            // back, so typing continues there after a toolbar or menu click triggered the command.
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1077u, 0ul, 0);
            Module1.SetFocus(this.m_debuggerWindowHandle);
        }

        private unsafe void OnCopyExecuting(object sender, IExecutionEventArgs e)
        {
            // Works like cut, but sends the copy request code.
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1078u, 0ul, 0);
            Module1.SetFocus(this.m_debuggerWindowHandle);
        }

        private unsafe void OnPasteExecuting(object sender, IExecutionEventArgs e)
        {
            // Works like cut, but sends the paste request code.
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1079u, 0ul, 0);
            Module1.SetFocus(this.m_debuggerWindowHandle);
        }

        private unsafe void OnUndoExecuting(object sender, IExecutionEventArgs e)
        {
            // After undoing, the saved state is recomputed by comparing the text with the last
            // saved snapshot. Undoing back to exactly the saved text removes the asterisk, and any
            // other text keeps it.
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1080u, 0ul, 0);
            this.Saved = (this.Script == this.m_savedScript);
            Module1.SetFocus(this.m_debuggerWindowHandle);
        }

        private unsafe void OnRunExecuting(object sender, IExecutionEventArgs e)
        {
            // Calls a public method named StartScript on the application object, if its type has
            // one, with no arguments.
            MethodInfo startScript = Jaltevio.Library.Application.GetType().GetMethod("StartScript");
            if (startScript != null) { startScript.Invoke(Jaltevio.Library.Application, null); }

            // The cancelled flag is cleared before the run request is sent, so a CancelExecution
            // from an earlier run does not carry over.
            this.m_executionCancelled = false;
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1029u, 0ul, 0);
        }

        private unsafe void OnPauseExecuting(object sender, IExecutionEventArgs e)
        {
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1030u, 0ul, 0);
        }

        private unsafe void OnStopExecuting(object sender, IExecutionEventArgs e)
        {
            // This is the same request code that CancelExecution sends. It is sent before the
            // application's StopScript, which is the reverse of the order Run uses.
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1043u, 0ul, 0);

            MethodInfo stopScript = Jaltevio.Library.Application.GetType().GetMethod("StopScript");
            if (stopScript != null) { stopScript.Invoke(Jaltevio.Library.Application, null); }
        }

        private unsafe void OnStepIntoExecuting(object sender, IExecutionEventArgs e)
        {
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1026u, 0ul, 0);
        }

        private unsafe void OnStepOverExecuting(object sender, IExecutionEventArgs e)
        {
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1027u, 0ul, 0);
        }

        private unsafe void OnSetNextExecuting(object sender, IExecutionEventArgs e)
        {
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1036u, 0ul, 0);
        }

        private unsafe void OnToggleBreakpointExecuting(object sender, IExecutionEventArgs e)
        {
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1028u, 0ul, 0);
        }

        private unsafe void OnAddWatchExecuting(object sender, IExecutionEventArgs e)
        {
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1045u, 0ul, 0);
        }

        private unsafe void OnStackExecuting(object sender, IExecutionEventArgs e)
        {
            // The second request is sent only when the first one returns a non-zero value.
            if (Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1052u, 0ul, 0) != 0)
            {
                Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1065u, 0ul, 0);
            }
        }

        private unsafe void OnNewDialogExecuting(object sender, IExecutionEventArgs e)
        {
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1035u, 0ul, 0);
        }

        private unsafe void OnEditDialogExecuting(object sender, IExecutionEventArgs e)
        {
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1034u, 0ul, 0);
        }

        /// <summary>
        /// Recording starts with an unclosed "Sub Main()". Recorded lines are appended after it,
        /// and Stop Recording adds "End Sub", which gives for example "Sub Main()\n\tFoo 1\nEnd
        /// Sub\n". The recording commands are enabled afterwards, so Start cannot be triggered
        /// again while recording.
        /// </summary>
        private void OnStartRecordingExecuting(object sender, IExecutionEventArgs e)
        {
            if (this.Saved || this.PromptSave(true))
            {
                this.SetScript("Sub Main()\n", false);

                this.FileName = "";
                this.SuggestedFileName = Jaltevio.Library.LocalizedString("Scripting.BasicScript.DebuggerView.ds.Untitled.apm");
                this.SetText(this.SuggestedFileName);

                this.HandleFunctionViewEvents(true);

                this.m_recorderVariableCount = 0;
                this.m_commands.StartRecording.Enabled = false;
                this.m_commands.PauseRecording.Enabled = true;
                this.m_commands.StopRecording.Enabled = true;
                this.m_commands.CancelRecording.Enabled = true;
            }
        }

        /// <summary>
        /// Unsubscribes from the invoke and collection events but keeps the script, so Resume
        /// continues appending to the same Sub.
        /// </summary>
        private void OnPauseRecordingExecuting(object sender, IExecutionEventArgs e)
        {
            this.HandleFunctionViewEvents(false);

            this.m_commands.PauseRecording.Enabled = false;
            this.m_commands.ResumeRecording.Enabled = true;
        }

        private void OnResumeRecordingExecuting(object sender, IExecutionEventArgs e)
        {
            this.HandleFunctionViewEvents(true);

            this.m_commands.ResumeRecording.Enabled = false;
            this.m_commands.PauseRecording.Enabled = true;
        }

        /// <summary>
        /// Unsubscribes, returns the recording commands to their idle state, and closes the Sub
        /// opened by Start Recording.
        /// </summary>
        private void OnStopRecordingExecuting(object sender, IExecutionEventArgs e)
        {
            this.HandleFunctionViewEvents(false);

            this.m_commands.StartRecording.Enabled = true;
            this.m_commands.StopRecording.Enabled = false;
            this.m_commands.PauseRecording.Enabled = false;
            this.m_commands.ResumeRecording.Enabled = false;
            this.m_commands.CancelRecording.Enabled = false;

            this.Script += "End Sub\n";
        }

        /// <summary>
        /// Unlike Stop, this throws away the recorded text. The default script is restored and
        /// marked as saved, so no save prompt follows.
        /// </summary>
        private void OnCancelRecordingExecuting(object sender, IExecutionEventArgs e)
        {
            this.HandleFunctionViewEvents(false);

            this.m_commands.StartRecording.Enabled = true;
            this.m_commands.StopRecording.Enabled = false;
            this.m_commands.PauseRecording.Enabled = false;
            this.m_commands.ResumeRecording.Enabled = false;
            this.m_commands.CancelRecording.Enabled = false;

            this.SetScript(DefaultScript, false);
            this.Saved = true;
        }

        /// <summary>
        /// Works only through the first FunctionView the application reports. The invoking handler
        /// is added by reading the private m_invoking list through reflection and calling AddFirst
        /// on it, while the removal goes through the public Invoking event. Collections that do not
        /// implement ICollectionEvents are skipped.
        /// </summary>
        private void HandleFunctionViewEvents([MarshalAs(UnmanagedType.U1)] bool handle)
        {
            if (Jaltevio.Library.ScriptableApplication == null)
            {
                GC.KeepAlive(this);
                return;
            }
            FunctionView[] functionViews = Jaltevio.Library.ScriptableApplication.Get<Jaltevio.System.Functions.FunctionView>(true);
            if (functionViews != null)
            {
                ICollectionEvents imagesCollectionEvents = Jaltevio.Library.ScriptableApplication.Images as ICollectionEvents;
                ICollectionEvents objectSetsCollectionEvents = Jaltevio.Library.ScriptableApplication.ObjectSets as ICollectionEvents;
                ICollectionEvents pointCloudsCollectionEvents = Jaltevio.Library.ScriptableApplication.PointClouds as ICollectionEvents;
                if (handle == true)
                {
                    (functionViews[0].GetType().GetField("m_invoking", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(functionViews[0]) as WeakMulticastDelegate).AddFirst(new InvokeEventHandler(this.OnFunctionInvokingExecuting));
                    functionViews[0].Invoked += new InvokeEventHandler(this.OnFunctionInvokedExecuting);
                    if (imagesCollectionEvents != null) { imagesCollectionEvents.ItemAdded += new CollectionEventHandler(this.OnImageAdded); }
                    if (objectSetsCollectionEvents != null) { objectSetsCollectionEvents.ItemAdded += new CollectionEventHandler(this.OnObjectSetAdded); }
                    if (pointCloudsCollectionEvents != null) { pointCloudsCollectionEvents.ItemAdded += new CollectionEventHandler(this.OnPointCloudAdded); }
                }
                else
                {
                    functionViews[0].Invoking -= new InvokeEventHandler(this.OnFunctionInvokingExecuting);
                    functionViews[0].Invoked -= new InvokeEventHandler(this.OnFunctionInvokedExecuting);
                    if (imagesCollectionEvents != null) { imagesCollectionEvents.ItemAdded -= new CollectionEventHandler(this.OnImageAdded); }
                    if (objectSetsCollectionEvents != null) { objectSetsCollectionEvents.ItemAdded -= new CollectionEventHandler(this.OnObjectSetAdded); }
                    if (pointCloudsCollectionEvents != null) { pointCloudsCollectionEvents.ItemAdded -= new CollectionEventHandler(this.OnPointCloudAdded); }
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Clears the recent lists for images, object sets and point clouds, so they hold only
        /// items created by the call that is about to run. OnAttributeAdded is subscribed on every
        /// object set's attributes for the length of the call.
        /// </summary>
        private void OnFunctionInvokingExecuting(object sender, InvokeEventArgs e)
        {
            this.m_recentImages.Clear();
            this.m_recentObjectSets.Clear();
            this.m_recentPointClouds.Clear();
            if (Jaltevio.Library.ScriptableApplication != null)
            {
                foreach (IObjectSet objectSet in Jaltevio.Library.ScriptableApplication.ObjectSets)
                {
                    (objectSet.Attributes as ICollectionEvents).ItemAdded += new CollectionEventHandler(this.OnAttributeAdded);
                }
            }
        }

        /// <summary>
        /// Detaches the attribute handlers first, then records the call. Every line is indented
        /// with a tab. When the call is not recordable, each line also starts with a quote, which
        /// turns it into a BASIC comment, for example "\t'Invocation of X.Y".
        /// </summary>
        private void OnFunctionInvokedExecuting(object sender, InvokeEventArgs e)
        {
            if (Jaltevio.Library.ScriptableApplication != null)
            {
                foreach (IObjectSet objectSet in Jaltevio.Library.ScriptableApplication.ObjectSets)
                {
                    (objectSet.Attributes as ICollectionEvents).ItemAdded -= new CollectionEventHandler(this.OnAttributeAdded);
                }
            }

            bool recordable;
            string[] commands = this.GetRecording(e, out recordable);
            for (int i = 0; i != commands.Length; i++)
            {
                string command = commands[i];
                string startCommentMark;
                if (recordable)
                {
                    startCommentMark = "";
                }
                else
                {
                    startCommentMark = "'";
                }
                this.Script += string.Format("\t{0}{1}\n", startCommentMark, command);
            }
        }

        private void OnImageAdded(object sender, ICollectionEventArgs e)
        {
            // Stores only a weak reference, so recording does not keep the new item alive.
            this.m_recentImages.Add(new WeakReference(e.Item));
        }

        private void OnObjectSetAdded(object sender, ICollectionEventArgs e)
        {
            this.m_recentObjectSets.Add(new WeakReference(e.Item));
        }

        private void OnAttributeAdded(object sender, ICollectionEventArgs e)
        {
            this.m_recentAttributes.Add(new WeakReference(e.Item));
        }

        private void OnPointCloudAdded(object sender, ICollectionEventArgs e)
        {
            this.m_recentPointClouds.Add(new WeakReference(e.Item));
        }

        private void OnClipboardChanged(object sender, EventArgs e)
        {
            // Paste stays enabled only while this view has focus and the clipboard holds text.
            this.m_commands.Paste.Enabled = (this.m_hasFocus && Jaltevio.System.Clipboard.ContainsText());
        }

        private void OnFocusChanged(object sender, EventArgs e)
        {
            // The focus flag is recomputed on every focus change anywhere, and Paste is updated
            // with it.
            this.m_hasFocus = (FocusWatcher.FocusControl == this);
            this.m_commands.Paste.Enabled = (this.m_hasFocus && Jaltevio.System.Clipboard.ContainsText());
        }

        /// <summary>
        /// Empties the lists, then forces a collection and waits for finalizers, so objects that
        /// only these lists held are finalized before Library.AutoRegister runs.
        /// </summary>
        internal void CleanUp()
        {
            this.m_images.Clear();
            this.m_objectSets.Clear();
            this.m_pointClouds.Clear();
            this.m_kernels.Clear();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Library.AutoRegister(true, true);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sends the same request code as the Stop command and then sets the flag, but it does not
        /// call the application's StopScript.
        /// </summary>
        internal unsafe void CancelExecution()
        {
            Module1.ebSendAPIA(this.m_debuggerWindowHandle, 1043u, 0ul, 0);
            this.m_executionCancelled = true;
        }

        /// <summary>
        /// Builds a help page key from the first registered overload of a function. An unknown
        /// function name throws KeyNotFoundException. For example, Foo(Int64 a, out Int32 b) gives
        /// "BasicScript_Functions_Foo@double@out_Int32": the "&amp;" is stripped from the out
        /// parameter's type name, and Int64 is mapped to double.
        /// </summary>
        internal static string HelpPageName(string functionName)
        {
            MethodInfo methodInfo = Library.m_functionsDictionary[functionName][0].m_method;
            string result = "BasicScript_Functions_" + functionName;
            ParameterInfo[] parameterInfos = methodInfo.GetParameters();
            for (int i = 0; i != parameterInfos.Length; i++)
            {
                ParameterInfo aParameterInfo = parameterInfos[i];
                string arg = aParameterInfo.ParameterType.Name;
                if (aParameterInfo.IsOut == true) { arg = arg.Replace("&", ""); }
                switch (arg)
                {
                    case "IIntervalD[]":
                    case "IHistogram":
                    case "IBox":
                    case "Moments":
                    case "Moments[]":
                    case "Int64[]":
                        arg = "double[]";
                        break;
                    case "Int64":
                        arg = "double";
                        break;
                    case "Key[]":
                        arg = "Int32[]";
                        break;
                }
                Type aParameterType = aParameterInfo.ParameterType;
                // Generic ArrayND parameters are named after their element type, so
                // ArrayND<Double> becomes "Double[]". This replaces any name chosen by the switch.
                if (aParameterType.FullName.Contains("Jaltevio.Scripting.BasicScript.ArrayND") == true)
                {
                    Type[] genericArguments = aParameterType.GetGenericArguments();
                    arg = string.Format("{0}[]", genericArguments[0].Name);
                }
                else if (aParameterType.IsInterface == true || aParameterType == typeof(object))
                {
                    arg = "variant";
                }
                string refMark;
                if (aParameterInfo.IsOut == true)
                {
                    refMark = "out_";
                }
                else
                {
                    refMark = "";
                }
                result = result + '@' + refMark + arg;
            }
            return result;
        }
    }
}
