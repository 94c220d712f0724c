using System;

using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Commands
{
  /// <summary>
  /// The command's name, state and execution.
  /// </summary>
  public partial class Command
  {
    LIString m_name;
    LIString m_text;
    bool m_enabled;
    bool m_checked;
    bool m_toggle;
    bool m_exclusive;
    object m_tag;
    object m_collection;
    InputEventCollection m_inputEvents;

    /// <summary>
    /// Creates a command, disabled, with the input events that execute it.
    /// </summary>
    /// <param name="name">The name of the command ("Command.A.B").</param>
    /// <param name="inputEvents">The menu entries, toolbar buttons and keys that execute it.</param>
    public Command(LIString name, params InputEvent[] inputEvents)
    {
      m_name = name;
      // The handle is made at once: subscribing to the command's events goes through it.
      global::System.GC.KeepAlive(ProxyHandle);
      m_inputEvents = new InputEventCollection();
      foreach (InputEvent inputEvent in inputEvents)
      {
        m_inputEvents.Add(inputEvent);
      }
    }

    public virtual LIString Name
    {
      get
      {
        return m_name;
      }
    }

    public virtual LIString Text
    {
      get
      {
        return m_text;
      }
      set
      {
        LIString oldValue = m_text;
        m_text = value;
        OnPropertyChanged("Text", oldValue);
      }
    }

    public virtual bool Enabled
    {
      get
      {
        return m_enabled;
      }
      set
      {
        if (value != m_enabled)
        {
          m_enabled = value;
          OnPropertyChanged("Enabled", !value);
        }
      }
    }

    public virtual bool Checked
    {
      get
      {
        return m_checked;
      }
      set
      {
        if (value != m_checked)
        {
          m_checked = value;
          OnPropertyChanged("Checked", !value);
        }
      }
    }

    public virtual bool Toggle
    {
      get
      {
        return m_toggle;
      }
      set
      {
        m_toggle = value;
      }
    }

    /// <summary>
    /// An exclusive command, once executed by an input event, keeps the commands after it on the
    /// same event from running.
    /// </summary>
    public virtual bool Exclusive
    {
      get
      {
        return m_exclusive;
      }
      set
      {
        m_exclusive = value;
      }
    }

    public virtual IInputEventCollection InputEvents
    {
      get
      {
        return m_inputEvents;
      }
    }

    public virtual object Tag
    {
      get
      {
        return m_tag;
      }
      set
      {
        m_tag = value;
      }
    }

    object Jaltevio.System.Collections.ICollectionItem.Collection
    {
      get
      {
        return m_collection;
      }
      set
      {
        m_collection = value;
      }
    }

    /// <summary>
    /// Executes the command with no arguments.
    /// </summary>
    public virtual void Execute()
    {
      Execute(null, null);
    }

    public virtual void Execute(object args)
    {
      Execute(args, null);
    }

    /// <summary>
    /// Executes the command: the Executing handlers do the work and the Executed handlers see its
    /// result. Its input events run it only while it is enabled (InputEventsMap.ActiveCommands);
    /// the program runs its own commands, enabled or not, and a toggle command's handler sets its
    /// Checked.
    /// </summary>
    public virtual void Execute(object args, object argsSender)
    {
      ExecutionEventArgs e = new ExecutionEventArgs(args, argsSender);
      raise_Executing(this, e);
      raise_Executed(this, e);
    }

    void OnPropertyChanged(string propertyName, object previousValue)
    {
      if ((WeakMulticastDelegate)GetPropertyChanged())
      {
        raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName, previousValue));
      }
    }
  }
}
