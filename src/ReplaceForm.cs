/*
 * Shows a dialog that lists the first-column value of each row of table 0 and, on ok, replaces
 * matching cells in table 1 of the shared data set. Each selected list position is used directly
 * as a column index into table 1. Cells whose text equals the old value become the new value, and
 * both buttons then dispose the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Tosmana
{
	public class ReplaceForm : Form
	{
		private Button _button1;
		private Button _button2;
		private Container _components = null;
		private Label _label1;
		private Label _label2;
		private Label _label3;
		private ListBox _listBox1;
		private TextBox _textBox1;
		private TextBox _textBox2;

		public ReplaceForm()
		{
			InitializeComponent();
			// MyInit must run after InitializeComponent, because it fills the list box created
			// there.
			MyInit();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _components != null)
			{
				_components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof (ReplaceForm));
			_label1 = new Label();
			_textBox1 = new TextBox();
			_label2 = new Label();
			_textBox2 = new TextBox();
			_button1 = new Button();
			_button2 = new Button();
			_label3 = new Label();
			_listBox1 = new ListBox();
			SuspendLayout();
			_label1.Location = new System.Drawing.Point(16, 188);
			_label1.Name = "_label1";
			_label1.Size = new System.Drawing.Size(72, 16);
			_label1.TabIndex = 0;
			_label1.Text = "Old Value:";
			_textBox1.Location = new System.Drawing.Point(88, 184);
			_textBox1.Name = "_textBox1";
			_textBox1.Size = new System.Drawing.Size(144, 20);
			_textBox1.TabIndex = 1;
			_label2.Location = new System.Drawing.Point(16, 208);
			_label2.Name = "_label2";
			_label2.Size = new System.Drawing.Size(64, 24);
			_label2.TabIndex = 2;
			_label2.Text = "New Value:";
			_textBox2.Location = new System.Drawing.Point(88, 208);
			_textBox2.Name = "_textBox2";
			_textBox2.Size = new System.Drawing.Size(144, 20);
			_textBox2.TabIndex = 3;
			_button1.Location = new System.Drawing.Point(48, 244);
			_button1.Name = "_button1";
			_button1.Size = new System.Drawing.Size(64, 20);
			_button1.TabIndex = 4;
			_button1.Text = "ok";
			_button1.Click += button1_Click;
			_button2.Location = new System.Drawing.Point(128, 244);
			_button2.Name = "_button2";
			_button2.Size = new System.Drawing.Size(80, 20);
			_button2.TabIndex = 5;
			_button2.Text = "cancel";
			_button2.Click += button2_Click;
			_label3.Location = new System.Drawing.Point(16, 24);
			_label3.Name = "_label3";
			_label3.Size = new System.Drawing.Size(56, 20);
			_label3.TabIndex = 7;
			_label3.Text = "variable";
			_listBox1.Location = new System.Drawing.Point(72, 24);
			_listBox1.Name = "_listBox1";
			_listBox1.SelectionMode = SelectionMode.MultiExtended;
			_listBox1.Size = new System.Drawing.Size(160, 147);
			_listBox1.TabIndex = 8;
			_listBox1.SelectedIndexChanged += listBox1_SelectedIndexChanged;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(272, 269);
			Controls.Add(_listBox1);
			Controls.Add(_label3);
			Controls.Add(_button2);
			Controls.Add(_button1);
			Controls.Add(_textBox2);
			Controls.Add(_label2);
			Controls.Add(_textBox1);
			Controls.Add(_label1);
			Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			Name = "ReplaceForm";
			ShowInTaskbar = false;
			Text = "Replace ";
			ResumeLayout(false);
			PerformLayout();
		}

		private void MyInit()
		{
			// Row i becomes list item i, so item order must match table 1's column order.
			DataTable table = NewMainForm.AllData.Ds.Tables[0];
			_listBox1.Items.Clear();
			for (int i = 0; i < table.Rows.Count; i++)
			{
				_listBox1.Items.Add(table.Rows[i].ItemArray[0].ToString());
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			ListBox.SelectedIndexCollection selectedIndices = _listBox1.SelectedIndices;
			for (int i = 0; i < selectedIndices.Count; i++)
			{
				int index = selectedIndices[i];
				for (int j = 0; j < NewMainForm.AllData.Ds.Tables[1].Rows.Count; j++)
				{
					// An exact, case-sensitive string match; a selected index past table 1's
					// column count throws.
					if (NewMainForm.AllData.Ds.Tables[1].Rows[j].ItemArray[index].ToString() == _textBox1.Text)
					{
						NewMainForm.AllData.Ds.Tables[1].Rows[j][index] = _textBox2.Text;
					}
				}
			}
			// The changes go straight into the shared data set, and cancel leaves it untouched.
			Dispose();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			Dispose();
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
	}
}
