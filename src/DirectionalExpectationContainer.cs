/*
 * Keeps directional expectations in a doubling array with cur as the count, saves and loads them
 * as XML files through file dialogs, and applies them to data cells. init must run after loading
 * and before check, because check reads the column indexes that init resolves by name in the
 * second table of the data set.
 */
using System;

namespace Tosmana
{
	public class DirectionalExpectationContainer
	{
		public DirectionalExpectation[] myList;
		/// <summary>
		/// Entries 0 to cur-1 are in use, and size is the array's capacity.
		/// </summary>
		public int cur;
		public int size;
		public DirectionalExpectationContainer ()
		{
			size = 10;
			myList = new DirectionalExpectation[size];
			cur = 0;
		}
		
		public void replace(int i, DirectionalExpectation expectation){
			myList[i] = expectation;
		}
		public void remove (int i){
			// Shifts the later entries down by one; i must be below cur, and cur must be above
			// zero.
			for (int j=i;j<cur-1;j++){
				myList[j] = myList[j+1];
			}
			myList[cur-1] = null;
			cur--;
		}
		
		public void add (DirectionalExpectation de){
			// When the array is full its capacity doubles, so the eleventh add grows it from 10 to
			// 20.
			if (cur>=size){
				DirectionalExpectation[] larger = new DirectionalExpectation[size*2];
				for (int i=0;i<size;i++){
					larger[i] = myList[i];
				}
				myList = larger;
				size *= 2;
			}
			myList[cur++] = de;
		}
		
		public void init(System.Data.DataSet ds){
			for (int j=0;j<cur;j++){
				for (int i=0;i<ds.Tables[1].Columns.Count;i++){
					// If no column matches a name, the index keeps its earlier value, which is 0
					// by default.
					if (ds.Tables[1].Columns[i].ColumnName.Equals(myList[j].xvarname)){
						myList[j].xnumb = i;
						break;
					}
				}
				for (int i=0;i<ds.Tables[1].Columns.Count;i++){
					if (ds.Tables[1].Columns[i].ColumnName.Equals(myList[j].yvarname)){
						myList[j].ynumb = i;
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// For row rn and column vn holding g, an applied expectation on column vn replaces g with
		/// "-" when the row's y column shows the expected y state but g contradicts the expected x
		/// state. For example, with presence of A leading to presence of B, a row where B is "1"
		/// and A is "0" gives "-". Otherwise g is returned unchanged.
		/// </summary>
		public string check(System.Data.DataSet ds, string g, int vn, int rn){
			string result = g;
			for (int i=0;i<cur;i++){
				if (myList[i].isset){
					if (myList[i].xnumb==vn){
						if (((myList[i].ypres)&&(ds.Tables[1].Rows[rn].ItemArray[myList[i].ynumb].ToString()=="1"))||((!myList[i].ypres)&&(ds.Tables[1].Rows[rn].ItemArray[myList[i].ynumb].ToString()=="0"))){
							if (((myList[i].xpres)&&(g=="0"))||((!myList[i].xpres)&&(g=="1"))){
								result = "-";
							}
						}
					}
				}
			}
			
			return result;
		}
		
		public void load(){
			System.Windows.Forms.OpenFileDialog myDialog = new System.Windows.Forms.OpenFileDialog();
			myDialog.Filter = "Directional Expectation File (*.def) | *.def";
			if (myDialog.ShowDialog()==System.Windows.Forms.DialogResult.OK){
				System.Data.DataSet ds = new System.Data.DataSet();
				System.Xml.XmlReaderSettings xs = new System.Xml.XmlReaderSettings();
				// The file is read with DTD processing prohibited and no XML resolver.
				xs.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
				xs.XmlResolver = null;
				using (System.Xml.XmlReader xr = System.Xml.XmlReader.Create(myDialog.FileName, xs)){
					ds.ReadXml(xr);
				}
				size = 10;
				cur = ds.Tables[0].Rows.Count;
				while (size<cur) size *= 2;
				myList = new DirectionalExpectation[size];
            	for (int i=0;i<cur;i++){
            		myList[i] = new DirectionalExpectation(ds.Tables[0].Rows[i]);
            	}
						
			}
		}
		
		public void save(){
			System.Windows.Forms.SaveFileDialog myDialog = new System.Windows.Forms.SaveFileDialog();
			myDialog.Filter = "Directional Expectation File (*.def) | *.def";
			if (myDialog.ShowDialog()==System.Windows.Forms.DialogResult.OK){
				// The column order here matches the indexes read by the DataRow constructor, and
				// the file is written with its schema.
				System.Data.DataSet ds = new System.Data.DataSet ("TosmanaDirectionalExpectations");
				ds.Tables.Add("TDE");
				ds.Tables[0].Columns.Add("xs");
				ds.Tables[0].Columns.Add("xn");
				ds.Tables[0].Columns.Add("ys");
				ds.Tables[0].Columns.Add("yn");
				ds.Tables[0].Columns.Add("iss");
            	for (int i=0;i<cur;i++){
            		System.Data.DataRow dr = ds.Tables[0].NewRow();
            		myList[i].getXMLRow (dr);
            		ds.Tables[0].Rows.Add(dr);
            	}
            	ds.WriteXml(myDialog.FileName, System.Data.XmlWriteMode.WriteSchema);
			}
		}
	}
}
