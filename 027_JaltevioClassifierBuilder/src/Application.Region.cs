namespace Jaltevio.ClassifierBuilder {
    internal partial class Application {
        /// <summary>
        /// The parts of the settings that Settings.Apply puts into effect.
        /// </summary>
        [global::System.Flags]
        internal enum Region {
            None = 0,
            Window = 1 << 0,
            Classification = 1 << 1,
            Measurements = 1 << 2,
            All = Window | Classification | Measurements
        }
    }
}
