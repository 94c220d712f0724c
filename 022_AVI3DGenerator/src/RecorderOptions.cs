namespace AVI3DGenerator
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using Jaltevio.Images.Capture.AVI;

  /// <summary>
  /// Where a recording goes: an AVI file (name, frames a second, the recorder's compression) and
  /// or one image file a frame (folder, prefix, counter format and start, suffix, file format).
  /// A modal dialog is only hidden when closed, so its settings stay for the next recording.
  /// </summary>
  public class RecorderOptions : Form
  {
    /// <summary>
    /// These fields are internal so code in the same assembly can read the chosen settings straight
    /// from the controls.
    /// </summary>
    internal CheckBox m_checkRecordToAVI;
    internal TextBox m_textRecordFilename;
    internal NumericUpDown m_nUDRecordFPS;
    internal CheckBox m_checkRecordToFiles;
    internal TextBox m_textRecordFolder;
    internal TextBox m_textRecordPrefix;
    internal TextBox m_textRecordCounterFormat;
    internal TextBox m_textRecordStartAt;
    internal TextBox m_textRecordSuffix;
    internal ComboBox m_comboRecordFileFormat;
    private Button m_buttonCompression;
    private Button m_buttonOK;

    /// <summary>
    /// The recorder is null until assigned, and the Compression button does nothing while it is
    /// null.
    /// </summary>
    private IAVIRecorder m_aviRecorder;

    public RecorderOptions()
    {
      InitializeComponent();
    }

    public IAVIRecorder AviRecorder
    {
      get { return m_aviRecorder; }
      set { m_aviRecorder = value; }
    }

    private void InitializeComponent()
    {
      TableLayoutPanel table = new TableLayoutPanel();
      table.Dock = DockStyle.Fill;
      table.ColumnCount = 2;
      table.AutoSize = true;

      m_checkRecordToAVI = new CheckBox();
      m_checkRecordToAVI.Text = "Record to AVI";
      m_textRecordFilename = new TextBox();
      m_textRecordFilename.Text = "Movie.avi";
      m_nUDRecordFPS = new NumericUpDown();
      m_nUDRecordFPS.Minimum = 1;
      m_nUDRecordFPS.Maximum = 100;
      m_nUDRecordFPS.Value = 25;
      m_buttonCompression = new Button();
      m_buttonCompression.Text = "Compression...";
      m_buttonCompression.Click += new EventHandler(OnButtonCompression_Click);
      m_checkRecordToFiles = new CheckBox();
      m_checkRecordToFiles.Text = "Record to files";
      m_textRecordFolder = new TextBox();
      m_textRecordFolder.Text = "Frames";
      m_textRecordPrefix = new TextBox();
      m_textRecordPrefix.Text = "Frame";
      m_textRecordCounterFormat = new TextBox();
      m_textRecordCounterFormat.Text = "0000";
      m_textRecordStartAt = new TextBox();
      m_textRecordStartAt.Text = "0";
      m_textRecordSuffix = new TextBox();
      m_comboRecordFileFormat = new ComboBox();
      m_comboRecordFileFormat.DropDownStyle = ComboBoxStyle.DropDownList;
      m_comboRecordFileFormat.Items.AddRange(new object[] { "bmp", "tif", "png", "jpg" });
      m_comboRecordFileFormat.Text = "bmp";
      m_buttonOK = new Button();
      m_buttonOK.Text = "OK";
      m_buttonOK.DialogResult = DialogResult.OK;

      AddRow(table, m_checkRecordToAVI, null);
      AddRow(table, new Label { Text = "AVI file", AutoSize = true }, m_textRecordFilename);
      AddRow(table, new Label { Text = "Frames a second", AutoSize = true }, m_nUDRecordFPS);
      AddRow(table, null, m_buttonCompression);
      AddRow(table, m_checkRecordToFiles, null);
      AddRow(table, new Label { Text = "Folder", AutoSize = true }, m_textRecordFolder);
      AddRow(table, new Label { Text = "Prefix", AutoSize = true }, m_textRecordPrefix);
      AddRow(table, new Label { Text = "Counter format", AutoSize = true }, m_textRecordCounterFormat);
      AddRow(table, new Label { Text = "Start at", AutoSize = true }, m_textRecordStartAt);
      AddRow(table, new Label { Text = "Suffix", AutoSize = true }, m_textRecordSuffix);
      AddRow(table, new Label { Text = "File format", AutoSize = true }, m_comboRecordFileFormat);
      AddRow(table, null, m_buttonOK);

      Controls.Add(table);
      AcceptButton = m_buttonOK;
      ClientSize = new Size(360, 380);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Recorder Options";
    }

    /// <summary>
    /// The row index is RowCount before the increment, so the first call fills row 0 and leaves
    /// RowCount at 1. A null control leaves its cell empty, and only the right-hand control is
    /// stretched to fill its cell.
    /// </summary>
    private static void AddRow(TableLayoutPanel table, Control left, Control right)
    {
      int row = table.RowCount++;
      if (left != null)
        table.Controls.Add(left, 0, row);
      if (right != null)
      {
        right.Dock = DockStyle.Fill;
        table.Controls.Add(right, 1, row);
      }
    }

    private void OnButtonCompression_Click(object sender, EventArgs e)
    {
      // This passes the form's own window handle to the recorder's options.
      if (m_aviRecorder != null)
        m_aviRecorder.ShowOptions(Handle);
    }
  }
}
