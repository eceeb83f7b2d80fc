/*
 * Keeps a copied vector of condition values, with -1 for an absent condition, compares it against
 * other vectors and converts it to a single-value MVTerm; kill clears the alive flag.
 */
namespace Tosmana
{
	/// <summary>
	/// LINER as treated for mvqm algorithm #old
	/// </summary>
	public class MVQuineExpr
	{
		private int[] q;
		private MVQuineSet myList;
		public bool alive = true;

		public MVQuineExpr(int[] i)
		{
			// Copies the input so later changes to the caller's array do not reach q.
			q = new int[i.Length];
			for (int j = 0; j < q.Length; j++)
			{
				q[j] = i[j];
			}
			
			myList = new MVQuineSet();
		}

		/// <summary>
		/// Returns q[c] when every position except c matches z exactly, else -1; with q {1,-1,2}, z
		/// {1,-1,0} and c 2 the result is 2, while z {0,-1,0} gives -1.
		/// </summary>
		public int checkValueAt(int[] z, int c)
		{
			int answer = -1;
			for (int i = 0; i < z.Length; i++)
			{
				if (i == c)
				{
					answer = q[i];
				}
				else
				{
					if (z[i] == -1 && q[i] > -1)
					{
						return -1;
					}
					if (q[i] == -1 && z[i] > -1)
					{
						return -1;
					}
					if (q[i] != z[i])
					{
						return -1;
					}
				}
			}
			return answer;
		}

		public bool isEqual(MVQuineExpr e)
		{
			for (int i = 0; i < q.Length; i++)
			{
				if (q[i] != e.q[i])
				{
					return false;
				}
			}
			return true;
		}

		public MVQuineExpr getMerged()
		{
			return null;
		}

		public void kill()
		{
			alive = false;
		}

		// used for Quinegraph calculations
		// also used in the middle of mvqm calculaction
		public MVTerm getMVTerm(int varN)
		{
			// Each variable gets a two-char row, the value digit or '-' when q holds -1 and then a
			// '-' terminator, the layout MVCase.isSubsetOf reads.
			char[][] k = new char[varN][];
			for (int i = 0; i < varN; i++)
			{
				k[i] = new char[2];
			}
			for (int i = 0; i < varN; i++)
			{
				if (q[i] == -1)
				{
					k[i][0] = '-';
				}
				else
				{
					k[i][0] = (char)(48 + q[i]);
				}
				k[i][1] = '-';
			}
			return new MVTerm(k, varN, false);
		}

		public int valueAt(int i)
		{
			return q[i];
		}
	}
}
