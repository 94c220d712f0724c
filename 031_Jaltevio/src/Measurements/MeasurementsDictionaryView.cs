/*
 * Lets a user pick a shape interface from a tree on the left and tick the measurements that apply
 * to it on the right, storing the ticks in an IMeasurementsDictionary. The types tree is built by
 * reflection over the assembly that holds IShapeND, nesting each interface under the deepest
 * placed interface it derives from. The control subscribes to its own PropertyChanged and reacts
 * by property name. Selecting a type rebuilds the measurement list from Globals.Measurements,
 * while changes to the edited dictionary only recompute check states and colours. The m_updating
 * flag marks check changes the control makes itself, so the AfterCheck handler ignores them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Jaltevio.Measurements;
using Jaltevio.System;
using Jaltevio.System.Collections;

using Crownwood.DotNetMagic.Controls;

namespace Jaltevio.Measurements
{
	public class MeasurementsDictionaryView : UserControl, IPropertyChangeEvents
	{
		#region Event declarations
		/// <summary>
		/// The lists are created only when the first handler is added. With no subscribers they
		/// stay null and are passed to the helper as null.
		/// </summary>
		private WeakMulticastDelegate m_propertyChanging = null;
		private WeakMulticastDelegate m_propertyChanged = null;

		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null) m_propertyChanging.Remove(value);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null) m_propertyChanged.Remove(value);
			}
		}
		#endregion

		#region Property members: MeasurementsDictionary
		/// <summary>
		/// The control starts with an empty dictionary. This initial instance never goes through
		/// SetMeasurementsDictionary, so HandleEvents is not called for it; only a dictionary
		/// assigned through the setter has its events hooked.
		/// </summary>
		private IMeasurementsDictionary m_measurementsDictionary = new MeasurementsDictionary();

		public IMeasurementsDictionary MeasurementsDictionary
		{
			get { return m_measurementsDictionary; }
			// Unlike the other setters, this one passes a backend method name rather than a field
			// name, so a replacement also moves the event subscriptions from the old dictionary to
			// the new one.
			set { PropertyChangeEventsHelper.Assign(this, "MeasurementsDictionary", "SetMeasurementsDictionary", value, m_propertyChanging, m_propertyChanged); }
		}
		#endregion

		#region Property members: SelectedType
		private global::System.Type m_selectedType = null;

		public global::System.Type SelectedType
		{
			get { return m_selectedType; }
			set { PropertyChangeEventsHelper.Assign(this, "SelectedType", "m_selectedType", value, m_propertyChanging, m_propertyChanged); }
		}
		#endregion

		#region Property members: ExcludedTypes
		/// <summary>
		/// The default is an empty array, not null, so the exclusion loop in UpdateTypesTree can
		/// run from the constructor.
		/// </summary>
		private global::System.Type[] m_excludedTypes = new global::System.Type[0];

		public global::System.Type[] ExcludedTypes
		{
			get { return m_excludedTypes; }
			set { PropertyChangeEventsHelper.Assign(this, "ExcludedTypes", "m_excludedTypes", value, m_propertyChanging, m_propertyChanged); }
		}
		#endregion

		#region Property members: ShowProperties
		private bool m_showProperties = true;

		/// <summary>
		/// Gets or sets the visibility of the properties panel.
		/// </summary>
		public bool ShowProperties
		{
			get { return m_showProperties; }
			set { PropertyChangeEventsHelper.Assign(this, "ShowProperties", "m_showProperties", value, m_propertyChanging, m_propertyChanged); }
		}
		#endregion

		#region Property members: Enabled
		/// <summary>
		/// Hides Control.Enabled. The getter reads the control's own state, but the setter only
		/// toggles the measurements tree, so the types tree stays usable and a later get does not
		/// reflect the value that was set.
		/// </summary>
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { m_treeControlMeasurements.Enabled = value; }
		}
		#endregion

		private global::System.ComponentModel.IContainer components = null;
		/// <summary>
		/// True while the view writes node.Checked itself, so OnTreeControlMeasurementsAfterCheck
		/// does not treat that write as a user edit.
		/// </summary>
		private bool m_updating = false;

		public MeasurementsDictionaryView()
		{
			InitializeComponent();

			///
			/// Setup the default values of the string members.
			///
			label1.Text = Library.LocalizedString("MeasurementsDictionaryView.Shape types");
			label2.Text = Library.LocalizedString("MeasurementsDictionaryView.Measurements");

			// The tree is built before the control subscribes to its own PropertyChanged, so no
			// handler runs during construction.
			UpdateTypesTree();

			PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
		}

		#region Property backend: MeasurementsDictionary
		/// <summary>
		/// Changes the MeasurementsDictionary property.
		/// </summary>
		/// <param name="measurements">
		/// The new dictionary instance.
		/// </param>
		private void SetMeasurementsDictionary(IMeasurementsDictionary measurements)
		{
			// The old dictionary is unhooked before the field is replaced, and the new one is
			// hooked after. A null argument casts to null for both interfaces, so HandleEvents
			// then does nothing.
			HandleEvents(m_measurementsDictionary, false);
			m_measurementsDictionary = measurements;
			HandleEvents(m_measurementsDictionary, true);
		}

		/// <summary>
		/// Hooks-up or unhooks the given <see cref="IMeasurementsDictionary"/> instance to its event handlers.
		/// </summary>
		/// <param name="measurements">
		/// The given dictionary instance.
		/// </param>
		/// <param name="handle">
		/// Hook-up (true) or unhook (false).
		/// </param>
		private void HandleEvents(IMeasurementsDictionary measurements, bool handle)
		{
			ICollectionEvents pce = measurements as ICollectionEvents;
			IPropertyChangeEvents spce = measurements as IPropertyChangeEvents;
			if (pce != null)
			{
				if (handle)
				{
					pce.ItemAdded += new CollectionEventHandler(OnMeasurementsCollectionEvent);
					pce.ItemRemoved += new CollectionEventHandler(OnMeasurementsCollectionEvent);
					pce.ItemChanged += new CollectionEventHandler(OnMeasurementsCollectionEvent);
					pce.Cleared += new CollectionEventHandler(OnMeasurementsCollectionEvent);
				}
				else
				{
					pce.ItemAdded -= new CollectionEventHandler(OnMeasurementsCollectionEvent);
					pce.ItemRemoved -= new CollectionEventHandler(OnMeasurementsCollectionEvent);
					pce.ItemChanged -= new CollectionEventHandler(OnMeasurementsCollectionEvent);
					pce.Cleared -= new CollectionEventHandler(OnMeasurementsCollectionEvent);
				}
			}
			if (spce != null)
			{
				if (handle)
				{
					spce.PropertyChanged += new PropertyChangedEventHandler(OnMeasurementsPropertyChanged);
				}
				else
				{
					spce.PropertyChanged -= new PropertyChangedEventHandler(OnMeasurementsPropertyChanged);
				}
			}
		}

		/// <summary>
		/// Collection event handler for the MeasurementsDictionary instance.
		/// </summary>
		private void OnMeasurementsCollectionEvent(object sender, ICollectionEventArgs e)
		{
			// Collection changes keep the current node list and only refresh check states and
			// colours. The list itself is rebuilt only when SelectedType changes.
			UpdateMeasurementsTree(false);
		}

		/// <summary>
		/// Property change event handler for the MeasurementsDictionary instance.
		/// </summary>
		private void OnMeasurementsPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			UpdateMeasurementsTree(false);
		}
		#endregion

		#region MeasurementsDictionaryView members
		private void OnPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "MeasurementsDictionary": UpdateMeasurementsTree(false); break;
				case "SelectedType": UpdateMeasurementsTree(true); break;
				case "ExcludedTypes": UpdateTypesTree(); break;
				// Panel2 of the right splitter is the properties panel. Collapsing it hides that
				// panel without touching the measurements tree.
				case "ShowProperties": m_rightSplitContainer.Panel2Collapsed = !m_showProperties; break;
			}
		}

		private void UpdateTypesTree()
		{
			// Type.GetType returns null if the assembly cannot be loaded, and Assembly.GetAssembly
			// then throws.
			global::System.Type iShapeType = global::System.Type.GetType("Jaltevio.Geometry.IShapeND, Jaltevio.Core");
			Assembly assembly = Assembly.GetAssembly(iShapeType);

			Type[] types = assembly.GetTypes();

            //
			// Make list of all interface types found in the Jaltevio.Geometry namespace.
            //
			List<Type> namedInterfaces = new List<Type>();
			foreach (Type t in types)
			{
				if (!t.IsInterface) continue;
				// 17 is the length of "Jaltevio.Geometry". Shorter names are skipped so that
				// Substring cannot throw.
				if (t.FullName.Length < 17) continue;
				if (t.FullName.Substring(0, 17) != "Jaltevio.Geometry") continue;
				namedInterfaces.Add(t);
			}

            //
			// Make list of all derived types from IShapeND interface denoted by iShapeType
            //
			List<Type> list = new List<Type>();
			foreach (Type t in namedInterfaces)
			{
				// An interface does not report itself from GetInterface, so IShapeND is left out
				// of the list here and is added below as the root node.
				if (t.GetInterface("Jaltevio.Geometry.IShapeND") == null) continue;
				list.Add(t);
			}
            //
            // Remove excluded types from the previous [list].
            //
			foreach (Type t in m_excludedTypes)
			{
				// Only the listed types are removed. Interfaces derived from an excluded type
				// still appear and attach to their nearest remaining ancestor.
				if (list.Contains(t)) { list.Remove(t); }
			}

            //
			// Generate a tree in the m_treeControlTypes control.
            //
			m_treeControlTypes.Nodes.Clear();
			Node node = new Node(Library.LocalizedString(iShapeType.FullName));
			node.Key = iShapeType;
			m_treeControlTypes.Nodes.Add(node);
			foreach (Type t in list)
			{
				Node p = new Node(Library.LocalizedString(t.FullName));
				p.Key = t;

				// FindParentNode moves x down to the deepest node whose type t derives from.
				// IsParent is also true when x has no children, because its loop never runs. When
				// it is true, the existing children of x derive from the new type, so they are
				// moved under it. For example, if IA and IB sit under the root and both derive
				// from a new IC, they become children of IC.
				Node x = node;
				FindParentNode(t, ref x);
				if (IsParent(p, x.Nodes))
				{
					foreach (Node n in x.Nodes)
					{
						p.Nodes.Add(n);
					}
					x.Nodes.Clear();
					x.Nodes.Add(p);
				}
				else
				{
					x.Nodes.Add(p);
				}
			}
			// Users cannot expand or collapse nodes (CanUserExpandCollapse is false), so the whole
			// tree is kept expanded.
			m_treeControlTypes.ExpandAll();
		}

		private void UpdateMeasurementsTree(bool reset)
		{
			// Layout is suspended while many nodes change, and ResumeLayout at the end applies it
			// once.
			m_treeControlMeasurements.SuspendLayout();
            //
			// Fill the new measurements into the tree if a reset is requested.
            //
			if (reset)
			{
                // The list is rebuilt from Globals.Measurements. First come the measurements
                // registered for the selected type, then those of every other key type the
                // selected type derives from. A name registered on several types appears once for
                // each.
                m_treeControlMeasurements.Nodes.Clear();
				if (m_selectedType != null)
				{
					IMeasurementsDictionary globalMeasurements = Globals.Measurements;
					if (globalMeasurements.ContainsKey(m_selectedType))
					{
						foreach (IMeasurement measurement in globalMeasurements[m_selectedType])
						{
							Node node = new Node(measurement.Name.LocalizedString);
							node.Tag = measurement;
							m_treeControlMeasurements.Nodes.Add(node);
						}
					}

					foreach (Type type in globalMeasurements.Keys)
					{
						if (type == m_selectedType) continue;
						if (Helper.IsDerivedFrom(m_selectedType, type))
						{
							foreach (IMeasurement measurement in globalMeasurements[type])
							{
								Node node = new Node(measurement.Name.LocalizedString);
								node.Tag = measurement;
								m_treeControlMeasurements.Nodes.Add(node);
							}
						}
					}
				}
			}

            //
            // Update the check states.
            //
			m_updating = true;
			// Check state comes from the edited dictionary. A node is drawn in ControlText if the
			// global registry defines it directly on the selected type or if the edited dictionary
			// holds it directly under that type; otherwise it is greyed.
			foreach (Node node in m_treeControlMeasurements.Nodes)
			{
				IMeasurement measurement = node.Tag as IMeasurement;
				node.Checked = m_measurementsDictionary.Find(m_selectedType, measurement.Name) != null;
				if (IsSpecific(measurement, m_selectedType))
				{
					node.ForeColor = SystemColors.ControlText;
				}
				else
				{
					node.ForeColor = IsSpecificallySelected(measurement, m_selectedType) ? SystemColors.ControlText : SystemColors.GrayText;
				}
			}

			m_updating = false;
			m_treeControlMeasurements.ExpandAll();
			m_treeControlMeasurements.ResumeLayout();
		}

		/// <summary>
		/// True only when the global registry lists a measurement with this name directly under
		/// this exact type.
		/// </summary>
		private bool IsSpecific(IMeasurement measurement, Type type)
		{
			if (!Globals.Measurements.ContainsKey(type)) return false;
			if (Globals.Measurements[type].Find(measurement.Name) == null) return false;
			return true;
		}

		/// <summary>
		/// Same test as IsSpecific, made against the dictionary being edited rather than the global
		/// registry.
		/// </summary>
		private bool IsSpecificallySelected(IMeasurement measurement, Type type)
		{
			if (!m_measurementsDictionary.ContainsKey(type)) return false;
			if (m_measurementsDictionary[type].Find(measurement.Name) == null) return false;
			return true;
		}

		private void FindParentNode(Type type, ref Node parentNode)
		{
			// The loop keeps going over the original siblings after recursing. If several siblings
			// match, the branch reached by the last match decides the result.
			foreach (Node p in parentNode.Nodes)
			{
				Type derivedType = p.Key as Type;
				if (Helper.IsDerivedFrom(type, derivedType))
				{
					parentNode = p;
					FindParentNode(type, ref parentNode);
				}
			}
		}

		private bool IsParent(Node node, NodeCollection nodes)
		{
			Type childType = node.Key as Type;
			foreach (Node p in nodes)
			{
				Type parentType = p.Key as Type;
				// Returns false as soon as one existing child's type fails the IsDerivedFrom test
				// against the new node's type.
				if (!Helper.IsDerivedFrom(parentType, childType))
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		#region Control event handlers
		/// <summary>
		/// Choose the measurements supported by the selected node in the tree.
		/// </summary>
		private void OnTreeControlTypesAfterSelect(TreeControl tc, NodeEventArgs e)
		{
			// Setting SelectedType rebuilds the measurements tree. Any exception from that rebuild
			// is discarded here, so the tree may be left partly filled.
			try
			{
				this.SelectedType = e.Node.Key as Type;
			}
			catch
			{
			}
		}

		private void OnTreeControlMeasurementsAfterCheck(TreeControl tc, NodeEventArgs e)
		{
			// Applies the change of the node that was just checked. Changes made by this view
			// itself are ignored, so setting Checked below does not re-enter it.
			if (m_updating) return;
			OnNodeCheckStateChanged(e.Node, EventArgs.Empty);
		}

		private void OnNodeCheckStateChanged(object sender, EventArgs e)
		{
			Node node = sender as Node;
			node.CheckStateChanged -= new EventHandler(OnNodeCheckStateChanged);
			try
			{
				IMeasurement measurement = node.Tag as IMeasurement;
				// A tick adds the template measurement under the selected type unless a
				// measurement with that name is already found for it.
				if (node.Checked)
				{
					IMeasurement m = m_measurementsDictionary.Find(m_selectedType, measurement.Name);
					if (m == null)
					{
						m_measurementsDictionary.Add(m_selectedType, measurement);
					}
				}
				else
				{
					// An untick removes only an entry stored directly under the selected type. If
					// that type's own list has no entry with this name, the node is ticked again
					// under m_updating, so the tree stays in step with the dictionary.
					if (m_measurementsDictionary.ContainsKey(m_selectedType))
					{
						measurement = m_measurementsDictionary[m_selectedType].Find(measurement.Name);
						if (measurement != null)
						{
							m_measurementsDictionary[m_selectedType].Remove(measurement);
							return;
						}
					}
					m_updating = true;
					node.Checked = true;
					m_updating = false;
				}
			}
			catch
			{
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// The left splitter holds the types tree. The right splitter holds the measurements tree
		/// in Panel1, and Panel2 is the panel that ShowProperties collapses.
		/// </summary>
		private global::System.Windows.Forms.SplitContainer m_splitContainer;
		private global::System.Windows.Forms.SplitContainer m_rightSplitContainer;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.Label label2;
		private global::Crownwood.DotNetMagic.Controls.TreeControl m_treeControlTypes;
		private global::Crownwood.DotNetMagic.Controls.TreeControl m_treeControlMeasurements;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_splitContainer = new global::System.Windows.Forms.SplitContainer();
			this.m_treeControlTypes = new Crownwood.DotNetMagic.Controls.TreeControl();
			this.label1 = new global::System.Windows.Forms.Label();
			this.m_rightSplitContainer = new global::System.Windows.Forms.SplitContainer();
			this.m_treeControlMeasurements = new Crownwood.DotNetMagic.Controls.TreeControl();
			this.label2 = new global::System.Windows.Forms.Label();
			this.m_splitContainer.Panel1.SuspendLayout();
			this.m_splitContainer.Panel2.SuspendLayout();
			this.m_splitContainer.SuspendLayout();
			this.m_rightSplitContainer.Panel1.SuspendLayout();
			this.m_rightSplitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_splitContainer
			// 
			this.m_splitContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_splitContainer.Location = new global::System.Drawing.Point(0, 0);
			this.m_splitContainer.Name = "m_splitContainer";
			// 
			// m_splitContainer.Panel1
			// 
			this.m_splitContainer.Panel1.Controls.Add(this.m_treeControlTypes);
			this.m_splitContainer.Panel1.Controls.Add(this.label1);
			// 
			// m_splitContainer.Panel2
			// 
			this.m_splitContainer.Panel2.Controls.Add(this.m_rightSplitContainer);
			this.m_splitContainer.Size = new global::System.Drawing.Size(308, 283);
			this.m_splitContainer.SplitterDistance = 145;
			this.m_splitContainer.TabIndex = 0;
			// 
			// m_treeControlTypes
			// 
			this.m_treeControlTypes.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_treeControlTypes.AutoEdit = false;
			this.m_treeControlTypes.BoxVisibility = global::Crownwood.DotNetMagic.Controls.LineBoxVisibility.Nowhere;
			this.m_treeControlTypes.CanUserExpandCollapse = false;
			this.m_treeControlTypes.ColumnWidth = ((short)(15));
			this.m_treeControlTypes.FocusNode = null;
			this.m_treeControlTypes.HotBackColor = global::System.Drawing.Color.Empty;
			this.m_treeControlTypes.HotForeColor = global::System.Drawing.Color.Empty;
			this.m_treeControlTypes.LabelEdit = false;
			this.m_treeControlTypes.Location = new global::System.Drawing.Point(2, 23);
			this.m_treeControlTypes.Name = "m_treeControlTypes";
			this.m_treeControlTypes.SelectedNode = null;
			this.m_treeControlTypes.SelectedNoFocusBackColor = global::System.Drawing.SystemColors.Control;
			this.m_treeControlTypes.Size = new global::System.Drawing.Size(142, 259);
			this.m_treeControlTypes.TabIndex = 1;
			this.m_treeControlTypes.Text = "treeControl1";
			this.m_treeControlTypes.AfterSelect += new global::Crownwood.DotNetMagic.Controls.NodeEventHandler(this.OnTreeControlTypesAfterSelect);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new global::System.Drawing.Point(3, 3);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(35, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// m_rightSplitContainer
			// 
			this.m_rightSplitContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_rightSplitContainer.Location = new global::System.Drawing.Point(0, 0);
			this.m_rightSplitContainer.Name = "m_rightSplitContainer";
			this.m_rightSplitContainer.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
			// 
			// m_rightSplitContainer.Panel1
			// 
			this.m_rightSplitContainer.Panel1.Controls.Add(this.m_treeControlMeasurements);
			this.m_rightSplitContainer.Panel1.Controls.Add(this.label2);
			this.m_rightSplitContainer.Size = new global::System.Drawing.Size(159, 283);
			this.m_rightSplitContainer.SplitterDistance = 219;
			this.m_rightSplitContainer.TabIndex = 0;
			// 
			// m_treeControlMeasurements
			// 
			this.m_treeControlMeasurements.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_treeControlMeasurements.AutoEdit = false;
			this.m_treeControlMeasurements.CheckStates = global::Crownwood.DotNetMagic.Controls.CheckStates.TwoStateCheck;
			this.m_treeControlMeasurements.FocusNode = null;
			this.m_treeControlMeasurements.HotBackColor = global::System.Drawing.Color.Empty;
			this.m_treeControlMeasurements.HotForeColor = global::System.Drawing.Color.Empty;
			this.m_treeControlMeasurements.LabelEdit = false;
			this.m_treeControlMeasurements.Location = new global::System.Drawing.Point(1, 23);
			this.m_treeControlMeasurements.Name = "m_treeControlMeasurements";
			this.m_treeControlMeasurements.SelectedNode = null;
			this.m_treeControlMeasurements.SelectedNoFocusBackColor = global::System.Drawing.SystemColors.Control;
			this.m_treeControlMeasurements.Size = new global::System.Drawing.Size(156, 195);
			this.m_treeControlMeasurements.TabIndex = 1;
			this.m_treeControlMeasurements.Text = "treeControl2";
			this.m_treeControlMeasurements.AfterCheck += new global::Crownwood.DotNetMagic.Controls.NodeEventHandler(this.OnTreeControlMeasurementsAfterCheck);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new global::System.Drawing.Point(3, 3);
			this.label2.Name = "label2";
			this.label2.Size = new global::System.Drawing.Size(35, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "label2";
			// 
			// MeasurementsDictionaryView
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_splitContainer);
			this.Name = "MeasurementsDictionaryView";
			this.Size = new global::System.Drawing.Size(308, 283);
			this.m_splitContainer.Panel1.ResumeLayout(false);
			this.m_splitContainer.Panel1.PerformLayout();
			this.m_splitContainer.Panel2.ResumeLayout(false);
			this.m_splitContainer.ResumeLayout(false);
			this.m_rightSplitContainer.Panel1.ResumeLayout(false);
			this.m_rightSplitContainer.Panel1.PerformLayout();
			this.m_rightSplitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
