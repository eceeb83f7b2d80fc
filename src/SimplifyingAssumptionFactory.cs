using System;

namespace Tosmana
{
    public class SimplifyingAssumptionFactory
    {
        SimplifyingAssumption[] mC;
        int fl, runner;
        public SimplifyingAssumptionFactory()
        {
            fl = 100;
            runner = 0;
            mC = new SimplifyingAssumption[fl];
        }//end constructor
        // ----------------------------------------------------------------------
        public bool process(MVTerm[] a)
        {
            // The first and last entries of a are skipped.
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
            string[] sss = m.getStrings();
            for (int i = 0; i < sss.Length; i++){
                // The array doubles one step before it is full.
                if (runner >= fl-1){
                    SimplifyingAssumption[] p = new SimplifyingAssumption[fl * 2];
                    for (int g = 0; g < fl; g++)
                        p[g] = mC[g];
                    fl = fl * 2;
                    mC = p;
                }//end if
                this.mC[runner++] = new SimplifyingAssumption(sss[i]);
            }//end for
        }//end add
        // ----------------------------------------------------------------------
        public SimplifyingAssumption[] get()
        {
            bool[] res = new bool[runner];
            SimplifyingAssumption[] hh = new SimplifyingAssumption[runner];
            for (int i = 0; i < runner; i++){
                res[i] = true;
                hh[i] = mC[i];
                // When an entry repeats an earlier one, the earlier copy is dropped and the last
                // occurrence is kept.
                for (int j = 0; j < i; j++){
                    if (hh[i].same(hh[j]))
                        res[j] = false;
                }//end for
            }//end for
            SimplifyingAssumption[] hm = new SimplifyingAssumption[runner];
            int rr = 0;
            for (int i = 0; i < runner; i++){
                if (res[i])
                    hm[rr++] = hh[i];
            }//end for
            hh = new SimplifyingAssumption[rr];
            for (int i = 0; i < rr; i++)
                hh[i] = hm[i];
            return hh;
        }//end get
        // ----------------------------------------------------------------------
        public string getAssumptionOutput(bool isDich)
        {
            string k = "";
            int o = 0;
            SimplifyingAssumption[] jj = get();
            jj = sort(jj);

            for (int i = 0; i < jj.Length; i++){
                bool sss = true;
                for (int j = 0; j < MultiValueFile.iC.Length; j++){
                    // Cases whose outcome is in inclu are not checked against the assumptions.
                    if (IAlgorithm.inclu.IndexOf(MultiValueFile.iC[j].getCharOutcome()) > -1){
                        continue;
                    }

                    // An assumption is reported only if it differs from every observed case that
                    // was checked.
                    if (!jj[i].check(MultiValueFile.iC[j])){
                        sss = false;
                        break;
                    }//end if
                }//end for
                if (sss){
                    if (isDich)
                        k = k + (jj[i].asDICHString());
                    else
                        k = k + (jj[i].asMVTString());
                    o++;
                    k = k + " +<br>\n";
                }//end if
            }//end for
            // This removes the trailing " +<br>\n" after the last assumption, which is 7
            // characters.
            if (k.Length > 7)
                k = k.Substring(0, k.Length - 7);
            return k + "<br>Number of Simplifying Assumptions: " + o + "</font></font>";
        }//end getAssumptionOutput

        // ----------------------------------------------------------------------
        public SimplifyingAssumption[] sort(SimplifyingAssumption[] oo)
        {
            for (int i = 0; i < oo.Length; i++){
                for (int j = oo.Length - 1; j > i; j--){
                    if (oo[j].compare(oo[j - 1]) == -1){
                        SimplifyingAssumption so = oo[j];
                        oo[j] = oo[j - 1];
                        oo[j - 1] = so;
                    }//end if
                }//end for
            }//end for
            return oo;
        }//end sort

    }//end class
}
