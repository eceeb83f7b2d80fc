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
			ToolStripMenuItem data = new ToolStripMenuItem("&Data");
			data.DropDownItems.Add("&Add condition", null, delegate { UpdateData(); NewQcasettings = new NewQCASettings(); EditCondition(AllData.AddCondition()); });
			_menuStrip1.Items.Add(data);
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
					NewQcasettings = new NewQCASettings();
				AllData.Update(column, result);
			}
			else if (status == 2)
			{
				NewQcasettings = new NewQCASettings();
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
