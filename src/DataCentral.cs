/*
 * Keeps one data set in memory as two tables: table 0 lists the conditions, one row each with
 * name, type, thresholds and description, and table 1 holds the cases, one column per condition.
 * Column i of table 1 belongs to row i of table 0. Rename, move, delete and add operations change
 * both tables together to keep that pairing. Files are read and written as XML through DataSet,
 * and exports build semicolon- or tab-separated text from the same two tables. CurrFile is the
 * path Save writes to; while it is null, Save falls through to SaveAs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace Tosmana
{
    public class DataCentral
    {
        /// <summary>
        /// Public, so EditCondition reads and writes condition rows here directly.
        /// </summary>
        public DataSet Ds;
        /// <summary>
        /// Set by Load: true when the dialog was cancelled or loading failed, so the caller can
        /// tell whether Ds changed.
        /// </summary>
        public bool IsCancel;
        /// <summary>
        /// Null until a save or load; LoadXmlString sets it to "none", which Save then uses as a
        /// path.
        /// </summary>
        public string CurrFile;


        public DataCentral()
        {
            CreateNew();
        }

        /// <summary>
        /// True only when Ds is null, not when its tables have no rows.
        /// </summary>
        public bool IsEmpty()
        {
            return Ds == null;
        }

        /// <summary>
        /// Rebuilds both tables from the grid. Table 0 copies name, thresholds and description from
        /// the old condition table and writes 0 as type. Grid cell n goes into column n, so the
        /// grid must have one column per condition, in the same order.
        /// </summary>
        public void UpdateData(AllDataGrid ag)
        {
            DataTable t1 = new DataTable();
            DataTable t2 = new DataTable();
            t1.Columns.Add("name");
            t1.Columns.Add("type");
            t1.Columns.Add("thresholds");
            t1.Columns.Add("description");

            for (int i = 0; i < Ds.Tables[0].Rows.Count; i++)
            {
                DataRow r = t1.NewRow();
                r[0] = Ds.Tables[0].Rows[i].ItemArray[0].ToString();
                r[1] = 0;
                r[2] = Ds.Tables[0].Rows[i].ItemArray[2].ToString();
                r[3] = Ds.Tables[0].Rows[i].ItemArray[3].ToString();
                t1.Rows.Add(r);
                // Condition names become column names here, so they must be distinct, since
                // DataTable refuses a second column with the same name.
                t2.Columns.Add(Ds.Tables[0].Rows[i].ItemArray[0].ToString());
            }

            for (int r = 0; r < ag.Rows.Count; r++)
            {
                // The grid's placeholder row for new entries is skipped so it does not become an
                // empty case.
                if (!ag.Rows[r].IsNewRow)
                {
                    DataRow nr = t2.NewRow();
                    for (int n = 0; n < ag.Columns.Count; n++)
                    {
                        nr[n] = ag.Rows[r].Cells[n].Value.ToString();
                    }
                    t2.Rows.Add(nr);
                }
            }

            // The old tables are dropped only after both new ones are complete.
            Ds.Tables.Clear();
            Ds.Tables.Add(t1);
            Ds.Tables.Add(t2);
        }

        public void Save()
        {
            if (this.CurrFile != null)
            {
                this.Ds.WriteXml(this.CurrFile);
            }
            else
            {
                SaveAs();
            }
        }


        /// <summary>
        /// Returns the file name without folder or extension: for C:\data\set.v2.xml the part after
        /// the last backslash is "set.v2.xml", and the text before its first dot is "set".
        /// </summary>
        public string GetName()
        {
            string name = "~";
            if (CurrFile == null)        
            {
                return name;
            }
            else
            {
                try
                {
                    string f = CurrFile.Substring(CurrFile.LastIndexOf("\\") + 1);
                    // With no dot, IndexOf gives -1 and Substring throws; the empty catch then
                    // leaves the "~" result.
                    name = f.Substring(0, f.IndexOf("."));
                }
                catch (Exception e)
                {
                }
            }
            return name;
        }

        public void SaveAs()
        {
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "XML file (*.xml) | *.xml | Tosmana file (*.tosmana) | *.tosmana";
            if (save.ShowDialog() == DialogResult.OK)
            {
                // CurrFile changes only after WriteXml returns, so a failed write keeps the
                // previous path.
                this.Ds.WriteXml(save.FileName);
                this.CurrFile = save.FileName;
            }
        }
        /// <summary>
        /// Parses XML text the same way LoadFile parses a file, but skips the fuzzy-threshold
        /// check.
        /// </summary>
        public void LoadXmlString(string xml)
        {
            Ds = new DataSet();
            StringReader sr = new StringReader(xml);
            Ds.ReadXml(sr);
            // When only the condition table was read, Rearrange adds an empty case table whose
            // columns are the condition names.
            if (this.Ds.Tables.Count <= 1)
            {
                this.Rearrange();
            }
            CurrFile = "none";
            // Fewer than three columns means a condition table with just name and type. Thresholds
            // and description are added. Each condition gets ":1" unless some case in its column
            // is neither an Int16 number nor "-", which gives ":I". Example: values 1, 2 and "-"
            // keep ":1", and a value "ABC" gives ":I".
            if (this.Ds.Tables[0].Columns.Count < 3)
            {
                this.Ds.Tables[0].Columns.Add("thresholds");
                this.Ds.Tables[0].Columns.Add("description");
                for (int c = 0; c < Ds.Tables[0].Rows.Count; c++)
                {
                    this.Ds.Tables[0].Rows[c][2] = ":1";
                    for (int t = 0; t < Ds.Tables[1].Rows.Count; t++)
                    {
                        // Column c of table 1 is read for condition row c, which relies on the
                        // pairing of conditions and columns.
                        string val = Ds.Tables[1].Rows[t].ItemArray[c].ToString();
                        try
                        {
                            // A base-10 conversion rejects non-digits and values beyond Int16, so
                            // "40000" also counts as non-numeric.
                            Convert.ToInt16(val, 10);
                        }
                        catch (Exception e)
                        {
                            if (val != "-")
                            {
                                this.Ds.Tables[0].Rows[c][2] = ":I";
                                // One non-numeric value decides ":I", so the remaining cases are
                                // not checked.
                                break;
                            }
                        }
                    }
                    this.Ds.Tables[0].Rows[c][3] = " ";
                }
                // Marks the added columns and values as unchanged rows.
                this.Ds.AcceptChanges();
            }
        }

        public void LoadFile(string fileName)
        {
            Ds = new DataSet();
            Ds.ReadXml(fileName);
            if (this.Ds.Tables.Count <= 1)
            {
                this.Rearrange();
            }
            CurrFile = fileName;

            // Same upgrade of the two-column layout as in LoadXmlString.
            if (this.Ds.Tables[0].Columns.Count < 3)
            {
                this.Ds.Tables[0].Columns.Add("thresholds");
                this.Ds.Tables[0].Columns.Add("description");
                for (int c = 0; c < Ds.Tables[0].Rows.Count; c++)
                {
                    this.Ds.Tables[0].Rows[c][2] = ":1";
                    for (int t = 0; t < Ds.Tables[1].Rows.Count; t++)
                    {
                        string val = Ds.Tables[1].Rows[t].ItemArray[c].ToString();
                        try
                        {
                            Convert.ToInt16(val, 10);
                        }
                        catch (Exception e)
                        {
                            if (val != "-")
                            {
                                this.Ds.Tables[0].Rows[c][2] = ":I";
                                break;
                            }
                        }
                    }
                    this.Ds.Tables[0].Rows[c][3] = " ";
                }
                this.Ds.AcceptChanges();
            }

            // A threshold containing "fa", "fs" or "ft" is reset to ":I", so its fuzzy calibration
            // has to be entered again. This includes the "fs-0" value that EditCondition sets.
            // msgshown limits the notice to one per load, however many conditions match.
            bool msgshown = false;
            for (int c = 0; c < Ds.Tables[0].Rows.Count; c++)
            {
                string ss = Ds.Tables[0].Rows[c][2].ToString();
                if (ss.IndexOf("fa") > -1 || ss.IndexOf("fs") > -1 || ss.IndexOf("ft") > -1)
                {
                    this.Ds.Tables[0].Rows[c][2] = ":I";
                    if (!msgshown)
                    {
                        MessageBox.Show("File format has changed with TOSMANA v.1.6.\r\n Please re-enter the calibration for fuzzy sets", "Notice");
                        msgshown = true;
                    }
                }
            }
        }

        public void Load()
        {
            this.IsCancel = false;
            // Kept so the catch can restore them, because LoadFile replaces Ds at its start.
            DataSet oldDs = this.Ds;
            string oldFile = this.CurrFile;
            try
            {
                OpenFileDialog open = new OpenFileDialog();
                open.Filter = "Tosmana and XML-files (*.tosmana,*.xml) | *.tosmana;*.xml";
                if (open.ShowDialog() == DialogResult.OK)
                {
                    this.LoadFile(open.FileName);

                }
                else
                {
                    this.IsCancel = true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Error loading file");
                // LoadFile replaces Ds before it has read the file, so the data from before is
                // put back.
                this.Ds = oldDs;
                this.CurrFile = oldFile;
                this.IsCancel = true;
            }
        }

        public MetaGrid GetMetaGrid()
        {
            return new MetaGrid(this.Ds.Tables[0]);
        }

        public AllDataGrid GetDataGrid()
        {
            return new AllDataGrid(this.Ds.Tables[1]);
        }

        /// <summary>
        /// Builds a new case table with one column per condition, named from table 0. An existing
        /// case table is copied by position: value j of each case goes into column j, and columns
        /// beyond the number of conditions are dropped. After AddVariable, the DBNull cells of the
        /// new column become empty strings here.
        /// </summary>
        public void Rearrange()
        {
            DataTable t1 = new DataTable("MVQCA-Table");
            for (int i = 0; i < Ds.Tables[0].Rows.Count; i++)
            {
                t1.Columns.Add(this.Ds.Tables[0].Rows[i].ItemArray[0].ToString());
            }
            if (this.Ds.Tables.Count > 1)
            {
                for (int i = 0; i < this.Ds.Tables[1].Rows.Count; i++)
                {
                    DataRow r = t1.NewRow();
                    for (int j = 0; j < this.Ds.Tables[0].Rows.Count; j++)
                    {
                        r[j] = this.Ds.Tables[1].Rows[i].ItemArray[j].ToString();
                    }
                    t1.Rows.Add(r);
                }
                // With exactly two tables, removing index 1 and adding the new table puts the
                // rebuilt case table back at index 1.
                this.Ds.Tables.RemoveAt(1);
            }
            this.Ds.Tables.Add(t1);
        }

        public AllDataGrid GetMvGrid()
        {
            CreateBaseSet cbs = new CreateBaseSet(this.Ds);
            return new AllDataGrid(cbs.GetMvInfoSet().Tables[1]);
        }

        public DataSet getBaseData()
        {
            return this.Ds;
        }

        /// <summary>
        /// Returns null when the recoded cases contain an empty field, so callers must check for
        /// null before using the result.
        /// </summary>
        public DataSet GetDataSet()
        {
            CreateBaseSet cbs = new CreateBaseSet(this.Ds);
            DataSet mvset = cbs.GetMvSet();
            if (!this.CheckDataSet(mvset.Tables[1]))
            {
                return null;
            }
            return mvset;
        }

        public DataSet GetFsDataSet()
        {
            CreateBaseSet cbs = new CreateBaseSet(this.Ds);
            DataSet dtc = cbs.GetFsSet();
            if (!this.CheckDataSet(dtc.Tables[1]))
            {
                return null;
            }
            return dtc;
        }

        /// <summary>
        /// A field that is "" or a single space fails the check, and DBNull cells count as "" too.
        /// Missing values have to be "-". The message is shown once, at the first empty field
        /// found.
        /// </summary>
        private bool CheckDataSet(DataTable dtc)
        {
            for (int i = 0; i < dtc.Rows.Count; i++)
            {
                for (int j = 0; j < dtc.Rows[i].ItemArray.Length; j++)
                {
                    if (dtc.Rows[i].ItemArray[j].ToString() == " " || dtc.Rows[i].ItemArray[j].ToString() == "")
                    {
                        MessageBox.Show("The data set contains empty fields. Please use '-' for missing values and restart analysis","Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// newdata uses EditCondition.Result's layout: [0] name, [1] description, [2] thresholds,
        /// [3] move choice. Description goes into column 3 and thresholds into column 2. The case
        /// column is renamed so it still pairs with its condition.
        /// </summary>
        public void Update(int row, string[] newdata)
        {
            this.Ds.Tables[0].Rows[row][0] = newdata[0];
            this.Ds.Tables[0].Rows[row][2] = newdata[2];
            this.Ds.Tables[0].Rows[row][3] = newdata[1];
            this.Ds.Tables[1].Columns[row].ColumnName = newdata[0];
            this.Move(row, Int16.Parse(newdata[3]));
        }

        public void UpdateFS(int row, string newfuzzydata)
        {
            this.Ds.Tables[0].Rows[row][2] = newfuzzydata;
        }

        /// <summary>
        /// Row and column at the same index are removed together to keep the pairing.
        /// </summary>
        public void DeleteCondition(int row)
        {
            this.Ds.Tables[0].Rows.Remove(this.Ds.Tables[0].Rows[row]);
            this.Ds.Tables[1].Columns.Remove(this.Ds.Tables[1].Columns[row]);
        }

        /// <summary>
        /// After table 0 rows are reordered, this rebuilds table 1 so its columns follow the new
        /// row order, matching old columns to conditions by name. It relies on the number of
        /// conditions and columns being equal and on the names matching one to one.
        /// </summary>
        public void Rearrangemoved()
        {
            DataTable tt = this.Ds.Tables[1];
            DataTable tt2 = this.Ds.Tables[0];
            int[] oldColumn = new int[tt.Columns.Count];
            for (int i = 0; i < oldColumn.Length; i++)
            {
                oldColumn[i] = -1;
            }
            for (int i = 0; i < oldColumn.Length; i++)
            {
                for (int j = 0; j < oldColumn.Length; j++)
                {
                    if (tt.Columns[i].ColumnName.Equals(tt2.Rows[j][0].ToString()))
                    {
                        // oldColumn[j] is the old data column for condition j. Example: with
                        // columns A,B and rows B,A, oldColumn becomes {1,0}.
                        oldColumn[j] = i;
                    }
                }
            }

            DataTable tt3 = new DataTable("MVQCA-Table");
            for (int i = 0; i < oldColumn.Length; i++)
            {
                tt3.Columns.Add(tt2.Rows[i][0].ToString());
            }
            for (int i = 0; i < tt.Rows.Count; i++)
            {
                DataRow r = tt3.NewRow();
                for (int j = 0; j < oldColumn.Length; j++)
                {
                    r[j] = tt.Rows[i].ItemArray[oldColumn[j]].ToString();
                }
                tt3.Rows.Add(r);
            }
            this.Ds.Tables.RemoveAt(1);
            this.Ds.Tables.Add(tt3);
        }

        /// <summary>
        /// toRow is EditCondition's cMove index. 0 ("Do not move") gives -1, and nothing happens.
        /// Example: with conditions A, B, C, editing A lists "Before B", "Before C", "To the end".
        /// Choosing "Before C" (2) gives 1; after A is removed the rows are B, C, and inserting at
        /// 1 gives B, A, C. "To the end" gives Count, which appends.
        /// </summary>
        public void Move(int row, int toRow)
        {
            int intt = (toRow - 1);
            if (intt > -1)
            {
                // Values are copied into a fresh row before RemoveAt, and that copy is what gets
                // inserted.
                DataRow r = this.Ds.Tables[0].NewRow();
                r[0] = this.Ds.Tables[0].Rows[row].ItemArray[0].ToString();
                r[1] = this.Ds.Tables[0].Rows[row].ItemArray[1].ToString();
                r[2] = this.Ds.Tables[0].Rows[row].ItemArray[2].ToString();
                r[3] = this.Ds.Tables[0].Rows[row].ItemArray[3].ToString();
                this.Ds.Tables[0].Rows.RemoveAt(row);
                this.Ds.Tables[0].Rows.InsertAt(r, intt);
                this.Rearrangemoved();
            }
        }

        /// <summary>
        /// Picks the first unused name among COND, COND_1, COND_2 and so on, checked against
        /// case-table columns. If COND and COND_1 exist, the result is COND_2. Returns the index of
        /// the new condition.
        /// </summary>
        public int AddCondition()
        {
            DataRow r = this.Ds.Tables[0].NewRow();
            string curr = "COND";
            int num = 0;
            while (this.Ds.Tables[1].Columns.Contains(curr))
            {
                num++;
                curr = "COND_" + num;
            }
            r[0] = curr;
            r[1] = "nominal";
            r[2] = ":1";
            r[3] = "";
            this.Ds.Tables[0].Rows.Add(r);
            this.Ds.Tables[1].Columns.Add(curr);
            return (this.Ds.Tables[0].Rows.Count - 1);
        }

        public void CreateNew()
        {
            CurrFile = null;
            // WriteXml uses the DataSet and table names as element names in saved files.
            this.Ds = new DataSet("XML-File for TOSMANA - FV1.0");
            DataTable table1 = new DataTable("Meta");
            table1.Columns.Add("name");
            table1.Columns.Add("type");
            table1.Columns.Add("thresholds");
            table1.Columns.Add("description");
            this.Ds.Tables.Add(table1);
            DataTable table2 = new DataTable("MVQCA-Table");
            this.Ds.Tables.Add(table2);
        }

        public void ImportCsv()
        {
            OpenCSV opf = new OpenCSV();
            opf.go();
            // Ds and CurrFile are replaced only when the import reports goodImport.
            if (opf.goodImport)
            {
                this.Ds.Tables.Clear();
                this.Ds = opf.ds;
                this.CurrFile = opf.saveFile;
            }
        }
        public void ImportCsv(string clipboardText)
        {
            ImportFactory imf = new ImportFactory();
            imf.goClipboard(clipboardText);
            if (imf.goodImport)
            {
                this.Ds.Tables.Clear();
                this.Ds = imf.ds;
                this.CurrFile = imf.saveFile;
            }
        }

        /// <summary>
        /// Writes condition names joined with ';' as the header, then one ';'-joined line per case.
        /// The trailing separator is cut with Substring.
        /// </summary>
        public void ExportData()
        {
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "CSV-File (*.csv) | *.csv";
            if (save.ShowDialog() == DialogResult.OK)
            {
                StreamWriter sw = new StreamWriter(save.FileName);
                string nn = "";
                for (int n = 0; n < Ds.Tables[0].Rows.Count; n++)
                {
                    nn += Ds.Tables[0].Rows[n].ItemArray[0].ToString() + ";";
                }
                nn = nn.Substring(0, nn.Length - 1);
                sw.WriteLine(nn);
                for (int i = 0; i < Ds.Tables[1].Rows.Count; i++)
                {
                    string curr = "";
                    for (int j = 0; j < Ds.Tables[1].Columns.Count; j++)
                    {
                        curr += Ds.Tables[1].Rows[i].ItemArray[j].ToString() + ";";
                    }
                    curr = curr.Substring(0, curr.Length - 1);
                    sw.WriteLine(curr);
                }
                sw.Close();
            }
        }

        /// <summary>
        /// The header is names separated by spaces. A threshold not starting with ':' is appended
        /// in brackets without its final character, which is the ';' that EditCondition adds:
        /// "2.5;4;" gives NAME[2.5;4]. Case values are tab-separated, and each line ends with
        /// "\r\n".
        /// </summary>
        public string getRawExport()
        {
            string output = "";
            string buf = "";
            for (int n = 0; n < Ds.Tables[0].Rows.Count; n++)
            {
                buf += Ds.Tables[0].Rows[n].ItemArray[0].ToString();
                string tp = Ds.Tables[0].Rows[n].ItemArray[2].ToString();
                if (tp.Length > 0 && tp[0] != ':')
                    buf += "[" + tp.Substring(0, tp.Length - 1) + "]";
                buf += " ";
            }
            buf = buf.Substring(0, buf.Length - 1);
            output += buf + "\r\n";
            for (int i = 0; i < Ds.Tables[1].Rows.Count; i++)
            {
                string curr = "";
                for (int j = 0; j < Ds.Tables[1].Columns.Count; j++)
                {
                    curr += Ds.Tables[1].Rows[i].ItemArray[j].ToString() + "\t";
                }
                curr = curr.Substring(0, curr.Length - 1);
                output += curr + "\r\n";
            }
            return output;
        }

        public void ExportDataRawClipboard()
        {
            Clipboard.SetText(getRawExport());
            MessageBox.Show("Data has been copied to the clipboard.", "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ExportDataBBQCA()
        {
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "TXT-File (*.txt) | *.txt";
            if (save.ShowDialog() == DialogResult.OK)
            {
                StreamWriter sw = new StreamWriter(save.FileName);
                try
                {
                    // WriteLine adds one more line break after the final "\r\n", and finally
                    // closes the writer even if writing throws.
                    sw.WriteLine(getRawExport());
                }
                finally
                {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Copies the recoded set from GetDataSet, as tab-separated text, to the clipboard. Nothing
        /// is copied when the empty-field check fails.
        /// </summary>
        public void getRecodedData()
        {
            string output = "";
            DataSet mvset = GetDataSet();
            if (mvset == null)
                return;
            string buf = "";
            for (int n = 0; n < mvset.Tables[0].Rows.Count; n++)
            {
                buf += mvset.Tables[0].Rows[n].ItemArray[0].ToString() + "\t";
            }
            buf = buf.Substring(0, buf.Length - 1);
            output += buf + "\r\n";
            for (int i = 0; i < mvset.Tables[1].Rows.Count; i++)
            {
                string curr = "";
                for (int j = 0; j < mvset.Tables[1].Columns.Count; j++)
                {
                    curr += mvset.Tables[1].Rows[i].ItemArray[j].ToString() + "\t";
                }
                curr = curr.Substring(0, curr.Length - 1);
                output += curr + "\r\n";
            }
            Clipboard.SetText(output);
            MessageBox.Show("Data has been copied to the clipboard.", "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ExportMvqcaData()
        {
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "TXT-File (*.txt) | *.txt";
            if (save.ShowDialog() == DialogResult.OK)
            {
                // The check runs after the dialog but before the writer is created, so a failed
                // check leaves no file behind.
                DataSet mvset = GetDataSet();
                if (mvset == null)
                    return;
                StreamWriter sw = new StreamWriter(save.FileName);
                string nn = "";
                for (int n = 0; n < mvset.Tables[0].Rows.Count; n++)
                {
                    nn += mvset.Tables[0].Rows[n].ItemArray[0].ToString() + "\t";
                }
                nn = nn.Substring(0, nn.Length - 1);
                sw.WriteLine(nn);
                for (int i = 0; i < mvset.Tables[1].Rows.Count; i++)
                {
                    string curr = "";
                    for (int j = 0; j < mvset.Tables[1].Columns.Count; j++)
                    {
                        curr += mvset.Tables[1].Rows[i].ItemArray[j].ToString() + "\t";
                    }
                    curr = curr.Substring(0, curr.Length - 1);
                    sw.WriteLine(curr);
                }
                sw.Close();
            }
        }

        /// <summary>
        /// Column and row are added together, and then Rearrange rebuilds the case table with the
        /// new column last.
        /// </summary>
        private void AddVariable(string name)
        {
            this.Ds.Tables[1].Columns.Add(name);
            DataRow r = this.Ds.Tables[0].NewRow();
            r[0] = name;
            r[1] = "nominal";
            r[2] = ":1";
            r[3] = "";
            this.Ds.Tables[0].Rows.Add(r);
            Rearrange();
        }

        public void CallRecode()
        {
            NominalRecodeSelect nrs = new NominalRecodeSelect();
            if (nrs.ShowDialog() == DialogResult.OK)
            {
                this.Recode(nrs.VarName, nrs.Previous, nrs.Values);
            }
            // The dialog is disposed whether or not it returned OK.
            nrs.Dispose();
        }

        /// <summary>
        /// Adds the condition name with the values of condition recvar recoded by v.
        /// </summary>
        public void Recode(string name, int recvar, NominalRecodeItem[] v)
        {
            {
                // AddVariable appends the new condition last, so its column is the final one, at
                // index newColumn.
                this.AddVariable(name);
                int newColumn = this.Ds.Tables[0].Rows.Count - 1;
                for (int i = 0; i < this.Ds.Tables[1].Rows.Count; i++)
                {
                    for (int j = 0; j < v.Length; j++)
                    {
                        // Cells are strings, so a match needs GetValue to return an equal string.
                        // When several items match, the last one wins, and a case with no match
                        // keeps the empty string from Rearrange.
                        if (this.Ds.Tables[1].Rows[i].ItemArray[recvar].Equals(v[j].GetValue()))
                        {
                            this.Ds.Tables[1].Rows[i][newColumn] = v[j].GetAfter();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the highest case value over all conditions not marked ":I", and at least 1.
        /// Example: values 0, 2, 3 give 3. Any value Int16.Parse rejects, "-" included, returns -1
        /// at once.
        /// </summary>
        public int getDimension(DataSet ds)
        {
            int dim = 1;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (!ds.Tables[0].Rows[i].ItemArray[2].Equals(":I"))
                {
                    for (int j = 0; j < ds.Tables[1].Rows.Count; j++)
                    {
                        try
                        {
                            int value = Int16.Parse(ds.Tables[1].Rows[j].ItemArray[i].ToString());
                            if (value > dim)
                            {
                                dim = value;
                            }
                        }
                        catch (Exception e)
                        {
                            return -1;
                        }
                    }
                }
            }
            return dim;
        }
    }
}
