using Jaltevio.Commands;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.PointClouds;
using Jaltevio.Windows;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jaltevio.Scripting.BasicScript
{
    /// <summary>
    /// The start of the view and its script text, which the first commit does not hold: the
    /// commands are joined to their handlers, the menu, toolbar and input map made, and the view
    /// is registered under its editor window. The engine stand-in opens no editor window, so the
    /// text of the script is held here.
    /// </summary>
    public partial class DebuggerView
    {
        private string m_script = "";

        private unsafe void Initialize(Control parent)
        {
            // Made first: the context menu, toolbar and input map below are each filled from this
            // one collection, so they share its commands.
            this.m_commands = new CommandCollection();
            this.m_contextMenu = new CContextMenu();
            ((Jaltevio.Windows.Menu)this.m_contextMenu).Add(this.m_commands);
            this.m_toolbar = new DebuggerToolbar();
            this.m_toolbar.Add(this.m_commands);
            this.m_toolbar.Dock = DockStyle.Top;
            this.m_inputEventsMap = new InputEventsMap();
            this.m_inputEventsMap.Add(this.m_commands);

            // Recent items are held weakly, so these lists never keep an image, object set,
            // attribute or point cloud alive.
            this.m_images = new List<IImage>();
            this.m_objectSets = new List<IObjectSet>();
            this.m_pointClouds = new List<IPointCloud>();
            this.m_kernels = new List<IKernel>();
            this.m_recentImages = new List<WeakReference>();
            this.m_recentObjectSets = new List<WeakReference>();
            this.m_recentAttributes = new List<WeakReference>();
            this.m_recentPointClouds = new List<WeakReference>();

            // Registered by the editor window handle, taken as uint; the weak reference lets the
            // view be collected while the entry is still there.
            m_debuggerViews[(uint)((UIntPtr)((void*)this.m_debuggerWindowHandle))] = new WeakReference(this);

            this.m_commands.New.Executing += new ExecutionEventHandler(this.OnNewExecuting);
            this.m_commands.Load.Executing += new ExecutionEventHandler(this.OnLoadExecuting);
            this.m_commands.Reload.Executing += new ExecutionEventHandler(this.OnReloadExecuting);
            this.m_commands.Save.Executing += new ExecutionEventHandler(this.OnSaveExecuting);
            this.m_commands.SaveAs.Executing += new ExecutionEventHandler(this.OnSaveAsExecuting);
            this.m_commands.Cut.Executing += new ExecutionEventHandler(this.OnCutExecuting);
            this.m_commands.Copy.Executing += new ExecutionEventHandler(this.OnCopyExecuting);
            this.m_commands.Paste.Executing += new ExecutionEventHandler(this.OnPasteExecuting);
            this.m_commands.Undo.Executing += new ExecutionEventHandler(this.OnUndoExecuting);
            this.m_commands.Run.Executing += new ExecutionEventHandler(this.OnRunExecuting);
            this.m_commands.Pause.Executing += new ExecutionEventHandler(this.OnPauseExecuting);
            this.m_commands.Stop.Executing += new ExecutionEventHandler(this.OnStopExecuting);
            this.m_commands.StepInto.Executing += new ExecutionEventHandler(this.OnStepIntoExecuting);
            this.m_commands.StepOver.Executing += new ExecutionEventHandler(this.OnStepOverExecuting);
            this.m_commands.SetNext.Executing += new ExecutionEventHandler(this.OnSetNextExecuting);
            this.m_commands.ToggleBreakpoint.Executing += new ExecutionEventHandler(this.OnToggleBreakpointExecuting);
            this.m_commands.AddWatch.Executing += new ExecutionEventHandler(this.OnAddWatchExecuting);
            this.m_commands.Stack.Executing += new ExecutionEventHandler(this.OnStackExecuting);
            this.m_commands.NewDialog.Executing += new ExecutionEventHandler(this.OnNewDialogExecuting);
            this.m_commands.EditDialog.Executing += new ExecutionEventHandler(this.OnEditDialogExecuting);
            this.m_commands.StartRecording.Executing += new ExecutionEventHandler(this.OnStartRecordingExecuting);
            this.m_commands.PauseRecording.Executing += new ExecutionEventHandler(this.OnPauseRecordingExecuting);
            this.m_commands.ResumeRecording.Executing += new ExecutionEventHandler(this.OnResumeRecordingExecuting);
            this.m_commands.StopRecording.Executing += new ExecutionEventHandler(this.OnStopRecordingExecuting);
            this.m_commands.CancelRecording.Executing += new ExecutionEventHandler(this.OnCancelRecordingExecuting);

            // Static events: they hold this view through its handlers for as long as the handlers
            // stay attached.
            Jaltevio.System.Clipboard.Changed += new EventHandler(this.OnClipboardChanged);
            FocusWatcher.FocusChanged += new EventHandler(this.OnFocusChanged);

            // Passed as new text, so the default script counts as saved and the view opens
            // unmodified.
            this.SetScript(DefaultScript, true);
            // The suggested file name doubles as the view's title.
            this.SuggestedFileName = Jaltevio.Library.LocalizedString("Scripting.BasicScript.DebuggerView.ds.Untitled.apm");
            this.SetText(this.SuggestedFileName);
            this.ToolbarVisible = true;
        }

        private string GetScript()
        {
            return this.m_script;
        }

        /// <summary>
        /// Sets the text of the script; a new text (a new, read or reset script) is the saved one.
        /// </summary>
        private void SetScript(string script, bool newText)
        {
            string oldScript = this.m_script;
            this.m_script = script;
            // The modification time moves on every call, even when the text is unchanged.
            this.m_lastModificationDate = DateTime.Now;
            if (newText)
            {
                this.m_savedScript = script;
                this.Saved = true;
            }
            else
            {
                // Compared with the last saved text, so editing back to it marks the view saved
                // again.
                this.Saved = (script == this.m_savedScript);
            }
            // Raised only when notification is on and the text really changed; the old text goes
            // with it as the previous value.
            if ((bool)this.GetPropertyChanged() && script != oldScript)
            {
                raise_PropertyChanged(this, new Jaltevio.System.PropertyChangedEventArgs("Script", oldScript));
            }
        }
    }
}
