/*
 * The dialog keeps two sorted lists: the condition's numeric raw values, read once in the
 * constructor, and the thresholds, seeded from the stored string and changed by add and remove.
 * Every change recounts the cases per class and shows the counts in the label. OK writes the
 * thresholds back as the store string; cancel leaves the stored value as it was.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Tosmana
{
	/// <summary>
	/// Places the thresholds of one condition on its raw values. It reads and, on OK, writes the
	/// stored value NewMainForm.AllData.Ds.Tables[0].Rows[row][2]: "t1;t2;…;" ascending with '.'
	/// as decimal point, or "null" when no threshold is set.
	/// </summary>
	public class ThresholdSetter : Form
	{
		private int _row;
		private List<double> _values = new List<double>();
		private List<double> _thresholds = new List<double>();
		private ListBox _listBox1;
		private TextBox _textBox1;
		private Button _bAdd;
		private Button _bRemove;
		private Label _label1;
		private Button _bOk;
		private Button _bCancel;

		public ThresholdSetter(int row, string name)
		{
			InitializeComponent();
			_row = row;
			Text = "Thresholds of " + name;
			DataTable dt = NewMainForm.AllData.Ds.Tables[1];
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				double v;
				string s = dt.Rows[i][row].ToString();
				// Cells holding "-" or text that is not a number are left out, so they are neither
				// listed nor counted in any class.
				if (s != "-" && CreateBaseSet.TryNumber(s, out v))
					_values.Add(v);
			}
			_values.Sort();
			foreach (double v in _values)
				_listBox1.Items.Add(v.ToString(CultureInfo.InvariantCulture));
			// A stored "null", and the empty piece after the trailing ';', fail TryNumber and are
			// skipped, so a condition without thresholds starts with none.
			foreach (string t in NewMainForm.AllData.Ds.Tables[0].Rows[row][2].ToString().Split(';'))
				AddThreshold(t);
		}

		/// <summary>
		/// Adds a threshold typed with '.' or ',' as decimal point; anything else is ignored.
		/// </summary>
		public void AddThreshold(string text)
		{
			double t;
			// Thresholds are compared as doubles, so "2.0" after "2" is a duplicate and ignored;
			// sorting keeps the "up to" lines of ShowClasses in rising order.
			if (CreateBaseSet.TryNumber(text, out t) && !_thresholds.Contains(t))
			{
				_thresholds.Add(t);
				_thresholds.Sort();
			}
			ShowClasses();
		}

		public void RemoveThreshold(string text)
		{
			double t;
			if (CreateBaseSet.TryNumber(text, out t))
				_thresholds.Remove(t);
			ShowClasses();
		}

		/// <summary>
		/// Cases per class; a value equal to a threshold stays in the lower class.
		/// </summary>
		public int[] GetClassCounts()
		{
			int[] counts = new int[_thresholds.Count + 1];
			foreach (double v in _values)
				counts[_thresholds.FindAll(t => v > t).Count]++;
			return counts;
		}

		public string GetStoreString()
		{
			if (_thresholds.Count == 0)
				return "null";
			string s = "";
			foreach (double t in _thresholds)
				s += t.ToString(CultureInfo.InvariantCulture) + ";";
			return s;
		}

		private void ShowClasses()
		{
			int[] counts = GetClassCounts();
			string s = "";
			for (int i = 0; i < counts.Length; i++)
			{
				s += "class " + i + ": " + counts[i] + " case(s)";
				if (i < _thresholds.Count)
					s += "  (up to " + _thresholds[i].ToString(CultureInfo.InvariantCulture) + ")";
				s += "\r\n";
			}
			_label1.Text = s;
		}

		private void bOk_Click(object sender, EventArgs e)
		{
			NewMainForm.AllData.Ds.Tables[0].Rows[_row][2] = GetStoreString();
			Close();
		}

		private void InitializeComponent()
		{
			_listBox1 = new ListBox();
			_textBox1 = new TextBox();
			_bAdd = new Button();
			_bRemove = new Button();
			_label1 = new Label();
			_bOk = new Button();
			_bCancel = new Button();
			SuspendLayout();
			_listBox1.Location = new Point(12, 12);
			_listBox1.Size = new Size(120, 199);
			_listBox1.SelectedIndexChanged += delegate { _textBox1.Text = (string)_listBox1.SelectedItem; };
			_textBox1.Location = new Point(144, 12);
			_textBox1.Size = new Size(90, 20);
			_bAdd.Location = new Point(240, 11);
			_bAdd.Size = new Size(64, 22);
			_bAdd.Text = "add";
			_bAdd.Click += delegate { AddThreshold(_textBox1.Text); };
			_bRemove.Location = new Point(310, 11);
			_bRemove.Size = new Size(64, 22);
			_bRemove.Text = "remove";
			_bRemove.Click += delegate { RemoveThreshold(_textBox1.Text); };
			_label1.Location = new Point(144, 44);
			_label1.Size = new Size(230, 167);
			_bOk.Location = new Point(228, 220);
			_bOk.Size = new Size(70, 23);
			_bOk.Text = "ok";
			_bOk.Click += bOk_Click;
			_bCancel.DialogResult = DialogResult.Cancel;
			_bCancel.Location = new Point(304, 220);
			_bCancel.Size = new Size(70, 23);
			_bCancel.Text = "cancel";
			ClientSize = new Size(386, 255);
			Controls.Add(_listBox1);
			Controls.Add(_textBox1);
			Controls.Add(_bAdd);
			Controls.Add(_bRemove);
			Controls.Add(_label1);
			Controls.Add(_bOk);
			Controls.Add(_bCancel);
			CancelButton = _bCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ShowInTaskbar = false;
			Name = "ThresholdSetter";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
