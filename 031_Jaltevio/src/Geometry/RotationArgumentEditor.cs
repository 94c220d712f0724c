/*
 * Edits a rotation argument with numeric up-downs: one angle for 2D, or elevation, azimuth and
 * roll for 3D, plus an optional center point. A change in any of the six up-downs rebuilds a
 * rotation through GetRotation and assigns it to Value, which raises ValueChanged. SetMethod reads
 * a RotationAttribute from the method to set decimal places and center visibility. It then
 * subscribes to the editor of the argument that supplies the axes. OnAxesProviderValueChanged sets
 * m_axes and m_isThreeD, which pick the 2D or 3D layout and are read back by GetRotation.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.System.Functions;

namespace Jaltevio.Geometry
{
	using Math = global::System.Math;

	#region RotationArgumentEditor
	/// <summary>
	/// Rotation argument editor.
	/// </summary>
	[EditorAttribute(typeof(Geometry.IRotation))]
	public class RotationArgumentEditor :
		UserControl,
		IArgumentEditor
	{
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="RotationArgumentEditor"/> class.
		/// </summary>
		public RotationArgumentEditor()
		{
			InitializeComponent();

			// The center panel starts collapsed, so HasCenter is false and the center fields are
			// ignored until SetMethod enables them.
			m_splitContainer.Panel2Collapsed = true;

			// The height shrinks to the splitter distance so only the angle rows show.
			Size = new global::System.Drawing.Size(Width, m_splitContainer.SplitterDistance);

			// Grouping the up-downs lets SetMethod apply one decimal-place setting per group and
			// lets the constructor wire one handler per group.
			m_angleNUDs = new NumericUpDown[] { m_numericUpDownAngleOrElevation, m_numericUpDownAzimuth, m_numericUpDownRoll };
			m_centerNUDs = new NumericUpDown[] { m_numericUpDownCenterX, m_numericUpDownCenterY, m_numericUpDownCenterZ };

			foreach ( NumericUpDown numericUpDown in m_angleNUDs)
				numericUpDown.ValueChanged += OnAngleNumericUpDownValueChanged;

			foreach (NumericUpDown numericUpDown in m_centerNUDs)
				numericUpDown.ValueChanged += OnCenterNumericUpDownValueChanged;
		}
		#endregion Construction

		#region Events
		/// <summary>
		/// Occurs when the value of the <see cref="Value"/> property changes.
		/// </summary>
		public event EventHandler ValueChanged
		{
			add
			{
				// The listener list is created only on the first subscription; Value checks it for
				// null before invoking.
				if (m_valueChanged == null)
					m_valueChanged = new WeakMulticastDelegate();
				m_valueChanged.Add(value);
			}
			remove
			{
				if (m_valueChanged != null)
					m_valueChanged.Remove(value);
			}
		}
		#endregion Events

		#region Properties
		/// <summary>
		/// <para>
		/// Gets or sets the value of argument controlled by the editor.
		/// </para>
		/// </summary>
		/// <value>
		/// The value of argument controlled by the editor.
		/// </value>
		public object Value
		{
			get
			{
				return m_value;
			}
			set
			{
				// This compares object references, and GetRotation builds a new object on every
				// call, so each up-down change raises ValueChanged.
				if (value == Value)
					return;
				// A value that is not an IRotation throws InvalidCastException here; null passes
				// the cast.
				m_value = (IRotation)value;

				if (m_valueChanged != null)
					m_valueChanged.Invoke(this, EventArgs.Empty);
			}
		}
		#endregion Properties

		#region IArgumentEditor Members
		/// <summary>
		/// <para>
		/// Sets the <see cref="Method"/> in which the editor is used.
		/// </para>
		/// </summary>
		/// <param name="method">
		/// The method in which the editor is used.
		/// </param>
		/// <param name="argIndex">
		/// The zero-based index of the argument this editor controls.
		/// </param>
		public void SetMethod(FunctionView.Method method, int argIndex)
		{
			// Without the attribute nothing changes: the center stays hidden, the designer decimal
			// places stay, and the axes stay XY.
			if ( method.MethodInfo.GetCustomAttributes(typeof(RotationAttribute), false).FirstOrDefault() is RotationAttribute rotationAttribute)
			{
				foreach (NumericUpDown numericUpDown in m_angleNUDs)
					numericUpDown.DecimalPlaces = rotationAttribute.AngleDecimalPlaces;

				foreach (NumericUpDown numericUpDown in m_centerNUDs)
					numericUpDown.DecimalPlaces = rotationAttribute.CenterDecimalPlaces;

				m_splitContainer.Panel2Collapsed = !rotationAttribute.CenterEnabled;

				// Subscribing and then calling the handler once brings the layout in line with the
				// current axes right away.
				var axesEditor = method.Editor(rotationAttribute.AxesProviderArgumentIndex);
				axesEditor.ValueChanged += OnAxesProviderValueChanged;
				OnAxesProviderValueChanged(axesEditor, EventArgs.Empty);
			}
		}
		#endregion IArgumentEditor Members

		#region Methods
		/// <summary>
		/// Raises the <see cref="Control.SizeChanged"/> event.
		/// </summary>
		/// <param name="e">
		/// Event arguments.
		/// </param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
		}
		#endregion Methods

		#region Implementation
		private void OnAngleNumericUpDownValueChanged(object sender, EventArgs e)
		{
			Value = GetRotation();
		}

		private void OnCenterNumericUpDownValueChanged(object sender, EventArgs e)
		{
			Value = GetRotation();
		}

		private void OnAxesProviderValueChanged(object sender, EventArgs e)
		{
			AxisEnum? newAxes = CoordinatesArgumentEditorBase.GetAxes(((IArgumentEditor)sender).Value);
			// A null axes result falls back to XY, which is the 2D layout.
			m_axes = newAxes ?? AxisEnum.XY;
			// Any axes value that contains the Z flag selects the 3D layout; XY alone does not.
			m_isThreeD = (m_axes & AxisEnum.Z) != 0;

			m_numericUpDownAzimuth.Visible = m_numericUpDownRoll.Visible = m_numericUpDownCenterZ.Visible = m_isThreeD;
			m_labelAzimuth.Visible = m_labelRoll.Visible = m_labelCenterZ.Visible = m_isThreeD;
			m_labelAngleOrElevation.Text = Library.LocalizedString(m_isThreeD ? "RotationArgumentEditor.Elevation(°)" : "RotationArgumentEditor.Angle(°)");

			// The height covers both panels when the center is shown, otherwise only the angle
			// panel down to the splitter.
			Size = new global::System.Drawing.Size(Width, HasCenter ? m_splitContainer.Height : m_splitContainer.SplitterDistance);
		}

		private Rotation GetRotation()
		{
			Rotation result;

			// The center is built for the current axes; coordinates not set below keep whatever
			// the CoordinatesD constructor gives them.
			CoordinatesD center = new CoordinatesD(m_axes);

			if (HasCenter)
				center.X = (double)m_numericUpDownCenterX.Value;

			if (HasCenter)
				center.Y = (double)m_numericUpDownCenterY.Value;

			if ( m_isThreeD)
			{
				if (HasCenter)
					center.Z = (double)m_numericUpDownCenterZ.Value;

				// In 3D the three angles are converted to radians and passed in elevation,
				// azimuth, roll order.
				result = new Rotation(
					ToRadians(m_numericUpDownAngleOrElevation.Value),
					ToRadians(m_numericUpDownAzimuth.Value),
					ToRadians(m_numericUpDownRoll.Value),
					center
				);
			}
			else
			{
				result = new Rotation(
					ToRadians(m_numericUpDownAngleOrElevation.Value), 
					center
				);
			}

			return result;
		}

		private bool HasCenter => !m_splitContainer.Panel2Collapsed;

		private double ToRadians(decimal angleInDegree)
		{
			// For example, 90 degrees gives 90 × π / 180 ≈ 1.5708 radians.
			return (double)angleInDegree * Math.PI / 180;
		}
		#endregion

		#region Disposing
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Disposing

		#region Initialization
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		/// <remarks>
		/// Do not modify the contents of this method with the code editor.
		/// </remarks>
		private void InitializeComponent()
		{
			this.m_numericUpDownAngleOrElevation = new global::System.Windows.Forms.NumericUpDown();
			this.m_labelAngleOrElevation = new global::System.Windows.Forms.Label();
			this.m_splitContainer = new global::System.Windows.Forms.SplitContainer();
			this.m_tableLayoutPanelAngleLabels = new global::System.Windows.Forms.TableLayoutPanel();
			this.m_labelRoll = new global::System.Windows.Forms.Label();
			this.m_labelAzimuth = new global::System.Windows.Forms.Label();
			this.m_tableLayoutPanelAngleNUDs = new global::System.Windows.Forms.TableLayoutPanel();
			this.m_numericUpDownRoll = new global::System.Windows.Forms.NumericUpDown();
			this.m_numericUpDownAzimuth = new global::System.Windows.Forms.NumericUpDown();
			this.m_tableLayoutPanelCenterNUD = new global::System.Windows.Forms.TableLayoutPanel();
			this.m_numericUpDownCenterZ = new global::System.Windows.Forms.NumericUpDown();
			this.m_numericUpDownCenterX = new global::System.Windows.Forms.NumericUpDown();
			this.m_numericUpDownCenterY = new global::System.Windows.Forms.NumericUpDown();
			this.m_tableLayoutPanelCenterLabel = new global::System.Windows.Forms.TableLayoutPanel();
			this.m_labelCenterZ = new global::System.Windows.Forms.Label();
			this.m_labelCenterX = new global::System.Windows.Forms.Label();
			this.m_labelCenterY = new global::System.Windows.Forms.Label();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownAngleOrElevation)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
			this.m_splitContainer.Panel1.SuspendLayout();
			this.m_splitContainer.Panel2.SuspendLayout();
			this.m_splitContainer.SuspendLayout();
			this.m_tableLayoutPanelAngleLabels.SuspendLayout();
			this.m_tableLayoutPanelAngleNUDs.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRoll)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownAzimuth)).BeginInit();
			this.m_tableLayoutPanelCenterNUD.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownCenterZ)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownCenterX)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownCenterY)).BeginInit();
			this.m_tableLayoutPanelCenterLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_numericUpDownAngleOrElevation
			// 
			this.m_numericUpDownAngleOrElevation.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_numericUpDownAngleOrElevation.Location = new global::System.Drawing.Point(3, 3);
			this.m_numericUpDownAngleOrElevation.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
			this.m_numericUpDownAngleOrElevation.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
			this.m_numericUpDownAngleOrElevation.Name = "m_numericUpDownAngleOrElevation";
			this.m_numericUpDownAngleOrElevation.Size = new global::System.Drawing.Size(76, 20);
			this.m_numericUpDownAngleOrElevation.TabIndex = 0;
			// 
			// m_labelAngleOrElevation
			// 
			this.m_labelAngleOrElevation.AutoSize = true;
			this.m_labelAngleOrElevation.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_labelAngleOrElevation.Location = new global::System.Drawing.Point(3, 0);
			this.m_labelAngleOrElevation.Name = "m_labelAngleOrElevation";
			this.m_labelAngleOrElevation.Size = new global::System.Drawing.Size(76, 15);
			this.m_labelAngleOrElevation.TabIndex = 1;
			this.m_labelAngleOrElevation.Text = "angle (°)";
			this.m_labelAngleOrElevation.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
			// 
			// m_splitContainer
			// 
			this.m_splitContainer.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
			            | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_splitContainer.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel1;
			this.m_splitContainer.Location = new global::System.Drawing.Point(0, 0);
			this.m_splitContainer.Name = "m_splitContainer";
			this.m_splitContainer.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
			// 
			// m_splitContainer.Panel1
			// 
			this.m_splitContainer.Panel1.Controls.Add(this.m_tableLayoutPanelAngleLabels);
			this.m_splitContainer.Panel1.Controls.Add(this.m_tableLayoutPanelAngleNUDs);
			// 
			// m_splitContainer.Panel2
			// 
			this.m_splitContainer.Panel2.Controls.Add(this.m_tableLayoutPanelCenterNUD);
			this.m_splitContainer.Panel2.Controls.Add(this.m_tableLayoutPanelCenterLabel);
			this.m_splitContainer.Size = new global::System.Drawing.Size(247, 90);
			this.m_splitContainer.SplitterDistance = 45;
			this.m_splitContainer.SplitterWidth = 1;
			this.m_splitContainer.TabIndex = 2;
			this.m_splitContainer.TabStop = false;
			// 
			// m_tableLayoutPanelAngleLabels
			// 
			this.m_tableLayoutPanelAngleLabels.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
			            | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_tableLayoutPanelAngleLabels.ColumnCount = 3;
			this.m_tableLayoutPanelAngleLabels.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 33F));
			this.m_tableLayoutPanelAngleLabels.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 33F));
			this.m_tableLayoutPanelAngleLabels.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 34F));
			this.m_tableLayoutPanelAngleLabels.Controls.Add(this.m_labelRoll, 2, 0);
			this.m_tableLayoutPanelAngleLabels.Controls.Add(this.m_labelAngleOrElevation, 0, 0);
			this.m_tableLayoutPanelAngleLabels.Controls.Add(this.m_labelAzimuth, 1, 0);
			this.m_tableLayoutPanelAngleLabels.Location = new global::System.Drawing.Point(0, 0);
			this.m_tableLayoutPanelAngleLabels.Name = "m_tableLayoutPanelAngleLabels";
			this.m_tableLayoutPanelAngleLabels.RowCount = 1;
			this.m_tableLayoutPanelAngleLabels.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelAngleLabels.Size = new global::System.Drawing.Size(250, 15);
			this.m_tableLayoutPanelAngleLabels.TabIndex = 4;
			// 
			// m_labelRoll
			// 
			this.m_labelRoll.AutoSize = true;
			this.m_labelRoll.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_labelRoll.Location = new global::System.Drawing.Point(167, 0);
			this.m_labelRoll.Name = "m_labelRoll";
			this.m_labelRoll.Size = new global::System.Drawing.Size(80, 15);
			this.m_labelRoll.TabIndex = 5;
			this.m_labelRoll.Text = "roll (°)";
			this.m_labelRoll.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
			this.m_labelRoll.Visible = false;
			// 
			// m_labelAzimuth
			// 
			this.m_labelAzimuth.AutoSize = true;
			this.m_labelAzimuth.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_labelAzimuth.Location = new global::System.Drawing.Point(85, 0);
			this.m_labelAzimuth.Name = "m_labelAzimuth";
			this.m_labelAzimuth.Size = new global::System.Drawing.Size(76, 15);
			this.m_labelAzimuth.TabIndex = 4;
			this.m_labelAzimuth.Text = "azimuth (°)";
			this.m_labelAzimuth.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
			this.m_labelAzimuth.Visible = false;
			// 
			// m_tableLayoutPanelAngleNUDs
			// 
			this.m_tableLayoutPanelAngleNUDs.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
			            | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_tableLayoutPanelAngleNUDs.ColumnCount = 3;
			this.m_tableLayoutPanelAngleNUDs.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 33F));
			this.m_tableLayoutPanelAngleNUDs.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 33F));
			this.m_tableLayoutPanelAngleNUDs.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 34F));
			this.m_tableLayoutPanelAngleNUDs.Controls.Add(this.m_numericUpDownRoll, 2, 0);
			this.m_tableLayoutPanelAngleNUDs.Controls.Add(this.m_numericUpDownAngleOrElevation, 0, 0);
			this.m_tableLayoutPanelAngleNUDs.Controls.Add(this.m_numericUpDownAzimuth, 1, 0);
			this.m_tableLayoutPanelAngleNUDs.Location = new global::System.Drawing.Point(0, 19);
			this.m_tableLayoutPanelAngleNUDs.Name = "m_tableLayoutPanelAngleNUDs";
			this.m_tableLayoutPanelAngleNUDs.RowCount = 1;
			this.m_tableLayoutPanelAngleNUDs.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelAngleNUDs.Size = new global::System.Drawing.Size(250, 25);
			this.m_tableLayoutPanelAngleNUDs.TabIndex = 3;
			// 
			// m_numericUpDownRoll
			// 
			this.m_numericUpDownRoll.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_numericUpDownRoll.Location = new global::System.Drawing.Point(167, 3);
			this.m_numericUpDownRoll.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
			this.m_numericUpDownRoll.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
			this.m_numericUpDownRoll.Name = "m_numericUpDownRoll";
			this.m_numericUpDownRoll.Size = new global::System.Drawing.Size(80, 20);
			this.m_numericUpDownRoll.TabIndex = 3;
			this.m_numericUpDownRoll.Visible = false;
			// 
			// m_numericUpDownAzimuth
			// 
			this.m_numericUpDownAzimuth.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_numericUpDownAzimuth.Location = new global::System.Drawing.Point(85, 3);
			this.m_numericUpDownAzimuth.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
			this.m_numericUpDownAzimuth.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
			this.m_numericUpDownAzimuth.Name = "m_numericUpDownAzimuth";
			this.m_numericUpDownAzimuth.Size = new global::System.Drawing.Size(76, 20);
			this.m_numericUpDownAzimuth.TabIndex = 2;
			this.m_numericUpDownAzimuth.Visible = false;
			// 
			// m_tableLayoutPanelCenterNUD
			// 
			this.m_tableLayoutPanelCenterNUD.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
			            | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_tableLayoutPanelCenterNUD.ColumnCount = 3;
			this.m_tableLayoutPanelCenterNUD.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 33F));
			this.m_tableLayoutPanelCenterNUD.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 33F));
			this.m_tableLayoutPanelCenterNUD.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 34F));
			this.m_tableLayoutPanelCenterNUD.Controls.Add(this.m_numericUpDownCenterZ, 2, 0);
			this.m_tableLayoutPanelCenterNUD.Controls.Add(this.m_numericUpDownCenterX, 0, 0);
			this.m_tableLayoutPanelCenterNUD.Controls.Add(this.m_numericUpDownCenterY, 1, 0);
			this.m_tableLayoutPanelCenterNUD.Location = new global::System.Drawing.Point(0, 19);
			this.m_tableLayoutPanelCenterNUD.Name = "m_tableLayoutPanelCenterNUD";
			this.m_tableLayoutPanelCenterNUD.RowCount = 1;
			this.m_tableLayoutPanelCenterNUD.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelCenterNUD.Size = new global::System.Drawing.Size(250, 25);
			this.m_tableLayoutPanelCenterNUD.TabIndex = 4;
			// 
			// m_numericUpDownCenterZ
			// 
			this.m_numericUpDownCenterZ.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_numericUpDownCenterZ.Location = new global::System.Drawing.Point(167, 3);
			this.m_numericUpDownCenterZ.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.m_numericUpDownCenterZ.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
			this.m_numericUpDownCenterZ.Name = "m_numericUpDownCenterZ";
			this.m_numericUpDownCenterZ.Size = new global::System.Drawing.Size(80, 20);
			this.m_numericUpDownCenterZ.TabIndex = 5;
			this.m_numericUpDownCenterZ.Visible = false;
			// 
			// m_numericUpDownCenterX
			// 
			this.m_numericUpDownCenterX.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_numericUpDownCenterX.Location = new global::System.Drawing.Point(3, 3);
			this.m_numericUpDownCenterX.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.m_numericUpDownCenterX.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
			this.m_numericUpDownCenterX.Name = "m_numericUpDownCenterX";
			this.m_numericUpDownCenterX.Size = new global::System.Drawing.Size(76, 20);
			this.m_numericUpDownCenterX.TabIndex = 1;
			// 
			// m_numericUpDownCenterY
			// 
			this.m_numericUpDownCenterY.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_numericUpDownCenterY.Location = new global::System.Drawing.Point(85, 3);
			this.m_numericUpDownCenterY.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.m_numericUpDownCenterY.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
			this.m_numericUpDownCenterY.Name = "m_numericUpDownCenterY";
			this.m_numericUpDownCenterY.Size = new global::System.Drawing.Size(76, 20);
			this.m_numericUpDownCenterY.TabIndex = 3;
			// 
			// m_tableLayoutPanelCenterLabel
			// 
			this.m_tableLayoutPanelCenterLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
			            | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_tableLayoutPanelCenterLabel.ColumnCount = 3;
			this.m_tableLayoutPanelCenterLabel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 33F));
			this.m_tableLayoutPanelCenterLabel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 33F));
			this.m_tableLayoutPanelCenterLabel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 34F));
			this.m_tableLayoutPanelCenterLabel.Controls.Add(this.m_labelCenterZ, 2, 0);
			this.m_tableLayoutPanelCenterLabel.Controls.Add(this.m_labelCenterX, 0, 0);
			this.m_tableLayoutPanelCenterLabel.Controls.Add(this.m_labelCenterY, 1, 0);
			this.m_tableLayoutPanelCenterLabel.Location = new global::System.Drawing.Point(0, 3);
			this.m_tableLayoutPanelCenterLabel.Name = "m_tableLayoutPanelCenterLabel";
			this.m_tableLayoutPanelCenterLabel.RowCount = 1;
			this.m_tableLayoutPanelCenterLabel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelCenterLabel.Size = new global::System.Drawing.Size(250, 15);
			this.m_tableLayoutPanelCenterLabel.TabIndex = 5;
			// 
			// m_labelCenterZ
			// 
			this.m_labelCenterZ.AutoSize = true;
			this.m_labelCenterZ.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_labelCenterZ.Location = new global::System.Drawing.Point(167, 0);
			this.m_labelCenterZ.Name = "m_labelCenterZ";
			this.m_labelCenterZ.Size = new global::System.Drawing.Size(80, 15);
			this.m_labelCenterZ.TabIndex = 6;
			this.m_labelCenterZ.Text = "Z center";
			this.m_labelCenterZ.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
			this.m_labelCenterZ.Visible = false;
			// 
			// m_labelCenterX
			// 
			this.m_labelCenterX.AutoSize = true;
			this.m_labelCenterX.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_labelCenterX.Location = new global::System.Drawing.Point(3, 0);
			this.m_labelCenterX.Name = "m_labelCenterX";
			this.m_labelCenterX.Size = new global::System.Drawing.Size(76, 15);
			this.m_labelCenterX.TabIndex = 2;
			this.m_labelCenterX.Text = "X center";
			this.m_labelCenterX.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
			// 
			// m_labelCenterY
			// 
			this.m_labelCenterY.AutoSize = true;
			this.m_labelCenterY.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_labelCenterY.Location = new global::System.Drawing.Point(85, 0);
			this.m_labelCenterY.Name = "m_labelCenterY";
			this.m_labelCenterY.Size = new global::System.Drawing.Size(76, 15);
			this.m_labelCenterY.TabIndex = 4;
			this.m_labelCenterY.Text = "Y center";
			this.m_labelCenterY.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
			// 
			// RotationArgumentEditor
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.m_splitContainer);
			this.Name = "RotationArgumentEditor";
			this.Size = new global::System.Drawing.Size(250, 91);
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownAngleOrElevation)).EndInit();
			this.m_splitContainer.Panel1.ResumeLayout(false);
			this.m_splitContainer.Panel2.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
			this.m_splitContainer.ResumeLayout(false);
			this.m_tableLayoutPanelAngleLabels.ResumeLayout(false);
			this.m_tableLayoutPanelAngleLabels.PerformLayout();
			this.m_tableLayoutPanelAngleNUDs.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRoll)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownAzimuth)).EndInit();
			this.m_tableLayoutPanelCenterNUD.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownCenterZ)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownCenterX)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownCenterY)).EndInit();
			this.m_tableLayoutPanelCenterLabel.ResumeLayout(false);
			this.m_tableLayoutPanelCenterLabel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion Initialization

		#region Fields
		NumericUpDown[] m_angleNUDs;
		NumericUpDown[] m_centerNUDs;

		/// <summary>
		/// A zero-angle rotation is the value until the first up-down change.
		/// </summary>
		IRotation m_value = new Rotation(0d);

		WeakMulticastDelegate m_valueChanged;
		/// <summary>
		/// The XY default matches the initial 2D layout, where the azimuth, roll and Z controls are
		/// hidden.
		/// </summary>
		AxisEnum m_axes = AxisEnum.XY;
		bool m_isThreeD = false;
		private NumericUpDown m_numericUpDownAngleOrElevation;
		private Label m_labelAngleOrElevation;
		private SplitContainer m_splitContainer;
		private NumericUpDown m_numericUpDownRoll;
		private NumericUpDown m_numericUpDownAzimuth;
		private Label m_labelRoll;
		private Label m_labelAzimuth;
		private Label m_labelCenterZ;
		private NumericUpDown m_numericUpDownCenterZ;
		private Label m_labelCenterY;
		private NumericUpDown m_numericUpDownCenterY;
		private Label m_labelCenterX;
		private NumericUpDown m_numericUpDownCenterX;
		private TableLayoutPanel m_tableLayoutPanelAngleLabels;
		private TableLayoutPanel m_tableLayoutPanelAngleNUDs;
		private TableLayoutPanel m_tableLayoutPanelCenterNUD;
		private TableLayoutPanel m_tableLayoutPanelCenterLabel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private global::System.ComponentModel.IContainer components = null;
		#endregion
	}
	#endregion RotationArgumentEditor
}
