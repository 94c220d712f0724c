/*
 * Pairs a device picker docked at the top with a camera monitor filling the rest, and keeps the
 * monitor pointed at whichever device the picker has selected.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.Images;
using Jaltevio.System;

namespace Jaltevio.Images.Capture
{
  public class VideoCameraSelectionAndMonitorView : UserControl
  {
    private Jaltevio.System.DeviceSelectionView m_deviceSelectionView;
    private VideoCameraMonitorView m_videoCameraMonitorView;
    private IContainer components = null;

    public Jaltevio.System.DeviceSelectionView DeviceSelectionView { get { return m_deviceSelectionView; } }
    public VideoCameraMonitorView VideoCameraMonitorView { get { return m_videoCameraMonitorView; } }

    public VideoCameraSelectionAndMonitorView()
    {
      InitializeComponent();

      m_deviceSelectionView.PropertyChanged += OnDeviceSelectionViewPropertyChanged;

      // Covers a device that was already selected before the subscription, since no change event
      // would report it.
      if (m_deviceSelectionView.CurrentDevice != null)
      {
        m_videoCameraMonitorView.Device = m_deviceSelectionView.CurrentDevice;
      }
    }

    private void OnDeviceSelectionViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      // Only the CurrentDevice property is acted on; other property changes from the picker are
      // ignored.
      if (e.PropertyName == "CurrentDevice")
      {
        m_videoCameraMonitorView.Device = m_deviceSelectionView.CurrentDevice;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      m_deviceSelectionView = new Jaltevio.System.DeviceSelectionView();
      m_videoCameraMonitorView = new VideoCameraMonitorView();
      this.SuspendLayout();
      // 
      // m_deviceSelectionView
      // 
      m_deviceSelectionView.Dock = DockStyle.Top;
      m_deviceSelectionView.Location = new Point(0, 0);
      m_deviceSelectionView.Name = "m_deviceSelectionView";
      m_deviceSelectionView.Padding = new global::System.Windows.Forms.Padding(3);
      m_deviceSelectionView.Size = new Size(294, 27);
      m_deviceSelectionView.TabIndex = 0;
      // 
      // m_videoCameraMonitorView
      // 
      m_videoCameraMonitorView.AutoScroll = true;
      m_videoCameraMonitorView.ConfirmDeletion = false;
      m_videoCameraMonitorView.Dock = DockStyle.Fill;
      m_videoCameraMonitorView.Location = new Point(0, 27);
      m_videoCameraMonitorView.Name = "m_deviceControlView";
      m_videoCameraMonitorView.Padding = new global::System.Windows.Forms.Padding(3);
      m_videoCameraMonitorView.Size = new Size(294, 296);
      m_videoCameraMonitorView.TabIndex = 1;
      // 
      // VideoCameraSelectionAndMonitorView
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(m_videoCameraMonitorView);
      this.Controls.Add(m_deviceSelectionView);
      this.Name = "DeviceSelectionAndControlView";
      this.Size = new Size(294, 323);
      this.ResumeLayout(false);
    }
  }
}
