namespace Jaltevio.System
{
    using global::System.Collections.Generic;
    using Jaltevio.Commands;
    using Jaltevio.Windows;

    /// <summary>
    /// The actions done, oldest first, and the Undo and Redo commands. Actions before
    /// LastUndoneActionIndex are done and those from it on are undone; pushing an action drops the
    /// undone ones. Each command is enabled only when there is an action to undo or redo.
    /// </summary>
    public partial class UndoableActionStack
    {
        private List<IUndoableAction> m_actions = new List<IUndoableAction>();
        private int m_lastUndoneActionIndex;
        private Command m_undo = new Command(new LIString("Command.UndoableActionStack.Undo"), new InputEvent("Menu.Application.Edit.Undo"), new InputEvent("Toolbar.Main.Undo"));
        private Command m_redo = new Command(new LIString("Command.UndoableActionStack.Redo"), new InputEvent("Menu.Application.Edit.Redo"), new InputEvent("Toolbar.Main.Redo"));
        private CommandCollection m_commands = new CommandCollection();

        public UndoableActionStack()
        {
            m_undo.Executing += OnUndoExecuting;
            m_redo.Executing += OnRedoExecuting;
            m_commands.Add(m_undo);
            m_commands.Add(m_redo);
        }

        public virtual int Count
        {
            get { return m_actions.Count; }
        }

        public virtual IUndoableAction this[int index]
        {
            get { return m_actions[index]; }
        }

        /// <summary>
        /// The number of actions done: the index of the first undone action, Count when none is.
        /// </summary>
        public virtual int LastUndoneActionIndex
        {
            get { return m_lastUndoneActionIndex; }
        }

        public virtual ICommand Undo
        {
            get { return m_undo; }
        }

        public virtual ICommand Redo
        {
            get { return m_redo; }
        }

        public virtual ICommandCollection Commands
        {
            get { return m_commands; }
        }

        public virtual int IndexOf(IUndoableAction undoableAction)
        {
            return m_actions.IndexOf(undoableAction);
        }

        /// <summary>
        /// Adds an action done; the actions undone can no longer be redone and are cleared.
        /// </summary>
        public virtual void Push(IUndoableAction undoableAction)
        {
            for (int i = m_actions.Count - 1; i >= m_lastUndoneActionIndex; i--)
            {
                m_actions[i].Clear();
                m_actions.RemoveAt(i);
            }
            m_actions.Add(undoableAction);
            m_lastUndoneActionIndex = m_actions.Count;
            UpdateCommands();
        }

        public virtual void Clear()
        {
            foreach (IUndoableAction action in m_actions)
            {
                action.Clear();
            }
            m_actions.Clear();
            m_lastUndoneActionIndex = 0;
            UpdateCommands();
        }

        private void OnUndoExecuting(object sender, IExecutionEventArgs e)
        {
            if (m_lastUndoneActionIndex > 0)
            {
                m_lastUndoneActionIndex--;
                m_actions[m_lastUndoneActionIndex].Undo();
                UpdateCommands();
            }
        }

        private void OnRedoExecuting(object sender, IExecutionEventArgs e)
        {
            if (m_lastUndoneActionIndex < m_actions.Count)
            {
                m_actions[m_lastUndoneActionIndex].Redo();
                m_lastUndoneActionIndex++;
                UpdateCommands();
            }
        }

        private void UpdateCommands()
        {
            m_undo.Enabled = m_lastUndoneActionIndex > 0;
            m_redo.Enabled = m_lastUndoneActionIndex < m_actions.Count;
        }
    }
}
