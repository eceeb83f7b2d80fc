/*
 * Runs the Quine reduction for variables with two values. Terms enter level 0 through
 * addQuineExpr. getPrimes merges level by level, passing each level's merged terms on to the next,
 * and gathers the terms that never merged into a ResultArray. That array is sorted, cleared of
 * subsumed terms and prepared against the stored good cases, and getMVTermGraph builds the
 * solution graph from it. The cases, the count of good cases and the value list sit in static
 * fields that ResultArray.prepare reads.
 */
namespace Tosmana
{
    public class QuineTree: IGraph
    {
        int varN;
        QuineSet[] qs;
        public static int nGood=0;
        private bool contr;
        public static int[] dim;
        internal static int[] sV=null;
        internal static MVCase[] mvc = null;
        // ----------------------------------------------------------------------
        public QuineTree(int varN, int[] ssV, bool contr){
            QuineTree.nGood = 0;
            this.contr = contr;
            QuineTree.sV = ssV;
            this.varN = varN;
            dim = new int[varN];
            // Every variable is given two values.
            for (int i = 0; i < varN; i++)
                dim[i] = 2;
            // One level per variable; level i receives the merges made on level i - 1.
            qs = new QuineSet[varN];
            for (int i = 0; i < varN; i++){
                qs[i] = new QuineSet();
            }//end for
        }//end constructor
        // ----------------------------------------------------------------------
        public override void setCases(MVCase[] mv)
        {
            QuineTree.mvc = mv;
        }//end setCases
        // ----------------------------------------------------------------------
        public override void setnGood(int ng)
        {
            QuineTree.nGood = ng;
        }//end
        // ----------------------------------------------------------------------
        public override ResultArray getResultArray()
        {
            return ra;
        }//end getResultARray
        // ----------------------------------------------------------------------
        public override void addQuineExpr(QuineExpr qe)
        {
            qs[0].addQE(qe);
        }//end addQUine Expr
        // ----------------------------------------------------------------------
        public override MVCase[] getGoodCases()
        {
            return QuineTree.mvc;
        }//end getGoodCases
        // ----------------------------------------------------------------------
        public override int getGoodN()
        {
            return nGood;
        }//end getGoodN
        // ----------------------------------------------------------------------
        public override void getPrimes()
        {

            // Each level must finish calc before its merged terms are handed to the next level
            // through fill.
            for (int i = 0; i < varN-1; i++){
                qs[i].calc();
                qs[i+1].fill(qs[i].getNextItems());
            }//end for
            // The last level has no next level to feed, so its terms are kept without merging.
            qs[varN-1].calcEnd();
            ra = new ResultArray(varN);
            // Collects the unmerged terms of all levels; with three variables, that means the
            // primes of levels 0, 1 and 2.
            for (int i = 0; i < varN; i++)
                ra.add(qs[i].getMVTerms(varN));
            ra.output();
            // sort fills dStart, which cleanUpQuine needs in order to walk the term lengths.
            ra.sort();
            ra.cleanUpQuine();
            ra.prepare(contr, false);
        }//end getPrimes
        // ----------------------------------------------------------------------
        public override int []getDStart()
        {
            return ra.dStart;
        }//end getDStart
        // ----------------------------------------------------------------------
        public override MVTermGraph getMVTermGraph()
        {
            // Depends on getPrimes having built ra: each of its terms becomes a graph term, and
            // nGood sets the case count.
            return new MVTermGraph(ra.Number, nGood, ra, QuineTree.mvc);
        }//end getMVTermGraph
    }//end class
}
