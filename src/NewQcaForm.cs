/*
 * Lets the user assign the columns of table 1 of a DataSet to roles (unused, outcome, conditions,
 * case ID) and runs analyses on that choice. Roles live in _varMode, one code per column, and
 * LocateVars rebuilds the lists and text boxes from it after every change. The analysis, implicant
 * and visualize buttons validate the choice, call ExtractScreen to turn the radio buttons into
 * include codes, build a reduced DataSet with CreateDataSet, wrap it in a MultiValueFile and hand
 * it to Tog, DTog or VTog. Settings are stored in NewMainForm.NewQcaSettings on close and loaded
 * back by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace Tosmana
{
	/// <summary>
	/// Summary description for NewQCA.
	/// </summary>
	public class NewQCAForm : Form
	{
		private System.Windows.Forms.Button _button4;
		/// <summary>
		/// Holds the name of the case ID column; LocateVars fills it from _varMode code 3, and an
		/// empty text means no case ID is set.
		/// </summary>
		private System.Windows.Forms.TextBox _desk;
		private System.Windows.Forms.Label _label4;
		private System.Windows.Forms.Button _button2;
		private System.Windows.Forms.Button _button1;
		/// <summary>
		/// Lists the condition columns (_varMode code 2) in column order; CreateDataSet takes the
		/// conditions in this list's order.
		/// </summary>
		private System.Windows.Forms.ListBox _vin;
		private System.Windows.Forms.Label _label3;
		private System.Windows.Forms.Label _label2;
		/// <summary>
		/// Holds the outcome column name (_varMode code 1); an empty text means no outcome is set.
		/// </summary>
		private System.Windows.Forms.TextBox _textBox1;
		private System.Windows.Forms.Label _label1;
		/// <summary>
		/// Lists the columns with code 0, the pool from which the arrow buttons take conditions,
		/// outcome and case ID.
		/// </summary>
		private System.Windows.Forms.ListBox _vnu;
		private System.Windows.Forms.Button _button9;
		private System.Windows.Forms.ComboBox _comboBox1;
		private System.Windows.Forms.Label _label16;
		private System.Windows.Forms.CheckBox _useUpLow;
		private System.Windows.Forms.CheckBox _simpassump;
		private System.Windows.Forms.CheckBox _closeExit;
		private System.Windows.Forms.GroupBox _groupBox9;
		private System.Windows.Forms.GroupBox _groupBox10;
		private System.Windows.Forms.RadioButton _radioButton25;
		private System.Windows.Forms.RadioButton _radioButton26;
		private System.Windows.Forms.RadioButton _radioButton27;
		private System.Windows.Forms.RadioButton _radioButton28;
		private System.Windows.Forms.RadioButton _radioButton29;
		private System.Windows.Forms.GroupBox _groupBox5;
		private System.Windows.Forms.GroupBox _groupBox6;
		private System.Windows.Forms.RadioButton _radioButton13;
		private System.Windows.Forms.RadioButton _radioButton14;
		private System.Windows.Forms.RadioButton _radioButton15;
		private System.Windows.Forms.RadioButton _radioButton16;
		private System.Windows.Forms.RadioButton _radioButton17;
		private System.Windows.Forms.RadioButton _radioButton18;
		private System.Windows.Forms.GroupBox _groupBox3;
		private System.Windows.Forms.GroupBox _groupBox4;
		private System.Windows.Forms.RadioButton _radioButton7;
		private System.Windows.Forms.RadioButton _radioButton8;
		private System.Windows.Forms.RadioButton _radioButton9;
		private System.Windows.Forms.RadioButton _radioButton10;
		private System.Windows.Forms.RadioButton _radioButton11;
		private System.Windows.Forms.RadioButton _radioButton12;
		private System.Windows.Forms.GroupBox _groupBox1;
		private System.Windows.Forms.GroupBox _groupBox2;
		private System.Windows.Forms.RadioButton _radioButton4;
		private System.Windows.Forms.RadioButton _radioButton5;
		private System.Windows.Forms.RadioButton _radioButton6;
		private System.Windows.Forms.RadioButton _radioButton3;
		private System.Windows.Forms.RadioButton _radioButton2;
		private System.Windows.Forms.RadioButton _radioButton1;
		private System.Windows.Forms.Label _label13;
		private System.Windows.Forms.Label _label12;
		private System.Windows.Forms.Label _label11;
		private System.Windows.Forms.Label _label10;
		private System.Windows.Forms.Label _label8;
		private System.Windows.Forms.Label _label7;
		private System.Windows.Forms.Label _label5;
		private System.Windows.Forms.CheckBox _cExtra;
		private System.Windows.Forms.CheckBox _cMatrix;
		private System.Windows.Forms.CheckBox _cIgnore;
		private System.Windows.Forms.Button _button8;

		/// <summary>
		/// Source data: table 1 holds the cases with one column per variable, and table 0 holds one
		/// row per column of table 1 in the same order, which CreateDataSet imports by column
		/// index.
		/// </summary>
		private DataSet _ds;
		/// <summary>
		/// Reduced DataSet built by CreateDataSet; it is rebuilt before every analysis, so it
		/// reflects the roles chosen at that click.
		/// </summary>
		private DataSet _dns;
		private String _fn;
		private String _reportfooter;
		/// <summary>
		/// OutputWindow reports opened from this form, closed with it when _closeExit is checked;
		/// implicant and visualizer windows are not added here.
		/// </summary>
		private List<OutputWindow> _reports = new List<OutputWindow>();
		/// <summary>
		/// Columns of table 1; a column's index here is its index in _varMode.
		/// </summary>
		public DataColumnCollection Dcc;
		public int CaseN;
		public int VarN;
		/// <summary>
		/// _lowerMode is 1 while the condition list holds the selection, so _button2 removes
		/// conditions; 0 means it moves columns in from the unused list.
		/// </summary>
		public int _lowerMode;
		/// <summary>
		/// _upperMode and _deskMode are 1 while an outcome or case ID is set, so the matching arrow
		/// button removes it instead of assigning one.
		/// </summary>
		public int _upperMode;
		public int _deskMode;
		/// <summary>
		/// Static, so it is shared by every instance; each analysis sets it from _useUpLow before
		/// running.
		/// </summary>
		public static bool UpCase;
		/// <summary>
		/// Role code per column of table 1: 0 unused, 1 outcome, 2 condition, 3 case ID; LocateVars
		/// treats any other value as unused.
		/// </summary>
		private int[] _varMode;
		/// <summary>
		/// Space-separated tokens built by ExtractScreen: _redOut lists the outcomes to explain and
		/// _inclu those included for reduction, e.g. "0 1 " and "C R ". ExtractScreen appends, so
		/// callers clear both first.
		/// </summary>
		private String _redOut;
		private String _inclu;
		/// <summary>
		/// Codes set by ExtractScreen for each outcome row: 0 explain, 1 include for reduction, 2
		/// exclude; includeR is 1 when remainders are included and 2 otherwise.
		/// </summary>
		private int include0;
		private int include1;
		private int includeC;
		private int includeR;

		/// <summary>
		/// Clears the other list's selection so only one list holds a selection, and sets
		/// _lowerMode so _button2 removes the chosen conditions; LocateVars(false) only relabels
		/// the arrow buttons.
		/// </summary>
		private void _vin_SelectedIndexChanged(object sender, EventArgs e)
		{
			_vnu.SelectedIndex = -1;
			_lowerMode = 1;
			LocateVars(false);
		}

		/// <summary>
		/// Mirror of the condition-list handler: a selection among unused columns makes _button2
		/// move them into the conditions.
		/// </summary>
		private void _vnu_SelectedIndexChanged(object sender, EventArgs e)
		{
			_vin.SelectedIndex = -1;
			_lowerMode = 0;
			LocateVars(false);
		}
		
		private System.Windows.Forms.Button _button7;
		private System.Windows.Forms.Button _button6;

		/// <summary>
		/// Visualize button. It needs one to five conditions, an outcome with the 0- or 1-outcome
		/// row set to explain, and a case ID; these checks read the controls directly, before
		/// ExtractScreen runs.
		/// </summary>
		private void _button6_Click(object sender, EventArgs e)
		{
			if (_vin.Items.Count > 5)
			{
				MessageBox.Show("The Data Visualizer can only show upto five (5) conditions!");
				return;
			}
			if (_vin.Items.Count == 0)
			{
				MessageBox.Show("No condition selected");
				return;
			}
			if (_textBox1.Text.Length < 1)
			{
				MessageBox.Show("No outcome selected");
				return;
			}
			if (!_radioButton1.Checked && !_radioButton12.Checked)
			{
				MessageBox.Show("No outcome value selected!");
				return;
			}
			if (_desk.Text.Length < 1)
			{
				MessageBox.Show("No caseID selected!");
				return;
			}

			ShowVisualize();
		}

		/// <summary>
		/// 'just result': mode 1 ends in a message box with the solution's simple output instead of
		/// a full report.
		/// </summary>
		private void _button9_Click(object sender, EventArgs e)
		{
			DoCalc(1);
		}

		private System.Windows.Forms.Button _button3;

		/// <summary>
		/// 'show implicants' runs the same checks and dispatch as DoCalc but opens an
		/// ImplicantForm.
		/// </summary>
		private void _button7_Click(object sender, EventArgs e)
		{
			DoCalcImplicants();
		}


		#region constructor and destructor
		/// <summary>
		/// Order matters: the controls must exist before Init reads and fills them, and
		/// LoadSettings runs last, so saved settings override both Init's defaults and
		/// preSetShowVariableInfo.
		/// </summary>
		public NewQCAForm(DataSet ds, String fn, bool preSetShowVariableInfo)
		{
			InitializeComponent();
			_ds = ds;
			_fn = fn;
			Init();

			VersionInfo information = new VersionInfo();
			_reportfooter = "<p><font size=-1>Created with "+information.GetVersionInfo()+"</p>";
			_cExtra.Checked = preSetShowVariableInfo;
			
			LoadSettings();

		}
		#endregion

		#region initializing variables from dataset
		/// <summary>
		/// Starts every column as unused and selects the HTML entry (index 1) of _comboBox1.
		/// Multi-extended selection on _vnu lets several conditions be moved in one click.
		/// </summary>
		private void Init()
		{
			_vnu.SelectionMode  = SelectionMode.MultiExtended;
			Dcc = _ds.Tables[1].Columns;
			CaseN = _ds.Tables[1].Rows.Count;
			int VarC = Dcc.Count;
			_comboBox1.SelectedIndex = 1;
			_varMode = new int[VarC];
			VarN = VarC;
			for (int i = 0; i < VarC; i++)
			{
				_varMode[i] = 0;
			}
			LocateVars(true);
		}

		/// <summary>
		/// 'Show Truth Table' needs an outcome and a case ID, but no conditions or outcome options.
		/// It writes the MultiValueFile table rows into an HTML body and shows them in the browser
		/// or in an OutputWindow.
		/// </summary>
		private void _button8_Click(object sender, EventArgs e)
		{
			UpCase = _useUpLow.Checked;
			if (_textBox1.Text.Length<1)
			{
				MessageBox.Show("No output selected!");
				return;
			}                
			if (_desk.Text.Length<1)
			{
				MessageBox.Show("No caseID selected!");
				return;
			}                
			CreateDataSet();
			MultiValueFile mvDataFile = new MultiValueFile(_dns,_fn);
			MemoryFile tempfile = new MemoryFile();
			
			tempfile.write("<body>");
			String[] mvTable = mvDataFile.getTable();
			for(int i = 0;i< mvTable.Length;i++)
			{
				tempfile.write(mvTable[i]);
			}

			// Every HTML report from this form goes to the same __a.html in the current working
			// directory, so each one replaces the last; Process.Start opens it with the handler
			// registered for .html files.
			String path = Directory.GetCurrentDirectory();
			path += "\\__a.html";

			bool isMultiValue = false;
			// Starts at 1 because column 0 is the case ID (see CreateDataSet); any condition or
			// outcome with more than two values marks the data as multi-value.
			for (int i = 1; i < mvDataFile.getVarN(); i++)
			{
				if (mvDataFile.getOutDim(i) > 2)
				{
					isMultiValue = true;
					break;
				}
			}

			// Index 1 is "HTML"; index 0 shows the table in a tracked OutputWindow instead.
			if (_comboBox1.SelectedIndex == 1)
			{
				tempfile.write("<p>&nbsp;</p>");
				tempfile.write(_reportfooter);
				tempfile.save(path);
				Process.Start(path);
				return;
			}
			OutputWindow ow = new OutputWindow(tempfile.Text + "<b>Result(s):</b><p></p>", 1, !_useUpLow.Checked, !isMultiValue, false);
			ow.Show();
			_reports.Add(ow);
		}

		/// <summary>
		/// Settings are saved on every close; report windows are closed only when _closeExit is
		/// checked.
		/// </summary>
		private void NewQCAForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			RememberSettings();
			if (_closeExit.Checked) foreach (OutputWindow ow in _reports) ow.Close();
		}
		#endregion

		#region create dataset
		/// <summary>
		/// Builds table "aData" from table 1, with columns in a fixed order: case ID at 0,
		/// conditions at 1..count, outcome at count+1. Example: 3 conditions give 5 columns, with
		/// the outcome at index 4. The result is stored with the rows of table 0 in the same order
		/// as _dns, and every analysis reads it through MultiValueFile.
		/// </summary>
		public void CreateDataSet()
		{
			// count+2 slots: case ID, the count conditions, then the outcome; iVarNames maps each
			// slot to its column index in table 1.
			int count = _vin.Items.Count;
			String[] sVarNames = new String[count+2];
			int[] iVarNames = new int[count+2];
			
			DataTable dt = new DataTable("aData");
			// Every caller in this form checks _desk first, so column 0 is the case ID in
			// practice.
			if (_desk.Text.Length > 0)
			{
				sVarNames[0] = _desk.Text;

				// Column names are unique within a DataColumnCollection and the name comes from
				// Dcc, so exactly one index matches.
				for (int i = 0; i < VarN; i++)
				{
					if (_desk.Text == _ds.Tables[1].Columns[i].ColumnName)
					{
						iVarNames[0] = i;
					}
				}
				DataColumn dc0 = new DataColumn(sVarNames[0]);
				dt.Columns.Add(dc0);

			}
			for (int i = 0; i < count; i++)
			{
				sVarNames[i+1] = _vin.Items[i].ToString();
				for (int j = 0; j < VarN; j++)
				{
					if (sVarNames[i+1] == _ds.Tables[1].Columns[j].ColumnName)
					{
						iVarNames[i+1] = j;
					}
				}
				DataColumn dc1 = new DataColumn(sVarNames[i+1]);
				dt.Columns.Add(dc1);
			}
			
			//outcome
			for (int j = 0; j < VarN; j++)
			{
				sVarNames[count + 1] = _textBox1.Text;
				if (_textBox1.Text == _ds.Tables[1].Columns[j].ColumnName)
				{
					iVarNames[count + 1] = j;
				}
			}
			DataColumn dc = new DataColumn(sVarNames[count+1]);
			dt.Columns.Add(dc);

			//conditions + outcome
			DataTable dtOld = _ds.Tables[1];
			int dtCount = dtOld.Rows.Count;
			// Copies each row's chosen values in slot order. new DataColumn(name) defaults to the
			// string type, so every value in aData is stored in its string form.
			for (int j = 0; j < dtCount; j++)
			{
				DataRow dr = dt.NewRow();
				Object[] oa = new Object[count + 2];
				for (int i = 0; i < count+2; i++)
				{
					oa[i] = dtOld.Rows[j].ItemArray[iVarNames[i]];
				}
				dr.ItemArray = oa;
				dt.Rows.Add(dr);
			}

			//merge to new dataset
			_dns = new DataSet("mvset");
			// MultiValueFile pairs meta row i with column i, so the meta rows follow the columns.
			DataTable dt2 = _ds.Tables[0].Clone();
			// Example: case ID at column 0, conditions at 4 and 2, outcome at 5 give meta rows 0,
			// 4, 2, 5. Clone copies only the schema, so dt2 starts empty.
			for (int i = 0; i < count + 2; i++)
			{
				dt2.ImportRow(_ds.Tables[0].Rows[iVarNames[i]]);
			}
			_dns.Tables.Add(dt2);
			_dns.Tables.Add(dt);
		}
		#endregion

		private void _button3_Click(object sender, EventArgs e)
		{
			DoCalc(0);
		}


		#region check settings
		/// <summary>
		/// Gatekeeper for DoCalc and DoCalcImplicants: it needs an outcome, at least one outcome
		/// row set to explain, at least one row (remainders included) set to exclude, and a case
		/// ID. It reads the radio buttons directly and does not check that any condition is chosen.
		/// </summary>
		private bool checkSettings()
		{
			if (_textBox1.Text.Length<1)
			{
				MessageBox.Show("No output selected!","Error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}                
			if (!_radioButton1.Checked && !_radioButton12.Checked && !_radioButton18.Checked)
			{
				MessageBox.Show("At least one of the following\nOutcomes must be explained:\n\n\t0-Outcome\n\t1-Outcome\n\tContradictionary","Error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			if (!_radioButton3.Checked && !_radioButton10.Checked && !_radioButton28.Checked && !_radioButton16.Checked)
			{
				MessageBox.Show("There are no excluded outcomes!","Error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			if (_desk.Text.Length < 1)
			{
				MessageBox.Show("No caseID selected!","Error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}
		#endregion

		#region calculation
		/// <summary>
		/// Asks the algorithm for its prime implicants, passing _cIgnore, and shows them with the
		/// data file in a new ImplicantForm, which is not tracked in _reports.
		/// </summary>
		private void ProcessIAlgorithmShowImplicants(IAlgorithm tt, MultiValueFile mvf)
		{
			ResultArray imp = tt.getPrimeImplicantArray(false,_cIgnore.Checked);
			ImplicantForm impF = new ImplicantForm(imp, tt, mvf);
			impF.Show();
		}

		/// <summary>
		/// Runs the algorithm with the form's checkbox flags and the _redOut/_inclu strings, then
		/// appends a footer to its MemoryFile. Mode 0 shows the report (browser for HTML,
		/// OutputWindow otherwise), mode 1 shows only the solution in a message box, and any other
		/// mode shows nothing.
		/// </summary>
		private void ProcessIAlgorithm(IAlgorithm tt, int mode, bool isMultiValue)
		{
			tt.calc(_cMatrix.Checked,_cExtra.Checked,_redOut,_inclu,_simpassump.Checked,false,_cIgnore.Checked,false,null,"");
			MemoryFile mf = tt.getMemoryFile();

			String path = Directory.GetCurrentDirectory();
			path += "\\__a.html";

			mf.write("<p>&nbsp;</p>");
			mf.write(_reportfooter);

			if (mode == 0){
				if (_comboBox1.SelectedIndex == 1)
				{
					mf.save(path);
					Process.Start(path);
				}
				else
				{
					OutputWindow im = new OutputWindow(mf.Text,!_useUpLow.Checked,!isMultiValue);
					im.Show();
					_reports.Add(im);
				}
			}
			if (mode == 1)
				{
					MessageBox.Show(tt.getSolutionArray().simpleOutput());
				}
			}

		/// <summary>
		/// Rebuilds the data, then stops on multi-value data: a condition or outcome with more than
		/// two values, or an out-dimension of -1, ends the call, so only boolean data reaches the
		/// algorithm and ShowDataRoom.
		/// </summary>
		private void ShowVisualize()
		{
			CreateDataSet();
			MultiValueFile mvDataFile = new MultiValueFile(_dns,_fn);

			// Cleared before ExtractScreen because it appends to them.
			_redOut = "";
			_inclu = "";
			ExtractScreen();
			bool isMultiValue = false;
			int varNumber = mvDataFile.getVarN();

			for(int i=1;i<varNumber;i++)
			{
				int outDim = mvDataFile.getOutDim(i);
				if (outDim==-1 || outDim > 2) {isMultiValue = true; }
			}
			
			if (isMultiValue) {
				MessageBox.Show("The visualizer only supports boolean data!");
				return;
			}

			// Slot 3 is never set and stays 0; slots 0, 1, 2 and 4 carry the include codes.
			int[] sV = new int[5];
			sV[0] = include0;
			sV[1] = include1;
			sV[2] = includeC;
			sV[4] = includeR;
			ResultArray ra = null;
			SolutionArray sa = null;
			int show = 0;


            // The contradictors are not important at this point
            if (sV[0] == 0 || sV[1] == 0)
			{
				// Reached only when the 0- or 1-outcome row is set to explain, which _button6
				// already requires; otherwise ra and sa stay null and show stays 0.
				IAlgorithmDataContainer ac = new IAlgorithmDataContainer();
				ac.dd = mvDataFile;
				ac.sV = sV;
				ac.isMultiOutcome = false;
				ac.multiV = null;
				ac.el = 0;
				
				// Remainders not included (code 2) use DTog with cMode 4; included remainders use
				// Tog with cMode 5. These are the cMode values DoCalc picks with upper/lower-case
				// notation on, whatever _useUpLow shows.
				if (sV[4] == 2)
				{
					ac.cMode = 4;
					DTog dt = new DTog(ac);
					dt.calc(_cMatrix.Checked,_cExtra.Checked,_redOut,_inclu,_simpassump.Checked,false,_cIgnore.Checked,false,null,"");
					show = 1;
					ra = dt.getVisualizerResultArray();
					sa = dt.getSolutionArray();
				}
				else
				{
					ac.cMode = 5;
					Tog t = new Tog(ac);
					t.calc(_cMatrix.Checked,_cExtra.Checked,_redOut,_inclu,_simpassump.Checked,false,_cIgnore.Checked,false,null,"");
					show = 2;
					ra = t.getVisualizerResultArray();
					sa = t.getSolutionArray();
				}
			}

			// show is 0 when nothing ran, 1 after DTog and 2 after Tog.
			ShowDataRoom dr = new ShowDataRoom(mvDataFile, ra, sa, show, _redOut, _inclu);
			dr.Show();


		}

		/// <summary>
		/// Shared path for 'full analysis' (mode 0) and 'just result' (mode 1). UpCase is set
		/// before the checks, so it holds the checkbox value even when validation fails.
		/// </summary>
		private void DoCalc(int mode)
		{
			UpCase = _useUpLow.Checked;
			if (!checkSettings()) return;
			CreateDataSet();
			_redOut = "";
			_inclu = "";

			MultiValueFile mvDataFile = new MultiValueFile(_dns,_fn);

			bool isMultiValue = false;
			ExtractScreen();
			int varNumber = mvDataFile.getVarN();

			for(int i=1;i<varNumber;i++)
			{
				int outDim = mvDataFile.getOutDim(i);
				// Multi-value data unchecks upper/lower-case notation on screen, which changes the
				// cMode chosen below for Tog and the value saved on close.
				if (outDim>2) {isMultiValue = true; _useUpLow.Checked = false;}
			}

			int[] sV = new int[5];
			sV[0] = include0;
			sV[1] = include1;
			sV[2] = includeC;
			sV[4] = includeR;

			IAlgorithmDataContainer ac = new IAlgorithmDataContainer();
			ac.dd = mvDataFile;
			ac.sV = sV;
			ac.isMultiOutcome = false;
			ac.multiV = null;
			ac.el = 0;

			// Remainders not included (2) use VTog for multi-value data, else DTog with cMode 4
			// (upper/lower case) or 1; included remainders use Tog with cMode 5 or 0. Example:
			// boolean data, remainders included, notation on gives Tog with cMode 5. VTog gets no
			// cMode here.
			if (includeR == 2)
			{
				if (isMultiValue)
				{
					VTog vt = new VTog(ac);
					ProcessIAlgorithm(vt,mode, isMultiValue);
				}
				else
				{
					if (_useUpLow.Checked)
					{ ac.cMode = 4; }
					else
					{ ac.cMode = 1; }
					DTog dt = new DTog(ac);
					ProcessIAlgorithm(dt,mode, isMultiValue);
				}
			}
			else
			{
				if (_useUpLow.Checked)
				{ ac.cMode = 5; }
				else
				{ ac.cMode = 0; }
				Tog t = new Tog(ac);
				ProcessIAlgorithm(t,mode, isMultiValue);
			}
		}

		/// <summary>
		/// Same checks, data build and dispatch as DoCalc; the two dispatch blocks match, so a
		/// change to one needs the same change in the other.
		/// </summary>
		private void DoCalcImplicants()
		{
			UpCase = _useUpLow.Checked;
			if (!checkSettings()) return;
			CreateDataSet();
			_redOut = "";
			_inclu = "";

			MultiValueFile mvDataFile = new MultiValueFile(_dns,_fn);

			bool isMultiValue = false;
			ExtractScreen();
			int varNumber = mvDataFile.getVarN();

			for(int i=1;i<varNumber;i++)
			{
				int outDim = mvDataFile.getOutDim(i);
				if (outDim>2) {isMultiValue = true; _useUpLow.Checked = false;}
			}

			int[] sV = new int[5];
			sV[0] = include0;
			sV[1] = include1;
			sV[2] = includeC;
			sV[4] = includeR;

			IAlgorithmDataContainer ac = new IAlgorithmDataContainer();
			ac.dd = mvDataFile;
			ac.sV = sV;
			ac.isMultiOutcome = false;
			ac.multiV = null;
			ac.el = 0;

			if (includeR == 2)
			{
				if (isMultiValue)
				{
					VTog vt = new VTog(ac);
					ProcessIAlgorithmShowImplicants(vt,mvDataFile);
				}
				else
				{
					if (_useUpLow.Checked)
					{ ac.cMode = 4; }
					else
					{ ac.cMode = 1; }
					DTog dt = new DTog(ac);
					ProcessIAlgorithmShowImplicants(dt,mvDataFile);
				}
			}
			else
			{
				if (_useUpLow.Checked)
				{ ac.cMode = 5; }
				else
				{ ac.cMode = 0; }
				Tog t = new Tog(ac);
				ProcessIAlgorithmShowImplicants(t,mvDataFile);
			}
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region locate variables
		/// <summary>
		/// With b true, clears and refills the lists and text boxes from _varMode in column order;
		/// with b false, only updates the mode flags and the arrow labels, which read "-&gt;" to
		/// assign and "&lt;-" to remove.
		/// </summary>
		private void LocateVars(bool b)
		{
			if (b)
			{
				_textBox1.Text = "";
				_desk.Text = "";
				_vin.Items.Clear();
				_vnu.Items.Clear();
				for (int i = 0; i < VarN; i++)
				{
					if (_varMode[i] == 2) _vin.Items.Add(Dcc[i].ColumnName);
					else if (_varMode[i] == 1) _textBox1.Text = Dcc[i].ColumnName;
					else if (_varMode[i] == 3) _desk.Text = Dcc[i].ColumnName;
					else _vnu.Items.Add(Dcc[i].ColumnName);
				}
			}
			if (_desk.Text.Length > 0) _deskMode = 1; else _deskMode = 0;
			if (_textBox1.Text.Length > 0) _upperMode = 1; else _upperMode = 0;
			if (_lowerMode == 1) _button2.Text = "<-"; else _button2.Text = "->";
			if (_deskMode == 1) _button4.Text = "<-"; else _button4.Text = "->";
			if (_upperMode == 0) _button1.Text = "->"; else _button1.Text = "<-";
		}

		/// <summary>
		/// Toggles the outcome: with none set and a column selected in the unused list, it assigns
		/// the first selected column; otherwise it removes the current outcome, if there is one.
		/// </summary>
		private void _button1_Click(object sender, EventArgs e)
		{
			//outcome
			if (_upperMode == 0 && _vnu.SelectedIndex > -1)
			{
				int selVariable = -1;
				for (int i = 0; i < VarN; i++)
				{
					if (_vnu.SelectedItem.ToString() == Dcc[i].ColumnName)
					{
						selVariable = i;
					}
				}

				if (selVariable == -1)
				{
					return;
				}
				_varMode[selVariable] = 1;

				//test biggest number
				int bigNumber = -1;
				// Each value must parse as a base-10 Int16; text, "-", an empty cell or a number
				// beyond Int16 throws and returns the column to unused. Example: values 0, 1, 2
				// give bigNumber 2, so the column is rejected below, while 0 and 1 pass.
				try 
				{
					for (int j = 0; j < CaseN; j++)
					{
						int value = Convert.ToInt16(_ds.Tables[1].Rows[j].ItemArray[selVariable].ToString(),10);
						if (value > bigNumber)
							bigNumber = value;
					}
				}
				catch (Exception)
				{
					_varMode[selVariable] = 0;
					MessageBox.Show("Variable '"+_vnu.SelectedItem.ToString()+"' has non-ordinal data!\nIf you use interval scaled data please ensure that the thresholds are set with the thresholdsetter.","Error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

				if (bigNumber > 1)
				{
					_varMode[selVariable] = 0;
					MessageBox.Show("Variable '"+_vnu.SelectedItem.ToString()+"' can't be used as outcome!\nOutcome can only have values 0 and 1!","Error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				// Rebuilds the lists whether the column was accepted or reset.
				LocateVars(true);
			}
			else
			{
				//remove outcome
				if (_textBox1.Text.Length > 0)
				{
					for (int i = 0; i < VarN; i++)
					{
						if (_textBox1.Text == Dcc[i].ColumnName)
						{
							_varMode[i] = 0;
						}
					}
					LocateVars(true);
				}
			}
		}

		/// <summary>
		/// Moves the selected unused columns into the conditions, or removes the selected
		/// conditions, depending on _lowerMode.
		/// </summary>
		private void _button2_Click(object sender, EventArgs e)
		{
			//conditions
			// mode 0 ==> original
			if (_lowerMode==0)
			{
				// All selected columns are coded first and the lists rebuilt once after the loop,
				// because LocateVars(true) clears the items these selected indices point to.
				ListBox.SelectedIndexCollection c = _vnu.SelectedIndices;
				for (int j = 0; j < c.Count; j++)
				{
					for (int i = 0; i < VarN; i++)
					{
						if (_vnu.Items[c[j]].ToString() == Dcc[i].ColumnName)
						{
							//test if only numbers are there in rows
							try
							{
								String value;
								for (int k = 0; k < CaseN; k++)
								{
									value = _ds.Tables[1].Rows[k].ItemArray[i].ToString();
									// "-" is accepted in conditions, unlike in the outcome; every
									// other value must parse as a base-10 Int16. A failing column
									// is reset and reported, while the other selected columns
									// still move.
									if (!value.Equals("-"))
										Convert.ToInt16(value,10);
								}
								_varMode[i] = 2;
							}
							catch (Exception)
							{
								_varMode[i] = 0;
								MessageBox.Show("Condition '"+Dcc[i].ColumnName+"' has non-ordinal data!\nIf you use interval scaled data please ensure that the thresholds are set with the thresholdsetter.","Error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
						}
					}
				}
				LocateVars(true);
			}
			else
			{
				//remove conditions
				ListBox.SelectedIndexCollection c = _vin.SelectedIndices;
				for (int j = 0; j < c.Count; j++)
				{
					for (int i = 0; i < VarN; i++)
					{
						if (_vin.Items[c[j]].ToString() == Dcc[i].ColumnName)
						{
							_varMode[i] = 0;
						}
					}
				}
				LocateVars(true);
			}
		}

		/// <summary>
		/// Toggles the case ID. Any column may be assigned, with no data check; if a case ID is
		/// set, the click removes it, and with neither a case ID nor a selection nothing happens.
		/// </summary>
		private void _button4_Click(object sender, EventArgs e)
		{
			//caseID
			if (_deskMode == 0 && _vnu.SelectedIndex > -1)
			{
				for (int i = 0; i < VarN; i++)
				{
					if (_vnu.SelectedItem.ToString() == Dcc[i].ColumnName)
					{
						_varMode[i] = 3;
					}
				}
				LocateVars(true);
			}
			else
			{
				//remove caseID
				if (_desk.Text.Length > 0)
				{
					for (int i = 0; i < VarN; i++)
					{
						if (_desk.Text == Dcc[i].ColumnName)
						{
							_varMode[i] = 0;
						}
					}
					LocateVars(true);
				}
			}
		}
		#endregion


		#region save settings
		/// <summary>
		/// Acts only when a previous form saved settings. It takes the saved varMode array itself
		/// and maps each include code back to its radio button: 0 explain, 1 include, anything else
		/// exclude; remainders count as included only for code 1. The singles order must match
		/// RememberSettings.
		/// </summary>
		public void LoadSettings()
		{
			if (NewMainForm.NewQcaSettings.used)
			{
				NewQCASettings a = NewMainForm.NewQcaSettings;
				_varMode = a.varMode;
				if (a.include0 == 0) _radioButton1.Checked = true;
				else if (a.include0 == 1) _radioButton2.Checked = true;
				else _radioButton3.Checked = true;
				if (a.include1 == 0) _radioButton12.Checked = true;
				else if (a.include1 == 1) _radioButton11.Checked = true;
				else _radioButton10.Checked = true;
				if (a.includeC == 0) _radioButton18.Checked = true;
				else if (a.includeC == 1) _radioButton17.Checked = true;
				else _radioButton16.Checked = true;
				if (a.includeR == 1) _radioButton29.Checked = true; else _radioButton28.Checked = true;
				_comboBox1.SelectedIndex = a.oMode;
				_useUpLow.Checked = a.singles[0];
				_cIgnore.Checked = a.singles[1];
				_cMatrix.Checked = a.singles[2];
				_cExtra.Checked = a.singles[3];
				_closeExit.Checked = a.singles[4];
				_simpassump.Checked = a.singles[5];
				LocateVars(true);
			}
		}

		/// <summary>
		/// ExtractScreen runs first so the include codes match the screen; the strings it appends
		/// to are cleared by each analysis before use. varMode is stored by reference, so this form
		/// and the saved settings share one array.
		/// </summary>
		public void RememberSettings()
		{
			ExtractScreen();
			NewQCASettings nset = new NewQCASettings();
			nset.used = true;
			nset.varMode = _varMode;
			nset.include0 = include0;
			nset.includeR = includeR;
			nset.include1 = include1;
			nset.includeC = includeC;
			nset.oMode = _comboBox1.SelectedIndex;
			bool[] singles = new bool[6];
			singles[0] = _useUpLow.Checked;
			singles[1] = _cIgnore.Checked;
			singles[2] = _cMatrix.Checked;
			singles[3] = _cExtra.Checked;
			singles[4] = _closeExit.Checked;
			singles[5] = _simpassump.Checked;
			nset.singles = singles;
			NewMainForm.NewQcaSettings = nset;
		}

		/// <summary>
		/// Example: explain 0 (_radioButton1), include 1 (_radioButton11), exclude C
		/// (_radioButton16) and remainders not included give include0 0, include1 1, includeC 2,
		/// includeR 2, _redOut "0 " and _inclu "1 ".
		/// </summary>
		private void ExtractScreen()
		{
				if (_radioButton1.Checked){include0=0;_redOut += "0 ";}
				else if (_radioButton2.Checked){include0=1;_inclu += "0 ";}
				else include0=2;

				if (_radioButton12.Checked){include1=0;_redOut += "1 ";}
				else if (_radioButton11.Checked){include1=1;_inclu += "1 ";}
				else include1=2;

				if (_radioButton18.Checked){includeC=0;_redOut += "C ";}
				else if (_radioButton17.Checked){includeC=1;_inclu += "C ";}
				else includeC=2;

				if (_radioButton29.Checked){includeR=1;_inclu += "R ";}
				else includeR=2;
		}
		#endregion

		#region designer code

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Each row's radio buttons share one group box, so at most one per row is checked. The
		/// exclude button of each row (3, 10, 16, 28) starts checked, so checkSettings rejects the
		/// defaults until an outcome row is set to explain.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewQCAForm));
			this._button4 = new System.Windows.Forms.Button();
			this._desk = new System.Windows.Forms.TextBox();
			this._label4 = new System.Windows.Forms.Label();
			this._button2 = new System.Windows.Forms.Button();
			this._button1 = new System.Windows.Forms.Button();
			this._vin = new System.Windows.Forms.ListBox();
			this._label3 = new System.Windows.Forms.Label();
			this._label2 = new System.Windows.Forms.Label();
			this._textBox1 = new System.Windows.Forms.TextBox();
			this._label1 = new System.Windows.Forms.Label();
			this._vnu = new System.Windows.Forms.ListBox();
			this._button9 = new System.Windows.Forms.Button();
			this._comboBox1 = new System.Windows.Forms.ComboBox();
			this._label16 = new System.Windows.Forms.Label();
			this._useUpLow = new System.Windows.Forms.CheckBox();
			this._simpassump = new System.Windows.Forms.CheckBox();
			this._closeExit = new System.Windows.Forms.CheckBox();
			this._groupBox9 = new System.Windows.Forms.GroupBox();
			this._groupBox10 = new System.Windows.Forms.GroupBox();
			this._radioButton25 = new System.Windows.Forms.RadioButton();
			this._radioButton26 = new System.Windows.Forms.RadioButton();
			this._radioButton27 = new System.Windows.Forms.RadioButton();
			this._radioButton28 = new System.Windows.Forms.RadioButton();
			this._radioButton29 = new System.Windows.Forms.RadioButton();
			this._groupBox5 = new System.Windows.Forms.GroupBox();
			this._groupBox6 = new System.Windows.Forms.GroupBox();
			this._radioButton13 = new System.Windows.Forms.RadioButton();
			this._radioButton14 = new System.Windows.Forms.RadioButton();
			this._radioButton15 = new System.Windows.Forms.RadioButton();
			this._radioButton16 = new System.Windows.Forms.RadioButton();
			this._radioButton17 = new System.Windows.Forms.RadioButton();
			this._radioButton18 = new System.Windows.Forms.RadioButton();
			this._groupBox3 = new System.Windows.Forms.GroupBox();
			this._groupBox4 = new System.Windows.Forms.GroupBox();
			this._radioButton7 = new System.Windows.Forms.RadioButton();
			this._radioButton8 = new System.Windows.Forms.RadioButton();
			this._radioButton9 = new System.Windows.Forms.RadioButton();
			this._radioButton10 = new System.Windows.Forms.RadioButton();
			this._radioButton11 = new System.Windows.Forms.RadioButton();
			this._radioButton12 = new System.Windows.Forms.RadioButton();
			this._groupBox1 = new System.Windows.Forms.GroupBox();
			this._groupBox2 = new System.Windows.Forms.GroupBox();
			this._radioButton4 = new System.Windows.Forms.RadioButton();
			this._radioButton5 = new System.Windows.Forms.RadioButton();
			this._radioButton6 = new System.Windows.Forms.RadioButton();
			this._radioButton3 = new System.Windows.Forms.RadioButton();
			this._radioButton2 = new System.Windows.Forms.RadioButton();
			this._radioButton1 = new System.Windows.Forms.RadioButton();
			this._label13 = new System.Windows.Forms.Label();
			this._label12 = new System.Windows.Forms.Label();
			this._label11 = new System.Windows.Forms.Label();
			this._label10 = new System.Windows.Forms.Label();
			this._label8 = new System.Windows.Forms.Label();
			this._label7 = new System.Windows.Forms.Label();
			this._label5 = new System.Windows.Forms.Label();
			this._cExtra = new System.Windows.Forms.CheckBox();
			this._cMatrix = new System.Windows.Forms.CheckBox();
			this._cIgnore = new System.Windows.Forms.CheckBox();
			this._button8 = new System.Windows.Forms.Button();
			this._button3 = new System.Windows.Forms.Button();
			this._button7 = new System.Windows.Forms.Button();
			this._button6 = new System.Windows.Forms.Button();
			this._groupBox9.SuspendLayout();
			this._groupBox10.SuspendLayout();
			this._groupBox5.SuspendLayout();
			this._groupBox6.SuspendLayout();
			this._groupBox3.SuspendLayout();
			this._groupBox4.SuspendLayout();
			this._groupBox1.SuspendLayout();
			this._groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// _button4
			// 
			this._button4.Location = new System.Drawing.Point(149, 36);
			this._button4.Name = "_button4";
			this._button4.Size = new System.Drawing.Size(24, 24);
			this._button4.TabIndex = 26;
			this._button4.Text = "->";
			this._button4.Click += new System.EventHandler(this._button4_Click);
			// 
			// _desk
			// 
			this._desk.Location = new System.Drawing.Point(181, 36);
			this._desk.Name = "_desk";
			this._desk.Size = new System.Drawing.Size(104, 20);
			this._desk.TabIndex = 25;
			// 
			// _label4
			// 
			this._label4.Location = new System.Drawing.Point(181, 20);
			this._label4.Name = "_label4";
			this._label4.Size = new System.Drawing.Size(100, 23);
			this._label4.TabIndex = 24;
			this._label4.Text = "Case Descriptor";
			// 
			// _button2
			// 
			this._button2.Location = new System.Drawing.Point(149, 196);
			this._button2.Name = "_button2";
			this._button2.Size = new System.Drawing.Size(24, 24);
			this._button2.TabIndex = 23;
			this._button2.Text = "->";
			this._button2.Click += new System.EventHandler(this._button2_Click);
			// 
			// _button1
			// 
			this._button1.Location = new System.Drawing.Point(149, 76);
			this._button1.Name = "_button1";
			this._button1.Size = new System.Drawing.Size(24, 23);
			this._button1.TabIndex = 22;
			this._button1.Text = "->";
			this._button1.Click += new System.EventHandler(this._button1_Click);
			// 
			// _vin
			// 
			this._vin.Location = new System.Drawing.Point(181, 140);
			this._vin.Name = "_vin";
			this._vin.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this._vin.Size = new System.Drawing.Size(112, 186);
			this._vin.TabIndex = 21;
			this._vin.SelectedIndexChanged += new System.EventHandler(this._vin_SelectedIndexChanged);
			// 
			// _label3
			// 
			this._label3.Location = new System.Drawing.Point(181, 108);
			this._label3.Name = "_label3";
			this._label3.Size = new System.Drawing.Size(120, 16);
			this._label3.TabIndex = 20;
			this._label3.Text = "Conditions";
			// 
			// _label2
			// 
			this._label2.Location = new System.Drawing.Point(181, 60);
			this._label2.Name = "_label2";
			this._label2.Size = new System.Drawing.Size(120, 16);
			this._label2.TabIndex = 19;
			this._label2.Text = "Outcome";
			// 
			// _textBox1
			// 
			this._textBox1.Location = new System.Drawing.Point(181, 76);
			this._textBox1.Name = "_textBox1";
			this._textBox1.Size = new System.Drawing.Size(104, 20);
			this._textBox1.TabIndex = 18;
			// 
			// _label1
			// 
			this._label1.Location = new System.Drawing.Point(13, 12);
			this._label1.Name = "_label1";
			this._label1.Size = new System.Drawing.Size(100, 16);
			this._label1.TabIndex = 17;
			this._label1.Text = "Not used:";
			// 
			// _vnu
			// 
			this._vnu.Location = new System.Drawing.Point(21, 32);
			this._vnu.Name = "_vnu";
			this._vnu.Size = new System.Drawing.Size(120, 290);
			this._vnu.TabIndex = 16;
			this._vnu.SelectedIndexChanged += new System.EventHandler(this._vnu_SelectedIndexChanged);
			// 
			// _button9
			// 
			this._button9.Location = new System.Drawing.Point(218, 338);
			this._button9.Name = "_button9";
			this._button9.Size = new System.Drawing.Size(75, 23);
			this._button9.TabIndex = 70;
			this._button9.Text = "just result";
			this._button9.UseVisualStyleBackColor = true;
			this._button9.Click += new System.EventHandler(this._button9_Click);
			// 
			// _comboBox1
			// 
			this._comboBox1.Items.AddRange(new object[] {
            "Text Only",
            "HTML"});
			this._comboBox1.Location = new System.Drawing.Point(399, 272);
			this._comboBox1.Name = "_comboBox1";
			this._comboBox1.Size = new System.Drawing.Size(128, 21);
			this._comboBox1.TabIndex = 69;
			this._comboBox1.Text = "HTML";
			// 
			// _label16
			// 
			this._label16.Location = new System.Drawing.Point(324, 275);
			this._label16.Name = "_label16";
			this._label16.Size = new System.Drawing.Size(81, 18);
			this._label16.TabIndex = 68;
			this._label16.Text = "Output Mode:";
			// 
			// _useUpLow
			// 
			this._useUpLow.Location = new System.Drawing.Point(319, 168);
			this._useUpLow.Name = "_useUpLow";
			this._useUpLow.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this._useUpLow.Size = new System.Drawing.Size(208, 16);
			this._useUpLow.TabIndex = 67;
			this._useUpLow.Text = "Use upper-case/lower-case notation";
			// 
			// _simpassump
			// 
			this._simpassump.Location = new System.Drawing.Point(327, 246);
			this._simpassump.Name = "_simpassump";
			this._simpassump.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this._simpassump.Size = new System.Drawing.Size(200, 27);
			this._simpassump.TabIndex = 66;
			this._simpassump.Text = "Compute Simplifying Assumptions";
			// 
			// _closeExit
			// 
			this._closeExit.Checked = true;
			this._closeExit.CheckState = System.Windows.Forms.CheckState.Checked;
			this._closeExit.Location = new System.Drawing.Point(327, 224);
			this._closeExit.Name = "_closeExit";
			this._closeExit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this._closeExit.Size = new System.Drawing.Size(200, 16);
			this._closeExit.TabIndex = 65;
			this._closeExit.Text = "Close Reports on Exit";
			// 
			// _groupBox9
			// 
			this._groupBox9.Controls.Add(this._groupBox10);
			this._groupBox9.Controls.Add(this._radioButton28);
			this._groupBox9.Controls.Add(this._radioButton29);
			this._groupBox9.Location = new System.Drawing.Point(403, 118);
			this._groupBox9.Name = "_groupBox9";
			this._groupBox9.Size = new System.Drawing.Size(120, 24);
			this._groupBox9.TabIndex = 62;
			this._groupBox9.TabStop = false;
			// 
			// _groupBox10
			// 
			this._groupBox10.Controls.Add(this._radioButton25);
			this._groupBox10.Controls.Add(this._radioButton26);
			this._groupBox10.Controls.Add(this._radioButton27);
			this._groupBox10.Location = new System.Drawing.Point(0, 24);
			this._groupBox10.Name = "_groupBox10";
			this._groupBox10.Size = new System.Drawing.Size(120, 24);
			this._groupBox10.TabIndex = 30;
			this._groupBox10.TabStop = false;
			// 
			// _radioButton25
			// 
			this._radioButton25.Location = new System.Drawing.Point(88, 8);
			this._radioButton25.Name = "_radioButton25";
			this._radioButton25.Size = new System.Drawing.Size(16, 14);
			this._radioButton25.TabIndex = 2;
			// 
			// _radioButton26
			// 
			this._radioButton26.Location = new System.Drawing.Point(48, 8);
			this._radioButton26.Name = "_radioButton26";
			this._radioButton26.Size = new System.Drawing.Size(16, 14);
			this._radioButton26.TabIndex = 1;
			// 
			// _radioButton27
			// 
			this._radioButton27.Location = new System.Drawing.Point(8, 8);
			this._radioButton27.Name = "_radioButton27";
			this._radioButton27.Size = new System.Drawing.Size(16, 14);
			this._radioButton27.TabIndex = 0;
			// 
			// _radioButton28
			// 
			this._radioButton28.Checked = true;
			this._radioButton28.Location = new System.Drawing.Point(88, 8);
			this._radioButton28.Name = "_radioButton28";
			this._radioButton28.Size = new System.Drawing.Size(16, 14);
			this._radioButton28.TabIndex = 2;
			this._radioButton28.TabStop = true;
			// 
			// _radioButton29
			// 
			this._radioButton29.Location = new System.Drawing.Point(48, 8);
			this._radioButton29.Name = "_radioButton29";
			this._radioButton29.Size = new System.Drawing.Size(16, 14);
			this._radioButton29.TabIndex = 1;
			// 
			// _groupBox5
			// 
			this._groupBox5.Controls.Add(this._groupBox6);
			this._groupBox5.Controls.Add(this._radioButton16);
			this._groupBox5.Controls.Add(this._radioButton17);
			this._groupBox5.Controls.Add(this._radioButton18);
			this._groupBox5.Location = new System.Drawing.Point(403, 92);
			this._groupBox5.Name = "_groupBox5";
			this._groupBox5.Size = new System.Drawing.Size(120, 24);
			this._groupBox5.TabIndex = 60;
			this._groupBox5.TabStop = false;
			// 
			// _groupBox6
			// 
			this._groupBox6.Controls.Add(this._radioButton13);
			this._groupBox6.Controls.Add(this._radioButton14);
			this._groupBox6.Controls.Add(this._radioButton15);
			this._groupBox6.Location = new System.Drawing.Point(0, 24);
			this._groupBox6.Name = "_groupBox6";
			this._groupBox6.Size = new System.Drawing.Size(120, 24);
			this._groupBox6.TabIndex = 30;
			this._groupBox6.TabStop = false;
			// 
			// _radioButton13
			// 
			this._radioButton13.Location = new System.Drawing.Point(88, 8);
			this._radioButton13.Name = "_radioButton13";
			this._radioButton13.Size = new System.Drawing.Size(16, 14);
			this._radioButton13.TabIndex = 2;
			// 
			// _radioButton14
			// 
			this._radioButton14.Location = new System.Drawing.Point(48, 8);
			this._radioButton14.Name = "_radioButton14";
			this._radioButton14.Size = new System.Drawing.Size(16, 14);
			this._radioButton14.TabIndex = 1;
			// 
			// _radioButton15
			// 
			this._radioButton15.Location = new System.Drawing.Point(8, 8);
			this._radioButton15.Name = "_radioButton15";
			this._radioButton15.Size = new System.Drawing.Size(16, 14);
			this._radioButton15.TabIndex = 0;
			// 
			// _radioButton16
			// 
			this._radioButton16.Checked = true;
			this._radioButton16.Location = new System.Drawing.Point(88, 8);
			this._radioButton16.Name = "_radioButton16";
			this._radioButton16.Size = new System.Drawing.Size(16, 14);
			this._radioButton16.TabIndex = 2;
			this._radioButton16.TabStop = true;
			// 
			// _radioButton17
			// 
			this._radioButton17.Location = new System.Drawing.Point(48, 8);
			this._radioButton17.Name = "_radioButton17";
			this._radioButton17.Size = new System.Drawing.Size(16, 14);
			this._radioButton17.TabIndex = 1;
			// 
			// _radioButton18
			// 
			this._radioButton18.Location = new System.Drawing.Point(8, 8);
			this._radioButton18.Name = "_radioButton18";
			this._radioButton18.Size = new System.Drawing.Size(16, 14);
			this._radioButton18.TabIndex = 0;
			// 
			// _groupBox3
			// 
			this._groupBox3.Controls.Add(this._groupBox4);
			this._groupBox3.Controls.Add(this._radioButton10);
			this._groupBox3.Controls.Add(this._radioButton11);
			this._groupBox3.Controls.Add(this._radioButton12);
			this._groupBox3.Location = new System.Drawing.Point(403, 68);
			this._groupBox3.Name = "_groupBox3";
			this._groupBox3.Size = new System.Drawing.Size(120, 24);
			this._groupBox3.TabIndex = 59;
			this._groupBox3.TabStop = false;
			// 
			// _groupBox4
			// 
			this._groupBox4.Controls.Add(this._radioButton7);
			this._groupBox4.Controls.Add(this._radioButton8);
			this._groupBox4.Controls.Add(this._radioButton9);
			this._groupBox4.Location = new System.Drawing.Point(0, 24);
			this._groupBox4.Name = "_groupBox4";
			this._groupBox4.Size = new System.Drawing.Size(120, 24);
			this._groupBox4.TabIndex = 30;
			this._groupBox4.TabStop = false;
			// 
			// _radioButton7
			// 
			this._radioButton7.Location = new System.Drawing.Point(88, 8);
			this._radioButton7.Name = "_radioButton7";
			this._radioButton7.Size = new System.Drawing.Size(16, 14);
			this._radioButton7.TabIndex = 2;
			// 
			// _radioButton8
			// 
			this._radioButton8.Location = new System.Drawing.Point(48, 8);
			this._radioButton8.Name = "_radioButton8";
			this._radioButton8.Size = new System.Drawing.Size(16, 14);
			this._radioButton8.TabIndex = 1;
			// 
			// _radioButton9
			// 
			this._radioButton9.Location = new System.Drawing.Point(8, 8);
			this._radioButton9.Name = "_radioButton9";
			this._radioButton9.Size = new System.Drawing.Size(16, 14);
			this._radioButton9.TabIndex = 0;
			// 
			// _radioButton10
			// 
			this._radioButton10.Checked = true;
			this._radioButton10.Location = new System.Drawing.Point(88, 8);
			this._radioButton10.Name = "_radioButton10";
			this._radioButton10.Size = new System.Drawing.Size(16, 14);
			this._radioButton10.TabIndex = 2;
			this._radioButton10.TabStop = true;
			// 
			// _radioButton11
			// 
			this._radioButton11.Location = new System.Drawing.Point(48, 8);
			this._radioButton11.Name = "_radioButton11";
			this._radioButton11.Size = new System.Drawing.Size(16, 14);
			this._radioButton11.TabIndex = 1;
			// 
			// _radioButton12
			// 
			this._radioButton12.Location = new System.Drawing.Point(8, 8);
			this._radioButton12.Name = "_radioButton12";
			this._radioButton12.Size = new System.Drawing.Size(16, 14);
			this._radioButton12.TabIndex = 0;
			// 
			// _groupBox1
			// 
			this._groupBox1.Controls.Add(this._groupBox2);
			this._groupBox1.Controls.Add(this._radioButton3);
			this._groupBox1.Controls.Add(this._radioButton2);
			this._groupBox1.Controls.Add(this._radioButton1);
			this._groupBox1.Location = new System.Drawing.Point(403, 44);
			this._groupBox1.Name = "_groupBox1";
			this._groupBox1.Size = new System.Drawing.Size(120, 24);
			this._groupBox1.TabIndex = 58;
			this._groupBox1.TabStop = false;
			// 
			// _groupBox2
			// 
			this._groupBox2.Controls.Add(this._radioButton4);
			this._groupBox2.Controls.Add(this._radioButton5);
			this._groupBox2.Controls.Add(this._radioButton6);
			this._groupBox2.Location = new System.Drawing.Point(0, 24);
			this._groupBox2.Name = "_groupBox2";
			this._groupBox2.Size = new System.Drawing.Size(120, 24);
			this._groupBox2.TabIndex = 30;
			this._groupBox2.TabStop = false;
			// 
			// _radioButton4
			// 
			this._radioButton4.Location = new System.Drawing.Point(88, 8);
			this._radioButton4.Name = "_radioButton4";
			this._radioButton4.Size = new System.Drawing.Size(16, 14);
			this._radioButton4.TabIndex = 2;
			// 
			// _radioButton5
			// 
			this._radioButton5.Location = new System.Drawing.Point(48, 8);
			this._radioButton5.Name = "_radioButton5";
			this._radioButton5.Size = new System.Drawing.Size(16, 14);
			this._radioButton5.TabIndex = 1;
			// 
			// _radioButton6
			// 
			this._radioButton6.Location = new System.Drawing.Point(8, 8);
			this._radioButton6.Name = "_radioButton6";
			this._radioButton6.Size = new System.Drawing.Size(16, 14);
			this._radioButton6.TabIndex = 0;
			// 
			// _radioButton3
			// 
			this._radioButton3.Checked = true;
			this._radioButton3.Location = new System.Drawing.Point(88, 8);
			this._radioButton3.Name = "_radioButton3";
			this._radioButton3.Size = new System.Drawing.Size(16, 14);
			this._radioButton3.TabIndex = 2;
			this._radioButton3.TabStop = true;
			// 
			// _radioButton2
			// 
			this._radioButton2.Location = new System.Drawing.Point(48, 8);
			this._radioButton2.Name = "_radioButton2";
			this._radioButton2.Size = new System.Drawing.Size(16, 14);
			this._radioButton2.TabIndex = 1;
			// 
			// _radioButton1
			// 
			this._radioButton1.Location = new System.Drawing.Point(8, 8);
			this._radioButton1.Name = "_radioButton1";
			this._radioButton1.Size = new System.Drawing.Size(16, 14);
			this._radioButton1.TabIndex = 0;
			// 
			// _label13
			// 
			this._label13.Location = new System.Drawing.Point(491, 28);
			this._label13.Name = "_label13";
			this._label13.Size = new System.Drawing.Size(56, 16);
			this._label13.TabIndex = 57;
			this._label13.Text = "Exclude";
			// 
			// _label12
			// 
			this._label12.Location = new System.Drawing.Point(430, 16);
			this._label12.Name = "_label12";
			this._label12.Size = new System.Drawing.Size(64, 28);
			this._label12.TabIndex = 56;
			this._label12.Text = "Include for reduction";
			// 
			// _label11
			// 
			this._label11.Location = new System.Drawing.Point(387, 28);
			this._label11.Name = "_label11";
			this._label11.Size = new System.Drawing.Size(48, 16);
			this._label11.TabIndex = 55;
			this._label11.Text = "Explain";
			// 
			// _label10
			// 
			this._label10.Location = new System.Drawing.Point(307, 126);
			this._label10.Name = "_label10";
			this._label10.Size = new System.Drawing.Size(88, 16);
			this._label10.TabIndex = 54;
			this._label10.Text = "Remainders";
			// 
			// _label8
			// 
			this._label8.Location = new System.Drawing.Point(307, 100);
			this._label8.Name = "_label8";
			this._label8.Size = new System.Drawing.Size(88, 16);
			this._label8.TabIndex = 52;
			this._label8.Text = "Contradictions";
			// 
			// _label7
			// 
			this._label7.Location = new System.Drawing.Point(307, 52);
			this._label7.Name = "_label7";
			this._label7.Size = new System.Drawing.Size(88, 16);
			this._label7.TabIndex = 51;
			this._label7.Text = "Outcome 0";
			// 
			// _label5
			// 
			this._label5.Location = new System.Drawing.Point(307, 76);
			this._label5.Name = "_label5";
			this._label5.Size = new System.Drawing.Size(88, 16);
			this._label5.TabIndex = 50;
			this._label5.Text = "Outcome 1";
			// 
			// _cExtra
			// 
			this._cExtra.Checked = true;
			this._cExtra.CheckState = System.Windows.Forms.CheckState.Checked;
			this._cExtra.Location = new System.Drawing.Point(303, 196);
			this._cExtra.Name = "_cExtra";
			this._cExtra.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this._cExtra.Size = new System.Drawing.Size(224, 16);
			this._cExtra.TabIndex = 49;
			this._cExtra.Text = "Include variable information in Output";
			// 
			// _cMatrix
			// 
			this._cMatrix.Checked = true;
			this._cMatrix.CheckState = System.Windows.Forms.CheckState.Checked;
			this._cMatrix.Enabled = false;
			this._cMatrix.Location = new System.Drawing.Point(359, 299);
			this._cMatrix.Name = "_cMatrix";
			this._cMatrix.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this._cMatrix.Size = new System.Drawing.Size(168, 27);
			this._cMatrix.TabIndex = 71;
			this._cMatrix.Text = "Show Data-Matrix in Output";
			this._cMatrix.Visible = false;
			// 
			// _cIgnore
			// 
			this._cIgnore.Location = new System.Drawing.Point(16, 328);
			this._cIgnore.Name = "_cIgnore";
			this._cIgnore.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this._cIgnore.Size = new System.Drawing.Size(168, 16);
			this._cIgnore.TabIndex = 72;
			this._cIgnore.Text = "Ignore one case implicants";
			this._cIgnore.Visible = false;
			// 
			// _button8
			// 
			this._button8.Location = new System.Drawing.Point(21, 328);
			this._button8.Name = "_button8";
			this._button8.Size = new System.Drawing.Size(120, 23);
			this._button8.TabIndex = 73;
			this._button8.Text = "Show Truth Table";
			this._button8.Click += new System.EventHandler(this._button8_Click);
			// 
			// _button3
			// 
			this._button3.Location = new System.Drawing.Point(452, 337);
			this._button3.Name = "_button3";
			this._button3.Size = new System.Drawing.Size(75, 23);
			this._button3.TabIndex = 74;
			this._button3.Text = "full analysis";
			this._button3.Click += new System.EventHandler(this._button3_Click);
			// 
			// _button7
			// 
			this._button7.Location = new System.Drawing.Point(310, 337);
			this._button7.Name = "_button7";
			this._button7.Size = new System.Drawing.Size(92, 24);
			this._button7.TabIndex = 76;
			this._button7.Text = "show implicants";
			this._button7.Click += new System.EventHandler(this._button7_Click);
			// 
			// _button6
			// 
			this._button6.Location = new System.Drawing.Point(21, 353);
			this._button6.Name = "_button6";
			this._button6.Size = new System.Drawing.Size(120, 24);
			this._button6.TabIndex = 75;
			this._button6.Text = "Visualize";
			this._button6.Click += new System.EventHandler(this._button6_Click);
			// 
			// NewQCAForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(542, 385);
			this.Controls.Add(this._button7);
			this.Controls.Add(this._button6);
			this.Controls.Add(this._button3);
			this.Controls.Add(this._button8);
			this.Controls.Add(this._cIgnore);
			this.Controls.Add(this._cMatrix);
			this.Controls.Add(this._button9);
			this.Controls.Add(this._comboBox1);
			this.Controls.Add(this._label16);
			this.Controls.Add(this._useUpLow);
			this.Controls.Add(this._simpassump);
			this.Controls.Add(this._closeExit);
			this.Controls.Add(this._groupBox9);
			this.Controls.Add(this._groupBox5);
			this.Controls.Add(this._groupBox3);
			this.Controls.Add(this._groupBox1);
			this.Controls.Add(this._label13);
			this.Controls.Add(this._label12);
			this.Controls.Add(this._label11);
			this.Controls.Add(this._label10);
			this.Controls.Add(this._label8);
			this.Controls.Add(this._label7);
			this.Controls.Add(this._label5);
			this.Controls.Add(this._cExtra);
			this.Controls.Add(this._button4);
			this.Controls.Add(this._desk);
			this.Controls.Add(this._label4);
			this.Controls.Add(this._button2);
			this.Controls.Add(this._button1);
			this.Controls.Add(this._vin);
			this.Controls.Add(this._label3);
			this.Controls.Add(this._label2);
			this.Controls.Add(this._textBox1);
			this.Controls.Add(this._label1);
			this.Controls.Add(this._vnu);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "NewQCAForm";
			this.Text = "csQCA / mvQCA";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NewQCAForm_FormClosed);
			this._groupBox9.ResumeLayout(false);
			this._groupBox10.ResumeLayout(false);
			this._groupBox5.ResumeLayout(false);
			this._groupBox6.ResumeLayout(false);
			this._groupBox3.ResumeLayout(false);
			this._groupBox4.ResumeLayout(false);
			this._groupBox1.ResumeLayout(false);
			this._groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
