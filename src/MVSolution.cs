/*
 * Represents one candidate solution as a row of '1' flags over the term list held in MVTermGraph.
 * It renders that solution as HTML table rows or plain text, in the term notation chosen by
 * IAlgorithm.cMode. It also builds relational terms and the plain term list used for simplifying
 * assumptions. Fuzzy consistency and coverage are computed in three steps: initFuzzy, then one
 * parseFuzzySolution call per case, then finishFuzzy. getFuzzyString and getImplicantInformation
 * read those results.
 */
using System;

namespace Tosmana
{

	/// <summary>
	/// A solution like one individual of the evolutionary alg. </summary>
	public class MVSolution
	{
		/// <summary>
		/// A '1' at index i means term i of MVTermGraph belongs to this solution. Any other
		/// character counts as not selected.
		/// </summary>
		internal char[] values;
		internal int termN;
		internal int leng;
		internal bool isAlive;

		// extra values to compute fuzzy solution's consistency and coverage
		public double fCalcNum;
		public double fCalcDenum;
		public double fCalcCovDenum;

        public double fConsistency;
        public double fCoverage;

		public MVSolution(char[] mv, int vn, int le)
		{
			// The given array is kept as it is, so later changes to mv show through here.
			values = mv;
			leng = le;
			termN = vn;
			isAlive = true;
		}

		// gets the string
		public virtual string String
		{
			get
			{
				string s = "<table><tr>";
				// Only cMode 0, 1, 2, 4 and 5 add a term cell, so any other mode leaves the first
				// row without terms.
				for (int i = 0; i < termN; i++)
				{
					if (values[i] == '1')
					{
						if (IAlgorithm.cMode == 0)
						{
                            s = s + "<td>" + MVTermGraph.getTermString(i) + "&nbsp;&nbsp;+</td>";
						}
						else if (IAlgorithm.cMode == 1)
						{
							s = s + "<td>" + MVTermGraph.getDString(i) + "&nbsp;&nbsp;+</td>";
						}
						else if (IAlgorithm.cMode == 4)
						{
							s = s + "<td>" + MVTermGraph.getDOString(i) + "&nbsp;&nbsp;+</td>";
						}
						else if (IAlgorithm.cMode == 5)
						{
							s = s + "<td>" + MVTermGraph.getVOString(i) + "&nbsp;&nbsp;+</td>";
						}
						else if (IAlgorithm.cMode == 2)
						{
							s = s + "<td>" + MVTermGraph.getVString(i) + "&nbsp;&nbsp;+</td>";
						}
					}
				}
				// Strips "+</td>" from the last term cell and keeps its "&nbsp;&nbsp;", which the
				// next line then closes.
				s = s.Substring(0,s.Length - 6);
				s = s + "</td></tr><tr>";
				for (int i = 0; i < termN; i++)
				{
					if (values[i] == '1')
					{
						 s = s + "<td><font color=blue><font size=-1>" + MVTermGraph.getTermCases(i) + "&nbsp;&nbsp;</td>";
					}
				}
				// Cuts "&nbsp;</td>" back to "&nbsp;" on the last case cell. Its "</td>" is added
				// back on the next line.
				s = s.Substring(0, s.Length - 5);
                s = s + "</td></tr></table>";
				return s;
			}
		}

		public virtual string SimpleString
		{
			get
			{
				string s = "";
				for (int i = 0; i < termN; i++)
				{
					if (values[i] == '1')
					{
						if (IAlgorithm.cMode == 0)
						{
							s = s + MVTermGraph.getTermString(i) + " + ";
						}
						else if (IAlgorithm.cMode == 1)
						{
							s = s + MVTermGraph.getDString(i) + " + ";
						}
						else if (IAlgorithm.cMode == 4)
						{
							s = s + MVTermGraph.getDOString(i) + " + ";
						}
						else if (IAlgorithm.cMode == 5)
						{
							s = s + MVTermGraph.getVOString(i) + " + ";
						}
						else if (IAlgorithm.cMode == 2)
						{
							s = s + MVTermGraph.getVString(i) + " + ";
						}
					}
				}

                // Removes the " + " left after the last term.
                s = s.Substring(0, s.Length - 3);

				return s;
			}
		}

        public RelationalTerm[] getRelationalTerms()
        {
			int count = 0;
			RelationalTerm[] solution;
			for (int i = 0; i < termN; i++)
			{
				if (values[i] == '1')
				{
					count++;
				}
			}
			solution = new RelationalTerm[count];
			int[] help = new int[count];
			int runner = 0;
			bool[] mustUse = new bool[termN];

			// help lists the selected term indices in order, and mustUse flags the same terms.
			for (int i = 0; i < termN; i++)
			{
				if (values[i] == '1')
				{
					help[runner++] = i;
					mustUse[i] = true;
				}
				else
				{
					mustUse[i] = false;
				}
			}

			// Each relational term gets the flags of the other selected terms only. For example,
			// with values "1011" and help {0,2,3}, term 2 gets the flags {true,false,false,true}.
			for (int i = 0; i < count; i++)
			{
				bool[] mustUseLocal = new bool[termN];
				for (int j = 0; j < termN; j++)
				{
					mustUseLocal[j] = mustUse[j];
				}
				mustUseLocal[help[i]] = false;

                string cases = MVTermGraph.getTerm(help[i]).MVCases;
				char[][] termValues = MVTermGraph.getTerm(help[i]).values;
				solution[i] = new RelationalTerm(termValues, cases, mustUseLocal, MVTermGraph.getTerm(help[i]));
			}

			return solution;

		}

		/// <summary>
		/// MV-term-list ist used for simplifying assumptions </summary>
		/// <returns> list with terms that are in this solution </returns>
		public MVTerm[] getTermList()
		{
			// Packs the selected terms into a shorter array and keeps their index order.
			int found = 0;
			MVTerm[] exp = new MVTerm[termN];
			for (int i = 0; i < termN; i++)
			{
				if (values[i] == '1')
				{
					exp[found] = MVTermGraph.getTerm(i);
					found++;
				}
			}
			MVTerm[] result = new MVTerm[found];
			for (int i = 0; i < found; i++)
			{
				result[i] = exp[i];
			}
			return result;
		}

		public string getSimplifyingString(bool isDich)
		{
			SimplifyingAssumptionFactory implicants = new SimplifyingAssumptionFactory();
			MVTerm[] subsets = getTermList();
			for (int i = 0; i < subsets.Length; i++)
			{
				implicants.add(subsets[i]);
			}

			// A space is added after the assumption text.
			return implicants.getAssumptionOutput(isDich) + " ";
		}

		public char[] getChars()
		{
			return values;
		}

		public virtual void kill()
		{
			isAlive = false;
		}

		/// <summary>
		/// Gets the length of the expression by counting ones in digital rep</summary>
		/// <returns> int length of this solution </returns>
		public int Length
		{
			get
			{
				int ones = 0;
				for (int i = 0; i < termN; i++)
				{
					if (values[i] == '1')
					{
						ones++;
					}
				}
				return ones;
			}
		}


		/// <summary>
		/// Returns true when every term selected in a is also selected here. For example, this
		/// "110" with a "100" gives true, and this "100" with a "110" gives false at index 1.
		/// </summary>
		public bool isSubsetOf(MVSolution a)
		{
			for (int i = 0; i < termN; i++)
			{
				if (values[i] == '0' && a.values[i] == '1')
				{
					return false;
				}
			}
			return true;
		}

		public void initFuzzy()
		{
			fCalcCovDenum = 0;
			fCalcDenum = 0;
			fCalcNum = 0;
		}

		public void finishFuzzy()
		{
			// Consistency is the sum of min(membership, output) over the sum of memberships.
			// Coverage is the same numerator over the sum of outputs. A zero denominator gives NaN
			// or infinity, not an exception.
			fConsistency = fCalcNum / fCalcDenum;
            fCoverage = fCalcNum / fCalcCovDenum;
        }

		/// <summary>
		/// implicants is indexed by term position, so it must line up with values.
		/// </summary>
		public void parseFuzzySolution(MVTerm[] implicants, FuzzyDataCase fCase)
		{
			double max = 0;
			for (int i = 0; i < termN; i++)
			{
				if (values[i] == '1')
				{
					// A case's membership in the solution is the largest membership among its
					// selected implicants.
					max = Math.Max(max, fCase.getFuzzyImplicantVectorValue(implicants[i].fValues));
				}
			}
			// Adds min(max, output). For example, max 0.7 and output 0.4 add 0.4 to the numerator,
			// 0.7 to fCalcDenum and 0.4 to fCalcCovDenum.
			if (max < fCase.fOutput)
			{
				fCalcNum += max;
			}
			else
			{
				fCalcNum += fCase.fOutput;
			}
			fCalcDenum += max;
			fCalcCovDenum += fCase.fOutput;
		}

		public string getImplicantInformation(MVTerm[] implicants, int cMode)
		{
			double singularCoverage = getSingularCoverage(implicants);

			string helpString = "";
			for (int i = 0; i < termN; i++)
			{
				if (values[i] == '1')
				{
					helpString += "<tr><td style=\"font-size:10pt\"><font color=#cd7300>" + implicants[i].getFullString(cMode) + "</td>";
					helpString += "<td style=\"font-size:10pt\">" + string.Format("{0:0.0000}",implicants[i].fConsistency);
                    helpString += "</td><td style=\"font-size:10pt\">" + string.Format("{0:0.0000}", implicants[i].fCoverage) + "</td><td style=\"font-size:10pt\">";

					// With exactly two terms, the solution coverage minus the sum of both
					// coverages plus this term's coverage equals the solution coverage minus the
					// other term's. For example, 0.8 − (0.5 + 0.6) + 0.5 = 0.2. For other sizes
					// "**" is shown.
					if (Length == 2)
					{
                        double uniqueValue = fCoverage - singularCoverage + implicants[i].fCoverage;
                        helpString += string.Format("{0:0.0000}", uniqueValue);
					}
					else
					{
						helpString += "**";
					}
					helpString += "</td></tr>";
				}
			}
			return helpString;
		}

		public double getSingularCoverage(MVTerm[] implicants)
		{
			double onlyCount = 0;
			// Sums over the whole values array, not only the first termN entries.
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] == '1')
				{
					onlyCount += implicants[i].fCoverage;
				}
			}
			return onlyCount;
		}

		public string getFuzzyString()
		{
			string s = "<tr><td>";
			for (int i = 0; i < termN; i++)
			{
				if (values[i] == '1')
				{
					if (IAlgorithm.cMode == 0)
					{
						s = s + MVTermGraph.getTermString(i) + "&nbsp;&nbsp;+ ";
					}
					else if (IAlgorithm.cMode == 1)
					{
						s = s + MVTermGraph.getDString(i) + "&nbsp;&nbsp;+ ";
					}
					else if (IAlgorithm.cMode == 4)
					{
						s = s + MVTermGraph.getDOString(i) + "&nbsp;&nbsp;+ ";
					}
					else if (IAlgorithm.cMode == 5)
					{
						s = s + MVTermGraph.getVOString(i) + "&nbsp;&nbsp;+ ";
					}
					else if (IAlgorithm.cMode == 2)
					{
						s = s + MVTermGraph.getVString(i) + "&nbsp;&nbsp;+ ";
					}
					else if (IAlgorithm.cMode == 6)
					{
						s = s + MVTermGraph.getDFuzzyString(i) + "&nbsp;&nbsp;+ ";
					}
					else if (IAlgorithm.cMode == 7)
					{
						s = s + MVTermGraph.getTFuzzyString(i) + "&nbsp;&nbsp;+ ";
					}
				}
			}
			// Removes only "+ " from the last term. The trailing "&nbsp;&nbsp;" stays.
			s = s.Substring(0,s.Length - 2);
            // Needs finishFuzzy to have run first, or the consistency and coverage still hold
            // their earlier values.
            s = s + "</td><td>" + string.Format("{0:0.0000}", fConsistency); ;
            s = s + "</td><td>" + string.Format("{0:0.0000}", fCoverage);
			s = s + "</td><td></td></tr>";
            s = s ?? "";
			return s;
		}

	}

}
