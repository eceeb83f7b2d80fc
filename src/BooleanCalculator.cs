/*
 * The list box mirrors NewMainForm.Tbec by position. Each handler uses the selected indices as
 * container indices, changes the container, then calls ShowList, so list rows and container items
 * line up only because every change is followed by a rebuild.
 */
using System;
using System.Windows.Forms;

namespace Tosmana
{
	/// <summary>
	/// Shows the expressions that results windows add to NewMainForm.Tbec, and combines them:
	/// AND intersects the two selected ones, NOT negates the selected one, both adding the result.
	/// </summary>
	public class BooleanCalculator : Form
	{
		private ListBox _listBox1;
		private Button _bAnd;
		private Button _bNot;
		private Button _bRemove;

		public BooleanCalculator()
		{
			InitializeComponent();
			ShowList();
		}

		private void ShowList()
		{
			_listBox1.Items.Clear();
			_listBox1.Items.AddRange(NewMainForm.Tbec.getList());
		}

		private void bAnd_Click(object sender, EventArgs e)
		{
			// The list allows any selection size; AND acts only on exactly two selected rows, NOT
			// and Remove on exactly one, and any other selection makes the click do nothing.
			if (_listBox1.SelectedIndices.Count == 2)
			{
				TinyBoolExpression a = NewMainForm.Tbec.getItemAt(_listBox1.SelectedIndices[0]);
				NewMainForm.Tbec.add(a.intersect(NewMainForm.Tbec.getItemAt(_listBox1.SelectedIndices[1])));
				ShowList();
			}
		}

		private void bNot_Click(object sender, EventArgs e)
		{
			if (_listBox1.SelectedIndices.Count == 1)
			{
				NewMainForm.Tbec.add(NewMainForm.Tbec.getItemAt(_listBox1.SelectedIndex).negate());
				ShowList();
			}
		}

		private void bRemove_Click(object sender, EventArgs e)
		{
			if (_listBox1.SelectedIndices.Count == 1)
			{
				NewMainForm.Tbec.remove(_listBox1.SelectedIndex);
				ShowList();
			}
		}

		private void InitializeComponent()
		{
			_listBox1 = new ListBox();
			_bAnd = new Button();
			_bNot = new Button();
			_bRemove = new Button();
			SuspendLayout();
			_listBox1.Location = new System.Drawing.Point(8, 8);
			_listBox1.Size = new System.Drawing.Size(420, 212);
			_listBox1.SelectionMode = SelectionMode.MultiExtended;
			_listBox1.HorizontalScrollbar = true;
			_bAnd.Location = new System.Drawing.Point(8, 228);
			_bAnd.Size = new System.Drawing.Size(80, 24);
			_bAnd.Text = "AND";
			_bAnd.Click += bAnd_Click;
			_bNot.Location = new System.Drawing.Point(96, 228);
			_bNot.Size = new System.Drawing.Size(80, 24);
			_bNot.Text = "NOT";
			_bNot.Click += bNot_Click;
			_bRemove.Location = new System.Drawing.Point(348, 228);
			_bRemove.Size = new System.Drawing.Size(80, 24);
			_bRemove.Text = "Remove";
			_bRemove.Click += bRemove_Click;
			ClientSize = new System.Drawing.Size(436, 260);
			Controls.Add(_listBox1);
			Controls.Add(_bAnd);
			Controls.Add(_bNot);
			Controls.Add(_bRemove);
			// Results windows add expressions at any time, so the list is read again on activation.
			Activated += delegate { ShowList(); };
			Icon = TosmanaResources.tosmana_bar_file;
			Name = "BooleanCalculator";
			Text = "Boolean Calculator";
			ResumeLayout(false);
		}
	}
}
