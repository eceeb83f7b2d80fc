using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Globalization;

namespace Tosmana
{

	public class NewQCASettings	{

		// Variablemodus nominal, dichotom, tosmana's Wunsch
		public int[] varMode;

		// Kodierungsmodus nominal, dichotom, tosmana's Wunsch
		public int include0, include1, includeC, includeR;
		public bool[] singles;

		// Outcome Mdous wie zuvor
		public int oMode;

		public bool used;

		public NewQCASettings()
		{
			used = false;
		}
	}


	/// <summary>
	/// Die Anzeige aller Bedingungen und dass Outcomes als DataGridView
	/// </summary>
	public class AllDataGrid: DataGridView {

		// Sortiermodus der einzelnen Spalten
		private bool[] _sortWay;

		public AllDataGrid(DataTable dt) {
			Init(dt);
		}

		private void Init(DataTable dt) { 
			int ncol = dt.Columns.Count;
			_sortWay = new bool[ncol];
			DataGridViewTextBoxColumn[] col = new DataGridViewTextBoxColumn[ncol];

			// Fuer die ersten Spalten
			for (int i = 0; i < ncol; i++) {
				col[i] = new DataGridViewTextBoxColumn();
				col[i].Name = dt.Columns[i].ColumnName;
				col[i].HeaderText = col[i].Name;
				// Programmatic mode lets the grid be sorted only through the CompInt comparer,
				// never by its own built-in sorting.
				col[i].SortMode = DataGridViewColumnSortMode.Programmatic;
				Columns.Add(col[i]);
				_sortWay[i] = true;
			}

			CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
			ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
			RowsDefaultCellStyle.BackColor = Color.White;
			AlternatingRowsDefaultCellStyle.BackColor = Color.MintCream;
			RowHeadersVisible = true;
			// A height of 40 leaves room for two lines: the label at y 5 and the thresholds or
			// icons at y 19 to 20.
			ColumnHeadersHeight = 40;

			// Zeichnen im Kopf
			CellPainting += new DataGridViewCellPaintingEventHandler(AllDataGrid_CellPainting);
			ColumnHeaderMouseClick += SortClick;

			// Nun kommen die Zeilen mit ihren Zeilenwerten fuer alle Spalten
			for (int j = 0; j < dt.Rows.Count; j++) {
				object[] r1 = dt.Rows[j].ItemArray;
				object[] r2 = new object[r1.Length];
				for (int i = 0; i < r2.Length; i++)
					r2[i] = r1[i].ToString();

				// Wieder aufpassen falls es Werte gibt, die als double vorliegen aber nicht als String!!!
				int n = Rows.Add(r2);
				Rows[n].Height = 20;
			}
		}

		// Sortierung bei Mausklick auf einen Spaltenkopf
		private void	SortClick(Object sender, DataGridViewCellMouseEventArgs e)	{
			if (e.Button == MouseButtons.Left) {
				int col = e.ColumnIndex;
				// The comparer takes the current direction before it is flipped, so the first
				// click sorts ascending and each later click reverses the order.
				CompInt ci = new CompInt(col, _sortWay[col]);
				if (_sortWay[col])
					_sortWay[col] = false;
				else
					_sortWay[col] = true;
				Sort(ci);
			}
			// Im Spaltenkopf wird ein rechter Mausklick registriert
			// Man erhaelt dann das ContextMenu
			if (e.Button == MouseButtons.Right) {
				RightButtonContextMenuStrip rcm; 
				rcm = new RightButtonContextMenuStrip(e.ColumnIndex);
				rcm.Show(this, PointToClient(Cursor.Position));
			}
		}

		// Zeichnen der Zeilen und Spalten
		private void AllDataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)	{
			// Any error, such as an index past the end of table 0 or an empty type code, is
			// swallowed, and that header is left as only its background.
			try {
				if (e.RowIndex == -1 && e.ColumnIndex > -1) {
					// Die normale Basisdarstellung zur Notfallkorrektur
					e.PaintBackground(e.CellBounds, true);

					int left =  e.CellBounds.Left;
					// Table 0 of the data set holds one row per grid column, in the same order;
					// field 0 gives the label and field 2 the type code that decides the header
					// drawing.
					string bedtxt = NewMainForm.AllData.Ds.Tables[0].Rows[e.ColumnIndex][0].ToString();
					string typ = NewMainForm.AllData.Ds.Tables[0].Rows[e.ColumnIndex][2].ToString();
					string txt2 = "";
					Font f2 = new Font(e.CellStyle.Font.FontFamily, e.CellStyle.Font.Size-1f, FontStyle.Regular);

					// Nominal bzw. Outcome schwarz
					if (typ.Equals(":1")) {
						// Normale schwarze Aussenvariable
						// nur Beschriftung
						e.Graphics.DrawString(bedtxt, e.CellStyle.Font, Brushes.Black, left+3, 5);
					}
					else if (typ.Equals(":I")) {
						// Aussenvariable, die invertiert eingehen muss
						e.Graphics.DrawImage(TosmanaResources.greenflag, left+2, 5);
						e.Graphics.DrawString(bedtxt, e.CellStyle.Font, Brushes.Black, left+20, 5);
					}
					// Dichotom schwarz oder gruen
					else if (typ[0] == 'f') {
						txt2 = typ.Substring(3);
						// Normale schwarze Aussenvariable
						// nur Beschriftung
						e.Graphics.DrawString(bedtxt, e.CellStyle.Font, Brushes.Black, left+3, 5);

						// Decimal commas are shown as points, and a space after each ';' spaces
						// out the list of thresholds.
						txt2 = txt2.Replace(',', '.');
						txt2 = txt2.Replace(";", "; ");
						if (typ[1] == 'x')
							e.Graphics.DrawImage(TosmanaResources.tosfsanchor, left+2, 19);
						else if (typ[1] == 'y')
							e.Graphics.DrawImage(TosmanaResources.tosfsback, left+2, 19);
						e.Graphics.DrawString(txt2, f2, Brushes.Black, left+20, 20);
					}
					else {
						// Normale schwarze Aussenvariable
						// nur Beschriftung
						e.Graphics.DrawString(bedtxt, e.CellStyle.Font, Brushes.Black, left+3, 5);

						// Any other type code loses its last character before display; when what
						// is left is "nul", a warning icon is drawn instead of thresholds.
						txt2 = typ.Substring(0, typ.Length-1);
						txt2 = txt2.Replace(',', '.');
						txt2 = txt2.Replace(";", "; ");
						if (txt2.Equals("nul"))
							e.Graphics.DrawImage(TosmanaResources.warning, left+20, 19);
						else
							e.Graphics.DrawString(txt2, f2, Brushes.Black, left+20, 20);
						e.Graphics.DrawImage(TosmanaResources.cut2, left+2, 19);
					}

					f2.Dispose();
					// Marking the header as handled stops the default header text from drawing
					// over the custom label and icons.
					e.Handled = true;
				}
			}
			catch (Exception) {
			}
		}
	}

	// Klasse zur Realisierung der Vergleichsfunktion beim Sortieren

	// This class implements the 
	// IComparer interface to sort 
	// the grid rows.
	internal class CompInt: IComparer {

		// spaltenindex
		private int _column;

		// Vergleichsrichtung - ergibt sich 
		// aus der aktuellen Sortiermethode
		// auf- oder absteigend
		private int _mult;

		/// <summary>
		/// up true gives ascending order (_mult 1), false gives descending order (_mult -1).
		/// </summary>
		public CompInt(int col, bool up) {
			_column = col;
			if (up)
				_mult = 1;
			else
				_mult = -1;
		}

		/// <summary>
		/// Compares single characters by code value, so uppercase letters come before lowercase
		/// ones and no culture rules apply.
		/// </summary>
		public int CompareText(string a, string b) {
			int na = a.Length;
			int nb = b.Length;
			int n = Math.Min(na, nb);
			for (int i = 0; i < n; i++) {
				if (a[i] != b[i])  {
					if (a[i] < b[i])
						return -1;
					else
						return 1;
				}
			}
			// On a shared prefix the shorter string ranks first, so "a" comes before "ab".
			if (na > nb)
				return 1;
			else if (nb > na)
				return -1;
			return 0;
		}


		// Called by the Sort method.
		public int Compare(Object r1, Object r2) {
			Object o1 = ((DataGridViewRow)r1).Cells[_column].Value;
			Object o2 = ((DataGridViewRow)r2).Cells[_column].Value;

			// Sollte es mal in der ersten Spalte Zeichen- oder Datumswerte geben
			bool isDouble1, isDouble2, hasBracketed1, hasBracketed2;
			isDouble1 = isDouble2 = true;
			hasBracketed1 = hasBracketed2 = false;
			double bracketed1, bracketed2;
			bracketed1 = bracketed2 = 0.0;
			double value1 = 0.0;
			double value2 = 0.0;
			// US and Germany wurden im Programm des Algorithmus (adjacency tree) ausgetauscht - der Punkt
			// ist in Variablen notifiziert, die Komma erwarten und umgekehrt, deshalb hier en passant
			// ein kleiner Nachtrag
			CultureInfo ci = new CultureInfo("de-DE");

			// Every value is parsed in the de-DE culture after turning '.' into ',', so "0.5" and
			// "0,5" both read as one half; appending "e+000" keeps the number unchanged, e.g.
			// "2,5e+000" is 2.5.
			try {value1 = Double.Parse(o1.ToString().Replace(".", ",") + "e+000", ci.NumberFormat);}
			catch (Exception) {
				isDouble1 = false;
				// Minimierer ermitteln?
				if (o1.ToString().IndexOf("(") > -1 && o1.ToString().IndexOf(")") > -1) {
					try {
						string dims = o1.ToString().Substring(o1.ToString().IndexOf("(")+1);
						dims = dims.Substring(0, dims.IndexOf(")"));
						bracketed1 = Double.Parse(dims);
						hasBracketed1 = true;
					}
					catch (Exception) {
						// Macht nichts, dann wird eben vergeblich gesucht
					}
				}
			}
			try {value2 = Double.Parse(o2.ToString().Replace(".", ",") + "e+000", ci.NumberFormat);}
			catch (Exception) {
				isDouble2 = false;
				// Minimierer ermitteln?
				if (o2.ToString().IndexOf("(") > -1 && o2.ToString().IndexOf(")") > -1) {
					try {
						string dims = o2.ToString().Substring(o2.ToString().IndexOf("(")+1);
						dims = dims.Substring(0, dims.IndexOf(")"));
						bracketed2 = Double.Parse(dims);
						hasBracketed2 = true;
					}
					catch (Exception) {
						// Macht nichts, dann wird eben vergeblich gesucht
					}
				}
			}

			// The bracketed numbers are used only when both cells have one; if just one does, the
			// rules below treat that cell as plain text.
			bool bothBracketed = hasBracketed1 & hasBracketed2;

			// Extreme Notmassnahme, falls etwa Zeichenketten vorliegen
			if (isDouble1 == false && isDouble2 == false && (bothBracketed == false)) {
				return CompareText(o1.ToString(), o2.ToString()) * _mult;
			}
			// Hack fuer die Stellenwertvergleiche....
			if (bothBracketed) {
				if (bracketed1 == bracketed2)
					return 0;
				else if (bracketed1 < bracketed2)
					return -1*_mult;
				return _mult;
			}

			// In a mixed pair the text cell comes before the number cell when ascending and after
			// it when descending.
			if (isDouble1 == false)
				return -1*_mult;
			if (isDouble2 == false)
				return _mult;
			if (value1 == value2)
				return 0;
			else if (value1 < value2)
				return -1*_mult;
			return _mult;
		}
	}
}
