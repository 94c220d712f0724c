using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Jaltevio.Images;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.DeepLearning
{
    /// <summary>
    /// A trained network: it processes an image and fills its outputs.
    /// </summary>
    public interface INet
    {
        void Process(IImage image, ref INetOutput[] outputs);

        /// <summary>
        /// The file of the net's graph definition (a protocol buffer).
        /// </summary>
        string ProtoBufPath { get; set; }

        /// <summary>
        /// The folder of the net's saved model.
        /// </summary>
        string SavedModelPath { get; set; }

        ITensorFlowExecutionOptions ExecutionOptions { get; }
    }

    /// <summary>
    /// An input of a network, with the tag that the outputs of a run give back.
    /// </summary>
    public interface INetInput
    {
        object Tag
        {
            get;
        }
    }

    /// <summary>
    /// An output of a network, by the name of the network's node it is read from.
    /// </summary>
    public interface INetOutput
    {
        string Name
        {
            get;
        }
    }

    /// <summary>
    /// A classification output: the classes found, each with its score.
    /// </summary>
    public interface IClassesOutput : INetOutput
    {
        void GetClasses(ref Pair<string, double>[] classes, double minimumScore, [MarshalAs(UnmanagedType.U1)] bool sortByScore);
        void GetClasses(ref Pair<int, double>[] classes, double minimumScore, [MarshalAs(UnmanagedType.U1)] bool sortByScore);
    }

    /// <summary>
    /// A detection output: the boxes found, each with its class and score.
    /// </summary>
    public interface IBoxesOutput : INetOutput
    {
        void GetBoxes(ref Tuple<RectangleF, string, double>[] boxes, double minimumScore, [MarshalAs(UnmanagedType.U1)] bool sortByScore);
        void GetBoxes(ref Tuple<RectangleF, int, double>[] boxes, double minimumScore, [MarshalAs(UnmanagedType.U1)] bool sortByScore);
    }

    /// <summary>
    /// An output read as an image.
    /// </summary>
    public interface IImageOutput : INetOutput
    {
    }

    /// <summary>
    /// An output read as one value.
    /// </summary>
    public interface IScalarOutput : INetOutput
    {
    }

    /// <summary>
    /// An output read as a vector of values.
    /// </summary>
    public interface IVectorOutput : INetOutput
    {
    }

    /// <summary>
    /// How a TensorFlow network is run.
    /// </summary>
    public interface ITensorFlowExecutionOptions
    {
        bool CpuOnly { get; set; }
    }
}
