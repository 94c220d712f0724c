/*
 * A typed collection of Class objects with an exact, case-sensitive name lookup.
 */
namespace Jaltevio.ClassifierBuilder {
    internal class ClassCollection : Jaltevio.System.Collections.Generic.StrongCollection<Class> {

        public bool Contains(string className) {
            foreach (Class classObject in this) {
                if (classObject.Name == className) return true;
            }

            return false;
        }
    }
}
