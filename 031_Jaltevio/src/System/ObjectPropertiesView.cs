/*
 * Shows one tab per property page declared on the selected object's type through
 * PropertyPageAttribute, building each page by reflection with the object as its only constructor
 * argument. Pages are found by convention rather than by interface: a public Modified property
 * drives the Apply button's enabled state, and a public ApplyChanges method is invoked for every
 * tab on Apply or OK. Pages implementing IPropertyChangeEvents report Modified changes, which
 * re-check Modified across all tabs, and pages implementing ISuspendUpdate can be paused together.
 * Every tab is expected to hold its page control at Controls[0].
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using Jaltevio.Core;
using Jaltevio.UI.One;
using Jaltevio.System.Collections.Generic;
namespace Jaltevio.System
{
    public class ObjectPropertiesView : UserControl
    {
        /// <summary>
        /// The page controls of the current object, exposed through Pages; the collection is
        /// refilled only after all the new pages have been created.
        /// </summary>
        private WeakCollection<Control> m_pages = new WeakCollection<Control>();
        private object m_selectedObject;
        private TabControl m_tabControl;
        private Button m_buttonApply;
        /// <summary>
        /// Set by the host dialog; the view subscribes to Click and drives Enabled from the pages'
        /// Modified state.
        /// </summary>
        internal Button ButtonApply
        {
            set
            {
                m_buttonApply = value;
                if (m_buttonApply != null) m_buttonApply.Click += OnButtonApplyClick;
            }
        }
        private Button m_buttonOK;
        internal Button ButtonOK
        {
            set
            {
                m_buttonOK = value;
                if (m_buttonOK != null) m_buttonOK.Click += OnButtonOKClick;
            }
        }
        public object SelectedObject
        {
            get
            {
                return m_selectedObject;
            }
            set
            {
                // Replacing the object first tears down the old pages: a ThresholdView showing in
                // a ViewersView's selected tab is deactivated, the change handler is unhooked and
                // the page control is disposed. A null object leaves the view empty.
                foreach (TabPage page in m_tabControl.TabPages)
                {
                    if (page.Controls[0] is Jaltevio.Windows.ViewersView)
                    {
                        TabPage tp = (page.Controls[0] as Jaltevio.Windows.ViewersView).SelectedPage;
                        if (tp != null && tp.Controls.Count > 0 && tp.Controls[0] is Jaltevio.Images.ThreeD.ThresholdView)
                        {
                            (tp.Controls[0] as Jaltevio.Images.ThreeD.ThresholdView).Activated = false;
                        }
                    }
                    if (page.Controls[0] is IPropertyChangeEvents)
                    {
                        (page.Controls[0] as IPropertyChangeEvents).PropertyChanged -= OnPagePropertyChanged;
                    }
                    page.Controls[0].Dispose();     // Cleanup!
                }
                m_tabControl.TabPages.Clear();
                m_selectedObject = value;
                if (m_selectedObject == null) return;
                object[] attributes = m_selectedObject.GetType().GetCustomAttributes(typeof(PropertyPageAttribute), false);
                // Page order comes from the attributes' own comparison.
                Array.Sort(attributes);
                global::System.Collections.Generic.List<Control> pageControls = new global::System.Collections.Generic.List<Control>();
                foreach (PropertyPageAttribute attribute in attributes)
                {
                    // The page type is resolved by name and must have a constructor that takes the
                    // selected object.
                    Control pageControl = (Control)Activator.CreateInstance(Type.GetType(attribute.PropertyPageTypeName), new object[] { m_selectedObject });
                    pageControl.Text = Library.LocalizedString(attribute.Title);
                    // The help key is "Documentation." followed by the attribute's HelpTopicKey,
                    // or by the page type's full name when that key is empty.
                    Jaltevio.UI.One.Library.SetHelp(pageControl, "Documentation." + (string.IsNullOrEmpty(attribute.HelpTopicKey) ? pageControl.GetType().FullName : attribute.HelpTopicKey));
                    if (pageControl is IPropertyChangeEvents)
                    {
                        (pageControl as IPropertyChangeEvents).PropertyChanged += OnPagePropertyChanged;
                    }
                    pageControls.Add(pageControl);
                }
                m_pages.Clear();
                foreach (Control pageControl in pageControls)
                {
                    pageControl.Dock = DockStyle.Fill;
                    // The title serves as both key and caption, and the next line finds the tab by
                    // that key.
                    m_tabControl.TabPages.Add(pageControl.Text, pageControl.Text);
                    m_tabControl.TabPages[pageControl.Text].Controls.Add(pageControl);
                    m_pages.Add(pageControl);
                }
            }
        }
        #region ObjectPropertiesViewer(Constructor)
        public ObjectPropertiesView()
        {
            InitializeComponent();
            m_tabControl.SelectedIndexChanged += OnTabControlSelectedIndexChanged;
        }
        #endregion
        #region Event Handling
        /// <summary>
        /// Moves focus into the newly selected tab by focusing each of its focusable controls in
        /// turn.
        /// </summary>
        void OnTabControlSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_tabControl.SelectedTab != null)
            {
                foreach (Control control in m_tabControl.SelectedTab.Controls)
                {
                    if (control.CanFocus)
                    {
                        control.Focus();
                    }
                }
            }
        }
        private void OnTabControlTabIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Calls each tab's ApplyChanges through reflection; pages without a public ApplyChanges
        /// are skipped.
        /// </summary>
        private void OnButtonApplyClick(object sender, EventArgs e)
        {
            foreach (TabPage page in m_tabControl.TabPages)
            {
                ApplyChanges(page.Controls[0]);
            }
        }
        /// <summary>
        /// OK applies changes the same way Apply does; the view itself does not close anything.
        /// </summary>
        private void OnButtonOKClick(object sender, EventArgs e)
        {
            OnButtonApplyClick(m_buttonApply, EventArgs.Empty);
        }
        /// <summary>
        /// Only Modified notifications matter: Apply stays enabled while any page reports Modified
        /// as true.
        /// </summary>
        private void OnPagePropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Modified
            if (e.PropertyName == "Modified")
            {
                if (m_buttonApply != null) m_buttonApply.Enabled = Modified;
            }
        }
        #endregion
        #region Reflection Helper Methods
        /// <summary>
        /// Reads a public instance Modified property through reflection and returns false when the
        /// page has none.
        /// </summary>
        bool GetModified(object page)
        {
            PropertyInfo pi = page.GetType().GetProperty("Modified",BindingFlags.Public|BindingFlags.Instance);
            if (pi != null)
            {
                return (bool)pi.GetValue(page, null);
            }
            return false;
        }
        void ApplyChanges(object page)
        {
            MethodInfo mi = page.GetType().GetMethod("ApplyChanges", BindingFlags.Public|BindingFlags.Instance);
            if (mi != null)
            {
                mi.Invoke(page, new object[] { });
            }
        }
        public global::System.Collections.Generic.ICollection<Control> Pages
        {
            get
            {
                return m_pages;
            }
        }
        #endregion
        /// <summary>
        /// Passes the flag to every page implementing ISuspendUpdate and leaves other pages alone.
        /// </summary>
        public void SuspendUpdate(bool suspend)
        {
            foreach(TabPage page in m_tabControl.TabPages)
            {
                if(page.Controls[0] is ISuspendUpdate)
                {
                    (page.Controls[0] as ISuspendUpdate).SuspendUpdate = suspend;
                }
            }
        }
        #region Properties
        private bool Modified
        {
            get
            {
                foreach (TabPage page in m_tabControl.TabPages)
                {
                    if (GetModified(page.Controls[0]))
                        return true;
                }
                return false;
            }
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      #region Designer Code
      private void InitializeComponent() {
         this.m_tabControl = new global::System.Windows.Forms.TabControl();
         this.SuspendLayout();
         // 
         // m_tabControl
         // 
         this.m_tabControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
         this.m_tabControl.Location = new global::System.Drawing.Point(0, 0);
         this.m_tabControl.Name = "m_tabControl";
         this.m_tabControl.SelectedIndex = 0;
         this.m_tabControl.Size = new global::System.Drawing.Size(373, 300);
         this.m_tabControl.TabIndex = 0;
         this.m_tabControl.TabIndexChanged += new global::System.EventHandler(this.OnTabControlTabIndexChanged);
         // 
         // ObjectPropertiesView
         // 
         this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_tabControl);
         this.Name = "ObjectPropertiesView";
         this.Size = new global::System.Drawing.Size(373, 300);
         this.ResumeLayout(false);

      }
      #endregion

      private global::System.ComponentModel.IContainer components = null;
   }
}
