/*
 * Plain form whose only content is the designer-built image view.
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
