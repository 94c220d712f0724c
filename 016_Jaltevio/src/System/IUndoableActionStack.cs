/*
 * Command container holding pushed undoable actions, indexed by int. It has IndexOf, Clear and
 * LastUndoneActionIndex, and exposes Undo and Redo as ICommand objects.
 */
using System;
using Jaltevio.Commands;
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IUndoableActionStack : ICommandContainer
    {
        void Push(IUndoableAction undoableAction);

        global::System.Int32 Count { get; }

        IUndoableAction this[global::System.Int32 index] { get; }

        global::System.Int32 IndexOf(IUndoableAction undoableAction);

        void Clear();

        global::System.Int32 LastUndoneActionIndex { get; }

        ICommand Undo { get; }

        ICommand Redo { get; }
    }
}
