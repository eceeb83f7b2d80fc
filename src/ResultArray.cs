/*
 * Collects MVTerm implicants in a growing array and groups them by term Length. sort orders them
 * by Length and records in dStart where each length begins. cleanUp, cleanUpQuine and sample use
 * those starts to remove terms that are subsets of shorter ones, and shrink compacts the array and
 * rebuilds dStart. The prepare overloads and the fuzzy methods hand each term the case data it is
 * scored against, and fuzzyOutput writes the scores as HTML.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
namespace Tosmana
{
    public class ResultArray
    {
        /// <summary>
        /// Only the first runner entries are in use; later slots are empty or stale.
        /// </summary>
        public MVTerm[] results;
        /// <summary>
        /// dStart[k] is the index of the first term whose Length is k + 1, so terms of Length k + 1
        /// lie in [dStart[k], dStart[k+1]).
        /// </summary>
        internal int[] dStart;
        internal int capacity;
        internal int varN;

        public MVTerm []Terms
        {
            get { return results; }
        }//end get

        public int Number
        {
            get { return this.runner; }
        }//end get

        public int runner;

        // ----------------------------------------------------------------------
        public ResultArray(int v)
        {
            this.capacity = 10;
            this.runner = 0;
            this.varN = v;
            results = new MVTerm[capacity];
            // Has varN + 1 entries: one per Length from 1 to varN, plus the end of the last group.
            this.dStart = new int[v+1];
        }//end constructor
        // ----------------------------------------------------------------------
        public void add(MVTerm mv)
        {
            // The array grows by 10 slots at a time, copying the old contents.
            if (runner >= capacity){
                MVTerm[] larger = new MVTerm[capacity+10];
                for (int i=0; i < capacity; i++){
                    larger[i] = results[i];
                }//end for
                capacity = capacity+10;
                results = larger;
            }//end if
            results[runner++] = mv;
        }//end add
        // ----------------------------------------------------------------------
        public void add(MVTerm[] a)
        {
            if (a!=null){
                for (int i = 0; i < a.Length; i++)
                    add(a[i]);
            }
        }//end add
        // ----------------------------------------------------------------------
        public void join(ResultArray ra)
        {
            // ra's terms come first, then this array's own terms. merged has one slot more than
            // the combined count, and that slot stays empty at the end.
            int n = ra.runner + runner+1;
            MVTerm[] merged = new MVTerm[n];
            for (int i=0; i<ra.runner; i++){
                merged[i] = ra.results[i];
            }
            for (int i=0; i<runner; i++){
                merged[ra.runner + i] = results[i];
            }
            this.capacity = n;
            this.runner = n-1;
            this.results = merged;
        }//end join
        // ----------------------------------------------------------------------
        public void output()
        {
        }//end output
        // ----------------------------------------------------------------------
        public void sort()
        {
            int []counts = new int[varN];
            int []starts = new int[varN];
            for (int a = 0; a < varN; a++){
                counts[a] = 0;
                starts[a] = 0;
            }//end for
            for (int a = 0; a < runner; a++){
                try{
                    // A Length of 0 or above varN falls outside counts; the error is shown and the
                    // method returns with results still unsorted.
                    counts[results[a].Length-1]++;
                }catch (Exception){
                    MessageBox.Show("An Error occured:\nAll cases are included in the reduction\nThe solution is 1" +
                                     "\nPlease redefine your calculation");
                    return;
                }//end catch
            }//end for
            // Prefix sums over the counts. Lengths [2,1,2] with varN 3 give counts [1,2,0] and
            // starts [0,1,3].
            for (int a = 1; a < varN; a++){
                starts[a] = starts[a-1] + counts[a-1];
                dStart[a] = starts[a];
            }//end for
            MVTerm []sorted = new MVTerm[runner];
            for (int a = 0; a < runner; a++){
                // A stable counting sort: terms of equal Length keep their relative order.
                sorted[starts[results[a].Length-1]++] = results[a];
            }//end for
            this.results = sorted;
        }//end sort
        // ----------------------------------------------------------------------
        public string getVarString(int tn, int vn)
        {
            return results[tn].getVarString(vn);
        }//end getVarString
        // ----------------------------------------------------------------------
        public MVTerm getTerm(int i)
        {
            return results[i];
        }//end getTerm
        // ----------------------------------------------------------------------
        public void cleanUp()
        {
            // Each term of a shorter group removes every longer term that is a subset of it. Terms
            // within the same group are not compared with each other.
            for (int i=0; i<varN-1; i++){
                for (int j=dStart[i]; j<dStart[i+1]; j++){
                    if (results[j]!=null){
                        for (int k=dStart[i+1]; k<runner; k++){
                            if (results[k]!=null){
                                if (results[k].isSubsetOf(results[j])){
                                    results[k]=null;
                                }//end if
                            }//end if
                        }//end for
                    }//end if
                }
            }
            shrink();
        }//end cleanUp
        // ----------------------------------------------------------------------
        public void cleanUpQuine()
        {
            for (int i=0; i<varN-1; i++){
                for (int j=dStart[i]; j<dStart[i+1]; j++){
                    if (results[j]!=null){
                        // Unlike cleanUp, the comparison starts right after j, so terms of equal
                        // Length in the same group are checked too.
                        for (int k=j+1; k<runner; k++){
                            if (results[j]!=null && results[k]!=null){
                                if (results[k].isSubsetOf(results[j])){
                                    results[k]=null;
                                }//end if
                            }//end if
                        }//end for
                    }//end if
                }
            }
            shrink();
        }//end cleanUpQuine
        // ----------------------------------------------------------------------
        public void shrink()
        {
            // Assumes results is already ordered by Length, as after sort; shrink only counts, it
            // does not reorder.
            if (dStart.Length == 0) return;
            MVTerm []mv = new MVTerm[runner];
            int o = 0;
            int [] x = new int[dStart.Length];
            for (int i=0; i<dStart.Length; i++){
                dStart[i] = -1;
                x[i] = 0;
            }//end for
            for (int i=0; i<runner; i++){
                if (results[i]!=null){
                    mv[o++] = results[i];
                    // Counts by Length itself, so x[k] holds the number of terms of Length k.
                    // dStart[i] then becomes the number of terms no longer than i, which is where
                    // Length i + 1 starts. Lengths [1,2,2] with varN 3 give dStart [0,1,3,3].
                    x[results[i].Length]++;
                }//end if
            }//end for
            dStart[0] = 0;
            for (int i=1; i<dStart.Length; i++){
                dStart[i] = dStart[i-1] + x[i];
            }//end for
            runner = o;
            results = mv;
        }//end shrink
        // ----------------------------------------------------------------------
        public void sample(MVCase[] badCases, int bc, MVCase[] goodCases, int gc)
        {
            // Joins pairs of Length-1 terms that joinable allows against the bad cases.
            for (int x=0; x<dStart[1]; x++){
                for (int y=x+1; y<dStart[1]; y++){
                    if (results[x]!=null && results[y]!=null){
                        if (results[x].joinable(results[y], badCases, bc)){
                            MVTerm joined = results[x].join(results[y]);
                            if (joined!=null){
                                results[x] = joined;
                                results[y] = null;
                                // After a merge, x is stepped back and y pushed to the end of the
                                // group. The outer loop then retries the same x, now holding the
                                // joined term, against all later terms.
                                x--;
                                y = dStart[1];
                            }//end if
                        }//end if
                    }//end if
                }//end for
            }//end for
            // With a single variable there is no second group, so only cleanUp remains.
            if (dStart.Length==2){
                cleanUp();
                return;
            }//end if
            for (int x=dStart[1]; x<dStart[2]; x++){
                for (int y=x+1; y<dStart[2]; y++){
                    if (results[x]!=null && results[y]!=null){
                        if (results[x].joinable(results[y], badCases, bc)){
                            MVTerm joined = results[x].join(results[y]);
                            if (joined!=null){
                                results[x] = joined;
                                results[y] = null;
                                x--;
                                y = dStart[2];
                            }//end if
                        }//end if
                    }//end if
                }//end for
            }//end for
            cleanUp();
        }//end sample
        // ----------------------------------------------------------------------
        public void removeOnes(MVCase[] mg, int gn)
        {
            for (int i = 0; i < runner; i++){
                // Drops empty slots and terms whose getNumber is below 2, then compacts the array
                // and rebuilds dStart.
                if (results[i] == null || results[i].getNumber(mg, gn) < 2){
                    results[i] = null;
                }//end if
            }//end for
            shrink();
        }//end removeOnes
        // -----------------------------------------------------------------------
        public void ordinalBordering(int []s, MVCase[] badCases, int bc)
        {
            for (int j=0; j<runner; j++){
                results[j].ordinalBordering(s, badCases, bc);
            }//end for
        }//end ordinalBordering
        // -----------------------------------------------------------------------
        public void ordinalHoles(int []s, MVCase[] badCases, int bc)
        {
            for (int j=0; j<runner;j++){
            }//end for
        }//end ordinalHoles
        // -----------------------------------------------------------------------
        public void prepare(bool contr)
        {
            for (int j=0; j<runner; j++){
                // Scores each term against the cases held in MVGraph's static fields.
                results[j].prepare(MVGraph.mvc, MVGraph.sV, MVGraph.caseN);
            }//end for
        }//end prepare
        // -----------------------------------------------------------------------
        public void prepare(int[] mv)
        {
            for (int j = 0; j < runner; j++){
                results[j].prepare(MVGraph.mvc, MVGraph.sV,  mv, MVGraph.caseN);
            }//end for
        }//end prepare
        // -----------------------------------------------------------------------
        public void prepare(bool contr, bool MVtree)
        {
            // MVtree chooses between the multi-value tree's cases and the two-value tree's; the
            // final argument is false for the first and true for the second.
            if (MVtree){
                for (int j = 0; j < runner; j++){
                    results[j].prepare(MVQuineTree.mvc, MVQuineTree.sV, VTog.nGood, false);
                }//end for
            }//end if
            else{
                for (int j = 0; j < runner; j++){
                    results[j].prepare(QuineTree.mvc, QuineTree.sV, DTog.nGood, true);
                }//end for
            }//end else
        }//end prepare
        // -----------------------------------------------------------------------
        public void calculateCoverageConsistency(List<FuzzyDataCase>rCases)
        {
            for (int i = 0; i < runner; i++){
                // The order of calls is initFuzzy, one parseFuzzyCase per case, then finishFuzzy;
                // the scores are complete only after the last call.
                results[i].initFuzzy();
                for (int j = 0; j <rCases.Count; j++)
                    results[i].parseFuzzyCase(rCases[j]);
                results[i].finishFuzzy();
            }//end for
        }//end calculateCoverageConsistency

        public void fuzzyOutput(MemoryFile mf, int cMode)
        {
            // Expects calculateCoverageConsistency to have run first. fConsistency is printed with
            // four decimals, so 0.8 shows as 0.8000.
            string s="<p><b>Prime Implicants</b></p><table border=0><tr><td></td><td>Consistency</td></tr>";
            for (int i = 0; i < runner; i++){
                s += "<tr><td>" + results[i].getFuzzyOutput(cMode) + "</td><td>" +
                        String.Format("{0:0.0000}", results[i].fConsistency) + "</td></tr>";
            }//end for
            s += "</table>";
            // The whole table is written in one call.
            mf.write(s);
        }//end fuzzyOutput
    }//end class
}
