/*
 * Holds one decision tree as a flat array of nodes, built either from a tab-separated text export
 * or from a binary stream, and walks that array to predict a value for a feature vector. LoadFromR
 * checks a fixed header line and then reads one Node per line until a blank line or the end of
 * input. Read and Write store a node count followed by each node's six fields in a fixed order.
 * Node identifiers and split variables are both 1-based, and Predict always starts the walk at
 * node 1.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using Jaltevio.System.Serialization.Binary;

namespace Jaltevio.Classification.RandomForest
{
	/// <summary>
	/// A DecisionTree built from an R file
	/// </summary>
	internal class DecisionTree : ISerializable
	{
        /// <summary>
        /// Represents a node in the DecisionTree
        /// </summary>
		internal class Node : ISerializable
		{
			private ushort		m_leftDaughter;
			private ushort		m_rightDaughter;
			/// <summary>
			/// Zero marks a terminal node; any other value is a 1-based index into the feature
			/// vector.
			/// </summary>
			private ushort		m_splitVar;
			private double		m_splitPoint;
			private short		m_status;
			private double		m_prediction;

            /// <summary>
            /// Get the identifier of the left daughter node
            /// </summary>
            public ushort LeftDaughter
            {
                get { return m_leftDaughter; }
            }

            /// <summary>
            /// Get the identifier of the right daughter node
            /// </summary>
            public ushort RightDaughter
            {
                get { return m_rightDaughter; }
            }

            /// <summary>
            /// Get the decision variable (the variable to use when making a decision at this node)
            /// </summary>
            public ushort SplitVar
            {
                get { return m_splitVar; }
            }

            /// <summary>
            /// Get the decision value (the value to test against the decision variable)
            /// </summary>
            public double SplitPoint
            {
                get { return m_splitPoint; }
            }

            /// <summary>
            /// Get the node status
            /// </summary>
            public short Status
            {
                get { return m_status; }
            }

            /// <summary>
            /// Get the node prediction (a value for classification)
            /// </summary>
            public double Prediction
            {
                get { return m_prediction; }
            }

			/// <summary>
			/// Parses one node line and returns null on a blank line or end of input, which is how
			/// LoadFromR knows the tree is finished. The first of the seven columns is not stored,
			/// so a node's identity comes only from its position in the file.
			/// </summary>
			static public Node ReadLine(TextReader reader, bool classificationType)
			{
				Node	node = new Node();
				string	line = (reader.ReadLine() ?? string.Empty).Trim();
				if(string.IsNullOrEmpty(line))
					return null;
				string[]	parts = line.Split('\t');
				if(parts.Length != 7)
					throw new Exception(string.Format("Unexpected number of items in line '{0}'", line));
				try
				{
					node.m_leftDaughter = ushort.Parse(parts[1], CultureInfo.InvariantCulture);
					node.m_rightDaughter = ushort.Parse(parts[2], CultureInfo.InvariantCulture);
					node.m_splitVar = ushort.Parse(parts[3], CultureInfo.InvariantCulture);
					node.m_splitPoint = double.Parse(parts[4], CultureInfo.InvariantCulture);
					node.m_status = short.Parse(parts[5], CultureInfo.InvariantCulture);
					node.m_prediction = double.Parse(parts[6], CultureInfo.InvariantCulture);
					// For classification trees the class value is shifted down by one, so a value
					// of 1 in the file becomes class 0.
					if(classificationType)
						--node.m_prediction;
				}
				catch
				{
					// Any parse failure, including a value out of range for ushort or short such
					// as 70000, is reported with the whole offending line.
					throw new Exception(string.Format("Invalid line format: '{0}'", line));
				}
				return node;
			}

			#region ISerializable implementation

			/// <summary>
			/// The field order must match Write exactly, because the stream carries no names or
			/// markers.
			/// </summary>
			public void Read(IReader reader)
			{
				SerializationHelper.ReadValueType(reader, out m_leftDaughter);
				SerializationHelper.ReadValueType(reader, out m_rightDaughter);
				SerializationHelper.ReadValueType(reader, out m_splitVar);
				SerializationHelper.ReadValueType(reader, out m_splitPoint);
				SerializationHelper.ReadValueType(reader, out m_status);
				SerializationHelper.ReadValueType(reader, out m_prediction);
			}

			public void Write(IWriter writer)
			{
				SerializationHelper.WriteValueType(writer, m_leftDaughter);
				SerializationHelper.WriteValueType(writer, m_rightDaughter);
				SerializationHelper.WriteValueType(writer, m_splitVar);
				SerializationHelper.WriteValueType(writer, m_splitPoint);
				SerializationHelper.WriteValueType(writer, m_status);
				SerializationHelper.WriteValueType(writer, m_prediction);
			}

			#endregion
		};

		private Node[]	m_nodes;

		public DecisionTree()
		{
		}

		/// <summary>
		/// Expects the reader to be at this tree's header line. On return it is just past the blank
		/// line that ends the tree, so the caller can read the next tree straight away.
		/// </summary>
		internal void LoadFromR(TextReader reader, bool classificationType)
		{
			if(reader.ReadLine().Trim() != "left daughter\tright daughter\tsplit var\tsplit point\tstatus\tprediction")
				throw new Exception(string.Format("Invalid format: could not find line '{0}'", "left daughter\tright daughter\tsplit var\tsplit point\tstatus\tprediction"));
			List<Node>	nodes = new List<Node>();
			Node		node;
			// Counts the node being parsed, starting at 1, so error messages name nodes by the
			// same 1-based identifier the daughter links use.
			int			id = 1;
			try
			{
				while((node = Node.ReadLine(reader, classificationType)) != null)
				{
					nodes.Add(node);
					++id;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(string.Format("Invalid line format on node {0}: {1}", id, ex.Message));
			}
			m_nodes = new Node[nodes.Count];
			nodes.CopyTo(m_nodes);
		}

		public double Predict(double[] x)
		{
			return RunNode(1, x);
		}

		/// <summary>
		/// Walks from nodeId down to a terminal node. A valid path visits each node at most once,
		/// so taking more steps than there are nodes means the links form a cycle, and the walk
		/// stops with an error. An empty tree fails the same way without taking a step.
		/// </summary>
		private double RunNode(int nodeId, double[] x)
		{
			for(int steps = 0; steps < m_nodes.Length; ++steps)
			{
				if(nodeId < 1 || nodeId > m_nodes.Length)
					throw new Exception(string.Format("Invalid node identifier: {0}", nodeId));
				Node	node = m_nodes[nodeId - 1];
				if(node.SplitVar == 0)
					return node.Prediction;
				if(node.SplitVar > x.Length)
					throw new Exception(string.Format("Invalid split variable {0} on node {1}", node.SplitVar, nodeId));
				// Values equal to the split point go left. For example, with x = {2.5, 7.0},
				// SplitVar 2 and SplitPoint 5.0, x[1] is 7.0, which is above 5.0, so the walk
				// moves to the right daughter.
				nodeId = (x[node.SplitVar -  1] <= node.SplitPoint) ? node.LeftDaughter : node.RightDaughter;
			}
			throw new Exception("Invalid tree structure: node references do not lead to a terminal node");
		}

		#region ISerializable implementation

		public void Read(IReader reader)
		{
			int		count = 0;
			SerializationHelper.ReadValueType(reader, out count);
			// A negative count is rejected before any node is read.
			if(count < 0)
				throw new Exception(string.Format("Invalid node count: {0}", count));
			List<Node>	nodes = new List<Node>();
			for(int i = 0; i < count; ++i)
			{
				Node	node = new Node();
				node.Read(reader);
				nodes.Add(node);
			}
			m_nodes = nodes.ToArray();
		}

		public void Write(IWriter writer)
		{
			SerializationHelper.WriteValueType(writer, m_nodes.Length);
			for(int i = 0; i < m_nodes.Length; ++i)
				m_nodes[i].Write(writer);
		}

		#endregion
	}
}
