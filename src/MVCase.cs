/*
 * Stores one case as a char array of condition values plus an outcome char, tests whether it lies
 * inside a multi-value term, and counts the source ids its description joins.
 */
using System;

namespace Tosmana
{
	/// <summary>
	/// on e one-row case like 10 0 1 would be 4 cases ~ intcases
	/// much faster to handle
	/// </summary>
	public class MVCase
	{
		public string desc;
		internal char[] val;
		internal char outcome;
		internal int varN;
		public string Desc
		{
			get
			{
				return desc;
			}
		}
		public char[] Values
		{
			get
			{
				return val;
			}
		}
		public char Out
		{
			get
			{
				return outcome;
			}
		}

		public MVCase(string d, char[] v, char outcome)
		{
			desc = d;
			val = v;
			varN = v.Length;
			this.outcome = outcome;
		}

		/// <summary>
		/// Each term row lists allowed value digits ended by '-', and a leading '-' leaves that
		/// variable free; the case's raw value is shifted by 48 to compare with the digit, so value
		/// 2 matches '2'.
		/// </summary>
		public bool isSubsetOf(MVTerm a)
		{
			for (int i = 0; i < varN; i++)
			{
				if (a.values[i][0] != '-')
				{
					if (val[i] == '-')
					{
						return false;
					}
					bool thisSubset = false;
					for (int k = 0; k < a.values[0].Length;k++)
					{
						char b = a.values[i][k];
						if (b == '-')
						{
							break;
						}
						if (val[i] + 48 == b)
						{
							thisSubset = true;
						}
					}
					if (!thisSubset)
					{
						return false;
					}

				}
			}
			return true;
		}

		/// <summary>
		/// Counts comma-separated ids in desc: "a,b,c" gives 3, a desc without commas gives 1.
		/// </summary>
		public int number()// Internal output stuff
		{
			int j = 1;
			string sb = desc;
			while (sb.IndexOf(",") > -1)
			   {
				   sb=sb.Substring(sb.IndexOf(",")+1);
				   j++;
			   }
			return j;
		}
	}
}
