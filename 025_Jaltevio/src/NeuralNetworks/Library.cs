/*
 * Implements the library interface by forwarding its explicit Initialize and Terminate calls to
 * overridable hooks, which do nothing by default.
 */
namespace Jaltevio.NeuralNetworks {
	public class Library: Jaltevio.System.ILibrary {
		public virtual void Initialize2() {
		}
		void Jaltevio.System.ILibrary.Initialize() {
			Initialize2();
		}
		public virtual void Terminate2() {
		}
		void Jaltevio.System.ILibrary.Terminate() {
			Terminate2();
		}
		/// <summary>
		/// This static method stands apart from the interface Terminate, which calls only
		/// Terminate2.
		/// </summary>
		public static void Terminate() {
		}
	}
}
