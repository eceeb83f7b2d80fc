/*
 * Lists the terms held in a ResultArray, optionally only those that cover one chosen good case,
 * shows which good cases a selected term covers, and copies the shown list to the clipboard. The
 * constructor stores its inputs before init runs, because init reads them. fillListBox rebuilds
 * the list, the map from rows to result indices, and allLines. The selection handler then reads
 * the map.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tosmana
{
	/// <summary>
	/// This class shows all detected prime implicants.
	/// </summary>
	public class ImplicantForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBox1;
		private System.ComponentModel.Container components = null;
		private ResultArray mra;
		private IAlgorithm algorithm;
		/// <summary>
		/// Maps each visible list row to its index in mra.results. It has mra.runner slots because
		/// at most every result is shown.
		/// </summary>
		private int[] map;
		private MultiValueFile mvf;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// fillListBox names each term in the form of the algorithm that ran (IAlgorithm.cMode).
		/// </summary>
		public ImplicantForm(ResultArray mra, IAlgorithm algorithm, MultiValueFile mvf):base()
		{
			InitializeComponent();
			this.mra = mra;
			this.algorithm = algorithm;
			this.mvf = mvf;
			init();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method initializes the GUI components.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImplicantForm));
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(4, 8);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(380, 251);
			this.listBox1.TabIndex = 0;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(400, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 168);
			this.label1.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(600, 240);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(84, 24);
			this.button1.TabIndex = 2;
			this.button1.Text = "Close";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(424, 180);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(264, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Only show prime implicants explaining :";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(400, 200);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(288, 21);
			this.comboBox1.TabIndex = 4;
			this.comboBox1.Text = "no filter";
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			//
			// button2
			//
			this.button2.Location = new System.Drawing.Point(400, 241);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(137, 23);
			this.button2.TabIndex = 5;
			this.button2.Text = "Copy list to clipboard";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			//
			// ImplicantForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 282);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ImplicantForm";
			this.ShowInTaskbar = false;
			this.Text = "Prime Implicants";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Initializes the GUI components.
		/// </summary>
		private void init()
		{
			comboBox1.Items.Clear();
			comboBox1.Items.Add("no filter");
			MVCase[] goodCases = algorithm.getGoodCases();

			for(int i = 0; i<goodCases.Length;i++)
				if(goodCases[i]!=null)
					comboBox1.Items.Add(goodCases[i].desc + " ");

			// The combo box still has SelectedIndex -1 here, so this call only clears the list.
			// Setting index 0 next fires comboBox1_SelectedIndexChanged, which refills the list
			// unfiltered.
			fillListBox();
			comboBox1.SelectedIndex = 0;
			this.Refresh();
		}

		/// <summary>
		/// Fills the list box with the detected prime implicants.
		/// </summary>
		private void fillListBox()
		{
			allLines = "";
			map = new int[mra.runner];
			listBox1.Items.Clear();
			int up = 0;
			if(comboBox1.SelectedIndex==0)
			{
				for(int i = 0; i<mra.runner;i++)
				{
					listBox1.Items.Add(mra.results[i].getFullString(IAlgorithm.cMode));
					map[up++]=i;
				}
			}
			else
			{
				MVCase[] goodCases = algorithm.getGoodCases();
				if(comboBox1.SelectedIndex!=-1)
					for(int i = 0; i<mra.runner;i++)
					{
						// Combo entry 0 is "no filter", so entry k tests goodCases[k-1]. For
						// example, entry 2 tests goodCases[1], and a term stays only if that case
						// is a subset of it.
						if(goodCases[comboBox1.SelectedIndex-1].isSubsetOf(mra.results[i]))
						{
							listBox1.Items.Add(mra.results[i].getFullString(IAlgorithm.cMode));
							map[up++]=i;

						}
					}
			}
				// Numbers the shown rows from 1, giving lines like "(1) term" ended by CRLF.
				int j = 1;
				foreach(string s in listBox1.Items)
				{
					allLines += "(" + j++ + ") " + s + "\r\n";
				}
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The map turns the visible row into the result index. If nothing is selected, the
				// index is -1 and the lookup throws, which is swallowed below.
				MVTerm term = mra.results[map[listBox1.SelectedIndex]];
				String explained = "Cases explained: ";
				MVCase[] goodCases = algorithm.getGoodCases();
				for(int i = 0; i<goodCases.Length;i++)
				{
					if(goodCases[i]!=null)
						if(goodCases[i].isSubsetOf(term))
							explained+=goodCases[i].desc + " ";
				}
				label1.Text = explained;
				this.Refresh();
			}
			catch(Exception){}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Disposing the form also closes it.
			this.Dispose();
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			fillListBox();
		}

		/// <summary>
		/// Holds the current list's copy text, rebuilt on every fill.
		/// </summary>
		public string allLines;

		private void button2_Click(object sender, System.EventArgs e)
		{
			// An empty list gives nothing to copy, and SetText refuses an empty string.
			if (allLines.Length > 0)
				Clipboard.SetText(allLines);
		}
	}
}
