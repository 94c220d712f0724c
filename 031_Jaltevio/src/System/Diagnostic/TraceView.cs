using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using static Jaltevio.Library;
using Jaltevio.IO;
using Jaltevio.System;

namespace Jaltevio.System.Diagnostic
{
	/// <summary>
	/// Shows every message raised through TraceManager.Tracing as one list item.
	/// </summary>
	public class TraceView : UserControl, IExtendedPropertiesContainer, ISaveable
	{
		private ExtendedPropertyDictionary m_extendedProperties=new ExtendedPropertyDictionary();

		/// <summary>
		/// Must return Extended Properties dictionary that is used internally for storing extended properties of this object.
		/// </summary>
		public IExtendedPropertyDictionary ExtendedProperties
		{
			get
			{
				return m_extendedProperties;
			}
		}

		/// <summary>
		/// Checks if extended property is defined
		/// </summary>
		/// <param name="name">Name of the extended property</param>
		/// <returns>A boolean value indicating whether extended property was defined or not</returns>
		public bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties.ContainsKey(name);
		}

    #region Saveable implementation
    private string m_fileName;
    private string m_suggestedFileName="Trace.txt";
    private DateTime m_lastModificationDate=DateTime.Now;

    public string FileName
    {
      get {return m_fileName;}
      set {m_fileName=value;}
    }

    /// <summary>
    /// Indicates whether file has to be saved or not.
    /// </summary>
    public bool MustBeSaved
    {
      // Always false and the setter is ignored, so this view never asks to be saved.
      get {return false;}
      set {}
    }

    public bool Save()
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Indicates whether current state is saved.
    /// </summary>
    public bool Saved
    {
      // Always false; assignments are ignored.
      get {return false;}
      set {}
    }

    /// <summary>
    /// Suggested name of file model has to be saved to by default.
    /// </summary>
    public string SuggestedFileName
    {
      get {return m_suggestedFileName;}
      set {m_suggestedFileName=value;}
    }

    public DateTime LastModificationDate
    {
      get {return m_lastModificationDate;}
    }
    #endregion

		public TraceView()
		{
			InitializeComponent();

			ExtendedPropertiesHelper.Name[this]=new LIString("Object.Name.TraceView");

			// Subscribes to the static TraceManager event for every view created.
			Jaltevio.Library.TraceManager.Tracing+=new TracingEventHandler(OnTracing);
		}

		private void OnTracing(object sender, ITracingEventArgs e)
		{
			m_listBox.Items.Add(e.Text);

			// Scrolls so the newest screenful is visible. With 100 items, height 211 and item
			// height 13, integer division gives 16 rows, so TopIndex becomes 84.
			m_listBox.TopIndex=global::System.Math.Max(0, m_listBox.Items.Count-m_listBox.Height/m_listBox.ItemHeight);
		}

		private void OnDoubleClick(object sender, EventArgs e)
		{
			// Only the displayed lines are discarded; later messages keep arriving.
			m_listBox.Items.Clear();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				Jaltevio.Library.TraceManager.Tracing-=new TracingEventHandler(OnTracing);
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
      this.m_listBox = new global::System.Windows.Forms.ListBox();
      this.SuspendLayout();
      // 
      // m_listBox
      // 
      this.m_listBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
      this.m_listBox.FormattingEnabled = true;
      this.m_listBox.IntegralHeight = false;
      this.m_listBox.Location = new global::System.Drawing.Point(0, 0);
      this.m_listBox.Name = "m_listBox";
      this.m_listBox.Size = new global::System.Drawing.Size(649, 211);
      this.m_listBox.TabIndex = 0;
      // 
      // TraceView
      // 
      this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_listBox);
      this.Name = "TraceView";
      this.Size = new global::System.Drawing.Size(649, 211);
      this.m_listBox.DoubleClick += new global::System.EventHandler(this.OnDoubleClick);
      this.ResumeLayout(false);
    }
		#endregion

		#region Attributes
		private ListBox m_listBox;
    private global::System.ComponentModel.IContainer components=null;
		#endregion
	}
}
