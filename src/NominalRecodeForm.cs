/*
 * Two modal dialogs recode a nominal variable into new values. NominalRecodeSelect lists variable
 * names from the first cell of each row of table 0 of the shared data set, proposes an output
 * name, and opens NominalRecodeForm with the chosen list position, which that form uses as a
 * column index into table 1. NominalRecodeForm collects the column's distinct values as
 * NominalRecodeItem objects, sorts them, and lets the user map each value to itself or to typed
 * text. Every button handler edits the items and then calls refresh, which rebuilds both lists
 * from their IsSet flags. Only when no value is left unmapped does it expose the items through
 * Result and close with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Tosmana
{
	public class NominalRecodeForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label _label1;
		private System.Windows.Forms.ListBox _listBox1;
		private System.Windows.Forms.Button _button1;
		private System.Windows.Forms.TextBox _textBox1;
		private System.Windows.Forms.Button _button2;
		private System.Windows.Forms.Label _label2;
		private System.Windows.Forms.ListBox _listBox2;
		
	
		private System.ComponentModel.Container _components = null;
		
		/// <summary>
		/// Column index into table 1 whose values are being recoded.
		/// </summary>
		int _cond;
		DataTable _dt;
		/// <summary>
		/// Growable buffer of distinct values; only the first _recodeItems entries are valid, the
		/// rest stay null.
		/// </summary>
		NominalRecodeItem [] _nri;
		private System.Windows.Forms.Button _button3;
		private System.Windows.Forms.Button _button4;
		private System.Windows.Forms.Button _button5;
		int _recodeItems;
		/// <summary>
		/// Filled only by the ok handler, so it stays null after cancel.
		/// </summary>
		public NominalRecodeItem [] Result;

		public NominalRecodeForm(int cond)
		{
			//
			// Required for Windows Form Designer support
			//
			
			InitializeComponent();
			_cond = cond;
			_recodeItems = 0;
			_nri = new NominalRecodeItem[10];
			_dt = NewMainForm.AllData.Ds.Tables[1];
			
			//now parse all the variables
			for (int i = 0; i < _dt.Rows.Count; i++)
			{
				bool flag = true;
				// Values are compared as strings; DBNull cells become an empty string and are
				// collected like any other value.
				string value = _dt.Rows[i].ItemArray[cond].ToString();
				
				// Linear duplicate check keeps each distinct value once, so the cost grows
				// quadratically with the number of distinct values.
				for (int j = 0; j < _recodeItems; j++)
					if (_nri[j].IsEqual(value))
						flag = false;
				
				if (flag)
					if (_recodeItems < _nri.Length)
						_nri[_recodeItems++] = new NominalRecodeItem(value);
					else
					{
						// When the buffer is full it doubles, e.g. the 11th distinct value grows
						// 10 slots to 20 before being stored.
						NominalRecodeItem [] help = new NominalRecodeItem[_recodeItems*2];
						for (int a = 0; a < _recodeItems; a++)
							help[a] = _nri[a];
						_nri = help;
						_nri[_recodeItems++] = new NominalRecodeItem(value);
					}
			}
			// Sorting must happen before refresh so both lists show values in order.
			SortItems();
			refresh();

        }
		 /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			if(disposing )
            {
                if (_components != null)
                {
                    _components.Dispose();
                }
            }
			base.Dispose(disposing);
        }
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NominalRecodeForm));
			_label1 = new System.Windows.Forms.Label();
			_listBox1 = new System.Windows.Forms.ListBox();
			_button1 = new System.Windows.Forms.Button();
			_textBox1 = new System.Windows.Forms.TextBox();
			_button2 = new System.Windows.Forms.Button();
			_label2 = new System.Windows.Forms.Label();
			_listBox2 = new System.Windows.Forms.ListBox();
			_button3 = new System.Windows.Forms.Button();
			_button4 = new System.Windows.Forms.Button();
			_button5 = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// label1
			// 
			_label1.Location = new System.Drawing.Point(8, 8);
			_label1.Name = "label1";
			_label1.Size = new System.Drawing.Size(104, 16);
			_label1.TabIndex = 0;
			_label1.Text = "Values not included";
			// 
			// listBox1
			// 
			_listBox1.Location = new System.Drawing.Point(8, 32);
			_listBox1.Name = "listBox1";
			_listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			_listBox1.Size = new System.Drawing.Size(120, 147);
			_listBox1.TabIndex = 1;
			// 
			// button1
			// 
			_button1.Location = new System.Drawing.Point(136, 32);
			_button1.Name = "button1";
			_button1.Size = new System.Drawing.Size(40, 24);
			_button1.TabIndex = 2;
			_button1.Text = "1:1";
			_button1.Click += new System.EventHandler(button1_Click);
			// 
			// textBox1
			// 
			_textBox1.Location = new System.Drawing.Point(136, 96);
			_textBox1.Name = "textBox1";
			_textBox1.Size = new System.Drawing.Size(56, 20);
			_textBox1.TabIndex = 3;
			// 
			// button2
			// 
			_button2.Location = new System.Drawing.Point(136, 64);
			_button2.Name = "button2";
			_button2.Size = new System.Drawing.Size(72, 24);
			_button2.TabIndex = 4;
			_button2.Text = "Convert to:";
			_button2.Click += new System.EventHandler(button2_Click);
			// 
			// label2
			// 
			_label2.Location = new System.Drawing.Point(232, 8);
			_label2.Name = "label2";
			_label2.Size = new System.Drawing.Size(88, 24);
			_label2.TabIndex = 5;
			_label2.Text = "new values";
			// 
			// listBox2
			// 
			_listBox2.Location = new System.Drawing.Point(232, 32);
			_listBox2.Name = "listBox2";
			_listBox2.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			_listBox2.Size = new System.Drawing.Size(120, 147);
			_listBox2.TabIndex = 6;
			// 
			// button3
			// 
			_button3.Location = new System.Drawing.Point(160, 152);
			_button3.Name = "button3";
			_button3.Size = new System.Drawing.Size(72, 24);
			_button3.TabIndex = 7;
			_button3.Text = "undo";
			_button3.Click += new System.EventHandler(button3_Click);
			// 
			// button4
			// 
			_button4.Location = new System.Drawing.Point(104, 200);
			_button4.Name = "button4";
			_button4.Size = new System.Drawing.Size(64, 24);
			_button4.TabIndex = 8;
			_button4.Text = "ok";
			_button4.Click += new System.EventHandler(button4_Click);
			// 
			// button5
			// 
			_button5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			_button5.Location = new System.Drawing.Point(184, 200);
			_button5.Name = "button5";
			_button5.Size = new System.Drawing.Size(72, 24);
			_button5.TabIndex = 9;
			_button5.Text = "cancel";
			// 
			// NominalRecodeForm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(368, 238);
			Controls.Add(_button5);
			Controls.Add(_button4);
			Controls.Add(_button3);
			Controls.Add(_listBox2);
			Controls.Add(_label2);
			Controls.Add(_button2);
			Controls.Add(_textBox1);
			Controls.Add(_button1);
			Controls.Add(_listBox1);
			Controls.Add(_label1);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			Name = "NominalRecodeForm";
			Text = "Recode";
			ResumeLayout(false);
			PerformLayout();

		}
		private void button1_Click(object sender, System.EventArgs e)
		{
			// listBox1 shows raw GetValue strings, so each selected entry is matched back to its
			// item by that text.
			for (int i = 0; i < _listBox1.SelectedItems.Count; i++)
			{
				string sel = (_listBox1.SelectedItems[i]).ToString();
				for (int j = 0; j < _recodeItems; j++)
					if (_nri[j].IsEqual(sel))
						_nri[j].SetIdentical();
			}
			refresh();
		}
		private void SortItems()
		{
			NominalRecodeItem h;
			bool num = true;
			// d holds parsed numbers aligned with _nri, and swaps below move both together to keep
			// them in step.
			double [] d = new double[_recodeItems];
			
			try
			{
				for (int i = 0; i < _recodeItems; i++)
					d[i] = Double.Parse(_nri[i].GetValue());
			}
			catch (Exception ex)
			{
				// A single value that fails to parse switches the whole sort to text order.
				if (ex.Equals(ex))
				num = false;
			}

			
			// Pairwise exchange sort, O(n²): "10", "9", "2" sort numerically to 2, 9, 10; adding
			// "x" forces string order, which puts "10" before "2".
			for (int i = 0; i < _recodeItems; i++)
				for (int j = i+1; j < _recodeItems; j++)
				{
					bool sort = false;
					if (num)
						sort = d[i] > d[j];
					else
						sort = (_nri[i].GetValue()).CompareTo(_nri[j].GetValue())>0;
					
					if (sort)
					{
						if (num)
						{
							double dummy = d[i]; 
							d[i] = d[j];
							d[j] = dummy;
						}
						h = _nri[i];
						_nri[i] = _nri[j];
						_nri[j] = h;
					}
				}
		}
		private void refresh()
		{
			_listBox1.Items.Clear();
			_listBox2.Items.Clear();
			for (int i = 0; i < _recodeItems; i++)
			{
				// Each item appears in exactly one list: its raw value on the left until mapped,
				// "old -> new" on the right afterwards.
				if (!_nri[i].IsSet)
					_listBox1.Items.Add(_nri[i].GetValue());
				else
					_listBox2.Items.Add(_nri[i].GetNewValue());
			}
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < _listBox2.SelectedIndices.Count; i++)
			{
				// listBox2 shows "old -> new" text, so IsEqualOld strips the arrow part to find
				// the item; clearing IsSet moves it back left on refresh while its old target
				// stays until the next SetTo.
				string sel = (_listBox2.SelectedItems[i]).ToString();
				for (int j = 0; j < _recodeItems; j++)
					if (_nri[j].IsEqualOld(sel))
				{
					_nri[j].IsSet = false;
					break;
				}
			}	
			refresh();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// Empty target text is refused; any other text, including spaces, is accepted.
			if (_textBox1.Text != "")
			{
				for (int i = 0; i < _listBox1.SelectedItems.Count; i++)
				{
					string sel = (_listBox1.SelectedItems[i]).ToString();
					for (int j = 0; j < _recodeItems; j++)
						if (_nri[j].IsEqual(sel))
							_nri[j].SetTo(_textBox1.Text);
				}
				refresh();
			}
			else
				MessageBox.Show("Please enter a value below the 'Convert To' button");
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			// OK is allowed only when every value is mapped, which is when the left list is empty.
			if (_listBox1.Items.Count == 0)
			{
				// Result is sized exactly to the distinct count and holds the same item objects as
				// _nri.
				Result = new NominalRecodeItem[_recodeItems];
				for (int i = 0; i < _recodeItems; i++)
					Result[i] = _nri[i];
				// Setting DialogResult closes the modal form and makes ShowDialog return OK.
				DialogResult = DialogResult.OK;
			}
			else
				//no ok when there are items left
				MessageBox.Show("All values must be recoded!", "Error");
		}
	}

	//--------------------------------------------------------------------------------
	//       NEW CLASS helping with recoding
	//--------------------------------------------------------------------------------
	public class NominalRecodeItem
	{
		string _before;
		/// <summary>
		/// Null until SetTo or SetIdentical is called.
		/// </summary>
		string _newValue;
		public bool IsSet;
		public NominalRecodeItem(string before)
		{
			_before = before;
			IsSet = false;
		}
		public bool IsEqual(string value)
		{
			return _before.Equals(value);
		}
		public bool IsEqualOld(string value)
		{
			// Relies on the " -> " separator written by GetNewValue to recover the original value.
			string n = value.Substring(0, value.IndexOf(" -> "));
			return _before.Equals(n);
		}
		public string GetValue()
		{
			return (_before);
		}
		public string GetAfter()
		{
			return (_newValue);
		}
		public void SetTo(string newV)
		{
			_newValue = newV;
			IsSet = true;
		}
		public string GetNewValue()
		{
			return (_before + " -> " + _newValue);
		}
		public void SetIdentical()
		{
			_newValue = _before;
			IsSet = true;
		}
		
	}
	public class NominalRecodeSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox _listBox1;
		DataTable _dt;
		public string VarName;
		public NominalRecodeItem [] Values;
		public int Previous;
		private System.Windows.Forms.Button _button1;
		private System.Windows.Forms.Button _button2;
		private System.Windows.Forms.Label _label1;
		private System.Windows.Forms.TextBox _textBox1;
		private System.ComponentModel.Container _components = null;
		
		public NominalRecodeSelect()
		{
			InitializeComponent();
			// List position equals row index here and is later passed on as the column index into
			// table 1.
			_dt = NewMainForm.AllData.Ds.Tables[0];
			for (int i = 0; i < _dt.Rows.Count; i++)
				_listBox1.Items.Add(_dt.Rows[i].ItemArray[0].ToString());
		}
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (_components != null) 
				{
					_components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NominalRecodeSelect));
			_listBox1 = new System.Windows.Forms.ListBox();
			_button1 = new System.Windows.Forms.Button();
			_button2 = new System.Windows.Forms.Button();
			_label1 = new System.Windows.Forms.Label();
			_textBox1 = new System.Windows.Forms.TextBox();
			SuspendLayout();
			// 
			// _listBox1
			// 
			_listBox1.Location = new System.Drawing.Point(16, 16);
			_listBox1.Name = "_listBox1";
			_listBox1.Size = new System.Drawing.Size(256, 199);
			_listBox1.TabIndex = 0;
			_listBox1.SelectedIndexChanged += new System.EventHandler(listBox1_SelectedIndexChanged);
			// 
			// _button1
			// 
			_button1.Location = new System.Drawing.Point(56, 288);
			_button1.Name = "_button1";
			_button1.Size = new System.Drawing.Size(75, 23);
			_button1.TabIndex = 1;
			_button1.Text = "ok";
			_button1.Click += new System.EventHandler(button1_Click);
			// 
			// _button2
			// 
			_button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			_button2.Location = new System.Drawing.Point(152, 288);
			_button2.Name = "_button2";
			_button2.Size = new System.Drawing.Size(75, 23);
			_button2.TabIndex = 2;
			_button2.Text = "cancel";
			// 
			// _label1
			// 
			_label1.Location = new System.Drawing.Point(16, 224);
			_label1.Name = "_label1";
			_label1.Size = new System.Drawing.Size(256, 16);
			_label1.TabIndex = 3;
			_label1.Text = "Name of Recoded Variable:";
			// 
			// _textBox1
			// 
			_textBox1.Location = new System.Drawing.Point(16, 248);
			_textBox1.Name = "_textBox1";
			_textBox1.Size = new System.Drawing.Size(256, 20);
			_textBox1.TabIndex = 4;
			_textBox1.Text = "textBox1";
			_textBox1.TextChanged += new System.EventHandler(textBox1_TextChanged);
			// 
			// NominalRecodeSelect
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(288, 334);
			Controls.Add(_textBox1);
			Controls.Add(_label1);
			Controls.Add(_button2);
			Controls.Add(_button1);
			Controls.Add(_listBox1);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			Name = "NominalRecodeSelect";
			Text = "Select Variable to Recode";
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Without a variable selected there is nothing to recode.
			if (_listBox1.SelectedIndex < 0)
				return;
			// The new name must differ from every listed variable name.
			bool exists = false;
			for (int i = 0; i < _listBox1.Items.Count; i++)
			{
				if (_listBox1.Items[i].Equals(_textBox1.Text))
				{
					exists = true;
					break;
				}
			}
			if (!exists)
			{
				NominalRecodeForm f = new NominalRecodeForm(_listBox1.SelectedIndex);
				// Cancelling the recode form also cancels this dialog, because setting
				// DialogResult closes it.
				if (f.ShowDialog() == DialogResult.OK)
				{
					Previous = _listBox1.SelectedIndex;
					VarName = _textBox1.Text;
					Values = f.Result;
					DialogResult = DialogResult.OK;
				}
				else
					DialogResult = DialogResult.Cancel;
				// The inner form is disposed only after its Result has been copied out.
				f.Dispose();
			}
			else
				MessageBox.Show("A condition with this name already exists, please edit");
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string s = _listBox1.SelectedItem.ToString();
			// Proposes the smallest unused suffix, e.g. "age" with a column "age_1" already in
			// table 1 gives "age_2".
			int i = 1;
			while(NewMainForm.AllData.Ds.Tables[1].Columns.Contains(s + "_" + i))
				i++;
			_textBox1.Text = s + "_" + i;
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
		}
	}
}
