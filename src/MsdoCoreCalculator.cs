using System;

namespace Tosmana
{
	/// <summary>
	/// This class compares two groups of cases.
	/// </summary>
	public class MsdoCoreCalculator
	{
		private System.Data.DataSet _ds;
		private char[][] _matrixOne;
		private char[][] _matrixTwo;
		private Int32[] _myModes;
		private Int32 _sOne;
		private Int32 _sTwo;
		private Int32 _cOne;
		private Int32 _cTwo;
		private char[] _groupOne;
		private char[] _groupTwo;
		private char[] _result;
		public System.Data.DataTable ResTable;

		/// <summary>
		/// Standard constructor
		/// </summary>
		/// <param name="caseMode">The selection of both groups.</param>
		/// <param name="ds">TosmanaDataSet with data.</param>
		public MsdoCoreCalculator(Int32[] caseMode, System.Data.DataSet ds)
		{
			_ds = ds;
			_myModes = caseMode;
			_sOne = 0;
			_cOne = 0;
			_sTwo = 0;
			_cTwo = 0;

			// Finds out how many cases are member of either group.
			for (int i=0;i< caseMode.Length;i++)
			{
				if(caseMode[i]==1){_sOne++;}
				else if(caseMode[i]==2){_sTwo++;}
			}
			// Initializes matrices.
			_matrixOne = new char[_sOne][];
			_matrixTwo = new char[_sTwo][];

 
			for (int i=0;i< caseMode.Length;i++)
			{
				if(caseMode[i]==1)
				{
					_matrixOne[_cOne]=new char[ds.Tables[1].Columns.Count-1];
					for (int j=1;j<ds.Tables[1].Columns.Count;j++)
					{
						// Only the first character of each value is kept, so a value like "10" is
						// treated as '1'. Column 0 holds the case name and is skipped.
						_matrixOne[_cOne][j-1]= ds.Tables[1].Rows[i].ItemArray[j].ToString()[0];
					}
					_cOne++;
				}
				else if(caseMode[i]==2)
				{
					_matrixTwo[_cTwo]=new char[ds.Tables[1].Columns.Count-1];
					for (int j=1;j<ds.Tables[1].Columns.Count;j++)
					{
						_matrixTwo[_cTwo][j-1]= ds.Tables[1].Rows[i].ItemArray[j].ToString()[0];
					}
					_cTwo++;
				}

			}

			
			// Merges both groups.
			_groupOne = Merge(_matrixOne);
			_groupTwo = Merge(_matrixTwo);
			// Does a subtraction of elements.
			_result = Disjunct(_groupOne,_groupTwo);

			// Makes a new table.
			ResTable = MyTable();
		}

		/// <summary>
		/// Merges a matrix.
		/// </summary>
		/// <param name="myMatrix">The matrix to work with.</param>
		/// <returns>The merged array.</returns>
		private char[] Merge(char[][] myMatrix)
		{
			// An empty group yields null. Disjunct then passes it through and MyTable ends in its
			// catch.
			if(myMatrix.Length==0){return null;}
			if(myMatrix.Length==1){return myMatrix[0];}
			// The first row is overwritten in place. Each condition stays '0' or '1' only if every
			// row agrees, so rows "01" and "00" give "0-". Any other character becomes '-'.
			char[] myResult = myMatrix[0];

			for (int i=1;i<myMatrix.Length;i++)
			{
				for (int j=0;j<myResult.Length;j++)
				{
					if(myResult[j]=='0' && myMatrix[i][j]=='0')
					{myResult[j]='0';}
					else if(myResult[j]=='1' && myMatrix[i][j]=='1')
					{myResult[j]='1';}
					else{myResult[j]='-';}
				}
			}
			return myResult;

		}

		/// <summary>
		/// Does a disjunction for two arrays.
		/// </summary>
		/// <param name="myExp">Array with data to work with.</param>
		/// <param name="opExp">Array with data that will be substracted.</param>
		/// <returns>The result.</returns>
		private char[] Disjunct(char[] myExp, char[] opExp)
		{
			// myExp is overwritten in place. A condition survives only when it is constant in both
			// groups with opposite values, so "01-" against "11-" gives "0--".
			if(myExp==null || opExp==null){return myExp;}
			char[] myResult=myExp;
			// Goes through all variables.
			for(int i=0;i<myExp.Length;i++)
			{
				if(myResult[i]=='0' && opExp[i]=='1'){myResult[i]='0';}
				else if(myResult[i]=='1' && opExp[i]=='0'){myResult[i]='1';}
				else{myResult[i]='-';}
			}			
			return myResult;
		}

		/// <summary>
		/// Retrieves the analyse
		/// </summary>
		/// <returns>The created tabled.</returns>
		private System.Data.DataTable MyTable()
		{
			System.Data.DataTable myTable = new System.Data.DataTable("tosmana-mdso-calculationtable");
			myTable.Columns.Add("Variable");

			// Any exception, such as a null _result or two selected cases with the same name,
			// shows this message. The table is then returned with only the columns added so far.
			try
			{
			for (int i=0;i<_myModes.Length;i++)
			{
				if(_myModes[i]==1)
				{myTable.Columns.Add(_ds.Tables[1].Rows[i].ItemArray[0].ToString());}
			}
			
			for (int i=0;i<_myModes.Length;i++)
			{
				if(_myModes[i]==2)
				{myTable.Columns.Add(_ds.Tables[1].Rows[i].ItemArray[0].ToString());}
			}

			for (int i=0;i<_result.Length;i++)
			{
				if(_result[i]!='-')
				{
					System.Data.DataRow dr = myTable.NewRow();
					// Condition i is named by row i+1 of Tables[0] and read from column i+1 of
					// Tables[1].
					dr[0] = _ds.Tables[0].Rows[i+1].ItemArray[0].ToString();
					int mixp=1;
					for (int j=0;j<_myModes.Length;j++)
					{
						if(_myModes[j]==1)
						{
							dr[mixp++]=_ds.Tables[1].Rows[j].ItemArray[i+1].ToString();
						}
					}
					for (int j=0;j<_myModes.Length;j++)
					{
						if(_myModes[j]==2)
						{
							dr[mixp++]=_ds.Tables[1].Rows[j].ItemArray[i+1].ToString();
						}
					}			
					myTable.Rows.Add(dr);	
				}

			}

			}
			catch(Exception)
			{
				System.Windows.Forms.MessageBox.Show("Error: Did you select any cases?");
			}


			return myTable;
		}
	}
}
