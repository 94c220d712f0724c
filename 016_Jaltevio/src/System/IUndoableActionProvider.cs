/*
 * Exposes a settable stack of undoable actions.
 */
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IUndoableActionProvider
    {
        IUndoableActionStack UndoableActionStack { get; set; }
    }
}
