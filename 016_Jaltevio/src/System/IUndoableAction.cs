/*
 * Describes an action by its LIString text, with Undo, Redo and Clear.
 */
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IUndoableAction
    {
        LIString Text { get; }

        void Undo();

        void Redo();

        void Clear();
    }
}
