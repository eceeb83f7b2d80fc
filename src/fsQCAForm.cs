/*
 * Lets the user assign each column of a loaded dataset to a role (unused, outcome, condition or
 * case descriptor) and then runs fuzzy-set analyses on the selected columns. The role of each
 * source column lives in _varMode; LocateVars turns it into the list boxes and text boxes, and the
 * arrow buttons change it. Each analysis first calls CreateDataSet, which copies the chosen
 * columns into _dns and rebuilds selectedCases from it. calcTTCases then groups those cases into
 * truth-table rows in ttCases. The rows are shown in the grid, or filtered by the thresholds and
 * handed to a minimization algorithm. The form loads its settings from NewMainForm.NewQcaSettings
 * when it opens and writes them back when it closes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Tosmana
{
	public class fsQCAForm : Form
	{
		private Button button1;
		private TextBox tFreqThreshold;
		private Label label3;
		private TextBox tConsThreshold;
		private Label label2;
		private CheckBox cRemainders;
		private Label label1;
		private ComboBox cOutcome;
		private Button bConsistency;
		private Label label6;
		private Label label4;
		/// <summary>
		/// _ds is the source dataset: Tables[0] is copied as-is and Tables[1] holds the case data.
		/// _dns is rebuilt by CreateDataSet, with the same Tables[0] and a Tables[1] whose columns
		/// are ordered case descriptor, conditions, outcome.
		/// </summary>
		private DataSet _ds, _dns;
		string _fn;
		string _reportfooter;
		/// <summary>
		/// Output windows opened by ProcessIAlgorithm; the close handler closes them when
		/// _closeExit is checked.
		/// </summary>
		List<OutputWindow> _reports = new List<OutputWindow>();
		private IContainer components;
		private Button _button4;
		private TextBox _desk;
		private Label _label4;
		private Button _button2;
		private Button _button1;
		private ListBox _vin;
		private Label _label3;
		private Label _label2;
		private TextBox _textBox1;
		private Label _label1;
		private ListBox _vnu;
		private ComboBox _comboBox1;
		private Label _label16;
		private CheckBox _useUpLow;
		private CheckBox _simpassump;
		private CheckBox _closeExit;
		private CheckBox _cExtra;
		private CheckBox _cMatrix;
		private Button bFullAnalysis;
		private GroupBox groupBox1;
		private TableLayoutPanel tableLayoutPanel1;
		private DataGridView dataGridView1;
		private Panel panel1;
		private GroupBox groupBox2;
		public DataColumnCollection Dcc;	
		public int CaseN;
		public int VarN;
		/// <summary>
		/// 1 when the last selection was made in the condition list (_vin), 0 when it was in the
		/// unused list (_vnu); decides which way _button2 moves variables.
		/// </summary>
		public int _lowerMode;
		public int _upperMode;
		public int _deskMode;
		public static bool UpCase= false;
		/// <summary>
		/// One role code per column of _ds.Tables[1]: 0 unused, 1 outcome, 2 condition, 3 case
		/// descriptor.
		/// </summary>
		int[] _varMode;
		string _redOut;
		string _inclu;
		/// <summary>
		/// selectedCases holds one entry per data row; ttCases holds one entry per distinct
		/// configuration found by calcTTCases.
		/// </summary>
		List<FuzzyDataCase> selectedCases;
		List<FuzzyDataCase> ttCases;
		/// <summary>
		/// Set by ExtractScreen and passed on as the selection vector sV in DoCalc; includeR is 1
		/// when logical remainders are included and 2 otherwise.
		/// </summary>
		int include0,include1,includeC,includeR;
		
		/// <summary>
		/// Clearing the other list keeps selections in only one list, so _button2 always acts on a
		/// single source.
		/// </summary>
		private void _vin_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_vnu.SelectedIndex=-1;
			_lowerMode=1;
			LocateVars(false);
		}

		private void _vnu_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_vin.SelectedIndex=-1;
			_lowerMode=0;
			LocateVars(false);
		}
		public fsQCAForm(System.Data.DataSet ds, string fn)
		{
			// Controls must exist before Init fills them. LoadSettings runs last so it can replace
			// _varMode, which Init has already sized to VarN.
			InitializeComponent();
			_ds=ds;
			_fn=fn;
			Init();
			VersionInfo vi= new VersionInfo();
			_reportfooter="<p><font size=-1>Created with "+vi.GetVersionInfo()+"</p>";
			LoadSettings();
		}

		private void Init()
		{			
			_vnu.SelectionMode=SelectionMode.MultiExtended;
			Dcc=_ds.Tables[1].Columns;
			CaseN=_ds.Tables[1].Rows.Count;
			int vn=Dcc.Count;
			// Index 1 is "HTML"; LoadSettings may override it.
			_comboBox1.SelectedIndex=1;
			_varMode= new int[vn];
			VarN=vn;
			for (int j=0;j<vn;j++)
			{
				_varMode[j]=0;
			}
			LocateVars(true);
		}
		
		/// <summary>
		/// Rebuilds selectedCases, then merges cases into truth-table rows. A case whose
		/// hWarningInfo is longer than two characters is only reported and never seeds or is
		/// compared with a row. Otherwise every existing row gets the case through
		/// ttCompareAndProcess, and a clone becomes a new row when none of them returns true. In
		/// the second pass each row starts fresh and scans every selected case.
		/// </summary>
		private void calcTTCases()
		{			
			ttCases=new List<FuzzyDataCase>();
			CreateDataSet();
			int casenum=selectedCases.Count;
			//create, process, compare all cases with truthtable
			string warnings="";
			for (int dataID=0; dataID<casenum; dataID++)
			{
				// The outcome combo index is passed in, so index 0 (~Y) and index 1 (Y) change how
				// the case's values are set.
				selectedCases[dataID].setValuesFromFuzzy(cOutcome.SelectedIndex);
				bool isnew=true;
				//warning for values = 0.5
				if (selectedCases[dataID].hWarningInfo.Length>2) warnings+=selectedCases[dataID].hWarningInfo+"\r\n";
				else
				{
					for (int ttID=0; ttID<ttCases.Count; ttID++)
					{
						// There is no break, so every row sees the case even after one has
						// matched.
						if (ttCases[ttID].ttCompareAndProcess(selectedCases[dataID])) isnew= false;
					}
					if (isnew)
					{
						FuzzyDataCase fdc=new FuzzyDataCase(new List<double>());
						fdc.clone(selectedCases[dataID]);
						ttCases.Add(fdc);
					}
				}
			}
			//show warnings
			if (warnings.Length>2) MessageBox.Show(warnings,"Values = 0.5");
			//calc
			for (int i=0; i<ttCases.Count;i++)
			{
				// initFuzzy, parseFuzzyCase for every case, then finishFuzzy: this order is
				// required per row.
				ttCases[i].initFuzzy();
				for (int ci=0;ci<casenum; ci++)
					ttCases[i].parseFuzzyCase(selectedCases[ci]);
				ttCases[i].finishFuzzy();
			}

		}
		
		#region UI
		private void bConsistency_Click(object sender, System.EventArgs e) {
			if (!checkSettings()) return;
			calcTTCases();
			DisplayTruthTable(ttCases);
		}
		/// <summary>
		/// Headers come from _dns plus a Frequency column. Each row's getShowTableValues array
		/// fills the columns by position, so its length must match the header count.
		/// </summary>
		private void DisplayTruthTable(List<FuzzyDataCase> tt) {
			DataTable dt = new DataTable("showData");
			for (int c=0; c< _dns.Tables[1].Columns.Count; c++) dt.Columns.Add(_dns.Tables[1].Columns[c].ColumnName);
			dt.Columns.Add("Frequency");
			if (cOutcome.SelectedIndex==0) {
				// Columns.Count-2 is the outcome column, because Frequency is now last.
				dt.Columns[dt.Columns.Count-2].ColumnName = "~" + dt.Columns[dt.Columns.Count-2].ColumnName;
			}
			for (int r = 0; r<tt.Count; r++) {
				string[] info=tt[r].getShowTableValues();
				dt.Rows.Add(info);
			}
			dataGridView1.DataSource=dt;
			for (int c=0; c<_dns.Tables[1].Columns.Count; c++)
				dataGridView1.Columns[c].Width=80;			
		}

		/// <summary>
		/// For each condition X, computes sum(min(Y,X))/sum(Y) and, for ~X, sum(min(Y,1-X))/sum(Y),
		/// with Y replaced by 1-Y when ~Y is selected. sum_Xi and sum_Yi both add the outcome, so
		/// the two ratios share one denominator. Example: cases (Y=0.8,X=0.6) and (Y=0.2,X=0.9)
		/// give 0.8/1.0=0.8000 for X and (0.4+0.1)/1.0=0.5000 for ~X. If every outcome is 0, the
		/// ratio is 0/0 and prints as NaN.
		/// </summary>
		private void button1_Click(object sender, EventArgs e) {
			if (!checkSettings()) return;
			ttCases = new List<FuzzyDataCase>();
			CreateDataSet();
			int casenum = selectedCases.Count;
			// _dns columns are case descriptor, conditions, outcome, so conditions sit at
			// 1..Count-2.
			int conditionNumber = _dns.Tables[1].Columns.Count - 2;
			// Slot 2*ct holds the plain condition and slot 2*ct+1 its negation; the table below
			// reads them in that order.
			string[] coreconditions = new string[conditionNumber * 2];
			double[] correlation = new double[conditionNumber * 2];
			
			for (int ct = 0; ct < conditionNumber; ct++) {
				coreconditions[ct * 2] = _dns.Tables[1].Columns[ct+1].ColumnName;
				coreconditions[ct * 2 + 1] = "~" + _dns.Tables[1].Columns[ct+1].ColumnName;
				correlation[ct * 2] = 0;
				correlation[ct * 2 + 1] = 0;

				double supYimin_yi = 0;
				double sum_Yi = 0;
				double supYimax_yi = 0;
				double sum_Xi = 0;

				for (int dataID = 0; dataID < casenum; dataID++) {
					double theOutcome = selectedCases[dataID].fOutput;
					if (cOutcome.SelectedIndex == 0) {
						theOutcome = 1 - theOutcome; // Outcome ~Y will be used
					}
					sum_Xi += theOutcome;
					sum_Yi += theOutcome;
					supYimin_yi += Math.Min(theOutcome, 1 - selectedCases[dataID].fValues[ct]);
					supYimax_yi += Math.Min(theOutcome, selectedCases[dataID].fValues[ct]);
				}
				correlation[ct * 2 + 1] = supYimin_yi / sum_Yi;
				correlation[ct * 2] = supYimax_yi / sum_Xi;
			}
			
			DataTable dt = new DataTable("showData");
			dt.Columns.Add("Condition");
			dt.Columns.Add("Necessary Sufficiency");
			
			for (int c = 0; c < conditionNumber; c++) {
				DataRow dr = dt.NewRow();
				dr[0] = coreconditions[c*2];
				dr[1] = String.Format("{0:0.0000}",correlation[c*2]);
				dt.Rows.Add(dr);

				dr = dt.NewRow();
				dr[0] = coreconditions[c * 2 + 1];
				dr[1] = String.Format("{0:0.0000}", correlation[c * 2 + 1]);
				dt.Rows.Add(dr);
			}

			dataGridView1.DataSource = dt;
			for (int c = 0; c < 2; c++) {
				dataGridView1.Columns[c].Width = 200;
			}

		}

		#endregion
		#region Validate
		/// <summary>
		/// A failed parse leaves th at -1, so both failure paths cancel and show a single message.
		/// Cancel keeps focus in the box until a value in [0,1] is entered.
		/// </summary>
		private void tConsThreshold_Validating(object sender, CancelEventArgs e)
		{
			double th=-1;
			try {th=double.Parse(tConsThreshold.Text);} catch  (FormatException) {e.Cancel=true;}
			if (th<0 || th>1) e.Cancel=true;
			if (e.Cancel) MessageBox.Show("No valid consistency threhold entered! [0;1]");
		}
		#endregion
		#region toggle checkbox
		private void cRemainders_CheckedChanged(object sender, System.EventArgs e)
		{
			// Simplifying assumptions are offered only when remainders are included; unchecking
			// remainders also clears them.
			_simpassump.Enabled=cRemainders.Checked;
			if (!cRemainders.Checked) _simpassump.Checked=false;
		}
		#endregion
		#region Close
		private void fsQCAForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			RememberSettings();
			if (_closeExit.Checked) foreach (OutputWindow ow in _reports) ow.Close();
		}
		#endregion
		/// <summary>
		/// colnames and colpos map each new column to its source column by name: slot 0 is the case
		/// descriptor, slots 1..n are the _vin items in list order, and slot n+1 is the outcome.
		/// Callers run checkSettings first, so the descriptor and outcome names are present. Every
		/// source row is copied, then createSelectedCases turns the new table into fuzzy cases.
		/// </summary>
		public void CreateDataSet() {
			int variableNumber = _vin.Items.Count;
			string[] colnames = new string[variableNumber + 2];
			int[] colpos = new int[variableNumber + 2];
			DataTable newTable = new DataTable("aData");
			if (_desk.Text.Length>0)
			{
				colnames[0]=_desk.Text;
				for (int i=0;i<VarN;i++)
				{
					if (_desk.Text==_ds.Tables[1].Columns[i].ColumnName) colpos[0]=i;
				}
				DataColumn cp=new DataColumn(colnames[0]);
				newTable.Columns.Add(cp);
			}

			for (int i=0;i<variableNumber;i++)
			{
				colnames[i+1]=_vin.Items[i].ToString();
				for (int j=0;j<VarN;j++)
				{ 
					if (colnames[i+1]==_ds.Tables[1].Columns[j].ColumnName) colpos[i+1]=j;
				}
				DataColumn c=new DataColumn(colnames[i+1]);
				newTable.Columns.Add(c);
			}
			for (int j=0;j<VarN;j++) 
			{ 
				colnames[variableNumber+1]=_textBox1.Text;
				if (_textBox1.Text==_ds.Tables[1].Columns[j].ColumnName) colpos[variableNumber+1]=j;
			}
			DataColumn f=new DataColumn(colnames[variableNumber+1]);
			newTable.Columns.Add(f);

			DataTable dt=_ds.Tables[1];
			int nrofrecords=dt.Rows.Count;
			for (int m=0;m<nrofrecords;m++)
			{
				DataRow dr= newTable.NewRow();
				// The row is sized to variableNumber+2 before each cell is filled by position from
				// colpos.
				dr.ItemArray=new object[variableNumber+2];
				for (int i=0;i<variableNumber+2;i++)
				{
					dr[i]=dt.Rows[m].ItemArray[colpos[i]];
				}
				newTable.Rows.Add(dr);
			}
			// A new DataSet on every call, so _dns always reflects the current role assignment.
			_dns=new DataSet("fsset");
			DataTable temp=_ds.Tables[0].Copy();
			_dns.Tables.Add(temp);
			_dns.Tables.Add(newTable);
			createSelectedCases(newTable);
		}
		/*---------------------------------------------------------------------------------------*/
		private void createSelectedCases(DataTable dt) {
			selectedCases = new List<FuzzyDataCase>();
			for (int m=0;m<dt.Rows.Count;m++)
			{
				// Fuzzy-Werte holen + In Klasse eintragen
				List<double> vl = new List<double>();
				for (int i = 1; i < dt.Rows[m].ItemArray.Length - 1; i++) {
					vl.Add(double.Parse(dt.Rows[m].ItemArray[i].ToString()));
				}
				FuzzyDataCase fdc = new FuzzyDataCase(vl);
				fdc.caseID = dt.Rows[m].ItemArray[0].ToString();
				fdc.fOutput = double.Parse(dt.Rows[m].ItemArray[dt.Rows[m].ItemArray.Length - 1].ToString());
				selectedCases.Add(fdc);
			}
		}
		#region Buttons

		/*---------------------------------------------------------------------------------------*/
		private void _button3_Click(object sender, System.EventArgs e)
		{
			// The only caller of DoCalc, through the "full analysis" button, always passes mode 0.
			DoCalc(0);
		}
		#endregion
		private bool checkSettings()
		{
			// Both names are required: CreateDataSet and createSelectedCases assume the case-ID
			// and outcome columns exist.
			if (_desk.Text.Length<1)
			{
				MessageBox.Show("No caseID selected!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			if (_textBox1.Text.Length<1)
			{
				MessageBox.Show("No output selected!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			return true;
		}


		/*-------------------------------------------------------------------------------------------*/
		private void ProcessIAlgorithm(IAlgorithm tt, int mode, bool isMultiValue) {
			string tabData = "<tr><td>&nbsp;</td><td>Consistency threshold:</td><td>" + (tConsThreshold.Text) + "</td></Tr>";
			tabData += "<tr><td>&nbsp;</td><td>Frequency threshold:</td><td>" + (tFreqThreshold.Text) + "</td></Tr>";
			tt.calc(_cMatrix.Checked, false, _redOut, _inclu, _simpassump.Checked, false, false, true, selectedCases, tabData);

			MemoryFile input = tt.getMemoryFile();
			string filePath = System.IO.Directory.GetCurrentDirectory();
			filePath = filePath + "\\__a.html";
			input.write(_reportfooter);
			if (mode == 0) {
				if (_comboBox1.SelectedIndex == 1) {
					input.save(filePath);
					System.Diagnostics.Process.Start(filePath);
				}
				else {
					OutputWindow ow = new OutputWindow(input.Text, 0, !_useUpLow.Checked, !isMultiValue, true);
					ow.Show();
					_reports.Add(ow);
				}
			}
			if (mode == 1) {
				MessageBox.Show(tt.getSolutionArray().simpleOutput());
			}
		}
		/*-------------------------------------------------------------------------------------------------*/
		private int getFreqThreshold()
		{
			// -1 is the failure value that DoCalc checks for; parsing goes through Int16, so the
			// accepted range is that type's.
			int th=-1;
			bool ok=true;
			try {th=Int16.Parse(tFreqThreshold.Text);} catch  (FormatException) { ok=false; }
			if (th<0) ok=false;
			if (!ok)
			{
				MessageBox.Show("No valid frequency threshold entered! (Must be an integer greater than 0)");
				return -1;
			}
			return th;
		}
		/*-------------------------------------------------------------------------------------------------*/
		private double getThreshold()
		{
			// Returns -1 on failure so DoCalc can stop; accepted values lie in [0,1].
			double th=-1;
			bool ok=true;
			try {th=double.Parse(tConsThreshold.Text);} catch  (FormatException) { ok=false; }
			if (th<0 || th>1) ok=false;
			if (!ok)
			{
				MessageBox.Show("No valid threshold entered! [0;1]");
				return -1;
			}
			return th;
		}
		/// <summary>
		/// Builds a two-table dataset: meta has one row per _dns column with type, thresholds and
		/// description all 0, and data holds the truth-table values. The outcome name gets "~" when
		/// negated. Only rows whose caseOutcome is at least 0 after checkOutcome are written.
		/// </summary>
		public DataSet GetCSData(bool negateOutcome) {
			DataTable meta = new DataTable("meta");
			DataTable data = new DataTable("data");
			DataSet d = new DataSet("tosmana15");
			meta.Columns.Add("name");
			meta.Columns.Add("type");
			meta.Columns.Add("thresholds");
			meta.Columns.Add("description");
			for (int ct = 0; ct < _dns.Tables[1].Columns.Count; ct++) {
				DataRow drow = meta.NewRow();
				string negation = "";
				if (ct == _dns.Tables[1].Columns.Count - 1 & negateOutcome) negation = "~";
				drow[0] = negation + _dns.Tables[1].Columns[ct].ColumnName;
				drow[1] = 0;
				drow[2] = 0;
				drow[3] = 0;
				meta.Rows.Add(drow);
				data.Columns.Add(negation + _dns.Tables[1].Columns[ct].ColumnName);
			}
			for (int ct = 0; ct < ttCases.Count; ct++) {
				if (ttCases[ct].caseOutcome >= 0) {
					string[] values = ttCases[ct].getTTTableValues();
					data.Rows.Add(values);
				}
			}

			d.Tables.Clear();
			d.Tables.Add(meta);
			d.Tables.Add(data);

			return d;

		}

		/// <summary>
		/// Order matters: UpCase is set first, then the truth table is built and each row's outcome
		/// is set from the thresholds before GetCSData filters on it. _inclu is cleared before
		/// ExtractScreen appends to it.
		/// </summary>
		private void DoCalc(int mode) {
			UpCase = _useUpLow.Checked;
			if (!checkSettings()) return; ;
			calcTTCases();
			_redOut = _textBox1.Text;
			if (cOutcome.SelectedIndex==0) _redOut = "~" + _redOut;

			_inclu = "";
			int th= getFreqThreshold();
			if (th == -1) return;
			double conTh = getThreshold();
			if (conTh == -1) return;
			// Returning on -1 from either threshold leaves the truth table built but never passed
			// on.
			for (int ct=0;ct<ttCases.Count;ct++) ttCases[ct].checkOutcome(conTh, th);
				
			MultiValueFile d = new MultiValueFile(GetCSData(cOutcome.SelectedIndex==0),_fn);
			bool isMultiValue=false;
			ExtractScreen();
			int[] sV = new int[5];
			// sV[3] is left at 0.
			sV[0] = this.include0; sV[1] = this.include1; sV[2] = this.includeC; sV[4] = this.includeR;
			IAlgorithmDataContainer aC = new IAlgorithmDataContainer();
			aC.dd = d;
			aC.sV = sV;
			aC.isMultiOutcome = false;
			aC.multiV = null;
			aC.el = 0;
			// includeR of 2 (remainders excluded) selects DTog with cMode 4 or 6; otherwise Tog
			// runs with cMode 5 or 7. Inside each pair, the case-notation checkbox picks the lower
			// code.
			if (includeR != 2) {
				if (_useUpLow.Checked) {
					aC.cMode = 5;
				}
				else {
					aC.cMode = 7;
				}
				IAlgorithm tt;
				tt = new Tog(aC);
				ProcessIAlgorithm(tt, mode, isMultiValue);
			}
			else {
				if (_useUpLow.Checked) {
					aC.cMode = 4;
				}
				else {
					aC.cMode = 6;
				}
				IAlgorithm tt;
				tt = new DTog(aC);
				ProcessIAlgorithm(tt, mode, isMultiValue);
			}

		}

		#region Disposal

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
		#endregion

		#region generated code

		/// <summary>
		/// Builds the controls and attaches every event handler. Note that bFullAnalysis is wired
		/// to _button3_Click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fsQCAForm));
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
			this._comboBox1 = new System.Windows.Forms.ComboBox();
			this._label16 = new System.Windows.Forms.Label();
			this._useUpLow = new System.Windows.Forms.CheckBox();
			this._simpassump = new System.Windows.Forms.CheckBox();
			this._closeExit = new System.Windows.Forms.CheckBox();
			this._cExtra = new System.Windows.Forms.CheckBox();
			this._cMatrix = new System.Windows.Forms.CheckBox();
			this.bFullAnalysis = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tFreqThreshold = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.tConsThreshold = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.bConsistency = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cOutcome = new System.Windows.Forms.ComboBox();
			this.cRemainders = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// _button4
			// 
			this._button4.Location = new System.Drawing.Point(136, 34);
			this._button4.Name = "_button4";
			this._button4.Size = new System.Drawing.Size(24, 24);
			this._button4.TabIndex = 26;
			this._button4.Text = "->";
			this._button4.Click += new System.EventHandler(this._button4_Click);
			// 
			// _desk
			// 
			this._desk.Location = new System.Drawing.Point(168, 34);
			this._desk.Name = "_desk";
			this._desk.Size = new System.Drawing.Size(112, 20);
			this._desk.TabIndex = 25;
			// 
			// _label4
			// 
			this._label4.Location = new System.Drawing.Point(168, 18);
			this._label4.Name = "_label4";
			this._label4.Size = new System.Drawing.Size(100, 23);
			this._label4.TabIndex = 24;
			this._label4.Text = "Case Descriptor";
			// 
			// _button2
			// 
			this._button2.Location = new System.Drawing.Point(135, 125);
			this._button2.Name = "_button2";
			this._button2.Size = new System.Drawing.Size(24, 24);
			this._button2.TabIndex = 23;
			this._button2.Text = "->";
			this._button2.Click += new System.EventHandler(this._button2_Click);
			// 
			// _button1
			// 
			this._button1.Location = new System.Drawing.Point(136, 74);
			this._button1.Name = "_button1";
			this._button1.Size = new System.Drawing.Size(24, 23);
			this._button1.TabIndex = 22;
			this._button1.Text = "->";
			this._button1.Click += new System.EventHandler(this._button1_Click);
			// 
			// _vin
			// 
			this._vin.Location = new System.Drawing.Point(168, 125);
			this._vin.Name = "_vin";
			this._vin.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this._vin.Size = new System.Drawing.Size(112, 225);
			this._vin.TabIndex = 21;
			this._vin.SelectedIndexChanged += new System.EventHandler(this._vin_SelectedIndexChanged);
			// 
			// _label3
			// 
			this._label3.Location = new System.Drawing.Point(168, 106);
			this._label3.Name = "_label3";
			this._label3.Size = new System.Drawing.Size(120, 16);
			this._label3.TabIndex = 20;
			this._label3.Text = "Conditions";
			// 
			// _label2
			// 
			this._label2.Location = new System.Drawing.Point(168, 58);
			this._label2.Name = "_label2";
			this._label2.Size = new System.Drawing.Size(120, 16);
			this._label2.TabIndex = 19;
			this._label2.Text = "Outcome";
			// 
			// _textBox1
			// 
			this._textBox1.Location = new System.Drawing.Point(168, 74);
			this._textBox1.Name = "_textBox1";
			this._textBox1.Size = new System.Drawing.Size(112, 20);
			this._textBox1.TabIndex = 18;
			// 
			// _label1
			// 
			this._label1.Location = new System.Drawing.Point(6, 15);
			this._label1.Name = "_label1";
			this._label1.Size = new System.Drawing.Size(100, 16);
			this._label1.TabIndex = 17;
			this._label1.Text = "Not used:";
			// 
			// _vnu
			// 
			this._vnu.Location = new System.Drawing.Point(9, 34);
			this._vnu.Name = "_vnu";
			this._vnu.Size = new System.Drawing.Size(120, 316);
			this._vnu.TabIndex = 16;
			this._vnu.SelectedIndexChanged += new System.EventHandler(this._vnu_SelectedIndexChanged);
			// 
			// _comboBox1
			// 
			this._comboBox1.Items.AddRange(new object[] {
            "Text Only",
            "HTML"});
			this._comboBox1.Location = new System.Drawing.Point(98, 296);
			this._comboBox1.Name = "_comboBox1";
			this._comboBox1.Size = new System.Drawing.Size(128, 21);
			this._comboBox1.TabIndex = 69;
			this._comboBox1.Text = "HTML";
			// 
			// _label16
			// 
			this._label16.Location = new System.Drawing.Point(23, 299);
			this._label16.Name = "_label16";
			this._label16.Size = new System.Drawing.Size(81, 18);
			this._label16.TabIndex = 68;
			this._label16.Text = "Output Mode:";
			// 
			// _useUpLow
			// 
			this._useUpLow.Location = new System.Drawing.Point(356, 365);
			this._useUpLow.Name = "_useUpLow";
			this._useUpLow.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this._useUpLow.Size = new System.Drawing.Size(208, 16);
			this._useUpLow.TabIndex = 67;
			this._useUpLow.Text = "Use upper-case/lower-case notation";
			this._useUpLow.Visible = false;
			// 
			// _simpassump
			// 
			this._simpassump.Enabled = false;
			this._simpassump.Location = new System.Drawing.Point(26, 248);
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
			this._closeExit.Location = new System.Drawing.Point(26, 232);
			this._closeExit.Name = "_closeExit";
			this._closeExit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this._closeExit.Size = new System.Drawing.Size(200, 16);
			this._closeExit.TabIndex = 65;
			this._closeExit.Text = "Close Reports on Exit";
			// 
			// _cExtra
			// 
			this._cExtra.Location = new System.Drawing.Point(-19, 327);
			this._cExtra.Name = "_cExtra";
			this._cExtra.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this._cExtra.Size = new System.Drawing.Size(224, 16);
			this._cExtra.TabIndex = 49;
			this._cExtra.Text = "Include variable information in Output";
			this._cExtra.Visible = false;
			// 
			// _cMatrix
			// 
			this._cMatrix.Checked = true;
			this._cMatrix.CheckState = System.Windows.Forms.CheckState.Checked;
			this._cMatrix.Enabled = false;
			this._cMatrix.Location = new System.Drawing.Point(26, 321);
			this._cMatrix.Name = "_cMatrix";
			this._cMatrix.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this._cMatrix.Size = new System.Drawing.Size(168, 27);
			this._cMatrix.TabIndex = 71;
			this._cMatrix.Text = "Show Data-Matrix in Output";
			this._cMatrix.Visible = false;
			// 
			// bFullAnalysis
			// 
			this.bFullAnalysis.Location = new System.Drawing.Point(151, 323);
			this.bFullAnalysis.Name = "bFullAnalysis";
			this.bFullAnalysis.Size = new System.Drawing.Size(75, 23);
			this.bFullAnalysis.TabIndex = 74;
			this.bFullAnalysis.Text = "full analysis";
			this.bFullAnalysis.Click += new System.EventHandler(this._button3_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tFreqThreshold);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.tConsThreshold);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.bConsistency);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cOutcome);
			this.groupBox1.Controls.Add(this.cRemainders);
			this.groupBox1.Controls.Add(this.bFullAnalysis);
			this.groupBox1.Controls.Add(this._cMatrix);
			this.groupBox1.Controls.Add(this._comboBox1);
			this.groupBox1.Controls.Add(this._label16);
			this.groupBox1.Controls.Add(this._simpassump);
			this.groupBox1.Controls.Add(this._closeExit);
			this.groupBox1.Controls.Add(this._cExtra);
			this.groupBox1.Location = new System.Drawing.Point(322, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(252, 352);
			this.groupBox1.TabIndex = 77;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "QCA minimization";
			// 
			// tFreqThreshold
			// 
			this.tFreqThreshold.Location = new System.Drawing.Point(192, 124);
			this.tFreqThreshold.Name = "tFreqThreshold";
			this.tFreqThreshold.Size = new System.Drawing.Size(49, 20);
			this.tFreqThreshold.TabIndex = 84;
			this.tFreqThreshold.Text = "1";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(72, 127);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(107, 13);
			this.label3.TabIndex = 83;
			this.label3.Text = "Frequency Threshold";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(85, 60);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(157, 23);
			this.button1.TabIndex = 82;
			this.button1.Text = "Check Necessary Conditions";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// tConsThreshold
			// 
			this.tConsThreshold.Location = new System.Drawing.Point(192, 150);
			this.tConsThreshold.Name = "tConsThreshold";
			this.tConsThreshold.Size = new System.Drawing.Size(49, 20);
			this.tConsThreshold.TabIndex = 81;
			this.tConsThreshold.Validating += new System.ComponentModel.CancelEventHandler(this.tConsThreshold_Validating);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(72, 153);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(114, 13);
			this.label2.TabIndex = 80;
			this.label2.Text = "Consistency Threshold";
			// 
			// bConsistency
			// 
			this.bConsistency.Location = new System.Drawing.Point(121, 88);
			this.bConsistency.Name = "bConsistency";
			this.bConsistency.Size = new System.Drawing.Size(121, 23);
			this.bConsistency.TabIndex = 27;
			this.bConsistency.Text = "Calculate Consistency";
			this.bConsistency.UseVisualStyleBackColor = true;
			this.bConsistency.Click += new System.EventHandler(this.bConsistency_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 13);
			this.label1.TabIndex = 79;
			this.label1.Text = "Select outcome:";
			// 
			// cOutcome
			// 
			this.cOutcome.FormattingEnabled = true;
			this.cOutcome.Items.AddRange(new object[] {
            "0",
            "1"});
			this.cOutcome.Location = new System.Drawing.Point(101, 32);
			this.cOutcome.Name = "cOutcome";
			this.cOutcome.Size = new System.Drawing.Size(70, 21);
			this.cOutcome.TabIndex = 78;
			// 
			// cRemainders
			// 
			this.cRemainders.AutoSize = true;
			this.cRemainders.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cRemainders.Location = new System.Drawing.Point(69, 176);
			this.cRemainders.Name = "cRemainders";
			this.cRemainders.Size = new System.Drawing.Size(157, 17);
			this.cRemainders.TabIndex = 77;
			this.cRemainders.Text = "Include Logical Remainders";
			this.cRemainders.UseVisualStyleBackColor = true;
			this.cRemainders.CheckedChanged += new System.EventHandler(this.cRemainders_CheckedChanged);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 63.97059F));
			this.tableLayoutPanel1.Controls.Add(this.dataGridView1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55.37791F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.62209F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(580, 734);
			this.tableLayoutPanel1.TabIndex = 78;
			// 
			// dataGridView1
			// 
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(3, 409);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(574, 322);
			this.dataGridView1.TabIndex = 81;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this._useUpLow);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(574, 400);
			this.panel1.TabIndex = 82;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.Maroon;
			this.label6.Location = new System.Drawing.Point(15, 387);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(381, 13);
			this.label6.TabIndex = 82;
			this.label6.Text = "Please report errors and check all results with other software prior to further u" +
    "se!";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(15, 374);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(291, 13);
			this.label4.TabIndex = 80;
			this.label4.Text = "The fsQCA function in TOSMANA is still under development.";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this._vnu);
			this.groupBox2.Controls.Add(this._vin);
			this.groupBox2.Controls.Add(this._textBox1);
			this.groupBox2.Controls.Add(this._label2);
			this.groupBox2.Controls.Add(this._label3);
			this.groupBox2.Controls.Add(this._button1);
			this.groupBox2.Controls.Add(this._label1);
			this.groupBox2.Controls.Add(this._button4);
			this.groupBox2.Controls.Add(this._button2);
			this.groupBox2.Controls.Add(this._desk);
			this.groupBox2.Controls.Add(this._label4);
			this.groupBox2.Location = new System.Drawing.Point(9, 9);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(288, 362);
			this.groupBox2.TabIndex = 79;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Variable selection";
			// 
			// fsQCAForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(580, 734);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "fsQCAForm";
			this.Text = "fsQCA";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fsQCAForm_FormClosed);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region calcs

		/*-------------------------------------------------------------------------------------------*/
		private void LocateVars(bool b)
		{
			// With b true, the lists and text boxes are rebuilt from _varMode; if two columns
			// carry code 1 or 3, the later column wins the text box. The mode flags and arrow
			// captions are always refreshed: "<-" means the button will send the variable back to
			// the unused list.
			if (b)
			{
				_textBox1.Text="";
				_desk.Text="";
				_vin.Items.Clear();
				_vnu.Items.Clear();
				for (int i=0;i<VarN;i++)
				{
					if (_varMode[i]==2) _vin.Items.Add(Dcc[i].ColumnName);
					else
						if (_varMode[i]==1) _textBox1.Text=Dcc[i].ColumnName;
					else
						if (_varMode[i]==3) _desk.Text=Dcc[i].ColumnName;
					else
						_vnu.Items.Add(Dcc[i].ColumnName);
				}			
			}
			if (_desk.Text.Length>0) _deskMode=1; else _deskMode=0;
			if (_textBox1.Text.Length>0) _upperMode=1; else _upperMode=0;
			if (_lowerMode==1) _button2.Text="<-"; else _button2.Text="->";
			if (_deskMode==1) _button4.Text="<-"; else _button4.Text="->";
			if (_upperMode==0) _button1.Text="->"; else _button1.Text="<-";
		}
		/*-------------------------------------------------------------------------------------------*/
		private void _button1_Click(object sender, System.EventArgs e)
		{
			// Assigning an outcome needs no current outcome and a selection in _vnu, and only the
			// first selected item is used. Every row must convert to a number in [0,1]; otherwise
			// the role reverts to 0. The else branch returns the current outcome to unused.
			if (_upperMode==0 && _vnu.SelectedIndex>-1)
			{
				int i=-1;
				for (int j=0;j<VarN;j++)
				{
					if (_vnu.SelectedItem.ToString()==Dcc[j].ColumnName) i=j;
				}
				if (i==-1) return;
				_varMode[i]=1;
				try
				{
					for (int j=0;j<CaseN;j++)
					{
						double d=System.Convert.ToDouble(_ds.Tables[1].Rows[j].ItemArray[i].ToString());
						if (d<0 || d>1)
						{
							_varMode[i]=0;
							MessageBox.Show("Variable '"+Dcc[i].ColumnName+"' has data below 0 or above 1!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
							break;
						}
					}
				}
				catch(Exception)
				{
					_varMode[i]=0;
					MessageBox.Show("Variable '"+_vnu.SelectedItem.ToString()+"' has non-metric data!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				LocateVars(true);
			}
			else
			{
				if (_textBox1.Text.Length>0)
				{
					for (int j=0;j<VarN;j++)
					{
						if (_textBox1.Text==Dcc[j].ColumnName) _varMode[j]=0;
					}
					LocateVars(true);
				}
			}
		}
		/*---------------------------------------------------------------------------------------*/
		private void _button2_Click(object sender, System.EventArgs e)
		{
			// Moves each selected _vnu item to conditions, checking every row as for the outcome.
			// For a column with values 0.3 and 1.2, the first row sets code 2 and the second
			// resets it to 0 and reports it. With _lowerMode 1, the selected _vin items return to
			// unused.
			if (_lowerMode==0)
			{
				ListBox.SelectedIndexCollection sel=_vnu.SelectedIndices;
				for (int i=0;i<sel.Count;i++)
				{
					for (int j=0;j<VarN;j++)
					{ 
						if (_vnu.Items[sel[i]].ToString()==Dcc[j].ColumnName)
						{
							try
							{
								for (int k=0;k<CaseN;k++)
								{
									double d=System.Convert.ToDouble(_ds.Tables[1].Rows[k].ItemArray[j].ToString());
									_varMode[j]=2;
									if (d<0 || d>1)
									{
										_varMode[j]=0;
										MessageBox.Show("Variable '"+Dcc[j].ColumnName+"' has data below 0 or above 1!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
										break;
									}
								}
							}
							catch(Exception)
							{
								_varMode[j]=0;
								MessageBox.Show("Variable '"+Dcc[j].ColumnName+"' has non-metric data!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
							}
						}
					}
				}
				LocateVars(true);
			}
			else
			{	
				ListBox.SelectedIndexCollection sel=_vin.SelectedIndices;
				for (int i=0;i<sel.Count;i++)
				{
					for (int j=0;j<VarN;j++)
					{ 
						if (_vin.Items[sel[i]].ToString()==Dcc[j].ColumnName)
							_varMode[j]=0;
					}
				}
				LocateVars(true);
			}		
		}

		private void _button4_Click(object sender, System.EventArgs e)
		{
			// The case descriptor gets no range check, so any column can serve; pressing again
			// releases it.
			if (_deskMode==0 && _vnu.SelectedIndex>-1)
			{
				int i=_vnu.SelectedIndex;
				for (int j=0;j<VarN;j++)
				{
					if (_vnu.SelectedItem.ToString()==Dcc[j].ColumnName) _varMode[j]=3;
				}
				LocateVars(true);
			}
			else
			{
				if (_desk.Text.Length>0)
				{
					for (int j=0;j<VarN;j++)
					{
						if (_desk.Text==Dcc[j].ColumnName) _varMode[j]=0;
					}
					LocateVars(true);
				}
			}
		}
		#endregion
		#region Settings
		public void LoadSettings() {
			// The outcome defaults to index 0, the negated outcome "0".
			cOutcome.SelectedIndex = 0;
			if (NewMainForm.NewQcaSettings.used)
			{
				NewQCASettings nset=NewMainForm.NewQcaSettings;
				// Stored roles are applied only when their count matches this dataset's columns.
				// The stored array itself is assigned, so later role changes also alter it.
				if (nset.varMode != null && nset.varMode.Length == VarN) this._varMode=nset.varMode;
				this._comboBox1.SelectedIndex=nset.oMode;		
				this._useUpLow.Checked=nset.singles[0];
				this._cMatrix.Checked=nset.singles[2];
				this._cExtra.Checked=nset.singles[3];
				this._closeExit.Checked=nset.singles[4];
				this._simpassump.Checked=nset.singles[5];
				LocateVars(true);
			}
		}
		public void RememberSettings()
		{
			// singles[1] is always written as false and never read back by LoadSettings.
			ExtractScreen();
			NewQCASettings nset= new NewQCASettings();
			nset.used=true;
			nset.varMode=this._varMode;
			nset.include0=this.include0;
			nset.includeR=this.includeR;
			nset.include1=this.include1;
			nset.includeC=this.includeC;
			nset.oMode=_comboBox1.SelectedIndex;
			bool[] s= new bool [6];
			s[0]=this._useUpLow.Checked;
			s[1]=false;
			s[2]=this._cMatrix.Checked;
			s[3]=this._cExtra.Checked;
			s[4]=this._closeExit.Checked;
			s[5]=this._simpassump.Checked;
			nset.singles=s;
			NewMainForm.NewQcaSettings=nset;
		}
		#endregion
		#region extractstuff
		private void ExtractScreen()
		{
			// include0, include1 and includeC are fixed values. Each call with remainders checked
			// appends "R " to _inclu, which DoCalc clears beforehand.
			include0=2;
			include1=0;
			if (cRemainders.Checked)
			{
				includeR=1;
				_inclu+="R ";
			}
			else includeR=2;
			includeC=2;
		}
		#endregion
	}
}
