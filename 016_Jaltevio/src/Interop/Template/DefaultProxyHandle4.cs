namespace Jaltevio.Interop.Template
{
  /// <summary>
  /// Holds the native proxy pointer for AttributeDictionary. All behaviour comes from
  /// SafeProxyHandle.
  /// </summary>
  internal class DefaultProxyHandle4
	: SafeProxyHandle
	{
    public DefaultProxyHandle4()
    {
    }

  }
}
