/*
 * Same import as ImportFactory, except that the header may also be comma-separated and decimal
 * commas become dots when the delimiter is not a comma. go reads a CSV file and goClipboard splits
 * clipboard text into lines. extractCSV builds the DataSet through buildDataSet, writes it as XML
 * with its schema after the user picks a file, and only then sets goodImport.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;

namespace Tosmana
{
    public class OpenCSV : AOpen
    {
        public OpenCSV()
        {
            
        }

        public bool goodImport = false;
        /// <summary>
        /// Number of header fields, used to cut each data line.
        /// </summary>
        int varN = 0;

        public void extractCSV(string[] lines){
              //Try
              try{
                  this.buildDataSet(lines);

                MessageBox.Show("Please select file name and directory for the new data file.", "Import from clipboard");

                    //file destination and write out
                  SaveFileDialog dlg2 = new SaveFileDialog();
                  dlg2.Filter = "*.xml|*.xml";
                  if (dlg2.ShowDialog() == DialogResult.OK)
                  {
                      saveFile = dlg2.FileName;
                      ds.WriteXml(saveFile, XmlWriteMode.WriteSchema);
                      goodImport = true;
                  }

         }catch (Exception e)
         {
            // The message shows the whole exception text, not only its message.
            MessageBox.Show("Error\r\n " + e);
         }
        }

        /// <summary>
        /// Builds ds from the lines: the first holds the names, each other line one case.
        /// </summary>
        public void buildDataSet(string[] lines){
                //test for right syntax
                char delimit = ';';
                // The delimiter comes from the header alone, tried in the order ';', tab, ',';
                // "a,b" falls through to ','. A header with none of them gives one variable, and
                // each data line then goes whole into its column.
                if (lines[0].IndexOf(delimit) == -1) {
                    delimit = '\t';
                    if (lines[0].IndexOf(delimit) == -1) {
                        delimit = ',';
                    }
                  }
                    
                  //Building Tables
                  ds = new DataSet("XML-File for MVQCA - 1.0");
                  
                  DataTable dtMeta = new DataTable("Meta");
                  dtMeta.Columns.Add("name");
                  dtMeta.Columns.Add("type");
                  dtMeta.Columns.Add("thresholds");
                  dtMeta.Columns.Add("description");
                  ds.Tables.Add(dtMeta);

                  DataTable data = new DataTable("MVQCA-Table");
                  ds.Tables.Add(data);

                  //extracting meta information
                  //headline
                  string sLine = lines[0];
                  // Each header field becomes a meta row (nominal, ":1", empty description) and a
                  // data column; varN counts them, e.g. "a;b;c" gives 3.
                  int n = sLine.IndexOf(delimit);
                  int m = 0;
                  //alle bis auf das letzte
                  while (n > -1) {
                        string var = sLine.Substring(0, n);
                        DataRow dr = dtMeta.NewRow();
                        dr[0] = var;
                        dr[1] = "nominal";
                        dr[2] = ":1";
                        dr[3] = "";
                        dtMeta.Rows.Add(dr);
                        data.Columns.Add(var);
                        
                        sLine = sLine.Substring(n + 1);
                       
                        m++;
                        n = sLine.IndexOf(delimit);
                  }
                  // das letzte
                  DataRow dr2 = dtMeta.NewRow();
                  dr2[0] = sLine;
                  dr2[1] = "nominal";
                  dr2[2] = ":1";
                  dr2[3] = "";
                  dtMeta.Rows.Add(dr2);
                  data.Columns.Add(sLine);
                  this.varN = m+1;
                  
                  //extracting data rows
                  for (int k = 1; k < lines.Length; k++)
                  {
                      sLine = lines[k];
                      // Shorter lines, including the empty one a trailing newline leaves, are
                      // skipped.
                      if (sLine.Length >= 2)
                      {
                          DataRow row = data.NewRow();
                          
                          // Cuts varN - 1 fields before a delimiter and leaves the rest to the
                          // last column; a line with too few delimiters throws in Substring, which
                          // extractCSV catches.
                          for (int j = 0; j < this.varN - 1; j++) {
                              
                              int d = sLine.IndexOf(delimit);
                              string entry = sLine.Substring(0, d);
                              // With ';' or tab as delimiter, "1,5" is stored as "1.5", so the
                              // threshold check sees a dot.
                              if (delimit != ',') { entry = entry.Replace(",", "."); }
                              // Empty or single-space cells become the placeholder "-".
                              if (entry.Equals(" ") || entry.Equals("")) { entry = "-"; }
                              row[j] = entry;
                              sLine = sLine.Substring(d + 1);
                          }
                          
                          //  das letzte
                          if (delimit != ',') { sLine = sLine.Replace(",", "."); }
                          if (sLine.Equals(" ") || sLine.Equals("")) { sLine = "-"; }
                          
                          row[varN - 1] = sLine;
                          data.Rows.Add(row);
                                      
                      }
                  }
                
                  // Thresholds are inferred only once all rows are in.
                  setThresholdEntries();

        }

        public void goClipboard(string v)
        {
            // Turning CRLF into LF lets one split serve both line-end styles.
            v = v.Replace("\r\n", "\n");
            this.extractCSV(Regex.Split(v, @"\n"));
        }
        
        public void go()
        {
            //file open
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "CSV-File (*.csv)|*.csv";


            if (dlg.ShowDialog() == DialogResult.OK)
            {
                StreamReader sr = new StreamReader(dlg.FileName);
                System.Collections.ArrayList alData = new System.Collections.ArrayList();
                
                //extracting data
                string sLine = sr.ReadLine();
                // An empty file adds a null first line, which fails in buildDataSet and is
                // reported by extractCSV.
                alData.Add(sLine);
                while ((sLine = sr.ReadLine()) != null)
                {
                    alData.Add(sLine);
                }
                sr.Close();
                string[] lines = new string[alData.Count];
                for (int i = 0; i < alData.Count; i++)
                {
                    lines[i] = (string)alData[i];
                   
                }

                this.extractCSV(lines);
            }
        }
    }
}
