namespace Tosmana
{
	/// <summary>
	/// still exists for backward compatibility
	/// </summary>
	public abstract class IGraph
    {
		/// <summary>
		/// result array used for calculation
		/// </summary>
		public static ResultArray ra;

		/// <summary>
		/// result array created in graph calculation
		/// </summary>
		public static ResultArray allOver;

		/// <summary>
		/// get result array
		/// </summary>
		/// <returns>result array</returns>
		public abstract ResultArray getResultArray();
		
		/// <summary>
		/// get positive cases
		/// </summary>
		/// <returns>positive cases</returns>
		public abstract MVCase[] getGoodCases();

		/// <summary>
		/// get number of positive cases
		/// </summary>
        public abstract int getGoodN();
		
		/// <summary>
		/// get term graph
		/// </summary>
		public abstract MVTermGraph getMVTermGraph();
		
		/// <summary>
		/// get start dimensions
		/// </summary>
		/// <returns>array with number of parameter values per conditions</returns>
		public abstract int[] getDStart();

		/// <summary>
		/// add negative case
		/// </summary>
		/// <param name="mv">case</param>
		public virtual void addBad(MVCase mv)
		{

		}
		
		/// <summary>
		/// add positive case
		/// </summary>
		public virtual void addGood(MVCase mv)
		{

		}

		/// <summary>
		/// add multi value quine expression
		/// </summary>
		/// <param name="qe">qe expression</param>
		public virtual void addQuineExpr(MVQuineExpr qe)
		{

		}

		/// <summary>
		/// add quine expression
		/// </summary>
		public virtual void addQuineExpr(QuineExpr qe)
		{

		}

		/// <summary>
		/// calc prime implicants
		/// </summary>
		public virtual void getPrimes()
		{

		}
		
		/// <summary>
		/// get prime implicants with scaledness, prechoice etc.
		/// </summary>
		public virtual void getPrimes(int[] scales, bool contr, bool border, bool ignoreOne)
		{

		}

		/// <summary>
		/// set cases
		/// </summary>
		public virtual void setCases(MVCase[] mv)
		{

		}

		/// <summary>
		/// set number of positive cases
		/// </summary>
		public virtual void setnGood(int ng)
		{

		}
	}
}
