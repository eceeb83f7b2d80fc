namespace Tosmana
{
	/// <summary>
	/// A class to generate multi-value Quine sets
	/// </summary>
	public class MVQuineSet
	{
		/// <summary>
		/// Slots 0 to runner-1 hold the expressions; any slots after them stay null.
		/// </summary>
		public MVQuineExpr[] myQE;
		private MVQuineSet qs;
		private MVQuineSet nqs;
		private int capacity;
		private int runner;
		#region Constructor

		/// <summary>
		/// Starts with room for 10 expressions. addQE doubles the capacity each time it fills.
		/// </summary>
		public MVQuineSet()
		{
			capacity = 10;
			runner = 0;
			myQE = new MVQuineExpr[10];
		}
		#endregion

		#region Methods
		public void fillAll()
		{
		}

		/// <summary>
		/// Takes the given array itself, not a copy. runner stops at the first null, so anything
		/// after a null gap is ignored by calc and addQE.
		/// </summary>
		public void fill(MVQuineExpr[] f)
		{
			myQE = f;
			int i = 0;
			while ((i != myQE.Length) && (!(myQE[i] == null)))
			{
				i++;
			}
			runner = i;
		}

		public void addQE(MVQuineExpr QEN)
		{
			// When runner equals capacity the array is full, so it is doubled before the write.
			if (runner >= capacity)
			{
				extend();
			}
			myQE[runner++] = QEN;
		}

		/// <summary>
		/// Only checks slot 0 for null. A null later in the array would make getMVTerm fail, so the
		/// array must be fully packed, as filterEnd and calcEnd leave it.
		/// </summary>
		public MVTerm[] getMVTerms(int varN)
		{
			if (myQE.Length != 0 && myQE[0] != null)
			{
				MVTerm[] m = new MVTerm[myQE.Length];
				for (int i = 0; i < myQE.Length; i++)
				{
					m[i] = myQE[i].getMVTerm(varN);
				}
				return m;
			}
			return null;
		}

		/// <summary>
		/// Copies only the first capacity slots. If fill set myQE to an array longer than capacity,
		/// the entries past capacity are dropped.
		/// </summary>
		public void extend()
		{
			MVQuineExpr[] larger = new MVQuineExpr[capacity*2];
			for (int i = 0; i < capacity; i++)
			{
				larger[i] = myQE[i];
			}
			myQE = larger;
			capacity = capacity*2;
		}

		public MVQuineExpr[] getSetList()
		{
			return myQE;
		}

		/// <summary>
		/// One merge pass. For each expression and each fixed position j, it checks whether later
		/// expressions that match on every other position cover all dim[j] values of j. If they do,
		/// the merged term (j set to -1) goes to nqs and this expression is not kept as a prime.
		/// </summary>
		public void calc()
		{
			qs = new MVQuineSet();
			nqs = new MVQuineSet();
			for (int i = 0; i < runner; i++)
			{
				bool good = true;
				for (int j = 0; j < MVQuineTree.dim.Length; j++)
				{
					if (myQE[i].valueAt(j) > -1)
					{
						bool[] temp = new bool[MVQuineTree.dim[j]];
						int[] prev = new int[MVQuineTree.dim.Length];
						bool allGood;
						for (int k = 0; k < prev.Length; k++)
						{
							// A -1 (free position) is copied as it is.
							prev[k] = myQE[i].valueAt(k);
						}
						prev[j] = -1;

						temp[myQE[i].valueAt(j)] = true;
						// Every expression is checked, so the last member of a group is merged
						// too; the merged term it adds again is removed as a duplicate later.
						for (int k = 0; k < runner; k++)
						{
							int help = myQE[k].checkValueAt(prev, j);
							if (help > -1)
							{
								temp[help] = true;
							}
						}
						allGood = true;
						for (int k = 0; k < temp.Length; k++)
						{
							if (!temp[k])
							{
								allGood = false;
								break;
							}
						}
						if (allGood)
						{
							// Duplicate merged terms can pile up in nqs here. The next level
							// removes them in calcEnd or filterEnd.
							nqs.addQE(new MVQuineExpr(prev));
							good = false;
						}
					}
				}
				if (good)
				{
                    qs.addQE(myQE[i]);
				}
			}
			this.calcEnd();
		}

		/// <summary>
		/// Replaces myQE with the kept primes, each once.
		/// </summary>
		public void calcEnd()
		{
			myQE = new MVQuineExpr[qs.runner];
			int maxP = 0;
			for (int i = 0; i < qs.runner; i++)
			{
				myQE[i] = qs.myQE[i];
				if (myQE[i] != null)
				{
					maxP = i;
				}
			}
			qs = new MVQuineSet();
			// maxP stays 0 both when nothing was kept and when only slot 0 was kept.
			if (maxP > 0)
			{
				for (int i = 0; i <= maxP; i++)
				{
					if (qs.hasNoDouble(myQE[i]))
					{
						qs.addQE(myQE[i]);
					}
				}
				myQE = new MVQuineExpr[qs.runner];
				System.Array.Copy(qs.myQE, myQE, qs.runner);
			}
		}

		/// <summary>
		/// Truncates just after the last non-null entry that has no equal entry before it. Earlier
		/// duplicates inside that range are kept.
		/// </summary>
		public void filterEnd()
		{
			MVQuineExpr[] help = new MVQuineExpr[runner];
			int keep = 0;
			for (int i = 0; i < runner; i++)
			{
				help[i] = myQE[i];
				if (myQE[i] != null && hasNoDouble(myQE[i], i - 1))
				{
					keep = i + 1;
				}
			}
			myQE = new MVQuineExpr[keep];
			for (int i = 0; i < keep; i++)
			{
				myQE[i] = help[i];
			}
		}

		private bool hasNoDouble(MVQuineExpr e)
		{
			for (int i = 0; i < runner; i++)
			{
				if (e.isEqual(myQE[i]))
				{
					return false;
				}
			}
			return true;
		}

		private bool hasNoDouble(MVQuineExpr e, int max)
		{
			for (int i = 0; i <= max; i++)
			{
				if (e.isEqual(myQE[i]))
				{
					return false;
				}
			}
			return true;
		}

		public MVQuineExpr[] getNextItems()
		{
			return nqs.getSetList();
		}
		#endregion
	}
}
