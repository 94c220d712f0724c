namespace AVI3DGenerator
{
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Asks for the size, in pixels, that the 3D view should take.
  /// </summary>
  public class Resize : Form
  {
    private NumericUpDown m_nUDWidth;
    private NumericUpDown m_nUDHeight;
    private Button m_buttonOK;
    private Button m_buttonCancel;

    public Resize()
    {
      InitializeComponent();
    }

    public int ViewWidth
    {
      // Minimum defaults to 0 and Maximum is int.MaxValue, so the cast from decimal can't
      // overflow.
      get { return (int)m_nUDWidth.Value; }
      // NumericUpDown throws ArgumentOutOfRangeException for values outside 0 to int.MaxValue, so
      // a negative size fails here.
      set { m_nUDWidth.Value = value; }
    }

    public int ViewHeight
    {
      get { return (int)m_nUDHeight.Value; }
      set { m_nUDHeight.Value = value; }
    }

    private void InitializeComponent()
    {
      TableLayoutPanel table = new TableLayoutPanel();
      table.Dock = DockStyle.Fill;
      table.ColumnCount = 2;

      m_nUDWidth = new NumericUpDown();
      m_nUDWidth.Maximum = int.MaxValue;
      m_nUDHeight = new NumericUpDown();
      m_nUDHeight.Maximum = int.MaxValue;
      m_buttonOK = new Button();
      m_buttonOK.Text = "OK";
      m_buttonOK.DialogResult = DialogResult.OK;
      m_buttonCancel = new Button();
      m_buttonCancel.Text = "Cancel";
      m_buttonCancel.DialogResult = DialogResult.Cancel;

      table.Controls.Add(new Label { Text = "Width", AutoSize = true }, 0, 0);
      table.Controls.Add(m_nUDWidth, 1, 0);
      table.Controls.Add(new Label { Text = "Height", AutoSize = true }, 0, 1);
      table.Controls.Add(m_nUDHeight, 1, 1);
      table.Controls.Add(m_buttonOK, 0, 2);
      table.Controls.Add(m_buttonCancel, 1, 2);

      Controls.Add(table);
      AcceptButton = m_buttonOK;
      CancelButton = m_buttonCancel;
      ClientSize = new Size(240, 100);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "View Size";
    }
  }
}
