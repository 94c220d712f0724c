/*
 * Edits one camera through a panel of controls and mirrors camera changes back into those
 * controls. The constructor that takes a view subscribes to the camera and loads the controls from
 * its values. It attaches the control handlers only after that, so the loading does not write back
 * to the camera. Disposing the control removes the camera subscription.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.Images.ThreeD
{
	public partial class CameraView : UserControl
	{
		private ICamera m_camera;
		/// <summary>
		/// True while a predefined view is being applied, so the Position, FocalPoint and ViewUp
		/// changes it causes do not clear the selection.
		/// </summary>
		private bool m_skipEvent = false;

		public CameraView()
		{
			InitializeComponent();
			m_comboBoxProjectionType.Type = typeof(ProjectionTypeEnum);
			m_comboBoxPredefinedView.Type = typeof(PredefinedViewEnum);
			m_comboBoxPredefinedView.SelectedIndex = -1;
		}
		public CameraView(IImageView imageView)
			: this()
		{
			m_camera = imageView.Camera;
			(m_camera as System.IPropertyChangeEvents).PropertyChanged +=
				new Jaltevio.System.PropertyChangedEventHandler(OnCameraPropertyChanged);
			this.Disposed += new EventHandler(OnCameraViewDisposed);
			m_comboBoxProjectionType.SelectedValue = m_camera.ProjectionType;
			// Called directly to set which editors are visible for the current projection type,
			// because the handler is not attached yet.
			OnComboBoxProjectionTypeSelectedIndexChanged(m_comboBoxProjectionType, new EventArgs());
			// The camera holds the angle in radians and the control shows degrees: PI/6 radians
			// becomes 30.
			m_numericUpDownViewAngle.Value = (decimal)(m_camera.ViewAngle * 180 / global::System.Math.PI);
			// Replaces the designer maximum of 100000 so any camera parallel scale can be loaded.
			m_numericUpDownParallelScale.Maximum = decimal.MaxValue;
			m_numericUpDownParallelScale.Value = (decimal)m_camera.ParallelScale;
			m_comboBoxProjectionType.SelectedIndexChanged +=
				new EventHandler(OnComboBoxProjectionTypeSelectedIndexChanged);
			m_comboBoxPredefinedView.SelectedIndexChanged +=
				new EventHandler(OnComboBoxPredefinedViewSelectedIndexChanged);
			m_numericUpDownViewAngle.ValueChanged +=
				new EventHandler(OnNumericUpDownViewAngleValueChanged);
			m_numericUpDownParallelScale.ValueChanged +=
				new EventHandler(OnNumericUpDownParallelScaleValueChanged);
		}

		void OnComboBoxProjectionTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			m_camera.ProjectionType = (ProjectionTypeEnum)m_comboBoxProjectionType.SelectedValue;
			label2.Location = new global::System.Drawing.Point(10, 75);
			// Perspective projection shows the view angle editor, and every other type shows the
			// parallel scale editor.
			label2.Visible = (m_camera.ProjectionType != ProjectionTypeEnum.ptPerspective);
			m_numericUpDownParallelScale.Visible = (m_camera.ProjectionType != ProjectionTypeEnum.ptPerspective);
			label1.Visible = (m_camera.ProjectionType == ProjectionTypeEnum.ptPerspective);
			m_numericUpDownViewAngle.Visible = (m_camera.ProjectionType == ProjectionTypeEnum.ptPerspective);
		}
		void OnComboBoxPredefinedViewSelectedIndexChanged(object sender, EventArgs e)
		{
			using (new Jaltevio.System.PropertyRestore(this, "m_skipEvent", true))
			{
				// When nothing is selected, as after the selection has been cleared to -1, the
				// camera is left as it is.
				if (m_comboBoxPredefinedView.SelectedValue != null)
				{
					m_camera.SetPredefinedView((PredefinedViewEnum)m_comboBoxPredefinedView.SelectedValue);
				}
			}
		}
		void OnNumericUpDownViewAngleValueChanged(object sender, EventArgs e)
		{
			m_camera.ViewAngle = (double)m_numericUpDownViewAngle.Value * global::System.Math.PI / 180;
		}
		void OnNumericUpDownParallelScaleValueChanged(object sender, EventArgs e)
		{
			m_camera.ParallelScale = (double)m_numericUpDownParallelScale.Value;
		}
		void OnButtonAutoAdjustClick(object sender, EventArgs e)
		{
			m_camera.AutoAdjust();
		}
		/// <summary>
		/// Without this, the camera would keep calling into the disposed control.
		/// </summary>
		private void OnCameraViewDisposed(object sender, EventArgs e)
		{
			(m_camera as System.IPropertyChangeEvents).PropertyChanged -=
				new Jaltevio.System.PropertyChangedEventHandler(OnCameraPropertyChanged);
		}
		void OnCameraPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ProjectionType")
				m_comboBoxProjectionType.SelectedValue = m_camera.ProjectionType;
			else if (e.PropertyName == "Position" || e.PropertyName == "FocalPoint" || e.PropertyName == "ViewUp")
			{
				if (!m_skipEvent)
					m_comboBoxPredefinedView.SelectedIndex = -1;
			}
			else if (e.PropertyName == "ViewAngle")
			{
				m_numericUpDownViewAngle.Value = (decimal)(m_camera.ViewAngle * 180 / global::System.Math.PI);
			}
			else if (e.PropertyName == "ParallelScale")
			{
				m_numericUpDownParallelScale.Value = (decimal)m_camera.ParallelScale;
			}
		}
	}
}
