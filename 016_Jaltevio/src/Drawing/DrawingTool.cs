/*
 * Connects a managed component to a native drawing tool object through a proxy record held in a
 * 160-byte unmanaged block, which the constructor allocates and Dispose releases through
 * ProxyHandle. Each event keeps its handlers in its own WeakMulticastDelegate list, created on
 * first use. The native notification for an event is switched on when its first handler is added
 * and switched off when its last handler is removed. The nested CommandCollection wraps a second
 * native object in the same way and offers indexers keyed by mode enums, each forwarding to a
 * lookup method on the collection. Its enumerators use a shared dirty flag and a generation
 * counter to detect changes.
 */
namespace Jaltevio.Drawing
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Runtime.CompilerServices;
  using global::System.Windows.Forms;
  using Jaltevio.Commands;
  using Jaltevio.Geometry.TwoD;
  using Jaltevio.Interop;
  using Jaltevio.System;
  using Jaltevio.System.Collections;
  using Jaltevio.System.Generic;

  using Library = Jaltevio.Library;

  [Jaltevio.Commands.ExcludeFromShortcuts(
    new string[]
    {
      "Command.DrawingTool.PostDrawingMode[pdmNone]",
      "Command.DrawingTool.PostDrawingMode[pdmSelect]",
      "Command.DrawingTool.PostDrawingMode[pdmDraw]",
      "Command.DrawingTool.PostDrawingMode[pdmSelectThenDraw]"})]
  public partial class DrawingTool : global::System.ComponentModel.Component, IDrawingTool, ICommandContainer, IPropertyChangeEvents, IProxyContainer
  {
    // Gives indexer syntax for reading and assigning a contour finder per drawing mode. It stores
    // no finders itself: each get and set is passed to the owning tool's GetContourFinder or
    // SetContourFinder, so all values live in the tool.
    public class ContourFinderIndexer : IIndexer<IContourFinder, DrawingModeEnum>
    {
      /// <summary>
      /// Set once by the constructor and never replaced; a null owner makes every index access
      /// throw NullReferenceException.
      /// </summary>
      private DrawingTool m_owner;

      public ContourFinderIndexer(DrawingTool owner)
      {
        this.m_owner = owner;
      }

      public virtual IContourFinder this[DrawingModeEnum index]
      {
        get
        {
          var result = m_owner.GetContourFinder(index);
          // Keeps the indexer reachable until the owner call has returned, so the GC cannot
          // collect it while the lookup is still running.
          GC.KeepAlive(this);
          return result;
        }
        set
        {
          m_owner.SetContourFinder(index, value);
        }
      }
    }

    // Every event in this file uses this accessor pattern. The handler list's bool conversion is
    // read before and after the change, and only a change in that value reaches the native side.
    // This event and PropertyChanged cast the proxy pointer to CacheLayout* for their native
    // calls; the others pass it uncast.
    public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        // A false value here means no handler was registered, so the Enable call below runs only
        // for the first subscriber; later subscribers only join the list.
        bool hadHandlers = (bool)this.GetPropertyChanging();
        this.GetPropertyChanging().Add(value);
        if (!hadHandlers)
        {
          // The native notification is enabled only once per switch from no handlers to some
          // handlers, so native calls are not repeated for each new subscriber.
          NativeModule.EnablePropertyChangingEvent((Jaltevio.Interop.Template.CacheLayout*)this.GetProxy());
        }
        // Holds the tool reachable until after the native call, so the GC cannot reclaim it while
        // its proxy pointer is being used.
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetPropertyChanging();
        this.GetPropertyChanging().Remove(value);
        // Disables only on the switch from some handlers to none. Removing from a list that was
        // already empty leaves hadHandlers false, so no Disable call is made.
        if (hadHandlers && !(bool)this.GetPropertyChanging())
        {
          NativeModule.DisablePropertyChangingEvent((Jaltevio.Interop.Template.CacheLayout*)this.GetProxy());
        }
        GC.KeepAlive(this);
      }
    }

    // Works like PropertyChanging, except that EnableDrawingEvent and DisableDrawingEvent take the
    // proxy pointer without a cast.
    public virtual unsafe event EventHandler Drawing
    {
      add
      {
        bool hadHandlers = (bool)this.GetDrawing();
        this.GetDrawing().Add(value);
        if (!hadHandlers)
        {
          NativeModule.EnableDrawingEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetDrawing();
        this.GetDrawing().Remove(value);
        if (hadHandlers && !(bool)this.GetDrawing())
        {
          NativeModule.DisableDrawingEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Drawing(object sender, EventArgs e)
    {
      // Calls the Drawing handler list directly with the given sender and e. FireDrawing reaches
      // this with the tool as sender and EventArgs.Empty.
      this.GetDrawing().Invoke(sender, e);
      GC.KeepAlive(this);
    }

    // Uses the same first-handler and last-handler switching as Drawing, wired to the native Drawn
    // notification.
    public virtual unsafe event EventHandler Drawn
    {
      add
      {
        bool hadHandlers = (bool)this.GetDrawn();
        this.GetDrawn().Add(value);
        if (!hadHandlers)
        {
          NativeModule.EnableDrawnEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetDrawn();
        this.GetDrawn().Remove(value);
        if (hadHandlers && !(bool)this.GetDrawn())
        {
          NativeModule.DisableDrawnEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Drawn(object sender, EventArgs e)
    {
      // Raised through FireDrawn with the tool as sender.
      this.GetDrawn().Invoke(sender, e);
      GC.KeepAlive(this);
    }

    // Uses the same switching pattern for the native Moving notification. The file has no Fire
    // helper for this event, so raise_Moving is the way to raise it here.
    public virtual unsafe event EventHandler Moving
    {
      add
      {
        bool hadHandlers = (bool)this.GetMoving();
        this.GetMoving().Add(value);
        if (!hadHandlers)
        {
          NativeModule.EnableMovingEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetMoving();
        this.GetMoving().Remove(value);
        if (hadHandlers && !(bool)this.GetMoving())
        {
          NativeModule.DisableMovingEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Moving(object sender, EventArgs e)
    {
      this.GetMoving().Invoke(sender, e);
      GC.KeepAlive(this);
    }

    // Uses the same switching pattern for the native Moved notification; FireMoved raises it.
    public virtual unsafe event EventHandler Moved
    {
      add
      {
        bool hadHandlers = (bool)this.GetMoved();
        this.GetMoved().Add(value);
        if (!hadHandlers)
        {
          NativeModule.EnableMovedEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetMoved();
        this.GetMoved().Remove(value);
        if (hadHandlers && !(bool)this.GetMoved())
        {
          NativeModule.DisableMovedEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Moved(object sender, EventArgs e)
    {
      this.GetMoved().Invoke(sender, e);
      GC.KeepAlive(this);
    }

    // Uses the same switching pattern for the native Resizing notification; the file has no Fire
    // helper for it.
    public virtual unsafe event EventHandler Resizing
    {
      add
      {
        bool hadHandlers = (bool)this.GetResizing();
        this.GetResizing().Add(value);
        if (!hadHandlers)
        {
          NativeModule.EnableResizingEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetResizing();
        this.GetResizing().Remove(value);
        if (hadHandlers && !(bool)this.GetResizing())
        {
          NativeModule.DisableResizingEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Resizing(object sender, EventArgs e)
    {
      this.GetResizing().Invoke(sender, e);
      GC.KeepAlive(this);
    }

    // Uses the same switching pattern for the native Resized notification; FireResized raises it.
    public virtual unsafe event EventHandler Resized
    {
      add
      {
        bool hadHandlers = (bool)this.GetResized();
        this.GetResized().Add(value);
        if (!hadHandlers)
        {
          NativeModule.EnableResizedEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetResized();
        this.GetResized().Remove(value);
        if (hadHandlers && !(bool)this.GetResized())
        {
          NativeModule.DisableResizedEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Resized(object sender, EventArgs e)
    {
      this.GetResized().Invoke(sender, e);
      GC.KeepAlive(this);
    }

    // Uses the same switching pattern for the native Rotating notification.
    public virtual unsafe event EventHandler Rotating
    {
      add
      {
        bool hadHandlers = (bool)this.GetRotating();
        this.GetRotating().Add(value);
        if (!hadHandlers)
        {
          NativeModule.EnableRotatingEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetRotating();
        this.GetRotating().Remove(value);
        if (hadHandlers && !(bool)this.GetRotating())
        {
          NativeModule.DisableRotatingEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Rotating(object sender, EventArgs e)
    {
      this.GetRotating().Invoke(sender, e);
      GC.KeepAlive(this);
    }

    // Uses the same switching pattern for the native Rotated notification.
    public virtual unsafe event EventHandler Rotated
    {
      add
      {
        bool hadHandlers = (bool)this.GetRotated();
        this.GetRotated().Add(value);
        if (!hadHandlers)
        {
          NativeModule.EnableRotatedEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetRotated();
        this.GetRotated().Remove(value);
        if (hadHandlers && !(bool)this.GetRotated())
        {
          NativeModule.DisableRotatedEvent(this.GetProxy());
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_Rotated(object sender, EventArgs e)
    {
      this.GetRotated().Invoke(sender, e);
      GC.KeepAlive(this);
    }

    private static bool m_initialized;

    // Created lazily by ProxyHandle. GetProxy reads this field directly, so it depends on
    // ProxyHandle having run first; the constructor makes sure of that when it stores the handle.
    private Jaltevio.Interop.Template.DrawingToolHandle m_proxy;

    private Jaltevio.Commands.ICommandCollection m_commands;

    // Runs Library.Initialize once, before the first instance is built or any static member is
    // used, so every constructor and native call below runs after it.
    static DrawingTool()
    {
      Library.Initialize();
    }

    // Assigned in the constructor after the proxy is stored; ContourFinder returns this same
    // instance on every read.
    private DrawingTool.ContourFinderIndexer m_contourFinderIndexer;

    public virtual IIndexer<IContourFinder, DrawingModeEnum> ContourFinder
    {
      get
      {
        return m_contourFinderIndexer;
      }
    }

    internal unsafe DrawingTool(Jaltevio.System.Template.NativeHandleReleaser03* unmanagedObject)
    {
      // Becomes true only after every step has completed. If any step throws, the outer finally
      // sees false and disposes the base component before the exception leaves the constructor.
      bool dispose = false;
      try
      {
        // The native block is 160 bytes. Free below must get the same size as this Allocate call.
        var proxy = (Jaltevio.Interop.NativeInteropRecord04*)NativeModule.Allocate(160ul);
        // Set once CreateDrawingToolProxy has returned. If that call throws, this stays false and
        // the inner finally frees the block, so the block is not left allocated while the
        // exception moves to the outer finally.
        bool created = false;
        Jaltevio.Interop.NativeInteropRecord04* handle;
        try
        {
          // If Allocate returns null, proxy creation is skipped and a null handle is stored, so
          // construction goes on rather than throwing here.
          if (proxy != null)
          {
            handle = NativeModule.CreateDrawingToolProxy(proxy, this, unmanagedObject, 1);
          }
          else
          {
            handle = null;
          }
          created = true;
        }
        finally
        {
          if (!created)
          {
            NativeModule.Free(proxy, 160ul);
          }
        }
        // Reading ProxyHandle creates m_proxy, so GetProxy can be used from this point on.
        this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)handle;
        // Created only after the proxy is in place, because every contour-finder access goes
        // through the tool.
        m_contourFinderIndexer = new DrawingTool.ContourFinderIndexer(this);
        // Tries to create the edit-text dialog during construction. If the dialog type cannot be
        // found, the property stays false and construction still succeeds.
        this.HandleEditTextCommand = true;
        dispose = true;
      }
      finally
      {
        if (!dispose)
        {
          base.Dispose(true);
        }
      }
    }

    // Whether this is null is the whole state of HandleEditTextCommand: non-null means true.
    private Form m_promptTextDialog;

    public bool HandleEditTextCommand
    {
      get
      {
        bool result = this.m_promptTextDialog != null;
        GC.KeepAlive(this);
        return result;
      }
      set
      {
        // Returns at once when the value is unchanged. Setting true twice does not create a second
        // dialog, and setting false twice does not dispose the dialog again.
        if (value != this.HandleEditTextCommand)
        {
          if (!value)
          {
            // Disposes the dialog before dropping the reference, so turning the feature off frees
            // the form.
            if (this.m_promptTextDialog != null)
            {
              this.m_promptTextDialog.Dispose();
            }
            this.m_promptTextDialog = null;
          }
          else
          {
            // This Type.GetType overload returns null when the type is not found, so a missing UI
            // assembly leaves the dialog unset and the property false.
            var dialogType = Type.GetType(
              "Jaltevio.Drawing.PromptTextDialog, Jaltevio.UI.1");
            if (dialogType != null)
            {
              // Passes this tool as the only constructor argument. The cast throws
              // InvalidCastException if the created object is not a Form.
              this.m_promptTextDialog = (Form)Activator.CreateInstance(
                dialogType,
                new object[]
                {
                  this});
            }
          }
          GC.KeepAlive(this);
        }
      }
    }

    // Uses m_proxy without the null check that ProxyHandle has, so calling it before ProxyHandle
    // has run throws NullReferenceException. After construction this cannot happen.
    internal unsafe Jaltevio.Interop.NativeInteropRecord04* GetProxy()
    {
      Jaltevio.Interop.NativeInteropRecord04* result = this.m_proxy.Proxy();
      GC.KeepAlive(this);
      return result;
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.ReadOnly(true)]
    public virtual SafeProxyHandle ProxyHandle
    {
      get
      {
        // The first read creates an empty DrawingToolHandle; later reads return that same object.
        if (m_proxy == null)
          m_proxy = new Jaltevio.Interop.Template.DrawingToolHandle();
        return m_proxy;
      }
    }

    // Clears the native pointer held by the handle; Dispose(true) calls this before disposing the
    // base component.
    private unsafe void ReleaseProxy()
    {
      this.ProxyHandle.Handle = null;
      GC.KeepAlive(this);
    }

    // One handler list per event, each null until its Get method first runs.
    private WeakMulticastDelegate m_Drawing;
    private WeakMulticastDelegate m_Drawn;
    private WeakMulticastDelegate m_Moving;
    private WeakMulticastDelegate m_Moved;
    private WeakMulticastDelegate m_Resizing;
    private WeakMulticastDelegate m_Resized;
    private WeakMulticastDelegate m_Rotating;
    private WeakMulticastDelegate m_Rotated;
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;

    // Creates the list on first use, so callers never get null. The event accessors call this
    // twice for each add or remove, and the second call returns the list that the first call
    // created.
    private WeakMulticastDelegate GetDrawing()
    {
      if (m_Drawing == null)
        m_Drawing = new WeakMulticastDelegate();
      return m_Drawing;
    }

    private WeakMulticastDelegate GetDrawn()
    {
      if (m_Drawn == null)
        m_Drawn = new WeakMulticastDelegate();
      return m_Drawn;
    }

    private WeakMulticastDelegate GetMoving()
    {
      if (m_Moving == null)
        m_Moving = new WeakMulticastDelegate();
      return m_Moving;
    }

    private WeakMulticastDelegate GetMoved()
    {
      if (m_Moved == null)
        m_Moved = new WeakMulticastDelegate();
      return m_Moved;
    }

    private WeakMulticastDelegate GetResizing()
    {
      if (m_Resizing == null)
        m_Resizing = new WeakMulticastDelegate();
      return m_Resizing;
    }

    private WeakMulticastDelegate GetResized()
    {
      if (m_Resized == null)
        m_Resized = new WeakMulticastDelegate();
      return m_Resized;
    }

    private WeakMulticastDelegate GetRotating()
    {
      if (m_Rotating == null)
        m_Rotating = new WeakMulticastDelegate();
      return m_Rotating;
    }

    private WeakMulticastDelegate GetRotated()
    {
      if (m_Rotated == null)
        m_Rotated = new WeakMulticastDelegate();
      return m_Rotated;
    }

    private WeakMulticastDelegate GetPropertyChanging()
    {
      if (m_PropertyChanging == null)
        m_PropertyChanging = new WeakMulticastDelegate();
      return m_PropertyChanging;
    }

    private WeakMulticastDelegate GetPropertyChanged()
    {
      if (m_PropertyChanged == null)
        m_PropertyChanged = new WeakMulticastDelegate();
      return m_PropertyChanged;
    }

    // Mirrors PropertyChanging, including the cast to CacheLayout* for both native calls.
    public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        bool hadHandlers = (bool)this.GetPropertyChanged();
        this.GetPropertyChanged().Add(value);
        if (!hadHandlers)
        {
          NativeModule.EnablePropertyChangedEvent((Jaltevio.Interop.Template.CacheLayout*)this.GetProxy());
        }
        GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetPropertyChanged();
        this.GetPropertyChanged().Remove(value);
        if (hadHandlers && !(bool)this.GetPropertyChanged())
        {
          NativeModule.DisablePropertyChangedEvent((Jaltevio.Interop.Template.CacheLayout*)this.GetProxy());
        }
        GC.KeepAlive(this);
      }
    }

    [SpecialName]
    public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
    {
      // Packs sender and e into an object array for the Invoke overload that takes an argument
      // array; the EventHandler events pass the two values directly instead.
      object[] args = new object[]
      {
        sender,
        e
      };
      // The list is created here if no handler was ever added, so raising an event without
      // subscribers still works on an existing list.
      this.GetPropertyChanging().Invoke(args);
      GC.KeepAlive(this);
    }

    [SpecialName]
    public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      object[] args = new object[]
      {
        sender,
        e
      };
      this.GetPropertyChanged().Invoke(args);
      GC.KeepAlive(this);
    }

    // Raises Drawing with this tool as sender and no event data; being internal, it can only be
    // called from this assembly.
    internal void FireDrawing()
    {
      raise_Drawing(this, EventArgs.Empty);
    }

    internal void FireDrawn()
    {
      raise_Drawn(this, EventArgs.Empty);
    }

    // Raises Moved with the tool as sender.
    internal void FireMoved()
    {
      raise_Moved(this, EventArgs.Empty);
    }

    // Raises Resized with the tool as sender.
    internal void FireResized()
    {
      raise_Resized(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
      // On the disposing path the proxy is released first. The base disposal sits in finally, so
      // it still runs if the release throws.
      if (disposing)
      {
        try
        {
          this.ReleaseProxy();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        // On the finalizer path the proxy handle is not touched; only the base component is told
        // it is being finalized.
        base.Dispose(false);
      }
    }

    // Adds the tool's commands to the general command collection. Five read-only indexers return
    // one command per enum value, and each remaining property returns a single command.
    public interface ICommandCollection : Jaltevio.Commands.ICommandCollection
    {
      IReadOnlyIndexer<ICommand, DrawingModeEnum> DrawingMode
      {
        get;
      }

      IReadOnlyIndexer<ICommand, PostDrawingModeEnum> PostDrawingMode
      {
        get;
      }

      IReadOnlyIndexer<ICommand, EditingModeEnum> EditingMode
      {
        get;
      }

      IReadOnlyIndexer<ICommand, DrawingModeEnum> BeginDrawing
      {
        get;
      }

      IReadOnlyIndexer<ICommand, DrawingModeEnum> EndDrawing
      {
        get;
      }

      ICommand AddPoint
      {
        get;
      }

      ICommand CurrentPosition
      {
        get;
      }

      ICommand MultipleSelectionEnabled
      {
        get;
      }

      ICommand SelectionModeInclusion
      {
        get;
      }

      ICommand SelectionModePartialInclusion
      {
        get;
      }

      [global::System.ComponentModel.Description(
        "Define whether shapes are added to/removed from the selection as the selection rectangle is drawn")]
      ICommand OnTheFlySelectionEnabled
      {
        get;
      }

      ICommand ForceFreeHandOn
      {
        get;
      }

      ICommand ForceFreeHandOff
      {
        get;
      }

      ICommand MultipleSelectionOn
      {
        get;
      }

      ICommand CycleThroughSelectionOff
      {
        get;
      }

      ICommand CycleThroughSelectionOn
      {
        get;
      }

      ICommand ConstrainedDrawingOff
      {
        get;
      }

      ICommand ConstrainedDrawingOn
      {
        get;
      }

      ICommand ChainInterpolationOff
      {
        get;
      }

      ICommand ChainInterpolationOn
      {
        get;
      }

      ICommand MultipleSelectionOff
      {
        get;
      }

      ICommand UseShadow
      {
        get;
      }

      ICommand DeleteSelection
      {
        get;
      }

      ICommand KeepSelection
      {
        get;
      }

      ICommand SelectPoint
      {
        get;
      }

      ICommand RemovePoint
      {
        get;
      }

      ICommand InsertPoint
      {
        get;
      }

      ICommand EditText
      {
        get;
      }

      ICommand RotateSelection
      {
        get;
      }

      ICommand ResetRotationCenter
      {
        get;
      }
    }

    public partial class CommandCollection : DrawingTool.ICommandCollection, ICollectionEvents, IProxyContainer, IDisposable
    {
      /// <summary>
      /// Created lazily by ProxyHandle, as in the tool. The constructor creates it when storing the
      /// handle, which GetProxy depends on.
      /// </summary>
      private Jaltevio.Interop.Template.CommandCollectionHandle2 m_proxy;

      /// <summary>
      /// Shared with every Enumerator: while it is true, MoveNext and Current throw on all of them.
      /// In this file it is only ever set to false: by the constructor and by both enumerator
      /// factories.
      /// </summary>
      private bool m_dirty;
      /// <summary>
      /// Moves forward by one when an enumerator is requested while m_dirty is true. Each
      /// enumerator copies it at creation and is invalid once the two values differ.
      /// </summary>
      private int m_generation;

      private WeakMulticastDelegate m_ItemAdding;
      private WeakMulticastDelegate m_ItemAdded;
      private WeakMulticastDelegate m_ItemChanging;
      private WeakMulticastDelegate m_ItemChanged;
      private WeakMulticastDelegate m_ItemRemoving;
      private WeakMulticastDelegate m_ItemRemoved;
      private WeakMulticastDelegate m_Clearing;
      private WeakMulticastDelegate m_Cleared;

      /// <summary>
      /// The indexers are built once in the constructor; the matching properties return these same
      /// instances.
      /// </summary>
      private DrawingTool.CommandCollection.DrawingModeIndexer m_drawingModeIndexer;

      private DrawingTool.CommandCollection.PostDrawingModeIndexer m_postDrawingModeIndexer;

      private DrawingTool.CommandCollection.EditingModeIndexer m_editingModeIndexer;

      private DrawingTool.CommandCollection.BeginDrawingIndexer m_beginDrawingIndexer;

      private DrawingTool.CommandCollection.EndDrawingIndexer m_endDrawingIndexer;

      /// <summary>
      /// Runs Library.Initialize before the first collection is built, just as the tool's static
      /// constructor does.
      /// </summary>
      static CommandCollection()
      {
        Library.Initialize();
      }

      /// <summary>
      /// Copies every item of the collection into the given array, starting at slot index.
      /// </summary>
      public virtual void CopyTo(Jaltevio.Commands.ICommand[] array, int index)
      {
        // Count is read once. With Count 0 the loop never runs, so the array and index are not
        // touched, and a null array does not throw.
        int count = this.Count;
        int position = 0;
        if (position < count)
        {
          int offset = index;
          do
          {
            // Example: index 2 with Count 3 writes array[2], array[3] and array[4]. If the array
            // is shorter than index plus Count, the first write past its end throws
            // IndexOutOfRangeException after the earlier slots have already been filled.
            array[offset + position] = this[position];
            position = position + 1;
          }
          while (position < count);
        }
      }

      /// <summary>
      /// Always false, so callers treat the collection as changeable through the general interface.
      /// </summary>
      public virtual bool IsReadOnly
      {
        get
        {
          return false;
        }
      }

      public virtual IEnumerator<ICommand> GetEnumerator()
      {
        // Getting a new enumerator clears the dirty flag. A change since the last clear
        // moves m_generation on, so an older enumerator of the same collection stays invalid.
        if (this.m_dirty)
            this.m_generation++;
        this.m_dirty = false;
        // The new enumerator copies Count and the current generation now, so a change after this
        // call invalidates it.
        return new DrawingTool.CommandCollection.Enumerator(
          this);
      }

      /// <summary>
      /// Takes the same generation step as GetEnumerator, so typed and untyped enumeration
      /// invalidate older enumerators in the same way.
      /// </summary>
      public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
      {
        if (this.m_dirty)
            this.m_generation++;
        this.m_dirty = false;
        return new DrawingTool.CommandCollection.Enumerator(
          this);
      }

      global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
      {
        // Routes the non-generic IEnumerable to the same factory, so foreach through that
        // interface follows the same validity rules.
        return this.GetUntypedEnumerator();
      }

      /// <summary>
      /// Created on first use, as in the tool; the ItemAdding accessors read it before and after
      /// changing it.
      /// </summary>
      private WeakMulticastDelegate GetItemAdding()
      {
        if (m_ItemAdding == null)
          m_ItemAdding = new WeakMulticastDelegate();
        return m_ItemAdding;
      }

      /// <summary>
      /// Uses the same first-handler and last-handler switching as the tool's events, with the
      /// collection's own proxy pointer.
      /// </summary>
      public virtual unsafe event CollectionEventHandler ItemAdding
      {
        add
        {
          bool hadHandlers = (bool)this.GetItemAdding();
          this.GetItemAdding().Add(value);
          if (!hadHandlers)
          {
            NativeModule.EnableItemAddingEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
        remove
        {
          bool hadHandlers = (bool)this.GetItemAdding();
          this.GetItemAdding().Remove(value);
          if (hadHandlers && !(bool)this.GetItemAdding())
          {
            NativeModule.DisableItemAddingEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
      }

      [SpecialName]
      public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
      {
        // Packs sender and e into an array for Invoke, as the tool's property-change events do.
        object[] args = new object[]
        {
          sender,
          e
        };
        this.GetItemAdding().Invoke(args);
        GC.KeepAlive(this);
      }

      private WeakMulticastDelegate GetItemAdded()
      {
        if (m_ItemAdded == null)
          m_ItemAdded = new WeakMulticastDelegate();
        return m_ItemAdded;
      }

      /// <summary>
      /// Uses the same switching pattern for the native ItemAdded notification.
      /// </summary>
      public virtual unsafe event CollectionEventHandler ItemAdded
      {
        add
        {
          bool hadHandlers = (bool)this.GetItemAdded();
          this.GetItemAdded().Add(value);
          if (!hadHandlers)
          {
            NativeModule.EnableItemAddedEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
        remove
        {
          bool hadHandlers = (bool)this.GetItemAdded();
          this.GetItemAdded().Remove(value);
          if (hadHandlers && !(bool)this.GetItemAdded())
          {
            NativeModule.DisableItemAddedEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
      }

      [SpecialName]
      public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
      {
        object[] args = new object[]
        {
          sender,
          e
        };
        this.GetItemAdded().Invoke(args);
        GC.KeepAlive(this);
      }

      private WeakMulticastDelegate GetItemChanging()
      {
        if (m_ItemChanging == null)
          m_ItemChanging = new WeakMulticastDelegate();
        return m_ItemChanging;
      }

      /// <summary>
      /// Uses the same switching pattern for the native ItemChanging notification.
      /// </summary>
      public virtual unsafe event CollectionEventHandler ItemChanging
      {
        add
        {
          bool hadHandlers = (bool)this.GetItemChanging();
          this.GetItemChanging().Add(value);
          if (!hadHandlers)
          {
            NativeModule.EnableItemChangingEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
        remove
        {
          bool hadHandlers = (bool)this.GetItemChanging();
          this.GetItemChanging().Remove(value);
          if (hadHandlers && !(bool)this.GetItemChanging())
          {
            NativeModule.DisableItemChangingEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
      }

      [SpecialName]
      public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
      {
        object[] args = new object[]
        {
          sender,
          e
        };
        this.GetItemChanging().Invoke(args);
        GC.KeepAlive(this);
      }

      private WeakMulticastDelegate GetItemChanged()
      {
        if (m_ItemChanged == null)
          m_ItemChanged = new WeakMulticastDelegate();
        return m_ItemChanged;
      }

      /// <summary>
      /// Uses the same switching pattern for the native ItemChanged notification.
      /// </summary>
      public virtual unsafe event CollectionEventHandler ItemChanged
      {
        add
        {
          bool hadHandlers = (bool)this.GetItemChanged();
          this.GetItemChanged().Add(value);
          if (!hadHandlers)
          {
            NativeModule.EnableItemChangedEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
        remove
        {
          bool hadHandlers = (bool)this.GetItemChanged();
          this.GetItemChanged().Remove(value);
          if (hadHandlers && !(bool)this.GetItemChanged())
          {
            NativeModule.DisableItemChangedEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
      }

      [SpecialName]
      public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
      {
        object[] args = new object[]
        {
          sender,
          e
        };
        this.GetItemChanged().Invoke(args);
        GC.KeepAlive(this);
      }

      private WeakMulticastDelegate GetItemRemoving()
      {
        if (m_ItemRemoving == null)
          m_ItemRemoving = new WeakMulticastDelegate();
        return m_ItemRemoving;
      }

      /// <summary>
      /// Uses the same switching pattern for the native ItemRemoving notification.
      /// </summary>
      public virtual unsafe event CollectionEventHandler ItemRemoving
      {
        add
        {
          bool hadHandlers = (bool)this.GetItemRemoving();
          this.GetItemRemoving().Add(value);
          if (!hadHandlers)
          {
            NativeModule.EnableItemRemovingEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
        remove
        {
          bool hadHandlers = (bool)this.GetItemRemoving();
          this.GetItemRemoving().Remove(value);
          if (hadHandlers && !(bool)this.GetItemRemoving())
          {
            NativeModule.DisableItemRemovingEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
      }

      [SpecialName]
      public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
      {
        object[] args = new object[]
        {
          sender,
          e
        };
        this.GetItemRemoving().Invoke(args);
        GC.KeepAlive(this);
      }

      private WeakMulticastDelegate GetItemRemoved()
      {
        if (m_ItemRemoved == null)
          m_ItemRemoved = new WeakMulticastDelegate();
        return m_ItemRemoved;
      }

      /// <summary>
      /// Uses the same switching pattern for the native ItemRemoved notification.
      /// </summary>
      public virtual unsafe event CollectionEventHandler ItemRemoved
      {
        add
        {
          bool hadHandlers = (bool)this.GetItemRemoved();
          this.GetItemRemoved().Add(value);
          if (!hadHandlers)
          {
            NativeModule.EnableItemRemovedEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
        remove
        {
          bool hadHandlers = (bool)this.GetItemRemoved();
          this.GetItemRemoved().Remove(value);
          if (hadHandlers && !(bool)this.GetItemRemoved())
          {
            NativeModule.DisableItemRemovedEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
      }

      [SpecialName]
      public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
      {
        object[] args = new object[]
        {
          sender,
          e
        };
        this.GetItemRemoved().Invoke(args);
        GC.KeepAlive(this);
      }

      private WeakMulticastDelegate GetClearing()
      {
        if (m_Clearing == null)
          m_Clearing = new WeakMulticastDelegate();
        return m_Clearing;
      }

      /// <summary>
      /// Uses the same switching pattern for the native Clearing notification.
      /// </summary>
      public virtual unsafe event CollectionEventHandler Clearing
      {
        add
        {
          bool hadHandlers = (bool)this.GetClearing();
          this.GetClearing().Add(value);
          if (!hadHandlers)
          {
            NativeModule.EnableClearingEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
        remove
        {
          bool hadHandlers = (bool)this.GetClearing();
          this.GetClearing().Remove(value);
          if (hadHandlers && !(bool)this.GetClearing())
          {
            NativeModule.DisableClearingEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
      }

      [SpecialName]
      public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
      {
        object[] args = new object[]
        {
          sender,
          e
        };
        this.GetClearing().Invoke(args);
        GC.KeepAlive(this);
      }

      private WeakMulticastDelegate GetCleared()
      {
        if (m_Cleared == null)
          m_Cleared = new WeakMulticastDelegate();
        return m_Cleared;
      }

      /// <summary>
      /// Uses the same switching pattern for the native Cleared notification.
      /// </summary>
      public virtual unsafe event CollectionEventHandler Cleared
      {
        add
        {
          bool hadHandlers = (bool)this.GetCleared();
          this.GetCleared().Add(value);
          if (!hadHandlers)
          {
            NativeModule.EnableClearedEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
        remove
        {
          bool hadHandlers = (bool)this.GetCleared();
          this.GetCleared().Remove(value);
          if (hadHandlers && !(bool)this.GetCleared())
          {
            NativeModule.DisableClearedEvent(this.GetProxy());
          }
          GC.KeepAlive(this);
        }
      }

      [SpecialName]
      public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
      {
        object[] args = new object[]
        {
          sender,
          e
        };
        this.GetCleared().Invoke(args);
        GC.KeepAlive(this);
      }

      /// <summary>
      /// Reads m_proxy without a null check; the constructor has created it by the time any event
      /// accessor calls this.
      /// </summary>
      internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord08* GetProxy()
      {
        Jaltevio.Interop.Template.NativeTemplateRecord08* result = this.m_proxy.Proxy();
        GC.KeepAlive(this);
        return result;
      }

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.ComponentModel.Browsable(false)]
      [global::System.ComponentModel.ReadOnly(true)]
      public virtual SafeProxyHandle ProxyHandle
      {
        get
        {
          if (this.m_proxy == null)
            this.m_proxy = new Jaltevio.Interop.Template.CommandCollectionHandle2();
          return this.m_proxy;
        }
      }

      /// <summary>
      /// Clears the handle's pointer; Dispose(true) does the same thing inline.
      /// </summary>
      private unsafe void ReleaseProxy()
      {
        this.ProxyHandle.Handle = null;
        GC.KeepAlive(this);
      }

      public virtual IReadOnlyIndexer<ICommand, DrawingModeEnum> DrawingMode
      {
        get
        {
          return m_drawingModeIndexer;
        }
      }

      public virtual IReadOnlyIndexer<ICommand, PostDrawingModeEnum> PostDrawingMode
      {
        get
        {
          return m_postDrawingModeIndexer;
        }
      }

      public virtual IReadOnlyIndexer<ICommand, Jaltevio.Geometry.TwoD.EditingModeEnum> EditingMode
      {
        get
        {
          return m_editingModeIndexer;
        }
      }

      public virtual IReadOnlyIndexer<ICommand, DrawingModeEnum> BeginDrawing
      {
        get
        {
          return m_beginDrawingIndexer;
        }
      }

      public virtual IReadOnlyIndexer<ICommand, DrawingModeEnum> EndDrawing
      {
        get
        {
          return m_endDrawingIndexer;
        }
      }

      /// <summary>
      /// Uses the same allocate, create and free-on-failure sequence as the tool constructor. If
      /// proxy creation throws, the block is freed and the exception leaves the constructor before
      /// any indexer is built.
      /// </summary>
      internal unsafe CommandCollection(Jaltevio_.System.Template.Block8Part05* unmanagedObject)
      {
        // Starts clean, so the first enumerator does not move the generation forward.
        m_dirty = false;
        var proxy = (Jaltevio.Interop.Template.NativeTemplateRecord08*)NativeModule.Allocate(160ul);
        bool created = false;
        Jaltevio.Interop.Template.NativeTemplateRecord08* handle;
        try
        {
          if (proxy != null)
          {
            handle = NativeModule.CreateCommandCollectionProxy(proxy, this, unmanagedObject, 1);
          }
          else
          {
            handle = null;
          }
          created = true;
        }
        finally
        {
          if (!created)
          {
            NativeModule.Free(proxy, 160ul);
          }
        }
        // Reading ProxyHandle creates m_proxy, which GetProxy and the event accessors depend on.
        this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)handle;
        // Each indexer keeps a reference back to this collection and forwards every lookup to it.
        m_drawingModeIndexer = new DrawingTool.CommandCollection.DrawingModeIndexer(this);
        m_postDrawingModeIndexer = new DrawingTool.CommandCollection.PostDrawingModeIndexer(this);
        m_editingModeIndexer = new DrawingTool.CommandCollection.EditingModeIndexer(this);
        m_beginDrawingIndexer = new DrawingTool.CommandCollection.BeginDrawingIndexer(this);
        m_endDrawingIndexer = new DrawingTool.CommandCollection.EndDrawingIndexer(this);
      }

      protected virtual unsafe void Dispose(bool disposing)
      {
        // Only explicit disposal clears the handle; with disposing false this method does nothing.
        if (disposing)
        {
          this.ProxyHandle.Handle = null;
          GC.KeepAlive(this);
        }
      }

      public void Dispose()
      {
        // Calling Dispose again just sets the handle to null once more. SuppressFinalize then
        // keeps the runtime from calling a finalizer for this object.
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
      }

      /// <summary>
      /// Walks the collection by index using a Count and generation taken when it was created.
      /// Example with Count 2: MoveNext returns true at index 0, true at index 1, then false at
      /// index 2, and Current then throws because the index is out of range.
      /// </summary>
      internal class Enumerator : IEnumerator<ICommand>
      {
        private int m_index;

        private int m_count;
        private int m_generation;

        private DrawingTool.CommandCollection m_collection;

        public Enumerator(DrawingTool.CommandCollection collection)
        {
          // -1 means before the first item, so Current throws until MoveNext has been called once.
          m_index = -1;
          // Count is captured once. Items added later are not visited, and a shrinking collection
          // is only caught through the dirty and generation checks.
          m_count = collection.Count;
          m_generation = collection.m_generation;
          m_collection = collection;
        }

        ICommand IEnumerator<ICommand>.Current
        {
          get
          {
            return this.GetCurrent();
          }
        }

        public virtual object Current
        {
          get
          {
            return this.GetCurrent();
          }
        }

        public virtual bool MoveNext()
        {
          bool result;
          // Validity is checked before advancing, so a dirty collection or a newer generation
          // throws even when the enumerator is already past the end.
          if (m_collection.m_dirty || m_collection.m_generation != m_generation)
          {
            throw new InvalidOperationException();
          }
          // The index is incremented on every call, including calls after the end, and the result
          // stays false from then on.
          result = (++(this.m_index) < this.m_count);
          return result;
        }

        public virtual void Reset()
        {
          // Only the position is reset. The captured count and generation stay the same, so after
          // the collection has changed, a reset enumerator still throws.
          m_index = -1;
        }

        private ICommand GetCurrent()
        {
          // Uses the same range and validity checks as MoveNext. The item is then read from the
          // collection by index each time, so Current returns whatever the collection holds at
          // that index now.
          if (this.m_index >= 0 && this.m_index < this.m_count && !m_collection.m_dirty && m_collection.m_generation == m_generation)
          {
            ICommand result = m_collection[this.m_index];
            GC.KeepAlive(this);
            return result;
          }
          throw new InvalidOperationException();
        }

        /// <summary>
        /// Nothing to release: the enumerator holds only managed fields.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
          Dispose(true);
          GC.SuppressFinalize(this);
          GC.KeepAlive(this);
        }
      }

      /// <summary>
      /// Read-only counterpart of ContourFinderIndexer. Each get calls the collection's
      /// GetDrawingMode with the given enum value, and there is no setter.
      /// </summary>
      public class DrawingModeIndexer : IReadOnlyIndexer<ICommand, DrawingModeEnum>
      {
        private DrawingTool.CommandCollection m_owner;

        public DrawingModeIndexer(DrawingTool.CommandCollection owner)
        {
          m_owner = owner;
        }

        public virtual ICommand this[DrawingModeEnum index]
        {
          get
          {
            var result = m_owner.GetDrawingMode(index);
            GC.KeepAlive(this);
            return result;
          }
        }
      }

      /// <summary>
      /// Forwards each get to the collection's GetPostDrawingMode.
      /// </summary>
      public class PostDrawingModeIndexer : IReadOnlyIndexer<ICommand, PostDrawingModeEnum>
      {
        private DrawingTool.CommandCollection m_owner;

        public PostDrawingModeIndexer(DrawingTool.CommandCollection owner)
        {
          m_owner = owner;
        }

        public virtual ICommand this[PostDrawingModeEnum index]
        {
          get
          {
            var result = m_owner.GetPostDrawingMode(index);
            GC.KeepAlive(this);
            return result;
          }
        }
      }

      /// <summary>
      /// Forwards each get to the collection's GetEditingMode.
      /// </summary>
      public class EditingModeIndexer : IReadOnlyIndexer<ICommand, EditingModeEnum>
      {
        private DrawingTool.CommandCollection m_owner;

        public EditingModeIndexer(DrawingTool.CommandCollection owner)
        {
          m_owner = owner;
        }

        public virtual ICommand this[EditingModeEnum index]
        {
          get
          {
            var result = m_owner.GetEditingMode(index);
            GC.KeepAlive(this);
            return result;
          }
        }
      }

      /// <summary>
      /// Forwards each get to the collection's GetBeginDrawing.
      /// </summary>
      public class BeginDrawingIndexer : IReadOnlyIndexer<ICommand, DrawingModeEnum>
      {
        private DrawingTool.CommandCollection m_owner;

        public BeginDrawingIndexer(DrawingTool.CommandCollection owner)
        {
          m_owner = owner;
        }

        public virtual ICommand this[DrawingModeEnum index]
        {
          get
          {
            var result = m_owner.GetBeginDrawing(index);
            GC.KeepAlive(this);
            return result;
          }
        }
      }

      /// <summary>
      /// Forwards each get to the collection's GetEndDrawing.
      /// </summary>
      public class EndDrawingIndexer : IReadOnlyIndexer<ICommand, DrawingModeEnum>
      {
        private DrawingTool.CommandCollection m_owner;

        public EndDrawingIndexer(DrawingTool.CommandCollection owner)
        {
          m_owner = owner;
        }

        public virtual ICommand this[DrawingModeEnum index]
        {
          get
          {
            var result = m_owner.GetEndDrawing(index);
            GC.KeepAlive(this);
            return result;
          }
        }
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public virtual DrawingTool.ICommandCollection Commands
    {
      get
      {
        // Reads the collection through ICommandContainer and narrows it with as, so this returns
        // null rather than throwing when that collection does not implement
        // DrawingTool.ICommandCollection.
        return ((ICommandContainer)this).Commands as DrawingTool.ICommandCollection;
      }
    }
  }
}
