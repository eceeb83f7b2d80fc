/*
 * Collects MVSolution candidates from the graph traversal and prunes them by length. add tracks
 * the smallest leng in min. sort buckets solutions by leng up to min + el + 1 and fills dStart.
 * cleanUp needs those starts: it removes solutions longer than min + el and those that are subsets
 * of shorter ones, then records the shortest and longest Length. The remaining methods write the
 * solutions as text or HTML, list the implicants they use from MVTermGraph.mvt, and compute fuzzy
 * scores.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;


namespace Tosmana
{
    public class SolutionArray
    {
        /// <summary>
        /// Only the first runner entries are in use.
        /// </summary>
        public MVSolution[] results;
        /// <summary>
        /// After sort, dStart[k] is the first index of solutions with leng k + 1.
        /// </summary>
        internal int[] dStart;
        public int capacity;
        public int runner;
        public int termN;
        /// <summary>
        /// Smallest leng added so far; it stays 9999 until the first add.
        /// </summary>
        internal int min=9999;
        /// <summary>
        /// Extra length allowed above min: with min 2 and el 1, solutions up to leng 3 survive
        /// cleanUp.
        /// </summary>
        internal int el;

        internal int shortest = 0;
        internal int longest = 0;

        public MVSolution [] Terms
        {
            get { return results; }
        }//end Terms

        public int Shortest
        {
            get { return shortest; }
        }//end Shortest

        public int Longest
        {
            get { return longest; }
        }//and Longest

        // ----------------------------------------------------------------------
        public SolutionArray(int v, int el){
            capacity = 100;
            this.el =el;
            runner = 0;
            termN = v;
            results = new MVSolution[capacity];
            this.dStart = new int[v];
        }//end constructor
        // ----------------------------------------------------------------------
        public void add(MVSolution mv){
            if (runner >= capacity){
                // The array grows by 100, but capacity only increases by 10. The capacity recorded
                // is therefore smaller than the real one, so it grows again earlier than it has to.
                MVSolution []larger = new MVSolution[capacity+100];
                for (int i=0; i < capacity; i++){
                    larger[i] = results[i];
                }//end for
                capacity = capacity+10;
                results = larger;
            }//end if
            results[runner++] = mv;
            // min only shrinks, here and in join; removing solutions never raises it.
            if (mv.leng < this.min)
                this.min = mv.leng;
        }//end add
        // ----------------------------------------------------------------------
        public void join(SolutionArray ra){
            // ra's solutions come first, and one slot of merged stays empty after all of them.
            int n = ra.runner + runner+1;
            MVSolution[] merged = new MVSolution[n];
            for (int i=0; i<ra.runner; i++){
                merged[i] = ra.results[i];
            }
            for (int i=0; i<runner; i++){
                merged[ra.runner + i] = results[i];
            }
            this.capacity = n;
            this.runner = n-1;
            this.results = merged;
            if (ra.min < this.min)
                this.min = ra.min;
        }//end join
        // ----------------------------------------------------------------------
        public void output(){
            for (int i=0; i<runner; i++){
                Console.Out.Write(results[i].String);
                Console.Out.WriteLine(" *");
            }//end for
            Console.Out.WriteLine("");
        }//end output
        // ----------------------------------------------------------------------
        public string simpleOutput()
        {
            string text = "";
            for (int i = 0; i < runner; i++){
                // One solution per line, each ended with CR LF.
                text = text + results[i].SimpleString + "\r\n";
            }//end for
            return text;
        }//end simpleOutput

        // ----------------------------------------------------------------------
        public void output(MemoryFile mf, bool simplify, bool isFuzzy, ResultArray implicants = null, int cMode = -1){
            mf.write("");
            // Fuzzy output dereferences implicants, so a ResultArray must be passed in that mode.
            if (isFuzzy){
                for (int i = 0; i < runner; i++){
                    mf.write("<table><tr><td></td><td>Consistency</td><td>Coverage</td><td>Unique cov.</td></tr>");
                    mf.write(this.results[i].getFuzzyString());
                    mf.write(this.results[i].getImplicantInformation(implicants.results, cMode));
                    mf.write("<tr><td colspan=3>&nbsp;</td></tr>");
                    if (simplify){
                        mf.write("<table><tr><td valign=top><font color=red><font size=-1>");
                        mf.write("<b>Simplifying Assumptions</b></td><td><font color=red><font size=-1>");
                        mf.write(this.results[i].getSimplifyingString(false));
                        mf.write("</font></font></td></tr></table>");
                    }//end if
                    mf.write("</table>");
                }//end for
                return;
            }//end if
            // Plain output writes one paragraph per solution, with its assumptions in red when
            // simplify is set.
            for (int i=0; i<runner; i++){
                string res = results[i].String;
                mf.write("<p>" + res);
                if (simplify){
                    mf.write("<table><tr><td valign=top><font color=red><font size=-1>");
                    mf.write("<b>Simplifying Assumptions</b></td><td><font color=red><font size=-1>");
                    mf.write(results[i].getSimplifyingString(false));
                    mf.write("</font></font></td></tr></table>");
                }//end if
                mf.write("</p>");
            }
            mf.write("<p>&nbsp;</p>");

        }//end outputHTML
        // ----------------------------------------------------------------------
        public void sort(){
            // Buckets cover leng 1 to min + el + 1; longer solutions are left out of sorted and so
            // dropped.
            int bucketN = min + el + 1;
            int []counts = new int[bucketN];
            int []starts = new int[bucketN];
            this.dStart = new int[bucketN];
            for (int x = 0; x < bucketN; x++){
                counts[x] = 0;
                starts[x] = 0;
            }//end for
            for (int x = 0; x < runner; x++){
                int lengthIndex = results[x].leng - 1;
                if (lengthIndex < bucketN)
                    counts[lengthIndex]++;
            }//end for
            for (int x = 1; x < bucketN; x++){
                starts[x] = starts[x - 1] + counts[x - 1];
                dStart[x] = starts[x];
            }//end for
            MVSolution[] sorted = new MVSolution[runner];
            for (int x = 0; x < runner; x++){
                int lengthIndex = results[x].leng - 1;
                if (lengthIndex < bucketN)
                    sorted[starts[lengthIndex]++] = results[x];
            }//end for
            this.results = sorted;
            // After placement, starts[bucketN - 1] is the end of the last bucket, which is the
            // number of solutions kept. For example, min 2, el 1 and lengths [1,3,5] give bucketN
            // 4; leng 5 is dropped and runner becomes 2.
            this.runner = starts[bucketN-1];
        }//end sort

        // ----------------------------------------------------------------------
        public void cleanUp()
        {
            // Both stay 9999 when no solution survives this cleanup.
            this.shortest = 9999;
            this.longest = 9999;
            for (int i = 0; i < runner; i++){
                // The cutoff is min + el; sort has already dropped anything beyond one more than
                // that.
                if (this.results[i].leng > this.min + this.el){
                    this.results[i] = null;
                }//end if
            }//end for
            int eln = min + el;
            // Walks buckets 0 to min + el - 1 and clears every solution in a later bucket that is
            // a subset of one in an earlier bucket. Solutions in the same bucket are not compared.
            for (int i = 0; i < eln; i++){
                for (int j = dStart[i]; j < dStart[i + 1]; j++){
                    if (this.results[j] != null){
                        for (int k = dStart[i + 1]; k < runner; k++){
                            if (results[k] != null){
                                if (results[k].isSubsetOf(results[j])){
                                    results[k] = null;
                                }//end if
                            }//end if
                        }//end for
                    }//end if
                }//end for
            }//end for
            // Compacts the survivors while keeping their order.
            MVSolution[] kept = new MVSolution[runner];
            int keptN = 0;
            for (int i = 0; i < runner; i++){
                if (results[i] != null)
                    kept[keptN++] = results[i];
            }//end for
            this.runner = keptN;
            results = kept;

            if (this.runner > 0)
                this.longest = -1;
            for (int i = 0; i < this.runner; i++){
                // shortest and longest are taken from Length, not leng, and feed the depth loop in
                // MVTermGraph.getSolutions.
                if (this.shortest > this.results[i].Length)
                    this.shortest = this.results[i].Length;
                if (this.longest < this.results[i].Length)
                    this.longest = this.results[i].Length;
            }
        }//end cleanUp
        // ----------------------------------------------------------------------
        public ResultArray usedTerms(int varN)
        {
            char[] used = new char[termN];
            ResultArray tempRes;
            for (int i = 0; i < termN; i++){
                used[i] = '0';
            }
            for (int i = 0; i < runner; i++){
                // getChars gives one character per graph term, where a '1' marks a term the
                // solution uses.
                char[] inter = this.results[i].getChars();
                for (int j = 0; j < termN; j++){
                    // An OR across all solutions: "101" and "011" give "111".
                    if (used[j] == '1' || inter[j] == '1'){
                        used[j] = '1';
                    }
                }//end for
            }//end for
            tempRes = new ResultArray(varN);
            for (int i = 0; i < this.termN; i++){
                if (used[i] == '1'){
                    // Terms are taken from MVTermGraph's static list, so its order must match the
                    // character positions.
                    tempRes.add(MVTermGraph.mvt[i]);
                }
            }
            return tempRes;
        }//end usedTerms
        // ----------------------------------------------------------------------
        public ResultArray usedTerms(int varN, int[] cVal)
        {
            char[] used = new char[termN];
            ResultArray tempRes;
            for (int i = 0; i < termN; i++){
                used[i] = '0';
            }
            for (int i = 0; i < runner; i++){
                char[] inter = this.results[i].getChars();
                for (int j = 0; j < termN; j++){
                    if (used[j] == '1' || inter[j] == '1'){
                        used[j] = '1';
                    }
                }//end for
            }//end for
            tempRes = new ResultArray(varN);
            for (int i = 0; i < this.termN; i++){
                if (used[i] == '1'){
                    tempRes.add(MVTermGraph.mvt[i]);
                }
            }
            return tempRes;
        }//end usedTerms with a given value
        // ----------------------------------------------------------------------
        public void calculateCoverageConsistencySolutions(MVTerm[] implicants,  List<FuzzyDataCase>oCases)
        {
            // Each solution receives the full implicant array together with every case, and the
            // calls follow init, parse and finish in that order.
            for (int i = 0; i < runner; i++){
                // first: initialize needed values
                results[i].initFuzzy();

                // then calculate
                for (int j = 0; j <oCases.Count; j++)
                    results[i].parseFuzzySolution(implicants, oCases[j]);
                results[i].finishFuzzy();
            }//end for
        }//end calaculateCoverageConsistency
    }//end class
}
