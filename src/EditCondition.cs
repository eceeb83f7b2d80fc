/*
 * Dialog for editing one condition of NewMainForm.AllData. It loads name, description and
 * thresholds from row _tRow, maps the threshold text to a conversion choice, and fills cMove with
 * target positions. On ok it rejects a name used by another condition and malformed thresholds. It
 * then fills Result in the layout DataCentral.Update takes and sets Status to 1. The setter button
 * writes thresholds straight into the data set, and cancel puts the loaded value back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Tosmana
{
	public class EditCondition : Form
	{
        /// <summary>
        /// Thresholds as loaded; cancel restores them because bSetter writes into the data set
        /// directly.
        /// </summary>
        private string _oldThreshold;
		public string[] Result;
		/// <summary>
		/// 0 until ok (1) or delete (2) is chosen.
		/// </summary>
		public int Status;
		private int _tRow;
		private IContainer components;
		private Label label1;
		private TextBox tName;
		private TextBox tDescription;
		private Label label2;
		private Label label3;
		private ComboBox cConversion;
		private Label label4;
		private TextBox tThresholds;
		private Button bSetter;
		private Button button2;
		private Button button3;
		private PictureBox pictureBox1;
		private ToolTip toolTip1;
		private Button button4;
		private Label label5;
		private ComboBox cMove;

		public EditCondition(int row)
		{
			this._tRow = row;
			this.InitializeComponent();
			DataRow r = NewMainForm.AllData.Ds.Tables[0].Rows[this._tRow];
			this.tName.Text = r[0].ToString();
			this.tDescription.Text = r[3].ToString();
			string val = r[2].ToString();
            this._oldThreshold = val;
            this.Status = 0;
			// ":I" maps to Case ID, ":1" to 1:1, text starting with 'f' to fuzzy, and anything
			// else to thresholds.
			if (val.Equals(":I"))
			{
				this.cConversion.SelectedIndex = 0;
			}
			else if (val.Equals(":1"))
			{
				this.cConversion.SelectedIndex = 1;
			}
            else if (val[0] == 'f')
            {
                this.cConversion.SelectedIndex = 3;
                this.tThresholds.Text = val;
            }
			else
			{
				this.cConversion.SelectedIndex = 2;
				this.tThresholds.Text = val;
			}
            // Item order has to match DataCentral.Move's index arithmetic: "Do not move", then
            // every other condition, then "To the end".
            this.cMove.Items.Add("Do not move");
            for (int h = 0; h < NewMainForm.AllData.Ds.Tables[0].Rows.Count; h++)
            {
                if (h != this._tRow)
                {
                    this.cMove.Items.Add("Before " + NewMainForm.AllData.Ds.Tables[0].Rows[h][0].ToString());
                }
            }
            this.cMove.Items.Add("To the end");
            this.cMove.SelectedIndex = 0;
		}

		private void cConversion_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.tThresholds.Enabled = (this.cConversion.SelectedIndex == 2);
			this.label4.Enabled = (this.cConversion.SelectedIndex == 2);
			this.bSetter.Enabled = (this.cConversion.SelectedIndex == 2);
			// "null" fails CheckForThresholdsError, so ok is refused until real thresholds are
			// entered.
			if (this.cConversion.SelectedIndex == 2 && this.tThresholds.Text.Length < 1)
			{
				this.tThresholds.Text = "null";
			}
            // These override the earlier settings: box and setter end up enabled for every choice
            // except fuzzy.
            this.tThresholds.Enabled = !(this.cConversion.SelectedIndex == 3);
            this.bSetter.Enabled = !(this.cConversion.SelectedIndex == 3);
		}
		private void button4_Click(object sender, EventArgs e)
		{
		}
		private void button2_Click(object sender, EventArgs e)
		{
			this.Result = new string[4];
            int doubleflag = 0;
            for (int i = 0; i < NewMainForm.AllData.Ds.Tables[0].Rows.Count;i++ )
            {
                // The name comparison is exact and case-sensitive.
                if (i != this._tRow && NewMainForm.AllData.Ds.Tables[0].Rows[i][0].ToString().Equals(this.tName.Text))
                    doubleflag++;
            }
            if (doubleflag > 0)
            {
                MessageBox.Show(this.tName.Text + " already exists!");
                return;
            }
            this.Result[0] = this.tName.Text;
			this.Result[1] = this.tDescription.Text;
            this.Result[3] = this.cMove.SelectedIndex.ToString();
			if (this.cConversion.SelectedIndex == 2)
			{
				string t = this.tThresholds.Text;
                if (t.Length < 1 || this.CheckForThresholdsError(t))
				{
					MessageBox.Show("Threshold is not in correct format!");
					return;
				}
				// A trailing ';' is kept because getRawExport strips the last character.
				if (t[t.Length - 1] != ';')
				{
					t += ";";
                }
                this.Result[2] = t;
                this.Status = 1;
                base.Close();
                return;
			}
			else if (this.cConversion.SelectedIndex == 1)
			{
                this.Result[2] = ":1";
                this.Status = 1;
                base.Close();
                return;
			}
            else if (this.cConversion.SelectedIndex == 3)
			{
                // Fuzzy choice keeps a stored calibration; "fs-0" marks one still to be made (F7).
                this.Result[2] = this._oldThreshold[0] == 'f' ? this._oldThreshold : "fs-0";
                this.Status = 1;
                base.Close();
                return;
			}
            this.Result[2] = ":I";
            this.Status = 1;
            base.Close();
		}
		/// <summary>
		/// Returns true on error. Each ';'-separated part must parse as a double in the current
		/// culture. The "*" sentinel ends the loop: "2.5;4" becomes "2.5;4;*", parts "2.5" and "4"
		/// parse, "*" remains, and the result is false. An empty part, as in "2;;3", fails.
		/// </summary>
		private bool CheckForThresholdsError(string v)
		{
			if (v[v.Length - 1] != ';')
			{
				v += ";";
			}
			v += "*";
			while (v.Length > 1)
			{
				int ip = v.IndexOf(";");
				try
				{
					Convert.ToDouble(v.Substring(0, ip));
				}
				catch (Exception ex)
				{
					return true;
				}
				v = v.Substring(ip + 1);
			}
			return false;
		}
        private void button3_Click(object sender, EventArgs e)
        {
            this.Status = 2;
        }
		private void bSetter_Click(object sender, EventArgs e)
		{
			// The text is stored in the row first, and whatever value ThresholdSetter leaves in
			// that row is read back into the box.
			NewMainForm.AllData.Ds.Tables[0].Rows[this._tRow][2] = this.tThresholds.Text;
			ThresholdSetter ts = new ThresholdSetter(this._tRow,NewMainForm.AllData.Ds.Tables[0].Rows[this._tRow][0].ToString());
			ts.ShowDialog();
			string r = NewMainForm.AllData.Ds.Tables[0].Rows[this._tRow][2].ToString();
			this.tThresholds.Text = r;
		}
		private void button4_Click_1(object sender, EventArgs e)
		{
            NewMainForm.AllData.Ds.Tables[0].Rows[this._tRow][2] = this._oldThreshold;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EditCondition));
			this.label1 = new Label();
			this.tName = new TextBox();
			this.tDescription = new TextBox();
			this.label2 = new Label();
			this.label3 = new Label();
			this.cConversion = new ComboBox();
			this.label4 = new Label();
			this.tThresholds = new TextBox();
			this.bSetter = new Button();
			this.button2 = new Button();
			this.button3 = new Button();
			this.pictureBox1 = new PictureBox();
			this.toolTip1 = new ToolTip(this.components);
			this.button4 = new Button();
			this.label5 = new Label();
			this.cMove = new ComboBox();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(35, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			this.tName.Location = new Point(78, 9);
			this.tName.Name = "tName";
			this.tName.Size = new Size(242, 20);
			this.tName.TabIndex = 1;
			this.tDescription.Location = new Point(78, 35);
			this.tDescription.Name = "tDescription";
			this.tDescription.Size = new Size(242, 20);
			this.tDescription.TabIndex = 2;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 38);
			this.label2.Name = "label2";
			this.label2.Size = new Size(60, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Description";
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 70);
			this.label3.Name = "label3";
			this.label3.Size = new Size(60, 13);
			this.label3.TabIndex = 4;
            this.label3.Text = "Conversion";
            this.cConversion.FormattingEnabled = true;
            this.cConversion.Items.AddRange(new object[]
			{
				"Case ID",
				"use 1:1",
				"use thresholds",
				"using fuzzy set calibration (press F7 from main window)"
			});
			this.cConversion.Location = new Point(78, 62);
			this.cConversion.Name = "cConversion";
			this.cConversion.Size = new Size(242, 21);
			this.cConversion.TabIndex = 5;
			this.cConversion.SelectedIndexChanged += new EventHandler(this.cConversion_SelectedIndexChanged);
			this.label4.AutoSize = true;
			this.label4.Location = new Point(50, 94);
			this.label4.Name = "label4";
			this.label4.Size = new Size(62, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Thresholds:";
			this.tThresholds.Location = new Point(115, 91);
			this.tThresholds.Name = "tThresholds";
			this.tThresholds.Size = new Size(122, 20);
			this.tThresholds.TabIndex = 7;
			this.bSetter.Location = new Point(272, 91);
			this.bSetter.Name = "bSetter";
			this.bSetter.Size = new Size(48, 21);
			this.bSetter.TabIndex = 8;
			this.bSetter.Text = "setter";
			this.bSetter.UseVisualStyleBackColor = true;
			this.bSetter.Click += new EventHandler(this.bSetter_Click);
			this.button2.Location = new Point(245, 149);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 9;
			this.button2.Text = "ok";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			this.button3.DialogResult = DialogResult.Retry;
			this.button3.Location = new Point(12, 149);
			this.button3.Name = "button3";
			this.button3.Size = new Size(75, 23);
			this.button3.TabIndex = 10;
			this.button3.Text = "delete";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.button3_Click);
            this.pictureBox1.Image = TosmanaResources.quest;
			this.pictureBox1.Location = new Point(243, 93);
			this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(16, 16);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 12;
			this.pictureBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox1, "Use '.' (dot)  to separate decimals - Use  ';' to separate the thresholds");
			this.toolTip1.AutomaticDelay = 100;
			this.toolTip1.AutoPopDelay = 99999;
			this.toolTip1.InitialDelay = 100;
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ReshowDelay = 20;
			this.toolTip1.ToolTipTitle = "Enter Threshold";
			this.button4.DialogResult = DialogResult.Cancel;
			this.button4.Location = new Point(164, 149);
			this.button4.Name = "button4";
			this.button4.Size = new Size(75, 23);
			this.button4.TabIndex = 13;
			this.button4.Text = "cancel";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new EventHandler(this.button4_Click_1);
			this.label5.AutoSize = true;
			this.label5.Location = new Point(13, 126);
			this.label5.Name = "label5";
			this.label5.Size = new Size(74, 13);
			this.label5.TabIndex = 14;
			this.label5.Text = "Move variable";
			this.cMove.FormattingEnabled = true;
			this.cMove.Location = new Point(99, 122);
			this.cMove.Name = "cMove";
			this.cMove.Size = new Size(221, 21);
			this.cMove.TabIndex = 15;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(324, 184);
			base.Controls.Add(this.cMove);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.button4);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.button3);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.bSetter);
			base.Controls.Add(this.tThresholds);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.cConversion);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.tDescription);
			base.Controls.Add(this.tName);
			base.Controls.Add(this.label1);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "EditCondition";
			this.Text = "Edit Variable";
			((ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
