/*
 * Hosts a Fireball CodeEditorControl as a script editor tied to a file on disk, with a saved state
 * and a set of editing commands. A CommandCollection supplied by a subclass is wired in the
 * constructor to handlers that forward to the editor control. The control's document events feed
 * back into which commands are enabled and into Saved, which adds or removes a trailing '*' on
 * Text. Setting FileName retargets a FileSystemWatcher whose events only set a flag; the reload
 * prompt runs later, on a mouse press, a key press or a read of Script. Property changes are
 * announced through delegate lists that are created on first subscription.
 */
using System;
using System.Collections.Generic;
using Fireball.Windows.Forms;
using Jaltevio.IO;
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.Windows;
using Fireball.CodeEditor.SyntaxFiles;
using System.Windows.Forms;
using System.IO;
using System.Text;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using FileSystemWatcher = System.IO.FileSystemWatcher;

namespace Jaltevio.Scripting
{
  using SystemClipboard = Jaltevio.System.Clipboard;

  // EditorView

  public class EditorView : global::System.Windows.Forms.Control, IPropertyChangeEvents, ICommandContainer, ISaveable, IInputEventsSource
  {
    /// <summary>
    /// The handler list is created lazily on the first add, so removing before any add does nothing
    /// and raising code must test for null.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        if ( m_propertyChanging == null )
          m_propertyChanging = new WeakMulticastDelegate();

        m_propertyChanging.Add( value );
      }
      remove
      {
        if ( m_propertyChanging != null )
          m_propertyChanging.Remove( value );
      }
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        if ( m_propertyChanged == null )
          m_propertyChanged = new WeakMulticastDelegate();

        m_propertyChanged.Add( value );
      }
      remove
      {
        if ( m_propertyChanged != null )
          m_propertyChanged.Remove( value );
      }
    }

    // Interface

    public IInputEventsMap InputEventsMap
    {
      get { return m_inputEventsMap; }
    }

    /// <summary>
    /// The explicit interface member hands out the same collection as the typed Commands property.
    /// </summary>
    ICommandCollection ICommandContainer.Commands
    {
      get { return m_commands; }
    }

    // CommandCollection

    public class CommandCollection : Commands.CommandCollection
    {
      /// <summary>
      /// Every command id is commandPrefix plus a fixed suffix, e.g. prefix "Editor" gives
      /// "Editor.Save". Only Save gets a keyboard binding (Control with S); the others are bound to
      /// named toolbar or menu events, and ShowLineNumbers gets none.
      /// </summary>
      public CommandCollection( string commandPrefix )
      {
        m_new = new Command( new LIString( commandPrefix + ".New" ) );
        m_load = new Command( new LIString( commandPrefix + ".Load" ) );
        m_save = new Command( new LIString( commandPrefix + ".Save" ),
          new InputEvent( new InputState( Keys.Control ), true, KeyEventTypeEnum.ketDown, Keys.S ) );
        m_saveAs = new Command( new LIString( commandPrefix + ".SaveAs" ) );

        m_cut = new Command( new LIString( commandPrefix + ".Cut" ),
          new InputEvent( "Toolbar.Main.Cut" ),
          new InputEvent( "Menu.Application.Edit.Cut" ) );
        m_copy = new Command( new LIString( commandPrefix + ".Copy" ),
          new InputEvent( "Toolbar.Main.Copy" ),
          new InputEvent( "Menu.Application.Edit.Copy" ) );
        m_paste = new Command( new LIString( commandPrefix + ".Paste" ),
          new InputEvent( "Toolbar.Main.Paste" ),
          new InputEvent( "Menu.Application.Edit.Paste" ) );
        m_find = new Command( new LIString( commandPrefix + ".Find" ),
          new InputEvent( "Toolbar.Editor.Find" ),
          new InputEvent( "Menu.Application.Edit.Find" ) );
        m_replace = new Command( new LIString( commandPrefix + ".Replace" ),
          new InputEvent( "Toolbar.Editor.Replace" ),
          new InputEvent( "Menu.Application.Edit.Replace" ) );
        m_undo = new Command( new LIString( commandPrefix + ".Undo" ),
          new InputEvent( "Toolbar.Editor.Undo" ),
          new InputEvent( "Menu.Application.Edit.Undo" ),
          new InputEvent( "Toolbar.Main.Undo" ) );
        m_redo = new Command( new LIString( commandPrefix + ".Redo" ),
          new InputEvent( "Toolbar.Editor.Redo" ),
          new InputEvent( "Menu.Application.Edit.Redo" ),
          new InputEvent( "Toolbar.Main.Redo" ) );

        m_indent = new Command( new LIString( commandPrefix + ".Indent" ), new InputEvent( "Toolbar.Editor.Indent" ) );
        m_unindent = new Command( new LIString( commandPrefix + ".Unindent" ), new InputEvent( "Toolbar.Editor.Unindent" ) );
        m_comment = new Command( new LIString( commandPrefix + ".Comment" ), new InputEvent( "Toolbar.Editor.Comment" ) );
        m_uncomment = new Command( new LIString( commandPrefix + ".Uncomment" ), new InputEvent( "Toolbar.Editor.Uncomment" ) );
        m_showSpecialCharacters = new Command( new LIString( commandPrefix + ".ShowSpecialCharacters" ), new InputEvent( "Toolbar.Editor.ShowSpecialCharacters" ) );
        m_showLineNumbers = new Command( new LIString( commandPrefix + ".ShowLineNumbers" ) );
        m_copyToClipboard = new Command( new LIString( commandPrefix + ".CopyToClipboard" ), new InputEvent( "Toolbar.Editor.CopyToClipboard" ) );

        Add( m_cut );
        Add( m_copy );
        Add( m_paste );

        Add( m_new );
        Add( m_load );
        Add( m_save );
        Add( m_saveAs );

        Add( m_find );
        Add( m_replace );

        Add( m_undo );
        Add( m_redo );

        Add( m_indent );
        Add( m_unindent );
        Add( m_comment );
        Add( m_uncomment );
        Add( m_showSpecialCharacters );
        Add( m_showLineNumbers );

        Add( m_copyToClipboard );

        // ShowSpecialCharacters is the only toggle; its Checked state is flipped by the view's
        // handler.
        m_showSpecialCharacters.Toggle = true;

        // Cut, Copy, Paste, Save, Undo and Redo are not enabled here; the view switches them from
        // its selection, focus, clipboard, undo-buffer and SetSaved handlers.
        m_new.Enabled = true;
        m_load.Enabled = true;
        m_saveAs.Enabled = true;
        m_find.Enabled = true;
        m_replace.Enabled = true;

        m_indent.Enabled = true;
        m_unindent.Enabled = true;
        m_comment.Enabled = true;
        m_uncomment.Enabled = true;
        m_showSpecialCharacters.Enabled = true;
        m_showLineNumbers.Enabled = true;
        m_copyToClipboard.Enabled = true;
      }

      // Properties

      [ExcludeFromShortcuts]
      public Command Cut
      {
        get { return m_cut; }
      }

      [ExcludeFromShortcuts]
      public Command Copy
      {
        get { return m_copy; }
      }

      [ExcludeFromShortcuts]
      public Command Paste
      {
        get { return m_paste; }
      }

      public Command New
      {
        get { return m_new; }
      }

      public Command Load
      {
        get { return m_load; }
      }

      [ExcludeFromShortcuts]
      public Command Save
      {
        get { return m_save; }
      }

      [ExcludeFromShortcuts]
      public Command SaveAs
      {
        get { return m_saveAs; }
      }

      [ExcludeFromShortcuts]
      public Command Find
      {
        get { return m_find; }
      }

      public Command Replace
      {
        get { return m_replace; }
      }

      [ExcludeFromShortcuts]
      public Command Undo
      {
        get { return m_undo; }
      }

      [ExcludeFromShortcuts]
      public Command Redo
      {
        get { return m_redo; }
      }

      public Command Indent
      {
        get { return m_indent; }
      }

      public Command Unindent
      {
        get { return m_unindent; }
      }

      public Command Comment
      {
        get { return m_comment; }
      }

      public Command Uncomment
      {
        get { return m_uncomment; }
      }

      public Command ShowSpecialCharacters
      {
        get { return m_showSpecialCharacters; }
      }

      public Command ShowLineNumbers
      {
        get { return m_showLineNumbers; }
      }

      public Command CopyToClipboard
      {
        get { return m_copyToClipboard; }
      }

      // Members

      Command m_new;
      Command m_load;
      Command m_save;
      Command m_saveAs;
      Command m_cut;
      Command m_copy;
      Command m_paste;
      Command m_find;
      Command m_replace;
      Command m_undo;
      Command m_redo;
      Command m_indent;
      Command m_unindent;
      Command m_comment;
      Command m_uncomment;
      Command m_showSpecialCharacters;
      Command m_showLineNumbers;
      Command m_copyToClipboard;
    }

    /// <summary>
    /// The setter hands the helper the name of SetFileName, the method that stores the value and
    /// retargets the file watcher.
    /// </summary>
    public string FileName
    {
      get { return m_fileName; }
      set { PropertyChangeEventsHelper.Assign( this, typeof( EditorView ), "FileName", "SetFileName", value, m_propertyChanging, m_propertyChanged ); }
    }

    public bool MustBeSaved
    {
      get { return m_mustBeSaved; }
      set { PropertyChangeEventsHelper.Assign( this, "MustBeSaved", "m_mustBeSaved", value, m_propertyChanging, m_propertyChanged ); }
    }

    /// <summary>
    /// Setting goes through SetSaved, which also updates the Save command, the control's own Saved
    /// flag and the '*' title suffix.
    /// </summary>
    public bool Saved
    {
      get { return m_saved; }
      set { PropertyChangeEventsHelper.Assign( this, "Saved", "SetSaved", value, m_propertyChanging, m_propertyChanged ); }
    }

    public string SuggestedFileName
    {
      get { return m_suggestedFileName; }
      set { PropertyChangeEventsHelper.Assign( this, "SuggestedFileName", "m_suggestedFileName", value, m_propertyChanging, m_propertyChanged ); }
    }

    /// <summary>
    /// Refreshed by SetSaved each time the view is marked unsaved.
    /// </summary>
    public DateTime LastModificationDate
    {
      get { return m_lastModificationDate; }
    }

    /// <summary>
    /// A view already saved returns true without touching the disk. A rooted path is written
    /// directly; a relative or untitled name falls to the application's save prompt, whose Cancel
    /// result makes this return false.
    /// </summary>
    public bool Save()
    {
      if ( Saved )
        return true;

      if ( Path.IsPathRooted( m_fileName ) )
      {
        Write( m_fileName );
        return true;
      }

      return PromptSave( false );
    }

    public CommandCollection Commands
    {
      get { return m_commands; }
    }

    /// <summary>
    /// Reading first runs any pending reload check, so a caller sees the disk version if the user
    /// accepts it.
    /// </summary>
    public string Script
    {
      get
      {
        if ( m_queryReload )
          QueryReload();

        return m_codeEditorControl.Document.Text;
      }
      set
      {
        // The setter raises Script itself as well; the document's Change event also reaches
        // OnChanged, which raises Script again.
        m_codeEditorControl.Document.Text = value;

        if ( m_propertyChanged != null )
          m_propertyChanged.Invoke( this, new PropertyChangedEventArgs( "Script", null ) );
      }
    }

    public string SelectedText
    {
      get { return m_codeEditorControl.Selection.Text; }
    }

    public string CurrentLine
    {
      // Lines is indexed by the caret's Y position, i.e. the caret's line.
      get { return m_codeEditorControl.Document.Lines[ m_codeEditorControl.Caret.Position.Y ]; }
    }

    public string FileExtension
    {
      get { return m_fileExtension; }
      set { m_fileExtension = value; }
    }

    public string CommentString
    {
      get { return m_commentString; }
      set { m_commentString = value; }
    }

    // Methods

    public void Read( string fileName )
    {
      // The extension is set before the control is rebuilt so that SetSyntax and the untitled name
      // use the new file's type.
      FileExtension = GetExtension( fileName );
      CreateCodeEditorControl();
      m_codeEditorControl.Open( fileName );

      // Encoding.Default is the system's default code page; QueryReload rereads with the same
      // encoding so its comparison matches.
      m_codeEditorControl.Document.Text = global::System.IO.File.ReadAllText( fileName, Encoding.Default );
      FileName = fileName;
      SuggestedFileName = fileName;
      // Marking saved here removes any '*' and disables Save; the title set by
      // CreateCodeEditorControl is then replaced by the bare file name.
      Saved = true;
      SetText( Path.GetFileName( fileName ) );
    }

    /// <summary>
    /// Writing to the watched file makes the watcher set m_queryReload; QueryReload then finds the
    /// disk text equal to the document and asks nothing.
    /// </summary>
    public void Write( string fileName )
    {
      m_codeEditorControl.Save( fileName );
      FileName = fileName;
      SuggestedFileName = fileName;
      Saved = true;
      SetText( Path.GetFileName( fileName ) );
      m_fileContent = Script;
    }

    protected override void Dispose( bool disposing )
    {
      // The watcher stops raising events before the view goes away, so no change flags arrive for
      // a disposed control. From the finalizer the watcher may be finalized already: it is left alone.
      if ( disposing && m_watcher != null )
      {
        m_watcher.EnableRaisingEvents = false;
        m_watcher = null;
      }

      // Both events are static, so without these removals the static lists would keep the view
      // reachable after disposal; a new delegate on the same target and method removes the one
      // added in the constructor.
      SystemClipboard.Changed -= new global::System.EventHandler( OnClipboardChanged );
      FocusWatcher.FocusChanged -= new global::System.EventHandler( OnFocusChanged );
      base.Dispose( disposing );
    }

    // Members

    protected string m_fileName = "";
    /// <summary>
    /// Set only through the MustBeSaved property, by field name; nothing in this class reads it.
    /// </summary>
    protected bool m_mustBeSaved = true;
    /// <summary>
    /// True at start, so a fresh view needs no save prompt before New or Load.
    /// </summary>
    protected bool m_saved = true;
    private string m_fileExtension = "txt";
    private string m_commentString = "//";
    private Fireball.Windows.Forms.CodeEditorControl m_codeEditorControl;
    private CommandCollection m_commands;
    private InputEventsMap m_inputEventsMap;
    /// <summary>
    /// Filled by CreateCodeEditorControl with the localized untitled name, then by Read and Write
    /// with the real path.
    /// </summary>
    protected string m_suggestedFileName;

    // Private

    protected EditorView( string defaultExtension, CommandCollection commands )
    {
      m_fileExtension = defaultExtension;

      m_inputEventsMap = new InputEventsMap();
      // m_commands is assigned before CreateCodeEditorControl because the document handlers hooked
      // there read it.
      m_commands = commands;
      m_inputEventsMap.Add( m_commands );

      CreateCodeEditorControl();

      m_commands.Cut.Executing += new ExecutionEventHandler( OnCutExecuting );
      m_commands.Copy.Executing += new ExecutionEventHandler( OnCopyExecuting );
      m_commands.Paste.Executing += new ExecutionEventHandler( OnPasteExecuting );
      m_commands.New.Executing += new ExecutionEventHandler( OnNewExecuting );
      m_commands.Load.Executing += new ExecutionEventHandler( OnLoadExecuting );
      m_commands.Save.Executing += new ExecutionEventHandler( OnSaveExecuting );
      m_commands.SaveAs.Executing += new ExecutionEventHandler( OnSaveAsExecuting );
      m_commands.Find.Executing += new ExecutionEventHandler( OnFindExecuting );
      m_commands.Replace.Executing += new ExecutionEventHandler( OnReplaceExecuting );
      m_commands.Undo.Executing += new ExecutionEventHandler( OnUndoExecuting );
      m_commands.Redo.Executing += new ExecutionEventHandler( OnRedoExecuting );
      m_commands.Indent.Executing += new ExecutionEventHandler( OnIndentExecuting );
      m_commands.Unindent.Executing += new ExecutionEventHandler( OnUnindentExecuting );
      m_commands.Comment.Executing += new ExecutionEventHandler( OnCommentExecuting );
      m_commands.Uncomment.Executing += new ExecutionEventHandler( OnUncommentExecuting );
      m_commands.ShowSpecialCharacters.Executing += new ExecutionEventHandler( OnShowSpecialCharactersExecuting );
      m_commands.ShowLineNumbers.Executing += new ExecutionEventHandler( OnShowLineNumbersExecuting );
      m_commands.CopyToClipboard.Executing += new ExecutionEventHandler( OnCopyToClipboardExecuting );

      // Paste depends on both the clipboard content and on whether this view holds focus, so both
      // sources are watched.
      SystemClipboard.Changed += new EventHandler( OnClipboardChanged );
      FocusWatcher.FocusChanged += new EventHandler( OnFocusChanged );
    }

    /// <summary>
    /// Script used by New; subclasses override it to give new documents a starting text.
    /// </summary>
    protected virtual string GetDefaultScript()
    {
      return "";
    }

    private void CreateCodeEditorControl()
    {
      // The old control's handlers are removed so its events no longer reach this view once it is
      // replaced.
      if ( m_codeEditorControl != null )
      {
        Controls.Remove( m_codeEditorControl );
        m_codeEditorControl.Document.Change -= new EventHandler( OnChanged );
        m_codeEditorControl.Document.ModifiedChanged -= new EventHandler( OnModifiedChanged );
        m_codeEditorControl.Document.UndoBufferChanged -= new EventHandler( OnUndoBufferChanged );
        m_codeEditorControl.SelectionChange -= new EventHandler( OnSelectionChanged );
        m_codeEditorControl.MouseDown -= new MouseEventHandler( OnMouseDown );
        m_codeEditorControl.KeyDown -= new KeyEventHandler( OnKeyDown );
      }

      m_codeEditorControl = new CodeEditorControl();
      m_codeEditorControl.Dock = DockStyle.Fill;

      // Breakpoints, gutter and line numbers start off; ShowLineNumbers can later be switched by
      // its command.
      m_codeEditorControl.AllowBreakPoints = false;
      m_codeEditorControl.ShowGutterMargin = false;
      m_codeEditorControl.ShowLineNumbers = false;

      Controls.Add( m_codeEditorControl );

      m_codeEditorControl.Document.Change += new EventHandler( OnChanged );
      m_codeEditorControl.Document.ModifiedChanged += new EventHandler( OnModifiedChanged );
      m_codeEditorControl.Document.UndoBufferChanged += new EventHandler( OnUndoBufferChanged );
      m_codeEditorControl.SelectionChange += new EventHandler( OnSelectionChanged );
      m_codeEditorControl.MouseDown += new MouseEventHandler( OnMouseDown );
      m_codeEditorControl.KeyDown += new KeyEventHandler( OnKeyDown );
      // The suggested name is a localized format string filled with the current extension, and it
      // becomes the view's title until a file is read or written.
      m_suggestedFileName = string.Format( Library.LocalizedString( "Scripting.EditorView.ds.Untitled.{0}" ), m_fileExtension );
      SetText( m_suggestedFileName );
      SetSyntax();

      // Cleared last so that the new, empty document starts as unmodified.
      m_codeEditorControl.Document.Modified = false;
    }

    /// <summary>
    /// Pending file changes are checked on user interaction rather than in the watcher handlers.
    /// </summary>
    private void OnMouseDown( object sender, MouseEventArgs e )
    {
      if ( m_queryReload )
        QueryReload();

      base.OnMouseDown( e );
    }

    private void OnKeyDown( object sender, KeyEventArgs e )
    {
      if ( m_queryReload )
        QueryReload();

      // The event carries the current modifier keys and the pressed key; the map decides which
      // commands it reaches, and it is executed only when at least one is active.
      InputEvent newEvent = new InputEvent( new InputState( ModifierKeys ), false, KeyEventTypeEnum.ketDown, e.KeyCode );

      if ( m_inputEventsMap.ActiveCommands( newEvent ).Count != 0 )
        m_inputEventsMap.Execute( newEvent );

      base.OnKeyDown( e );
    }

    private void OnClipboardChanged( object sender, EventArgs e )
    {
      // Paste is enabled only when this view has focus and the clipboard holds text.
      m_commands.Paste.Enabled = m_hasFocus && SystemClipboard.ContainsText();
    }

    private void OnChanged( object sender, EventArgs e )
    {
      if ( m_propertyChanged != null )
        m_propertyChanged.Invoke( this, new PropertyChangedEventArgs( "Script", null ) );
    }

    /// <summary>
    /// Saved mirrors the document's Modified flag, so an undo back to the unmodified state marks
    /// the view saved again.
    /// </summary>
    private void OnModifiedChanged( object sender, EventArgs e )
    {
      m_commands.Undo.Enabled = m_codeEditorControl.CanUndo;
      Saved = !m_codeEditorControl.Document.Modified;
    }

    private void OnUndoBufferChanged( object sender, EventArgs e )
    {
      m_commands.Undo.Enabled = m_codeEditorControl.CanUndo;
      m_commands.Redo.Enabled = m_codeEditorControl.CanRedo;
    }

    private void OnSelectionChanged( object sender, EventArgs e )
    {
      // The PropertyRestore scope below is given m_skipEvent and true; together with this early
      // return it keeps a selection change raised while listeners react to SelectedText from
      // re-entering.
      if ( m_skipEvent )
        return;

      using ( new PropertyRestore( this, "m_skipEvent", true ) )
      {
        // An invalid selection means nothing is selected, which disables Cut and Copy.
        bool b = !m_codeEditorControl.Selection.IsValid;
        m_commands.Cut.Enabled = !b;
        m_commands.Copy.Enabled = !b;

        if ( m_propertyChanged != null )
          m_propertyChanged.Invoke( this, new PropertyChangedEventArgs( "SelectedText", null ) );
      }
    }

    private void OnFocusChanged( object sender, EventArgs e )
    {
      // The flag is true only while FocusWatcher reports this view itself as the focused control.
      m_hasFocus = ( FocusWatcher.FocusControl == this );
      m_commands.Paste.Enabled = m_hasFocus && SystemClipboard.ContainsText();
    }

    private void OnCutExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.Cut();
    }

    private void OnCopyExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.Copy();
    }

    private void OnPasteExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.Paste();
    }

    /// <summary>
    /// Cancel in the save prompt aborts New and keeps the current document.
    /// </summary>
    private void OnNewExecuting( object sender, IExecutionEventArgs e )
    {
      if ( !Saved )
      {
        if ( !PromptSave( true ) )
          return;
      }

      // The control is rebuilt, then the name is cleared, which also stops the watcher, and the
      // default script is set.
      CreateCodeEditorControl();
      FileName = "";
      Script = GetDefaultScript();
    }

    /// <summary>
    /// Unsaved changes are offered for saving first; Cancel aborts. The actual file choice and
    /// reading are left to the application's PromptLoad.
    /// </summary>
    private void OnLoadExecuting( object sender, IExecutionEventArgs e )
    {
      if ( !Saved )
      {
        if ( !PromptSave( true ) )
          return;
      }

      if ( Library.ScriptableApplication != null )
      {
        YesNoCancelEnum b = Library.ScriptableApplication.PromptLoad( this );
      }
    }

    private void OnSaveExecuting( object sender, IExecutionEventArgs e )
    {
      Save();
    }

    private void OnSaveAsExecuting( object sender, IExecutionEventArgs e )
    {
      // FileName is swapped to null for the prompt, so the save prompt cannot reuse the current
      // path and the watcher is stopped meanwhile. If the prompt is cancelled, the scope ends and
      // puts the earlier name back.
      using ( PropertyRestore fileName = new PropertyRestore( this, "FileName", null ) )
      {
        if ( !PromptSave( false ) )
          return;

        // On success the restore is skipped, so the name the prompt set stays.
        fileName.CancelRestore = true;
      }
    }

    private void OnFindExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.ShowFind();
    }

    private void OnReplaceExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.ShowReplace();
    }

    private void OnUndoExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.Undo();
    }

    private void OnRedoExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.Redo();
    }

    private void OnIndentExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.Selection.Indent();
    }

    private void OnUnindentExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.Selection.Outdent();
    }

    /// <summary>
    /// Commenting passes m_commentString to the selection's indent and outdent, which work line by
    /// line over the selection.
    /// </summary>
    private void OnCommentExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.Selection.Indent( m_commentString );
    }

    private void OnUncommentExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.Selection.Outdent( m_commentString );
    }

    /// <summary>
    /// One toggle drives tab guides, whitespace and end-of-line markers together, all following the
    /// command's Checked state.
    /// </summary>
    private void OnShowSpecialCharactersExecuting( object sender, IExecutionEventArgs e )
    {
      m_commands.ShowSpecialCharacters.Checked = !m_commands.ShowSpecialCharacters.Checked;
      m_codeEditorControl.ShowTabGuides = m_commands.ShowSpecialCharacters.Checked;
      m_codeEditorControl.ShowWhitespace = m_commands.ShowSpecialCharacters.Checked;
      m_codeEditorControl.ShowEOLMarker = m_commands.ShowSpecialCharacters.Checked;
    }

    /// <summary>
    /// The control's flag is flipped first and the command's Checked state mirrors it.
    /// </summary>
    private void OnShowLineNumbersExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.ShowLineNumbers = !m_codeEditorControl.ShowLineNumbers;
      m_commands.ShowLineNumbers.Checked = m_codeEditorControl.ShowLineNumbers;
    }

    /// <summary>
    /// The whole document is copied without leaving a selection behind.
    /// </summary>
    private void OnCopyToClipboardExecuting( object sender, IExecutionEventArgs e )
    {
      m_codeEditorControl.SelectAll();
      m_codeEditorControl.Copy();
      m_codeEditorControl.ClearSelection();
    }

    /// <summary>
    /// FileSystemWatcher raises events on a thread-pool thread, so the handlers only set a flag and
    /// leave the UI work to QueryReload on the UI thread.
    /// </summary>
    private void OnFileChanged( object sender, FileSystemEventArgs e )
    {
      m_queryReload = true;
    }

    private void OnFileRenamed( object sender, RenamedEventArgs e )
    {
      m_queryReload = true;
    }

    /// <summary>
    /// The watcher is created on the first assignment and reused afterwards. For "C:\s\a.py" it
    /// watches directory "C:\s" with filter "a.py"; a null or empty name turns its events off.
    /// </summary>
    private void SetFileName( string value )
    {
      m_fileName = value;

      if ( m_watcher == null )
      {
        m_watcher = new FileSystemWatcher();
        m_watcher.Changed += new FileSystemEventHandler( OnFileChanged );
        m_watcher.Renamed += new RenamedEventHandler( OnFileRenamed );
      }

      if ( string.IsNullOrEmpty( m_fileName ) )
      {
        m_watcher.EnableRaisingEvents = false;
      }
      else
      {
        m_watcher.Path = Path.GetDirectoryName( m_fileName );
        m_watcher.Filter = Path.GetFileName( m_fileName );
        m_watcher.EnableRaisingEvents = true;

      }
    }

    /// <summary>
    /// Saving hides the trailing '*' and disabling Save; an unsaved state adds one '*' only if none
    /// is there. E.g. "a.py" becomes "a.py*" and back, and an empty Text is left as it is.
    /// </summary>
    protected void SetSaved( bool value )
    {
      m_saved = value;
      m_commands.Save.Enabled = !m_saved;
      m_codeEditorControl.Saved = value;

      if ( m_saved )
      {
        if ( this.Text.Length > 0 )
          if ( this.Text[ this.Text.Length - 1 ] == '*' )
            SetText( this.Text.Substring( 0, this.Text.Length - 1 ) );
      }
      else
      {
        if ( this.Text.Length > 0 )
          if ( !( this.Text[ this.Text.Length - 1 ] == '*' ) )
            SetText( this.Text + "*" );
      }

      // Only the change to unsaved updates the modification time.
      if ( !value )
        m_lastModificationDate = DateTime.Now;
    }

    /// <summary>
    /// Text is announced only when it really changes, with the old value passed in the event args.
    /// </summary>
    protected void SetText( string text )
    {
      string old = Text;
      Text = text;

      if ( m_propertyChanged != null && text != old )
      {
        m_propertyChanged.Invoke( this, new PropertyChangedEventArgs( "Text", old ) );
      }
    }

    /// <summary>
    /// With no scriptable application there is no prompt and the result counts as success; only
    /// Cancel returns false.
    /// </summary>
    private bool PromptSave( bool requestConfirmation )
    {
      if ( Library.ScriptableApplication != null )
      {
        if ( Library.ScriptableApplication.PromptSave( this, requestConfirmation ) == YesNoCancelEnum.Cancel )
          return false;
      }

      return true;
    }

    /// <summary>
    /// Only py, cs, vb and jsl select a syntax; any other extension leaves the control's default.
    /// </summary>
    private void SetSyntax()
    {
      switch ( m_fileExtension )
      {
        case "py":
          CodeEditorSyntaxLoader.SetSyntax( m_codeEditorControl, Fireball.CodeEditor.SyntaxFiles.SyntaxLanguage.Python );
          break;
        case "cs":
          CodeEditorSyntaxLoader.SetSyntax( m_codeEditorControl, Fireball.CodeEditor.SyntaxFiles.SyntaxLanguage.CSharp );
          break;
        case "vb":
          CodeEditorSyntaxLoader.SetSyntax( m_codeEditorControl, Fireball.CodeEditor.SyntaxFiles.SyntaxLanguage.VbNet );
          break;
        case "jsl":
          CodeEditorSyntaxLoader.SetSyntax( m_codeEditorControl, Fireball.CodeEditor.SyntaxFiles.SyntaxLanguage.JSharp );
          break;
      }
    }

    /// <summary>
    /// Any read failure, such as a missing or locked file, yields null, which QueryReload treats as
    /// nothing to compare.
    /// </summary>
    private string ReadFileContent()
    {
      try
      {
        return global::System.IO.File.ReadAllText( m_fileName, Encoding.Default );
      }
      catch ( global::System.Exception )
      {
      }

      return null;
    }

    private void QueryReload()
    {
      // The flag is cleared first so that the message box and the Script update below do not start
      // a second check.
      m_queryReload = false;
      string fileContent = ReadFileContent();

      // The user is asked only when the disk text differs from the document, so the watcher event
      // caused by this view's own Write passes silently.
      if ( fileContent != null && fileContent != m_codeEditorControl.Document.Text )
      {
        if ( MessageBox.Show( string.Format( Library.LocalizedString( "EditorView.FileModified" ), m_fileName ), Jaltevio.System.Helper.AssemblyProduct, MessageBoxButtons.YesNo ) == DialogResult.Yes )
        {
          Script = ReadFileContent();
          // The reloaded text matches the disk, so the view is marked saved after the Script
          // assignment has changed the document.
          Saved = true;
        }
      }
    }

    /// <summary>
    /// The leading dot is dropped: ".py" gives "py", while a bare "." or no extension gives an
    /// empty string.
    /// </summary>
    private string GetExtension( string fileName )
    {
      string extension = Path.GetExtension( fileName );

      if ( !string.IsNullOrEmpty( extension ) && extension.Length > 1 )
      {
        return extension.Substring( 1, extension.Length - 1 );
      }

      return "";
    }

    private string m_fileContent;
    /// <summary>
    /// Null until the first FileName assignment; Dispose stops and drops it.
    /// </summary>
    private FileSystemWatcher m_watcher;
    private DateTime m_lastModificationDate;
    private WeakMulticastDelegate m_propertyChanging;
    private WeakMulticastDelegate m_propertyChanged;
    protected bool m_skipEvent = false;
    /// <summary>
    /// Set by the watcher handlers and consumed by QueryReload.
    /// </summary>
    private bool m_queryReload = false;
    /// <summary>
    /// Updated by OnFocusChanged and read when deciding whether Paste is enabled.
    /// </summary>
    private bool m_hasFocus = false;
  }
}
