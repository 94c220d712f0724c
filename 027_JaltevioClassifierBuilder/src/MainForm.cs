/*
 * Main window of a tool for sorting image objects into classes and building a classifier from
 * them. A project can be created, opened, saved or dropped on the window. Object-set files are
 * added as training data or loaded for classification. Picking a class in the tree creates or
 * reuses a nested Node, a cursor over that class's objects across the training or classify files.
 * Node.UpdateImages draws either one object in the single-image tab or as many as fit in the grid
 * tab, and the class buttons write the chosen class back into the files. Actions that replace the
 * project or the classify files first go through CanCloseProject and then AskAndSaveClassifyFiles.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.Windows;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections;
using System.IO;
using System.Linq;
using Jaltevio.Classification;
using Jaltevio.ClassifierBuilder.Properties;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Exception = System.Exception;
using Bitmap = System.Drawing.Bitmap;

namespace Jaltevio.ClassifierBuilder
{
	/// <summary>
	/// The single main window; Application.m_mainForm points back at it, and the nested Node
	/// reaches the window's private controls through that reference.
	/// </summary>
	class MainForm : Form
	{
		/// <summary>
		/// Viewer on the single-image tab, built in code rather than in InitializeComponent; the
		/// zooming tool acts only on this view.
		/// </summary>
		ImageView m_imageView;
		/// <summary>
		/// Grid on the multi-image tab. Each child is a Panel whose first control is an ImageView,
		/// and the selection and class-button code reads the children in exactly that shape.
		/// </summary>
		internal TableLayoutPanelEx m_tableLayoutPanel;
		internal ClassTreeView ClassTreeView { get { return m_classTreeView; } }
		internal ToolStripProgressBar ProgressBar { get { return m_toolStripProgressBar; } }
		internal ToolStripMenuItem ClassifyFilesToolStripMenuItem { get { return m_classifyFilesToolStripMenuItem; } }
		internal ToolTip ToolTip { get { return m_toolTip; } }
		internal ToolStripMenuItem RemoveClassToolStripMenuItem { get { return m_removeClassToolStripMenuItem; } }
		internal ToolStripMenuItem RenameClassToolStripMenuItem { get { return m_renameClassToolStripMenuItem; } }

		/// <summary>
		/// Shows the wait cursor and sizes the bar for count steps. Callers call Progress at most
		/// count times, because the progress bar rejects a Value above Maximum, then call
		/// EndProgress; the PropertyRestore on "Cursor" around each caller puts the cursor back.
		/// </summary>
		internal void StartProgress(int count)
		{
			Cursor = Cursors.WaitCursor;
			ProgressBar.Maximum = count;
			ProgressBar.Value = 0;
		}

		/// <summary>
		/// Advances the bar one step, then repaints and pumps the message queue so the bar visibly
		/// moves during long loops; other UI events can therefore run in the middle of the caller's
		/// loop.
		/// </summary>
		internal void Progress()
		{
			ProgressBar.Value += 1;
			Refresh();
			global::System.Windows.Forms.Application.DoEvents();
		}

		internal void EndProgress()
		{
			Cursor = Cursors.Default;
			ProgressBar.Value = 0;
		}

		/// <summary>
		/// Created only after the settings have been read and applied in the constructor.
		/// </summary>
		ClassifierDialog m_classifierDialog;

		ZoomingTool m_zoomingTool = new ZoomingTool();
		ClassTreeView m_classTreeView = new ClassTreeView();

		NewProjectDialog m_newProjectDialog = new NewProjectDialog();
		MeasurementsDialog m_measurementsDialog = new MeasurementsDialog();

		ToolTip m_toolTip = new ToolTip();

		ContextMenuStrip m_contextMenuStrip;
		ToolStripMenuItem m_toolStripSelectAll;
		ToolStripMenuItem m_toolStripDeselectAll;

		/// <summary>
		/// Browsing cursors for classes under the training branch, keyed by the tree label
		/// "Parent.Child"; keeping the Node means reselecting a class returns to the same place.
		/// Replaced whenever the training file list or the project changes, since cursors index
		/// into that list.
		/// </summary>
		Dictionary<string, Node> m_trainingNodes;
		/// <summary>
		/// Same cache for the classified branch, keyed the same way; rebuilt by
		/// ResetClassifiedNodes whenever the classify files are reloaded.
		/// </summary>
		Dictionary<string, Node> m_classifiedNodes;
		Node m_currentNode;

		/// <summary>
		/// Pool of grid ImageViews reused from page to page; UpdateImages grows it on demand, and
		/// entry i holds the i-th image of the current page.
		/// </summary>
		List<ImageView> m_imageViews = new List<ImageView>();
		/// <summary>
		/// Number of grid views currently marked red; the class button panel is enabled only while
		/// it is above zero, except in the single-image tab.
		/// </summary>
		int m_selectedCount = 0;

		global::System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Order matters here: designer controls must exist before the code-built views are added
		/// to their tab pages. Application.m_mainForm is assigned and the handle created before the
		/// settings are read and applied, with the Window region left out of that Apply call.
		/// </summary>
		internal MainForm()
		{

			this.SuspendLayout();
			InitializeComponent();

            // Lets OnKeyPress see the space bar even when a child control has focus.
            KeyPreview = true;

            var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MainForm));

            m_imageView = new ImageView();
            m_imageView.BackColor = SystemColors.ControlDark;
            resources.ApplyResources(m_imageView, "m_imageView");
            m_imageView.HScrollBarVisible = ScrollBarVisibleEnum.sbvNever;
            m_imageView.ImageToScreenMap = null;
            m_imageView.Name = "m_imageView";
            m_imageView.Palette = null;
            m_imageView.RangeEstimator = null;
            m_imageView.UseImageBoundsOnly = false;
            m_imageView.VScrollBarVisible = ScrollBarVisibleEnum.sbvNever;
            m_imageView.ZoomRectangleAlignment = AlignmentEnum.aLeft | AlignmentEnum.aRight | AlignmentEnum.aCenterX | AlignmentEnum.aTop | AlignmentEnum.aBottom | AlignmentEnum.aCenterY;
            m_imageView.Dock = DockStyle.Fill;
            //
            // m_tabPageSingle
            //
            this.m_tabPageSingle.Controls.Add(m_imageView);

			// Enables OnDragOver and OnDragDrop, which open a dropped project file.
			AllowDrop = true;

            m_tableLayoutPanel = new TableLayoutPanelEx();
            m_tableLayoutPanel.BackColor = SystemColors.ControlDark;
            m_tableLayoutPanel.Dock = DockStyle.Fill;
            m_tableLayoutPanel.Location = new Point(3, 3);
            m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            m_tableLayoutPanel.Size = new Size(625, 493);
            m_tableLayoutPanel.SuspendUpdate = false;
            m_tableLayoutPanel.TabIndex = 0;
            // A resize changes how many images fit, so the grid page is rebuilt from its first
            // item.
            m_tableLayoutPanel.Resize += new EventHandler(OnTableLayoutPanelResize);
            //
            // m_tabPageMultiple
            //
            this.m_tabPageMultiple.Controls.Add(m_tableLayoutPanel);

			//
			// ToolTip
			//
			m_toolTip.AutoPopDelay = 3000;
			m_toolTip.InitialDelay = 1000;
			// The tooltip reappears after the same 1000 ms delay it first needed.
			m_toolTip.ReshowDelay = m_toolTip.InitialDelay;

			// TextProperties Font
			TextProperties.DefaultValues.Font = this.Font;

			// Zoom commands act only on the single-image view; UpdateMenuItems enables them only
			// on tab 1.
			m_zoomingTool.Window = m_imageView;

			m_classTreeView.Dock = DockStyle.Fill;
			m_classTreeView.ShowPlusMinus = false;
			// Stays disabled until a project is set; OnApplicationPropertyChanged enables it.
			m_classTreeView.Enabled = false;
			m_splitContainer1.Panel1.Controls.Add(m_classTreeView);

			// Enabled later by a grid selection or by a single image being shown.
			m_flowLayoutPanelClasses.Enabled = false;

			//
			// m_contextMenuStrip
			//
			m_contextMenuStrip = new ContextMenuStrip();
			m_toolStripSelectAll = new ToolStripMenuItem();
			m_toolStripDeselectAll = new ToolStripMenuItem();
			m_contextMenuStrip.Items.AddRange(new ToolStripItem[] { m_toolStripSelectAll, m_toolStripDeselectAll });
			m_toolStripSelectAll.Text = Library.LocalizedString("Select All");
			m_toolStripDeselectAll.Text = Library.LocalizedString("Deselect All");
			m_toolStripSelectAll.Click += new EventHandler(OnToolStripSelectAllClick);
			m_toolStripDeselectAll.Click += new EventHandler(OnToolStripDeselectAllClick);
			// The Select All / Deselect All menu is attached to the grid and, in UpdateImages, to
			// every pooled grid view.
			m_tableLayoutPanel.ContextMenuStrip = m_contextMenuStrip;

			//
			// View
			//
			UpdateMenuItems();
			// Going through the setter disables Previous/Next and refreshes the menus.
			CurrentNode = null;

			//
			// Retrieve application settings
			//
			Application.m_mainForm = this;
			CreateHandle();
			Application.ReadSettings();
			Application.Settings.Apply(Application.Region.All & ~Application.Region.Window);

			m_classifierDialog = new ClassifierDialog();

			ResumeLayout();

			// Project replacements arrive through this event and reset every cache and panel of
			// the window.
			Application.PropertyChanged += new PropertyChangedEventHandler(OnApplicationPropertyChanged);
			m_classTreeView.AfterSelect += new TreeViewEventHandler(OnClassTreeViewAfterSelect);

			Helper.SetHelp(this, "Help.ds.Documents/aclassifierbuilderproject.htm");
			Helper.SetHelp(m_flowLayoutPanelClasses, "Help.ds.Documents/aclassifierbuilderproject.htm");
			Helper.SetHelp(m_tabControl, "Help.ds.Documents/aclassifierbuilderproject.htm");
			Helper.SetHelp(m_toolStripTextBoxMinimumScore.Control, "Help.ds.Documents/performinganautomaticclassification.htm");
		}

		/// <summary>
		/// Adds training files one path at a time. A path is rejected, with a message, when a file
		/// of the same name (not full path) is already in the project, when it fails to load, holds
		/// no objects, or lacks a BITMAP attribute; each rejection still advances the bar once.
		/// Example: adding "a.aso" from a second folder is refused as a duplicate. Accepted files
		/// may have their measurements stripped, depending on the RemoveOSAttributes setting. Does
		/// nothing without a project.
		/// </summary>
		internal void AddTrainingFiles(string[] fileNames)
		{
			if (Application.Project == null)
				return;

			using (new PropertyRestore(this, "Cursor"))
			{
				StartProgress(fileNames.Length);

				bool treeUpdate = false;
				foreach (var fileName in fileNames)
				{
					string name = Path.GetFileName(fileName);
					if (Application.Project.TrainingFiles.Contains(name))
					{
						MessageBox.Show(string.Format(Library.LocalizedString("There is already a file named '{0}' in the project: file ignored"), name), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Progress();
						continue;
					}

					File file;
					try
					{
                        // Name the file will have inside the project: "Folder/name" when the
                        // project has a folder, otherwise the bare file name.
                        string fileNameInProject = Application.Project.Folder != null ? string.Format("{0}/{1}", Application.Project.Folder, name) : name;
                        file = new File(fileName, fileNameInProject, null, true, true);
					}
					catch (Exception)
					{
						file = null;
					}
					if (file == null)
					{
						MessageBox.Show(string.Format(Library.LocalizedString("CB.ds.File '{0}' is not a valid Object Set.\nFile ignored."), name), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						Progress();
						continue;
					}
					if (file.ObjectCount == 0)
					{
						MessageBox.Show(string.Format(Library.LocalizedString("CB.ds.File '{0}' does not contain any object: file ignored."), name), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Progress();
						continue;
					}
					LIString bitmapAttributeName = new LIString("BITMAP");
					if (!file.ObjectSet.Attributes.ContainsKey(bitmapAttributeName))
					{
						MessageBox.Show(string.Format(Library.LocalizedString("File '{0}' has no {1} attribute: file ignored"), name, bitmapAttributeName.Value), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Progress();
						continue;
					}
					if (Application.Settings.Measurements.RemoveOSAttributes)
						RemoveAllMeasurements(file);

					// The tree is rebuilt only if at least one accepted file reported classes the
					// project did not have.
					treeUpdate |= file.m_containsNewClasses;

					Application.Project.TrainingFiles.Add(file);

					Progress();
				}

				// Cached training Nodes hold indices into the old file list, so they are dropped
				// and rebuilt on the next tree selection.
				m_trainingNodes = new Dictionary<string, Node>();
				if (treeUpdate)
				{
					m_classTreeView.UpdateTreeView();
				}

				EndProgress();
			}

			// Selects the first root node, then redraws the current node, if any, from its page
			// start.
			m_classTreeView.SelectedNode = m_classTreeView.Nodes[0];
			RefreshTab();
		}

		/// <summary>
		/// Removes every attribute except Key, BITMAP, the two class attributes named by Helper,
		/// and any attribute whose data type is IImage; the file is marked modified once something
		/// is removed. The names are copied into an array first so that removing attributes does
		/// not disturb the collection being looped over.
		/// </summary>
		private void RemoveAllMeasurements(PhysicalFile file)
		{
			LIString bitmapName = new LIString("BITMAP");
			LIString[] attributeNames = new LIString[file.ObjectSet.Attributes.Count];
			Array.Copy(file.ObjectSet.Attributes.Keys, attributeNames, attributeNames.Length);
			foreach (LIString attributeName in attributeNames)
			{
				if (string.Equals(attributeName.Value, "Key"))
					continue;

				if (string.Equals(attributeName.Value, bitmapName.Value))
					continue;

				if (string.Equals(attributeName.Value, Helper.m_classNameAttributeName.Value))
					continue;

				if (string.Equals(attributeName.Value, Helper.m_classAttributeName.Value))
					continue;

				if (file.ObjectSet.Attributes[attributeName].DataType == typeof(IImage))
					continue;

				file.ObjectSet.Attributes.Remove(attributeName);
				file.Modified = true;
			}
		}

		/// <summary>
		/// Returns OK without asking when there is no project or no classify file is modified.
		/// Otherwise asks Yes/No/Cancel, saves on Yes, and returns the answer; callers abort only
		/// on Cancel, so No discards the changes.
		/// </summary>
		private DialogResult AskAndSaveClassifyFiles()
		{
			if (Application.Project == null)
				return DialogResult.OK;

			bool noChanges = true;

			foreach (var file in Application.Project.ClassifyFiles)
			{
				if (file.Modified)
				{
					noChanges = false;
					break;
				}
			}
			if (!noChanges)
			{
				var result = MessageBox.Show(Library.LocalizedString("Jaltevio.ClassifierBuilder.Project.Do you want to save the classified objects?"), Library.LocalizedString("Jaltevio.ClassifierBuilder.Project.Save?"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
					SaveClassifyFiles();
				return result;
			}
			else
				return DialogResult.OK;
		}

		/// <summary>
		/// Only entries of type File are written, through SaveOriginalFile; other PhysicalFile
		/// kinds in the list are passed over. The quick-save menu item is disabled afterwards.
		/// </summary>
		private void SaveClassifyFiles()
		{
			if (Application.Project == null)
				return;
			foreach (var file in Application.Project.ClassifyFiles)
			{
				if (file is File)
					(file as File).SaveOriginalFile();
			}
			m_saveClassifiedObjectsToolStripMenuItem.Enabled = false;
		}

		/// <summary>
		/// Replaces the classify file list with the given paths, after offering to save the current
		/// one. A path is skipped when TrainingFiles contains that exact string, when it fails to
		/// load, or when it lacks BITMAP; a file with no objects is skipped without any message.
		/// Only accepted files advance the bar, so it may stop short of its maximum before
		/// EndProgress resets it.
		/// </summary>
		internal void Classify(string[] fileNames, bool removeMeasurements)
		{
			if (Application.Project == null)
				return;
			if (AskAndSaveClassifyFiles() == DialogResult.Cancel)
				return;
			Application.Project.ClassifyFiles.Clear();
			using (new PropertyRestore(this, "Cursor"))
			{

				StartProgress(fileNames.Length);

				foreach (var fileName in fileNames)
				{
					if (Application.Project.TrainingFiles.Contains(fileName))
					{
						MessageBox.Show(string.Format(Library.LocalizedString("CB.File ignored: '{0}' is a training file"), fileName), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						continue;
					}

					PhysicalFile file;
					try
					{
						file = new File(fileName, true, false, true);
					}
					catch (Exception)
					{
						MessageBox.Show(string.Format(Library.LocalizedString("CB.ds.File '{0}' is not a valid Object Set.\nFile ignored."), fileName), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						continue;
					}
					if (file.ObjectCount > 0)
					{
						LIString bitmapAttributeName = new LIString("BITMAP");
						if (!file.ObjectSet.Attributes.ContainsKey(bitmapAttributeName))
						{
							MessageBox.Show(string.Format(Library.LocalizedString("File '{0}' has no {1} attribute: file ignored"), fileName, bitmapAttributeName.Value), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							if (removeMeasurements)
							{
								RemoveAllMeasurements(file);
							}
							Application.Project.ClassifyFiles.Add(file);
							Progress();
						}
					}
				}

				// Must follow the reload: cached classified Nodes index into the list that was
				// just cleared and refilled.
				ResetClassifiedNodes();

				EndProgress();
			}
			RefreshTab();
			UpdateMinimumScoreControls();
		}

		/// <summary>
		/// Drops every cached classified Node. If the node on screen was one of them, the tree's
		/// selected node is reselected by hand so that a fresh Node is built over the new files;
		/// otherwise the view would keep a cursor from the previous list.
		/// </summary>
		internal void ResetClassifiedNodes()
		{
			bool update = m_classifiedNodes != null && m_classifiedNodes.ContainsValue(CurrentNode);
			m_classifiedNodes = new Dictionary<string, Node>();
			if (update && CurrentNode != null)
				OnClassTreeViewAfterSelect(null, new TreeViewEventArgs(m_classTreeView.SelectedNode));
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// WS_EX_COMPOSITED makes Windows paint the form and its children bottom to top
				// with double buffering, which avoids flicker while the grid is rebuilt.
				cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
				return cp;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The tree hides its plus/minus buttons, so it is shown fully expanded from the start.
			m_classTreeView.ExpandAll();
		}

		/// <summary>
		/// Closing is cancelled if either the project prompt or the classified-objects prompt
		/// returns Cancel. Only once both pass are the classifier dialog closed and the settings
		/// written.
		/// </summary>
		protected override void OnClosing(global::System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);

			if (!CanCloseProject())
			{
				e.Cancel = true;
				return;
			}

			if (AskAndSaveClassifyFiles() == DialogResult.Cancel)
			{
				e.Cancel = true;
				return;
			}

			m_classifierDialog.Close(true);
			Application.WriteSettings();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			// Keeps the stored window geometry current, so WriteSettings at close saves the latest
			// size and position.
			UpdateGeometry();
		}

		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
			// Same geometry tracking as OnLayout, for moves.
			UpdateGeometry();
		}

		/// <summary>
		/// The space bar acts as the Next button, but only while a node is shown; KeyPreview routes
		/// the key here from child controls.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.KeyChar == ' ' && CurrentNode != null)
				OnButtonNextClick(null, null);
		}

		/// <summary>
		/// True when there is no project or it has no changes. Yes saves the project; if it has no
		/// file name yet, Save As runs and the answer is whether a name was obtained, so cancelling
		/// that dialog also cancels the caller. No continues without saving, and Cancel stops the
		/// caller.
		/// </summary>
		bool CanCloseProject()
		{
			if (Application.Project != null && Application.Project.HasChanged())
			{
				var result = MessageBox.Show(Library.LocalizedString("ds.Do you want to save the current project?"), Application.Name, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				switch (result)
				{
					case DialogResult.Cancel:
						return false;
					case DialogResult.No:
						return true;
					case DialogResult.Yes:
						if (string.IsNullOrEmpty(Application.Project.FileName))
						{
							OnSaveProjectAsToolStripMenuItemClick(null, null);
							return !string.IsNullOrEmpty(Application.Project.FileName);
						}
						else
							Application.Project.Save();
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Offers Copy for any drag carrying at least one file path; for anything else the effect
		/// is left unchanged, so the drop is refused.
		/// </summary>
		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);

			string[] names = e.Data.GetData(DataFormats.FileDrop) as string[];
			if (names != null && names.Length > 0)
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		/// <summary>
		/// Only the first dropped path is tried as a project. If it fails to load, the current
		/// project stays in place, even after it was saved or its changes were discarded.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);

			string[] names = e.Data.GetData(DataFormats.FileDrop) as string[];
			if (names != null && names.Length > 0)
			{
				if (!CanCloseProject())
					return;

				if (AskAndSaveClassifyFiles() == DialogResult.Cancel)
					return;

				var project = TryOpenProject(names[0]);
				if (project != null)
					Application.Project = project;
			}
		}
		#region Eventhandlers
		/// <summary>
		/// Only the grid tab depends on the panel size. Restarting from the page's first item
		/// refills the page from the same starting object.
		/// </summary>
		void OnTableLayoutPanelResize(object sender, EventArgs e)
		{
			if (CurrentNode != null && m_tabControl.SelectedIndex == 0)
			{
				CurrentNode.CurrentItem = CurrentNode.FirstItemInPage;
				CurrentNode.UpdateImages(true);
			}
		}

		/// <summary>
		/// Select returns early when there is no project, so this does nothing then.
		/// </summary>
		private void OnToolStripSelectAllClick(object sender, EventArgs e)
		{
			foreach (Panel p in m_tableLayoutPanel.Controls)
			{
				Select(p.Controls[0] as ImageView);
			}
		}

		private void OnToolStripDeselectAllClick(object sender, EventArgs e)
		{
			DeselectAll();
		}

		/// <summary>
		/// Only the Project property matters here. The handlers are removed from the previous
		/// project so it can no longer rebuild the class panel, then every cache, cursor, grid
		/// view, pooled view and the single view are cleared. Handlers are attached to the new
		/// project, if any, only after that.
		/// </summary>
		private void OnApplicationPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Project":
					if (e.PreviousValue != null)
					{
						if (e.PreviousValue is Project)
						{
							var project = e.PreviousValue as Project;
							project.Classes.ItemAdded -= OnClassesChanged;
							project.Classes.ItemRemoved -= OnClassesChanged;
							project.ClassPropertyChanged -= OnClassPropertyChanged;
						}
					}
					m_trainingNodes = new Dictionary<string, Node>();
					m_classifiedNodes = new Dictionary<string, Node>();
					CurrentNode = null;
					m_classTreeView.Enabled = Application.Project != null;
					UpdateMenuItems();
					UpdateClassesPanel();
					UpdateMinimumScoreControls();
					m_tableLayoutPanel.Controls.Clear();
					m_imageViews.Clear();
					m_imageView.Data.Clear();
					m_tabControl.Enabled = Application.Project != null;
					if (Application.Project != null)
					{
						Application.Project.Classes.ItemAdded += OnClassesChanged;
						Application.Project.Classes.ItemRemoved += OnClassesChanged;
						Application.Project.ClassPropertyChanged += OnClassPropertyChanged;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Any class added or removed changes the set of class buttons.
		/// </summary>
		private void OnClassesChanged(object sender, ICollectionEventArgs e)
		{
			UpdateClassesPanel();
		}

		/// <summary>
		/// A rename changes a button's text or tag, so the whole panel is rebuilt.
		/// </summary>
		private void OnClassPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Name")
			{
				UpdateClassesPanel();
			}
		}

		private void OnExitToolStripMenuItemClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Both the project and the classified-objects prompts must pass before the project is
		/// replaced.
		/// </summary>
		private void OnNewProjectToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (!CanCloseProject())
				return;

			if (AskAndSaveClassifyFiles() == DialogResult.Cancel)
				return;
			Application.Project = new Project();
		}

		private void OnOpenProjectToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (!CanCloseProject())
				return;

			if (AskAndSaveClassifyFiles() == DialogResult.Cancel)
				return;

			if (m_openProjectFileDialog.ShowDialog() == DialogResult.OK)
			{
				var project = TryOpenProject(m_openProjectFileDialog.FileName);
				if (project != null)
					Application.Project = project;
			}
		}

		/// <summary>
		/// Any exception thrown while loading is turned into an error message and a null result;
		/// callers then leave Application.Project unchanged.
		/// </summary>
		private Project TryOpenProject(string path)
		{
			Project project = null;
			try
			{
				project = new Project(path);
			}
			catch (Exception)
			{
				MessageBox.Show(string.Format(Library.LocalizedString("Jaltevio.ClassifierBuilder.MainForm.ds.File '{0}' is not a valid {1} project."), path, Application.Name), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			return project;
		}

		private void OnCloseProjectToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (!CanCloseProject())
				return;

			if (AskAndSaveClassifyFiles() == DialogResult.Cancel)
				return;
			Application.Project = null;
		}

		/// <summary>
		/// A project that has never been saved has no file name, so it goes through Save As.
		/// </summary>
		private void OnSaveProjectToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (Application.Project == null)
				return;
			if (string.IsNullOrEmpty(Application.Project.FileName))
				OnSaveProjectAsToolStripMenuItemClick(null, null);
			else
				Application.Project.Save();
		}

		/// <summary>
		/// Warns before saving into a folder that already holds any *.xml or *.aso file. A folder
		/// path that cannot be examined, such as one rejected by DirectoryInfo, shows an error and
		/// aborts. The title is updated because the project name may change. Application.Project is
		/// not checked here; the menu item and toolbar button are disabled when there is no
		/// project.
		/// </summary>
		private void OnSaveProjectAsToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (m_saveProjectFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					var dirInfo = new DirectoryInfo(Path.GetDirectoryName(m_saveProjectFileDialog.FileName));
					if (dirInfo.GetFiles("*.xml").Length != 0 || dirInfo.GetFiles("*.aso").Length != 0)
					{
						if (MessageBox.Show(Library.LocalizedString("CB.ds.The specified folder is not empty. Conflicting files will be overwritten. Continue anyway?"), Application.Name, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
						{
							return;
						}
					}
				}
				catch (Exception)
				{
					MessageBox.Show(Library.LocalizedString("CB.ds.The specified folder is invalid"), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				Application.Project.SaveAs(m_saveProjectFileDialog.FileName);
				UpdateText();
			}
		}

		private void OnSaveClassifiedObjectsToolStripMenuItemClick(object sender, EventArgs e)
		{
			SaveClassifyFiles();
		}

		/// <summary>
		/// The quick-save item is disabled only when SaveFilesAs reports that nothing failed to
		/// save.
		/// </summary>
		private void OnSaveClassifiedObjectsAsToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (Application.Project == null)
				return;

			m_saveOSfolderBrowserDialog.Description = Library.LocalizedString("CB.ds.Choose the folder where Classified Objects will be saved:");
			if (SaveFilesAs(Application.Project.ClassifyFiles, false))
				m_saveClassifiedObjectsToolStripMenuItem.Enabled = false;
		}

		/// <summary>
		/// Passes exportOnly true for the training files, which the classified-objects save passes
		/// as false.
		/// </summary>
		private void OnSaveACopyOfTrainingObjectsAsToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (Application.Project == null)
				return;

			m_saveOSfolderBrowserDialog.Description = Library.LocalizedString("CB.ds.Choose the folder where Training Objects will be copied:");
			SaveFilesAs(Application.Project.TrainingFiles, true);
		}

		/// <summary>
		/// With one file, a file dialog prefilled with "&lt;DisplayName&gt;.aso" is shown, and
		/// cancelling it counts as one unsaved file. With several, a folder dialog is shown, the
		/// project folder is refused (case-insensitive comparison), and each file is written as
		/// "&lt;folder&gt;\&lt;DisplayName&gt;.aso". With no files, or a cancelled folder dialog,
		/// nothing is counted and the result is true. Returns true exactly when no file failed to
		/// save.
		/// </summary>
		private bool SaveFilesAs(FileCollection fileCollection, bool exportOnly)
		{
			int savedCount = 0;
			int notSavedCount = 0;

			if (fileCollection.Count == 1)
			{
				m_saveOSFileDialog.FileName = fileCollection[0].DisplayName + ".aso";
				if (m_saveOSFileDialog.ShowDialog() == DialogResult.OK)
				{
					if (fileCollection[0].SaveAs(m_saveOSFileDialog.FileName, exportOnly, false))
						savedCount++;
					else
						notSavedCount++;
				}
				else
					notSavedCount++;
			}
			else if (fileCollection.Count > 1)
			{
				if (m_saveOSfolderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					if (string.Equals(m_saveOSfolderBrowserDialog.SelectedPath, Application.Project.Folder, StringComparison.InvariantCultureIgnoreCase))
					{
						MessageBox.Show(Library.LocalizedString("CB.ds.Objects cannot be saved in the Project Folder."), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}

					foreach (var file in fileCollection)
					{
						if (file.SaveAs(string.Format("{0}\\{1}.aso", m_saveOSfolderBrowserDialog.SelectedPath, file.DisplayName), exportOnly, true))
							savedCount++;
						else
							notSavedCount++;
					}
				}
			}
			// A summary is shown only when more than one file was involved; a single success or
			// failure gets no box here.
			if (notSavedCount == 0)
			{
				if (savedCount > 1)
					MessageBox.Show(string.Format(Library.LocalizedString("CB.ds.{0} files were successfully saved."), savedCount), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else if (notSavedCount + savedCount > 1)
			{
				// Example: 3 saved and 1 failed gives "3 files were successfully saved, 1 file was
				// not saved".
				MessageBox.Show(string.Format(Library.LocalizedString("CB.ds.{0} file{1} successfully saved,\n{2} file{3} not saved."), savedCount, (savedCount > 1 ? "s were" : " was"), notSavedCount, (notSavedCount > 1 ? "s were" : " was")), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return notSavedCount == 0;
		}

		private void OnAddClassToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Class editing lives in the tree view; these menu items forward to its handlers.
			m_classTreeView.OnToolStripMenuItemAddClassClick(null, null);
		}

		private void OnRemoveClassToolStripMenuItemClick(object sender, EventArgs e)
		{
			m_classTreeView.OnToolStripMenuItemRemoveClassClick(null, null);
		}

		private void OnRenameClassToolStripMenuItemClick(object sender, EventArgs e)
		{
			m_classTreeView.OnToolStripMenuItemRenameClassClick(null, null);
		}

		private void OnAddFilesToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Clearing the name keeps the previous selection from being offered again.
			m_openOSFileDialog.FileName = "";
			if (m_openOSFileDialog.ShowDialog() == DialogResult.OK)
			{
				AddTrainingFiles(m_openOSFileDialog.FileNames);
			}
		}

		/// <summary>
		/// Needs at least one training file. On OK, the dialog's selection is stored for every
		/// index from 0 through ImageCount inclusive; for example, ImageCount 2 stores indices 0, 1
		/// and 2.
		/// </summary>
		private void OnMeasurementsToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (Application.Project == null)
				return;

			if (Application.Project.TrainingFiles.Count == 0)
			{
				MessageBox.Show(Library.LocalizedString("You must add at least one training file before selecting measurements"), Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (m_measurementsDialog.ShowDialog() == DialogResult.OK)
			{
				for (int i = 0; i < Application.Project.ImageCount + 1; i++)
				{
					Application.Project.SetMeasurements(i, m_measurementsDialog.SelectedMeasurements(i));
				}
			}
		}

		private void OnClassifierToolStripMenuItemClick(object sender, EventArgs e)
		{
			m_classifierDialog.ShowDialog(this);
		}

		private void OnClassifyFilesToolStripMenuItemClick(object sender, EventArgs e)
		{
			m_openOSFileDialog.FileName = "";
			if (m_openOSFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Strips measurements from the loaded files only when the RemoveOSAttributes
				// setting is on, as AddTrainingFiles does.
				Classify(m_openOSFileDialog.FileNames, Application.Settings.Measurements.RemoveOSAttributes);
			}
		}

		private void OnToolStripButtonNewProjectClick(object sender, EventArgs e)
		{
			OnNewProjectToolStripMenuItemClick(null, null);
		}

		private void OnToolStripButtonOpenProjectClick(object sender, EventArgs e)
		{
			OnOpenProjectToolStripMenuItemClick(null, null);
		}

		private void OnToolStripButtonSaveProjectClick(object sender, EventArgs e)
		{
			OnSaveProjectToolStripMenuItemClick(null, null);
		}

		private void OnToolStripButtonAddClassClick(object sender, EventArgs e)
		{
			OnAddClassToolStripMenuItemClick(null, null);
		}

		private void OnToolStripButtonAddTrainingFilesClick(object sender, EventArgs e)
		{
			OnAddFilesToolStripMenuItemClick(null, null);
		}

		private void OnToolStripButtonSelectMeasurementsClick(object sender, EventArgs e)
		{
			// The toolbar button mirrors the measurements menu item, so the same enabled rule
			// applies to both.
			if (m_toolStripButtonSelectMeasurements.Enabled)
			{
				OnMeasurementsToolStripMenuItemClick(null, null);
			}
		}

		private void OnToolStripButtonBuildClassfierClick(object sender, EventArgs e)
		{
			OnClassifierToolStripMenuItemClick(null, null);
		}

		private void OnToolStripButtonZoomInClick(object sender, EventArgs e)
		{
			OnZoomInToolStripMenuItemClick(null, null);
		}

		private void OnToolStripButtonZoomOutClick(object sender, EventArgs e)
		{
			OnZoomOutToolStripMenuItemClick(null, null);
		}

		/// <summary>
		/// Score controls are refreshed for every selection, including root nodes, which then leave
		/// early. The label "Parent.Child" (for example "A.B") keys the cache, so the same class
		/// under the two branches gets two separate Nodes. A null Tag gives a Node named
		/// Application.NotClassified. On the grid tab, a valid page start is restored so the page
		/// is redrawn from its beginning. A cursor still at -1 tries Next once more, and the page
		/// is then drawn forward.
		/// </summary>
		private void OnClassTreeViewAfterSelect(object sender, TreeViewEventArgs e)
		{
			UpdateMinimumScoreControls();
			if (e.Node.Parent == null)
				return;
			if (Application.Project == null)
				return;
			var cl = e.Node.Tag as Class;
			var label = string.Format("{0}.{1}", e.Node.Parent.Text, e.Node.Text);
			if (e.Node.Parent == m_classTreeView.m_treeNodeTraining)
			{
				if (!m_trainingNodes.ContainsKey(label))
				{
					m_trainingNodes.Add(label, new Node(cl, Application.Project.TrainingFiles));
				}
				CurrentNode = m_trainingNodes[label];
			}
			else if (e.Node.Parent == m_classTreeView.m_treeNodeClassified)
			{
				if (!m_classifiedNodes.ContainsKey(label))
				{
					m_classifiedNodes.Add(label, new Node(cl, Application.Project.ClassifyFiles));
				}
				CurrentNode = m_classifiedNodes[label];
			}
			if (m_tabControl.SelectedIndex == 0 && CurrentNode.FirstItemInPage.m_fileIndex != -1)
			{
				CurrentNode.CurrentItem = CurrentNode.FirstItemInPage;
			}
			if (CurrentNode.CurrentItem.m_fileIndex == -1)
			{
				CurrentNode.Next(false);
			}
			CurrentNode.UpdateImages(true);
		}

		/// <summary>
		/// A forward render leaves the cursor on the last object drawn, so stepping once reaches
		/// the first object of the next page, or the next object in the single tab. At the end,
		/// Next(true) asks whether to wrap to the start; on No nothing is redrawn.
		/// </summary>
		private void OnButtonNextClick(object sender, EventArgs e)
		{
			if (!CurrentNode.Next(true))
				return;
			CurrentNode.UpdateImages(true);
		}

		/// <summary>
		/// On the grid tab the cursor first jumps to the page's first object, then steps back one.
		/// If that fails (at the start and the wrap was declined), the old cursor is restored and
		/// nothing changes. UpdateImages(false) then fills the page backwards from that object and
		/// leaves the cursor on the page's last object.
		/// </summary>
		private void OnButtonPreviousClick(object sender, EventArgs e)
		{
			if (Application.MainForm.m_tabControl.SelectedIndex == 0)
			{
				var presentItem = CurrentNode.CurrentItem;
				CurrentNode.CurrentItem = CurrentNode.FirstItemInPage;
				if (!CurrentNode.Previous(true))
				{
					CurrentNode.CurrentItem = presentItem;
					return;
				}
			}
			else
			{
				if (!CurrentNode.Previous(true))
					return;
			}
			CurrentNode.UpdateImages(false);
		}

		/// <summary>
		/// Switching to the single tab (1) shows the first object of the grid page just left.
		/// Switching to the grid (0) draws a page forward from the object that was shown singly.
		/// Menus are refreshed because zoom is only allowed on tab 1.
		/// </summary>
		private void OnTabControlSelectedIndexChanged(object sender, EventArgs e)
		{
			if (CurrentNode != null)
			{
				if (m_tabControl.SelectedIndex == 1)
				{
					CurrentNode.CurrentItem = CurrentNode.FirstItemInPage;
				}
				CurrentNode.UpdateImages(true);
			}
			UpdateMenuItems();
		}

		/// <summary>
		/// In the single tab the shown object gets the class named by the button's Tag. If its
		/// file's list for this class is now no longer than the cursor's list index, Next(true)
		/// moves on to a valid object. In the grid, every red view's Item is reclassified, then the
		/// page is redrawn from its first object.
		/// </summary>
		private void OnClassButtonClick(object sender, EventArgs e)
		{
			if (Application.Project == null)
				return;
			if (m_tabControl.SelectedIndex == 1)
			{
				var classname = (sender as Button).Tag as string;
				CurrentNode.SetClass(CurrentNode.CurrentItem, classname, Application.Project.GetClassIndex(classname));
				if (CurrentNode.m_listIndex >= CurrentNode.m_files[CurrentNode.m_fileIndex].Indices(CurrentNode.m_name).Count)
				{
					CurrentNode.Next(true);
				}
				CurrentNode.UpdateImages(true);
			}
			else
			{
				List<Node.Item> items = new List<Node.Item>();
				foreach (Panel p in m_tableLayoutPanel.Controls)
				{
					ImageView iv = p.Controls[0] as ImageView;
					if (iv.BackColor.Equals(Color.Red))
					{
						items.Add(iv.Tag as Node.Item);
					}
				}
				CurrentNode.SetClass(items, (sender as Button).Tag as string);
				CurrentNode.CurrentItem = CurrentNode.FirstItemInPage;
				// If the page's first view was selected, the object at the page start may no
				// longer be in this class. Next followed by Previous puts the cursor back on an
				// object that still exists: when the old index now runs past the shortened list,
				// Next crosses to the following file and Previous returns to this file's last
				// remaining object.
				if (m_tableLayoutPanel.Controls.Count > 0 && m_tableLayoutPanel.Controls[0].Controls[0].BackColor.Equals(Color.Red))
				{
					CurrentNode.Next(false);
					CurrentNode.Previous(false);
				}
				CurrentNode.UpdateImages(true);
			}
		}

		#region Menu "View"
		private void OnZoomInToolStripMenuItemClick(object sender, EventArgs e)
		{
			m_zoomingTool.IncreaseFactor();
		}

		private void OnZoomOutToolStripMenuItemClick(object sender, EventArgs e)
		{
			m_zoomingTool.DecreaseFactor();
		}

		#endregion

		#region Menu "Image"
		private void OnExtendROIToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Each click widens the region margin by 5 and redraws the current page with it.
			Application.m_roiMargin += 5;
			RefreshTab();
		}

		private void OnReduceROIToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Shrinks by 5 but never below 0; for example, a margin of 3 becomes 0.
			Application.m_roiMargin = global::System.Math.Max(0, Application.m_roiMargin - 5);
			RefreshTab();
		}
		#endregion

		/// <summary>
		/// Only enables the recompute button, for a valid score that differs from the stored one;
		/// it never disables it. Invalid text is handled on LostFocus.
		/// </summary>
		private void OnToolStripTextBoxMinimumScoreTextChanged(object sender, EventArgs e)
		{

			double newValue;
			if (IsValidMinimumScoreText(m_toolStripTextBoxMinimumScore.Text, out newValue))
			{
				if (newValue != Application.m_minimumScore)
					m_toolStripButtonRecomputeClassification.Enabled = true;
			}
		}

		/// <summary>
		/// Enter commits the text as if focus were lost, then recomputes if a change is pending.
		/// Handled keeps the carriage return from reaching the text box.
		/// </summary>
		void OnToolStripTextBoxMinimumScoreKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				OnToolStripTextBoxMinimumScoreLostFocus(null, null);
				if (m_toolStripButtonRecomputeClassification.Enabled)
					OnToolStripButtonRecomputeClassificationClick(null, null);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Parses with the current culture and accepts 0 to 100 inclusive; for example, "100"
		/// passes while "-1" and "100.5" fail.
		/// </summary>
		private bool IsValidMinimumScoreText(string text, out double newValue)
		{
			return (double.TryParse(text, out newValue) && newValue >= 0.0 && newValue <= 100.0);
		}

		/// <summary>
		/// A valid value is stored; anything else puts the stored value back into the box.
		/// </summary>
		private void OnToolStripTextBoxMinimumScoreLostFocus(object sender, EventArgs e)
		{
			double newValue;
			if (IsValidMinimumScoreText(m_toolStripTextBoxMinimumScore.Text, out newValue))
			{
				Application.m_minimumScore = newValue;
			}
			else
			{
				m_toolStripTextBoxMinimumScore.Text = Application.m_minimumScore.ToString();
			}
		}

		/// <summary>
		/// Collects the source path of each current classify file (OriginalFileName for File,
		/// FullFileName otherwise), offers to save, clears the list, and runs Classify on the same
		/// paths. Classify's own save prompt then has nothing modified to ask about. On Cancel the
		/// method returns early and the button stays enabled.
		/// </summary>
		private void OnToolStripButtonRecomputeClassificationClick(object sender, EventArgs e)
		{
			var files = new List<string>();
			if (Application.Project != null && Application.Project.ClassifyFiles != null)
			{
				foreach (var file in Application.Project.ClassifyFiles)
				{
					if (file is File)
						files.Add((file as File).OriginalFileName);
					else
						files.Add(file.FullFileName);
				}
				if (AskAndSaveClassifyFiles() == DialogResult.Cancel)
					return;
				Application.Project.ClassifyFiles.Clear();
				Classify(files.ToArray(), Application.Settings.Measurements.RemoveOSAttributes);
			}
			m_toolStripButtonRecomputeClassification.Enabled = false;
		}

		private void OnHelpContents(object sender, EventArgs e)
		{
			Help.ShowHelp(this, Application.HelpFileName, HelpNavigator.TableOfContents);
		}

		private void OnHelpAbout(object sender, EventArgs e)
		{
			var aboutBox = new AboutBox();
			aboutBox.ShowDialog();
		}

		#endregion

		private void UpdateGeometry()
		{
			// WindowState is always stored, while size and location are stored only in the Normal
			// state, so a maximized or minimized window does not overwrite the restored bounds.
			Application.Settings.Geometry.WindowState = WindowState;
			if (WindowState == FormWindowState.Normal)
			{
				Application.Settings.Geometry.Size = Size;
				Application.Settings.Geometry.Location = Location;
			}
		}

		/// <summary>
		/// Redraws the shown node from its page start, for example after files change or the region
		/// margin changes.
		/// </summary>
		void RefreshTab()
		{
			if (CurrentNode != null)
			{
				CurrentNode.CurrentItem = CurrentNode.FirstItemInPage;
				CurrentNode.UpdateImages(true);
			}
		}

		#region UI
		#region Menus
		/// <summary>
		/// Re-posts itself through BeginInvoke when called off the UI thread. Measurements need a
		/// project with spatial attributes, and the toolbar mirrors that. Zoom needs the single tab
		/// and a current object. Extend/Reduce ROI need a current object in either tab.
		/// </summary>
		internal void UpdateMenuItems()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(UpdateMenuItems));
			}
			else
			{
				m_actionsToolStripMenuItem.Enabled = Application.Project != null;
				m_saveProjectToolStripMenuItem.Enabled = Application.Project != null;
				m_saveProjectAsToolStripMenuItem.Enabled = Application.Project != null;
				m_measurementsToolStripMenuItem.Enabled = Application.Project != null && Application.Project.m_hasSpatialAttributes;

				m_toolStripButtonSaveProject.Enabled = Application.Project != null;
				m_toolStripButtonAddClass.Enabled = Application.Project != null;
				m_toolStripButtonAddTrainingFiles.Enabled = Application.Project != null;
				m_toolStripButtonSelectMeasurements.Enabled = m_measurementsToolStripMenuItem.Enabled;
				m_toolStripButtonBuildClassfier.Enabled = Application.Project != null;
				// A cursor file index of -1 means the node has no object to show.
				bool zoomEnable = m_currentNode != null && m_currentNode.CurrentItem != null && m_currentNode.CurrentItem.m_fileIndex > -1;
				bool imageZoomEnabled = Application.Project != null && m_tabControl.SelectedIndex == 1 && zoomEnable;
				m_zoomInToolStripMenuItem.Enabled = imageZoomEnabled;
				m_zoomOutToolStripMenuItem.Enabled = imageZoomEnabled;
				m_toolStripButtonZoomIn.Enabled = imageZoomEnabled;
				m_toolStripButtonZoomOut.Enabled = imageZoomEnabled;
				m_extendROIToolStripMenuItem.Enabled = (Application.Project == null) ? false : zoomEnable;
				m_reduceROIToolStripMenuItem.Enabled = (Application.Project == null) ? false : zoomEnable;
			}
		}

		/// <summary>
		/// Old buttons are unhooked and removed, then the Not-classified button comes first,
		/// followed by one button per class in Project.Classes order. A class whose
		/// "&lt;Folder&gt;\Classes\&lt;name&gt;.tif" exists gets a 50x50 picture button with the
		/// name as tooltip; others get a text button. Each Tag holds the class name that
		/// OnClassButtonClick reads.
		/// </summary>
		private void UpdateClassesPanel()
		{
			// The loop casts every child to Button, so the panel must hold only buttons.
			foreach (Button b in m_flowLayoutPanelClasses.Controls)
			{
				(b as Button).Click -= OnClassButtonClick;
			}
			m_flowLayoutPanelClasses.Controls.Clear();
			if (Application.Project != null)
			{
				var b = new Button()
				{
					Text = Application.NotClassified,
					Tag = Application.NotClassified,
					AutoEllipsis = true,
					AutoSize = true,
					Image = Resources.QuestionMarkBlue,
					TextImageRelation = TextImageRelation.ImageBeforeText,
				};
				b.Click += OnClassButtonClick;
				m_flowLayoutPanelClasses.Controls.Add(b);
				foreach (var cl in Application.Project.Classes)
				{
					var b2 = new Button();
					string path = string.Format(@"{0}\Classes\{1}.tif", Application.Project.Folder, cl.Name);
					if (global::System.IO.File.Exists(path))
					{
						b2.Text = "";
						b2.BackgroundImage = new Bitmap(path);
						b2.BackgroundImageLayout = ImageLayout.Stretch;
						b2.Size = new Size(50, 50);
						m_toolTip.SetToolTip(b2, cl.Name);
					}
					else
					{
						b2.Text = cl.Name;
						b2.AutoSize = true;
						b2.AutoEllipsis = true;
						b2.Image = Resources.classColor;
						b2.TextImageRelation = TextImageRelation.ImageBeforeText;
					}
					b2.Tag = cl.Name;
					b2.Click += OnClassButtonClick;
					m_flowLayoutPanelClasses.Controls.Add(b2);
				}
			}
		}

		private void UpdateMinimumScoreControls()
		{
			// Enabled only with a project, at least one classify file, and a selected tree node
			// directly under the classified branch. When enabled, the text is re-checked so the
			// recompute button reflects any pending edit.
			bool enableMinimumScore = Application.Project != null && Application.Project.ClassifyFiles.Count > 0 && m_classTreeView.SelectedNode != null && m_classTreeView.SelectedNode.Parent == m_classTreeView.m_treeNodeClassified;
			m_toolStripLabelMinimuScore.Enabled = enableMinimumScore;
			m_toolStripTextBoxMinimumScore.Enabled = enableMinimumScore;
			if (!enableMinimumScore)
				m_toolStripButtonRecomputeClassification.Enabled = false;
			else OnToolStripTextBoxMinimumScoreTextChanged(null, null);
		}

		/// <summary>
		/// Shows "&lt;project name&gt; - &lt;application name&gt;", with the localized "New
		/// Project" when the project has no name yet.
		/// </summary>
		internal void UpdateText()
		{
			if (Application.Project == null)
			{
				Text = Library.LocalizedString(Application.Name);
			}
			else
			{
				Text = string.Format("{0} - {1}", (Application.Project.ProjectName == null ? Library.LocalizedString("CB.New Project") : Application.Project.ProjectName), Library.LocalizedString(Application.Name));
			}
		}

		#endregion

		/// <summary>
		/// The setter enables Previous/Next only when a node is set, and refreshes the menus
		/// because zoom and ROI depend on the current object.
		/// </summary>
		internal Node CurrentNode
		{
			get
			{
				return m_currentNode;
			}
			set
			{

				m_currentNode = value;
				m_buttonPrevious.Enabled = (m_currentNode != null);
				m_buttonNext.Enabled = (m_currentNode != null);
				UpdateMenuItems();
			}
		}
		#endregion

		#region Selection
		/// <summary>
		/// Only views marked red are changed. The counter drops by one and the class panel is
		/// disabled when none remain selected.
		/// </summary>
		private void Deselect(ImageView iv)
		{
			if (iv.BackColor.Equals(Color.Red))
			{
				iv.BackColor = m_tableLayoutPanel.BackColor;
				m_selectedCount--;
				Application.MainForm.m_flowLayoutPanelClasses.Enabled = Application.MainForm.m_selectedCount > 0;
				Application.MainForm.m_toolStripStatusLabelItem.Text = "";
			}
		}

		/// <summary>
		/// The status text is cleared even when no view was selected.
		/// </summary>
		private void DeselectAll()
		{
			foreach (Panel p in m_tableLayoutPanel.Controls)
			{
				Deselect(p.Controls[0] as ImageView);
			}
			Application.MainForm.m_toolStripStatusLabelItem.Text = "";
		}

		/// <summary>
		/// A red background is the only record of selection; Select, Deselect and
		/// OnClassButtonClick all test that same color.
		/// </summary>
		private bool IsSelected(ImageView iv)
		{
			return iv.BackColor.Equals(Color.Red);
		}

		/// <summary>
		/// Marks the view red, counts it, and enables the class panel. If the view carries the
		/// indices property (file name, class name, list index as text), the file is found by
		/// FileName, training files first. The status then shows that object's key, class and
		/// score; for a training file with an automatic class value, that class's name replaces the
		/// list's class. Example: {"a.aso", "X", "3"} is the fourth key in a.aso's list for X.
		/// </summary>
		private void Select(ImageView iv)
		{
			if (Application.Project == null)
				return;
			if (!iv.BackColor.Equals(Color.Red))
			{
				iv.BackColor = Color.Red;
				m_selectedCount++;
				Application.MainForm.m_flowLayoutPanelClasses.Enabled = Application.MainForm.m_selectedCount > 0;
				object indicesObject = ExtendedPropertiesHelper.Value[iv, PhysicalFile.m_indicesPropertyName];
				if (indicesObject != null)
				{
					var indices = (string[])indicesObject;
					string fileName = indices[0];
					string className = indices[1];
					int listIndex = int.Parse(indices[2]);
					PhysicalFile file = null;
					foreach (var trainingFile in Application.Project.TrainingFiles)
					{
						if (trainingFile.FileName == fileName)
						{
							file = trainingFile;
							break;
						}
					}
					if (file == null)
					{
						foreach (var classifyFile in Application.Project.ClassifyFiles)
						{
							if (classifyFile.FileName == fileName)
							{
								file = classifyFile;
								break;
							}
						}
					}
					if (file != null)
					{
						var key = file.Indices(className).Keys[listIndex];
						float? score = file.GetScore(key);
						if (file.m_isTraining)
						{
							var auto = file.ClassAutoAttribute[key];
							if (auto != null)
							{
								className = Application.Project.Classes[(int)auto].Name;
							}
						}
						Application.MainForm.m_toolStripStatusLabelItem.Text = string.Format(Library.LocalizedString("{0} - Key: {1}, Class: {2}{3}"),
							file.DisplayName,
							key,
							className,
							score.HasValue ? string.Format(Library.LocalizedString(", Score = {0}"), score.Value) : "");
					}
				}
			}
		}

		#endregion

		#region Designer
		/// <summary>
		/// Standard designer disposal; the components container is disposed only on an explicit
		/// Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The multi-image page is added before the single page, which makes tab
		/// index 0 the grid and index 1 the single view; every SelectedIndex test in this file
		/// depends on that order.
		/// </summary>
		private void InitializeComponent()
		{
            var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.m_splitContainer1 = new global::System.Windows.Forms.SplitContainer();
            this.m_splitContainer2 = new global::System.Windows.Forms.SplitContainer();
            this.m_splitContainerImages = new global::System.Windows.Forms.SplitContainer();
            this.m_tabControl = new global::System.Windows.Forms.TabControl();
            this.m_tabPageMultiple = new global::System.Windows.Forms.TabPage();
            this.m_tabPageSingle = new global::System.Windows.Forms.TabPage();
            this.m_buttonNext = new global::System.Windows.Forms.Button();
            this.m_buttonPrevious = new global::System.Windows.Forms.Button();
            this.m_flowLayoutPanelClasses = new global::System.Windows.Forms.FlowLayoutPanel();
            this.m_statusStrip = new global::System.Windows.Forms.StatusStrip();
            this.m_toolStripProgressBar = new global::System.Windows.Forms.ToolStripProgressBar();
            this.m_toolStripStatusLabelItem = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.m_openOSFileDialog = new global::System.Windows.Forms.OpenFileDialog();
            this.m_openProjectFileDialog = new global::System.Windows.Forms.OpenFileDialog();
            this.m_fileToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_newProjectToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_openProjectToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_closeProjectToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemSep = new global::System.Windows.Forms.ToolStripSeparator();
            this.m_saveProjectToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_saveProjectAsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_saveClassifiedObjectsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_saveClassifiedObjectsAsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_saveACopyOfTrainingObjectsAsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripSeparator3 = new global::System.Windows.Forms.ToolStripSeparator();
            this.m_exitToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_actionsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_addClassToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_removeClassToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_renameClassToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripSeparator4 = new global::System.Windows.Forms.ToolStripSeparator();
            this.m_addFilesToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_measurementsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_classifierToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.m_classifyFilesToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_imageToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_zoomInToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_zoomOutToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.m_extendROIToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_reduceROIToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_helpToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_contentsToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            this.m_aboutClassifierBuilderToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.m_menuStrip = new global::System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new global::System.Windows.Forms.ToolStrip();
            this.m_toolStripButtonNewProject = new global::System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonOpenProject = new global::System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonSaveProject = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.m_toolStripButtonAddClass = new global::System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonAddTrainingFiles = new global::System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonSelectMeasurements = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new global::System.Windows.Forms.ToolStripSeparator();
            this.m_toolStripButtonBuildClassfier = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            this.m_toolStripButtonZoomIn = new global::System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonZoomOut = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new global::System.Windows.Forms.ToolStripSeparator();
            this.m_toolStripLabelMinimuScore = new global::System.Windows.Forms.ToolStripLabel();
            this.m_toolStripTextBoxMinimumScore = new global::System.Windows.Forms.ToolStripTextBox();
            this.m_toolStripButtonRecomputeClassification = new global::System.Windows.Forms.ToolStripButton();
            this.m_saveOSFileDialog = new global::System.Windows.Forms.SaveFileDialog();
            this.m_saveOSfolderBrowserDialog = new global::System.Windows.Forms.FolderBrowserDialog();
            this.m_saveProjectFileDialog = new global::System.Windows.Forms.SaveFileDialog();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_splitContainer1)).BeginInit();
            this.m_splitContainer1.Panel2.SuspendLayout();
            this.m_splitContainer1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_splitContainer2)).BeginInit();
            this.m_splitContainer2.Panel1.SuspendLayout();
            this.m_splitContainer2.Panel2.SuspendLayout();
            this.m_splitContainer2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_splitContainerImages)).BeginInit();
            this.m_splitContainerImages.Panel1.SuspendLayout();
            this.m_splitContainerImages.Panel2.SuspendLayout();
            this.m_splitContainerImages.SuspendLayout();
            this.m_tabControl.SuspendLayout();
            this.m_statusStrip.SuspendLayout();
            this.m_menuStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_splitContainer1
            // 
            resources.ApplyResources(this.m_splitContainer1, "m_splitContainer1");
            this.m_splitContainer1.Name = "m_splitContainer1";
            // 
            // m_splitContainer1.Panel2
            // 
            this.m_splitContainer1.Panel2.Controls.Add(this.m_splitContainer2);
            this.m_splitContainer1.TabStop = false;
            // 
            // m_splitContainer2
            // 
            this.m_splitContainer2.BackColor = global::System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this.m_splitContainer2, "m_splitContainer2");
            this.m_splitContainer2.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel2;
            this.m_splitContainer2.Name = "m_splitContainer2";
            // 
            // m_splitContainer2.Panel1
            // 
            this.m_splitContainer2.Panel1.Controls.Add(this.m_splitContainerImages);
            // 
            // m_splitContainer2.Panel2
            // 
            this.m_splitContainer2.Panel2.Controls.Add(this.m_flowLayoutPanelClasses);
            this.m_splitContainer2.TabStop = false;
            // 
            // m_splitContainerImages
            // 
            resources.ApplyResources(this.m_splitContainerImages, "m_splitContainerImages");
            this.m_splitContainerImages.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel2;
            this.m_splitContainerImages.Name = "m_splitContainerImages";
            // 
            // m_splitContainerImages.Panel1
            // 
            this.m_splitContainerImages.Panel1.Controls.Add(this.m_tabControl);
            // 
            // m_splitContainerImages.Panel2
            // 
            this.m_splitContainerImages.Panel2.BackColor = global::System.Drawing.SystemColors.Control;
            this.m_splitContainerImages.Panel2.Controls.Add(this.m_buttonNext);
            this.m_splitContainerImages.Panel2.Controls.Add(this.m_buttonPrevious);
            this.m_splitContainerImages.TabStop = false;
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_tabPageMultiple);
            this.m_tabControl.Controls.Add(this.m_tabPageSingle);
            resources.ApplyResources(this.m_tabControl, "m_tabControl");
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.SelectedIndexChanged += new global::System.EventHandler(this.OnTabControlSelectedIndexChanged);
            // 
            // m_tabPageMultiple
            // 
            resources.ApplyResources(this.m_tabPageMultiple, "m_tabPageMultiple");
            this.m_tabPageMultiple.Name = "m_tabPageMultiple";
            this.m_tabPageMultiple.UseVisualStyleBackColor = true;
            // 
            // m_tabPageSingle
            // 
            resources.ApplyResources(this.m_tabPageSingle, "m_tabPageSingle");
            this.m_tabPageSingle.Name = "m_tabPageSingle";
            this.m_tabPageSingle.UseVisualStyleBackColor = true;
            // 
            // m_buttonNext
            // 
            resources.ApplyResources(this.m_buttonNext, "m_buttonNext");
            this.m_buttonNext.BackColor = global::System.Drawing.SystemColors.Control;
            this.m_buttonNext.Name = "m_buttonNext";
            this.m_buttonNext.UseVisualStyleBackColor = false;
            this.m_buttonNext.Click += new global::System.EventHandler(this.OnButtonNextClick);
            // 
            // m_buttonPrevious
            // 
            resources.ApplyResources(this.m_buttonPrevious, "m_buttonPrevious");
            this.m_buttonPrevious.BackColor = global::System.Drawing.SystemColors.Control;
            this.m_buttonPrevious.Name = "m_buttonPrevious";
            this.m_buttonPrevious.UseVisualStyleBackColor = false;
            this.m_buttonPrevious.Click += new global::System.EventHandler(this.OnButtonPreviousClick);
            // 
            // m_flowLayoutPanelClasses
            // 
            this.m_flowLayoutPanelClasses.BackColor = global::System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_flowLayoutPanelClasses, "m_flowLayoutPanelClasses");
            this.m_flowLayoutPanelClasses.Name = "m_flowLayoutPanelClasses";
            // 
            // m_statusStrip
            // 
            this.m_statusStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripProgressBar,
            this.m_toolStripStatusLabelItem});
            resources.ApplyResources(this.m_statusStrip, "m_statusStrip");
            this.m_statusStrip.Name = "m_statusStrip";
            // 
            // m_toolStripProgressBar
            // 
            this.m_toolStripProgressBar.Name = "m_toolStripProgressBar";
            resources.ApplyResources(this.m_toolStripProgressBar, "m_toolStripProgressBar");
            // 
            // m_toolStripStatusLabelItem
            // 
            this.m_toolStripStatusLabelItem.Name = "m_toolStripStatusLabelItem";
            resources.ApplyResources(this.m_toolStripStatusLabelItem, "m_toolStripStatusLabelItem");
            // 
            // m_openOSFileDialog
            // 
            resources.ApplyResources(this.m_openOSFileDialog, "m_openOSFileDialog");
            this.m_openOSFileDialog.Multiselect = true;
            // 
            // m_openProjectFileDialog
            // 
            resources.ApplyResources(this.m_openProjectFileDialog, "m_openProjectFileDialog");
            // 
            // m_fileToolStripMenuItem
            // 
            this.m_fileToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_newProjectToolStripMenuItem,
            this.m_openProjectToolStripMenuItem,
            this.m_closeProjectToolStripMenuItem,
            this.m_toolStripMenuItemSep,
            this.m_saveProjectToolStripMenuItem,
            this.m_saveProjectAsToolStripMenuItem,
            this.m_saveClassifiedObjectsToolStripMenuItem,
            this.m_saveClassifiedObjectsAsToolStripMenuItem,
            this.m_saveACopyOfTrainingObjectsAsToolStripMenuItem,
            this.m_toolStripSeparator3,
            this.m_exitToolStripMenuItem});
            this.m_fileToolStripMenuItem.Name = "m_fileToolStripMenuItem";
            resources.ApplyResources(this.m_fileToolStripMenuItem, "m_fileToolStripMenuItem");
            // 
            // m_newProjectToolStripMenuItem
            // 
            this.m_newProjectToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.NewProject;
            this.m_newProjectToolStripMenuItem.Name = "m_newProjectToolStripMenuItem";
            resources.ApplyResources(this.m_newProjectToolStripMenuItem, "m_newProjectToolStripMenuItem");
            this.m_newProjectToolStripMenuItem.Click += new global::System.EventHandler(this.OnNewProjectToolStripMenuItemClick);
            // 
            // m_openProjectToolStripMenuItem
            // 
            this.m_openProjectToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.open;
            this.m_openProjectToolStripMenuItem.Name = "m_openProjectToolStripMenuItem";
            resources.ApplyResources(this.m_openProjectToolStripMenuItem, "m_openProjectToolStripMenuItem");
            this.m_openProjectToolStripMenuItem.Click += new global::System.EventHandler(this.OnOpenProjectToolStripMenuItemClick);
            // 
            // m_closeProjectToolStripMenuItem
            // 
            resources.ApplyResources(this.m_closeProjectToolStripMenuItem, "m_closeProjectToolStripMenuItem");
            this.m_closeProjectToolStripMenuItem.Name = "m_closeProjectToolStripMenuItem";
            this.m_closeProjectToolStripMenuItem.Click += new global::System.EventHandler(this.OnCloseProjectToolStripMenuItemClick);
            // 
            // m_toolStripMenuItemSep
            // 
            this.m_toolStripMenuItemSep.Name = "m_toolStripMenuItemSep";
            resources.ApplyResources(this.m_toolStripMenuItemSep, "m_toolStripMenuItemSep");
            // 
            // m_saveProjectToolStripMenuItem
            // 
            this.m_saveProjectToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.SaveProject;
            this.m_saveProjectToolStripMenuItem.Name = "m_saveProjectToolStripMenuItem";
            resources.ApplyResources(this.m_saveProjectToolStripMenuItem, "m_saveProjectToolStripMenuItem");
            this.m_saveProjectToolStripMenuItem.Click += new global::System.EventHandler(this.OnSaveProjectToolStripMenuItemClick);
            // 
            // m_saveProjectAsToolStripMenuItem
            // 
            this.m_saveProjectAsToolStripMenuItem.Name = "m_saveProjectAsToolStripMenuItem";
            resources.ApplyResources(this.m_saveProjectAsToolStripMenuItem, "m_saveProjectAsToolStripMenuItem");
            this.m_saveProjectAsToolStripMenuItem.Click += new global::System.EventHandler(this.OnSaveProjectAsToolStripMenuItemClick);
            // 
            // m_saveClassifiedObjectsToolStripMenuItem
            // 
            resources.ApplyResources(this.m_saveClassifiedObjectsToolStripMenuItem, "m_saveClassifiedObjectsToolStripMenuItem");
            this.m_saveClassifiedObjectsToolStripMenuItem.Name = "m_saveClassifiedObjectsToolStripMenuItem";
            this.m_saveClassifiedObjectsToolStripMenuItem.Click += new global::System.EventHandler(this.OnSaveClassifiedObjectsToolStripMenuItemClick);
            // 
            // m_saveClassifiedObjectsAsToolStripMenuItem
            // 
            resources.ApplyResources(this.m_saveClassifiedObjectsAsToolStripMenuItem, "m_saveClassifiedObjectsAsToolStripMenuItem");
            this.m_saveClassifiedObjectsAsToolStripMenuItem.Name = "m_saveClassifiedObjectsAsToolStripMenuItem";
            this.m_saveClassifiedObjectsAsToolStripMenuItem.Click += new global::System.EventHandler(this.OnSaveClassifiedObjectsAsToolStripMenuItemClick);
            // 
            // m_saveACopyOfTrainingObjectsAsToolStripMenuItem
            // 
            resources.ApplyResources(this.m_saveACopyOfTrainingObjectsAsToolStripMenuItem, "m_saveACopyOfTrainingObjectsAsToolStripMenuItem");
            this.m_saveACopyOfTrainingObjectsAsToolStripMenuItem.Name = "m_saveACopyOfTrainingObjectsAsToolStripMenuItem";
            this.m_saveACopyOfTrainingObjectsAsToolStripMenuItem.Click += new global::System.EventHandler(this.OnSaveACopyOfTrainingObjectsAsToolStripMenuItemClick);
            // 
            // m_toolStripSeparator3
            // 
            this.m_toolStripSeparator3.Name = "m_toolStripSeparator3";
            resources.ApplyResources(this.m_toolStripSeparator3, "m_toolStripSeparator3");
            // 
            // m_exitToolStripMenuItem
            // 
            this.m_exitToolStripMenuItem.Name = "m_exitToolStripMenuItem";
            resources.ApplyResources(this.m_exitToolStripMenuItem, "m_exitToolStripMenuItem");
            this.m_exitToolStripMenuItem.Click += new global::System.EventHandler(this.OnExitToolStripMenuItemClick);
            // 
            // m_actionsToolStripMenuItem
            // 
            this.m_actionsToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_addClassToolStripMenuItem,
            this.m_removeClassToolStripMenuItem,
            this.m_renameClassToolStripMenuItem,
            this.m_toolStripSeparator4,
            this.m_addFilesToolStripMenuItem,
            this.m_measurementsToolStripMenuItem,
            this.m_classifierToolStripMenuItem,
            this.toolStripMenuItem1,
            this.m_classifyFilesToolStripMenuItem});
            this.m_actionsToolStripMenuItem.Name = "m_actionsToolStripMenuItem";
            resources.ApplyResources(this.m_actionsToolStripMenuItem, "m_actionsToolStripMenuItem");
            // 
            // m_addClassToolStripMenuItem
            // 
            this.m_addClassToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.AddClass;
            this.m_addClassToolStripMenuItem.Name = "m_addClassToolStripMenuItem";
            resources.ApplyResources(this.m_addClassToolStripMenuItem, "m_addClassToolStripMenuItem");
            this.m_addClassToolStripMenuItem.Click += new global::System.EventHandler(this.OnAddClassToolStripMenuItemClick);
            // 
            // m_removeClassToolStripMenuItem
            // 
            resources.ApplyResources(this.m_removeClassToolStripMenuItem, "m_removeClassToolStripMenuItem");
            this.m_removeClassToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.RemoveClass;
            this.m_removeClassToolStripMenuItem.Name = "m_removeClassToolStripMenuItem";
            this.m_removeClassToolStripMenuItem.Click += new global::System.EventHandler(this.OnRemoveClassToolStripMenuItemClick);
            // 
            // m_renameClassToolStripMenuItem
            // 
            resources.ApplyResources(this.m_renameClassToolStripMenuItem, "m_renameClassToolStripMenuItem");
            this.m_renameClassToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.Rename;
            this.m_renameClassToolStripMenuItem.Name = "m_renameClassToolStripMenuItem";
            this.m_renameClassToolStripMenuItem.Click += new global::System.EventHandler(this.OnRenameClassToolStripMenuItemClick);
            // 
            // m_toolStripSeparator4
            // 
            this.m_toolStripSeparator4.Name = "m_toolStripSeparator4";
            resources.ApplyResources(this.m_toolStripSeparator4, "m_toolStripSeparator4");
            // 
            // m_addFilesToolStripMenuItem
            // 
            this.m_addFilesToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.AddTrainingFiles;
            this.m_addFilesToolStripMenuItem.Name = "m_addFilesToolStripMenuItem";
            resources.ApplyResources(this.m_addFilesToolStripMenuItem, "m_addFilesToolStripMenuItem");
            this.m_addFilesToolStripMenuItem.Click += new global::System.EventHandler(this.OnAddFilesToolStripMenuItemClick);
            // 
            // m_measurementsToolStripMenuItem
            // 
            this.m_measurementsToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.SelectMeasurements;
            this.m_measurementsToolStripMenuItem.Name = "m_measurementsToolStripMenuItem";
            resources.ApplyResources(this.m_measurementsToolStripMenuItem, "m_measurementsToolStripMenuItem");
            this.m_measurementsToolStripMenuItem.Click += new global::System.EventHandler(this.OnMeasurementsToolStripMenuItemClick);
            // 
            // m_classifierToolStripMenuItem
            // 
            this.m_classifierToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.BuildClassifier;
            this.m_classifierToolStripMenuItem.Name = "m_classifierToolStripMenuItem";
            resources.ApplyResources(this.m_classifierToolStripMenuItem, "m_classifierToolStripMenuItem");
            this.m_classifierToolStripMenuItem.Click += new global::System.EventHandler(this.OnClassifierToolStripMenuItemClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // m_classifyFilesToolStripMenuItem
            // 
            resources.ApplyResources(this.m_classifyFilesToolStripMenuItem, "m_classifyFilesToolStripMenuItem");
            this.m_classifyFilesToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.RunClassifier;
            this.m_classifyFilesToolStripMenuItem.Name = "m_classifyFilesToolStripMenuItem";
            this.m_classifyFilesToolStripMenuItem.Click += new global::System.EventHandler(this.OnClassifyFilesToolStripMenuItemClick);
            // 
            // m_imageToolStripMenuItem
            // 
            this.m_imageToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_zoomInToolStripMenuItem,
            this.m_zoomOutToolStripMenuItem,
            this.m_toolStripSeparator1,
            this.m_extendROIToolStripMenuItem,
            this.m_reduceROIToolStripMenuItem});
            this.m_imageToolStripMenuItem.Name = "m_imageToolStripMenuItem";
            resources.ApplyResources(this.m_imageToolStripMenuItem, "m_imageToolStripMenuItem");
            // 
            // m_zoomInToolStripMenuItem
            // 
            resources.ApplyResources(this.m_zoomInToolStripMenuItem, "m_zoomInToolStripMenuItem");
            this.m_zoomInToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.ZoomIn;
            this.m_zoomInToolStripMenuItem.Name = "m_zoomInToolStripMenuItem";
            this.m_zoomInToolStripMenuItem.Click += new global::System.EventHandler(this.OnZoomInToolStripMenuItemClick);
            // 
            // m_zoomOutToolStripMenuItem
            // 
            resources.ApplyResources(this.m_zoomOutToolStripMenuItem, "m_zoomOutToolStripMenuItem");
            this.m_zoomOutToolStripMenuItem.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.ZoomOut;
            this.m_zoomOutToolStripMenuItem.Name = "m_zoomOutToolStripMenuItem";
            this.m_zoomOutToolStripMenuItem.Click += new global::System.EventHandler(this.OnZoomOutToolStripMenuItemClick);
            // 
            // m_toolStripSeparator1
            // 
            this.m_toolStripSeparator1.Name = "m_toolStripSeparator1";
            resources.ApplyResources(this.m_toolStripSeparator1, "m_toolStripSeparator1");
            // 
            // m_extendROIToolStripMenuItem
            // 
            this.m_extendROIToolStripMenuItem.Name = "m_extendROIToolStripMenuItem";
            resources.ApplyResources(this.m_extendROIToolStripMenuItem, "m_extendROIToolStripMenuItem");
            this.m_extendROIToolStripMenuItem.Click += new global::System.EventHandler(this.OnExtendROIToolStripMenuItemClick);
            // 
            // m_reduceROIToolStripMenuItem
            // 
            this.m_reduceROIToolStripMenuItem.Name = "m_reduceROIToolStripMenuItem";
            resources.ApplyResources(this.m_reduceROIToolStripMenuItem, "m_reduceROIToolStripMenuItem");
            this.m_reduceROIToolStripMenuItem.Click += new global::System.EventHandler(this.OnReduceROIToolStripMenuItemClick);
            // 
            // m_helpToolStripMenuItem
            // 
            this.m_helpToolStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_contentsToolStripMenuItem,
            this.m_toolStripSeparator2,
            this.m_aboutClassifierBuilderToolStripMenuItem});
            this.m_helpToolStripMenuItem.Name = "m_helpToolStripMenuItem";
            resources.ApplyResources(this.m_helpToolStripMenuItem, "m_helpToolStripMenuItem");
            // 
            // m_contentsToolStripMenuItem
            // 
            this.m_contentsToolStripMenuItem.Name = "m_contentsToolStripMenuItem";
            resources.ApplyResources(this.m_contentsToolStripMenuItem, "m_contentsToolStripMenuItem");
            this.m_contentsToolStripMenuItem.Click += new global::System.EventHandler(this.OnHelpContents);
            // 
            // m_toolStripSeparator2
            // 
            this.m_toolStripSeparator2.Name = "m_toolStripSeparator2";
            resources.ApplyResources(this.m_toolStripSeparator2, "m_toolStripSeparator2");
            // 
            // m_aboutClassifierBuilderToolStripMenuItem
            // 
            this.m_aboutClassifierBuilderToolStripMenuItem.Name = "m_aboutClassifierBuilderToolStripMenuItem";
            resources.ApplyResources(this.m_aboutClassifierBuilderToolStripMenuItem, "m_aboutClassifierBuilderToolStripMenuItem");
            this.m_aboutClassifierBuilderToolStripMenuItem.Click += new global::System.EventHandler(this.OnHelpAbout);
            // 
            // m_menuStrip
            // 
            this.m_menuStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_fileToolStripMenuItem,
            this.m_actionsToolStripMenuItem,
            this.m_imageToolStripMenuItem,
            this.m_helpToolStripMenuItem});
            resources.ApplyResources(this.m_menuStrip, "m_menuStrip");
            this.m_menuStrip.Name = "m_menuStrip";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripButtonNewProject,
            this.m_toolStripButtonOpenProject,
            this.m_toolStripButtonSaveProject,
            this.toolStripSeparator1,
            this.m_toolStripButtonAddClass,
            this.m_toolStripButtonAddTrainingFiles,
            this.m_toolStripButtonSelectMeasurements,
            this.toolStripSeparator3,
            this.m_toolStripButtonBuildClassfier,
            this.toolStripSeparator2,
            this.m_toolStripButtonZoomIn,
            this.m_toolStripButtonZoomOut,
            this.toolStripSeparator4,
            this.m_toolStripLabelMinimuScore,
            this.m_toolStripTextBoxMinimumScore,
            this.m_toolStripButtonRecomputeClassification});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // m_toolStripButtonNewProject
            // 
            this.m_toolStripButtonNewProject.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonNewProject.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.NewProject;
            resources.ApplyResources(this.m_toolStripButtonNewProject, "m_toolStripButtonNewProject");
            this.m_toolStripButtonNewProject.Name = "m_toolStripButtonNewProject";
            this.m_toolStripButtonNewProject.Click += new global::System.EventHandler(this.OnToolStripButtonNewProjectClick);
            // 
            // m_toolStripButtonOpenProject
            // 
            this.m_toolStripButtonOpenProject.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonOpenProject.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.open;
            resources.ApplyResources(this.m_toolStripButtonOpenProject, "m_toolStripButtonOpenProject");
            this.m_toolStripButtonOpenProject.Name = "m_toolStripButtonOpenProject";
            this.m_toolStripButtonOpenProject.Click += new global::System.EventHandler(this.OnToolStripButtonOpenProjectClick);
            // 
            // m_toolStripButtonSaveProject
            // 
            this.m_toolStripButtonSaveProject.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonSaveProject.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.SaveProject;
            resources.ApplyResources(this.m_toolStripButtonSaveProject, "m_toolStripButtonSaveProject");
            this.m_toolStripButtonSaveProject.Name = "m_toolStripButtonSaveProject";
            this.m_toolStripButtonSaveProject.Click += new global::System.EventHandler(this.OnToolStripButtonSaveProjectClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // m_toolStripButtonAddClass
            // 
            this.m_toolStripButtonAddClass.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonAddClass.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.AddClass;
            resources.ApplyResources(this.m_toolStripButtonAddClass, "m_toolStripButtonAddClass");
            this.m_toolStripButtonAddClass.Name = "m_toolStripButtonAddClass";
            this.m_toolStripButtonAddClass.Click += new global::System.EventHandler(this.OnToolStripButtonAddClassClick);
            // 
            // m_toolStripButtonAddTrainingFiles
            // 
            this.m_toolStripButtonAddTrainingFiles.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonAddTrainingFiles.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.AddTrainingFiles;
            resources.ApplyResources(this.m_toolStripButtonAddTrainingFiles, "m_toolStripButtonAddTrainingFiles");
            this.m_toolStripButtonAddTrainingFiles.Name = "m_toolStripButtonAddTrainingFiles";
            this.m_toolStripButtonAddTrainingFiles.Click += new global::System.EventHandler(this.OnToolStripButtonAddTrainingFilesClick);
            // 
            // m_toolStripButtonSelectMeasurements
            // 
            this.m_toolStripButtonSelectMeasurements.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonSelectMeasurements.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.SelectMeasurements;
            resources.ApplyResources(this.m_toolStripButtonSelectMeasurements, "m_toolStripButtonSelectMeasurements");
            this.m_toolStripButtonSelectMeasurements.Name = "m_toolStripButtonSelectMeasurements";
            this.m_toolStripButtonSelectMeasurements.Click += new global::System.EventHandler(this.OnToolStripButtonSelectMeasurementsClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // m_toolStripButtonBuildClassfier
            // 
            this.m_toolStripButtonBuildClassfier.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonBuildClassfier.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.BuildClassifier;
            resources.ApplyResources(this.m_toolStripButtonBuildClassfier, "m_toolStripButtonBuildClassfier");
            this.m_toolStripButtonBuildClassfier.Name = "m_toolStripButtonBuildClassfier";
            this.m_toolStripButtonBuildClassfier.Click += new global::System.EventHandler(this.OnToolStripButtonBuildClassfierClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // m_toolStripButtonZoomIn
            // 
            this.m_toolStripButtonZoomIn.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.m_toolStripButtonZoomIn, "m_toolStripButtonZoomIn");
            this.m_toolStripButtonZoomIn.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.ZoomIn;
            this.m_toolStripButtonZoomIn.Name = "m_toolStripButtonZoomIn";
            this.m_toolStripButtonZoomIn.Click += new global::System.EventHandler(this.OnToolStripButtonZoomInClick);
            // 
            // m_toolStripButtonZoomOut
            // 
            this.m_toolStripButtonZoomOut.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.m_toolStripButtonZoomOut, "m_toolStripButtonZoomOut");
            this.m_toolStripButtonZoomOut.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.ZoomOut;
            this.m_toolStripButtonZoomOut.Name = "m_toolStripButtonZoomOut";
            this.m_toolStripButtonZoomOut.Click += new global::System.EventHandler(this.OnToolStripButtonZoomOutClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // m_toolStripLabelMinimuScore
            // 
            this.m_toolStripLabelMinimuScore.Name = "m_toolStripLabelMinimuScore";
            resources.ApplyResources(this.m_toolStripLabelMinimuScore, "m_toolStripLabelMinimuScore");
            // 
            // m_toolStripTextBoxMinimumScore
            // 
            resources.ApplyResources(this.m_toolStripTextBoxMinimumScore, "m_toolStripTextBoxMinimumScore");
            this.m_toolStripTextBoxMinimumScore.Name = "m_toolStripTextBoxMinimumScore";
            this.m_toolStripTextBoxMinimumScore.LostFocus += new global::System.EventHandler(this.OnToolStripTextBoxMinimumScoreLostFocus);
            this.m_toolStripTextBoxMinimumScore.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.OnToolStripTextBoxMinimumScoreKeyPress);
            this.m_toolStripTextBoxMinimumScore.TextChanged += new global::System.EventHandler(this.OnToolStripTextBoxMinimumScoreTextChanged);
            // 
            // m_toolStripButtonRecomputeClassification
            // 
            this.m_toolStripButtonRecomputeClassification.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.m_toolStripButtonRecomputeClassification, "m_toolStripButtonRecomputeClassification");
            this.m_toolStripButtonRecomputeClassification.Name = "m_toolStripButtonRecomputeClassification";
            this.m_toolStripButtonRecomputeClassification.Click += new global::System.EventHandler(this.OnToolStripButtonRecomputeClassificationClick);
            // 
            // m_saveOSFileDialog
            // 
            resources.ApplyResources(this.m_saveOSFileDialog, "m_saveOSFileDialog");
            // 
            // m_saveOSfolderBrowserDialog
            // 
            resources.ApplyResources(this.m_saveOSfolderBrowserDialog, "m_saveOSfolderBrowserDialog");
            // 
            // m_saveProjectFileDialog
            // 
            resources.ApplyResources(this.m_saveProjectFileDialog, "m_saveProjectFileDialog");
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.m_statusStrip);
            this.Controls.Add(this.m_menuStrip);
            this.MainMenuStrip = this.m_menuStrip;
            this.Name = "MainForm";
            this.m_splitContainer1.Panel2.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_splitContainer1)).EndInit();
            this.m_splitContainer1.ResumeLayout(false);
            this.m_splitContainer2.Panel1.ResumeLayout(false);
            this.m_splitContainer2.Panel2.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_splitContainer2)).EndInit();
            this.m_splitContainer2.ResumeLayout(false);
            this.m_splitContainerImages.Panel1.ResumeLayout(false);
            this.m_splitContainerImages.Panel2.ResumeLayout(false);
            this.m_splitContainerImages.Panel2.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_splitContainerImages)).EndInit();
            this.m_splitContainerImages.ResumeLayout(false);
            this.m_tabControl.ResumeLayout(false);
            this.m_statusStrip.ResumeLayout(false);
            this.m_statusStrip.PerformLayout();
            this.m_menuStrip.ResumeLayout(false);
            this.m_menuStrip.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#region Designer Variables
		StatusStrip m_statusStrip;
		ToolStripProgressBar m_toolStripProgressBar;
		OpenFileDialog m_openOSFileDialog;
		OpenFileDialog m_openProjectFileDialog;
		SplitContainer m_splitContainer1;
		SplitContainer m_splitContainer2;
		FlowLayoutPanel m_flowLayoutPanelClasses;
		Button m_buttonNext;
		Button m_buttonPrevious;
		SplitContainer m_splitContainerImages;
		/// <summary>
		/// SelectedIndex 0 is the multi-image grid and 1 is the single view, from the order pages
		/// are added in InitializeComponent.
		/// </summary>
		TabControl m_tabControl;
		TabPage m_tabPageSingle;
		TabPage m_tabPageMultiple;
		ToolStripStatusLabel m_toolStripStatusLabelItem;
		ToolStripMenuItem m_fileToolStripMenuItem;
		ToolStripMenuItem m_newProjectToolStripMenuItem;
		ToolStripMenuItem m_openProjectToolStripMenuItem;
		ToolStripSeparator m_toolStripMenuItemSep;
		ToolStripMenuItem m_saveProjectToolStripMenuItem;
		ToolStripSeparator m_toolStripSeparator3;
		ToolStripMenuItem m_exitToolStripMenuItem;
		ToolStripMenuItem m_actionsToolStripMenuItem;
		ToolStripMenuItem m_addClassToolStripMenuItem;
		ToolStripMenuItem m_removeClassToolStripMenuItem;
		ToolStripMenuItem m_renameClassToolStripMenuItem;
		ToolStripSeparator m_toolStripSeparator4;
		ToolStripMenuItem m_addFilesToolStripMenuItem;
		ToolStripMenuItem m_measurementsToolStripMenuItem;
		ToolStripMenuItem m_classifierToolStripMenuItem;
		ToolStripSeparator toolStripMenuItem1;
		ToolStripMenuItem m_classifyFilesToolStripMenuItem;
		ToolStripMenuItem m_imageToolStripMenuItem;
		ToolStripMenuItem m_zoomInToolStripMenuItem;
		ToolStripMenuItem m_zoomOutToolStripMenuItem;
		ToolStripSeparator m_toolStripSeparator1;
		ToolStripMenuItem m_extendROIToolStripMenuItem;
		ToolStripMenuItem m_reduceROIToolStripMenuItem;
		ToolStripMenuItem m_helpToolStripMenuItem;
		ToolStripMenuItem m_contentsToolStripMenuItem;
		ToolStripSeparator m_toolStripSeparator2;
		ToolStripMenuItem m_aboutClassifierBuilderToolStripMenuItem;
		MenuStrip m_menuStrip;
		private ToolStrip toolStrip1;
		private ToolStripButton m_toolStripButtonNewProject;
		private ToolStripButton m_toolStripButtonOpenProject;
		private ToolStripButton m_toolStripButtonSaveProject;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton m_toolStripButtonAddClass;
		private ToolStripButton m_toolStripButtonAddTrainingFiles;
		private ToolStripButton m_toolStripButtonBuildClassfier;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton m_toolStripButtonZoomIn;
		private ToolStripButton m_toolStripButtonZoomOut;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton m_toolStripButtonSelectMeasurements;
		private ToolStripLabel m_toolStripLabelMinimuScore;
		private ToolStripTextBox m_toolStripTextBoxMinimumScore;
		private ToolStripButton m_toolStripButtonRecomputeClassification;
		internal ToolStripMenuItem m_saveClassifiedObjectsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator4;
		internal ToolStripMenuItem m_closeProjectToolStripMenuItem;
		internal ToolStripMenuItem m_saveClassifiedObjectsAsToolStripMenuItem;
		private SaveFileDialog m_saveOSFileDialog;
		FolderBrowserDialog m_saveOSfolderBrowserDialog;
		internal ToolStripMenuItem m_saveACopyOfTrainingObjectsAsToolStripMenuItem;
		private ToolStripMenuItem m_saveProjectAsToolStripMenuItem;
		private SaveFileDialog m_saveProjectFileDialog;
		#endregion

		/// <summary>
		/// Cursor over one class's objects across a list of files, training or classify.
		/// (m_fileIndex, m_listIndex) addresses a file in m_files and a position in that file's
		/// Indices(m_name) list, and a file index of -1 means no object. The first-in-page pair
		/// records where the current grid page or single view began. Next and Previous move the
		/// cursor across files; UpdateImages draws from it.
		/// </summary>
		internal class Node
		{
			Class m_class;
			/// <summary>
			/// Class name used to look up each file's object list; Application.NotClassified for
			/// the class-less node, and updated on rename.
			/// </summary>
			internal string m_name;
			internal Jaltevio.System.Collections.Generic.StrongCollection<PhysicalFile> m_files;

			/// <summary>
			/// Stays -1 until Next finds a file holding objects of this class, and returns to -1
			/// when none does.
			/// </summary>
			internal int m_fileIndex = -1;
			internal int m_listIndex = -1;

			/// <summary>
			/// Written by UpdateImages; read back through FirstItemInPage to redraw or step from
			/// the page start.
			/// </summary>
			int m_firstInPageFileIndex = -1;
			int m_firstInPageListIndex = -1;

			/// <summary>
			/// Plain pair of indices. CurrentItem hands out a new copy each time, so a saved Item
			/// can be assigned back to restore the cursor, and grid views keep their own copy in
			/// Tag.
			/// </summary>
			internal class Item
			{
				internal Item(int fileIndex, int listIndex)
				{
					m_fileIndex = fileIndex;
					m_listIndex = listIndex;
				}
				internal int m_fileIndex;
				internal int m_listIndex;
			}

			/// <summary>
			/// Subscribes to the class's renames, then calls Next(false) to place the cursor on the
			/// first object of the class, if any file has one.
			/// </summary>
			internal Node(Class cl, Jaltevio.System.Collections.Generic.StrongCollection<PhysicalFile> files)
			{
				m_class = cl;
				m_name = m_class == null ? Application.NotClassified : m_class.Name;
				m_files = files;
				if (m_class != null)
					m_class.PropertyChanged += OnClassPropertyChanged;
				Next(false);
			}
			/// <summary>
			/// On a rename while this node is on screen, every pooled view whose indices property
			/// names the old class gets the new name, so Select can still find the object's list.
			/// The comparison uses m_name before it is updated at the end.
			/// </summary>
			private void OnClassPropertyChanged(object sender, IPropertyChangedEventArgs e)
			{
				if (e.PropertyName == "Name")
				{
					if (Application.MainForm.CurrentNode == this)
					{
						foreach (var iv in Application.MainForm.m_imageViews)
						{
							object indices = ExtendedPropertiesHelper.Value[iv, PhysicalFile.m_indicesPropertyName];
							if (indices != null)
							{
								var ind = (string[])indices;
								var name = ind[1];
								if (string.Equals(name, m_name))
									ind[1] = m_class.Name;

								ExtendedPropertiesHelper.Value[iv, PhysicalFile.m_indicesPropertyName] = ind;
							}
						}
					}
					m_name = m_class.Name;
				}
			}

			internal Item CurrentItem
			{
				get
				{
					return new Item(m_fileIndex, m_listIndex);
				}
				set
				{
					m_fileIndex = value.m_fileIndex;
					m_listIndex = value.m_listIndex;
				}
			}

			internal Item FirstItemInPage
			{
				get
				{
					return new Item(m_firstInPageFileIndex, m_firstInPageListIndex);
				}
			}

			/// <summary>
			/// First steps within the current file's list. Otherwise it scans later files for one
			/// with objects and lands on that file's first object. At the last file it returns
			/// false, or, with prompt, asks whether to wrap to file 0. The scan is bounded by the
			/// file count; if no file holds objects, the cursor becomes -1 and the result is true.
			/// Example: counts [2,0,3] with cursor (0,1) skip file 1 and land on (2,0).
			/// </summary>
			internal bool Next(bool prompt)
			{
				if (m_files.Count == 0)
					return false;
				if (m_fileIndex != -1)
				{
					var indices = m_files[m_fileIndex].Indices(m_name);
					if (m_listIndex < indices.Count - 1)
					{
						m_listIndex++;
						return true;
					}
				}

				int iteration = 0;
				int fileIndex = m_fileIndex;
				do
				{
					if (fileIndex + 1 == m_files.Count)
					{
						if (prompt)
						{
							if (MessageBox.Show(Library.LocalizedString("ds.The last element has been reached. Do you want to go to the first element?"), Application.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								fileIndex = 0;
							}
							else
							{
								return false;
							}
						}
						else
						{
							return false;
						}
					}
					else
					{
						fileIndex++;
					}
					var indices = m_files[fileIndex].Indices(m_name);
					if (indices.Count > 0)
					{
						m_fileIndex = fileIndex;
						m_listIndex = 0;
						return true;
					}
					iteration++;
				} while (iteration < m_files.Count);
				m_fileIndex = -1;
				return true;
			}

			/// <summary>
			/// Mirror of Next: steps back within the list, else lands on the last object of the
			/// nearest earlier file that has any. fileIndex &lt;= 0 covers both the first file and
			/// the -1 state. Example: counts [2,0,3] with cursor (2,0) skip file 1 and land on
			/// (0,1).
			/// </summary>
			internal bool Previous(bool prompt)
			{
				if (m_files.Count == 0)
					return false;
				if (m_fileIndex != -1)
				{
					var indices = m_files[m_fileIndex].Indices(m_name);
					if (m_listIndex > 0)
					{
						m_listIndex--;
						return true;
					}
				}

				int iteration = 0;
				int fileIndex = m_fileIndex;
				do
				{
					if (fileIndex <= 0)
					{
						if (prompt)
						{
							if (MessageBox.Show(Library.LocalizedString("ds.The last element has been reached. Do you want to go to the last element?"), Application.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								fileIndex = m_files.Count - 1;
							}
							else
							{
								return false;
							}
						}
						else
						{
							return false;
						}
					}
					else
					{
						fileIndex--;
					}
					var indices = m_files[fileIndex].Indices(m_name);
					if (indices.Count > 0)
					{
						m_fileIndex = fileIndex;
						m_listIndex = indices.Count - 1;
						return true;
					}
					iteration++;
				} while (iteration < m_files.Count);
				m_fileIndex = -1;
				return true;
			}

			/// <summary>
			/// Clears the selection state and status, then draws for the active tab. Tab 1 fills
			/// the single view with the current object, shows its status and enables the class
			/// panel. The grid fills views from the cursor forward or backward until the panel
			/// refuses an image or the cursor cannot move. Each view is tagged with its Item. A
			/// backward fill inserts at position 0 so the page still reads in order.
			/// </summary>
			internal void UpdateImages(bool forward)
			{
				if (Application.Project == null)
					return;

				// Every grid view is recreated or recolored below, so any previous selection is
				// gone.
				Application.MainForm.m_selectedCount = 0;
				Application.MainForm.m_flowLayoutPanelClasses.Enabled = false;

				Application.MainForm.m_toolStripStatusLabelItem.Text = "";

				if (Application.MainForm.m_tabControl.SelectedIndex == 1)
				{
					using (new PropertyRestore(Application.MainForm.m_imageView, "SuspendUpdate", true))
					{
						Application.MainForm.m_imageView.Data.Clear();
						if (m_fileIndex == -1)
						{
							// With nothing to show, the single tab's page takes the grid's
							// background color.
							Application.MainForm.m_imageView.Parent.BackColor = Application.MainForm.m_tableLayoutPanel.BackColor;
							return;
						}
						m_files[m_fileIndex].Fill(Application.MainForm.m_imageView, m_name, m_listIndex);
						var key = m_files[m_fileIndex].Indices(m_name).Keys[m_listIndex];
						float? score = m_files[m_fileIndex].GetScore(key);
						string name = m_name;
						// A training object can carry an automatic class value; when present, that
						// class's name is shown instead of the list's class.
						if (m_files[m_fileIndex].m_isTraining)
						{
							var auto = m_files[m_fileIndex].ClassAutoAttribute[key];
							if (auto != null)
							{
								name = Application.Project.Classes[(int)auto].Name;
							}
						}
						Application.MainForm.m_toolStripStatusLabelItem.Text = string.Format(Library.LocalizedString("{0} - Key: {1}, Class: {2}{3}"), m_files[m_fileIndex].DisplayName, key, name,
							score.HasValue ? string.Format(Library.LocalizedString(", Score = {0}"), score.Value) : "");
						m_firstInPageFileIndex = m_fileIndex;
						m_firstInPageListIndex = m_listIndex;
						Application.MainForm.m_flowLayoutPanelClasses.Enabled = true;
					}
				}
				else
				{
					var panel = Application.MainForm.m_tableLayoutPanel;
					panel.SuspendUpdate = true;
					panel.Clear();
					if (m_fileIndex == -1)
					{
						panel.SuspendUpdate = false;
						return;
					}

					// nbImages ends equal to the number of views inserted, or one less when the
					// loop stopped because the cursor could not move. The resume loop therefore
					// runs through index nbImages inclusive, which also covers a view prepared for
					// an object that did not fit.
					int nbImages = 0;
					int presentFileIndex = m_fileIndex;
					int presentListIndex = m_listIndex;

					m_firstInPageFileIndex = m_fileIndex;
					m_firstInPageListIndex = m_listIndex;

					while (true)
					{
						// Guards against a cursor that already points past either end of the
						// current file's list.
						if (forward && m_listIndex >= m_files[m_fileIndex].Indices(m_name).Count)
							break;
						if (!forward && m_listIndex < 0)
							break;
						ImageView imageView;
						// The pool grows only when a page needs more views than any earlier page
						// did; scrollbars, the click handler and the context menu are attached
						// once, at creation.
						if (Application.MainForm.m_imageViews.Count <= nbImages)
						{
							imageView = new ImageView();

							Application.MainForm.m_imageViews.Add(imageView);
							imageView.HScrollBarVisible = imageView.VScrollBarVisible = ScrollBarVisibleEnum.sbvAlways;
							imageView.MouseClick += OnImageViewClick;
							imageView.ContextMenuStrip = Application.MainForm.m_contextMenuStrip;
						}
						else
						{
							imageView = Application.MainForm.m_imageViews[nbImages];
						}
						imageView.SuspendUpdate = true;
						imageView.Data.Clear();
						var size = m_files[m_fileIndex].GetSize(m_name, m_listIndex);
						// Example: a 60x40 object gives a 64x44 view placed at (2,2) inside a
						// 68x48 panel; the 2-pixel margin of view background shows as the red
						// frame when the view is selected.
						imageView.Size = new Size(size.Width + 4, size.Height + 4);
						imageView.BackColor = panel.BackColor;
						imageView.Location = new Point(2, 2);
						var panelInsert = new Panel();
						panelInsert.Size = new Size(imageView.Width + 4, imageView.Height + 4);
						panelInsert.Controls.Add(imageView);
						m_files[m_fileIndex].Fill(imageView, m_name, m_listIndex, true);
						// When the panel refuses the image, the cursor steps back over the object
						// that was left out, so it rests on the last object drawn.
						if (!panel.Insert(forward ? nbImages : 0, panelInsert))
						{
							if (forward)
								Previous(false);
							else
								Next(false);
							break;
						}

						// The snapshot is taken before the cursor moves on, so the Tag names the
						// object drawn in this view.
						imageView.Tag = this.CurrentItem;

						if (forward)
						{
							if (!Next(false))
							{
								break;
							}
						}
						else
						{
							if (!Previous(false))
							{
								break;
							}
						}
						nbImages++;
					}
					panel.SuspendUpdate = false;
					for (int i = 0; i <= nbImages; i++)
					{
						Application.MainForm.m_imageViews[i].SuspendUpdate = false;
					}
					// After a backward fill the cursor sits on the earliest object drawn, which
					// becomes the page start. The cursor then goes back to where the fill began,
					// the page's last object.
					if (!forward)
					{
						m_firstInPageFileIndex = m_fileIndex;
						m_firstInPageListIndex = m_listIndex;
						m_listIndex = presentListIndex;
						m_fileIndex = presentFileIndex;
					}
				}
			}

			/// <summary>
			/// Left button only. Ctrl toggles one view. A plain click on an unselected view
			/// replaces the whole selection, and on a selected view changes nothing. The test is
			/// for Control alone, so Ctrl+Shift counts as a plain click.
			/// </summary>
			private void OnImageViewClick(object sender, MouseEventArgs e)
			{
				if (e.Button != MouseButtons.Left)
					return;
				if (Control.ModifierKeys == Keys.Control)
				{
					if (Application.MainForm.IsSelected(sender as ImageView))
					{
						Application.MainForm.Deselect(sender as ImageView);
					}
					else
					{
						Application.MainForm.Select(sender as ImageView);
					}
				}
				else
				{
					if (!Application.MainForm.IsSelected(sender as ImageView))
					{
						Application.MainForm.DeselectAll();
						Application.MainForm.Select(sender as ImageView);
					}
				}
			}

			/// <summary>
			/// The Item's list position is turned into a key through this node's class list, and
			/// that key is reclassified; the file is marked modified for the next save prompt.
			/// </summary>
			internal void SetClass(Item item, string newClass, int classIndex)
			{
				m_files[item.m_fileIndex].SetClass(m_files[item.m_fileIndex].Indices(m_name).Keys[item.m_listIndex], newClass, classIndex);
				m_files[item.m_fileIndex].Modified = true;
			}

			/// <summary>
			/// Every list position is turned into a key, grouped by file, before any class changes,
			/// so all positions are read against the same unchanged lists. The class index is
			/// looked up once. Nothing happens without a project.
			/// </summary>
			internal void SetClass(List<Item> items, string newClass)
			{
				if (Application.Project == null)
					return;
				var fileToKey = new Dictionary<PhysicalFile, List<Key>>();
				foreach (var item in items)
				{
					var file = m_files[item.m_fileIndex];
					if (!fileToKey.ContainsKey(file))
					{
						fileToKey.Add(file, new List<Key>());
					}
					fileToKey[file].Add(file.Indices(m_name).Keys[item.m_listIndex]);
				}
				int classIndex = Application.Project.GetClassIndex(newClass);
				foreach (var file in fileToKey.Keys)
				{
					foreach (var key in fileToKey[file])
					{
						file.SetClass(key, newClass, classIndex);
						file.Modified = true;
					}
				}
			}
		}

		#endregion
	}
}
