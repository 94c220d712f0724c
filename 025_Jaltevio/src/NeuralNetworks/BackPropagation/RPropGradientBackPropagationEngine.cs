/*
 * Exposes defaults for the RProp engine through one static DefaultValuesClass instance. Each
 * property forwards get and set to a Module1 function with no instance argument, so the stored
 * values are process-wide and shared by every DefaultValuesClass object. The engine itself derives
 * from ManagedBackPropagationEngineBase, so it disposes through the ManagedLearningEngineBase and
 * ProxyContainerBase chain.
 */
using System;
using Jaltevio.System.Serialization.Binary;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    public partial class RPropGradientBackPropagationEngine : ManagedBackPropagationEngineBase, IRPropGradientBackPropagationEngine,
        ISerializable
    {
        /// <summary>
        /// Returns the instance built once by the static initializer; because storage is native, a
        /// separately constructed DefaultValuesClass reads the same values.
        /// </summary>
        public static DefaultValuesClass DefaultValues => m_defaultValues;

        private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

        public class DefaultValuesClass
        {
            /// <summary>
            /// A boolean default stored outside this object; reading it right after a set returns
            /// whatever the native side then holds.
            /// </summary>
            public bool UseBackTracking
            {
                get
                {
                    bool result = Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UseBackTracking();
                    // KeepAlive keeps this instance reachable until the native getter has
                    // returned, even though the call uses no instance data.
                    GC.KeepAlive(this);
                    return result;
                }
                // The value goes straight through with no validation on the managed side.
                set => Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_UseBackTracking(value);
            }

            /// <summary>
            /// A double default with no range check here; zero, negative and NaN values are passed
            /// along unchanged.
            /// </summary>
            public double LearningRate
            {
                get
                {
                    double result = Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_LearningRate();
                    GC.KeepAlive(this);
                    return result;
                }
                set => Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_LearningRate(value);
            }

            public double Momentum
            {
                get
                {
                    double result = Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_Momentum();
                    GC.KeepAlive(this);
                    return result;
                }
                set => Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_Momentum(value);
            }

            /// <summary>
            /// The starting update value; it is set independently of the maximum and minimum below.
            /// </summary>
            public double InitialUpdateValue
            {
                get
                {
                    double result = Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_InitialUpdateValue();
                    GC.KeepAlive(this);
                    return result;
                }
                set => Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_InitialUpdateValue(value);
            }

            /// <summary>
            /// MaxUpdateValue and MinUpdateValue are each written on their own, and nothing in this
            /// class requires that the minimum stay below the maximum.
            /// </summary>
            public double MaxUpdateValue
            {
                get
                {
                    double result = Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_MaxUpdateValue();
                    GC.KeepAlive(this);
                    return result;
                }
                set => Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_MaxUpdateValue(value);
            }

            /// <summary>
            /// Like the other setters, this one stores the value with no comparison against
            /// MaxUpdateValue.
            /// </summary>
            public double MinUpdateValue
            {
                get
                {
                    double result = Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_MinUpdateValue();
                    GC.KeepAlive(this);
                    return result;
                }
                set => Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_MinUpdateValue(value);
            }

            /// <summary>
            /// The increase and decrease factors are separate native defaults; neither setter
            /// checks the value against 1 or against the other factor.
            /// </summary>
            public double UpdateValueIncreaseFactor
            {
                get
                {
                    double result = Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UpdateValueIncreaseFactor();
                    GC.KeepAlive(this);
                    return result;
                }
                set => Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_UpdateValueIncreaseFactor(value);
            }

            public double UpdateValueDecreaseFactor
            {
                get
                {
                    double result = Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UpdateValueDecreaseFactor();
                    GC.KeepAlive(this);
                    return result;
                }
                set => Module1.RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_UpdateValueDecreaseFactor(value);
            }
        }
    }
}
