/*
 * Computes multi-value prime implicants over a layered graph: one layer per condition, one node
 * per value plus a node that every added case is marked on. Cases are registered through addGood
 * and addBad, which set case bits on the nodes; getPrimes then links the layers, traverses from
 * each first-layer node and refines the collected ResultArray through a fixed series of steps. All
 * graph state apart from actCase is static, so constructing a new MVGraph resets what every
 * instance sees, and cases must be added after construction and before getPrimes.
 */
using System;
using System.Linq;

namespace Tosmana
{
	/// <summary>
	/// here is the calculation for QCA happening
	/// </summary>
    public class MVGraph : IGraph
    {
		internal static int maxDim;//found in general
		internal static int nGood;//good cases
		internal static int varN; //number of variables
		internal static int caseN; // number of all cases
		internal static GraphNode[][] g;
		internal static int[] dims;
		internal static MVCase[] mvc; //all cases
		internal static MVCase[] badCases;
		internal static MVCase[] goodCases;
		internal static string[] varDesc;
		/// <summary>
		/// Next free slot in mvc and the case index written into node bits; good and bad cases
		/// share it, so a case's index is its order of addition.
		/// </summary>
		internal int actCase;
		internal static int badCase;
		internal static int goodCase;

        private static int[] scales;

		public static int[] sV;
		public int[] Dims
        {
            set
            {
                dims = value;
            }
        }

		public override int[] getDStart()
		{
			return allOver.dStart;
		}

		//returns all calculated MVTerm prime impl.
		public override MVTermGraph getMVTermGraph()
		{
			// Uses allOver as left by the latest getPrimes call and builds a fresh MVTermGraph
			// each time.
			return new MVTermGraph(allOver.Number, nGood, allOver, goodCases);
		}

		//only for debug mode
		public ResultArray getTerms()
		{
			return allOver;
		}

        public override ResultArray getResultArray()
        {
			return allOver;
        }

        /// <summary>
        /// Trims badCases to the badCase filled entries and stores the trimmed array back in the
        /// field before returning it.
        /// </summary>
        internal static MVCase[] BadCases
        {
            get
            {
                MVCase[] mc = new MVCase[badCase];
                for (int i = 0; i < badCase; i++)
                {
                    mc[i] = badCases[i];
                }
                badCases = mc;
                return badCases;
            }
        }

        public MVGraph(int vars, int cases, int[] dims, int[] sVa, string[] varDesc, int[] scal)
        {
            sV = sVa;
            scales = scal;
            MVGraph.dims = dims;
            nGood = 0;
            badCase = 0;
            goodCase = 0;
            MVGraph.varDesc = varDesc;
            mvc = new MVCase[cases];
            badCases = new MVCase[cases];
            goodCases = new MVCase[cases];
            // maxDim is the largest value count over conditions; each layer gets maxDim + 1 nodes
            // so the extra column can hold the any-value node. With dims {2,3} every layer has 4
            // nodes, and in layer 0 node 2 is the any-value node while node 3 receives no cases.
            maxDim = dims[0];
            for (int i = 0; i < vars; i++)
            {
                if (maxDim < dims[i])
                {
                    maxDim = dims[i];
                }
            }
            varN = vars;
            caseN = cases;
            g = new GraphNode[vars][];
            for (int i = 0; i < vars; i++)
            {
                g[i] = new GraphNode[maxDim + 1];
            }
            for (int i = 0; i < vars; i++)
            {
                for (int j = 0; j < maxDim + 1; j++)
                {
                    g[i][j] = new GraphNode(caseN, varN);
                }
            }
        }

        /// <summary>
        /// Counts the any-value node too, so dims {2,3} gives getDim(0) = 3.
        /// </summary>
        internal static int getDim(int v)
        {
            return dims[v] + 1;
        }

		public static string getVarDescNew(int i)
		{
			return varDesc[i];
		}

		internal static int getNextDim(int v)
        {
            return dims[v + 1] + 1;
        }

		/// <summary>
		/// Node dims[i] of each layer is marked for every case and node m only when the raw value
		/// equals m; values are compared as char codes, so a case holds value 1 as (char)1, not
		/// '1'.
		/// </summary>
		public override void addGood(MVCase mv)
		{
			mvc[actCase] = mv;
			goodCases[goodCase] = mv;
			char[] ln = mv.Values;
			for (int i = 0; i < varN; i++)
			{
				g[i][dims[i]].setGood(actCase);
				for (int m = 0; m < dims[i]; m++)
				{
					if (ln[i] == m)
					{
						g[i][m].setGood(actCase);
					}
				}
			}
			nGood++;
			actCase++;
			goodCase++;
		}

		public override MVCase[] getGoodCases()
		{
			return goodCases;
		}

		public override int getGoodN()
		{
			return goodCase;
		}

		/// <summary>
		/// Same marking as addGood for negative cases; nGood stays unchanged.
		/// </summary>
		public override void addBad(MVCase mv)
        {
            mvc[actCase] = mv;
            badCases[badCase] = mv;
            char[] ln = mv.Values;
            for (int i = 0; i < varN; i++)
            {
                g[i][dims[i]].setBad(actCase);
                for (int m = 0; m < dims[i]; m++)
                {
                    if (ln[i] == m)
                    {
                        g[i][m].setBad(actCase);
                    }
                }
            }
            actCase++;
            badCase++;
        }

		//This is the most essential part of the calculation of the algorithm
		public override void getPrimes(int[] scales, bool contr, bool border,bool ignoreOne)
		{

			// Every node in a layer points to the whole next layer, so a traversal can step to any
			// value of the next condition; the last layer gets no successors.
			for (int i = 0; i < varN - 1; i++)
			{
				for (int j = 0; j < maxDim + 1; j++)
				{
					g[i][j].NextNodes = g[i + 1];
				}
			}

			//Trivial TruthTableLine
			bool[] allCases = new bool[caseN];
			// The start node carries every case as both good and bad, so the first step narrows
			// the sets to the chosen node.
			for (int i = 0; i < caseN; i++)
			{
				allCases[i] = true;
			}
			GraphNode start = new GraphNode(caseN, varN);
			start.setGood(allCases);
			start.setBad(allCases);

			char[] res = new char[varN];
			//Outcome is not specified. Just go through first dimension of graph
			for (int i = 0; i < varN; i++)
			{
				// dims[i] + 48 is the digit of the any-value index, so res starts as a term with
				// every condition free.
				res[i] = (char)(dims[i] + 48);
			}
			allOver = new ResultArray(varN);
			// One traversal per concrete value of the first condition, each writing that value's
			// digit into position 0 of res.
			for (int i = 0; i < dims[0]; i++)
			{
				start = new GraphNode(caseN, varN);
				start.setGood(allCases);
				start.setBad(allCases);
				// start.ownRes shares the array res, so only position 0 is set on each pass, and the
				// traversal sees the shared array.
				start.ownRes = res;
				start.ownRes[0] = (char)(i + 48);
				g[0][i].traverse(start, 0,ignoreOne);
				
				GC.Collect();
				
			}

			// res is rewritten to all-free digits before the final pass from the first condition's
			// any-value node, so position 0 holds the any-value digit instead of the last concrete
			// value.
			for (int i = 0; i < varN; i++)
			{
				res[i] = (char)(dims[i] + 48);
			}
			start = new GraphNode(caseN, varN);
			start.ownRes = res;
			start.setGood(allCases);
			start.setBad(allCases);
            g[0][dims[0]].traverse(start, 0,ignoreOne);
			
			GC.Collect();
				

            // The order matters: sort and cleanUp, then sample against the bad and good cases,
            // then sort again before the optional ones filter and the ordinal steps.
            allOver.output();
            allOver.sort();
            allOver.cleanUp();
            allOver.sample(badCases, badCase, goodCases, goodCase);
            
            allOver.sort();

			//ignoring all casees that completely do not show any variance, e.g. 0-0-0 1
			if (ignoreOne)
				allOver.removeOnes(goodCases,goodCase);

            allOver.ordinalHoles(scales, badCases, badCase);//Putting ordinal scaled prime impl on top #old /#directionscale

            if (border)
            {
                allOver.ordinalBordering(scales, badCases, badCase);//#forcexbords
            }

			// Tog.isMulti selects the prepare overload: the multi-outcome value list instead of
			// the contradiction flag.
			if (Tog.isMulti)
			{
				allOver.prepare(Tog.multiV);
			}
			else
			{
				allOver.prepare(contr);//separating contradiction from the rest #pre-choice
			}
            
			allOver.output();
			
        }
    }
}
