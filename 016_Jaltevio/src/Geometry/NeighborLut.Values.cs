namespace Jaltevio.Geometry
{
	using Jaltevio.System;

	/// <summary>
	/// What the table is made of: a predefined table over a predefined graph, named
	/// "Table-Graph" after them, or configurations over a graph.
	/// </summary>
	public partial class NgbLUT
	{
		private PredefinedNgbLUTEnum? m_predefinedLUT;
		private PredefinedNgbGraphEnum? m_predefinedGraph;
		private IStringCollection m_configurations;
		private INgbGraph m_graph;

		public unsafe NgbLUT(PredefinedNgbLUTEnum lut, PredefinedNgbGraphEnum graph)
			: this((Jaltevio.Interop.Template.NativeHandle38*)null)
		{
			m_predefinedLUT = lut;
			m_predefinedGraph = graph;
			ExtendedPropertiesHelper.Name[this] = new LIString(lut + "-" + graph, false);
		}

		public unsafe NgbLUT(IStringCollection configurations, INgbGraph graph)
			: this((Jaltevio.Interop.Template.NativeHandle38*)null)
		{
			m_configurations = configurations;
			m_graph = graph;
		}
	}
}
