/*
 * Exposes defaults for the gradient engine through one static DefaultValuesClass instance. Every
 * property forwards its get or set to a Module1 function that takes no instance argument. So the
 * values are held outside any object, and every DefaultValuesClass instance reads and writes the
 * same settings. Each getter calls GC.KeepAlive(this) after the native call; the setters pass the
 * value through with no check.
 */
using System;
using Jaltevio.System.Serialization.Binary;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    public partial class GradientBackPropagationEngine : BackPropagationEngineBase, IGradientBackPropagationEngine, ISerializable
    {
        /// <summary>
        /// Always returns the single instance created by the static field initializer below.
        /// </summary>
        public static DefaultValuesClass DefaultValues => m_defaultValues;

        private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

        public class DefaultValuesClass
        {
            /// <summary>
            /// Reads and writes the stored default directly; nothing is cached on this object, so a
            /// change made elsewhere shows on the next read.
            /// </summary>
            public bool RandomizeSamples
            {
                get
                {
                    bool result = Module1.GradientBackPropagationEngine_DefaultValuesClass__get_Default_RandomizeSamples();
                    GC.KeepAlive(this);
                    return result;
                }
                set => Module1.GradientBackPropagationEngine_DefaultValuesClass__set_Default_RandomizeSamples(value);
            }

            public LearningModeEnum LearningMode
            {
                get
                {
                    // The native tag is converted to LearningModeEnum by numeric value, so both
                    // enums must keep matching underlying values or modes will map wrongly.
                    Jaltevio_.NeuralNetworks.BackPropagation.LearningModeEnumTag result = Module1.GradientBackPropagationEngine_DefaultValuesClass__get_Default_Learnig_Mode();
                    GC.KeepAlive(this);
                    return (LearningModeEnum) result;
                }
                // The reverse cast, also by numeric value; a LearningModeEnum value with no
                // matching tag passes through unchecked.
                set => Module1.GradientBackPropagationEngine_DefaultValuesClass__set_Default_Learnig_Mode((Jaltevio_.NeuralNetworks.BackPropagation.LearningModeEnumTag) value);
            }

            /// <summary>
            /// No range is enforced here; whatever double is given, including zero, negative or
            /// NaN, is handed straight to the native setter.
            /// </summary>
            public double LearningRate
            {
                get
                {
                    double result = Module1.GradientBackPropagationEngine_DefaultValuesClass__get_Default_LearningRate();
                    GC.KeepAlive(this);
                    return result;
                }
                set => Module1.GradientBackPropagationEngine_DefaultValuesClass__set_Default_LearningRate(value);
            }

            public double Momentum
            {
                get
                {
                    double result = Module1.GradientBackPropagationEngine_DefaultValuesClass__get_Default_Momentum();
                    GC.KeepAlive(this);
                    return result;
                }
                set => Module1.GradientBackPropagationEngine_DefaultValuesClass__set_Default_Momentum(value);
            }
        }
    }
}
