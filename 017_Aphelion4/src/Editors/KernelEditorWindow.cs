/*
 * Lets the user pick, edit, save and delete the named kernels in Application.Project.Kernels
 * through a weight grid (m_kernelView) whose size follows the two size spinners. The name combo
 * lists each project kernel by its localized name. Picking an entry loads the matching kernel into
 * the grid through ShowKernel, and a name with no match gets a blank grid from
 * CreateNewKernelView. OK writes the grid back with SaveKernel and hides the form. Cancel and the
 * close box both go through CancelKernel, which asks before dropping edits; a close-box close is
 * always cancelled and the form hidden, so its state survives to the next showing.
 */
using Jaltevio.Geometry;
using Jaltevio.System;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aphelion4.Editors
{
	public partial class KernelEditorWindow : Form
	{
		#region Init And Show

		public KernelEditorWindow()
		{
			InitializeComponent();

			m_buttonDelete.Image = Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Delete") as Bitmap;
			m_toolTip.SetToolTip(m_buttonDelete, Jaltevio.Library.LocalizedString("KernelEditorWindow.Click to delete this kernel"));

			m_splitContainerLow.Panel1.Controls.Add(m_kernelView);
			m_labelOrigin.ForeColor = m_originColor;

			// The grid starts with every weight at 0 and centred in the lower panel before any
			// kernel is chosen.
			InitKernelView(0);
			m_comboBoxName.Items.Clear();
			foreach (Kernel kernel in Application.Project.Kernels)
			{
				m_comboBoxName.Items.Add(ExtendedPropertiesHelper.Name[kernel].LocalizedString);
			}
			if (Application.Project.Kernels.Count > 0)
			{
				m_comboBoxName.SelectedIndex = 0;
			}
			else
			{
				m_comboBoxName.SelectedIndex = -1;
			}
			// The handler is attached only after the first selection is set, so setting index 0
			// above does not run OnSelectedIndexChanged.
			m_comboBoxName.SelectedIndexChanged += OnSelectedIndexChanged;
		}

		/// <summary>
		/// Names are compared by their localized string, and the first kernel that matches wins. A
		/// typed name with no match resets the grid to the current spinner size.
		/// </summary>
		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			// Load the kernel matching the selected name
			foreach (Kernel kernel in Application.Project.Kernels)
			{
				if (ExtendedPropertiesHelper.Name[kernel].LocalizedString == m_comboBoxName.Text)
				{
					m_kernel = kernel;
					ShowKernel(m_kernel);
					return;
				}
			}

			// no kernel with this name: create a new one
			CreateNewKernelView();
		}

		/// <summary>
		/// Centres the grid on each axis where the panel is larger than the grid, and keeps the
		/// current position otherwise. Example: panel width 300 and grid width 100 give x = 150 -
		/// 50 = 100.
		/// </summary>
		private void InitKernelView(double value)
		{
			m_kernelView.ValuesInit(value);

			int x = m_kernelView.Location.X;
			int y = m_kernelView.Location.Y;

			if (m_splitContainerLow.Panel1.Size.Width > m_kernelView.Size.Width)
			{
				x = m_splitContainerLow.Panel1.Size.Width / 2 - (m_kernelView.Size.Width / 2);
			}
			if (m_splitContainerLow.Panel1.Size.Height > m_kernelView.Size.Height)
			{
				y = m_splitContainerLow.Panel1.Size.Height / 2 - (m_kernelView.Size.Height / 2);
			}
			m_kernelView.Location = new Point(x, y);
		}

		#endregion


		#region Public Methods

		/// <summary>
		/// Returns the kernel last loaded or saved. It is null until one of those has happened.
		/// </summary>
		public IKernel GetKernel()
		{
			return m_kernel;
		}

		public bool IntegerOnly
		{
			get
			{
				return m_kernelView.IntegerOnly;
			}
			set
			{
				m_kernelView.IntegerOnly = value;
			}
		}

		#endregion


		#region Private Methods
		/// <summary>
		/// m_close is true unless OK or Cancel has just hidden the form. OnFormClosing reads it to
		/// decide whether the unsaved-changes check must run.
		/// </summary>
		private Kernel m_kernel;
		private KernelView m_kernelView = new KernelView(3, 3, 1, 1);
		private Color m_originColor = Color.DarkOrange;
		private bool m_close = true;
		

		#region Actions

		/// <summary>
		/// The origin is half of each spinner size by integer division, so a size of 3 gives 1 and
		/// a size of 4 gives 2. Each spinner change rebuilds the grid this way, which drops all
		/// weights typed so far.
		/// </summary>
		public void CreateNewKernelView()
		{
			m_kernelView.Origin[0] = (int)m_numericUpDownSizeX.Value / 2;
			m_kernelView.Origin[1] = (int)m_numericUpDownSizeY.Value / 2;
			m_kernelView.CreateWeightsTextbox((int)m_numericUpDownSizeY.Value, (int)m_numericUpDownSizeX.Value);
			
			InitKernelView(0);
		}
		private void numericUpDownXSize_ValueChanged(object sender, EventArgs e)
		{
			CreateNewKernelView();
		}

		private void numericUpDownYSize_ValueChanged(object sender, EventArgs e)
		{
			CreateNewKernelView();
		}

		/// <summary>
		/// The spinners take the kernel's bounds size and the origin is the negated P1 corner, so
		/// P1 = (-1, -1) gives origin (1, 1). Weights are read row by row: in a 3-wide kernel, cell
		/// (x=2, y=1) takes Weights[5]. A null kernel leaves the view unchanged.
		/// </summary>
		public void ShowKernel(IKernel kernel)
		{
			if (kernel != null)
			{
				int kernelXSize;
				int kernelYSize;

				kernelXSize = (int)kernel.Bounds.Size.X;
				kernelYSize = (int)kernel.Bounds.Size.Y;
				m_numericUpDownSizeX.Value = kernelXSize;
				m_numericUpDownSizeY.Value = kernelYSize;

				m_kernelView.Origin[0] = -(int)kernel.Bounds.P1.X;
				m_kernelView.Origin[1] = -(int)kernel.Bounds.P1.Y;

				m_kernelView.CreateWeightsTextbox(kernelYSize, kernelXSize);
				double[] kernelWeights = kernel.Weights;
				int index = 0;
				for (int y = 0; y < kernelYSize; y++)
				{
					for (int x = 0; x < kernelXSize; x++)
					{
						m_kernelView.SetWeight(x, y, kernelWeights[index++]);
					}
				}
			}
		}
		/// <summary>
		/// With m_close true, the close is always cancelled and the form is only hidden if
		/// CancelKernel allows it. m_close goes back to true after every call, so each OK or Cancel
		/// skips the check only once.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// with m_close we avoid that when OK or Cancel is not pressed, not close the window
			base.OnFormClosing(e);
			if (m_close)
			{
				var cancel = CancelKernel();
				if (cancel)
				{
					Hide();
				}
				e.Cancel = true;
			}
			m_close = true;
		}

		private void OnComboBoxNameTextChanged(object sender, EventArgs e)
		{
			// OK stays disabled while the name is empty or only whitespace.
			m_buttonOK.Enabled = !string.IsNullOrEmpty(m_comboBoxName.Text.Trim());
		}

		/// <summary>
		/// A project kernel with this name is removed only after the user confirms. If no project
		/// kernel matches, the combo entry is removed without asking. The view then moves to the
		/// first remaining entry.
		/// </summary>
		private void OnButtonDeleteClick(object sender, EventArgs e)
		{
			if (m_comboBoxName.SelectedIndex >= 0)
			{
				Kernel kernel = GetKernelFromName(m_comboBoxName.Text);
				if (kernel != null)
				{
					if (MessageBox.Show(Jaltevio.Library.LocalizedString("KernelEditorWindow.Delete this kernel ?"), Application.AssemblyProduct, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					{
						return;
					}
					Application.Project.Kernels.Remove(kernel);
				}
				m_comboBoxName.Items.Remove(m_comboBoxName.Text);
				ShowFirstElement();
			}
		}

		private void OnButtonCancelClick(object sender, EventArgs e)
		{
			bool cancel = CancelKernel();
			if (cancel)
			{
				Hide();
				m_close = false;
			}
		}

		/// <summary>
		/// The name is trimmed before saving. A new name is added to the combo and selected, which
		/// makes OnSelectedIndexChanged load the kernel that was just saved.
		/// </summary>
		private void OnButtonOKClick(object sender, EventArgs e)
		{
			string name = m_comboBoxName.Text.Trim();
			SaveKernel(name);
			if (!m_comboBoxName.Items.Contains(name))
			{
				m_comboBoxName.Items.Add(name);
				m_comboBoxName.SelectedIndex = m_comboBoxName.Items.IndexOf(name);
			}
			Hide();
			m_close = false;
		}

		/// <summary>
		/// When you cancel, check if you have modified it
		/// </summary>
		/// <returns> true if you can close the window </returns>
		private bool CancelKernel()
		{
			// Returns true when the form may hide. An unsaved name counts as unmodified only if
			// the grid equals a default kernel of nine zero weights. A known name is compared with
			// its stored kernel. Answering Yes throws away the edits by reloading the stored
			// kernel or the first entry.
			string name = m_comboBoxName.Text;
			// check whether list does not contain the current name
			if (!m_comboBoxName.Items.Contains(name))
			{
				double[] defaultValue = new double[9];
				Kernel defaultKernel = new Kernel(new Box(-1, -1, 2, 2, AxisEnum.XY), defaultValue);
				if (m_kernelView.IsEqualToKernel(defaultKernel))
				{
					return true;
				}
				else
				{
					var response = MessageBox.Show("Some modifications have not been saved, do you really want to cancel?", "Info", MessageBoxButtons.YesNo);

					if (response == DialogResult.Yes)
					{
						ShowFirstElement();
						return true;
					}
					return false;
				}
			}
			// name is already in the list
			else
			{
				// look at the kernel that corresponds to the name
				for (int index = 0; index < Application.Project.Kernels.Count; index++)
				{
					IKernel kernel = Application.Project.Kernels[index];
					if (ExtendedPropertiesHelper.Name[kernel].LocalizedString == name)
					{
						// if it has not been modified
						if (m_kernelView.IsEqualToKernel((Kernel)kernel))
						{
							return true;
						}
						else
						{
							var response = MessageBox.Show("Some modifications have not been saved, do you want really to cancel?", "Info", MessageBoxButtons.YesNo);

							if (response == DialogResult.Yes)
							{
								m_kernel = GetKernelFromName(m_comboBoxName.Text);
								ShowKernel(m_kernel);
								return true;
							}
							return false;
						}
					}
				}
				// A name that is in the combo but has no project kernel is let through without
				// asking.
				return true;
			}
		}

		private void SaveKernel(string kernelName)
		{
			if (m_comboBoxName.Text != null)
			{
				// A new name registers the grid's kernel in the project. An existing kernel is
				// updated in place: its bounds are copied, then each cell from P1 up to, but not
				// including, P2 is copied from the grid's kernel.
				m_kernel = m_kernelView.GetKernel();

				if (!m_comboBoxName.Items.Contains(kernelName))
				{
					ExtendedPropertiesHelper.Name[m_kernel] = new LIString(kernelName);
					Application.Project.Kernels.Add(m_kernel);
				}
				else
				{
					// search the kernel with the name m_comboBoxName.Text, to put or leave 
					for (int index = 0; index < Application.Project.Kernels.Count; index++)
					{
						IKernel kernel = Application.Project.Kernels[index];
						if (ExtendedPropertiesHelper.Name[kernel].LocalizedString == kernelName)
						{
							// kernels are not equal
							if (!m_kernelView.IsEqualToKernel((Kernel)kernel))
							{
								// give the new values to the kernel
								kernel.Bounds.P1.X = m_kernel.Bounds.P1.X;
								kernel.Bounds.P1.Y = m_kernel.Bounds.P1.Y;
								kernel.Bounds.P2.X = m_kernel.Bounds.P2.X;
								kernel.Bounds.P2.Y = m_kernel.Bounds.P2.Y;
								ICoordinates tempCoordinate = new Coordinates(AxisEnum.XY);
								for (int y = (int)kernel.Bounds.P1.Y.Value; y < kernel.Bounds.P2.Y.Value; y++)
								{
									tempCoordinate.Y = y;
									for (int x = (int)kernel.Bounds.P1.X.Value; x < kernel.Bounds.P2.X.Value; x++)
									{
										tempCoordinate.X = x;
										kernel[tempCoordinate] = m_kernel[tempCoordinate];
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Get the kernel in Application.Project.Kernels with the specified name.
		/// </summary>
		/// <param name="kernelName">name of the kernel that you want to get</param>
		/// <returns> kernel if it exists, otherwise null</returns>
		public Kernel GetKernelFromName(string kernelName)
		{
			// no kernels
			if (Application.Project.Kernels.Count == 0)
			{
				return null;
			}
			else
			{
				foreach (Kernel kernel in Application.Project.Kernels)
				{
					if (ExtendedPropertiesHelper.Name[kernel].LocalizedString == kernelName)
					{
						return kernel;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Gives callers the name combo so they can read its names and selection.
		/// </summary>
		public ComboBox GetKernelCombo()
		{
			return m_comboBoxName;
		}
		#endregion


		#region Control Management

		/// <summary>
		/// Show the first kernel of the list, or a new one if the list is empty
		/// </summary>
		private void ShowFirstElement()
		{
			if (m_comboBoxName.Items.Count > 0)
			{
				m_comboBoxName.SelectedIndex = 0;
			}
			else
			{
				m_comboBoxName.SelectedIndex = -1;
				m_comboBoxName.Text = "Custom Kernel";
				CreateNewKernelView();
			}
		}
		#endregion


		#endregion
	}
}
