/*
 * Finds sets of prime implicants that together explain the selected cases. It builds a graph with
 * two columns over the implicants and lets nodes traverse it for growing numbers of terms. The
 * constructor sizes the static term array and a per-case flag array from a ResultArray.
 * getSolutions then drives calcLevel, which rebuilds the graph g, loads the terms through
 * addAllTerms and addTerm, starts one traversal with a leading '1' and one with a leading '0', and
 * sorts and prunes the SolutionArray allOver. Most state is static, so a new instance replaces the
 * graph, terms and solutions that the static getters and SolutionArray.usedTerms read.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace Tosmana
{
    public class MVTermGraph
    {
        internal static int actDepth=3;
        /// <summary>
        /// Holds the solutions of the latest level; calcLevel replaces it with a fresh
        /// SolutionArray on every call.
        /// </summary>
        internal static SolutionArray allOver = null;
        internal static int maxDim = 0;
        internal static int termN = 0;
        internal static int caseN = 0;
        /// <summary>
        /// Set by setTogo and read by checkback; while it is false, every case counts as usable.
        /// </summary>
        bool togo=false;
        /// <summary>
        /// 0 before any level has run, 1 after a finished level, and 9 when a level had zero terms.
        /// A value of 9 stops the loop in getSolutions and leaves out the result output.
        /// </summary>
        int stat=0;
        /// <summary>
        /// 9999 means "not yet known". getSolutions resets both fields so that its first loop test
        /// passes, and calcLevel copies them from the pruned solutions.
        /// </summary>
        internal static int shortest = 9999;
        internal static int longest = 9999;

        /// <summary>
        /// Indexed as [term][column], with maxDim columns fixed at 2. calcLevel starts the '0'
        /// traversal at column 0 and the '1' traversal at column 1 of row 0.
        /// </summary>
        internal static GraphTermNode[][] g = null;
        /// <summary>
        /// Term counts per depth. calcLevel reads entry ix, or the last entry once ix runs past the
        /// end.
        /// </summary>
        internal int[] pdepths;
        /// <summary>
        /// One flag per case, filled from checkback in the constructor. addTerm ANDs these flags
        /// into each term's non-explaining flags.
        /// </summary>
        bool [] ntE=null;

        // contains the mv as given to the algorithm by the user
        internal static MVCase[] mvc=null;
        // contains the cases, which really took part in calculating
        internal static MVCase[] gc;
        // name says it all
        internal static MVTerm[] mvt=null;
        // contains tags with terms that are to be ommitted from the simplifying assumption
        public static bool [] isNarrow = null;

        internal ResultArray ra;

        /// <summary>
        /// Next row for addTerm to fill; addAllTerms resets it to 0 before loading, so term i lands
        /// in row i.
        /// </summary>
        internal int actCase = 0;
        internal int actCreate = 0;
        /// <summary>
        /// Number of terms in the current level. calcLevel sets it before addAllTerms reads it.
        /// </summary>
        internal int actSize = 0;

        // -----------------------------------------------------------------------
        public MVTermGraph(int termN, int cases, ResultArray ra, MVCase []goodCases){
            // Sized to termN, and addTerm fills it by row, so a level can hold at most termN
            // terms.
            mvt = new MVTerm[termN];
            mvc = new MVCase[cases];
            MVTermGraph.maxDim=2;
            MVTermGraph.gc = goodCases;
            this.ra = ra;
            MVTermGraph.termN = termN;
            MVTermGraph.caseN = cases;
            // One flag per case; checkback decides whether a case may still count against a term.
            this.ntE = new bool[caseN];
            for (int i = 0; i < caseN; i++){
                ntE[i] = checkback(i);
            }

            // This graph only gets maxDim empty slots per term; calcLevel rebuilds g with real
            // nodes before any traversal.
            MVTermGraph.g = new GraphTermNode[termN][];
            isNarrow = new bool[termN];

            for (int i=0; i<termN; i++){
                MVTermGraph.isNarrow[i] =false;
                MVTermGraph.g[i] = new GraphTermNode[maxDim];
            }//end for
        }//end constructor

        // -----------------------------------------------------------------------
        public void narrow(MVTerm k)
        {
            // Marks only the first term that k is a subset of, because the loop returns on that
            // match.
            for (int i = 0; i < termN; i++){
                if (k.isSubsetOf(mvt[i])){
                    MVTermGraph.isNarrow[i] = true;
                    return;
                }//end if
            }
        }//end narrow
        // -----------------------------------------------------------------------
        public SolutionArray getSolutionArray()
        {
            return MVTermGraph.allOver;
        }
        public void setTogo()
        {
            this.togo = true;
        }//end setTogo
        // -----------------------------------------------------------------------
        public void unNarrowAll()
        {
            for (int i = 0; i < termN; i++){
                MVTermGraph.isNarrow[i] = false;
            }//end for
        }//end unnarrowAll
        // -----------------------------------------------------------------------
        public void addAllTerms()
        {
            // erst fügen wir alle terme zur grid hinzu
            actCase = 0;
            // Reads the first actSize terms of ra in order. Each call to addTerm advances actCase,
            // so graph row and term index stay equal.
            for (int i = 0; i < actSize; i++)
                addTerm(ra.getTerm(i));
        }//end addAllTerms
        // ----------------------------------------------------------------------
        public ResultArray getUsedTerms(int varN)
        {
            return MVTermGraph.allOver.usedTerms(varN);
        }//end getUsedTerms
        // ----------------------------------------------------------------------
        public ResultArray getUsedTerms(int varN, int[] cV)
        {
            return MVTermGraph.allOver.usedTerms(varN, cV);
        }//end getUsedTerms with a given value
        // ----------------------------------------------------------------------
        public void addTerm(MVTerm mv)
        {
            MVTermGraph.mvt[actCase] = mv;
            // The loop below keeps a term's flag for case i only when ntE[i] is also true, so
            // cases rejected by checkback never count against the term.
            bool[] tE=mv.notExplaining;
            // check for illegal incrementation on base layer
            for (int i = 0; i < tE.Length; i++)
                tE[i] = this.ntE[i] && tE[i];
            // Only the column-1 node receives the flags; both columns then get the term's Length.
            MVTermGraph.g[actCase][1].setBad(mv.notExplaining);
            int a = mv.Length;
            MVTermGraph.g[actCase][0].Length = a;
            MVTermGraph.g[actCase][1].Length = a;
            actCase++;
        }//end addTerm
        // ----------------------------------------------------------------------
        internal static void showGraph()
        {
            // Prints the graph column by column, one console line per column.
            for (int j = 0; j < maxDim; j++){
                for (int i = 0; i < termN; i++){
                    Console.Out.Write(MVTermGraph.g[i][j].output());
                }//end for
                Console.Out.WriteLine(" ");
            }//end for
        }//end showGraph
        // ----------------------------------------------------------------------
        internal static string getTermString(int i)
        {
            return mvt[i].getMVString();
        }
        // ----------------------------------------------------------------------
        public static MVTerm getTerm(int i)
        {
            return mvt[i];
        }
        // ----------------------------------------------------------------------
        public static string getDString(int i)
        {
            return mvt[i].getDString();
        }
        // ----------------------------------------------------------------------
        public static string getDOString(int i)
        {
            return mvt[i].getDOString();
        }
        // ----------------------------------------------------------------------
        public static string getVOString(int i)
        {
            return mvt[i].getVOString();
        }
        // ----------------------------------------------------------------------
        public static string getVString(int i)
        {
            return mvt[i].getVString();
        }
        public static string getTFuzzyString(int i)
        {
            return mvt[i].getTFuzzyString();
        }
        public static string getDFuzzyString(int i)
        {
            return mvt[i].getDFuzzyString();
        }
        // ----------------------------------------------------------------------
        internal static string getTermCases(int i)
        {
            return mvt[i].MVCases;
        }
        // ----------------------------------------------------------------------
        public void getSolutions(int el, int[] pdepths, MemoryFile mf, bool simplify, bool isFuzzy,  List<FuzzyDataCase>oCases = null)
        {
            // Stored for calcLevel, which maps each depth to a term count through this array.
            this.pdepths = pdepths;
            shortest = 9999;
            longest = 9999;
            // This local hides the static actDepth. It ends at pdepths.Length, or at 1 when the
            // array has fewer than two entries; for example, a length of 4 gives a starting depth
            // of 4.
            int actDepth = 1;
            while (actDepth < pdepths.Length){
                actDepth++;
            }//end while

            // In fuzzy mode every implicant is first scored against the raw cases, so its
            // consistency is ready for fuzzyOutput.
            if (isFuzzy){
                this.ra.calculateCoverageConsistency(oCases);
                if (mf != null)
                    this.ra.fuzzyOutput(mf, IAlgorithm.cMode);
            }
            allOver = new SolutionArray(termN, el);
            // The depth doubles each round (4, 8, 16, ...) until it passes the longest solution
            // found so far, or until a level reports zero terms (stat 9).
            while (actDepth <= longest && stat <9){
                calcLevel(actDepth, el);
                actDepth = actDepth * 2;
            }//end while

            // Without a memory file the solutions are only kept in allOver.
            if (mf != null)
                mf.write("<p><b>Result(s):</b></p>");
            // After a level with zero terms, nothing is written beyond the heading.
            if (mf != null && stat<9){
                if (isFuzzy){
                    allOver.calculateCoverageConsistencySolutions(MVTermGraph.mvt, oCases);
                }
                allOver.output(mf, simplify, isFuzzy, this.ra, IAlgorithm.cMode);
            }//end if
        }//end getSolutions
        // ----------------------------------------------------------------------
        public void calcLevel(int ix, int el)
        {
            // Depths beyond the end of the array reuse its last term count.
            int actSize = -1;
            if (ix < pdepths.Length)
                actSize = pdepths[ix];
            else
                actSize = pdepths[pdepths.Length - 1];
            // Zero terms means there is nothing to minimise. The message box is wrapped so that a
            // failure to show it does not stop the status from being set.
            if (actSize == 0){
                try{
                    MessageBox.Show("No logical configuration with the outcome selected exists -> There is nothing to minimize!");
                }catch (Exception){
                }//end catch
                this.stat = 9;
                return;
            }//end if
            this.actSize = actSize;
            int i, j;
            bool[] good;
            GraphTermNode ri;
            char []k;
            MVTermGraph.maxDim = 2;
            // Each level gets a fresh graph of actSize rows, each row holding a node for value 0
            // and a node for value 1.
            MVTermGraph.g = new GraphTermNode[actSize][];
            for (i = 0; i < actSize; i++)
                MVTermGraph.g[i] = new GraphTermNode[maxDim];
            for (i = 0; i < actSize; i++)
                for (j = 0; j < maxDim; j++)
                    MVTermGraph.g[i][j] = new GraphTermNode(caseN, actSize);

            // build the basic graph structure
            // alle zeilen sind für den start
            // relevant
            for (i=0; i<actSize-1; i++)
                for (j=0; j<2; j++)
                    MVTermGraph.g[i][j].NextNodes = MVTermGraph.g[i+1];

            // build a list of all terms that are allowed to be used
            good = new bool[caseN];
            // Every case starts as allowed, so the start node of each traversal excludes none.
            for (i=0; i<caseN; i++)
                good[i]=true;

            // add all terms
            addAllTerms();

            // now test for a quick exit
            ri = new GraphTermNode(caseN, actSize);
            ri.setBad(good);
            // k holds one character per term, where '1' marks a term taken into the solution.
            k=new char[actSize];
            for (i=0; i<actSize; i++)
                k[i] = '0';
            // reset the solutions
            MVTermGraph.allOver = new SolutionArray(actSize,el);
            // create a '1-Result'
            ri = new GraphTermNode(caseN, actSize);
            ri.setBad(good);
            ri.ownRes = k;
            // The '1-Result' begins with term 0 selected, which is why its traversal starts in
            // column 1 of row 0.
            ri.ownRes[0] = '1';
            MVTermGraph.g[0][1].traverse(ri, 0, 1);
            System.GC.Collect();
            // create a '0-Result'
            for (i=0; i<actSize; i++)
                k[i] ='0';
            ri = new GraphTermNode(caseN, actSize);
            ri.ownRes = k;
            ri.setBad(good);
            // When the first term is narrowed, the traversal that leaves it out is skipped.
            if (!MVTermGraph.isNarrow[0])
                MVTermGraph.g[0][0].traverse(ri, 0, 0);

            System.GC.Collect();
            // The order matters: cleanUp relies on the bucket starts that sort computes.
            MVTermGraph.allOver.sort();
            MVTermGraph.allOver.cleanUp();
            // These values feed the loop condition in getSolutions.
            MVTermGraph.shortest = MVTermGraph.allOver.Shortest;
            MVTermGraph.longest = MVTermGraph.allOver.Longest;
            this.stat = 1;
        }//end calcLevel
        // ----------------------------------------------------------------------
        private bool checkback(int i){
            // Returns false only when togo is set, multi mode is on, and the outcome of good case
            // i has a multiV entry of 1.
            if (!this.togo)
                return true;
            if (!Tog.isMulti)
                return true;
            int act = MVTermGraph.gc[i].Out;
            // Out is treated as a digit character code: '2' is 50, which gives index 2.
            act -= 48;
            if (Tog.multiV[act] == 1)
                return false;
            return true;
        }//end checkback
    }//end class
}
