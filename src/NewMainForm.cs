using System;
using System.Data;
using System.Windows.Forms;

namespace Tosmana
{
	/// <summary>
	/// The main window: holds the data every part reads and shows it as the cases, the conditions
	/// and the recoded table.
	/// </summary>
	public class NewMainForm : Form
	{
		public static DataCentral AllData = new DataCentral();
		public static NewQCASettings NewQcaSettings = new NewQCASettings();
		public static TinyBoolExpressionContainer Tbec = new TinyBoolExpressionContainer();

		private MenuStrip _menuStrip1;
		private TabControl _tabControl1;
		private AllDataGrid _dataGrid;
		private BooleanCalculator _calculator;

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new NewMainForm());
		}

		public NewMainForm()
		{
			InitializeComponent();
			ShowData();
		}

		private void InitializeComponent()
		{
			_menuStrip1 = new MenuStrip();
			_tabControl1 = new TabControl();
			ToolStripMenuItem file = new ToolStripMenuItem("&File");
			// A command that changes the columns also resets the saved analysis settings, which
			// hold one entry per column.
			file.DropDownItems.Add("&New", TosmanaResources.newfile, delegate { AllData.CreateNew(); NewQcaSettings = new NewQCASettings(); ShowData(); });
			file.DropDownItems.Add("&Open...", null, delegate { AllData.Load(); if (!AllData.IsCancel) { NewQcaSettings = new NewQCASettings(); ShowData(); } });
			file.DropDownItems.Add("&Save", TosmanaResources.savefile, Command(AllData.Save));
			file.DropDownItems.Add("Save &As...", null, Command(AllData.SaveAs));
			file.DropDownItems.Add(new ToolStripSeparator());
			file.DropDownItems.Add("Import CSV...", null, Command(delegate { AllData.ImportCsv(); NewQcaSettings = new NewQCASettings(); }));
			file.DropDownItems.Add("Import from clipboard", null, Command(delegate { AllData.ImportCsv(Clipboard.GetText()); NewQcaSettings = new NewQCASettings(); }));
			file.DropDownItems.Add("Export CSV...", null, Command(AllData.ExportData));
			file.DropDownItems.Add("Export raw data with thresholds (.txt)...", null, Command(AllData.ExportDataBBQCA));
			file.DropDownItems.Add("Export recoded data (.txt)...", null, Command(AllData.ExportMvqcaData));
			file.DropDownItems.Add("Copy raw data to clipboard", null, Command(AllData.ExportDataRawClipboard));
			file.DropDownItems.Add("Copy recoded data to clipboard", null, Command(AllData.getRecodedData));
			file.DropDownItems.Add(new ToolStripSeparator());
			file.DropDownItems.Add("E&xit", null, delegate { Close(); });
			_menuStrip1.Items.Add(file);
			ToolStripMenuItem data = new ToolStripMenuItem("&Data");
			data.DropDownItems.Add("&Add condition", null, delegate { UpdateData(); NewQcaSettings = new NewQCASettings(); EditCondition(AllData.AddCondition()); });
			data.DropDownItems.Add("&Recode...", null, Command(delegate { AllData.CallRecode(); NewQcaSettings = new NewQCASettings(); }));
			data.DropDownItems.Add("Re&place...", null, Command(delegate { new ReplaceForm().ShowDialog(); }));
			ToolStripMenuItem fuzzy = new ToolStripMenuItem("&Fuzzy calibration...", null, Command(delegate { new FuzzyCalibrate().ShowDialog(); }));
			fuzzy.ShortcutKeys = Keys.F7;
			data.DropDownItems.Add(fuzzy);
			_menuStrip1.Items.Add(data);
			// Each analysis opens modeless on the recoded data; a null data set has empty fields,
			// which the user has already been told of.
			ToolStripMenuItem analysis = new ToolStripMenuItem("&Analysis");
			analysis.DropDownItems.Add("&csQCA / mvQCA...", null, delegate
			{
				UpdateData();
				DataSet ds = AllData.GetDataSet();
				if (ds != null) new NewQCAForm(ds, AllData.GetName(), AllData.getDimension(ds) > 1).Show();
			});
			analysis.DropDownItems.Add("&fsQCA...", null, delegate
			{
				UpdateData();
				DataSet ds = AllData.GetFsDataSet();
				if (ds != null) new fsQCAForm(ds, AllData.GetName()).Show();
			});
			analysis.DropDownItems.Add("Compare cases (&MSDO/MDSO)...", null, delegate
			{
				UpdateData();
				DataSet ds = AllData.GetDataSet();
				if (ds != null) new MdsoForm(ds).Show();
			});
			analysis.DropDownItems.Add(new ToolStripSeparator());
			analysis.DropDownItems.Add("&Boolean calculator...", null, delegate
			{
				if (_calculator == null || _calculator.IsDisposed) _calculator = new BooleanCalculator();
				_calculator.Show();
				_calculator.Activate();
			});
			_menuStrip1.Items.Add(analysis);
			_tabControl1.Dock = DockStyle.Fill;
			_tabControl1.TabPages.Add("Data");
			_tabControl1.TabPages.Add("Conditions");
			_tabControl1.TabPages.Add("Recoded data");
			ClientSize = new System.Drawing.Size(760, 480);
			Controls.Add(_tabControl1);
			Controls.Add(_menuStrip1);
			MainMenuStrip = _menuStrip1;
			Icon = TosmanaResources.tosmana_bar_file;
			Name = "NewMainForm";
		}

		/// <summary>
		/// A menu command that reads AllData: the grid's edits are written back first and the
		/// grids rebuilt after.
		/// </summary>
		private EventHandler Command(MethodInvoker command)
		{
			return delegate { UpdateData(); command(); ShowData(); };
		}

		/// <summary>
		/// Writes the edits of the data grid back to AllData, so commands read what the user sees.
		/// </summary>
		private void UpdateData()
		{
			_dataGrid.EndEdit();
			AllData.UpdateData(_dataGrid);
		}

		/// <summary>
		/// Opens the dialog of one condition, applies what it returns and shows the result.
		/// </summary>
		public void EditCondition(int column)
		{
			UpdateData();
			EditCondition ec = new EditCondition(column);
			ec.ShowDialog();
			ApplyEdit(column, ec.Status, ec.Result);
			ShowData();
		}

		/// <summary>
		/// Status 1 stores the dialog's result, 2 deletes the condition. A renamed, moved or
		/// deleted condition resets the saved analysis settings, which hold one entry per column.
		/// </summary>
		public static void ApplyEdit(int column, int status, string[] result)
		{
			if (status == 1)
			{
				if (result[0] != AllData.Ds.Tables[0].Rows[column][0].ToString() || result[3] != "0")
					NewQcaSettings = new NewQCASettings();
				AllData.Update(column, result);
			}
			else if (status == 2)
			{
				NewQcaSettings = new NewQCASettings();
				AllData.DeleteCondition(column);
			}
		}

		/// <summary>
		/// Rebuilds the three grids and the title from AllData.
		/// </summary>
		public void ShowData()
		{
			Text = new VersionInfo().GetVersionInfo() + " - " + AllData.GetName();
			_dataGrid = AllData.GetDataGrid();
			DataGridView mvGrid = AllData.GetMvGrid();
			mvGrid.ReadOnly = true;
			mvGrid.AllowUserToAddRows = false;
			DataGridView[] grids = { _dataGrid, AllData.GetMetaGrid(), mvGrid };
			for (int i = 0; i < grids.Length; i++)
			{
				grids[i].Dock = DockStyle.Fill;
				_tabControl1.TabPages[i].Controls.Clear();
				_tabControl1.TabPages[i].Controls.Add(grids[i]);
			}
		}
	}
}
