/*
 * Turns a two-table DataSet into the integer truth table: Tables[0] holds one settings row per
 * data column (name, scale, thresholds) and Tables[1] the data, with the case id first and the
 * outcome last. The constructor parses rows into IntCase objects, merging rows with equal
 * conditions and marking differing outcomes as contradictions, hands rows with '-' conditions to
 * MissingValueFactory and adds its expansions afterwards. The parsed cases, variable names and
 * DataSet are static, so the static helpers and MissingValueTermCreator read the file constructed
 * last; the remaining methods report on or measure that table.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Tosmana
{
	/// <summary>
	/// here is the truth table from excel created
	/// some nterresting behaviours could happen when having StrInt columns
	/// </summary>
	public class MultiValueFile
    {
		public string fileName;
        private string[] myTable;
        private static int varN;
        private static int caseN;
        private Variable[] vars;
        private int[] vScales;
        public static string[] varNames;
        public static IntCase[] iC;
        private static DataSet ds;

        private System.Data.DataTable dt;

        public MultiValueFile(DataSet dns, string fileName)
        {
			this.fileName = fileName;
            ds = dns;
            // varN counts all data columns including id and outcome; with columns id, A, B, O it
            // is 4 and there are 2 conditions.
            dt = ds.Tables[1];
            varN = dt.Columns.Count;
            caseN = dt.Rows.Count;
            vars = new Variable[varN];
            varNames = new string[varN];
            vScales = new int[varN];
            for (int i = 0; i < varN; i++)
            {

                vScales[i]=0;
                // Settings row i describes data column i; only the text "ordinal" sets scale 1,
                // everything else 0.
                if (ds.Tables[0].Rows[i].ItemArray[1].ToString() == "ordinal")
                {
                    vScales[i] = 1;
                }
                vars[i] = new Variable(dt.Columns[i].ColumnName, vScales[i]);
                varNames[i] = dt.Columns[i].ColumnName;
            }


            // Sized for the raw row count; merged rows leave unused slots that are trimmed at the
            // end.
            iC = new IntCase[caseN];


            int iCC = 0;

            MissingValueFactory mvf = new MissingValueFactory();
            for (int i = 0; i < caseN; i++)
            {
                object[] row = dt.Rows[i].ItemArray;
                string[] ss = new string[row.Length];
                for (int dd = 0; dd < row.Length; dd++)
                {
                    ss[dd] = row[dd].ToString();
                }


                 // Rows with a '-' condition are held back in mvf and merged only after all
                 // complete rows are in.
                 if(mvf.process(ss))//true mean there was no MissingValue case
                 {
                    IntCase ic = new IntCase(ss);
                    bool isNew = true;
                    // The first earlier case with equal conditions absorbs the new row's ids and
                    // count, and differing outcomes turn its outcome into 99; rows 1,0 to 1 and
                    // 1,0 to 0 collapse into one contradictory case with count 2.
                    for (int g = 0; g < iCC; g++)
                    {
                        if (iC[g].hasSameInd(ic))
                        {
                            if (iC[g].Outcome == ic.Outcome)
                            {
                                iC[g].extendID(ic.getID(),ic.longid);
                                iC[g].setNCases(iC[g].getNCases() + ic.getNCases());

                            }
                            else
                            {
                                iC[g].extendID(ic.getID(),ic.longid);
                                iC[g].setNCases(iC[g].getNCases() + ic.getNCases());
                                iC[g].setOutcome(99);
                            }

                            isNew = false;
                            break;
                        }


                    }
                    if (isNew)
                    {
                        iC[iCC++] = new IntCase(ss);
                    }
                 }
            }
            IntCase[] expanded = mvf.get();
            int mLen=expanded.Length;
            // icLen limits the comparison to the complete rows; expanded cases were already merged
            // among themselves by mvf.get.
            int icLen = iCC;

            for(int i = 0; i < mLen; i++)
            {
                
                bool isNew = true;
                for (int g = 0; g < icLen; g++)
                {
                    if (iC[g].hasSameInd(expanded[i]))
                    {
                        // An expanded case matching a complete row with the same outcome only adds
                        // its ids; with a different outcome it is dropped and the complete row
                        // keeps its outcome and count.
                        if (iC[g].Outcome == expanded[i].Outcome)
                        {
                            iC[g].extendID(expanded[i].getID(),expanded[i].longid);
                        }
                        isNew = false;
                        break;
                    }


                }
                if (isNew)
                {
                    // Doubling is needed here because expansions can push the count past the raw
                    // row count.
                    if(iCC>=iC.Length)
                    {
                        IntCase[] larger = new IntCase[2 * iC.Length];
                        for (int oo = 0; oo < iCC; oo++)
                        {
                            larger[oo] = iC[oo];
                        }
                        iC = larger;
                    }
                    iC[iCC++] = expanded[i];
                }
            }

            // caseN now counts merged cases, not raw rows.
            caseN = iCC;
            IntCase[] trimmed = new IntCase[caseN];

            for (int i = 0; i < iCC; i++)
            {
                trimmed[i] = iC[i];
            }
            iC = trimmed;
        }

		public string[] getExtra()
		{
			string[] arr = new string[3];
			arr[0] = "<h3>Variable Settings:</h3></p><table <table border=0 cellspacing=0 cellpadding=0>";
			arr[0] += "<tr><th>Name        </th><th>Thresholds</th></tr>";
			arr[1] = "";
			// Settings rows whose data column holds a non-integer entry other than '-' are left
			// out; names are padded to 10 characters.
			for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
			{
				if(getOutDim(i)>-1)//never out!
				{
					arr[1] += "<tr><td>";
					string name=ds.Tables[0].Rows[i].ItemArray[0].ToString();
					while (name.Length < 10)
					{
						name = name + " ";
					}

					arr[1] += name;
					arr[1] += "</td><td>&nbsp;&nbsp;";
					arr[1] += getThresholds(i) + "</td></tr>";
				}
			}
			arr[2] = "</table>";
			return arr;
		}

        /// <summary>
        /// Largest integer in data column i plus 1, ignoring '-': values 0,2,1 give 3, an all-'-'
        /// column gives 0, and any entry that fails to convert returns -1. It reads the static ds,
        /// so it reflects the file constructed last.
        /// </summary>
        public static int getOutDimUp(int i)
        {
            int max = -1;
            for (int c = 0; c < ds.Tables[1].Rows.Count; c++)
            {
                try
                {
                    if (ds.Tables[1].Rows[c].ItemArray[i].ToString() != "-")
                    {
                        Int32 value = Convert.ToInt32(ds.Tables[1].Rows[c].ItemArray[i].ToString());
                        if (value > max)
                        {
                            max = value;
                        }
                    }
                }
                catch (Exception)
                {

                    return -1;
                }
            }
            return max + 1;
        }

		/// <summary>
		/// Works on the parsed cases, where i indexes myData rather than data columns; values above
		/// 90, such as 98 and 99, are skipped.
		/// </summary>
		public static int getSampleDim(int i)
		{
			int max = -1;
			for (int c = 0; c < iC.Length; c++)
			{
				try
				{
					if (iC[c].getValueAt(i) <= 90)
					{
						int value = iC[c].getValueAt(i);
						if (value > max)
						{
							max = value;
						}
					}
				}
				catch (Exception)
				{

					return -1;
				}
			}
			return max + 1;
		}

        public String getThresholds(int i)
        {
            string thresholds = ds.Tables[0].Rows[i].ItemArray[2].ToString();
            // A thresholds entry starting with ':' shows as "--"; otherwise each ';' becomes three
            // spaces.
            if (thresholds.IndexOf(":") == 0)
            {
                return "--";
            }
            return thresholds.Replace(";", "   ");
        }

        /// <summary>
        /// Same computation as getOutDimUp, as an instance method.
        /// </summary>
        public int getOutDim(int i)
        {
            int max = -1;
            for (int c = 0; c < ds.Tables[1].Rows.Count; c++)
            {
                try
                {
                    if (ds.Tables[1].Rows[c].ItemArray[i].ToString() != "-")
                    {
                        Int32 value = Convert.ToInt32(ds.Tables[1].Rows[c].ItemArray[i].ToString());
                        if (value > max)
                        {
                            max = value;
                        }
                    }
                }
                catch (Exception)
                {

                    return -1;
                }

            }
            return max + 1;
        }

        public string[] getTable()
        {
            createTable();
            return myTable;
        }

        public void createTable()
        {
            // yy holds mixed-radix place values from the condition dimensions: dims {2,3,2} give
            // yy {6,2,1}, so a case with values 1,2,0 gets id 6+4+0 = 10, which orders the rows.
            int[] tt=getDims();
            int[] yy=new int[tt.Length];
            yy[yy.Length-1]=1;
			int[] ids;

            for(int c=yy.Length-2;c>=0;c--)
            {
                yy[c]=yy[c+1]*tt[c+1];
            }
            myTable = new String[caseN + 1];
            ids = new int[caseN];
            myTable[0] = "<h3>Truth-Table:</h3><table border=0 cellspacing=0 cellpadding=0>";
            myTable[0] += "<tr>";
            // Data column 0 and the last column are shaded; the loop adds columns 1 to varN - 2
            // between them.
            myTable[0] += "<th bgcolor=#f8f8ff>" + dt.Columns[0].ColumnName + "&nbsp;&nbsp;</th>";
            for (int i = 1; i < varN - 1; i++)
            {
                myTable[0] += "<th>" + dt.Columns[i].ColumnName + "&nbsp;&nbsp;</th>";
            }
            myTable[0] += "<th bgcolor=#f8f8fe>" + dt.Columns[varN - 1].ColumnName + "&nbsp;&nbsp;</th>";
            myTable[0] += "</tr>";
            for (int i = 0; i < caseN; i++)
            {
                myTable[i + 1] = "<tr><td bgcolor=#f8f8ff>" + iC[i].getTTID() + "</td>";
                ids[i] = 0;
                // Condition j of a case is data column j+1, so j stops before varN - 2, the
                // outcome slot.
                for (int j = 0; j < varN - 2; j++)
                {
                    myTable[i + 1] += "<td align=center>";
                    myTable[i + 1] += iC[i].getValueAt(j);
                    ids[i] += ((iC[i].getValueAt(j)) * (yy[j]));
                    myTable[i + 1] += "</td>";
                }
                myTable[i + 1] += "<td bgcolor=#f8f8fe align=center>";
                // 99 shows as C for a contradiction and 98 as '-' for a missing outcome.
                if (iC[i].getValueAt(varN - 2) == 99)
                {
                    myTable[i + 1] += "C";
                }
                else if (iC[i].getValueAt(varN - 2) == 98)
                {
                    myTable[i + 1] += "-";
                }
                else
                {
                    myTable[i + 1] += iC[i].getValueAt(varN - 2);

                }
                myTable[i + 1] += "</td>";
                myTable[i + 1] += "</tr>";
            }
            // Bubble sort on ids; rows move with their ids, offset by one for the header in
            // myTable[0].
            for (int i = 0; i < ids.Length - 1; i++)
            {
                for (int j = ids.Length - 1; j > i; j--)
                {
                    if (ids[j] < ids[j - 1])
                    {
                        int swapId = ids[j];
                        ids[j] = ids[j - 1];
                        ids[j - 1] = swapId;
                        string swapRow = myTable[j + 1];
                        myTable[j + 1] = myTable[j];
                        myTable[j] = swapRow;

                    }
                }
            }
            // The closing tag goes onto the last row after sorting.
            myTable[caseN] += "</table>";
        }

        //erst einmal wieder anhand Outcome
        public bool[] getCasesWithOutcome(char ot)
        {
            int bb = 0;
            for (int i = 0; i < caseN; i++)
            {
                if (iC[i].Outcome == ot)
                {
                    ++bb;
                }
            }
            bool[] matches = new bool[caseN];
            for (int i = 0; i < caseN; i++)
            {
                // ot is compared by its numeric code with the integer outcome, so outcome 1
                // matches (char)1 rather than '1'.
                if (iC[i].Outcome == ot)
                {
                    matches[i] = true;
                }
                else
                {
                    matches[i] = false;
                }
            }
            return matches;
        }

        public IntCase[] getCases()
        {
            return iC;
        }

        public int getCaseN()
        {
            return caseN;
        }

        public int getVarN()
        {
            return varN;
        }

        public string[] getVarNames()
        {
            return varNames;
        }

        public string getVarName(int i)
        {
            return varNames[i];
        }

        public string getFileName()
        {
            return fileName;
        }

        public int[] getDims()
        {
            // Excludes the id column and the outcome; each dimension is the largest value plus 1,
            // and at least 1 since max starts at 0.
            int conditionN = varN - 2;
            int[] result = new int[conditionN];
            for (int i = 0; i < conditionN; i++)
            {
                int max = 0;
                for (int j = 0; j < caseN; j++)
                {
                    if (max < iC[j].getValueAt(i))
                    {
                        max = iC[j].getValueAt(i);
                    }
                }
                result[i] = max + 1;
            }
            return result;
        }

        /// <summary>
        /// Returns the internal array, so changes made by the caller affect this file.
        /// </summary>
        public int[] getScales()
        {
            return vScales;
        }

        /// <summary>
        /// Outcomes above 90, such as 98 and 99, are ignored; with no ordinary outcome the result
        /// is 0.
        /// </summary>
        public int getOutcomeDim()
        {
            int max = -1;
            for (int i = 0; i < iC.Length; i++)
            {
                int outcome = iC[i].getOut();
                if (outcome <= 90)
                {
                    if (outcome > max)
                    {

                        max = outcome;
                    }
                }
            }
            return max + 1;
        }

        public IntCase getIC(int i)
        {
            return iC[i];
        }

    }
}
