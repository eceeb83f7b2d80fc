/*
 * Collects cases in a doubling array and scores how purely outcomes split them: cases are grouped
 * by outcome and each group's purity score is summed.
 */
namespace Tosmana
{
	/// <summary>
	/// for CRITICAL LINER as used for mvqm algorithm #old
	/// </summary>
	public class MVCaseSet
	{
		private MVCase[] myCases;
		private int runner;
		private int size = 20;

		public MVCaseSet()
		{
			myCases = new MVCase[size];
		}

		public void add(MVCase mc)
		{
			// Capacity doubles from 20 when full, copying the existing entries.
			if (runner >= size)
			{
				MVCase[] larger = new MVCase[size * 2];
				for (int i = 0; i < size; i++)
				{
					larger[i] = myCases[i];
				}
				size *= 2;
				myCases = larger;
			}
			myCases[runner++] = mc;
		}

		public void add(MVCase[] mc)
		{
			// Stops at the first null entry, so a partly filled array can be passed.
			for (int i = 0; i < mc.Length && mc[i] != null; i++)
			{
				add(mc[i]);
			}
		}

		/// <summary>
		/// Returns runner - 1 when all cases share one outcome and 0 otherwise; three cases with
		/// outcome '1' give 2, an empty or single-case set gives 0.
		/// </summary>
		public int discscore()// Internal output stuff
		{
			int i = 0;
			if (runner == 0)
			{
				return 0;
			}
			char k = myCases[0].outcome;
			for (int j = 1; j < runner; j++)
			{
				if (k != myCases[j].outcome)
				{
					return 0;
				}
				i++;
			}
			return i;
		}

		/// <summary>
		/// Builds one subset per entry of pout holding the cases with that outcome; n is not read.
		/// </summary>
		public MVCaseSet[] getNode(int n, char[] pout)
		{
			MVCaseSet[] sets = new MVCaseSet[pout.Length];
			for (int i = 0; i < pout.Length; i++)
			{
				sets[i] = new MVCaseSet();
				for (int j = 0; j < runner; j++)
				{
					if (myCases[j].outcome == pout[i])
					{
						sets[i].add(myCases[j]);
					}
				}
			}
			return sets;
		}

		public int getNodeGain(int n, char[] pout)
		{
			MVCaseSet[] sets = getNode(n, pout);
			int i = 0;
			for (int j = 0; j < sets.Length; j++)
			{
				i += sets[j].discscore();
			}
			return i;
		}
	}
}
