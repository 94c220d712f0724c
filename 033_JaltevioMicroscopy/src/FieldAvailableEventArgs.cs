/*
 * Event data carrying the single field that has become available, set once by the constructor.
 */
namespace Jaltevio.Microscopy
{
  public class FieldAvailableEventArgs : IFieldAvailableEventArgs
  {
    private IField m_field;

    public FieldAvailableEventArgs(IField field)
    {
      m_field = field;
    }

    #region IFieldAvailableEventArgs Members

    public IField Field
    {
      get { return m_field; }
    }

    #endregion
  }
}
