using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.DeepLearning
{
    /// <summary>
    /// The members of Net that the engine's side of the class held: the net's description read
    /// from its file, its execution options and its extended properties. The names, types and
    /// sizes of its inputs and outputs come from the engine's reading of the description, and
    /// running the net is the engine's work: neither is here.
    /// </summary>
    public partial class Net
    {
        private string m_description;
        private ITensorFlowExecutionOptions m_executionOptions;
        private IExtendedPropertyDictionary m_extendedProperties;

        /// <summary>
        /// The net described in the file, run with the options given.
        /// </summary>
        public Net(string fileName, ITensorFlowExecutionOptions executionOptions)
        {
            // The handle is made now, so disposing releases an empty proxy.
            global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
            m_executionOptions = executionOptions;
            Read(File.ReadAllText(fileName));
        }

        /// <summary>
        /// Takes the net's description (the XML text of its file).
        /// </summary>
        public virtual void Read(string description)
        {
            m_description = description;
        }

        public virtual ITensorFlowExecutionOptions ExecutionOptions
        {
            get { return m_executionOptions; }
        }

        public virtual string ProtoBufPath { get; set; }

        public virtual string SavedModelPath { get; set; }

        public virtual string[] InputNames
        {
            get { return new string[0]; }
        }

        public virtual string[] InputTypes
        {
            get { return new string[0]; }
        }

        public virtual int[][] InputSizes
        {
            get { return new int[0][]; }
        }

        public virtual string[] OutputNames
        {
            get { return new string[0]; }
        }

        public virtual OutputLayerCategoryEnum[] OutputCategories
        {
            get { return new OutputLayerCategoryEnum[0]; }
        }

        /// <summary>
        /// Runs the net on the image and fills the output.
        /// </summary>
        public virtual void Process(IImage image, INetOutput output)
        {
            INetOutput[] outputs = { output };
            Process(image, ref outputs);
        }

        /// <summary>
        /// Runs the net on the image and fills the outputs, each read from the net's node of its name.
        /// </summary>
        public virtual void Process(IImage image, ref INetOutput[] outputs)
        {
            throw new Jaltevio.System.Exception(Library.LocalizedString("The engine running deep learning networks is not available"));
        }

        public virtual IExtendedPropertyDictionary ExtendedProperties
        {
            get
            {
                if (m_extendedProperties == null)
                {
                    m_extendedProperties = new ExtendedPropertyDictionary();
                }
                return m_extendedProperties;
            }
        }

        public virtual bool ExtendedPropertyExists(LIString name)
        {
            return m_extendedProperties != null && m_extendedProperties.ContainsKey(name);
        }
    }

    /// <summary>
    /// How a TensorFlow net is run: on the processor only, or on the graphics card where there is one.
    /// </summary>
    public partial class TensorFlowExecutionOptions
    {
        private bool m_cpuOnly;

        public TensorFlowExecutionOptions()
        {
            global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
        }

        public virtual bool CpuOnly
        {
            get { return m_cpuOnly; }
            set { m_cpuOnly = value; }
        }
    }

    /// <summary>
    /// The classes a classification net found, with their scores, as the net's run gave them.
    /// </summary>
    public partial class ClassesOutput
    {
        private string m_name;
        private string[] m_classNames = new string[0];
        private double[] m_scores = new double[0];

        /// <summary>
        /// The output read from the net's first output node.
        /// </summary>
        public ClassesOutput()
            : this((string)null)
        {
        }

        /// <summary>
        /// The output read from the net's node of that name.
        /// </summary>
        public ClassesOutput(string name)
        {
            global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
            m_name = name;
        }

        public virtual string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The classes scoring at least minimumScore, by name, the best first when sortByScore.
        /// </summary>
        public virtual void GetClasses(ref Pair<string, double>[] classes, double minimumScore, bool sortByScore = true)
        {
            List<Pair<string, double>> found = new List<Pair<string, double>>();
            foreach (int index in Found(minimumScore, sortByScore))
                found.Add(new Pair<string, double>(m_classNames[index], m_scores[index]));
            classes = found.ToArray();
        }

        /// <summary>
        /// The classes scoring at least minimumScore, by index, the best first when sortByScore.
        /// </summary>
        public virtual void GetClasses(ref Pair<int, double>[] classes, double minimumScore, bool sortByScore = true)
        {
            List<Pair<int, double>> found = new List<Pair<int, double>>();
            foreach (int index in Found(minimumScore, sortByScore))
                found.Add(new Pair<int, double>(index, m_scores[index]));
            classes = found.ToArray();
        }

        private List<int> Found(double minimumScore, bool sortByScore)
        {
            List<int> found = new List<int>();
            for (int index = 0; index < m_scores.Length; index++)
            {
                if (m_scores[index] >= minimumScore)
                    found.Add(index);
            }
            if (sortByScore)
                found.Sort((a, b) => m_scores[b].CompareTo(m_scores[a]));
            return found;
        }
    }

    /// <summary>
    /// The boxes a detection net found, each with its class and score, as the net's run gave them.
    /// </summary>
    public partial class BoxesOutput
    {
        private string m_name;
        private List<Tuple<RectangleF, int, string, double>> m_boxes = new List<Tuple<RectangleF, int, string, double>>();

        /// <summary>
        /// The output read from the net's first output node.
        /// </summary>
        public BoxesOutput()
            : this((string)null)
        {
        }

        /// <summary>
        /// The output read from the net's node of that name.
        /// </summary>
        public BoxesOutput(string name)
        {
            global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
            m_name = name;
        }

        public virtual string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The boxes scoring at least minimumScore, with their class name, the best first when sortByScore.
        /// </summary>
        public virtual void GetBoxes(ref Tuple<RectangleF, string, double>[] boxes, double minimumScore, bool sortByScore = true)
        {
            List<Tuple<RectangleF, string, double>> found = new List<Tuple<RectangleF, string, double>>();
            foreach (Tuple<RectangleF, int, string, double> box in Found(minimumScore, sortByScore))
                found.Add(Tuple.Create(box.Item1, box.Item3, box.Item4));
            boxes = found.ToArray();
        }

        /// <summary>
        /// The boxes scoring at least minimumScore, with their class index, the best first when sortByScore.
        /// </summary>
        public virtual void GetBoxes(ref Tuple<RectangleF, int, double>[] boxes, double minimumScore, bool sortByScore = true)
        {
            List<Tuple<RectangleF, int, double>> found = new List<Tuple<RectangleF, int, double>>();
            foreach (Tuple<RectangleF, int, string, double> box in Found(minimumScore, sortByScore))
                found.Add(Tuple.Create(box.Item1, box.Item2, box.Item4));
            boxes = found.ToArray();
        }

        private List<Tuple<RectangleF, int, string, double>> Found(double minimumScore, bool sortByScore)
        {
            List<Tuple<RectangleF, int, string, double>> found = m_boxes.FindAll(box => box.Item4 >= minimumScore);
            if (sortByScore)
                found.Sort((a, b) => b.Item4.CompareTo(a.Item4));
            return found;
        }
    }

    /// <summary>
    /// An output of the net read as an image.
    /// </summary>
    public partial class ImageOutput
    {
        private string m_name;
        private IImage m_image;

        /// <summary>
        /// The output read from the net's node of that name.
        /// </summary>
        public ImageOutput(string name)
        {
            global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
            m_name = name;
        }

        public virtual string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// image takes the format, size and values of the image the net's run gave.
        /// </summary>
        public virtual void GetImage(IImage image)
        {
            if (m_image != null)
                Jaltevio.Images.Utility.Functions.Copy(m_image, image);
        }
    }

    public partial class ScalarOutput
    {
        private string m_name;

        public virtual string Name
        {
            get { return m_name; }
        }
    }

    public partial class VectorOutput
    {
        private string m_name;

        public virtual string Name
        {
            get { return m_name; }
        }
    }
}
