/*
 * Holds one truth-table row as integers, with the condition values followed by the outcome in the
 * last slot, plus an id and a longer label used in reports. Rows are built from split text,
 * compared on their condition slots, merged by extending their labels, and exported as value
 * arrays for the Quine calculations.
 */
using System;

namespace Tosmana
{
	/// <summary>
	/// case with integer values for each condition and the outcome
	/// </summary>
	public class IntCase
    {
		internal string id;
		/// <summary>
		/// Condition values in index order with the outcome last; 98 stands for a '-' entry, 99 for
		/// a contradictory outcome and -1 for a field that failed to parse.
		/// </summary>
		internal int[] myData;
		/// <summary>
		/// Report label made of each source id followed by its outcome in parentheses, e.g. "c1(1),
		/// c4(1)" after a merge.
		/// </summary>
		internal string longid;
		internal bool hasError;
		
		/// <summary>
		///  int 99 implies to be a contradiction
		///  <c>int 99 - - - </c>
		/// </summary>
		public virtual int Outcome
		{
			get
			{
				return myData[myData.Length - 1];
			}
			set 
			{
				myData[myData.Length - 1] = value;
			}
		}
		public virtual string ID
		{
			get
			{
				return id;
			}
		}

		/// <summary>
		/// How many source rows this case stands for; the string constructor starts it at 1 and
		/// merges add to it.
		/// </summary>
		private int cases;

		public IntCase(String id, int[] myData)
		{
			this.id = id;
			this.myData = myData;
			hasError = false;
		}

		public void setNCases(int i)
		{
			cases = i;
		}

		public int getNCases()
		{
			return cases;
		}

		public void setID(string newId)
		{
			id = newId;
		}

		public virtual void output()
		{
		   string s = id;
		   for(int i=0;i<myData.Length;i++)
		   {
			   s += "-" + myData[i];
		   }
		}

		/// <summary>
		/// Compares condition slots only, so two rows with equal conditions but different outcomes
		/// still match.
		/// </summary>
		public virtual bool hasSameInd(IntCase ids)
		{
			for (int i = 0; i < myData.Length - 1; i++)
			{
				if (myData[i] != ids.myData[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A 99 in the other case acts as a wildcard for that condition.
		/// </summary>
		public virtual bool hasSameIndBlank(IntCase ids)
		{
			for (int i = 0; i < myData.Length - 1; i++)
			{
				if (ids.myData[i] != 99 && myData[i] != ids.myData[i])
				{
					return false;
				}
			}
			return true;
		}

		public virtual bool hasSameIndBlankO(IntCase ids)
		{
			for (int i = 0; i < myData.Length; i++)
			{
				if (ids.myData[i] != 99 && myData[i] != ids.myData[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Only a value of 1 maps to 1; every other value, including 2 or 98, maps to 0.
		/// </summary>
		public int[] getQuineBool()
		{
			int[] a = new int[myData.Length - 1];
			for (int i = 0; i < myData.Length - 1; i++)
			{
				if (myData[i] == 1)
				{
					a[i] = 1;
				}
				else
				{
					a[i] = 0;
				}
			}
			return a;
		}

		public int[] getMVQuineBool()
		{
			int[] a = new int[myData.Length - 1];
			for (int i = 0; i < myData.Length - 1; i++)
			{
				a[i] = myData[i];
			}
			return a;
		}



		public void extendID(string ex, string lex)
		{
			id = id + ("," + ex);
			longid = longid + ", " + lex;
		}

		/// <summary>
		/// Contradictory rows keep their per-id outcome markers so the mixed outcomes stay visible;
		/// other rows drop "(0)" and "(1)".
		/// </summary>
		public string getTTID()
		{
			if (Outcome == 99)
			{
				return longid;
			}
			return longid.Replace("(0)", "").Replace("(1)", "");
		}

		public string getID()
		{
			return id;
		}

		public void setOutcome(int i)
		{
			myData[myData.Length - 1] = i;
		}

		/// <summary>
		/// For ordinary outcomes the first digit of the number is returned, so 0 gives '0' and 12
		/// gives '1'.
		/// </summary>
		public char getCharOutcome()
		{
			if (myData[myData.Length - 1] == 98)
			{
				return '-';
			}
			if (myData[myData.Length - 1] == 99)
			{
				return 'C';
			}
			return myData[myData.Length - 1].ToString()[0];
		}

		/// <summary>
		/// a[0] is the id and a[1..] the values, so myData is one shorter than a;
		/// {"c1","1","0","1"} gives id c1, conditions 1,0 and outcome 1.
		/// </summary>
		public IntCase(string[] a)
		{
			hasError = false;
			String[] s = a;
			cases = 1;
			myData = new int[s.Length - 1];
			for (int i = 0; i < s.Length - 1; i++)
			{
				String ss = s[i + 1];
				try
				{
					if (ss == "-")
					{
						myData[i] = 98;
					}
					else
					{
						myData[i] = int.Parse(ss);
					}
				}
				catch (FormatException)
				{
					myData[i] = -1;
					hasError = true;
				}
			}
			id = s[0];
			longid = s[0] + "(" + Outcome + ")";
		}

		/// <summary>
		/// Reads the conditions as a binary number with the first as the lowest bit, counting only
		/// exact 1s: conditions 1,0,1 give 1+4=5.
		/// </summary>
		public int getDataRoomScore()
		{
			int sum = 0;
			int weight = 1;
			for(int i = 0; i < myData.Length - 1; i++)
			{
				if (myData[i] == 1)
				{
					sum += weight;
				}
				weight *= 2;
			}
			return sum;
		}

		public int getValueAt(int i)
		{
			return myData[i];
		}

		public int getOut()
		{
			return myData[myData.Length - 1];
		}
	}
}
