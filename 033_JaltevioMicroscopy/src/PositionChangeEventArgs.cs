/*
 * Carries what a position-change event reports: the position at the moment of the event and the
 * target of the move. The constructor stores both references as given, without copying or null
 * checks, and the getters only read them back.
 */
using System;
#pragma warning disable 1591    // It means "missing summary" documentation on public APIs.
namespace Jaltevio.Microscopy
{
  /// <summary>
  /// Provides information about a change of position (startup and arrival).
  /// </summary>
  public class PositionChangeEventArgs : global::System.EventArgs, IPositionChangeEventArgs
  {
    IReadOnlyPosition m_currentPosition;
    IReadOnlyPosition m_finalPosition;

    public IReadOnlyPosition CurrentPosition
    {
      get { return m_currentPosition; }
    }

    public IReadOnlyPosition FinalPosition
    {
      get { return m_finalPosition; }
    }

    /// <summary>
    /// Nothing here changes either value later, so each event sees the pair it was built with.
    /// </summary>
    public PositionChangeEventArgs(IReadOnlyPosition currentPosition, IReadOnlyPosition finalPosition)
    {
      m_currentPosition = currentPosition;
      m_finalPosition = finalPosition;
    }
  }
}
