/*
 * Event data that pairs an exception with the field it concerns; both are fixed by the constructor
 * and exposed only through read-only properties.
 */
using System;

namespace Jaltevio.Microscopy
{
  public class FailureEventArgs : IFailureEventArgs
  {
    private Exception m_exception;
    private IField m_field;

    #region IFailureEventArgs Members

    public Exception Exception
    {
      get { return m_exception; }
    }

    public IField Field
    {
      get { return m_field; }
    }

    #endregion

    public FailureEventArgs(Exception exception, IField field)
    {
      m_exception = exception;
      m_field = field;
    }
  }
}
