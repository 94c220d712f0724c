/*
 * Form whose only content is one designer-built Jaltevio ImageView.
 */
using System.Windows.Forms;

namespace Aphelion4
{
  public partial class DummyForm : Form
  {
    public DummyForm()
    {
      InitializeComponent();
    }
  }
}
