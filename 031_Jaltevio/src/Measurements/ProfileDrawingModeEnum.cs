/*
 * Profile tool modes: select, or draw any, horizontal or vertical line.
 */
using System.Windows.Forms;

namespace Jaltevio.Measurements
{
	public enum ProfileDrawingModeEnum
	{
		pdmSelect,
		
		pdmLine,
		
		pdmHorizontalLine,
		
		pdmVerticalLine
	}
}
