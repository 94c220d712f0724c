using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Jaltevio.System;
using Exception = System.Exception;

namespace Jaltevio.Windows
{
    /// <summary>
    /// Collection of paths with browse and delete buttons.
    /// </summary>
    public class FileNameCollectionEditor : UserControl
    {
        /// <summary>
        /// Event that triggers when selected check box is clicked.
        /// </summary>
        public event EventHandler CheckedChanged;

        /// <summary>
        /// Event that triggers when the editing button is clicked.
        /// </summary>
        public event EventHandler EditClicked;

        /// <summary>
        /// Enumerator of file names represented by this editor.
        /// </summary>
        [Browsable(false)]
        public IList<string> FileNames
        {
            get
            {
                return m_fileNames;
            }
            set
            {
                // uninstalling old event handlers
                if (m_fileNames is Jaltevio.System.Collections.ICollectionEvents)
                {
                    Jaltevio.System.Collections.ICollectionEvents eventEnabledCollection = m_fileNames as Jaltevio.System.Collections.ICollectionEvents;
                    eventEnabledCollection.ItemAdded -= this.OnFileNamesChanged;
                    eventEnabledCollection.ItemRemoved -= this.OnFileNamesChanged;
                    eventEnabledCollection.ItemChanged -= this.OnFileNamesChanged;
                    eventEnabledCollection.Cleared -= this.OnFileNamesChanged;
                }

                // storing new collection
                m_fileNames = value ?? new StringCollection();

                // installing new event handlers
                if (m_fileNames is Jaltevio.System.Collections.ICollectionEvents)
                {
                    Jaltevio.System.Collections.ICollectionEvents eventEnabledCollection = m_fileNames as Jaltevio.System.Collections.ICollectionEvents;
                    eventEnabledCollection.ItemAdded += this.OnFileNamesChanged;
                    eventEnabledCollection.ItemRemoved += this.OnFileNamesChanged;
                    eventEnabledCollection.ItemChanged += this.OnFileNamesChanged;
                    eventEnabledCollection.Cleared += this.OnFileNamesChanged;
                }

                // Rebuilds the rows from the new collection so the grid and the list agree right
                // after assignment.
                OnFileNamesChanged(m_fileNames, null);
            }
        }

        /// <summary>
        /// Indicates if editor displays selection check boxes.
        /// </summary>
        public bool HasCheckBoxes
        {
            get
            {
                return m_checkBoxesDisp;
            }
            set
            {
                m_checkBoxesDisp = value;

                for (int i = 0; i < m_tableLayoutPanel.RowCount; i++)
                {
                    // Each row holds exactly six controls in column order, so the check box of row
                    // i is at index i * 6 in Controls.
                    m_tableLayoutPanel.Controls[i * 6].Visible = value;
                }
            }
        }

        /// <summary>
        /// Indicates if editor displays the item editing button.
        /// </summary>
        public bool HasEditButton
        {
            get { return m_editButtonDisp; }
            set
            {
                // Kept so that rows added later by AddRow copy the current visibility.
                m_editButtonDisp = value;

                for (int i = 0; i < m_tableLayoutPanel.RowCount; i++)
                {
                    // Index i * 6 + 5 is the edit button in each row, going by the same
                    // six-controls-per-row layout.
                    m_tableLayoutPanel.Controls[i * 6 + 5].Visible = m_editButtonDisp;
                }
            }
        }

        /// <summary>
        /// Indicates if editor checks file existance when file name is moved outside the text box.
        /// </summary>
        public bool CheckFileExists
        {
            get
            {
                return m_checkFileExists;
            }
            set
            {
                m_checkFileExists = value;
            }
        }

        /// <summary>
        /// File name related check box.
        /// </summary>
        /// <param name="row">Number of row closest to zero.</param>
        /// <returns>
        /// It returns check box if it exists. Otherwise, it returns null.
        /// </returns>
        public CheckBox GetCheckBox(int row)
        {
            return m_tableLayoutPanel.Controls[(CheckRow(row)) * 6] as CheckBox;
        }

        /// <summary>
        /// File name text box.
        /// </summary>
        /// <param name="row">Number of row closest to zero.</param>
        /// <returns>
        /// It returns text box if it exists. Otherwise, it returns null.
        /// </returns>
        public TextBox GetTextBox(int row)
        {
            return m_tableLayoutPanel.Controls[(CheckRow(row)) * 6 + 1] as TextBox;
        }

        /// <summary>
        /// Every control of the table is placed in its cell when added, so its cell position is its
        /// place, also while the layout is suspended (when Mono has no laid-out position yet).
        /// </summary>
        public int GetRow(Control control)
        {
            return m_tableLayoutPanel.GetCellPosition(control).Row;
        }

        /// <summary>
        /// Open file dialog associated with this control.
        /// </summary>
        public OpenFileDialog OpenFileDialog
        {
            get
            {
                return m_openFileDialog;
            }
        }

        public void SetError(int row, string errorMessage)
        {
            Button b = (m_tableLayoutPanel.Controls[(CheckRow(row)) * 6 + 2] as Panel).Controls[0] as Button;
            b.Parent.Visible = !string.IsNullOrEmpty(errorMessage);
            m_errorProvider.SetError(b, errorMessage);
        }

        /// <summary>
        /// Open file dialog used when user browses from this control.
        /// </summary>
        private OpenFileDialog m_openFileDialog = new OpenFileDialog();

        /// <summary>
        /// Hard assigned file names.
        /// </summary>
        private IList<string> m_fileNames;

        /// <summary>
        /// Flag to prevent file names collection events (when UI is filrst loaded)
        /// </summary>
        private bool m_skipCollectionEvents = false;

        /// <summary>
        /// Flag to prevent UI events.
        /// </summary>
        private bool m_skipUIEvents = false;

        /// <summary>
        /// Flag to indicate wether file name of each entry is checked in the file system.
        /// </summary>
        private bool m_checkFileExists = false;

        /// <summary>
        /// Flag to indicate if edit button is displayed.
        /// </summary>
        private bool m_editButtonDisp = false;

        /// <summary>
        /// Flag to indicate if selection check boxes are displayed.
        /// </summary>
        private bool m_checkBoxesDisp = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        public FileNameCollectionEditor()
        {
            InitializeComponent();

            // The designer sets two rows, but only the template row exists at start, so the count
            // is brought back to one.
            m_tableLayoutPanel.RowCount = 1;

            // Every control in a row shares one array through Tag, so any of them can reach its
            // siblings by index: 0 check box, 1 text, 2 error, 3 browse, 4 delete, 5 edit.
            Control[] tags =
                {
                    m_checkBox,
                    m_textBoxName,
                    m_buttonError,
                    m_buttonBrowse,
                    m_buttonDelete,
                    m_buttonEdit,
                };

            m_checkBox.Tag = tags;
            m_textBoxName.Tag = tags;
            m_buttonError.Tag = tags;
            m_buttonBrowse.Tag = tags;
            m_buttonDelete.Tag = tags;
            m_buttonEdit.Tag = tags;

            // Runs through the property setter, so handlers get hooked and the empty trailing row
            // gets set up.
            FileNames = new StringCollection();
        }

        /// <summary>
        /// Event handler for FileNames collection changes.
        /// </summary>
        /// <param name="sender">
        /// Collection triggering the event.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void OnFileNamesChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            // Set while this control itself is changing the collection, so its own edits don't
            // trigger a full rebuild.
            if (m_skipCollectionEvents)
                return;

            m_tableLayoutPanel.SuspendLayout();
            // Drops every row except the first. Row 0 need not hold the designer controls any more
            // (deleting the first entry removes them), so its text box is looked up by position; the
            // designer controls stay around for AddRow to copy.
            while (m_tableLayoutPanel.RowCount > 1)
            {
                RemoveRow(m_tableLayoutPanel.GetControlFromPosition(1, m_tableLayoutPanel.RowCount - 1));
            }

            // Writing each text and validating it adds the name to the collection and appends a
            // new empty row; the flag stops those writes from re-entering this handler.
            using (new PropertyRestore(this, "m_skipCollectionEvents", true))
            {
                (m_tableLayoutPanel.GetControlFromPosition(1, 0) as TextBox).Text = "";
                foreach (string fileName in m_fileNames)
                {
                    // The last row is always the empty entry row, so each name goes into it and
                    // validating then adds a fresh empty row below.
                    TextBox tb = m_tableLayoutPanel.GetControlFromPosition(1, m_tableLayoutPanel.RowCount - 1) as TextBox;
                    tb.Text = fileName;
                    ValidateFileName(tb);
                }
            }

            m_tableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Event handler for check box state change.
        /// </summary>
        /// <param name="sender">
        /// Check box triggering the change of state.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
                CheckedChanged(sender, e);
        }

        /// <summary>
        /// Event handler for name text box text change.
        /// </summary>
        /// <param name="sender">
        /// Name text box triggering the change of text.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void OnTextBoxNameTextChanged(object sender, EventArgs e)
        {
            if (m_skipUIEvents)
                return;

            // Delete and edit make sense only for a row that has text, so both follow whether the
            // box is empty.
            bool isFileName = !string.IsNullOrEmpty(GetNameTextBox(sender).Text);
            GetDeleteButton(sender).Enabled = isFileName;
            GetEditButton(sender).Enabled = isFileName;
        }

        /// <summary>
        /// Event handler for name text box validation.
        /// </summary>
        /// <param name="sender">
        /// Name text box triggering the validation.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void OnTextBoxNameValidated(object sender, EventArgs e)
        {
            if (m_skipUIEvents)
                return;

            ValidateFileName(sender);
        }

        /// <summary>
        /// Event handler for Browse button click.
        /// </summary>
        /// <param name="sender">
        /// Button triggering the event.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void OnButtonBrowseClick(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (m_openFileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(m_openFileDialog.FileName))
            {
                GetNameTextBox(sender).Text = m_openFileDialog.FileName;
                ValidateFileName(GetNameTextBox(sender));

                // Filling the trailing empty row through browse needs a new empty row so the user
                // can keep adding.
                if (m_tableLayoutPanel.GetCellPosition((Control)sender).Row == m_tableLayoutPanel.RowCount - 1)
                {
                    AddRow();
                }
            }
        }

        /// <summary>
        /// Event handler for Delete button click.
        /// </summary>
        /// <param name="sender">
        /// Button triggering the event.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void OnButtonDeleteClick(object sender, EventArgs e)
        {
            using (new PropertyRestore(this, "m_skipCollectionEvents", true))
            {
                // The table row index equals the collection index because rows and list entries
                // stay in step.
                m_fileNames.RemoveAt(m_tableLayoutPanel.GetCellPosition((Control)sender).Row);
            }

            // With one row left, the row is only emptied, so one entry row always stays.
            if (m_tableLayoutPanel.RowCount == 1)
            {
                (m_tableLayoutPanel.GetControlFromPosition(1, 0) as TextBox).Text = "";
            }
            else
            {
                m_tableLayoutPanel.SuspendLayout();
                RemoveRow(sender);
                m_tableLayoutPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// Event handler for Edit  button click.
        /// </summary>
        /// <param name="sender">
        /// Button triggering the event.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void OnButtonEditClick(object sender, EventArgs e)
        {
            int row = GetRow(sender as Control);

            // The text box of the clicked row is the sender, so handlers can read or change the
            // path.
            EditClicked?.Invoke(GetTextBox(row), EventArgs.Empty);
        }

        private int CheckRow(int row)
        {
            if (row < 0 || row >= m_tableLayoutPanel.RowCount)
            {
                // Indexing Controls by row * 6 would otherwise pick a control from another row or
                // go past the end.
                throw new Exception(Jaltevio.Library.LocalizedString("Row is out of range"));
            }

            return row;
        }

        /// <summary>
        /// File name validation.
        /// </summary>
        /// <param name="sender"></param>
        private void ValidateFileName(object sender)
        {
            // The row number is read before the collection changes, and it says which list entry
            // this text box stands for.
            TableLayoutPanelCellPosition cellPosition = m_tableLayoutPanel.GetCellPosition((Control)sender);
            TextBox tb = GetNameTextBox(sender);

            string fileName = tb.Text;
            if (!string.IsNullOrEmpty(fileName))
            {
                using (new PropertyRestore(this, "m_skipCollectionEvents", true))
                {
                    // adjusting file name collection
                    if (cellPosition.Row < m_fileNames.Count)
                    {
                        if (fileName != m_fileNames[cellPosition.Row])
                            m_fileNames[cellPosition.Row] = fileName;
                    }
                    else
                    {
                        // When the collection rejects the name (say, a read-only list or a
                        // duplicate), the box is emptied so the screen doesn't show an entry that
                        // isn't in the list, and the exception still propagates.
                        try
                        {
                            m_fileNames.Add(fileName);
                        }
                        catch
                        {
                            tb.Text = "";
                            throw;
                        }
                    }

                    if (m_checkFileExists)
                    {
                        string errorText = !global::System.IO.File.Exists(fileName) ? Jaltevio.Library.LocalizedString("FileNameCollectionEditor.File does not exist") : "";

                        GetErrorButton(tb).Parent.Visible = !string.IsNullOrEmpty(errorText);
                        m_errorProvider.SetError(GetErrorButton(tb), errorText);
                    }
                }

                // A name typed into the trailing row turns it into a real entry, so another empty
                // row is appended.
                if (cellPosition.Row == m_tableLayoutPanel.RowCount - 1)
                {
                    AddRow();
                }
            }
            else
            {
                // Emptying a row other than the last deletes that entry; emptying the trailing row
                // changes nothing.
                if (cellPosition.Row != m_tableLayoutPanel.RowCount - 1)
                {
                    OnButtonDeleteClick(GetDeleteButton(sender), null);
                }
            }
        }

        private void RemoveRow(object ctl)
        {
            TableLayoutPanelCellPosition position = m_tableLayoutPanel.GetCellPosition((Control)ctl);

            // removing row contents
            for (int i = 0; i < 6; i++)
            {
                // Once the first of the row's six controls is removed, the rest shift down to the
                // same index, so the same index gets removed six times.
                m_tableLayoutPanel.Controls.Remove(m_tableLayoutPanel.Controls[position.Row * 6]);
            }

            // shifting rows up
            for (int i = position.Row; i < m_tableLayoutPanel.RowCount - 1; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    m_tableLayoutPanel.SetRow(m_tableLayoutPanel.Controls[i * 6 + j], i);
                }
            }

            m_tableLayoutPanel.RowCount--;
        }

        private void AddRow()
        {
            // enabling last existing check box
            if (m_tableLayoutPanel.RowCount > 0)
            {
                // The previous trailing row now holds a name, so its selection box is enabled; the
                // new row's box starts disabled.
                GetCheckBox(m_tableLayoutPanel.RowCount - 1).Enabled = true;
            }

            // incrementing number of rows
            m_tableLayoutPanel.RowCount++;

            // creating user controls
            CheckBox cb = new CheckBox();
            cb.Size = m_checkBox.Size;
            cb.Margin = m_checkBox.Margin;
            cb.Dock = m_checkBox.Dock;
            cb.Visible = m_checkBoxesDisp;
            // The trailing row is empty, so nothing can be selected there until a name is entered.
            cb.Enabled = false;
            cb.CheckedChanged += this.OnCheckBoxCheckedChanged;

            TextBox tb = new TextBox();
            tb.Width = m_textBoxName.Width;
            tb.Margin = m_textBoxName.Margin;
            tb.Dock = m_textBoxName.Dock;
            tb.AutoCompleteMode = m_textBoxName.AutoCompleteMode;
            tb.AutoCompleteSource = m_textBoxName.AutoCompleteSource;
            tb.TextChanged += OnTextBoxNameTextChanged;
            tb.Validated += this.OnTextBoxNameValidated;

            Button btnErr = new Button();
            btnErr.Location = m_buttonError.Location;
            btnErr.Size = m_buttonError.Size;
            btnErr.Margin = m_buttonError.Margin;
            btnErr.Dock = m_buttonError.Dock;

            Panel pnlErr = new Panel();
            pnlErr.Size = m_panelError.Size;
            pnlErr.Margin = m_panelError.Margin;
            pnlErr.Dock = m_panelError.Dock;
            pnlErr.Visible = m_panelError.Visible;
            // The error button goes inside a panel that can be hidden, the same way the template
            // row has it; column 2 holds the panel, not the button.
            pnlErr.Controls.Add(btnErr);

            Button btnBrowse = new Button();
            btnBrowse.Size = m_buttonBrowse.Size;
            btnBrowse.Margin = m_buttonBrowse.Margin;
            btnBrowse.Image = m_buttonBrowse.Image;
            btnBrowse.Dock = m_buttonBrowse.Dock;
            btnBrowse.Click += this.OnButtonBrowseClick;

            Button btnDelete = new Button();
            btnDelete.Size = m_buttonDelete.Size;
            btnDelete.Margin = m_buttonDelete.Margin;
            btnDelete.Dock = m_buttonDelete.Dock;
            btnDelete.Image = m_buttonDelete.Image;
            btnDelete.Text = "";
            btnDelete.Enabled = false;
            btnDelete.Click += this.OnButtonDeleteClick;

            Button btnEdit = new Button();
            btnEdit.Size = m_buttonEdit.Size;
            btnEdit.Margin = m_buttonEdit.Margin;
            btnEdit.Dock = m_buttonEdit.Dock;
            btnEdit.Image = m_buttonEdit.Image;
            btnEdit.Text = "";
            btnEdit.Enabled = false;
            btnEdit.Visible = m_editButtonDisp;
            btnEdit.Click += this.OnButtonEditClick;

            // building a collection of all the above user controls
            Control[] tags =
                {
                    cb,
                    tb,
                    btnErr,
                    btnBrowse,
                    btnDelete,
                    btnEdit,
                };

            // pasting the collection as a tag to each user control created above for easier access later on
            cb.Tag = tags;
            tb.Tag = tags;
            btnErr.Tag = tags;
            btnBrowse.Tag = tags;
            btnDelete.Tag = tags;
            btnEdit.Tag = tags;

            // adding user controls to empty table row
            m_tableLayoutPanel.Controls.Add(cb, 0, m_tableLayoutPanel.RowCount - 1);
            m_tableLayoutPanel.Controls.Add(tb, 1, m_tableLayoutPanel.RowCount - 1);
            m_tableLayoutPanel.Controls.Add(pnlErr, 2, m_tableLayoutPanel.RowCount - 1);
            m_tableLayoutPanel.Controls.Add(btnBrowse, 3, m_tableLayoutPanel.RowCount - 1);
            m_tableLayoutPanel.Controls.Add(btnDelete, 4, m_tableLayoutPanel.RowCount - 1);
            m_tableLayoutPanel.Controls.Add(btnEdit, 5, m_tableLayoutPanel.RowCount - 1);
        }

        private TextBox GetNameTextBox(object ctl)
        {
            // Only works for controls made by the constructor or AddRow, because those are the
            // ones given the shared Tag array.
            return (((Control)ctl).Tag as Control[])[1] as TextBox;
        }

        private Button GetErrorButton(object ctl)
        {
            return (((Control)ctl).Tag as Control[])[2] as Button;
        }

        private Button GetBrowseButton(object ctl)
        {
            return (((Control)ctl).Tag as Control[])[3] as Button;
        }

        private Button GetDeleteButton(object ctl)
        {
            return (((Control)ctl).Tag as Control[])[4] as Button;
        }

        private Button GetEditButton(object ctl)
        {
            return (((Control)ctl).Tag as Control[])[5] as Button;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.m_tableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.m_checkBox = new global::System.Windows.Forms.CheckBox();
            this.m_buttonDelete = new global::System.Windows.Forms.Button();
            this.m_buttonEdit = new global::System.Windows.Forms.Button();
            this.m_panelError = new global::System.Windows.Forms.Panel();
            this.m_buttonError = new global::System.Windows.Forms.Button();
            this.m_buttonBrowse = new global::System.Windows.Forms.Button();
            this.m_textBoxName = new global::System.Windows.Forms.TextBox();
            this.m_errorProvider = new global::System.Windows.Forms.ErrorProvider(this.components);
            this.m_tableLayoutPanel.SuspendLayout();
            this.m_panelError.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right));
            this.m_tableLayoutPanel.AutoSize = true;
            this.m_tableLayoutPanel.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tableLayoutPanel.ColumnCount = 6;
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBox, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_textBoxName, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_panelError, 2, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_buttonBrowse, 3, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_buttonDelete, 4, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_buttonEdit, 5, 0);
            this.m_tableLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 2;
            this.m_tableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.Size = new global::System.Drawing.Size(220, 22);
            this.m_tableLayoutPanel.TabIndex = 0;
            // 
            // m_checkBox
            // 
            this.m_checkBox.AutoSize = true;
            this.m_checkBox.Location = new global::System.Drawing.Point(3, 3);
            this.m_checkBox.Name = "m_checkBox";
            this.m_checkBox.Size = new global::System.Drawing.Size(15, 14);
            this.m_checkBox.TabIndex = 5;
            this.m_checkBox.UseVisualStyleBackColor = true;
            this.m_checkBox.Visible = false;
            this.m_checkBox.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxCheckedChanged);
            // 
            // m_buttonDelete
            // 
            this.m_buttonDelete.Enabled = false;
            this.m_buttonDelete.Image = global::Jaltevio.Properties.Resources.Object_Delete;
            this.m_buttonDelete.Location = new global::System.Drawing.Point(201, 1);
            this.m_buttonDelete.Margin = new global::System.Windows.Forms.Padding(1);
            this.m_buttonDelete.Name = "m_buttonDelete";
            this.m_buttonDelete.Size = new global::System.Drawing.Size(18, 20);
            this.m_buttonDelete.TabIndex = 4;
            this.m_buttonDelete.UseVisualStyleBackColor = true;
            this.m_buttonDelete.Click += new global::System.EventHandler(this.OnButtonDeleteClick);
            // 
            // m_buttonEdit
            // 
            this.m_buttonEdit.Enabled = false;
            this.m_buttonEdit.Image = global::Jaltevio.Properties.Resources.Pencil;
            this.m_buttonEdit.Location = new global::System.Drawing.Point(201, 1);
            this.m_buttonEdit.Margin = new global::System.Windows.Forms.Padding(1);
            this.m_buttonEdit.Name = "m_buttonEdit";
            this.m_buttonEdit.Size = new global::System.Drawing.Size(18, 20);
            this.m_buttonEdit.TabIndex = 5;
            this.m_buttonEdit.UseVisualStyleBackColor = true;
            this.m_buttonEdit.Visible = false;
            this.m_buttonEdit.Click += new global::System.EventHandler(this.OnButtonEditClick);
            // 
            // m_panelError
            // 
            this.m_panelError.Controls.Add(this.m_buttonError);
            this.m_panelError.Location = new global::System.Drawing.Point(145, 1);
            this.m_panelError.Margin = new global::System.Windows.Forms.Padding(1);
            this.m_panelError.Name = "m_panelError";
            this.m_panelError.Size = new global::System.Drawing.Size(20, 20);
            this.m_panelError.Visible = false;
            this.m_panelError.TabIndex = 6;
            // 
            // m_buttonError
            // 
            this.m_buttonError.Location = new global::System.Drawing.Point(-20, 0);
            this.m_buttonError.Name = "m_buttonError";
            this.m_buttonError.Size = new global::System.Drawing.Size(20, 20);
            this.m_buttonError.TabIndex = 0;
            // 
            // m_buttonBrowse
            // 
            this.m_buttonBrowse.Image = global::Jaltevio.Properties.Resources.IO_FolderBrowser_OpenFolderDots;
            this.m_buttonBrowse.Location = new global::System.Drawing.Point(167, 1);
            this.m_buttonBrowse.Margin = new global::System.Windows.Forms.Padding(1);
            this.m_buttonBrowse.Name = "m_buttonBrowse";
            this.m_buttonBrowse.Size = new global::System.Drawing.Size(32, 20);
            this.m_buttonBrowse.TabIndex = 3;
            this.m_buttonBrowse.Text = "...";
            this.m_buttonBrowse.UseVisualStyleBackColor = true;
            this.m_buttonBrowse.Click += new global::System.EventHandler(this.OnButtonBrowseClick);
            // 
            // m_textBoxName
            // 
            this.m_textBoxName.AutoCompleteMode = global::System.Windows.Forms.AutoCompleteMode.Suggest;
            this.m_textBoxName.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.m_textBoxName.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_textBoxName.Location = new global::System.Drawing.Point(21, 0);
            this.m_textBoxName.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_textBoxName.Name = "m_textBoxName";
            this.m_textBoxName.Size = new global::System.Drawing.Size(123, 20);
            this.m_textBoxName.TabIndex = 2;
            this.m_textBoxName.TextChanged += new global::System.EventHandler(this.OnTextBoxNameTextChanged);
            this.m_textBoxName.Validated += new global::System.EventHandler(this.OnTextBoxNameValidated);
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            // 
            // FileNameCollectionEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "FileNameCollectionEditor";
            this.Size = new global::System.Drawing.Size(220, 22);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.m_panelError.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TableLayoutPanel m_tableLayoutPanel;
        private TextBox m_textBoxName;
        private Panel m_panelError;
        private Button m_buttonError;
        private Button m_buttonBrowse;
        private Button m_buttonDelete;
        private Button m_buttonEdit;
        private CheckBox m_checkBox;
        private ErrorProvider m_errorProvider;
    }
}
