/*
 * Gathers simplifying assumptions from MVTerms and formats them as HTML. add reduces a term to one
 * value character per variable and expands that string into assumption strings through
 * AssumptionCreator. get removes duplicates, sort puts them in character order, and
 * getAssumptionOutput keeps only those that differ from every counted case in MultiValueFile.iC.
 */
using System;

namespace Tosmana
{
    public class SimplifyingAssumptionFactory
    {
        SimplifyingAssumption[] mC;
        int fl, runner;
        public SimplifyingAssumptionFactory()
        {
            // Starts with room for 100 entries. add doubles the array before the last slot is
            // used, so one slot stays free.
            fl = 100;
            runner = 0;
            mC = new SimplifyingAssumption[fl];
        }//end constructor
        // ----------------------------------------------------------------------
        public bool process(MVTerm[] a)
        {
            // Skips the first and the last element of a, so an array of two or fewer elements adds
            // nothing; the result is true either way.
            for (int i = 1; i < a.Length-1; i++)
                this.add(a[i]);
            return true;
        }//end process
        // ----------------------------------------------------------------------
        public void add(MVTerm a)
        {
            string temp = "";
            for (int i = 0; i < a.varN; i++)
                temp = temp + (a.values[i][0].ToString());
            AssumptionCreator m = new AssumptionCreator(temp);
            string[] assumptions = m.getStrings();
            for (int i = 0; i < assumptions.Length; i++){
                // Doubles the array when runner reaches fl - 1, copying all fl existing slots.
                if (runner >= fl-1){
                    SimplifyingAssumption[] p = new SimplifyingAssumption[fl * 2];
                    for (int g = 0; g < fl; g++)
                        p[g] = mC[g];
                    fl = fl * 2;
                    mC = p;
                }//end if
                this.mC[runner++] = new SimplifyingAssumption(assumptions[i]);
            }//end for
        }//end add
        // ----------------------------------------------------------------------
        public SimplifyingAssumption[] get()
        {
            bool[] keep = new bool[runner];
            SimplifyingAssumption[] assumptions = new SimplifyingAssumption[runner];
            for (int i = 0; i < runner; i++){
                keep[i] = true;
                assumptions[i] = mC[i];
                // When an earlier entry equals entry i, the earlier one is dropped, so the last
                // copy of each value survives in its place: A, B, A yields B, A.
                for (int j = 0; j < i; j++){
                    if (assumptions[i].same(assumptions[j]))
                        keep[j] = false;
                }//end for
            }//end for
            SimplifyingAssumption[] kept = new SimplifyingAssumption[runner];
            int keptN = 0;
            for (int i = 0; i < runner; i++){
                if (keep[i])
                    kept[keptN++] = assumptions[i];
            }//end for
            assumptions = new SimplifyingAssumption[keptN];
            for (int i = 0; i < keptN; i++)
                assumptions[i] = kept[i];
            return assumptions;
        }//end get
        // ----------------------------------------------------------------------
        public string getAssumptionOutput(bool isDich)
        {
            string k = "";
            int o = 0;
            SimplifyingAssumption[] assumptions = get();
            // Sorting after removing duplicates gives output in ascending character order.
            assumptions = sort(assumptions);

            for (int i = 0; i < assumptions.Length; i++){
                bool differs = true;
                for (int j = 0; j < MultiValueFile.iC.Length; j++){
                    // Cases whose outcome character appears in IAlgorithm.inclu are skipped; every
                    // other case must differ from the assumption.
                    if (IAlgorithm.inclu.IndexOf(MultiValueFile.iC[j].getCharOutcome()) > -1){
                        continue;
                    }

                    // An assumption that matches any counted case is left out of the output.
                    if (!assumptions[i].check(MultiValueFile.iC[j])){
                        differs = false;
                        break;
                    }//end if
                }//end for
                if (differs){
                    if (isDich)
                        k = k + (assumptions[i].asDICHString());
                    else
                        k = k + (assumptions[i].asMVTString());
                    o++;
                    k = k + " +<br>\n";
                }//end if
            }//end for
            // Removes the trailing separator, which is a space, a plus sign, "<br>" and a newline:
            // 7 characters.
            if (k.Length > 7)
                k = k.Substring(0, k.Length - 7);
            // o counts only the assumptions that were actually printed.
            return k + "<br>Number of Simplifying Assumptions: " + o + "</font></font>";
        }//end getAssumptionOutput

        // ----------------------------------------------------------------------
        public SimplifyingAssumption[] sort(SimplifyingAssumption[] assumptions)
        {
            // A bubble sort in place. Each pass moves the smallest remaining entry to position i,
            // and equal entries keep their order because only a result of -1 swaps.
            for (int i = 0; i < assumptions.Length; i++){
                for (int j = assumptions.Length - 1; j > i; j--){
                    if (assumptions[j].compare(assumptions[j - 1]) == -1){
                        SimplifyingAssumption swap = assumptions[j];
                        assumptions[j] = assumptions[j - 1];
                        assumptions[j - 1] = swap;
                    }//end if
                }//end for
            }//end for
            return assumptions;
        }//end sort

    }//end class
}
