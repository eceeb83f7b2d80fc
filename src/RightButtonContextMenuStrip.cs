/*
 * Builds a context menu whose single Edit item calls EditCondition on the open main form, passing
 * the column index fixed at construction.
 */
using System;
using System.Windows.Forms;

namespace Tosmana
{
	internal class RightButtonContextMenuStrip : ContextMenuStrip
	{
		private int _column;

		public RightButtonContextMenuStrip(int c)
		{
			_column = c;
			Items.Add("Edit", null, EditClick);
		}

		private void EditClick(object sender, EventArgs e)
		{
			((NewMainForm)Application.OpenForms["NewMainForm"]).EditCondition(_column);
		}
	}
}
