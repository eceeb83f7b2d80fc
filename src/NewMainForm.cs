using System;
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
		public static NewQCASettings NewQcasettings = new NewQCASettings();
		public static TinyBoolExpressionContainer Tbec = new TinyBoolExpressionContainer();

		private MenuStrip _menuStrip1;
		private TabControl _tabControl1;
		private AllDataGrid _dataGrid;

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
			file.DropDownItems.Add("&New", TosmanaResources.newfile, delegate { AllData.CreateNew(); ShowData(); });
			file.DropDownItems.Add("&Open...", null, delegate { AllData.Load(); if (!AllData.IsCancel) ShowData(); });
			file.DropDownItems.Add("&Save", TosmanaResources.savefile, delegate { UpdateData(); AllData.Save(); ShowData(); });
			file.DropDownItems.Add("Save &As...", null, delegate { UpdateData(); AllData.SaveAs(); ShowData(); });
			file.DropDownItems.Add(new ToolStripSeparator());
			file.DropDownItems.Add("E&xit", null, delegate { Close(); });
			_menuStrip1.Items.Add(file);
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
		/// Writes the edits of the data grid back to AllData, so commands read what the user sees.
		/// </summary>
		private void UpdateData()
		{
			_dataGrid.EndEdit();
			AllData.UpdateData(_dataGrid);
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
