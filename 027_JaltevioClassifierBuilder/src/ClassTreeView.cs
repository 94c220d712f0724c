/*
 * Shows the current project's classes twice in a tree: once under a training root and once under a
 * classified root. Each root holds a not-classified node followed by one node per class, and each
 * class node's Tag holds its Class. Node text is built by ClassTitle from the class name and a
 * count. UpdateTreeView rebuilds the tree whenever the application's Project changes, while the
 * project's ClassPropertyChanged event only patches node text. Files dropped on a root are passed
 * to the main form for training or classification, and the context menu's enabled state is copied
 * to the main form's menu items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Core;

namespace Jaltevio.ClassifierBuilder
{
	internal class ClassTreeView : TreeView
	{
		private global::System.Windows.Forms.ContextMenuStrip m_contextMenuStrip;
		private global::System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemAddClass;
		private global::System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemRenameClass;
		private global::System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemRemoveClass;
		/// <summary>
		/// The root and not-classified nodes are created once and reused by every rebuild; the
		/// number 1 node sits under training and the number 2 node under classified.
		/// </summary>
		internal TreeNode m_treeNodeTraining = new TreeNode(Library.LocalizedString("CB.Training Database"));
		internal TreeNode m_treeNodeClassified = new TreeNode(Library.LocalizedString("CB.Classified Objects"));
		internal TreeNode m_treeNodeNotClassified1 = new TreeNode(Application.NotClassified);
		private TreeNode m_treeNodeNotClassified2 = new TreeNode(Application.NotClassified);
		private global::System.Windows.Forms.Timer m_timer = new global::System.Windows.Forms.Timer();
		/// <summary>
		/// Set only by OnTimerTick, so that the next OnBeforeLabelEdit lets the edit through
		/// instead of cancelling it.
		/// </summary>
		private bool m_timerEdit = false;

		internal ClassTreeView()
			: base()
		{
			AllowDrop = true;

			HideSelection = false;
			ShowRootLines = false;
			UpdateTreeView();

			m_timer.Interval = 500;
			m_contextMenuStrip = new global::System.Windows.Forms.ContextMenuStrip();
			m_toolStripMenuItemAddClass = new global::System.Windows.Forms.ToolStripMenuItem(global::Jaltevio.ClassifierBuilder.Properties.Resources.AddClass);
			m_toolStripMenuItemRenameClass = new global::System.Windows.Forms.ToolStripMenuItem(global::Jaltevio.ClassifierBuilder.Properties.Resources.Rename);
			m_toolStripMenuItemRemoveClass = new global::System.Windows.Forms.ToolStripMenuItem(global::Jaltevio.ClassifierBuilder.Properties.Resources.RemoveClass);
			m_contextMenuStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[]
			{
				m_toolStripMenuItemAddClass,
				m_toolStripMenuItemRenameClass,
				m_toolStripMenuItemRemoveClass
			});
			m_toolStripMenuItemAddClass.Text = Library.LocalizedString("ClassTreeView.Add Class");
			m_toolStripMenuItemRenameClass.Text = Library.LocalizedString("ClassTreeView.Rename Class");
			m_toolStripMenuItemRemoveClass.Text = Library.LocalizedString("ClassTreeView.Remove Class");
			ContextMenuStrip = m_contextMenuStrip;

			m_toolStripMenuItemAddClass.Click += new EventHandler(OnToolStripMenuItemAddClassClick);
			m_toolStripMenuItemRenameClass.Click += new EventHandler(OnToolStripMenuItemRenameClassClick);
			m_toolStripMenuItemRemoveClass.Click += new EventHandler(OnToolStripMenuItemRemoveClassClick);
			m_timer.Tick += new EventHandler(OnTimerTick);

			Application.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnApplicationPropertyChanged);

			Helper.SetHelp(this, "Help.ds.Documents/aclassifierbuilderproject.htm");

			ImageList = new ImageList();
			ImageList.Images.Add(global::Jaltevio.ClassifierBuilder.Properties.Resources.classColor);
			ImageList.Images.Add(global::Jaltevio.ClassifierBuilder.Properties.Resources.Database_16);
			ImageList.Images.Add(global::Jaltevio.ClassifierBuilder.Properties.Resources.RunClassifier);
			ImageList.Images.Add(global::Jaltevio.ClassifierBuilder.Properties.Resources.QuestionMarkBlue);

			ImageIndex = -1;

			// add class icon to the root node
			m_treeNodeTraining.ImageIndex = m_treeNodeTraining.SelectedImageIndex = 1;
			// Image indices follow the order the images were added above: 1 for the training root,
			// 2 for the classified root and 3 for both not-classified nodes.
			m_treeNodeClassified.ImageIndex = m_treeNodeClassified.SelectedImageIndex = 2;
			m_treeNodeNotClassified1.ImageIndex = m_treeNodeNotClassified1.SelectedImageIndex = 3;
			m_treeNodeNotClassified2.ImageIndex = m_treeNodeNotClassified2.SelectedImageIndex = 3;
		}

		/// <summary>
		/// An edit not started by the timer is cancelled and the timer is started. After 500 ms
		/// OnTimerTick replaces the counted title with the bare name and calls BeginEdit, which
		/// comes back here with the flag set. That call goes through and clears the flag, so the
		/// editor shows "Cats" instead of "Cats (4)".
		/// </summary>
		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnBeforeLabelEdit(e);

			if (!m_timerEdit)
			{
				e.CancelEdit = true;
				m_timer.Start();
			}
			else
			{
				m_timerEdit = false;
			}
		}

		/// <summary>
		/// The tree's own edit is always cancelled, and the node text is rebuilt from the class
		/// instead. With a trimmed label of "  Cats ", Name becomes "Cats" and the text becomes
		/// "Cats (n)".
		/// </summary>
		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);

			e.CancelEdit = true;
			if (e.Label != null && e.Label.Trim().Length > 0)
			{
				// Reads the class from SelectedNode rather than e.Node, so the edited node must be
				// the selected one.
				Class cl = SelectedNode.Tag as Class;
				cl.Name = e.Label.Trim();
				e.Node.Text = ClassTitle(cl.Name, true);
			}
			else
			{
				// don't allow empty names
				Class cl = SelectedNode.Tag as Class;
				e.Node.Text = ClassTitle(cl.Name, true);
			}
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			m_timer.Stop();
			m_timerEdit = true;
			// The cast assumes the selected node carries a Class, which only class nodes under the
			// roots do.
			SelectedNode.Text = (SelectedNode.Tag as Class).Name;
			SelectedNode.BeginEdit();
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			base.OnBeforeSelect(e);
		}

		/// <summary>
		/// Selecting a root moves the selection to its first child, which UpdateTreeView always
		/// makes the not-classified node. That selection runs this method again, and because the
		/// child has a parent, the redirect does not repeat.
		/// </summary>
		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			// folders are not selectable
			if (e.Node.Parent == null)
				SelectedNode = e.Node.Nodes[0];
			UpdateMenuItems();
		}

		protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
		{
			// call base method first since it sets SelectedNode
			base.OnNodeMouseClick(e);
			// Label editing is switched on only for class nodes under the training root; clicks
			// anywhere else switch it off.
			if (e.Node == SelectedNode && e.Node.Parent == m_treeNodeTraining &&
				e.Node != m_treeNodeNotClassified1)
			{
				// enable editing on label
				LabelEdit = true;
			}
			else
			{
				LabelEdit = false;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.KeyCode == Keys.F2)
			{
				if (SelectedNode.Parent == m_treeNodeTraining &&
					SelectedNode != m_treeNodeNotClassified1)
				{
					LabelEdit = true;
					Helper.StartLabelEdit(this, SelectedNode);
				}
			}
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);

			// e.X and e.Y are screen coordinates, hence the PointToClient conversion.
			TreeNode node = GetNodeAt(this.PointToClient(new Point(e.X, e.Y)));
			string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];

			e.Effect = DragDropEffects.None;
			// Copy is offered only for a non-empty file list held over one of the two root nodes;
			// class nodes and empty space refuse the drop.
			if (files != null && files.Length > 0)
			{
				if (node == m_treeNodeTraining || node == m_treeNodeClassified)
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			TreeNode node = GetNodeAt(this.PointToClient(new Point(e.X, e.Y)));
			if (node == m_treeNodeTraining)
			{
				Application.MainForm.AddTrainingFiles(e.Data.GetData(DataFormats.FileDrop) as string[]);
			}
			else if (node == m_treeNodeClassified)
			{
				// Classifying dropped files needs a built classifier; without one the user only
				// gets a warning.
				if (Application.Project.Classifier == null)
				{
					MessageBox.Show(Library.LocalizedString("CB.NoClassifier"), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					Application.MainForm.Classify(
						e.Data.GetData(DataFormats.FileDrop) as string[],
						Application.Settings.Measurements.RemoveOSAttributes);
				}
			}
		}

		#region Application

		private void OnApplicationPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Project")
			{
				// Moves the ClassPropertyChanged subscription from the old project to the new one,
				// so that only the current project's classes update the nodes.
				Project previous = e.PreviousValue as Project;
				if (previous != null)
				{
					previous.ClassPropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnClassPropertyChanged);
				}
				if (Application.Project != null)
				{
					Application.Project.ClassPropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnClassPropertyChanged);
				}
				UpdateTreeView();
				UpdateMenuItems();
			}
		}

		private void OnClassPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			if (Application.Project == null)
				return;

			// Only name and count changes affect node text. The class nodes under both roots are
			// retitled, and the two not-classified titles are refreshed even when the sender is
			// not in the project's Classes.
			if (e.PropertyName == "Name" || e.PropertyName == "Count")
			{
				Class cl = sender as Class;
				if (Application.Project.Classes.Contains(cl))
				{
					TreeNode tn;
					if ((tn = FindNode(m_treeNodeTraining, cl)) != null)
						tn.Text = ClassTitle(cl.Name, true);
					if ((tn = FindNode(m_treeNodeClassified, cl)) != null)
						tn.Text = ClassTitle(cl.Name, false);
				}
				m_treeNodeNotClassified1.Text = ClassTitle(Application.NotClassified, true);
				m_treeNodeNotClassified2.Text = ClassTitle(Application.NotClassified, false);
			}
		}

		#endregion

		#region Context Menu Strip

		internal void OnToolStripMenuItemAddClassClick(object sender, EventArgs e)
		{
			if (Application.Project == null)
				return;

			// The class goes into the project first, then gets a node under each root. The
			// training node is selected and a rename starts at once.
			Class cl = new Class("New Class");
			Application.Project.Classes.Add(cl);
			TreeNode node = new TreeNode(ClassTitle(cl.Name, true));
			TreeNode node2 = new TreeNode(ClassTitle(cl.Name, false));
			node.Tag = cl;
			node2.Tag = cl;
			m_treeNodeTraining.Nodes.Add(node);
			m_treeNodeClassified.Nodes.Add(node2);
			SelectedNode = node;
			OnToolStripMenuItemRenameClassClick(null, null);
		}

		internal void OnToolStripMenuItemRenameClassClick(object sender, EventArgs e)
		{
			LabelEdit = true;
			Helper.StartLabelEdit(this, SelectedNode);
		}

		internal void OnToolStripMenuItemRemoveClassClick(object sender, EventArgs e)
		{
			if (Application.Project == null)
				return;

			// Only Yes removes the class; No and Cancel both leave the class and its nodes as they
			// are.
			if (MessageBox.Show(
				String.Format(
					Library.LocalizedString("Do you really want to remove class '{0}'?"),
					(SelectedNode.Tag as Class).Name),
				Application.Name,
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Class cl = SelectedNode.Tag as Class;
				Application.Project.Classes.Remove(SelectedNode.Tag as Class);
				// Nodes are found by the Class in their Tag, so both copies go even if their text
				// differs.
				m_treeNodeTraining.Nodes.Remove(FindNode(m_treeNodeTraining, cl));
				m_treeNodeClassified.Nodes.Remove(FindNode(m_treeNodeClassified, cl));
			}
		}

		#endregion

		#region Other

		internal void UpdateNotClassifiedCounts()
		{
			m_treeNodeNotClassified1.Text = ClassTitle(Application.NotClassified, true);
			m_treeNodeNotClassified2.Text = ClassTitle(Application.NotClassified, false);
		}

		/// <summary>
		/// Clears every node and rebuilds the tree in this order: the not-classified node first,
		/// then one node per class in project order. With no project, only the two roots and their
		/// not-classified nodes remain, and their titles are not recomputed.
		/// </summary>
		internal void UpdateTreeView()
		{
			Nodes.Clear();
			m_treeNodeTraining.Nodes.Clear();
			m_treeNodeClassified.Nodes.Clear();
			m_treeNodeTraining.Nodes.Add(m_treeNodeNotClassified1);
			m_treeNodeClassified.Nodes.Add(m_treeNodeNotClassified2);

			if (Application.Project != null)
			{
				foreach (Class cl in Application.Project.Classes)
				{
					TreeNode node = new TreeNode(ClassTitle(cl.Name, true));
					TreeNode node2 = new TreeNode(ClassTitle(cl.Name, false));
					node.Tag = cl;
					node2.Tag = cl;
					m_treeNodeTraining.Nodes.Add(node);
					m_treeNodeClassified.Nodes.Add(node2);
				}
				UpdateNotClassifiedCounts();
			}

			Nodes.Add(m_treeNodeTraining);
			Nodes.Add(m_treeNodeClassified);
		}

		private void UpdateMenuItems()
		{
			// Add Class is offered on the training root or any node under it. Rename and Remove
			// are offered only on training class nodes, never on the not-classified node.
			m_toolStripMenuItemAddClass.Enabled = Application.Project != null && SelectedNode != null && (SelectedNode == m_treeNodeTraining || SelectedNode.Parent == m_treeNodeTraining);
			m_toolStripMenuItemRenameClass.Enabled = Application.Project != null && SelectedNode != null && SelectedNode.Parent == m_treeNodeTraining && SelectedNode != m_treeNodeNotClassified1;
			m_toolStripMenuItemRemoveClass.Enabled = Application.Project != null && SelectedNode != null && SelectedNode.Parent == m_treeNodeTraining && SelectedNode != m_treeNodeNotClassified1;

			// The main form's menu items follow the context menu's state, so both menus always
			// agree.
			Program.MainForm.RemoveClassToolStripMenuItem.Enabled = m_toolStripMenuItemRemoveClass.Enabled;
			Program.MainForm.RenameClassToolStripMenuItem.Enabled = m_toolStripMenuItemRenameClass.Enabled;
		}

		/// <summary>
		/// Searches only the direct children of root and returns null when there is no match. The
		/// not-classified nodes have no Tag, so they never match.
		/// </summary>
		private TreeNode FindNode(TreeNode root, Class cl)
		{
			foreach (TreeNode tn in root.Nodes)
			{
				if (cl.Equals(tn.Tag))
					return tn;
			}
			return null;
		}

		private string ClassTitle(string className, bool training)
		{
			if (Application.Project != null)
			{
				// Gives "name (count)", where the count comes from the project for the training or
				// classified side. For example, "Cats" with a count of 12 becomes "Cats (12)".
				return String.Format("{0} ({1})", className, Application.Project.Count(className, training));
			}
			else
			{
				return className;
			}
		}

		#endregion

	}
}
