/*
 * Holds the state of one file-open request. The file name is fixed at construction. Cancelled,
 * AllowOpen, DenialDescription and an attached Object are settable, so handlers can record a
 * decision and the code that raised the request can read it. By default the request is not
 * cancelled and opening is allowed.
 */
using System;
using Jaltevio.System;

namespace Aphelion4 {
  public class FileOpenEventArgs : IFileOpenEventArgs {
    private string m_fileName;
    private bool m_cancelled = false;
    /// <summary>
    /// Starts true, so the open goes ahead unless a handler sets it to false.
    /// </summary>
    private bool m_allowOpen = true;
    private object m_object;
    private LIString m_denialDescription;

    public string FileName {
      get {
        return m_fileName;
      }
    }

    public object Object {
      get {
        return m_object;
      }
      set {
        m_object = value;
      }
    }

    public bool Cancelled {
      get {
        return m_cancelled;
      }
      set {
        m_cancelled = value;
      }
    }

    public bool AllowOpen {
      get {
        return m_allowOpen;
      }
      set {
        m_allowOpen = value;
      }
    }

    public LIString DenialDescription {
      get {
        return m_denialDescription;
      }
      set {
        m_denialDescription = value;
      }
    }

    public FileOpenEventArgs(string fileName) {
      m_fileName = fileName;
    }

    public FileOpenEventArgs(string fileName, object obj) {
      m_fileName = fileName;
      m_object = obj;
    }
  }
}
