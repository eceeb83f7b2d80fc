/*
 * Finds prime implicants of a multi-value function by merging level by level. Expressions added
 * here go into the first set. getPrimes runs each level's merge and passes the merged expressions
 * on to the next level. It then gathers every level's terms into a result array, which it sorts
 * and prepares for display. The static fields dim, sV, mvc and nGood are shared by all instances,
 * and the constructor resets them. getResultArray, getDStart and getMVTermGraph read the array
 * built by the latest getPrimes call.
 */
namespace Tosmana
{
	using System.Windows.Forms;
	/// <summary>
	/// An interface to generate minimized valued reduced disjunctive form
	/// </summary>
	public class MVQuineTree:IGraph
	{

		private int varN;
		private MVQuineSet[] qs;
		public static int nGood;
		private bool contr;
		public static int[] dim;
		internal static int[] sV;
		internal static MVCase[] mvc;

		public MVQuineTree(int varN, int[] ssV, bool contr)
		{
			nGood = 0;
			this.contr = contr;
			sV = ssV;
			this.varN = varN;
			// Each level's merge reads dim[j] as the number of values that variable j can take.
			dim = new int[varN];
			for (int i = 0; i < varN; i++)
			{
				dim[i] = VTog.dims[i];
			}

			qs = new MVQuineSet[varN];
			for (int i = 0; i < varN; i++)
			{
				qs[i] = new MVQuineSet();
			}
		}

		public override void setCases(MVCase[] mv)
		{
			mvc = mv;
		}

		public override void setnGood(int ng)
		{
			nGood = ng;
		}

		public override ResultArray getResultArray()
		{
			return ra;
		}

		public override void addQuineExpr(MVQuineExpr qe)
		{
			qs[0].addQE(qe);
		}

		public override MVCase[] getGoodCases()
		{
			return mvc;
		}

		public override int getGoodN()
		{
			return nGood;
		}

		/// <summary>
		/// Generate the needed resulting implicants (as <c>MVTerm</c>s) and prepares display. </summary>
		public override void getPrimes()
		{
			// With varN = 3, levels 0 and 1 are merged, feeding levels 1 and 2, and level 2 is
			// only trimmed.
			for (int i = 0; i < varN - 1; i++)
			{
				qs[i].calc();
				qs[i+1].fill(qs[i].getNextItems());
			}
			qs[varN - 1].filterEnd();

			ra = new ResultArray(varN);
			for (int i = 0; i < varN; i++)
			{
				ra.add(qs[i].getMVTerms(varN));
			}

			ra.output();

			ra.sort();
			ra.cleanUp();

            ra.prepare(contr, true);
		}

		/// <returns> starting indices for disjunctive rows  </returns>
		public override int[] getDStart()
		{
			return ra.dStart;
		}

        public override MVTermGraph getMVTermGraph()
		{
			return new MVTermGraph(ra.Number, getGoodN(), ra, mvc);
		}
	}
}
