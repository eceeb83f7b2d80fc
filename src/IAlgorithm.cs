using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Tosmana
{
	/// <summary>
	/// most general class for algorithm
	/// </summary>
	public abstract class IAlgorithm
    {
        public bool displayResult;
        public int mode;
        /// <summary>
        /// Static, so the mode is shared by every algorithm instance rather than kept per object.
        /// </summary>
        public static int cMode = 0;
        public static String inclu;
        public IAlgorithm()
        {

        }

        /// <summary>
        /// get artifical language output file with memory of algorithm output
        /// mainly used for backward compatibaility with previous Tosmana versions
        /// </summary>
        /// <returns>memory file with the algorithm output</returns>
        public abstract MemoryFile getMemoryFile();

        /// <summary>
        /// get artificial xml language output file without innovated stuff
        /// </summary>
        /// <returns>simple memory file</returns>
        public abstract MemoryFile getSimpleFile();

        /// <summary>
        /// start the actual algorithm
        /// </summary>
        /// <param name="sTable">whether or not to add a truth table to memory file</param>
        /// <param name="extraData">whether or not to add extra data to memory file</param>
        /// <param name="simplify">whether prime implicants should be used at all</param>
        /// <param name="border">whether prime implicants should be forced to border</param>
        /// <param name="ignoreOne">whether most trivial terms should be ignored</param>
        /// <param name="addSetting">Extra setting. MaxSol=#,prime=123456</param>
        public abstract void calc(bool sTable, bool extraData, String redOut, String inclu, bool simplify, bool border, bool ignoreOne, bool isFuzzy, List<FuzzyDataCase> oCases = null, string addSetting = "");

        /// <summary>
        /// get cases used to calculate final solution
        /// </summary>
        /// <returns>cases used for calculation</returns>
        public abstract MVCase[] getGoodCases();

        /// <summary>
        /// get appropriate igraph
        /// </summary>
        /// <returns>graph used for calculation</returns>
        public abstract IGraph getGraph();

		/// <summary>
		/// Returns null unless a subclass overrides it, so callers must handle a missing visualizer
		/// array.
		/// </summary>
		public virtual ResultArray getVisualizerResultArray()
		{
			return null;
		}

		/// <summary>
		/// Returns null unless a subclass overrides it; the flags are passed through for forcing
		/// borders and ignoring the most trivial terms.
		/// </summary>
		public virtual ResultArray getPrimeImplicantArray(bool border, bool ignoreOne)
		{
			return null;
		}

		/// <summary>
		/// Every algorithm must give its solutions in this form, whatever it supplies for the
		/// optional arrays above.
		/// </summary>
		public abstract SolutionArray getSolutionArray();
    }
}
