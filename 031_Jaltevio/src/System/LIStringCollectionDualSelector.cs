/*
 * Shows two LIStringCollectionSelector controls stacked under their own labels. Both selectors
 * share one source collection, while each keeps its own selection. This control stores only the
 * collection and forwards the selections to the selectors.
 */
namespace Jaltevio.System
{
	#region Namespace integration

	#region Using

	#region Namespaces

	using global::System.ComponentModel;
	using global::System.Collections.Generic;
	using global::System.Text;
	using global::System.Windows.Forms;

	#endregion

	#endregion

	#endregion

	#region Declaration

    public partial class LIStringCollectionDualSelector : global::System.Windows.Forms.UserControl
	{
		#endregion

		#region Static construction

		/// <summary>
		/// Runs the library's Initialize once, before the type is first used.
		/// </summary>
		static LIStringCollectionDualSelector()
		{
			Jaltevio.UI.One.Library.Initialize();
		}

		#endregion

		#region Data

		/// <summary>
		/// Set to a new empty collection by the constructor, so it is non-null unless null is
		/// assigned later.
		/// </summary>
		ILIStringCollection m_collection;

		#endregion

		#region Data properties

		[Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ILIStringCollection Collection
		{
			get { return m_collection; }
			set
			{
			
				// Both selectors get the same reference; no change notification is raised here.
				m_collection = value;
				m_topSelector.Collection = m_collection;
				m_bottomSelector.Collection = m_collection;
			}
		}

        [Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILIStringCollection TopSelection
		{
			// Kept by the selector itself; nothing is stored in this control.
			get { return m_topSelector.Selection; }
			set { m_topSelector.Selection = value; }
		}

		[Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ILIStringCollection BottomSelection
		{
			get { return m_bottomSelector.Selection; }
			set { m_bottomSelector.Selection = value; }
		}

		#endregion

		#region Appearance - Attributes and properties

		[Category("Appearance")]
        public LIStringCollectionSelector TopSelector
		{
			get { return m_topSelector; }
		}
		[Category("Appearance")]
		public LIStringCollectionSelector BottomSelector
		{
			get { return m_bottomSelector; }
		}
		[Category("Appearance")]
		public Label TopLabel
		{
			get { return m_topLabel; }
			// Only replaces the field; the label shown in the split panel is not swapped.
			set { m_topLabel = value; }
		}
		[Category("Appearance")]
		public Label BottomLabel
		{
			get { return m_bottomLabel; }
			set { m_bottomLabel = value; }
		}

		#endregion

		#region Construction and Destruction
        public LIStringCollectionDualSelector()
		{
			InitializeComponent();
			// Assigned through the property so that both selectors receive it as well.
			Collection = new LIStringCollection(); // Ok, no event handling here
		}
		#endregion

	}

}
