/*
 * Contract for objects that expose a SafeProxyHandle through a read-only property.
 */
namespace Jaltevio.Interop {
  public interface IProxyContainer {
    // Properties
    SafeProxyHandle ProxyHandle { get; }
  }
}
