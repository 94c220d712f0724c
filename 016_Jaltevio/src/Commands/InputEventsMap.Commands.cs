using System.Collections.Generic;

using Jaltevio.System.Collections;
using Jaltevio.Windows;

namespace Jaltevio.Commands
{
    /// <summary>
    /// The map from input events to the commands they execute: the commands added one by one and
    /// those of the collections added.
    /// </summary>
    public partial class InputEventsMap
    {
        private List<ICommand> m_commands = new List<ICommand>();
        private List<ICommandCollection> m_collections = new List<ICommandCollection>();

        public InputEventsMap()
        {
        }

        public virtual void Add(ICommand command)
        {
            if (!m_commands.Contains(command))
            {
                m_commands.Add(command);
            }
        }

        public virtual void Remove(ICommand command)
        {
            m_commands.Remove(command);
        }

        public virtual bool Contains(ICommand command)
        {
            return m_commands.Contains(command);
        }

        public virtual void Add(ICommandCollection commands)
        {
            if (!m_collections.Contains(commands))
            {
                m_collections.Add(commands);
            }
        }

        public virtual void Remove(ICommandCollection commands)
        {
            m_collections.Remove(commands);
        }

        /// <summary>
        /// The enabled commands that the input event executes: those holding an input event equal
        /// to it, each once.
        /// </summary>
        public virtual ICommandCollection ActiveCommands(InputEvent inputEvent)
        {
            CommandCollection active = new CommandCollection();
            foreach (ICommand command in m_commands)
            {
                AddIfActive(active, command, inputEvent);
            }
            foreach (ICommandCollection commands in m_collections)
            {
                foreach (ICommand command in commands)
                {
                    AddIfActive(active, command, inputEvent);
                }
            }
            return active;
        }

        /// <summary>
        /// Executes the commands the input event makes active, with the input event as argument;
        /// an exclusive command is the last to run.
        /// </summary>
        public virtual void Execute(InputEvent inputEvent)
        {
            foreach (ICommand command in ActiveCommands(inputEvent))
            {
                Command managedCommand = command as Command;
                if (managedCommand != null)
                {
                    managedCommand.Execute(inputEvent);
                    if (managedCommand.Exclusive) break;
                }
                else
                {
                    command.Execute();
                }
            }
        }

        private static void AddIfActive(CommandCollection active, ICommand command, InputEvent inputEvent)
        {
            if (command.Enabled && command.InputEvents.Contains(inputEvent))
            {
                active.Add(command);
            }
        }
    }
}
